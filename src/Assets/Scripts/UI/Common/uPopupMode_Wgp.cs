/*
 * Shows the WGP entry popup for the car rank held in GPMgr. OnOpen lays out the title labels,
 * takes the ticket type from mode table entry 2 and fills the track and season widgets through
 * SetInfo. When the caller's Value asks for it, OnOpen also requests the WGP info from the server
 * and runs SetInfo again on the reply. A race starts through the car-select popup, which calls
 * back OnClick_RaceStart; that checks the ticket count, sends the start request and, on success,
 * stores the returned user data and switches to the lobby-to-race screen.
 */
using UnityEngine;
using System.Collections;
using MyData.Data;
using Revolt3.Mode;
using Boomlagoon.JSON;
using Revolt3;
using Revolt3.UI;
using static Revolt3.NetworkManager;
using static Revolt3.Constants;

namespace UISystem
{
	public class uPopupMode_Wgp : SubUIBase
	{
		/// <summary>
		/// Open argument; bRefreshInfo_ true makes OnOpen fetch fresh WGP info after filling the
		/// widgets from the cached info.
		/// </summary>
		public class Value : UIValueBase
		{
			public bool bRefreshInfo_;

			public Value(bool bRefreshInfo) { bRefreshInfo_ = bRefreshInfo; }
		}

		[SerializeField] Mode.uModeInfo seasonInfo_;
        [SerializeField] Mode.GP.uBottomMenu todayInfo_;
        [SerializeField] Mode.GP.uEndTimer seasonEndTimer_;
        
        
        [SerializeField] Mode.uRewardInfo rewardInfo_;

		[SerializeField] uBoldLabel blabWorld_;
		[SerializeField] uBoldLabel blabGrand_;
		[SerializeField] uBoldLabel blabPrix_;
		[SerializeField] UILabel labNo_;
		[SerializeField] UILabel labValueNo_;

		[SerializeField] Mode.uTrackInfo trackInfo_;

		/// <summary>
		/// Set before the start request is sent and cleared only when it fails, so further clicks
		/// are ignored while a request is pending and after a success.
		/// </summary>
		bool IsRaceStart_ = false;

		public override eSubUI GetUIType() { return eSubUI.SU_POPUP_MODE_WGP; }

		public Value myValue_;
		/// <summary>
		/// Created on first use in MoveMainUI and reused afterwards.
		/// </summary>
		LobbyToRaceValue uiValue_;


		/// <summary>
		/// Set in OnOpen; selects the battery entry OnClick_RaceStart checks and the big ticket
		/// object shown on the top bar.
		/// </summary>
		MyData.Data.eTicketType ticketType = MyData.Data.eTicketType.None;

		public override IEnumerator OnOpen(UIValueBase _value)
		{
			IsRaceStart_ = false;

			Vector3 v = blabWorld_.transform.localPosition;
			blabWorld_.Set(uBoldLabel.eBoldPos.Front,
						   uBoldLabel.eBoldType.Big,
						   string.Empty,
						   0.0f);
			// The three title labels run left to right: each is moved 10 units past the previous
			// label's endPosX_, read after that label's Set call, keeping the shared y and z. An
			// endPosX_ of 120 on blabWorld_ puts blabGrand_ at x 130.
			v.x = blabWorld_.endPosX_ + 10;
			blabGrand_.transform.localPosition = v;

			blabGrand_.Set(uBoldLabel.eBoldPos.Front,
						   uBoldLabel.eBoldType.Big,
						   string.Empty,
						   0.0f);
			v.x = blabGrand_.endPosX_ + 10;
			blabPrix_.transform.localPosition = v;

			blabPrix_.Set(uBoldLabel.eBoldPos.Front,
						  uBoldLabel.eBoldType.Big,
						  string.Empty,
						  0.0f);

			UILabel boldBig = blabWorld_.transform.FindChild("Label_Big").GetComponent<UILabel>();
            boldBig.SetDimensions(300, 50);

			// Only ranks B, C and D get a title string; any other rank leaves the label text
			// unchanged.
			switch (GPMgr.Instance.curGpxCarRank)
            {
                case MyData.Data.eCarRankType.B:  boldBig.text = GameManager.GetString(10890); break;
                case MyData.Data.eCarRankType.C:  boldBig.text = GameManager.GetString(10887); break;
                case MyData.Data.eCarRankType.D:  boldBig.text = GameManager.GetString(10774); break;
            }
			
			labNo_.text = GameManager.GetString(STR.NumberNo);

			MyData.Data.RV3_ModeTable tbl_Mode = MyData.Data.DataManager.GetRV3_ModeTable(2);
			ticketType = tbl_Mode.ERType;
						

			if (LobbyManager.Instance.TopBar != null)
			{
				LobbyManager.Instance.TopBar.ticketSet_.SetActiveBigObj(ticketType);
			}
			
			SetInfo();

			if (_value != null)
			{
				myValue_ = (Value)_value;
				if (myValue_.bRefreshInfo_) RefreshWGPInfo();
			}

			return base.OnOpen(_value);
		}

