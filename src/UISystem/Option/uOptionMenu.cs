/*
 * Sets up the options screen from saved settings: audio, the current language name, the race item
 * camera toggle and the notification toggle. Each toggle gets a handler in Init that saves its new
 * state. The language button opens a separate selection popup.
 */
using UnityEngine;
using Revolt3;
using MyData.Data;

namespace UISystem.Option
{
	public class uOptionMenu : MonoBehaviour 
	{
		[SerializeField]
		UIPanel			panelScroll_;
		[SerializeField]
		UIPanel			panelArrow_;
		[SerializeField]
		UIScrollBar		scrollBar_;

		[SerializeField]
		uAudioSet		audioSet_;
		[SerializeField]
		UILabel			labBtnLanguage_;
		[SerializeField]
		uBarToggle 		btnItemCamera_;
		[SerializeField]
		uBarToggle 		btnNotify_;

		public void Init()
		{
			// The scroll and arrow panels sit one and two levels above the parent panel, so both
			// draw over it with the arrows on top.
			int		depth = GetComponentInParent<UIPanel>().depth;
			panelScroll_.depth = depth + 1;
			panelArrow_.depth = depth + 2;

			audioSet_.Set();
			
			// With no saved choice, English is shown.
			SystemLanguage language = (SystemLanguage)PlayerPrefs.GetInt(Constants.PlayerPrefs.MyLanguage, (int)SystemLanguage.English);
			labBtnLanguage_.text = DataManager.GetRV3_LanguageTable ( (int)language ).LanguageName;

			scrollBar_.value =	0.0f;

			btnItemCamera_.Init ( SetRaceItemCamera );
			btnNotify_.Init ( SetNotify );

			// A missing key counts as on, so the camera toggle starts on by default. Only the on
			// state is applied here.
			if ( PlayerPrefs.GetInt ( Constants.PlayerPrefs.RaceItemCamera, 1 ) == 1 )
			{
				btnItemCamera_.Set ( true, false );
			}

			if ( GCM.GetNotificationsEnabled () )
			{
				btnNotify_.Set ( true, false );
			}
		}

		//---------------------------------------------------------------------------------------
		// 레이스 아이템 카메라 컨트롤
		//---------------------------------------------------------------------------------------
		void SetRaceItemCamera ( bool _on )
		{
			// Stored as 1 or 0, matching the check in Init.
			if ( _on )
			{
				PlayerPrefs.SetInt ( Constants.PlayerPrefs.RaceItemCamera, 1 );
			}
			else
			{
				PlayerPrefs.SetInt ( Constants.PlayerPrefs.RaceItemCamera, 0 );
			}
		}

		void SetNotify ( bool _on )
		{
			GCM.SetNotificationsEnabled ( _on );
		}

		public void OnClick_Language ()
		{
			UIManager.Instance.OpenSubUI ( eSubUI.SU_POPUP_SELECT_LANGUAGE, null );
		}

		public void Release ()
		{
			panelScroll_ = null;
			panelArrow_ = null;
			scrollBar_ = null;
			audioSet_ = null;
			labBtnLanguage_ = null;
			btnItemCamera_ = null;
			btnNotify_ = null;
		}

		void OnDestroy ()
		{
			Release ();
		}
	}
}
