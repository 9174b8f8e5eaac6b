/*
 * Builds the success panel shown after a campaign or limit race and handles its retry, replay and
 * Facebook share buttons. Each time the panel is enabled, it fills the best-lap, main-reward and
 * sub-challenge panels from CampaignMgr's result and reads the entry battery cost from the current
 * stage table. A retry goes through the server when connected: the play count and battery are
 * checked, a restart request is sent, and the reply updates user data before RestartRace runs.
 * Offline, RestartRace runs directly. RestartRace logs analytics, then a coroutine waits for a sub
 * UI to close before the map and race are reset.
 */
using Boomlagoon.JSON;
using Revolt3.Library;
using Revolt3.Mode;
using System.Collections;
using UISystem;
using UnityEngine;

namespace Revolt3.UI.RaceResult
{
    public class uCampaignSuccess : MonoBehaviour
    {
        public uBestLapTime LapTime;
        public uReward MainReward;
        public uSubChallengeMain SubReward;

        [SerializeField] private UILabel Label_RetryRaceBatteryCount;
        [SerializeField] private GameObject objBtnRetry_;
        [SerializeField] private GameObject objBtnShare_;

        /// <summary>
        /// Battery cost of entering the current stage, cached in OnEnable. It is shown on the retry
        /// label and checked against the user's battery before a retry request. Without a
        /// GameManager it keeps its last value, which is 0 on first use.
        /// </summary>
        private int EnterBattery_;

        /// <summary>
        /// Pass-through entry points, so callers holding this component can drive the sub-challenge
        /// panel without a reference to it.
        /// </summary>
        public void PlaySubChallenge1() { SubReward.PlaySubChallenge1(); }
        public void PlaySubChallenge2() { SubReward.PlaySubChallenge2(); }

        /// <summary>
        /// Plays the main reward effect together with the coin-end UI sound.
        /// </summary>
        public void PlayMainRewardAniEF()
        {
            MainReward.PlayAniEF();

            SoundMgr.PlayUISound(SoundMgr.eUISound.End_money);
        }

        public void PlayTotalRewardAniEF() { SubReward.PlayTotalRewardAniEF(); }

        /// <summary>
        /// Runs on every activation. In any mode other than CAMPAIGN or LIMIT it returns before the
        /// retry label and SubReward are touched. With no GameManager at all, the mode block is
        /// skipped but the label and SubReward are still set.
        /// </summary>
        private void OnEnable()
        {
            if (GameManager.Instance != null)
            {
                if (GameManager.Instance.CurrentGameMode != eGameMode.CAMPAIGN
                    && GameManager.Instance.CurrentGameMode != eGameMode.LIMIT)
                {
                    return;
                }

                CampaignMgr.ResultInfo stResult = CampaignMgr.Instance.Result;

                // The lap-time panel only appears when this race set a best time; otherwise it is
                // hidden, so it never shows a stale record.
                if (stResult.IsBestTime == true)
                {
                    LapTime.Set(stResult.MyRank, stResult.MyBestTime, stResult.MyOldBestTime);
                }
                else { LapTime.Hide(); }

                // 메인보상 설정 - 기본은 코인으로 표시
                if (stResult.MainReward.Count > 0)
                {
                    // Only the first entry of the reward list is displayed, even if the result
                    // holds several.
                    MainReward.Set(stResult.MainReward[0].Type, stResult.MainReward[0].Value, false);
                }
                else
                {
                    MainReward.Set(MyData.Data.eRewardType.Coin, 0, false);
                }

                EnterBattery_ = GameManager.Instance.CurrentStageTable.EnterBattery;
                // Retry visibility is only decided for Campaign-type stages, where it is shown
                // only on boss stages. For other mode types the button keeps whatever active state
                // it already had.
                if(GameManager.Instance.CurrentStageTable.CampaignModeType == MyData.Data.eCampaignModeType.Campaign)
                {
                    objBtnRetry_.SetActive(GameManager.Instance.CurrentStageTable.StageType == MyData.Data.eStageType.Boss);
                }
                    
            }

            // The "0" format prints the integer with no decimals, for example 5 becomes "5".
            Label_RetryRaceBatteryCount.text = EnterBattery_.ToString("0");
            
            SubReward.Set();
        }

