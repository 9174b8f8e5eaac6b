/*
 * Runs a race-result screen that shows three reward cards face down and lets the player reveal
 * them one by one. In RANKING or LIMIT mode with at least three lottery rewards, OnOpen shuffles
 * the slot order and fills the cards. StartAni then flips the cards front, then back, then plays
 * the move tweens. Each stage starts the next only after all three card tween callbacks have
 * raised FinishTweenCount to 3. The first pick is free and reveals lottery reward 0. The second
 * and third picks ask for confirmation and send a paid request to the server. The reply reveals
 * either the server's item or reward 1. Continue, or MoveNext when the cards are skipped, goes on
 * to the level rewards screen on success and otherwise to the finish screen.
 */
using UnityEngine;
using System.Collections;
using Revolt3;
using Revolt3.Mode;
using Revolt3.UI.Card;

namespace UISystem
{
	public class uRaceRsult_Potential_Rewards2 : SubUIBase
	{
		#region MonoBehaviour

		#endregion //MonoBehaviour

		#region SubUIBase

		public override eSubUI GetUIType() { return eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS2; }
		
		public override IEnumerator OnOpen( UIValueBase _value )
		{
			if( ContinueBtn )	ContinueBtn.SetActive( false );

			Value_ = (UIRaceRsultValue)_value;

			// Resets the selection state on every open, so picks from an earlier showing do not
			// carry over.
			StepCount = 0;
			FirstSelectedSlot_ = -1;
			SecondSelectedSlot_ = -1;

			bool	l_Check = true;

			UIPanel l_Panel = this.GetComponentInParent<UIPanel>();
			// Sets the card panel depths to parent depth plus 1, 2 and 3, so every card draws
			// above the parent panel and later cards draw above earlier ones.
			for( int i=0; i<3; ++i )
			{
				Panel_RewardCard[i].depth = l_Panel.depth + 1 + i;
			}

			if( Value_.GameMode_ == eGameMode.RANKING || Value_.GameMode_ == eGameMode.LIMIT )
			{
				if( CampaignMgr.Instance.Result.LotteryReward.Reward.Count >= 3 )	//보유한 보상 개수는 3개로 고정!
				{
					//슬롯 섞는다.
					for( int i=0; i<5; ++i )
					{
						// Each of the five passes swaps two random indices in 0..2, so Slot always
						// stays a permutation of 0, 1 and 2. When Slot1 equals Slot2 the swap does
						// nothing. Slot is a field, so the shuffles build up across opens.
						int Slot1 = UnityEngine.Random.Range( 0, 3 );
						int Slot2 = UnityEngine.Random.Range( 0, 3 );

						int temp = Slot[Slot1];
						Slot[Slot1] = Slot[Slot2];
						Slot[Slot2] = temp;
					}

					for( int i=0; i<3; ++i )
					{
						// Card i shows the reward at Slot[i]. For example, with Slot {2,0,1}, card
						// 0 shows reward 2.
						ResultReward Reward_ = CampaignMgr.Instance.Result.LotteryReward.Reward[Slot[i]];
						Reward[i].Set( Reward_.Type, Reward_.Index, Reward_.Value );
						Reward[i].VisibleBack();
						Reward[i].EnableBtn(false);
						OneMoreIcon[i].SetActive( false);
					}

				}
				else
				{
					// With fewer than three rewards the cards are skipped: no animation runs, and
					// MoveNext keeps retrying the handoff to the next screen.
					StartCoroutine( MoveNext() );
					l_Check = false;
				}
			}

			if( l_Check )
			{
				StartCoroutine( StartAni() );
			}
			yield return null;
		}

		public override void OnKeyEscape(){
			//뒤로 가기 버튼은 무조건 팝업 연다.
			uExitMenu.Instance.Event_CancelBtn();
		}
		
		#endregion //SubUIBase

		#region method
		IEnumerator StartAni()
		{
			yield return new WaitForSeconds( 0.5f );

			FinishTweenCount = 0;

			for( int i=0; i<3; ++i )
			{
				Reward[i].StartTweenRotation( 0.3f, true, FinishFrontRotation );
			}
		}

		void FinishFrontRotation()
		{
			// Every card calls this once when its tween ends. The third call starts the back flip,
			// and the counter is reset to 0 before each stage.
			FinishTweenCount++;
			if( FinishTweenCount == 3 )
			{
				StartCoroutine( StartBackRotation() );
			}
		}

