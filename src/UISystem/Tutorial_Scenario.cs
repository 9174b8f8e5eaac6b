/*
 * Shows a tutorial scenario's lines one at a time in a single portrait, name and talk box.
 * InitScenario looks up every row for the scenario ID and shows the current one. Each later
 * UpdateTalk call shows the next row, and the object is hidden once the rows run out.
 */
using Revolt3;
using MyData.Data;
using UnityEngine;

namespace UISystem
{
	/// <summary>
	/// 튜토리얼 신 전용.
	/// 스테이지 튜토리얼 전용.
	/// </summary>
	public class Tutorial_Scenario : MonoBehaviour
	{
		#region Values
		[SerializeField]
		private UITexture img_ = null;
		[SerializeField]
		private UILabel name_ = null;
		[SerializeField]
		private UILabel talk_ = null;

		private GameObject go_ = null;

		private ScenarioRaceUIValue value_;
		private RV3_TutorialScenarioTable[] scenarioDatas;
		private int curTalkID_;
		#endregion

		#region Implementations
		void Awake()
		{
			go_ = gameObject;
		}

		public void SetEnable()
		{
			go_.SetActive(true);
		}
		public void SetDisable()
		{
			go_.SetActive(false);
		}

		public void InitScenario(UIValueBase _value)
		{
			value_ = (ScenarioRaceUIValue)_value;
			scenarioDatas = DataManager.GetRV3_TutorialScenarioTable_ScenarioID(value_.scenarioID_);
			UpdateTalk();
		}

		public void UpdateTalk()
		{
			if (curTalkID_ >= scenarioDatas.Length)
			{
				SetDisable();
				return;
			}
			
			img_.mainTexture = ResourceManager.Instance.LoadCharImg(scenarioDatas[curTalkID_].CharName);
			name_.text = scenarioDatas[curTalkID_].CharName.ToString();
			// A NickName flag of 1 marks talk text that contains a format placeholder, which is
			// filled with the player's nickname.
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
		#endregion
	}
}