        /// <summary>
        /// Chooses between a server-backed retry and a local restart. Every server path either
        /// sends the restart request or opens the ticket refill popup instead, so a race never
        /// restarts without the battery check.
        /// </summary>
        public void OnClick_RetryRace()
        {
            if(NetworkManager.Instance.connectServer_)
            {
                if(GameManager.Instance.CurrentGameMode == eGameMode.LIMIT)
                {
                    // In limit mode, a stage with fewer than one recorded clear play opens the
                    // refill popup keyed to this stage ID, before any battery check.
                    if(GameManager.Instance.UserData.GetCampaignClearPlayCount(GameManager.Instance.CurrentStageID) < 1)
                    {
                        uTicketCharge.Value popupValue = new uTicketCharge.Value(eGameMode.LIMIT, GameManager.Instance.CurrentStageID);
                        UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_TICKETS_REFRESH, popupValue);
                    }
                    else
                    {
                        // Enough battery sends the restart request; the race itself only restarts
                        // in ReceiveCampaignRaceReStart after the server replies.
                        if(GameManager.Instance.UserData.CheckBattery(MyData.Data.eTicketType.Battery, EnterBattery_))
                        {
                            CampaignMgr.Instance.SendCampaignRaceReStart(ReceiveCampaignRaceReStart);
                        }
                        else
                        {
                            // Not enough battery opens the refill popup with stage 0 rather than
                            // the current stage ID.
                            uTicketCharge.Value popupValue = new uTicketCharge.Value(eGameMode.LIMIT, 0);
                            UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_TICKETS_REFRESH, popupValue);
                        }
                    }
                }
                else
                {
                    if(GameManager.Instance.UserData.CheckBattery(MyData.Data.eTicketType.Battery, EnterBattery_))
                    {
                        CampaignMgr.Instance.SendCampaignRaceReStart(ReceiveCampaignRaceReStart);
                    }
                    else
                    {
                        uTicketCharge.Value popupValue = new uTicketCharge.Value(eGameMode.CAMPAIGN, 0);
                        UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_TICKETS_REFRESH, popupValue);
                    }
                }
                
            }
            else
            {
                // Without a server connection the race restarts at once, with no battery or
                // play-count check.
                RestartRace();
            }
        }

        /// <summary>
        /// Handles the server reply to a retry. On success, user data and battery are loaded from
        /// the JSON before the restart, so the spent battery is reflected. Replay mode is switched
        /// off so the new race does not run as a replay. On failure an error popup is shown and the
        /// race is not restarted.
        /// </summary>
        private void ReceiveCampaignRaceReStart(NetworkManager.HttpResult _err, JSONObject _json)
        {
            if(_err == NetworkManager.HttpResult.Success)
            {
                GameManager.Instance.UserData.FromJsonObjectUserData(_json);
                GameManager.Instance.UserData.FromJsonObjectBattery(_json);

                if(ReplayMgr.Ins.IsReplayMode_)
                {
                    ReplayMgr.Ins.IsReplayMode_ = false;
                }
                RestartRace();
            }
            else
            {
                UIManager.OpenErrorPopup(_err);
            }
        }

        /// <summary>
        /// Sends two analytics events before restarting: a per-stage label and a total-play label.
        /// For example, campaign chapter 2 stage 5 gives Label_StagePlay + "_2_5". Modes other than
        /// CAMPAIGN and LIMIT leave Action empty and send nothing, but still restart.
        /// </summary>
        void RestartRace()
        {
            string Action = string.Empty;
            string Label = string.Empty;
            switch (GameManager.Instance.CurrentGameMode)
            {
                case eGameMode.CAMPAIGN:
                    {
                        int Chapter = GameManager.Instance.CurrentChapterNum;
                        int Stage = GameManager.Instance.CurrentStageNum;
                        Action = Constants.Ananlytics.Action_CampaignMode;
                        Label = Constants.Ananlytics.Label_StagePlay + "_" + Chapter + "_" + Stage;
                        break;
                    }
                case eGameMode.LIMIT:
                    {
                        int Group = GameManager.Instance.CurrentGroupNum;
                        int Stage = GameManager.Instance.CurrentStageNum;
                        Action = Constants.Ananlytics.Action_LimitMode;
                        Label = Constants.Ananlytics.Label_StagePlay + "_" + Group + "_" + Stage;
                        break;
                    }
                default: break;
            }

            if (!string.IsNullOrEmpty(Action))
            {
                AnalyticsManager.Instance.SendEvent(Constants.Ananlytics.Category_Game, Action, Label, Constants.Ananlytics.Value_Count);

                AnalyticsManager.Instance.SendEvent(Constants.Ananlytics.Category_Game, Action, Constants.Ananlytics.Label_TotalPlay, Constants.Ananlytics.Value_Count);
            }

            StartCoroutine(RestartRaceCoroutine());
        }

        /// <summary>
        /// Calls CloseSubUI(1) once per frame, at end of frame, until it returns true. Only then
        /// does it stop the BGM, reinitialise map objects, restart the game and start the
        /// countdown, in that order, so the race is reset before the countdown begins.
        /// </summary>
        IEnumerator RestartRaceCoroutine()
        {
            while (true)
            {
                if (UIManager.Instance.CloseSubUI(1)) { break; }
                yield return new WaitForEndOfFrame();
            }

            SoundMgr.Instance.StopBgm();
            MapManager.Instance.InitMapObject();
            GameManager.Instance.Restart();

            GameManager.Instance.StartCountDown();
        }

        public void OnClick_Replay()
        {
            AnalyticsManager.Instance.SendEvent(Constants.Ananlytics.Category_Game, Constants.Ananlytics.Action_RaceEnd,
               Constants.Ananlytics.Label_Replay, Constants.Ananlytics.Value_Count);

            ReplayMgr.Ins.PlayReplay();
        }

        /// <summary>
        /// Converts the best time from milliseconds to mm:ss.cc. For example, 83456 ms gives
        /// 83456/60000 = 1 minute, 83 % 60 = 23 seconds and 456/10 = 45 hundredths, so "01:23.45".
        /// </summary>
        public void OnClick_Share()
        {
            int fullTime = CampaignMgr.Instance.Result.MyBestTime;
            int totalMinutes = fullTime / (1000 * 60);
            int totalSecs = (fullTime / 1000) % 60;
            int totalFracSecs = (fullTime % 1000) / 10;
            string imageMsg = string.Format("{0:00}:{1:00}.{2:00}", totalMinutes, totalSecs, totalFracSecs);

            eGameMode gMode = GameManager.Instance.CurrentGameMode;
            // Campaign shares use "chapter-stage" and the track name. Every other mode takes the
            // else branch and uses the limit group name and stage number.
            if (gMode == eGameMode.CAMPAIGN)
            {
                MyData.Data.RV3_TrackTable trackTable = MapManager.Instance.GetCurTrackTable();
                string trackName = GameManager.GetEnumString(trackTable.MapName.ToString());
                string shareMsg = string.Format(Constants.STR.FBShare_CampaignRaceTime_Desc, GameManager.Instance.CurrentChapterNum + "-" + GameManager.Instance.CurrentStageNum, trackName, GameManager.Instance.UserData.Nickname, imageMsg);
                FaceBookMgr.Ins.UploadScreenShot(shareMsg, CallbackUpload);
            }
            else
            {
                MyData.Data.RV3_LimitGroupTable limitTable = MyData.Data.DataManager.GetRV3_LimitGroupTable(GameManager.Instance.CurrentStageTable.GroupNum);
                string shareMsg = string.Format(Constants.STR.FBShare_LimitRaceTime_Desc, GameManager.GetString(limitTable.GroupString), GameManager.Instance.CurrentStageNum, GameManager.Instance.UserData.Nickname, imageMsg);
                FaceBookMgr.Ins.UploadScreenShot(shareMsg, CallbackUpload);
            }
        }

        /// <summary>
        /// On success it logs a share event and shows the success box. A non-empty error message is
        /// shown in the platform-bind popup. Otherwise the generic error popup is shown for the
        /// result code.
        /// </summary>
        private void CallbackUpload(NetworkManager.HttpResult _err, string _ErrorMsg = "")
        {
            if (_err == NetworkManager.HttpResult.Success)
            {
                AnalyticsManager.Instance.SendEvent(Constants.Ananlytics.Category_Game, Constants.Ananlytics.Action_ShareFB,
                    Constants.Ananlytics.Label_InGame, Constants.Ananlytics.Value_Count);

                uMsgBox_Ok.Value popupValue = new uMsgBox_Ok.Value(Constants.STR.FBShare_Success);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, popupValue);
            }
            else if (_ErrorMsg.Length > 0)
            {
                UIManager.OpenPopup(Constants.STR.Title_FaceBookPlatformBind, _ErrorMsg, null);
            }
            else
            {
                UIManager.OpenErrorPopup(_err);
            }
        }
    }
}