		IEnumerator StartBackRotation()
		{
			yield return new WaitForSeconds( 1.8f );

			FinishTweenCount = 0;

			for( int i=0; i<3; ++i )
			{
				Reward[i].StartTweenRotation( 0.3f, false, FinishBackRotation );
			}
		}

		void FinishBackRotation()
		{
			FinishTweenCount++;
			if( FinishTweenCount == 3 )
			{
				// Only two move tweens are played here, each lasting 1.5 seconds.
				for( int i=0; i<2; ++i )
				{
					TweenTrans[i].duration = 1.5f;
					TweenTrans[i].ResetToBeginning();
					TweenTrans[i].PlayForward();
				}
			}
		}

		public void FinishMove(){
			for( int i=0; i<3; ++i ){
				Reward[i].EnableBtn(true);
			}
			StepCount = 0;
		}

		public void FinishSelect()
		{
			// After the third pick StepCount is 3, so no card is enabled again. Otherwise every
			// card not yet picked becomes selectable and shows its price: StepCount 1 shows the
			// second-pick cost and StepCount 2 shows the third-pick cost.
			if( StepCount != 3 ){
				for( int i=0; i<3; ++i )
				{
					if( FirstSelectedSlot_!=i && SecondSelectedSlot_!=i )
					{
						Reward[i].EnableBtn(true);
						OneMoreIcon[i].SetActive( true );
						if( StepCount == 1 )
						{
							OneMoreValue[i].text = Constants.GlobalWeight_INT.SecondLotteryCost.ToString("N0");
						}
						else
						{
							OneMoreValue[i].text = Constants.GlobalWeight_INT.ThirdLotteryCost.ToString("N0");
						}
					}
				}
			}

			if( ContinueBtn ) ContinueBtn.SetActive( true );
		}

		IEnumerator MoveNext()
		{
			bool l_Check = true;
			// Retries once per frame until the open or close call reports true.
			while( l_Check )
			{
				if( Value_.IsSuccess ){
					if( CampaignMgr.Instance.OpenRaceResult_LevelRewards( Value_ ) )
					{
						l_Check = false;
					}
				}else{
					if( UIManager.Instance.CloseSubUI(1, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_FINISH, Value_)) ){
						l_Check = false;
					}
				}
				yield return new WaitForEndOfFrame();
			}
		}