		public override bool IsHideParentUI() { return true; }

		void SetInfo()
		{
			// With a WGP table entry for the current id the label reads number, dot, track name;
			// without one only the track number is shown, formatted with N0 (1234 becomes 1,234 in
			// an English culture).
			if (DataManager.GetRV3_WGPTable(GPMgr.Instance.WGPInfo_.Id) != null)
			{
				string strRaceName = GameManager.GetString(DataManager.GetRV3_WGPTable(GPMgr.Instance.WGPInfo_.Id).TrackStringID);
				labValueNo_.text = string.Format("{0}. {1}", GPMgr.Instance.WGPInfo_.TrackNum, strRaceName);
			}
			else
			{
				labValueNo_.text = GPMgr.Instance.WGPInfo_.TrackNum.ToString("N0");
			}
			

			// Top UI
 			seasonInfo_.Set(eGPType.WGP);

            todayInfo_.Set(eGPType.WGP);
			seasonEndTimer_.Set(eGPType.WGP);
            rewardInfo_.Set(eGPType.WGP);
			

			// Left Info
			MyData.Data.RV3_TrackTable tblTrack = MyData.Data.DataManager.GetRV3_TrackTable(GPMgr.Instance.WGPInfo_.TrackID);
			trackInfo_.Set(tblTrack, GPMgr.Instance.WGPInfo_.Lap, false);
		}

		/// <summary>
		/// Puts the small ticket object back on the top bar and calls TryUnlock on the rank
		/// selection popup found through UIManager.
		/// </summary>
		void OnDestroy()
		{
			if (LobbyManager.Instance.TopBar != null)
			{
				LobbyManager.Instance.TopBar.ticketSet_.SetActiveSmallObj();
			}

			uPopupModeSelectWgpRank selectRank = (uPopupModeSelectWgpRank)UIManager.Instance.FindSubUI(eSubUI.SU_POPUP_SELECT_WGP_RANK);
			selectRank.TryUnlock();
		}

		public void OnClick_CarSelect()
		{
			// The car-select popup gets OnClick_RaceStart as its callback, so the race is started
			// from there too.
			uPopupCargo_Mode.Value value = new uPopupCargo_Mode.Value(eGameMode.WGP, null, OnClick_RaceStart);
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CARGO_MODE, value);
		}


