/*
 * Pauses the game and shows one tutorial description panel chosen by index. Closing restores the
 * previous time scale and reopens the stage tutorial when a stage UI exists.
 */
using System.Collections;
using UnityEngine;
using MyData.Data;
using Revolt3;

namespace UISystem
{
	/// <summary>
	/// 튜토리얼 중 화살표가 도착하지 않은 경우 표시.
	/// </summary>
	public class uTutorial_Guide_Desc : SubUIBase
	{
		#region Values
		private TutorialGuideDescUIValue value_ = null;

		[SerializeField]
		private GameObject[] descs_ = null;
		[SerializeField]
		private GameObject[] WEB_descs_ = null;

		private float oldTimeScale = 1f;
		#endregion

		#region Implementations
		public override eSubUI GetUIType() { return eSubUI.SU_TUTORIAL_GUIDE_DESC; }
		public override IEnumerator OnOpen(UIValueBase _value)
		{
			value_ = (TutorialGuideDescUIValue)_value;

			ShowDesc();

			oldTimeScale = Time.timeScale;
			Time.timeScale = 0f;

			return base.OnOpen(_value);
		}

		private void ShowDesc()
		{
			// A null value or a negative index leaves every panel as it was. Otherwise only the
			// panel at showId_ is active. For example, showId_ 2 turns on descs_[2] and turns off
			// all others, and an index past the end hides them all.
			if (value_ == null || value_.showId_ < 0)
			{
				return;
			}

			for (int id = 0; id < descs_.Length; ++id)
			{
				descs_[id].SetActive(id == value_.showId_);
			}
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

	public class TutorialGuideDescUIValue : UIValueBase
	{
		public int showId_ = 0;

		public TutorialGuideDescUIValue(int _showId)
		{
			showId_ = _showId;
		}
	}
}
