/*
 * Plays a chapter scenario as a two-sided dialogue. OnOpen hides both sides, loads every row for
 * the scenario ID and shows the first. Each UpdateTalk call shows the next row on its left or
 * right side, and the sub UI closes after the last row. ShowWindow brings the speaking side
 * forward by widget depth and shrinks the other portrait.
 */
using System.Collections;
using MyData.Data;
using UnityEngine;

namespace UISystem
{
	/// <summary>
	/// Scenario 출력.
	/// 메인에서 시나리오가 나와서는 안됨.
	/// </summary>
	public class uScenario_Chapter : SubUIBase
	{
		[SerializeField]
		private GameObject leftObj_ = null;
		[SerializeField]
		private UITexture left_Img_ = null;
		[SerializeField]
		private UILabel left_Name_ = null;
		[SerializeField]
		private UILabel left_Talk_ = null;
		[SerializeField]
		private UIWidget[] leftUIs_ = null;

		[SerializeField]
		private GameObject rightObj_ = null;
		[SerializeField]
		private UITexture right_Img_ = null;
		[SerializeField]
		private UILabel right_Name_ = null;
		[SerializeField]
		private UILabel right_Talk_ = null;
		[SerializeField]
		private UIWidget[] rightUIs_ = null;

		#region Values
		private ScenarioUIValue value_ = null;
		private RV3_ScenarioTable[] scenarioDatas;
		/// <summary>
		/// Index of the next row that UpdateTalk will show.
		/// </summary>
		private int curTalkID_ = 0;
		#endregion

		#region Implementations
		public override eSubUI GetUIType() { return eSubUI.SU_SCENARIO_CHAPTER; }
		public override IEnumerator OnOpen(UIValueBase _value)
		{
			leftObj_.SetActive(false);
			rightObj_.SetActive(false);

			value_ = (ScenarioUIValue)_value;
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
			// Past the last row, the sub UI closes instead of showing anything.
			if (curTalkID_ >= scenarioDatas.Length)
			{
				UIManager.Instance.CloseSubUI(1, null);
				return;
			}
			ShowWindow(scenarioDatas[curTalkID_].TalkPosition);

			if (scenarioDatas[curTalkID_].TalkPosition == eTalkPosition.LEFT)
			{
				left_Img_.mainTexture = ResourceManager.Instance.LoadBigCharImg(scenarioDatas[curTalkID_].CharName);
				left_Name_.text = scenarioDatas[curTalkID_].CharName.ToString();
				if (scenarioDatas[curTalkID_].NickName == 1)
				{
					left_Talk_.text = string.Format(scenarioDatas[curTalkID_].Talk, Revolt3.GameManager.Instance.UserData.Nickname);
				}
				else
				{
					left_Talk_.text = scenarioDatas[curTalkID_].Talk;
				}
			}
			else
			{
				right_Img_.mainTexture = ResourceManager.Instance.LoadBigCharImg(scenarioDatas[curTalkID_].CharName);
				right_Name_.text = scenarioDatas[curTalkID_].CharName.ToString();
				if (scenarioDatas[curTalkID_].NickName == 1)
				{
					right_Talk_.text = string.Format(scenarioDatas[curTalkID_].Talk, Revolt3.GameManager.Instance.UserData.Nickname);
				}
				else
				{
					right_Talk_.text = scenarioDatas[curTalkID_].Talk;
				}
			}

			++curTalkID_;
		}

		public void ShowWindow(eTalkPosition _pos)
		{
			// The loop walks leftUIs_ and uses the same index into rightUIs_, so rightUIs_ needs
			// at least as many entries. A depth moves by 10 only when its sign allows, which
			// toggles it between a negative back layer and a positive front layer. For example, a
			// left widget at depth -7 becomes 3 when left speaks, then -7 again when right speaks.
			for (int a = 0; a < leftUIs_.Length; a++)
			{
				if (_pos == eTalkPosition.LEFT)
				{
					leftObj_.SetActive(true);

					if (leftUIs_[a].depth < 0) {
						leftUIs_[a].depth += 10;
					}

					if (rightUIs_[a].depth > 0) {
						rightUIs_[a].depth -= 10;
					}
				}
				else if (_pos == eTalkPosition.RIGHT)
				{
					rightObj_.SetActive(true);

					if (leftUIs_[a].depth > 0) {
						leftUIs_[a].depth -= 10;
					}

					if (rightUIs_[a].depth < 0) {
						rightUIs_[a].depth += 10;
					}
				}
			}


			// The listener's portrait drops to 90% scale while the speaker is shown at full size.
			if (_pos == eTalkPosition.LEFT)
			{
				right_Img_.transform.localScale = Vector3.one * 0.9f;
				left_Img_.transform.localScale = Vector3.one;

			}
			else if (_pos == eTalkPosition.RIGHT)
			{
				right_Img_.transform.localScale = Vector3.one;
				left_Img_.transform.localScale = Vector3.one * 0.9f;

			}
		}
		#endregion
	}
}
