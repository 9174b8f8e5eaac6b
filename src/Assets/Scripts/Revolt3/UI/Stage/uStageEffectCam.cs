/*
 * Drives stage effects shown through a dedicated camera: a start-booster indicator, a set of
 * start-booster result effects picked by index, and an obtain-item effect. Each result and item
 * effect is hidden again by a delayed Invoke 3 seconds after it appears.
 */
namespace Revolt3.UI.Stage
{
	using UISystem;
	using UnityEngine;
	public class uStageEffectCam : MonoBehaviour
	{
		[SerializeField]
		private Camera effectCam_;

		[SerializeField]
		private GameObject ef_StartBooster;

		[SerializeField]
		private GameObject[] ef_startBoosterResult_;

		[SerializeField]
		private GameObject ef_obtainItem_;

		private int startBoosterResultIndex_;

		public bool StartBoosterEFActive_ { get { return ef_StartBooster.activeSelf; } }

		public void SetStartBooster(bool _active)
		{
			ef_StartBooster.SetActive(_active);
		}

		public void StartBoosterResult(int _index)
		{
			// In replay mode the call does nothing, and no result effect is shown.
			if (ReplayMgr.Ins.IsReplayMode_)
				return;

			// The index is stored so the delayed off call hides the same array entry. It must be
			// within ef_startBoosterResult_.
			startBoosterResultIndex_ = _index;
			ef_startBoosterResult_[startBoosterResultIndex_].SetActive(true);
			Invoke("StartBoosterResultOff", 3.0f);
		}

		void StartBoosterResultOff()
		{
			ef_startBoosterResult_[startBoosterResultIndex_].SetActive(false);
		}

		public void PlayObtainItem()
		{
			ef_obtainItem_.SetActive(true);

			Invoke("PlayObtainItemOff", 3.0f);
		}

		void PlayObtainItemOff()
		{
			ef_obtainItem_.SetActive(false);
		}

		private void Awake()
		{
			// Hides any result effect left active in the scene, so none shows before
			// StartBoosterResult is called.
			for (int i = 0; i < ef_startBoosterResult_.Length; ++i)
			{
				if (ef_startBoosterResult_[i].activeSelf)
				{
					ef_startBoosterResult_[i].SetActive(false);
				}
			}
		}
		
		void Update()
		{
			// Depth 1 while the in-game sub UI is current and -1 otherwise, so the effect camera
			// draws above or below other cameras.
			if (UIManager.Instance.GetCurSubUIType() == eSubUI.IG_UI)
			{
				effectCam_.depth = 1;
			}
			else
			{
				effectCam_.depth = -1;
			}
		}
	}

}
