/*
 * Shows a success or failure banner and sound for a finished race, then three seconds later picks
 * the next result screen. On success the order is box rewards, then random rewards, then the
 * lottery screen, then level rewards. On failure it goes straight to the finish screen.
 * UIRaceRsultValue carries the mode and outcome through that whole chain of screens.
 */
using UnityEngine;
using Revolt3;
using Revolt3.Mode;
using System.Collections;

namespace UISystem
{
	/// <summary>
	/// IsRetire_ is not set by the constructor and stays false unless assigned afterward.
	/// </summary>
	public class UIRaceRsultValue : UIValueBase
	{
		public UIRaceRsultValue( eGameMode _GameMode, bool _IsSuccess ){
			GameMode_ = _GameMode;
			IsSuccess = _IsSuccess;
		}
		public bool IsSuccess;
		public bool	IsRetire_;
		public eGameMode GameMode_;
	}

	public class uRaceRsult_Success_Failed : SubUIBase
	{
		#region MonoBehaviour
		#endregion //MonoBehaviour

		#region SubUIBase
		public override eSubUI GetUIType() { return eSubUI.SU_RACE_RESULT_SUCCESS_FAILED; }
		public override IEnumerator OnOpen( UIValueBase _value )
		{
			Value_ = (UIRaceRsultValue)_value;

			if( Value_.IsSuccess )
			{
				if( goSuccess != null ) goSuccess.SetActive( true );
				if( goFailed != null ) goFailed.SetActive( false );
				if( acSuccess!=null ) SoundMgr.Instance.PlayOnce( acSuccess, 1.0f, 1.0f, SoundMgr.Type.UI, AudioRolloffMode.Logarithmic);
			}
			else
			{
				if( goSuccess != null ) goSuccess.SetActive( false );
				if( goFailed != null ) goFailed.SetActive( true );
				if( acFailed!=null ) SoundMgr.Instance.PlayOnce( acFailed, 1.0f, 1.0f, SoundMgr.Type.UI, AudioRolloffMode.Logarithmic);
			}

			// Invoke finds the method by its name string, so renaming StartAni would stop this
			// screen from advancing.
			Invoke("StartAni", 3.0f);
			yield return null;
		}
		public override void OnKeyEscape(){
			//뒤로 가기 버튼은 무조건 팝업 연다.
			uExitMenu.Instance.Event_CancelBtn();
		}

		
		/// <summary>
		/// Same branching as StartAni, with the open sub-UI count also written to the debug code.
		/// </summary>
		void TempAni()
		{
			int SubUICount = UIManager.Instance.GetSubUICount();
			UIManager.Instance.SetDbgCode( "SUB UI Count = " + SubUICount.ToString() );
			if( Value_.IsSuccess )
			{
				var Result = CampaignMgr.Instance.Result;
				if( Result.BoxReward.Count > 0 )
				{
					UIManager.Instance.CloseSubUI(SubUICount, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_BOX_REWARDS, Value_) );
				}
				else if( Result.RndReward.Count > 0 )
				{
					UIManager.Instance.CloseSubUI(SubUICount, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS, Value_) );
				}
				else if( Result.LotteryReward.Reward.Count >= 3 )	//보유한 보상 개수는 3개로 고정!
				{
					UIManager.Instance.CloseSubUI(SubUICount, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS2, Value_) );
				}
				else
				{
					CampaignMgr.Instance.OpenRaceResult_LevelRewards( Value_ );
				}
			}
			else
			{
				UIManager.Instance.CloseSubUI(SubUICount, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_FINISH, Value_) );
			}
		}

		void StartAni()
		{
			// The whole open sub-UI count is passed to CloseSubUI, where the later result screens
			// pass 1.
			int SubUICount = UIManager.Instance.GetSubUICount();
			if( Value_.IsSuccess ){
				var Result = CampaignMgr.Instance.Result;
				if( Result.BoxReward.Count > 0 )
				{
					UIManager.Instance.CloseSubUI(SubUICount, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_BOX_REWARDS, Value_) );
				}
				else if( Result.RndReward.Count > 0 )
				{
					UIManager.Instance.CloseSubUI(SubUICount, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS, Value_) );
				}
				else if( Result.LotteryReward.Reward.Count >= 3 )	//보유한 보상 개수는 3개로 고정!
				{
					UIManager.Instance.CloseSubUI(SubUICount, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS2, Value_) );
				}
				else{
					// Level rewards open through CampaignMgr rather than through CloseSubUI here.
					CampaignMgr.Instance.OpenRaceResult_LevelRewards( Value_ );
				}
			}else{
				UIManager.Instance.CloseSubUI(SubUICount, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_FINISH, Value_) );
			}
		}
		#endregion //SubUIBase

		#region method
		#endregion //method

		#region variable
		public GameObject goSuccess;
		public GameObject goFailed;

		public AudioClip acSuccess;
		public AudioClip acFailed;

		UIRaceRsultValue			Value_;
		#endregion //variable
	}
}
