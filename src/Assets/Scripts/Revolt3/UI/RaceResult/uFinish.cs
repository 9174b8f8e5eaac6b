/*
 * Drives the race-finish board shared by campaign/limit, multiplayer and WGP results. Each Set
 * method records the game mode, shows its own result sub-panel while hiding the other two, fills
 * the player rows, and starts the animator with a GameType value. OnClick_Continue later uses the
 * recorded mode to pick the lobby screens to open. For campaign, the success flag stored by
 * CampaignSet decides whether a race-end scenario may play. GoToChaterSelect then asks
 * CheckLobbyScenario whether to open the plain lobby instead of mode and chapter select.
 */
using Boomlagoon.JSON;
using Revolt3.Library;
using Revolt3.Mode;
using UISystem;
using UnityEngine;

namespace Revolt3.UI.RaceResult
{
    public class uFinish : MonoBehaviour
    {
        /// <summary>
        /// Every fill loop indexes slots 0 to MaxPlayer-1, so each slot must be assigned in the
        /// inspector.
        /// </summary>
        public uPlayer[] Players = new uPlayer[Constants.MaxPlayer];

        private eGameMode GameMode_;
        private MyData.Data.ePlayType ModeType_;
        
        public uMulti MultiResult;
        public uCampaign CampaignResult;
        public uGP GPResult;

        [SerializeField] private Animator AniEF;

        [SerializeField] private GameObject goContinueBtn;
        
        /// <summary>
        /// Written only by CampaignSet; OpenScenario reads it to decide between a scenario and
        /// chapter select.
        /// </summary>
        private bool isSuccess_;
        public void PlaySubChallenge1() { CampaignResult.PlaySubChallenge1(); }
        public void PlaySubChallenge2() { CampaignResult.PlaySubChallenge2(); }
        public void PlayMainRewardAniEF() { CampaignResult.PlayMainRewardAniEF(); }
        public void PlayTotalRewardAniEF() { CampaignResult.PlayTotalRewardAniEF(); }

        /// <summary>
        /// Skips empty or inactive slots, so the effect only plays on rows that were filled.
        /// </summary>
        public void PlayPlayerAniEF(int _Slot)
        {
            if(Players[_Slot] == null || !Players[_Slot].IsActive) { return; }

            Players[_Slot].PlayAniEF();
        }

        /// <summary>
        /// Without a GameManager it falls back to CAMPAIGN, Speed and retire=true, and skips the
        /// player rows entirely.
        /// </summary>
        public void CampaignSet(bool _IsSuccess)
        {
            if (GameManager.Instance != null)
            {
                GameMode_ = GameManager.Instance.CurrentGameMode;
                ModeType_ = GameManager.Instance.RaceManager.Mode;
                CampaignResult.Set(_IsSuccess, GameMode_, ModeType_, GameManager.Instance.RaceManager.IsRetire());
            }
            else
            {
                GameMode_ = eGameMode.CAMPAIGN;
                ModeType_ = MyData.Data.ePlayType.Speed;
                CampaignResult.Set(_IsSuccess, GameMode_, ModeType_, true);
            }

            MultiResult.Hide();
            GPResult.Hide();

            if (GameManager.Instance != null)
            {
                CampaignMgr.ResultInfo stResult = CampaignMgr.Instance.Result;

                // Row type rules: PlayerType -1 hides the slot; 1 is the local user, filled from
                // UserData; 2 is filled with the boss flag set; any other value is a plain row.
                // Finish times in seconds become milliseconds, for example 83.456 becomes 83456.
                // RaceInfoList must hold at least MaxPlayer entries.
                for (int i = 0; i < Constants.MaxPlayer; ++i)
                {
                    CampaignMgr.ResultInfo.PlayerInfo stPlayerInfo = stResult.RaceInfoList[i];

                    if (stPlayerInfo.PlayerType == -1)
                    {
                        Players[i].Hide();
                    }
                    else if (stPlayerInfo.PlayerType == 1)
                    {
                        Players[i].Set(GameManager.Instance.UserData.UUID, stPlayerInfo.FinalRanking, GameManager.Instance.UserData.PicUrl, GameManager.Instance.UserData.Country, GameManager.Instance.UserData.Nickname, (int)(stPlayerInfo.FinishLapTime * 1000));
                    }
                    else if (stPlayerInfo.PlayerType == 2)
                    {
                        Players[i].Set(0, stPlayerInfo.FinalRanking, stPlayerInfo.pic_url, stPlayerInfo.country, stPlayerInfo.nickname, (int)(stPlayerInfo.FinishLapTime * 1000), true);
                    }
                    else
                    {
                        Players[i].Set(0, stPlayerInfo.FinalRanking, stPlayerInfo.pic_url, stPlayerInfo.country, stPlayerInfo.nickname, (int)(stPlayerInfo.FinishLapTime * 1000));
                    }
                }
            }
            
            // Stored before the animator starts, because OpenScenario reads it when Continue is
            // pressed.
            isSuccess_ = _IsSuccess;

            // Animator parameters are set before the animator is enabled, so its first update
            // already sees this game type and outcome.
            AniEF.SetInteger("GameType", (int)MyData.Data.eMessageBoardType.Campaign);
            AniEF.SetBool("IsSuccess", _IsSuccess);
            AniEF.enabled = true;
        }

