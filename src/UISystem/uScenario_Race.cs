/*
 * Plays a race scenario line by line, then decides what comes next after the last line. Inside the
 * scenario viewer it just closes. For a race-start action it closes and starts the countdown.
 * Otherwise it returns to the hangar, opening mode and chapter select popups unless a pending
 * lobby guide calls for the plain lobby. ScenarioRaceUIValue carries the scenario ID and the
 * follow-up action.
 */
using System.Collections;
using MyData.Data;
using Revolt3;
using UnityEngine;

namespace UISystem
{
	/// <summary>
	///  scenario UI.
	///  race 출력.
	/// </summary>
	public class uScenario_Race : SubUIBase
	{
		#region Values
		[SerializeField]
		private UITexture img_ = null;
		[SerializeField]
		private UILabel name_ = null;
		[SerializeField]
		private UILabel talk_ = null;

		private ScenarioRaceUIValue value_ = null;
		private RV3_ScenarioTable[] scenarioDatas;
		private int curTalkID_ = 0;
		#endregion

		#region Implementations
		public override eSubUI GetUIType() { return eSubUI.SU_SCENARIO_RACE; }
		public override IEnumerator OnOpen(UIValueBase _value)
		{
			value_ = (ScenarioRaceUIValue)_value;
			scenarioDatas = DataManager.GetRV3_ScenarioTable_ScenarioID(value_.scenarioID_);
			UpdateTalk();

			return base.OnOpen(_value);
		}

		public override void OnKeyEscape()
		{
			uExitMenu.Instance.Event_CancelBtn();
		}

		public void UpdateTalk()
		{
			if (curTalkID_ >= scenarioDatas.Length)
			{
				NextAction();
				return;
			}

			img_.mainTexture = ResourceManager.Instance.LoadCharImg(scenarioDatas[curTalkID_].CharName);
			name_.text = scenarioDatas[curTalkID_].CharName.ToString();
			if (scenarioDatas[curTalkID_].NickName == 1)
			{
				talk_.text = string.Format(scenarioDatas[curTalkID_].Talk, GameManager.Instance.UserData.Nickname);
			}
			else
			{
				talk_.text = scenarioDatas[curTalkID_].Talk;
			}
			
			++curTalkID_;
		}

		public void NextAction()
		{
			// A live scenario viewer takes priority over the stored next action.
			if (ScenarioViewer.Instance != null) {
				UIManager.Instance.CloseSubUI(1, null);
				return;
			}

			// NONE and NA_CHAPTER_SELECT both take the hangar branch below.
			if (value_.nextAction_ == ScenarioRaceUIValue.eNextAction.NA_RACE_START) {
				OnBtnClose();
				GameManager.Instance.StartCountDown();
			}
			else {
				// 단계별로 보여줄 시나리오가 있는지 체크하는 구문
				if (CheckLobbyScenario()) {
					// A pending guide sends the player to the plain lobby with no sub-UIs.
					UIManager.Instance.OpenMainUI(eMainUI.MU_RACE_TO_LOBBY);
				}
				else {
					uPopupModeSelect.Value PopupModeSelect_value = new uPopupModeSelect.Value(eGameMode.CAMPAIGN, false);
					OpenSubUIValue mode_popup = new OpenSubUIValue(eSubUI.SU_POPUP_SELECT_MODE, PopupModeSelect_value);
					OpenSubUIValue chapter_popup = new OpenSubUIValue(eSubUI.SU_POPUP_CHAPTER_SELECT);


					// Both popups go to the transition screen, which opens the lobby with them in
					// this order, mode select first.
					uRaceToLobby.Value toLobby_value = new uRaceToLobby.Value(new OpenSubUIValue[] { mode_popup ,chapter_popup });
					UIManager.Instance.OpenMainUI(eMainUI.MU_RACE_TO_LOBBY, toLobby_value);
				}
			}
		}

		private bool CheckLobbyScenario()
		{
			// Returns true on the first condition that matches, checked in this order. First:
			// stage 1 of chapter 1 with the upgrade guide unseen. Second: a level-up whose level
			// has a scenario not yet seen. Third: chapter at most 1 and stage 1 or more, with
			// either the daily mission guide unseen or a free gacha available and its guide
			// unseen. Last: any entry in fullKitList_. For example, chapter 1, stage 1 with the
			// upgrade guide seen falls through to the later checks.
			if (GameManager.Instance.UserData.ProgressChapterNum == 1
				&& GameManager.Instance.UserData.ProgressStageNum == 1
				&& GameManager.Instance.UserData.IsProgressedGuide(Constants.ScenarioID_Upgrade) == false) {
				return true;
			}

			if (GameManager.Instance.UserData.IsLevelUp) {
				RV3_ScenarioLevelTable scenarioLevelData = DataManager.GetRV3_ScenarioLevelTable(GameManager.Instance.UserData.Level);
				if (scenarioLevelData != null
					&& GameManager.Instance.UserData.IsProgressedGuide(scenarioLevelData.ScenarioID) == false) {
					return true;
				}
			}

			if (GameManager.Instance.UserData.ProgressChapterNum <= 1 &&
				GameManager.Instance.UserData.ProgressStageNum >= 1) {
				if (GameManager.Instance.UserData.IsProgressedGuide(Constants.ScenarioID_DailyMission) == false) {
					return true;
				}
				if (uGachaBtn.CheckFreeGacha() && GameManager.Instance.UserData.IsProgressedGuide(Constants.ScenarioID_FreeGacha) == false) {
					return true;
				}
			}

			if (GameManager.Instance.UserData.fullKitList_.Count > 0) {
				return true;
			}

			return false;
		}
		#endregion
	}

	public class ScenarioRaceUIValue : UIValueBase
	{
		public int scenarioID_;
		public eNextAction nextAction_;

		public ScenarioRaceUIValue(int _scenarioID, eNextAction _nextAction)
		{
			scenarioID_ = _scenarioID;
			nextAction_ = _nextAction;
		}

		public enum eNextAction
		{
			NONE = 0,
			NA_RACE_START = 1,
			NA_CHAPTER_SELECT = 2,
		}
	}
}
