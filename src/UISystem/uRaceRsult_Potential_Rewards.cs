/*
 * Reveals the race's random reward as a card. In RANKING or LIMIT mode the first RndReward entry
 * is loaded into the card. After a one-second wait the card flips over half a second, and then the
 * continue button appears. If those modes have no random reward, the screen moves on by itself.
 * Both ways lead to level rewards on success and to the finish screen otherwise.
 */
using UnityEngine;
using System.Collections;
using Revolt3;
using Revolt3.Mode;
using Revolt3.UI.Card;

namespace UISystem
{
	public class uRaceRsult_Potential_Rewards : SubUIBase
	{
		#region MonoBehaviour

		#endregion //MonoBehaviour

		#region SubUIBase

		public override eSubUI GetUIType() { return eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS; }

		public override IEnumerator OnOpen( UIValueBase _value )
		{
			if( ContinueBtn )	ContinueBtn.SetActive( false );

			Value_ = (UIRaceRsultValue)_value;

			bool	Check = true;

			Reward.VisibleBack();
			// Other modes flip the card without loading a reward into it.
			if( Value_.GameMode_ == eGameMode.RANKING || Value_.GameMode_ == eGameMode.LIMIT )
			{
				if( CampaignMgr.Instance.Result.RndReward.Count > 0 )
				{
					ResultReward Reward_ = CampaignMgr.Instance.Result.RndReward[0];
					Reward.Set( Reward_.Type, Reward_.Index, Reward_.Value );
				}
				else
				{
					StartCoroutine( MoveNext() );
					// Skipping StartAni keeps the continue button hidden while MoveNext advances.
					Check = false;
				}

			}

			if( Check )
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
			yield return new WaitForSeconds( 1.0f );

			Reward.EnableBtn(false);
			Reward.Set(true );
			Reward.StartTweenRotation( 0.5f, true, FinishRotation );
		}

		void FinishRotation()
		{
			if( ContinueBtn ) ContinueBtn.SetActive( true );
		}


		public void OnClick_Continue()
		{
			if( Value_.IsSuccess ) CampaignMgr.Instance.OpenRaceResult_LevelRewards( Value_ );
			else UIManager.Instance.CloseSubUI(1, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_FINISH, Value_));
		}

		IEnumerator MoveNext()
		{
			bool l_Check = true;
			// Retries every frame until the open or close call reports success, so a refused
			// transition is tried again rather than dropped.
			while( l_Check )
			{
				if( Value_.IsSuccess ){
					if( CampaignMgr.Instance.OpenRaceResult_LevelRewards( Value_ ) )
					{
						l_Check = false;
					}
				}else{
					if( UIManager.Instance.CloseSubUI(1, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_FINISH, Value_)) )
					{
						l_Check = false;
					}
				}
				yield return new WaitForEndOfFrame();
			}
		}
		#endregion //method
		
		#region variable
		UIRaceRsultValue			Value_;
		[SerializeField] Revolt3.UI.Card.Main	Reward;
		[SerializeField] GameObject	ContinueBtn;
		#endregion //variable
	}
}