        /// <summary>
        /// Fills rows from the multiplayer rank list in order and hides every slot beyond its
        /// length. For example, with three entries, slots 0–2 are filled and the rest are hidden.
        /// Unlike CampaignSet, this method activates the board itself.
        /// </summary>
        public void MultiSet()
        {
            GameMode_ = eGameMode.MULTIPLAY;
            ModeType_ = GameManager.Instance.RaceManager.Mode;
            CampaignResult.Hide();
            MultiResult.Set();
            GPResult.Hide();
            
            MultiMgr.ResultInfo stResult = MultiMgr.Instance.Result;
            for (int i = 0; i < Constants.MaxPlayer; ++i)
            {
                if (i < stResult.RankList.Count)
                {
                    MultiMgr.ResultRank stRank = stResult.RankList[i];
                    Players[i].Set(stRank.uuid, stRank.rank, stRank.pic_url, stRank.country, stRank.nickname, stRank.laptime);
                }
                else
                {
                    Players[i].Hide();
                }
            }

            AniEF.SetInteger("GameType", (int)MyData.Data.eMessageBoardType.Multi);
            this.gameObject.SetActive(true);
            AniEF.enabled = true;
        }

        /// <summary>
        /// Shows the GP panel, with the retire state from the race manager, and lets GPSet fill the
        /// rows and activate the board.
        /// </summary>
        public void WGPSet()
        {
            GameMode_ = eGameMode.WGP;
            ModeType_ = GameManager.Instance.RaceManager.Mode;
            CampaignResult.Hide();
            MultiResult.Hide();
            GPResult.Set(GameManager.Instance.RaceManager.IsRetire());
            GPSet();

            AniEF.SetInteger("GameType", (int)MyData.Data.eMessageBoardType.WGP);
            AniEF.enabled = true;
        }

        /// <summary>
        /// Copies at most eight rank entries into consecutive slots and hides the remaining slots
        /// up to MaxPlayer. A rank of 3 or better gets the top-three background before Set runs.
        /// uPlayer.Set swaps the local user's row to the orange colour, so that colour wins over
        /// the top-three one.
        /// </summary>
        private void GPSet()
        {
            GPMgr.ResultInfo stResult = GPMgr.Instance.Result_;
            
            int cur = 0;
            for(int i = 0; i < stResult.RankList.Count ; ++i)
            {
                if (cur >= 8)
                    break;
                GPMgr.ResultRank stRank = stResult.RankList[i];
                if (stRank.rank <= 3)
                    Players[cur].SetIn3rd();
                Players[cur].Set(stRank.uuid, stRank.rank, stRank.pic_url, stRank.country, stRank.nickname, stRank.laptime);
                ++cur;
            }  
            for (; cur < Constants.MaxPlayer; ++cur)
            {
                Players[cur].Hide();
            }
            this.gameObject.SetActive(true);
        }

