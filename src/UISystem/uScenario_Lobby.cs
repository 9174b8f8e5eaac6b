/*
 * Shows a single scenario line in the hangar and closes on Yes or the close button. On close it
 * passes the opener's callback to the manager's close call. The talk panels are layered just above
 * whatever panel contains this UI.
 */
using System.Collections;
using Revolt3;
using MyData.Data;
using UnityEngine;

namespace UISystem
{
	/// <summary>
	/// lobby tutorial scenario 출력.
	/// 격납고에서 출력.
	/// </summary>
	public class uScenario_Lobby : SubUIBase
	{
		#region Values
		[SerializeField]
		private UILabel labName_ = null;
		[SerializeField]
		private UILabel labTalk_ = null;
		[SerializeField]
		private UIPanel panelScrollTalk_ = null;
		[SerializeField]
		private UIPanel panelArrow_ = null;

		private ScenarioUIValue myValue_;
		private RV3_ScenarioTable scenarioData_;
		#endregion

		#region Implementations
		public override eSubUI GetUIType() { return eSubUI.SU_SCENARIO_LOBBY; }
		public override IEnumerator OnOpen(UIValueBase _value)
		{
			myValue_ = (ScenarioUIValue)_value;
			// Depths come from the enclosing panel. If that panel is at 20, the scroll text goes
			// to 21 and the arrow to 22, which keeps both above it.
			panelScrollTalk_.depth = GetComponentInParent<UIPanel>().depth + 1;
			panelArrow_.depth = panelScrollTalk_.depth + 1;

			scenarioData_ = DataManager.GetRV3_ScenarioTable(myValue_.scenarioID_, 1);

			labName_.text = scenarioData_.CharName.ToString();
			if (scenarioData_.NickName == 1)
			{
				labTalk_.text = string.Format(scenarioData_.Talk, GameManager.Instance.UserData.Nickname);
			}
			else
			{
				labTalk_.text = scenarioData_.Talk;
			}

			return base.OnOpen(_value);
		}

		public void OnClick_Yes()
		{
			OnBtnClose();
		}

		public override void OnBtnClose()
		{
			UIManager.Instance.CloseSubUI(myValue_.Callback, 1);
		}
		#endregion
	}

	public class ScenarioUIValue : UIValueBase
	{
		public int scenarioID_;
		/// <summary>
		/// Optional callback handed to CloseSubUI when this scenario closes; it is null by default.
		/// </summary>
		public DelegateDefault Callback;

		public ScenarioUIValue(int _scenarioID, DelegateDefault _Callback = null)
		{
			Callback = _Callback;
			scenarioID_ = _scenarioID;
		}
	}

}