		public void OnClick_Continue()
		{
			if( Value_.IsSuccess ) CampaignMgr.Instance.OpenRaceResult_LevelRewards( Value_ );
			else UIManager.Instance.CloseSubUI(1, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_FINISH, Value_));
		}


		public void OnClick_RewardCard1(){ SendLotteryCost(0); }
		public void OnClick_RewardCard2(){ SendLotteryCost(1); }
		public void OnClick_RewardCard3(){ SendLotteryCost(2); }

		void SendLotteryCost( int _Slot )
		{
			// The first pick makes no server call. It always reveals LotteryReward.Reward[0] on
			// the clicked card, whatever the shuffle order was.
			if( FirstSelectedSlot_ == -1 )
			{
				FirstSelectedSlot_ = _Slot;

				ResultReward Reward_ = CampaignMgr.Instance.Result.LotteryReward.Reward[0];
				Reward[_Slot].Set( Reward_.Type, Reward_.Index, Reward_.Value );
				Reward[_Slot].StartTweenRotation( 0.3f, true, FinishSelect );
				Reward[_Slot].OnClick_Select();

				for( int i=0; i<3; ++i ){
					Reward[i].EnableBtn(false);
					OneMoreIcon[i].SetActive( false );
				}
				StepCount++;
				Reward[_Slot].OnClick_Select();
			}
			else if( SecondSelectedSlot_ == -1 )
			{
				// Stores the clicked card so the Yes callback and the server reply know which card
				// to reveal. The message shows that card's cost label.
				SelectedSlot_ = _Slot;
				uMsgBox_YesNo.Value Value = new uMsgBox_YesNo.Value( GameManager.GetString(11298), eCautionButtonType.YES_NO, SendLotteryCost_2nd );
				Value.msg_ = string.Format( GameManager.GetString(11299), OneMoreValue[SelectedSlot_].text );
				UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, Value);
			}
			else
			{
				SelectedSlot_ = _Slot;
				uMsgBox_YesNo.Value Value = new uMsgBox_YesNo.Value( GameManager.GetString(11298), eCautionButtonType.YES_NO, SendLotteryCost_3rd );
				Value.msg_ = string.Format( GameManager.GetString(11299), OneMoreValue[SelectedSlot_].text );
				UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, Value);
			}
		}


		void SendLotteryCost_2nd(){
			// Records the second pick before the request is sent, so FinishSelect leaves that card
			// out. A failed reply clears it again.
			SecondSelectedSlot_ = SelectedSlot_;
			CampaignMgr.Instance.SendLotteryCost( true, ReceiveLotteryCost );
		}

		void SendLotteryCost_3rd(){
			CampaignMgr.Instance.SendLotteryCost( false, ReceiveLotteryCost );
		}

		void ReceiveLotteryCost( NetworkManager.HttpResult _err, Boomlagoon.JSON.JSONObject _json )
		{
			SetLotteryResult(SelectedSlot_, _err, _json);
		}
		
		void SetLotteryResult( int _Slot, NetworkManager.HttpResult _err, Boomlagoon.JSON.JSONObject _json )
		{
			// A result code of 0 means success. Any other code takes the error branch.
			if( (int)_err == 0 )
			{
				
				AnalyticsManager.Instance.SendEvent(Constants.Ananlytics.Category_Game, 
				                                    Constants.Ananlytics.Action_RaceEnd, 
				                                    Constants.Ananlytics.Label_PotentialReward, 
				                                    Constants.Ananlytics.Value_Count); 

				GameManager.Instance.UserData.FromJsonObjectChangeMoney( _json );
				if( GameManager.Instance.UserData.FromJsonObjectInven( _json ) )
				{
					GameManager.Instance.UserData.InitCargoList();
				}

				//Server에서 Item을 주면!
				if( _json.ContainsKey("rnditem") == true )
				{
					Boomlagoon.JSON.JSONObject Data = _json.GetObject("rnditem");
					// Converts the RewardType string into the reward enum by name, then casts
					// through int.
					MyData.Data.eRewardType Type = (MyData.Data.eRewardType)(int)System.Enum.Parse(typeof(MyData.Data.eRewardType), Data.GetString("RewardType")); 
					Reward[_Slot].Set( Type, (int)Data.GetNumber("RewardID"), (int)Data.GetNumber("RewardValue") );
				}
				else
				{
					//없으면 Client에서 정해준전 결과로!
					ResultReward Reward_ = CampaignMgr.Instance.Result.LotteryReward.Reward[1];
					Reward[_Slot].Set( Reward_.Type, Reward_.Index, Reward_.Value );
				}
				Reward[_Slot].OnClick_Select();

				Reward[_Slot].StartTweenRotation( 0.3f, true, FinishSelect );
				
				for( int i=0; i<3; ++i ){
					Reward[i].EnableBtn(false);
					OneMoreIcon[i].SetActive( false );
				}
				// StepCount becomes 2 after the second pick and 3 after the third. FinishSelect
				// reads this value when the flip ends.
				StepCount++;
			}
			else
			{
				// The rollback happens only while the second pick is pending, so that card can be
				// chosen again.
				if( StepCount == 1 ) SecondSelectedSlot_ = -1;
				UIManager.OpenErrorPopup(_err);
			}
		}
		#endregion //method
		
		#region variable
		UIRaceRsultValue			Value_;

		[SerializeField] GameObject	ContinueBtn;

		[SerializeField] Revolt3.UI.Card.Main[]	Reward = new Revolt3.UI.Card.Main[3];
		[SerializeField] UIPanel[]		Panel_RewardCard = new UIPanel[3];
		[SerializeField] TweenTransform[]	TweenTrans = new TweenTransform[2];
		[SerializeField] GameObject[]	OneMoreIcon = new GameObject[3];
		[SerializeField] UILabel[]		OneMoreValue = new UILabel[3];

		/// <summary>
		/// Maps each card position to an index in the lottery reward list.
		/// </summary>
		int[] Slot = new int[]{ 0, 1, 2 };
		int FinishTweenCount;
		int FirstSelectedSlot_ = -1;
		int SecondSelectedSlot_ = -1;
		int SelectedSlot_;
		int StepCount;
		#endregion //variable
	}
}