        public void Reset()
        {
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// Picks the lobby screens from the mode recorded by the last Set call. If no branch
        /// matches, nothing happens.
        /// </summary>
        public void OnClick_Continue()
        {
            if (GameMode_ == eGameMode.MULTIPLAY)
            {
                // Leaves the multiplayer room before switching to the lobby.
                NetworkManager.Instance.SendMulti_ExitRoom();

                uPopupModeSelect.Value popupValue_ModeSelec = new uPopupModeSelect.Value(GameMode_, false);
                OpenSubUIValue subValue_ModSelect = new OpenSubUIValue(eSubUI.SU_POPUP_SELECT_MODE, popupValue_ModeSelec);

                uMultiMain.Value popupValue_MultiMain = new uMultiMain.Value(uMultiMain.eTYPE.Main);
                OpenSubUIValue subValue_MultiMain = new OpenSubUIValue(eSubUI.SU_POPUP_MULTI_MAIN, popupValue_MultiMain);

                // The lobby receives the sub UIs in the order listed: mode select, then the
                // multiplayer main popup.
                uRaceToLobby.Value mainValue = new uRaceToLobby.Value(new OpenSubUIValue[] { subValue_ModSelect, subValue_MultiMain });
                UIManager.Instance.OpenMainUI(eMainUI.MU_RACE_TO_LOBBY, mainValue);
            }
            else if (GameMode_ == eGameMode.CAMPAIGN)
            {
                OpenScenario();
            }
            else if (GameMode_ == eGameMode.LIMIT)
            {
                // Limit mode reopens mode select, limit race select and the stage select for the
                // group of the stage just raced.
                OpenSubUIValue subVal_SelectMode = new OpenSubUIValue(eSubUI.SU_POPUP_SELECT_MODE);
                OpenSubUIValue subVal_LimitRace = new OpenSubUIValue(eSubUI.SU_POPUP_LIMIT_RACE_SELECT);
                MyData.Data.RV3_LimitGroupTable stLimitGroupTable = MyData.Data.DataManager.GetRV3_LimitGroupTable(GameManager.Instance.CurrentStageTable.GroupNum);
                uLimit_StageSelect.Value popupValue_LimitStageSelect = new uLimit_StageSelect.Value(stLimitGroupTable);
                OpenSubUIValue subVal_LimitStageSelect = new OpenSubUIValue(eSubUI.SU_POPUP_LIMIT_STAGE_SELECT, popupValue_LimitStageSelect);

                uRaceToLobby.Value mainValue = new uRaceToLobby.Value(new OpenSubUIValue[] { subVal_SelectMode, subVal_LimitRace, subVal_LimitStageSelect });
                UIManager.Instance.OpenMainUI(eMainUI.MU_RACE_TO_LOBBY, mainValue);
            }
            else if (GameMode_ == eGameMode.WGP)
            {
                // WGP reopens mode select, WGP rank select and the WGP mode popup, created with
                // true.
                uPopupMode_Wgp.Value popupValue_WGP = new uPopupMode_Wgp.Value(true);
                OpenSubUIValue subVal_SelectMode = new OpenSubUIValue(eSubUI.SU_POPUP_SELECT_MODE);
                OpenSubUIValue subVal_SelectWGP_Rank = new OpenSubUIValue(eSubUI.SU_POPUP_SELECT_WGP_RANK);
                OpenSubUIValue subVal_ModeWGP = new OpenSubUIValue(eSubUI.SU_POPUP_MODE_WGP, popupValue_WGP);

                uRaceToLobby.Value mainValue = new uRaceToLobby.Value(new OpenSubUIValue[] { subVal_SelectMode, subVal_SelectWGP_Rank, subVal_ModeWGP });
                UIManager.Instance.OpenMainUI(eMainUI.MU_RACE_TO_LOBBY, mainValue);
            }
        }

        /// <summary>
        /// A failed race goes straight to chapter select. A successful one plays the race-end
        /// scenario at most once: if it is not yet marked as progressed and the table has an entry,
        /// it is marked before the scenario UI opens, and that UI moves on to chapter select
        /// afterwards. In every other case it goes to chapter select.
        /// </summary>
        private void OpenScenario()
        {
            if (isSuccess_ == false)
            {
                GoToChaterSelect();
                return;
            }

            int chapterNum = GameManager.Instance.CurrentChapterNum;
            int stageNum = GameManager.Instance.CurrentStageNum;

            MyData.Data.eScenarioPosition position = MyData.Data.eScenarioPosition.RaceEnd;
            bool isProgressed = GameManager.Instance.UserData.IsProgressedScenario(chapterNum, stageNum, position);

            if (isProgressed == false)
            {
                MyData.Data.RV3_ScenarioChapterTable stScenario =
                    MyData.Data.DataManager.GetRV3_ScenarioChapterTable(chapterNum, stageNum, position);

                if (stScenario != null)
                {
                    GameManager.Instance.UserData.AddToProgressScenario(chapterNum, stageNum, position);

                    UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_RACE,
                        new ScenarioRaceUIValue(stScenario.ScenarioID, ScenarioRaceUIValue.eNextAction.NA_CHAPTER_SELECT));
                }
                else
                {
                    GoToChaterSelect();
                }
            }
            else
            {
                GoToChaterSelect();
            }
        }

