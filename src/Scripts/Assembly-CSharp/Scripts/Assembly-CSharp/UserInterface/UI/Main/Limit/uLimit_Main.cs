/*
 * Shows the detail popup for one Limit-mode stage and starts its race. OnOpen reads the stage row
 * passed in, looks up its group, fills the title, chapter, rewards, mode, track and play-count
 * widgets, and switches the top bar to the large ticket display. OnClick_RaceStart runs entry
 * checks and then either asks the server to start the race or, when no server is connected, goes
 * straight to MoveMainUI. ReceiveCampaignRaceStart applies the server reply before MoveMainUI
 * opens the lobby-to-race screen. OnOpen must run first, because every other method reads the
 * stage row it stores.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using Revolt3.Mode;
using static Revolt3.NetworkManager;
using Boomlagoon.JSON;
using MyData.Data;
using Revolt3;
using Revolt3.UI.Limit;
using UISystem.Mode.Campaign;

namespace UISystem
{
	public class uLimit_Main : SubUIBase
	{
		[SerializeField] private UILabel labTitle_;
		[SerializeField] private UILabel labChapterNum_;
		[SerializeField] private Revolt3.UI.Limit.MainInfo info_;
		[SerializeField] private UISystem.Mode.Campaign.uModeInfo modeInfo_;
		[SerializeField] private UISystem.Mode.uTrackInfo trackInfo_;
		[SerializeField] private UISystem.Mode.Campaign.uRewards rewards_;
		[SerializeField] private UISystem.Mode.Campaign.uBottomMenu bottomMenu_;
		
		/// <summary>
		/// Set only in OnOpen; the play-count, race-start and screen-change methods all read its
		/// Table_, so none of them works before the popup has been opened.
		/// </summary>
		private LimitValue myValue_ = null;
		private ePlayType selectType_ = ePlayType.Speed;
		/// <summary>
		/// Blocks a second race start. It is set before the server request is sent or the screen
		/// changes, and cleared again only by OnOpen or a failed server reply.
		/// </summary>
		private bool IsRaceStart_ = false;

		/// <summary>
		/// Looked up from the stage's GroupNum in OnOpen. It supplies the title string and the car
		/// eligibility rule checked in OnClick_RaceStart.
		/// </summary>
		private RV3_LimitGroupTable groupTable_ = null;

		// UI changeover value
		private LobbyToRaceValue uiValue_ = null;
		
		/// <summary>
		/// The argument for opening this popup. OnOpen casts to it directly, so opening with any
		/// other UIValueBase throws an InvalidCastException.
		/// </summary>
		public class LimitValue : UIValueBase
		{
			public RV3_CampaignModeTable Table_;

			public LimitValue( RV3_CampaignModeTable _Table )
			{
				Table_ = _Table;
			}
		}

		public override eSubUI GetUIType()
		{ 
			return eSubUI.SU_POPUP_LIMIT_MAIN;
		}

		public override IEnumerator OnOpen( UIValueBase _value)
		{
			myValue_ = (LimitValue)_value;
			IsRaceStart_ = false;

			groupTable_ = DataManager.GetRV3_LimitGroupTable(myValue_.Table_.GroupNum);

			labTitle_.text = GameManager.GetString(groupTable_.GroupString);
			labChapterNum_.text = myValue_.Table_.StageNum.ToString("0");

			// True only when the stored state equals eClear.Clear; any other state counts as not
			// cleared.
			bool clear = GameManager.Instance.UserData.GetCampaignClearState(myValue_.Table_.StageID) == (int)eClear.Clear ? true : false;
			
			rewards_.Set( myValue_.Table_, clear );
			modeInfo_.Set( myValue_.Table_ );

			ResetPlayCount();
			
			// The track panel always shows the speed track here, while MoveMainUI picks the item
			// track when the play type is Item.
			RV3_TrackTable trackTable = DataManager.GetRV3_TrackTable(myValue_.Table_.TrackIDSpeed);
			trackInfo_.Set(trackTable, myValue_.Table_.LapCount, clear);
			bottomMenu_.Set(myValue_.Table_, false);

			RV3_ModeTable modeTable = DataManager.GetRV3_ModeTable((int)eGameMode.LIMIT);
			
			// OnDestroy reverts this to the small display, again only when a TopBar exists.
			if( LobbyManager.Instance.TopBar != null )
			{
				LobbyManager.Instance.TopBar.ticketSet_.SetActiveBigObj( modeTable.ERType );
			}

			return base.OnOpen(_value);
		}

		public override bool IsHideParentUI()
		{
			return true;
		}

		/// <summary>
		/// Public so the count can be refreshed from outside. On the server path, OnClick_RaceStart
		/// requires this same count to be at least 1.
		/// </summary>
		public void ResetPlayCount()
		{
			int clearCount = GameManager.Instance.UserData.GetCampaignClearPlayCount(myValue_.Table_.StageID);
			info_.Set(myValue_.Table_, clearCount);
		}

		public void OnClick_CarSelect()
		{
			// Passes OnClick_RaceStart as the callback, so the car popup can start the race after
			// a car is chosen.
			var value = new uPopupCargo_Mode.Value( eGameMode.LIMIT, myValue_, OnClick_RaceStart );
			UIManager.Instance.OpenSubUI ( eSubUI.SU_POPUP_CARGO_MODE, value );
		}

		public void OnClick_RaceStart()
		{
			if( IsRaceStart_ ) return;

			// The vehicle score and level entry checks run only while IsCampaignEnter is false.
			if( GameManager.Instance.IsCampaignEnter == false )
			{
				// Compares against the reinforced total score of the selected car. For example,
				// EnterRC 500 against a score of 480 shows the error and stops.
				if( myValue_.Table_.EnterRC > GameManager.Instance.UserData.SelectedCarTableData.MajorStatWithReinforce.TotalScore )
				{
					UIManager.OpenErrorPopup( HttpResult.ERR_NOT_ENOUGH_VEHICLE_CONDITION_TO_CAMPAIGN );
					return;
				}
				
				if( myValue_.Table_.EnterLevel > GameManager.Instance.UserData.MyInfo.level )
				{
					UIManager.OpenErrorPopup( HttpResult.ERR_NOT_ENTER_CAMPAING_LEVEL );
					return;
				}
			}

			// The group's car rule is checked even when IsCampaignEnter is true.
			if ( Constants.GetLimitModeOpenState(groupTable_, GameManager.Instance.UserData.SelectedCarTableData) == false )
			{
				var value = new uMsgBox_Ok.Value(Constants.STR.LimitMode_ChangeCarErr_Title, Constants.STR.LimitMode_ChangeCarErr_Msg );
				UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value);
				return;
			}

			if( NetworkManager.Instance.connectServer_ )
			{
				// A count below 1 opens the ticket refresh popup for this stage ID. A battery
				// shortfall opens the same popup, but with 0 as the stage.
				if( GameManager.Instance.UserData.GetCampaignClearPlayCount( myValue_.Table_.StageID ) < 1 )
				{
					var value = new uTicketCharge.Value( eGameMode.LIMIT, myValue_.Table_.StageID );
					UIManager.Instance.OpenSubUI ( eSubUI.SU_MSGBOX_TICKETS_REFRESH, value );
					return;
				}

				bool bcheck = GameManager.Instance.UserData.CheckBattery( eTicketType.Battery, myValue_.Table_.EnterBattery );
				if( bcheck )
				{
					// request create room
					IsRaceStart_ = true;
	                CampaignMgr.Instance.SendCampaignRaceStart( myValue_.Table_.StageID, ReceiveCampaignRaceStart );
				}
				else
				{
					// charge popup
					var value = new uTicketCharge.Value( eGameMode.LIMIT, 0 );
					UIManager.Instance.OpenSubUI ( eSubUI.SU_MSGBOX_TICKETS_REFRESH, value );
				}
			}
			else  // not server
			{
				IsRaceStart_ = true;
				MoveMainUI();
			}
		}

		/// <summary>
		/// On OK, sends four analytics events and copies the user, battery, room key and
		/// single-stage data from the reply before changing screens. On an error, it clears the
		/// start flag so the player can try again.
		/// </summary>
		private void ReceiveCampaignRaceStart( HttpResult _err, JSONObject _json )
		{
			if( _err == HttpResult.OK )
			{
				AnalyticsManager.Instance.SendEvent(Constants.Ananlytics.Category_Game, Constants.Ananlytics.Action_LimitMode, 
					Values.MakeString( new string[] {
					Constants.Ananlytics.Label_StagePlay, "_", myValue_.Table_.ChapterNum.ToString(), 
					"_", myValue_.Table_.StageNum.ToString() } ), Constants.Ananlytics.Value_Count );
				AnalyticsManager.Instance.SendEvent(Constants.Ananlytics.Category_Game, Constants.Ananlytics.Action_LimitMode, Constants.Ananlytics.Label_TotalPlay, Constants.Ananlytics.Value_Count );
				AnalyticsManager.Instance.SendEvent(Constants.Ananlytics.Category_Game, Constants.Ananlytics.Action_ModeType, 
					uRaceType.PlayType.Equals(ePlayType.Item) ? Constants.Ananlytics.Label_Mode_Item : Constants.Ananlytics.Label_Mode_Speed, Constants.Ananlytics.Value_Count );
				AnalyticsManager.Instance.SendEvent(Constants.Ananlytics.Category_Game, Constants.Ananlytics.Action_Car, 
					GameManager.GetString(GameManager.Instance.UserData.SelectedCarTableData.BodyTable.CarBodyName), Constants.Ananlytics.Value_Count );

				GameManager.Instance.UserData.FromJsonObjectUserData(_json);
				GameManager.Instance.UserData.FromJsonObjectBattery(_json);
				// room_key is optional. If it is absent, the previous value stays; if present, the
				// number is cast to int.
				if( _json.ContainsKey("room_key") ) CampaignMgr.Instance.room_key = (int)_json.GetNumber("room_key");
				GameManager.Instance.UserData.FromJsonObjectSinglestage(_json);                    
                
				MoveMainUI();
			}
			else
			{
				IsRaceStart_ = false;
				UIManager.OpenErrorPopup( _err );
			}
		}

		private void MoveMainUI()
		{
			// GameMode_, raceMode_, stageID_ and trackID_ are all reassigned below, so the reused
			// object carries no stale values in those fields.
			if( uiValue_ == null ) uiValue_ = new LobbyToRaceValue();
			uiValue_.GameMode_ = eGameMode.LIMIT;
			uiValue_.raceMode_ = uRaceType.PlayType;
			uiValue_.stageID_ = myValue_.Table_.StageID;

			// The track follows the global play type: Item uses TrackIDItem, and every other type
			// uses TrackIDSpeed.
			if( uiValue_.raceMode_ == ePlayType.Item )
				uiValue_.trackID_ = myValue_.Table_.TrackIDItem;
			else
				uiValue_.trackID_ = myValue_.Table_.TrackIDSpeed;

			UIManager.Instance.OpenMainUI(eMainUI.MU_LOBBY_TO_RACE, uiValue_, true);
		}

		/// <summary>
		/// Returns the shared top bar to its small ticket display when this popup is destroyed.
		/// </summary>
		private void OnDestroy()
		{
			if( LobbyManager.Instance.TopBar != null )
			{
				LobbyManager.Instance.TopBar.ticketSet_.SetActiveSmallObj();
			}
		}
	}
}