		public void OnClick_RaceStart()
		{
			if (IsRaceStart_) return;

			// With no ticket of this mode's type, the ticket refresh message box opens and no
			// request is sent.
			if (GameManager.Instance.UserData.MyInfo.battery[ticketType].Count > 0)
			{
				IsRaceStart_ = true;

				GPMgr.Instance.SendWGPRaceStart(ReceiveWGPRaceStart);
			}
			else
			{
				uTicketCharge.Value _value = new uTicketCharge.Value(eGameMode.WGP, 0);
				UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_TICKETS_REFRESH, _value);
			}
		}

		/// <summary>
		/// On success, three analytics events go out, user and battery data load from the response,
		/// then the race screen opens; on failure, starting is allowed again and the error is
		/// shown.
		/// </summary>
		void ReceiveWGPRaceStart(HttpResult _err, JSONObject _json)
		{

			if (_err == HttpResult.SUCCESS)
			{
				AnalyticsManager.Instance.SendEvent(Constants.Ananlytics.Category_Game, Constants.Ananlytics.Action_WGPMode, Constants.Ananlytics.Label_StagePlay + "_" + GPMgr.Instance.curGpxCarRank.ToString(), Constants.Ananlytics.Value_Count);
				AnalyticsManager.Instance.SendEvent(Constants.Ananlytics.Category_Game, Constants.Ananlytics.Action_WGPMode, Constants.Ananlytics.Label_TotalPlay, Constants.Ananlytics.Value_Count);
				AnalyticsManager.Instance.SendEvent(Constants.Ananlytics.Category_Game, Constants.Ananlytics.Action_Car, GameManager.GetString(GameManager.Instance.UserData.SelectedCarTableData.BodyTable.CarBodyName), Constants.Ananlytics.Value_Count);

				GameManager.Instance.UserData.FromJsonObjectUserData(_json);
				GameManager.Instance.UserData.FromJsonObjectBattery(_json);
				MoveMainUI();
			}
			else
			{
				IsRaceStart_ = false;
				UIManager.OpenErrorPopup(_err);
			}
		}


		void MoveMainUI()
		{
			// Race parameters are WGP mode, the Speed play type and the track from the current WGP
			// info.
			if (uiValue_ == null) uiValue_ = new LobbyToRaceValue();
			GameManager.Instance.CurrentGameMode = eGameMode.WGP;

			uiValue_.GameMode_ = eGameMode.WGP;
			uiValue_.raceMode_ = MyData.Data.ePlayType.Speed;

			uiValue_.trackID_ = GPMgr.Instance.WGPInfo_.TrackID;
			uiValue_.LoadingType = uLobbyToRace.eTYPE.Base;
			UIManager.Instance.OpenMainUI(eMainUI.MU_LOBBY_TO_RACE, uiValue_, true);
		}

		public void OnClick_Leaderboard()
		{
			uRankingMain.Value uiValue = null;

			// B, C and D map to their ranking tabs; for any other rank uiValue stays null and the
			// ranking popup opens with null.
			switch (GPMgr.Instance.curGpxCarRank)
			{
				case MyData.Data.eCarRankType.B:	uiValue = new uRankingMain.Value(Revolt3.UI.Ranking.eTAB_TYPE.B_CLASS); break;
				case MyData.Data.eCarRankType.C:	uiValue = new uRankingMain.Value(Revolt3.UI.Ranking.eTAB_TYPE.C_CLASS); break;
				case MyData.Data.eCarRankType.D:	uiValue = new uRankingMain.Value(Revolt3.UI.Ranking.eTAB_TYPE.D_CLASS); break;
			}

			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_RANKING, uiValue);
		}

		/// <summary>
		/// Reply to RefreshWGPInfo; on success the shared WGPInfo_ is updated from the JSON and the
		/// widgets are filled again.
		/// </summary>
		void ReceiveWGPInfo(HttpResult _err, JSONObject _json)
        {
            if (_err == HttpResult.SUCCESS)
            {
				GPMgr.Instance.WGPInfo_.FromJsonObject(_json);
				SetInfo();
            }
            else
            {
                UIManager.OpenErrorPopup(_err);
            }
        }

		void RefreshWGPInfo()
		{
			// The rank is sent as its enum name, for example "B".
			GPMgr.Instance.SendWGPInfo(GPMgr.Instance.curGpxCarRank.ToString(), ReceiveWGPInfo);
		}
	}
}
