/*
 * Runs the lobby main screen. On the first lobby visit, OnOpen runs a chain of start popups held
 * as delegates in startPopupList_ and stepped by startPopupIndex_. Each popup's close callback
 * calls CheckStartPopup again, and the chain ends in StartPopup_End; on later visits OnOpen goes
 * straight to StartPopup_End. If LobbyManager reports no new car, StartPopup_End waits for the sub
 * UI lock and then runs OpenScenario, CallBackCheckScenarioLevel and FirstGuideScenario in turn.
 * Each of these either opens one popup, whose callback moves to the next step, or moves on
 * directly. The file also handles the showroom toggle and screenshot sharing.
 */
using Revolt3;
using System;
using System.Collections;
using MyData.Data;
using UnityEngine;

using UList = System.Collections.Generic.List<uint> ;

namespace UISystem
{
	public class uLobby : MainUIBase
	{		
        // 로비에 존재하는 메이저 메뉴 버튼
        // HUD
        [SerializeField]
        private MySpinMouse spinMouse_;

		[SerializeField]
		public uGachaBtn gachaBtn_;

		[SerializeField]
        public GameObject objUI_;
		[SerializeField]
		private GameObject objShowroom_;

		// 트라이얼 모드는 사용 안하는걸로 결정됨
		[SerializeField]
		private GameObject btnTrialMode_;

		// 이동 모드 선택
		[SerializeField]
		private UIPanel Panel_MoveModeSelect;

		public AudioClip lobbyBgm_;

		/// <summary>
		/// The start popup steps are built lazily by CheckStartPopup and reset to null by
		/// StartPopup_End, so a non-null value means the sequence is still running, and OnReopen
		/// checks this.
		/// </summary>
		private DelegateDefault[] startPopupList_;
		/// <summary>
		/// This is incremented before the step is invoked, so when the step's popup callback
		/// re-enters CheckStartPopup it moves to the following step.
		/// </summary>
		private int startPopupIndex_;

        #region UISYSTEM_VIRTUAL

        public override eMainUI GetUIType()
        {
            return eMainUI.MU_LOBBY;
        }

		public override IEnumerator OnOpen(UIValueBase _value )
        {
			SoundMgr.Instance.MoveListener(UIManager.Instance.GetMainUICamera().transform);
			SoundMgr.Instance.SetBgm(lobbyBgm_, false);
			// The clip reference is dropped after it is passed on, so a later OnOpen passes null
			// to SetBgm.
			lobbyBgm_ = null;
			SoundMgr.Instance.PlayBgm();

			LobbyManager.Instance.OutGameUISetting();
			gachaBtn_.SetFreeGachaBtn();
			if (Panel_MoveModeSelect)
			{
				// The panel is drawn one depth above the lobby's enclosing UIPanel so that it
				// appears over the lobby.
				Panel_MoveModeSelect.depth = GetComponentInParent<UIPanel>().depth + 1;
				Panel_MoveModeSelect.gameObject.SetActive(false);
			}

			// 테스트로 맨처음에만 시작 팝업을 띄운다.
			if (GameManager.Instance.IsFirstMoveLobby == true)
			{
				GameManager.Instance.IsFirstMoveLobby = false;
				// The popup chain finishes by starting StartPopup_End itself, so only the else
				// branch starts it directly.
				CheckStartPopup();
			}
			else
			{
				StartCoroutine(StartPopup_End());
			}
			
			this.spinMouse_.SetShowroom( false ) ;
            GameManager.Instance.ShowLoading(false);

			// 트라이얼 모드는 굳이 진입하지 않도록 결정됨으로 해당 버튼은 비활성화 시켜 놓음
			btnTrialMode_.SetActive(false);
			
			yield return null;
        }

		void OpenScenario()
		{
			int chapterNum = GameManager.Instance.UserData.ProgressChapterNum;
			int stageNum = GameManager.Instance.UserData.ProgressStageNum;
            MyData.Data.eScenarioPosition position = MyData.Data.eScenarioPosition.Lobby;

			//차량고치기 팁
			if (chapterNum < 1) chapterNum = 1;
			// The upgrade tip is shown only at chapter 1 stage 1, counting chapter 0 as 1 after
			// the clamp, and only once. It is marked as progressed before opening, and the chain
			// stops here; its callback opens the upgrade screen instead of continuing.
			if (chapterNum == 1 && stageNum == 1 && GameManager.Instance.UserData.IsProgressedGuide(Constants.ScenarioID_Upgrade) == false)
			{
				uScenario_Guide.Value guideValue = new uScenario_Guide.Value(Constants.STR.CarUpgrade,
														Constants.STR.Guide_Upgrade_Msg, Constants.ScenarioID_Upgrade,
														delegate
				{															
					UIManager.Instance.OpenMainUI(eMainUI.MU_UPGRADE);
				});
				GameManager.Instance.UserData.AddToProgressGuide(Constants.ScenarioID_Upgrade);
				UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_GUIDE, guideValue);
				return;
			}