        /// <summary>
        /// When a lobby guide is pending, the lobby opens with no sub UI. Otherwise it opens with
        /// mode select and chapter select.
        /// </summary>
        private void GoToChaterSelect()
        {
            if (CheckLobbyScenario() == true)
            {
                UIManager.Instance.OpenMainUI(eMainUI.MU_RACE_TO_LOBBY, null);
                return;
            }

            uPopupModeSelect.Value popupValue_ModeSelec = new uPopupModeSelect.Value(GameMode_, false);
            OpenSubUIValue subValue_ModSelect = new OpenSubUIValue(eSubUI.SU_POPUP_SELECT_MODE, popupValue_ModeSelec);

            OpenSubUIValue subValue_ChapterSelect = new OpenSubUIValue(eSubUI.SU_POPUP_CHAPTER_SELECT);

            uRaceToLobby.Value mainValue = new uRaceToLobby.Value(new OpenSubUIValue[] { subValue_ModSelect, subValue_ChapterSelect });
            UIManager.Instance.OpenMainUI(eMainUI.MU_RACE_TO_LOBBY, mainValue);
        }
        /// <summary>
        /// Returns true at the first pending guide, checked in this order: progress at 1-1 with the
        /// upgrade guide unseen; a level-up whose level scenario is unseen; progress chapter at
        /// most 1 and stage at least 1 with the daily mission guide unseen, or a free gacha
        /// available with its guide unseen; and finally any entry in fullKitList_.
        /// </summary>
        private bool CheckLobbyScenario()
        {
            if(GameManager.Instance.UserData.ProgressChapterNum == 1 &&
               GameManager.Instance.UserData.ProgressStageNum == 1)
            {
                if(GameManager.Instance.UserData.IsProgressedGuide(Constants.ScenarioID_Upgrade) == false)
                {
                    return true;
                }
            }
            
            if (GameManager.Instance.UserData.IsLevelUp == true)
            {
                MyData.Data.RV3_ScenarioLevelTable levelTable = MyData.Data.DataManager.GetRV3_ScenarioLevelTable(GameManager.Instance.UserData.Level);
                if(levelTable != null)
                {
                    if (GameManager.Instance.UserData.IsProgressedGuide(levelTable.ScenarioID) == false)
                    {
                        return true;
                    }
                }
            }

            if (GameManager.Instance.UserData.ProgressChapterNum <= 1 && GameManager.Instance.UserData.ProgressStageNum >= 1)
            {
                if (GameManager.Instance.UserData.IsProgressedGuide(Constants.ScenarioID_DailyMission) == false)
                {
                    return true;
                }

                if(uGachaBtn.CheckFreeGacha() && GameManager.Instance.UserData.IsProgressedGuide(Constants.ScenarioID_FreeGacha) == false)
                {
                    return true;
                }
            }

            if(GameManager.Instance.UserData.fullKitList_.Count > 0)
            {
                return true;
            }

            return false;
        }
    }
}
