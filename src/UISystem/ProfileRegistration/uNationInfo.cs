/*
 * Lists every nation from the nation table in a popup and preselects the game manager's current
 * nation. The picked row's ID is exposed through MyNation.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;

namespace UISystem.ProfileRegistration
{
	public class uNationInfo : MonoBehaviour 
	{
        [SerializeField]
        uPopupList          listNation_;
        [SerializeField]
        UILabel             labNation_;

        RV3_NationTable[] 	nation_;

        public int selectIndex_
        {
            get; private set;
        }

        public MyData.Data.eNationType MyNation
        {
            get { return nation_[selectIndex_].ID; }
        }

        public void Init ()
        {
            nation_ = DataManager.GetRV3_NationTables ();

            eNationType         nation = GameManager.Instance.myNation;

            // Stays 0, the first row, if the current nation is not in the table.
            int         index = 0;
			for ( int i = 0; i < nation_.Length; ++i )
            {
                listNation_.Add ( i, nation_[i].NationName );

                if ( nation_[i].ID == nation )
                {
                    index = i;
                }
            }
            listNation_.Set ( index, OnSelect );
            // Called directly so selectIndex_ matches the preselection before any user pick.
            OnSelect ( index );
        }

        public void OnSelect ( int _index )
        {
            selectIndex_ = _index;
        }

        public void Close ()
        {
            listNation_.SetActive ( false );
        }
    }
}