			// 레벨업 체크 루틴
			bool IsProgressed = GameManager.Instance.UserData.IsProgressedScenario(chapterNum, stageNum, position);
            // The stage's lobby scenario plays once, because it is marked as progressed before its
            // popup opens. Scenario 1 leads to the move mode panel, and any other ID continues to
            // the level-up check.
            if ( IsProgressed == false )
			{
				MyData.Data.RV3_ScenarioChapterTable chapterTable = DataManager.GetRV3_ScenarioChapterTable(chapterNum, stageNum, position);
				if (chapterTable != null)
                {
                    GameManager.Instance.UserData.AddToProgressScenario(chapterNum, stageNum, position);

					if (chapterTable.ScenarioID == 1)
					{
						UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_LOBBY, new ScenarioUIValue(chapterTable.ScenarioID, delegate {
							CallBackMoveModeSelect();
						}));
					}
					else
					{
						UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_LOBBY, new ScenarioUIValue(chapterTable.ScenarioID, delegate {
							CallBackCheckScenarioLevel();
						}));
					}
					
					return;
                }
            }
			// This step is reached when the scenario was already seen or no table row exists for
			// this chapter, stage and position.
			CallBackCheckScenarioLevel();
        }

        void CallBackMoveModeSelect()
        {
            if (Panel_MoveModeSelect)
            {
				Panel_MoveModeSelect.gameObject.SetActive(true);
            }
        }

        void CallBackCheckScenarioLevel()
        {
            // The level-up scenario for the current level is shown only if its guide ID is unseen.
            // Its callback continues to FirstGuideScenario, and the fall-through calls it
            // directly.
            if (GameManager.Instance.UserData.IsLevelUp == true)
            {
                MyData.Data.RV3_ScenarioLevelTable scenarioLevelTable = DataManager.GetRV3_ScenarioLevelTable(GameManager.Instance.UserData.Level);
                if (scenarioLevelTable != null && GameManager.Instance.UserData.IsProgressedGuide(scenarioLevelTable.ScenarioID) == false)
                {
                    GameManager.Instance.UserData.MyInfo.SetLevelChapterComplete();
                    GameManager.Instance.UserData.AddToProgressGuide(scenarioLevelTable.ScenarioID);
					UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_LOBBY, new ScenarioUIValue(scenarioLevelTable.ScenarioID, delegate  {
						FirstGuideScenario();
					}));
					
                    return;
                }
            }
			FirstGuideScenario();
        }

		void FirstGuideScenario()
		{
			int chapterNum = GameManager.Instance.UserData.ProgressChapterNum;
			int stageNum = GameManager.Instance.UserData.ProgressStageNum;

			// The guides are shown only at chapter 1 or lower with stage 1 or higher. For example,
			// chapter 2 stage 3 returns here, and chapter 1 stage 0 also returns.
			if (chapterNum > 1 || stageNum < 1) return;

			//일일미션 팁
			if (GameManager.Instance.UserData.IsProgressedGuide(Constants.ScenarioID_DailyMission) == false)
			{
				uScenario_Guide.Value guideValue = new uScenario_Guide.Value(Constants.STR.Guide_DailyMission_Title,
														Constants.STR.Guide_DailyMission_Msg, Constants.ScenarioID_DailyMission, delegate
				{
					UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_DAILYMISSION);
				});
				GameManager.Instance.UserData.AddToProgressGuide(Constants.ScenarioID_DailyMission);
				UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_GUIDE, guideValue);
				return;
			}

			//무료뽑기 팁
			if (gachaBtn_.IsFreeGacha_ && GameManager.Instance.UserData.IsProgressedGuide(Constants.ScenarioID_FreeGacha) == false)
			{
				uScenario_Guide.Value guideValue = new uScenario_Guide.Value(Constants.STR.Guide_FreeGacha_Title,
															Constants.STR.Guide_FreeGacha_Msg, Constants.ScenarioID_FreeGacha, delegate
				{
					UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_EXCLUSIVE_ITEMS);
				});
				GameManager.Instance.UserData.AddToProgressGuide(Constants.ScenarioID_FreeGacha);
				UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_GUIDE, guideValue);
				return;
			}
		}


		public void OnClick_MoveModeSelect()
		{
			Debug.Log("!!! OnClick_MoveModeSelect");

			// 부모 깊이 때문에 Close 처리를 하지 않음
            if (Panel_MoveModeSelect)
            {
				Panel_MoveModeSelect.gameObject.SetActive(false);
            }

			// This opens the mode selection popup preset to campaign mode.
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SELECT_MODE, new uPopupModeSelect.Value(eGameMode.CAMPAIGN, true));
		}

		public override IEnumerator OnReopen()
        {
            // 재이동시 로비 조명 설정
            LightManager.Intance.ChangeLight( eLightType.LT_LOBBY ) ;

			gachaBtn_.SetFreeGachaBtn();

            // A new car check is skipped while the start popup sequence is still running or the
            // main UI is locked.
            if (startPopupList_ == null && UIManager.Instance.IsMainUILock == false)
            {
                LobbyManager.Instance.GetNewCar();
            }
			
            return base.OnReopen();
        }

        public override IEnumerator OnClose()
        {
            // 로비 조명 설정 NONE
            LightManager.Intance.ChangeLight(eLightType.LT_NONE);
            return base.OnClose();
        }
        #endregion // UISYSTEM_VIRTUAL

        public void SetShowroom()
        {
            // The showroom state is flipped, and the two objects then follow it. Entering the
            // showroom hides objUI_ and shows objShowroom_; leaving it does the reverse.
            spinMouse_.SetShowroom ( !spinMouse_.isShowroom ) ;
			objUI_.SetActive (!spinMouse_.isShowroom);
            objShowroom_.SetActive( spinMouse_.isShowroom ) ;
        }

		public void OnClick_Share()
		{
			string strBodyType = GameManager.Instance.UserData.SelectedCarTableData.BodyTable.BodyType.ToString().ToUpper();
			string strCarName = GameManager.GetString(GameManager.Instance.UserData.SelectedCarTableData.BodyTable.CarBodyName);
			// The share text fills the format with nickname, upper-cased body type and localized
			// car name.
			string strText = string.Format(Constants.STR.FBShare_Showroom_Desc, GameManager.Instance.UserData.Nickname, strBodyType, strCarName);
			FaceBookMgr.Ins.UploadScreenShot(strText, CallbackUpload);
		}

		void CallbackUpload(NetworkManager.HttpResult _err, string _ErrorMsg = "")
		{
			if (_err == NetworkManager.HttpResult.SUCCESS)
			{
				AnalyticsManager.Instance.SendEvent(Constants.Ananlytics.Category_Game, Constants.Ananlytics.Action_ShareFB, Constants.Ananlytics.Label_Lobby, Constants.Ananlytics.Value_Count);
				uMsgBox_Ok.Value myValue = new uMsgBox_Ok.Value(Constants.STR.FBShare_Success, null);
				UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, myValue);
			}
			else
			{
				// A message from the callback is preferred; an empty one falls back to the popup
				// for the result code.
				if (_ErrorMsg.Length > 0)
				{
					UIManager.OpenPopup(Constants.STR.Title_FaceBookPlatformBind, _ErrorMsg);
				}
				else
				{
					UIManager.OpenErrorPopup(_err);
				}
			}
		}

		public void ShowroomTest()
		{
			// The int overload of Random.Range excludes the upper bound, so idx falls between 0
			// and Count - 1.
			int idx = UnityEngine.Random.Range(0, GameManager.Instance.UserData.CarTableDataList.Count);
			NewCarValue newCarValue = new NewCarValue(true, GameManager.Instance.UserData.CarTableDataList[idx].CarJointID);
			UIManager.Instance.OpenMainUI(eMainUI.MU_SHOWROOM, newCarValue);
			return;
		}

		void CheckStartPopup()
		{
			if (startPopupList_ == null)
			{
				startPopupList_ = new DelegateDefault[] 
				{
					StartPopup_Attendence,
					StartPopup_GuestLogin,
				};
			}

			// With two steps, index 0 runs the attendance step, index 1 runs the guest warning,
			// and index 2 ends the sequence.
			if (startPopupIndex_ < startPopupList_.Length)
			{
				// 팝업을 큐에 쌓아두는 형태로 코딩을 했기 때문에ㅠ 넘어가기 전에 실행시켜줌.
				startPopupList_[startPopupIndex_++]();
			}
			else
			{
				StartCoroutine(StartPopup_End());
			}
		}
		// 출석부
		void StartPopup_Attendence()
		{
			// 출석체크 여부 확인
			if (GameManager.Instance.UserData.AttendenceInfo_ != null && GameManager.Instance.UserData.AttendenceInfo_.key > 0)
			{
				UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_DAILYREWARD, new uPopupDailyReward.Value(GameManager.Instance.UserData.AttendenceInfo_.key, delegate {
					CheckStartPopup();
				}));
			}
			else
			{
				CheckStartPopup();
			}
		}

		// 비회원 계정 경고 팝업
		void StartPopup_GuestLogin()
		{
			// Only a player whose pid equals the guest constant sees this warning; everyone else
			// moves straight to the next step.
			if (Constants.guest.Equals(NetworkManager.Instance.pid))
			{
				string strTitle = GameManager.GetString(10980);
				
                uScenario_Guide.Value guideValue = new uScenario_Guide.Value(strTitle, GameManager.GetString(10981), 1005,
                    delegate {
                        CheckStartPopup();
                    });
                UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_GUIDE, guideValue);
				return;
			}

			CheckStartPopup();
		}

		IEnumerator StartPopup_End()
		{
			// 뉴카가 없다면 시나리오 가이드창을 시작
			if (LobbyManager.Instance.GetNewCar() == false)
			{
				// The scenario waits frame by frame while a sub UI holds the lock, so it does not
				// open over another popup.
				while(UIManager.Instance.IsSubUILock)
				{
					yield return new WaitForEndOfFrame();
				}

				OpenScenario();
			}

			// This is cleared whether or not a scenario ran, which lets OnReopen check for new
			// cars again.
			startPopupList_ = null;
		}


		public void OnClickTrialMode()
		{
			UIManager.Instance.OpenMainUI(eMainUI.MU_SHOWROOM_TRIAL, null, false);
		}

	}
}
