/*
 * Fills the race-failed result panel for races run by CampaignMgr and handles its buttons.
 * OnEnable reads the finished race from the CampaignMgr singleton, formats the total and best lap
 * times, and shows the stage's entry battery cost and the first main reward. With a server
 * connection, Retry checks tickets and asks the server to restart; on success RestartRace logs
 * analytics and a coroutine closes the sub UI before restarting the race. Without one, RestartRace
 * runs directly. Other buttons start a replay or return to the lobby with the exclusive-items
 * popup queued.
 */
using System.Collections;
using UnityEngine;
using Revolt3.UI;
using Revolt3.UI.RaceResult;
using Revolt3.Mode;
using Boomlagoon.JSON;

namespace Revolt3.UI.RaceResult
{
    public class uCampaignFail : MonoBehaviour
    {
        [SerializeField] UILabel Label_TotalLapTime;
        [SerializeField] UILabel Label_BestLapTime;
        [SerializeField] UILabel Label_RetryRaceBatteryCount;
        [SerializeField] uReward MainReward;

        /// <summary>
        /// Battery cost of the current stage, set in OnEnable and reused by the retry checks.
        /// </summary>
        int EnterBattery_;

        void OnEnable()
        {
            // Nothing is filled when there is no manager or race info, so the labels keep their
            // previous text.
            if (Revolt3.Library.Singleton<CampaignMgr>.Instance == null ||
                Revolt3.Library.Singleton<CampaignMgr>.Instance.MyRaceInfo_ == null)
            {
                return;
            }

            // Seconds become whole milliseconds, e.g. 83.456 s becomes 83456 ms, giving min 1, sec
            // 23 and hundredths 45, shown as "01:23.45".
            int totalTime = (int)(Revolt3.Library.Singleton<CampaignMgr>.Instance.MyRaceInfo_.FinishLapTime * 1000f);
            int bestTime = (int)(Revolt3.Library.Singleton<CampaignMgr>.Instance.MyRaceInfo_.BestLapTime * 1000f);

            int min = (totalTime / (1000 * 60));
            int sec = (totalTime / 1000 % 60);
            // Milliseconds divided by 10 give hundredths, which fit the two-digit field.
            int msec = (totalTime % 1000 / 10);
            if (Label_TotalLapTime)
            {
                Label_TotalLapTime.text = string.Format("{0:00}:{1:00}.{2:00}", min, sec, msec);
            }

            min = (bestTime / (1000 * 60));
            sec = (bestTime / 1000 % 60);
            msec = (bestTime % 1000 / 10);
            if (Label_BestLapTime)
            {
                Label_BestLapTime.text = string.Format("{0:00}:{1:00}.{2:00}", min, sec, msec);
            }

            EnterBattery_ = GameManager.Instance.CurrentStageTable.EnterBattery;
            Label_RetryRaceBatteryCount.text = EnterBattery_.ToString("0");

            CampaignMgr.ResultInfo info = Revolt3.Library.Singleton<CampaignMgr>.Instance.Result;
            // With no main reward, the slot shows a Coin reward of 0.
            if(0 < info.MainReward.Count)
            {
                MainReward.Set(info.MainReward[0].Type, info.MainReward[0].Value, true);
            }
            else
            {
                MainReward.Set(MyData.Data.eRewardType.Coin, 0, true);
            }
        }

