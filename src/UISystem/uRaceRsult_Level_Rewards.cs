/*
 * Shows the XP earned in a race. The level bar starts at the pre-race level and exp. The received
 * and still-needed XP counts come from cumulative table totals. A one-second coroutine then fills
 * the bar, and OnFinish sets the real current level and exp and shows the continue button. OnOpen
 * sets the finish time that the coroutines read, so it must run before them.
 */
using UnityEngine;
using System.Collections;
using Revolt3;
using Revolt3.UI;
using Revolt3.Mode;

namespace UISystem
{
	public class uRaceRsult_Level_Rewards : SubUIBase
	{
		#region MonoBehaviour

		#endregion //MonoBehaviour

		#region SubUIBase

		public override eSubUI GetUIType() { return eSubUI.SU_RACE_RESULT_LEVEL_REWARDS; }
		public override IEnumerator OnOpen( UIValueBase _value )
		{
			Value_ = (UIRaceRsultValue)_value;

			if( ContinueBtn )	ContinueBtn.SetActive( false );

			// The bar animation lasts one second; StartAni turns the time left before this moment
			// into a 0-to-1 fill rate.
			UpdateFinishTime = Time.time + 1.0f;

			Level.Set( CampaignMgr.Instance.Result.OldMyInfo.level, CampaignMgr.Instance.Result.OldMyInfo.exp );
			IsLevelUp_ = CampaignMgr.Instance.Result.IsLevelUp;
			// After a level-up the bar fills to the old level's NextEXP, completing that level;
			// otherwise it fills to the current exp within the same level.
			if( IsLevelUp_ )
			{
				MyData.Data.RV3_UserLevelUpTable Table = MyData.Data.DataManager.GetRV3_UserLevelUpTable( CampaignMgr.Instance.Result.OldMyInfo.level );
				NextEXP_ = Table.NextEXP;
			}
			else
			{
				NextEXP_ = GameManager.Instance.UserData.Exp;
			}

			// Cumulative exp is the TotalEXP of the level below plus exp within the level, e.g.
			// level 3 with 50 exp and a level-2 TotalEXP of 300 gives 350; level 1 has no row
			// below, so its total is its exp.
			int OldTableIndex = CampaignMgr.Instance.Result.OldMyInfo.level - 1;
			int OldTotalExp = 0;
			if( OldTableIndex > 0 )
			{
				MyData.Data.RV3_UserLevelUpTable OldTable = MyData.Data.DataManager.GetRV3_UserLevelUpTable(OldTableIndex);
				OldTotalExp = OldTable.TotalEXP + CampaignMgr.Instance.Result.OldMyInfo.exp;
			}
			else
			{
				OldTotalExp = CampaignMgr.Instance.Result.OldMyInfo.exp;
			}

			int NewTableIndex = GameManager.Instance.UserData.Level - 1;
			int NewTotalExp = 0;
			if( NewTableIndex > 0 )
			{
				MyData.Data.RV3_UserLevelUpTable NewTable = MyData.Data.DataManager.GetRV3_UserLevelUpTable(NewTableIndex);
				NewTotalExp = NewTable.TotalEXP + GameManager.Instance.UserData.Exp;
			}
			else
			{
				NewTotalExp = GameManager.Instance.UserData.Exp;
			}

			MyData.Data.RV3_UserLevelUpTable NextTable = MyData.Data.DataManager.GetRV3_UserLevelUpTable( GameManager.Instance.UserData.Level );
			EXP_Received.Set(MyData.Data.eRewardType.XP, NewTotalExp - OldTotalExp, false );
			// Remaining XP is the current level row's TotalEXP minus the new total, e.g. 600 - 400
			// = 200.
			EXP_NextLevel.Set(MyData.Data.eRewardType.XP, (NextTable.TotalEXP - NewTotalExp), false );

			EXP_Received.PlayAniEF();
			EXP_NextLevel.PlayAniEF();

			// With no exp gained there is nothing to animate, so the final state and continue
			// button appear at once.
			if( OldTotalExp == NewTotalExp ){
				OnFinish();
			}else{
				CoroutineMgr.StartCoroutine( StartAni() );
			}

			yield return null;
		}

		public override void OnKeyEscape(){
			//뒤로 가기 버튼은 무조건 팝업 연다.
			uExitMenu.Instance.Event_CancelBtn();
		}

		#endregion //SubUIBase

		#region method

		void OnFinish()
		{
			Level.Set(GameManager.Instance.UserData.Level, GameManager.Instance.UserData.Exp );
			if( ContinueBtn ) ContinueBtn.SetActive( true );

		}



		/// <summary>
		/// A failure carrying a message shows it under the platform-bind title; one without a
		/// message falls back to the generic popup for the error code.
		/// </summary>
		void CallbackUpload( NetworkManager.HttpResult _err, string _ErrorMsg = "" )
		{
			if (_err == NetworkManager.HttpResult.NONE) {
				uMsgBox_Ok.Value Value = new uMsgBox_Ok.Value( Constants.STR.FBShare_Success );
				UIManager.Instance.OpenSubUI( eSubUI.SU_MSGBOX_OK, Value );
			}
			else if( _ErrorMsg.Length > 0 ){
				UIManager.OpenPopup(Constants.STR.Title_FaceBookPlatformBind, _ErrorMsg );
			}
			else{
				UIManager.OpenErrorPopup( _err );
			}
		}

		public void OnClick_Continue()
		{
			UIManager.Instance.CloseSubUI(1, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_FINISH, Value_));
		}

		IEnumerator StartAni()
		{
			while( true )
			{
				float Rate;
				if( UpdateFinishTime < Time.time )
				{
					Rate = 1.0f;
					// The loop exits without drawing rate 1; OnFinish sets the final level and exp
					// instead.
					OnFinish();
					break;
				}
				else
				{
					// With 0.4 s left the rate is 0.6, so going from old exp 50 toward NextEXP_
					// 200 the bar shows 50 + 150 × 0.6 = 140.
					Rate = 1.0f - (UpdateFinishTime - Time.time);
				}
				float Exp = (NextEXP_-CampaignMgr.Instance.Result.OldMyInfo.exp) * Rate + CampaignMgr.Instance.Result.OldMyInfo.exp;
				Level.Set( CampaignMgr.Instance.Result.OldMyInfo.level, Exp );
				yield return new WaitForEndOfFrame();
			}
		}

		IEnumerator EndAni()
		{
			while( true )
			{
				if( UpdateFinishTime < Time.time )
				{
					OnFinish();
					break;
				}
				// The rate climbs from 0 to 1 over the last half second, filling the new level's
				// bar up to the current exp.
				float Rate = 1.0f - ((UpdateFinishTime-Time.time) * 2.0f);
				int Exp = (int)( GameManager.Instance.UserData.Exp * Rate );
				Level.Set(GameManager.Instance.UserData.Level, Exp );
				yield return new WaitForEndOfFrame();
			}
		}
		#endregion //method

		#region variable

		UIRaceRsultValue				Value_;

		[SerializeField] GameObject		ContinueBtn;
		[SerializeField] uLevel			Level;
		[SerializeField] uReward		EXP_Received;
		[SerializeField] uReward		EXP_NextLevel;
		float							UpdateFinishTime;		//Level Update 다 됬을때~
		float							NextEXP_;
		bool							IsLevelUp_;
		#endregion //variable
	}
}
