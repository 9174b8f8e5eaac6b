/*
 * Pauses a race while the popup is open and decides how play goes on or ends. OnOpen sets the
 * static pause_ flag (except in multiplayer), and Update holds Time.timeScale at 0 while the flag
 * is set. OnClose clears the flag and either starts the resume countdown or restores a time scale
 * of 1, depending on isResume_ and whether the race has finished. The lobby and give-up buttons
 * confirm through a yes/no box, then cancel the countdown and either retire the race or open the
 * race-to-lobby screen with the popups to reopen for the current mode.
 */
using UnityEngine;
using System;
using System.Collections;
using Revolt3;
using static Revolt3.Constants;

namespace UISystem
{
    public class uPopupPause : SubUIBase
    {
        [SerializeField] UIPanel panel_;
        [SerializeField] UIGrid grid_;
        [SerializeField] GameObject[] objBtnGameOnly_;

        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_PAUSE; }

        /// <summary>
        /// The lobby and give-up paths clear it, so OnClose restores normal time instead of
        /// starting the resume countdown.
        /// </summary>
        bool isResume_ = true;

        /// <summary>
        /// Static, so every instance shares it; Update enforces the pause through it.
        /// </summary>
        public static bool pause_ = false;

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            panel_.depth = (GetComponentInParent<UIPanel>()).depth + 1;
            isResume_ = true;

            // In replays the game-only buttons are hidden and the grid is repositioned to lay out
            // the remaining ones.
            if (ReplayMgr.Ins.IsReplayMode_ == true)
            {
                for (int i = 0; i < objBtnGameOnly_.Length; i++)
                {
                    objBtnGameOnly_[i].SetActive(false);
                }
                grid_.Reposition();
            }

            // Multiplayer is never paused, so time keeps running there while the popup is open.
            if (GameManager.Instance.CurrentGameMode != eGameMode.MULTIPLAY) Pause();

