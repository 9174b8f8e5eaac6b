/*
 * Runs the campaign stage detail popup and starts a campaign race from it. OnOpen stores the
 * CampaignModeValue, fills the info, track, rewards and bottom menu widgets, and switches the top
 * bar ticket display to its large form; OnDestroy switches it back. Starting a race passes through
 * OnClick_RaceStart for entry checks and an off-road warning, then RaceStart for the battery check
 * and server request, then ReceiveCampaignRaceStart for analytics and data refresh, and finally
 * MoveMainUI. IsRaceStart_ blocks a second start while one is pending. If no server connection
 * exists, the checks and request are skipped and the race UI opens directly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Revolt3;
using MyData.Data;
using UISystem.Mode;
using Revolt3.Library;
using Boomlagoon.JSON;
using UISystem.Mode.Campaign;

namespace UISystem
{
    public class uPopupMode_Campaign : SubUIBase
    {
        /// <summary>
        /// The popup must be opened with this type carrying a mode table, because OnOpen casts the
        /// value directly and SetInfo reads the table at once.
        /// </summary>
        public class CampaignModeValue : UIValueBase
        {
            public RV3_CampaignModeTable modeTable_;
            public bool IsTutorial_;

            public CampaignModeValue(RV3_CampaignModeTable _modeTable, bool _isTutorial = false)
            {
                this.modeTable_ = _modeTable;
                this.IsTutorial_ = _isTutorial;
            }
        }

        [SerializeField]
        Mode.Campaign.uModeInfo    info_;
        [SerializeField]
        uTrackInfo   trackInfo_;
        [SerializeField]
        uRewards     rewards_;
        [SerializeField]
        uBottomMenu  bottomMenu_;

        CampaignModeValue campaignValue_;

        /// <summary>
        /// Cached in SetInfo from the speed track, and compared later in OnClick_RaceStart against
        /// the selected car's body type.
        /// </summary>
        eTrackType            trackType_;        

        /// <summary>
        /// Set once a start is under way (request sent, or offline move), and cleared only when the
        /// server returns an error.
        /// </summary>
        private bool IsRaceStart_;
        /// <summary>
        /// Created on the first MoveMainUI call and reused after that, with its fields overwritten
        /// each time.
        /// </summary>
        private LobbyToRaceValue uiValue_;
        #region OVERRIDE

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_MODE_CAMPAIGN;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            IsRaceStart_ = false;
            campaignValue_ = (CampaignModeValue)_value;

            SetInfo();

            //Temporary TicketType check and ticket UI On

            RV3_ModeTable modetable = DataManager.GetRV3_ModeTable(0); //ER ticket UI Set
            if (LobbyManager.Instance.TopBar != null)
            {
                LobbyManager.Instance.TopBar.ticketSet_.SetActiveBigObj(modetable.ERType);
            }
            

            return base.OnOpen(_value);
        }

        public override bool IsHideParentUI()
        {
            return true;
        }
        #endregion

        private void SetInfo()
        {
            int chapter = campaignValue_.modeTable_.ChapterNum;
            int stage = campaignValue_.modeTable_.StageNum;

            // True when the user's progress has reached this stage. For example, with progress at
            // chapter 3, stage 2: stage 3-2 gives true, stage 3-5 gives false, and any stage in
            // chapter 2 gives true. The value is passed to both the track info and the rewards
            // widgets.
            bool isRewardsFirstTime = false;
            if (GameManager.Instance.UserData.ProgressChapterNum > chapter) isRewardsFirstTime = true;
            else if (GameManager.Instance.UserData.ProgressChapterNum == chapter &&
                GameManager.Instance.UserData.ProgressStageNum >= stage) isRewardsFirstTime = true;

            // The speed track ID is used for the displayed track and for trackType_, even when
            // MoveMainUI later picks TrackIDItem.
            RV3_TrackTable track = DataManager.GetRV3_TrackTable(campaignValue_.modeTable_.TrackIDSpeed);
            trackType_ = track.TrackType;

            info_.Set(campaignValue_.modeTable_);
            trackInfo_.Set(track, campaignValue_.modeTable_.LapCount, isRewardsFirstTime);
            rewards_.Set(campaignValue_.modeTable_, isRewardsFirstTime);

            bottomMenu_.Set(campaignValue_.modeTable_,campaignValue_.IsTutorial_);
        }

        public void OnClick_CarSelect()
        {
            uPopupCargo_Mode.Value _value = new uPopupCargo_Mode.Value(
                eGameMode.CAMPAIGN,
                campaignValue_,
                this.OnClick_RaceStart
            );

            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CARGO_MODE, _value);            
        }

        public void OnClick_RaceStart()
        {
            if (IsRaceStart_)
            {
                return;
            }    

            // The entry requirements apply only when IsCampaignEnter is false. The stage's
            // required RC is compared against the selected car's reinforced total score first,
            // then the required level against the user's level.
            if (!GameManager.Instance.IsCampaignEnter)
            {
                if (campaignValue_.modeTable_.EnterRC > GameManager.Instance.UserData.SelectedCarTableData.MajorStatWithReinforce.TotalScore)
                {
                    UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_VEHICLE_CONDITION_TO_CAMPAIGN);
                    return;
                }

                if (campaignValue_.modeTable_.EnterLevel > GameManager.Instance.UserData.MyInfo.level)
                {
                    UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENTER_CAMPAING_LEVEL);
                    return;
                }
            }            

            eBodyType body = GameManager.Instance.UserData.SelectedCarTableData.BodyTable.BodyType;
            // An off-road track with an on-road car asks for confirmation, and its Yes callback is
            // RaceStart. Declining leaves IsRaceStart_ unchanged, so the button still works.
            if (trackType_ == eTrackType.Offroad && body == eBodyType.Onroad)
            {               

                string strMsg = GameManager.GetString(11296);
                uMsgBox_YesNo.Value _value = new uMsgBox_YesNo.Value(
                    strMsg,
                    eCautionButtonType.YES_NO,
                    this.RaceStart
                    );
                _value.msg_ = GameManager.GetString(11297);

                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, _value);
            }
            else
            {
                RaceStart();
            }
            
        }


        void RaceStart()
        {
            if (NetworkManager.Instance.connectServer_)
            {
                // If the battery is too low, the ticket charge popup opens and IsRaceStart_ stays
                // false, so the user can retry after recharging.
                if (GameManager.Instance.UserData.CheckBattery(eTicketType.Battery, campaignValue_.modeTable_.EnterBattery))
                {
                    // The last played chapter and stage are recorded before the request is sent,
                    // so they change even if the server later rejects the start.
                    GameManager.Instance.UserData.LastPlayChapterNum = campaignValue_.modeTable_.ChapterNum;
                    GameManager.Instance.UserData.LastPlayStageNum = campaignValue_.modeTable_.StageNum;

                    // Set before sending, so further clicks do nothing until the response arrives;
                    // the error branch of the callback clears it again.
                    IsRaceStart_ = true;

                    Revolt3.Mode.CampaignMgr.Instance.SendCampaignRaceStart(
                        campaignValue_.modeTable_.StageID,
                        this.ReceiveCampaignRaceStart);
                }
                else
                {
                    uTicketCharge.Value _value = new uTicketCharge.Value(eGameMode.CAMPAIGN);
                    UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_TICKETS_REFRESH, _value);
                }
            }
            else //server 접속 못할 경우 
            {
                // When offline, the battery check and server request are skipped, and the race UI
                // opens with the locally known stage.
                IsRaceStart_ = true;
                MoveMainUI();
            }
            
        }

        private void ReceiveCampaignRaceStart(NetworkManager.HttpResult _err, JSONObject _json)
        {
            if (_err == NetworkManager.HttpResult.NONE)
            {
                // The label is built as the stage-play label, then "_", the chapter, "_" and the
                // stage. For chapter 2, stage 5 this gives the label followed by "_2_5".
                string _Label = Values.MakeString(Constants.Ananlytics.Label_StagePlay, "_",
                   campaignValue_.modeTable_.ChapterNum.ToString(), "_", campaignValue_.modeTable_.StageNum.ToString());
                AnalyticsManager.Instance.SendEvent(
                   Constants.Ananlytics.Category_Game,
                   Constants.Ananlytics.Action_CampaignMode,
                   _Label,
                   Constants.Ananlytics.Value_Count);

                AnalyticsManager.Instance.SendEvent(
                   Constants.Ananlytics.Category_Game,
                   Constants.Ananlytics.Action_CampaignMode,
                   Constants.Ananlytics.Label_TotalPlay,
                   Constants.Ananlytics.Value_Count);

                AnalyticsManager.Instance.SendEvent(
                  Constants.Ananlytics.Category_Game,
                  Constants.Ananlytics.Action_ModeType,
                  (uRaceType.PlayType == ePlayType.Item ? Constants.Ananlytics.Label_Mode_Item : Constants.Ananlytics.Label_Mode_Speed),
                  Constants.Ananlytics.Value_Count);

                AnalyticsManager.Instance.SendEvent(
                  Constants.Ananlytics.Category_Game,
                  Constants.Ananlytics.Action_Car,
                  GameManager.GetString(GameManager.Instance.UserData.SelectedCarTableData.BodyTable.CarBodyName),
                  Constants.Ananlytics.Value_Count);

                // User data and battery are refreshed from the response before the race UI opens,
                // so the lobby reflects what the server charged.
                GameManager.Instance.UserData.FromJsonObjectUserData(_json);
                GameManager.Instance.UserData.FromJsonObjectBattery(_json);               

                MoveMainUI();
            }
            else
            {
                // Clearing the flag lets the user press start again after any error.
                IsRaceStart_ = false;
                // A battery shortage reported by the server opens the same charge popup as the
                // local CheckBattery failure. All other codes use the generic error popup.
                if (_err == NetworkManager.HttpResult.ERR_NOT_ENOUGH_BATTERY)
                {
                    uTicketCharge.Value _value = new uTicketCharge.Value(eGameMode.CAMPAIGN);
                    UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_TICKETS_REFRESH, _value);
                }
                else
                {
                    // 크리티컬 에러 처리
                    UIManager.OpenErrorPopup(_err);
                }
            }
        }

        private void MoveMainUI()
        {
            if (uiValue_ == null)
            {
                uiValue_ = new LobbyToRaceValue();
            }
            uiValue_.GameMode_ = eGameMode.CAMPAIGN;
            uiValue_.raceMode_ = uRaceType.PlayType;
            uiValue_.stageID_ = campaignValue_.modeTable_.StageID;
            // The play type chosen in uRaceType decides which of the stage's two track IDs is
            // used. Item mode uses TrackIDItem, and every other type uses TrackIDSpeed.
            if (uiValue_.raceMode_ == ePlayType.Item)
                uiValue_.trackID_ = campaignValue_.modeTable_.TrackIDItem;
            else
                uiValue_.trackID_ = campaignValue_.modeTable_.TrackIDSpeed;
            UIManager.Instance.OpenMainUI(eMainUI.MU_LOBBY_TO_RACE, uiValue_);
        }

        #region UI_EVENT
        public void OnClick_Skip()
        {

        }
        #endregion

        #region Ticket UI

        /// <summary>
        /// Restores the small ticket display that OnOpen replaced with the large one, but only when
        /// the top bar still exists.
        /// </summary>
        void OnDestroy()
        {
            if (LobbyManager.Instance.TopBar != null)
            {
                LobbyManager.Instance.TopBar.ticketSet_.SetActiveSmallObj();
            } 
        }
        #endregion
    }
}
