/*
 * Campaign mode button: Init fills the label with the player's current chapter and stage through a
 * localized format string, and a click opens the chapter selection sub-UI.
 */
using UnityEngine;
using Revolt3;

namespace UISystem.SelectMode
{
	public class uCampaignRace : MonoBehaviour 
	{
		[SerializeField]
		UILabel			labTitle_;
		[SerializeField]
		UILabel			labChapterStage_;

		Revolt3.User.Data		userData_;

		void Start ()
		{
			Init ();
		}

		public void Init ()
		{
			userData_ = GameManager.Instance.UserData;

			labChapterStage_.text = string.Format ( GameManager.GetString ( Constants.STR.CampaignModeDesc )
				, userData_.ProgressChapterNum.ToString (), userData_.ProgressStageNum.ToString () );
		}

		public void OnClick_Mode ()
		{
			UIManager.Instance.OpenSubUI ( eSubUI.SU_POPUP_CHAPTER_SELECT, null );
		}
	}
}
