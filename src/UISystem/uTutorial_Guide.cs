/*
 * Shows a tutorial scenario as a popup over a paused game. OnOpen loads every row for the scenario
 * ID, shows the first, saves the current time scale and sets it to 0. Each UpdateTalk call
 * advances one row, and the sub UI closes once the rows run out. OnClose restores the saved time
 * scale and reopens the stage tutorial if a stage UI exists.
 */
using System.Collections;
using UnityEngine;
using MyData.Data;
using Revolt3;

namespace UISystem
{
	/// <summary>
	/// Scenario Race모드의 시나리오 출력.
	/// </summary>
	public class uTutorial_Guide : SubUIBase
	{
		#region Values
		[SerializeField]
		private UITexture img_ = null;
		[SerializeField]
		private UILabel name_ = null;
		[SerializeField]
		private UILabel talk_ = null;

		private TutorialGuideUIValue value_ = null;
		private RV3_TutorialScenarioTable[] scenarioDatas;
		private int curTalkID_ = 0;

		private float oldTimeScale = 1f;
		#endregion

		#region Implementations
		public override eSubUI GetUIType() { return eSubUI.SU_TUTORIAL_GUIDE; }
		public override IEnumerator OnOpen(UIValueBase _value)
		{
			value_ = (TutorialGuideUIValue)_value;
			scenarioDatas = DataManager.GetRV3_TutorialScenarioTable_ScenarioID(value_.scenarioID_);
			UpdateTalk();

			// The scale is saved rather than assumed to be 1, so a scale of 0.5 comes back as 0.5
			// on close.
			oldTimeScale = Time.timeScale;
			Time.timeScale = 0f;
			GameManager.Instance.ShowLoading(false);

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
				UIManager.Instance.CloseSubUI(1, null);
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

		public override IEnumerator OnClose()
		{
			Time.timeScale = oldTimeScale;

			if (uStage.Instance != null) {
				uStage.Instance.OpenTutorial();
			}

			return base.OnClose();
		}
		#endregion
	}

	public class TutorialGuideUIValue : UIValueBase
	{
		public int scenarioID_ = 0;

		public TutorialGuideUIValue(int _scenarioID)
		{
			scenarioID_ = _scenarioID;
		}
	}
}