        public void OnClick_RetryRace()
        {
            // When connected, the restart goes through the server; otherwise it restarts locally
            // with no battery check.
            if (NetworkManager.Instance.connectServer_)
            {
                eGameMode mode = GameManager.Instance.CurrentGameMode;
                switch (mode)
                {
                    case eGameMode.CAMPAIGN:
                    // Campaign and any mode without its own case share the battery check.
                    default:
                        {
                            if (GameManager.Instance.UserData.CheckBattery(MyData.Data.eTicketType.Battery, EnterBattery_))
                            {
                                Revolt3.Library.Singleton<CampaignMgr>.Instance.SendCampaignRaceReStart(ReceiveCampaignRaceReStart);
                            }
                            else
                            {
                                UISystem.uTicketCharge.Value value = new UISystem.uTicketCharge.Value(eGameMode.CAMPAIGN, 0);
                                UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_TICKETS_REFRESH, value);
                            }
                        }
                        break;

                    case eGameMode.LIMIT:
                        {
                            // A limited stage with a clear-play count below 1 opens the ticket
                            // refill box for that stage ID before the battery is checked.
                            if (GameManager.Instance.UserData.GetCampaignClearPlayCount(GameManager.Instance.CurrentStageID) < 1)
                            {
                                UISystem.uTicketCharge.Value value = new UISystem.uTicketCharge.Value(eGameMode.LIMIT, GameManager.Instance.CurrentStageID);
                                UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_TICKETS_REFRESH, value);
                            }
                            else
                            {
                                if (GameManager.Instance.UserData.CheckBattery(MyData.Data.eTicketType.Battery, EnterBattery_))
                                {
                                    Revolt3.Library.Singleton<CampaignMgr>.Instance.SendCampaignRaceReStart(ReceiveCampaignRaceReStart);
                                }
                                else
                                {
                                    UISystem.uTicketCharge.Value value = new UISystem.uTicketCharge.Value(eGameMode.LIMIT, 0);
                                    UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_TICKETS_REFRESH, value);
                                }
                            }
                        }
                        break;
                }
            }
            else
            {
                RestartRace();
            }
        }

        void ReceiveCampaignRaceReStart(NetworkManager.HttpResult _err, JSONObject _json)
        {
            // On success, the response updates user data and batteries before the race restarts;
            // any other result opens the error popup and the race does not restart.
            if (_err == NetworkManager.HttpResult.Success)
            {
                GameManager.Instance.UserData.FromJsonObjectUserData(_json);
                GameManager.Instance.UserData.FromJsonObjectBattery(_json);

                RestartRace();
            }
            else
            {
                UISystem.UIManager.OpenErrorPopup(_err, null);
            }
        }

        void RestartRace()
        {
            string actionName = string.Empty;
            string actionLabel = string.Empty;

            eGameMode mode = GameManager.Instance.CurrentGameMode;
            switch (mode)
            {
                case eGameMode.CAMPAIGN:        // 캠페인 모드 
                    {
                        int chapter = GameManager.Instance.CurrentChapterNum;
                        int stage = GameManager.Instance.CurrentStageNum;

                        actionName = Constants.Ananlytics.Action_CampaignMode;
                        // The label joins Label_StagePlay, chapter and stage with underscores,
                        // e.g. chapter 2, stage 5 gives Label_StagePlay + "_2_5".
                        actionLabel = Values.MakeString(Constants.Ananlytics.Label_StagePlay, "_", chapter.ToString(), "_", stage.ToString());
                    }
                    break;

                case eGameMode.LIMIT:           // 제한경쟁
                    {
                        int group = GameManager.Instance.CurrentGroupNum;
                        int stage = GameManager.Instance.CurrentStageNum;

                        actionName = Constants.Ananlytics.Action_LimitMode;
                        actionLabel = Values.MakeString(Constants.Ananlytics.Label_StagePlay, "_", group.ToString(), "_", stage.ToString());
                    }
                    break;
            }

            // Modes other than campaign and limited leave actionName empty and send no events; the
            // two events count the stage play and the total play.
            if (!string.IsNullOrEmpty(actionName))
            {
                AnalyticsManager.Instance.SendEvent(Constants.Ananlytics.Category_Game, actionName, actionLabel, Constants.Ananlytics.Value_Count);
                AnalyticsManager.Instance.SendEvent(Constants.Ananlytics.Category_Game, actionName, Constants.Ananlytics.Label_TotalPlay, Constants.Ananlytics.Value_Count);
            }

            StartCoroutine(RestartRaceCoroutine());
        }

        IEnumerator RestartRaceCoroutine()
        {
            while (true)
            {
                // CloseSubUI(1, null) is retried at each end of frame until it returns true; only
                // then is the music stopped and the race restarted.
                if (Revolt3.Library.Singleton<UISystem.UIManager>.Instance.CloseSubUI(1, null))
                {
                    break;
                }
                yield return new WaitForEndOfFrame();
            }

            SoundMgr.Instance.StopBgm(false, true);

            GameManager.Instance.Restart();
            GameManager.Instance.StartCountDown();
        }

        public void OnClick_Replay()
        {
            ReplayMgr.Ins.PlayReplay();
        }

        public void OnClick_ExclusiveItems()
        {
            UISystem.OpenSubUIValue popupValue = new UISystem.OpenSubUIValue(eSubUI.SU_POPUP_EXCLUSIVE_ITEMS, null);
            // The exclusive-items popup is passed as the only sub-UI entry in the value given to
            // the race-to-lobby main UI.
            uRaceToLobby.Value value = new uRaceToLobby.Value(new UISystem.OpenSubUIValue[] { popupValue });

            UISystem.UIManager.Instance.OpenMainUI(eMainUI.MU_RACE_TO_LOBBY, value, true);
        }
    }
}