            return base.OnOpen(_value);
        }

        public override IEnumerator OnClose()
        {
            pause_ = false;
            // Resuming leaves the time scale as it is and starts the countdown on the stage UI;
            // any other case sets it straight back to 1.
            if (isResume_ == true && GameManager.Instance.RaceManager.IsRaceFinished() == false)
            {
                uStage.UI.StartCountDown_Resume();
            }
            else
            {
                Time.timeScale = 1.0f;
            }

            return base.OnClose();
        }

        public void OnClick_Option()
        {
            if (UIManager.Instance != null)
			{
				UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_OPTION, null);
			}
        }

        public void OnClick_Lobby()
        {
            if (ReplayMgr.Ins.IsReplayMode_ == true)
            {
                isResume_ = false;
                GoToLobby();
            }
            else
            {
                uMsgBox_YesNo.Value value = new uMsgBox_YesNo.Value(STR.GiveUp_Title, STR.GiveUp_GoToLobby, eCautionButtonType.YES_NO, delegate ()
                {
                    isResume_ = false;
                    if (GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY)
                    {
                        NetworkManager.Instance.SendMulti_ExitRoom();
                    }

                    // Time runs again and any resume countdown is cancelled before leaving.
                    Time.timeScale = 1.0f;
                    uStage.UI.StartCountDown_Cancel();

                    // Limit에서 강제 탈주하고 로비로 이동시, 결과를 보내줌.
                    if (GameManager.Instance.CurrentGameMode == eGameMode.LIMIT && !ReplayMgr.Ins.IsReplayMode_)
                    {
                        // In LIMIT outside replays, CloseSubUI is called with 1 and a callback
                        // that retires the race and only then goes to the lobby.
                        UIManager.Instance.CloseSubUI(() =>
                        {
                            GameManager.Instance.RaceManager.Retire();
                            GoToLobby();
                        }, 1);
                    }
                    else
                    {
                        GoToLobby();
                    }
                });

                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, value);
            }
        }

        void GoToLobby()
        {
			// Tutorial stages go back through the loading screen flagged as tutorial; other stages
			// use the race-to-lobby screen.
			if (uStage.Instance.IsTutorial)
			{
				UILoadLobbyValue uiValue = new UILoadLobbyValue();
				uiValue.isTutorial_ = true;
				UIManager.Instance.OpenMainUI(eMainUI.MU_LOADLOBBY, uiValue, true);
			}
			else
			{
				UIManager.Instance.OpenMainUI(eMainUI.MU_RACE_TO_LOBBY);
			}
        }
        
        public void OnClick_GiveUp()
        {
            isResume_ = false;
			// After the finish, giving up only closes this popup.
			if (GameManager.Instance.RaceManager.IsRaceFinished())
			{
				OnBtnClose();
				return;
			}

            uMsgBox_YesNo.Value value = new uMsgBox_YesNo.Value(STR.GiveUp_Title, STR.GiveUp_GoToSelect, eCautionButtonType.YES_NO, delegate ()
            {
				uStage.UI.StartCountDown_Cancel();

            	if (uStage.Instance.IsTutorial)
				{
					UILoadLobbyValue uiValue = new UILoadLobbyValue();
					uiValue.isTutorial_ = true;
					UIManager.Instance.OpenMainUI(eMainUI.MU_LOADLOBBY, uiValue, true);
					return;
				}

				//레이스 처음에 중지 해도 결과 보내주도록 수정 
				if (!uStage.Instance.IsTutorial && !ReplayMgr.Ins.IsReplayMode_ && GameManager.Instance.RaceManager.IsRaceStart() == true)
				{
                    // A started race is retired inside the CloseSubUI callback, and no lobby
                    // screen is opened here.
                    UIManager.Instance.CloseSubUI(() =>
                    {
                        GameManager.Instance.RaceManager.Retire();
                    }, 1);
					return;
				}

                // Each mode lists the popups the race-to-lobby screen reopens in order; for any
                // mode not listed below, uiValue2 stays null.
                uRaceToLobby.Value uiValue2 = null;
                if (GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY)
                {
                    NetworkManager.Instance.SendMulti_ExitRoom();
                    OpenSubUIValue openSubUI_1 = new OpenSubUIValue(eSubUI.SU_POPUP_SELECT_MODE);
                    OpenSubUIValue openSubUI_2 = new OpenSubUIValue(eSubUI.SU_POPUP_SELECT_WGP_RANK);

                    OpenSubUIValue openSubUI_3 = new OpenSubUIValue(eSubUI.SU_POPUP_MODE_MULTI);
                    uiValue2 = new uRaceToLobby.Value(openSubUI_1, openSubUI_2, openSubUI_3);
                }
                else if (GameManager.Instance.CurrentGameMode == eGameMode.GP)
                {
                    uPopupModeSelect.Value value2 = new uPopupModeSelect.Value(GameManager.Instance.CurrentGameMode, false);
                    OpenSubUIValue openSubUI_1 = new OpenSubUIValue(eSubUI.SU_POPUP_SELECT_MODE, value2);
                    OpenSubUIValue openSubUI_2 = new OpenSubUIValue(eSubUI.SU_POPUP_CHAPTER_SELECT);

                    uiValue2 = new uRaceToLobby.Value(openSubUI_1, openSubUI_2);
                }
                else if (GameManager.Instance.CurrentGameMode == eGameMode.WGP)
                {
                    // true makes the reopened WGP popup fetch fresh info from the server.
                    uPopupMode_Wgp.Value value2 = new uPopupMode_Wgp.Value(true);
                    OpenSubUIValue openSubUI_1 = new OpenSubUIValue(eSubUI.SU_POPUP_SELECT_MODE);
                    OpenSubUIValue openSubUI_2 = new OpenSubUIValue(eSubUI.SU_POPUP_SELECT_WGP_RANK);

                    OpenSubUIValue openSubUI_3 = new OpenSubUIValue(eSubUI.SU_POPUP_MODE_WGP, value2);
                    uiValue2 = new uRaceToLobby.Value(openSubUI_1, openSubUI_2, openSubUI_3);
                }
                else if (GameManager.Instance.CurrentGameMode == eGameMode.LIMIT)
                {
                    OpenSubUIValue openSubUI_1 = new OpenSubUIValue(eSubUI.SU_POPUP_SELECT_MODE);
                    OpenSubUIValue openSubUI_2 = new OpenSubUIValue(eSubUI.SU_POPUP_LIMIT_RACE_SELECT);
                    // The limit group entry comes from the current stage's group number and is
                    // handed to the stage-select popup.
                    MyData.Data.RV3_LimitGroupTable tbl_Limit = MyData.Data.DataManager.GetRV3_LimitGroupTable(GameManager.Instance.CurrentStageTable.GroupNum);

                    uLimit_StageSelect.Value value3 = new uLimit_StageSelect.Value(tbl_Limit);

                    OpenSubUIValue openSubUI_3 = new OpenSubUIValue(eSubUI.SU_POPUP_LIMIT_STAGE_SELECT, value3);
                    uiValue2 = new uRaceToLobby.Value(openSubUI_1, openSubUI_2, openSubUI_3);
                }

                UIManager.Instance.OpenMainUI(eMainUI.MU_RACE_TO_LOBBY, uiValue2, true);
            });

            UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, value);
        }


        public void OnClick_Resume()
        {
            isResume_ = true;
            OnBtnClose();
        }

        /// <summary>
        /// Sets the flag Update reads and runs a full garbage collection while play is stopped.
        /// </summary>
        void Pause() 
        {
            pause_ = true;
            GC.Collect();
        }

        void Update()
        {
            // This runs every frame, so while paused any time scale above 0 set elsewhere is put
            // back to 0 on the next frame.
            if (pause_ == true && Time.timeScale > 0.0f) Time.timeScale = 0.0f;
        }
    }
}
