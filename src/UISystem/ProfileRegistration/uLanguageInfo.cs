/*
 * Fills a popup list with the English and Korean rows of the language table and preselects the
 * device language when it is one of those. It keeps myLanguage_ in step with the user's pick.
 * languageToID_ maps each list position to a row in language_, so OnSelect can turn a position
 * back into a language ID.
 */
using UnityEngine;
using MyData.Data;

namespace UISystem.ProfileRegistration
{
	public class uLanguageInfo : MonoBehaviour
	{
		[SerializeField]
		uPopupList	listLanguage_;
		[SerializeField]
		UILabel		labLanguage_;

        RV3_LanguageTable[]		language_;
        int[]           		languageToID_ = new int [2];

        public SystemLanguage myLanguage_
        {
            get; private set;
        }

		public int selectIndex_
        {
            get; private set;
        }

		public void Init ()
        {
            // 전체 리스트
            language_ = DataManager.GetRV3_LanguageTables ();

            // 적용할 언어 구하기
            myLanguage_ = Application.systemLanguage;

            Debug.Log ( "!!! Application.systemLanguage = " + Application.systemLanguage );
            
            // Any other system language falls back to English, which the loop below then
            // preselects.
            if ( myLanguage_ != SystemLanguage.Korean && myLanguage_ != SystemLanguage.English )
            {
                myLanguage_ = SystemLanguage.English;
            }

            // 리스트에 추가
            int         index = 0;
            int         listCount = 0;
			for ( int i = 0; i < language_.Length; ++i )
            {
                if ( language_[i].ID == ( int )SystemLanguage.English || language_[i].ID == ( int )SystemLanguage.Korean )
                {
                    // listCount advances only on matching rows. For example, if English is row 3
                    // and Korean row 5, list positions 0 and 1 map to 3 and 5.
                    languageToID_[listCount] = i;
                    listLanguage_.Add ( listCount, language_[i].LanguageName );

                    if ( language_[i].ID == ( int )myLanguage_ )
                    {
                        index = listCount;
                    }
                    ++listCount;
                }
            }

            // After the list gets OnSelect and the preselection, OnSelect is also run directly.
            // This makes selectIndex_ and myLanguage_ match the preselected entry before any pick.
            listLanguage_.Set ( index, OnSelect );

            // 시스템 언어가 리스트에 없으면 영어
            OnSelect ( index );
        }

        public void OnSelect ( int _index )
        {
            selectIndex_ = _index;
            myLanguage_ = ( SystemLanguage )language_[languageToID_[selectIndex_]].ID;
        }

        public void Close ()
        {
            listLanguage_.SetActive ( false );
        }
    }
}
