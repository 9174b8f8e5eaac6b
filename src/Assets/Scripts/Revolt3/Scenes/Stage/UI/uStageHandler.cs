/*
 * Runs the in-race HUD for a stage. It passes countdown, lap, item, marker and input calls from
 * race code on to the countdown, gamepad, status, item, minimap and race-info handlers it holds.
 * Race info has two handlers: a serialized 2D one and a 3D one supplied through SetRaceUIHandler.
 * Both receive lap and race-state updates, and isRaceUI2D picks which one is visible. A run goes
 * StartCountdown with a callback, then Update detecting the finished countdown, then RaceOver,
 * then a result method that hides the HUD; Reset brings the HUD back for another run.
 */
using Revolt3.Cameras;
using Revolt3.Race;
using Revolt3.Race.Item;
using Revolt3.UI;
using Revolt3.UI.Stage;
using System;
using System.Collections;
using UnityEngine;
using Revolt3;

namespace UISystem.Stage
{
	public class uStageHandler : MonoBehaviour
	{
		[SerializeField]
		StartCountdownHandler countdownHandler;
		[SerializeField]
		private RaceUIHandler raceUIHandler2D;
		/// <summary>
		/// Not serialized, so it is empty until SetRaceUIHandler fills it. The race-info, lap,
		/// result, reset and lobby methods use it without a null check, so SetRaceUIHandler must be
		/// called before any of them.
		/// </summary>
		private RaceUIHandler raceUIHandler3D;
		[SerializeField]
		GamePadHandler gamePadHandler;
		[SerializeField]
		HudIconHandler hudIconHandler;
		[SerializeField]
		MinimapHandler minimapHandler;
		[SerializeField]
		RaceStatusHandler statusHandler;
		[SerializeField]
		ItemUIHandler itemUIHandler;
		[SerializeField]
		private UISpeedEFHandler raceUISpeedEFHandler;
		[SerializeField]
		NitroStateUI nitroStateUI;
		[SerializeField]
		GameObject goMiniMap;
		[SerializeField]
		TweenAlpha tw_FinalLab;
		[SerializeField]
		AudioClip ac_FinalLab;
		[SerializeField]
		private uStageBonusMission bonusMission_;

		[SerializeField]
		private ItemEffectCamMgr itemUseEffectCam_;

        public float HandlingWheelAngle { get { return gamePadHandler.HandlingWheelAngle; } }
        public bool PressedHandlingWheel { get { return gamePadHandler.PressedHandlingWheel; } }

        public float HandlingSlideDistance { get { return gamePadHandler.HandlingSlideDistance; } }
        public bool PressedHandlingSlide { get { return gamePadHandler.PressedHandlingSlide; } }

		/// <summary>
		/// Set by StartCountdown and invoked by Update once the countdown completes, so
		/// StartCountdown must run before the countdown can finish.
		/// </summary>
		private Action noticeCountdownFinished;

		private bool isRaceUI2D = false;

	   /// <summary>
	   /// True while the ItemUseEffectOff coroutine is waiting. SetActiveItemEffectCam reads it to
	   /// know there is a timer to stop, and IsUseItemCamera reports it.
	   /// </summary>
	   private bool itemUseEffectOff_ = false;

		/// <summary>
		/// Counts up as the countdown's remaining time drops, e.g. remainTime 0.25 gives 0.75 and
		/// remainTime 1 gives 0.
		/// </summary>
		public float StartBoosterTiming { get { return 1f - countdownHandler.remainTime;  } }

		public bool IsRaceOver { get; private set; }

		void Start()
		{
			AssetBundles.Utility.ResetShader(transform);

			// The item-use camera starts hidden, and the auto-race button matches the game
			// manager's current auto-race flag.
			SetActiveItemEffectCam(false);

			IsRaceOver = false;
			AutoRaceBtn(GameManager.Instance.IsAutoRace);

		}

		public void ResetControl()
		{
			gamePadHandler.ResetControl();
		}

		// Update is called once per frame
		void Update()
		{
			// When the countdown handler reports completion, this notifies the caller and starts
			// both race-info handlers. It then shows only the handler that isRaceUI2D selects and
			// starts the speed effect.
			if (countdownHandler.IsCountdownCompleted() == true)
			{
				noticeCountdownFinished();

				this.StartRace();

				if (this.isRaceUI2D)
				{
					if (raceUIHandler2D != null)
						raceUIHandler2D.gameObject.SetActive(true);
				}
				else
				{
					if (raceUIHandler3D != null)
						raceUIHandler3D.gameObject.SetActive(true);
				}

				raceUISpeedEFHandler.StartRace();

			}
		}

		public void StartCountdown(Action finishMethod)
		{
			countdownHandler.StartCountdown();

			noticeCountdownFinished = finishMethod;
		}

		public void StartCountDown_Resume()
		{
			countdownHandler.StartCountDown_Resume();
		}

		public void StartCountDown_Cancel()
		{
			countdownHandler.StartCountDown_Cancel();
		}

		public void SetCountdown(int _Count)
		{
			countdownHandler.SetCountdown(_Count);
		}

		public void SetPlayerRaceInfo(RaceInfo _info)
		{
			raceUIHandler2D.SetPlayerRaceInfo(_info);
			raceUIHandler3D.SetPlayerRaceInfo(_info);
		}

		public void ChangeMaxLap(int maxlap)
		{
			raceUIHandler2D.ChangeMaxLap(maxlap);
			raceUIHandler3D.ChangeMaxLap(maxlap);
		}

		public void ChangeLap(int lap)
		{
			// Shows the final-lap banner and sound when entering the last lap, with lap counted
			// from zero: with MaxLap 3 it fires at lap 2. The lap != 0 check keeps it from firing
			// at the start of a one-lap race.
			if (lap + 1 == GameManager.Instance.RaceManager.MaxLap && lap != 0 && tw_FinalLab != null)
			{
				tw_FinalLab.gameObject.SetActive(true);
				tw_FinalLab.ResetToBeginning();
				tw_FinalLab.PlayForward();
				SoundMgr.Instance.PlayOnce(ac_FinalLab, 1, 1, SoundMgr.Type.UI);
			}

			raceUIHandler2D.ChangeLap(lap);
			raceUIHandler3D.ChangeLap(lap);
		}

        public void ShowCampaignResult(bool _IsMissionSuccess)
		{
			// Campaign results open the success/failed screen with the given flag. The other
			// result methods open the finish screen with success fixed to true, and the
			// multiplayer and WGP results also fix the game mode.
			UIRaceRsultValue _value = new UIRaceRsultValue(GameManager.Instance.CurrentGameMode, _IsMissionSuccess);

			UIManager.Instance.OpenSubUI(eSubUI.SU_RACE_RESULT_SUCCESS_FAILED, _value);
			this.ShowResult();
		}

		public void ShowReplayResult()
		{
			UIRaceRsultValue _value = new UIRaceRsultValue(GameManager.Instance.CurrentGameMode, true);

			UIManager.Instance.OpenSubUI(eSubUI.SU_RACE_RESULT_FINISH, _value);
			this.ShowResult();
		}

		public void ShowMultiResult()
		{
			UIRaceRsultValue _value = new UIRaceRsultValue(eGameMode.MULTIPLAY, true);

			UIManager.Instance.OpenSubUI(eSubUI.SU_RACE_RESULT_FINISH, _value);
			this.ShowResult();
		}

		public void WGPResult()
		{
			UIRaceRsultValue _value = new UIRaceRsultValue(eGameMode.WGP, true);
			UIManager.Instance.OpenSubUI(eSubUI.SU_RACE_RESULT_FINISH, _value);
			ShowResult();
		}

		private void ShowResult()
		{
			// Hides the race HUD for the result screen, and Reset turns these pieces back on.
			// While statusHandler is inactive, the Display marker methods do nothing.
			raceUIHandler2D.gameObject.SetActive(false);
			raceUIHandler3D.gameObject.SetActive(false);
			gamePadHandler.gameObject.SetActive(false);
			nitroStateUI.gameObject.SetActive(false);
			statusHandler.gameObject.SetActive(false);
			TrackSign.SetActive(false);
			NitroGaugeUI.SetActive(false);
			if (goMiniMap) goMiniMap.SetActive(false);
		}

		public void AutoAccelHandling(bool v_isAutoAccel)
		{
			gamePadHandler.AutoAccelHandling(v_isAutoAccel);
		}

		public void AutoRaceBtn(bool v_IsAutoRace)
		{
			gamePadHandler.AutoRaceBtn(v_IsAutoRace);
		}		

		public bool EnableStartBooster()
		{
			return countdownHandler.EnableStartBooster();
		}

		public void SetStartBoosterEF()
		{
			countdownHandler.SetStartBoosterEF();
		}

		public void EnableTweenAlphaAccel(bool v_Enable)
		{
			gamePadHandler.EnableTweenAlphaAccel(v_Enable);
		}

		public void SetNitroButtonState(float v_Rate)
		{
			gamePadHandler.SetNitroButtonState(v_Rate);
		}

		public void SetRaceItemButtonState(Base.TYPE v_Type)
		{
			gamePadHandler.SetRaceItemButtonState(v_Type);
		}

		public void PlayRaceItemIconAni()
		{
			gamePadHandler.PlayRaceItemIconAni();
		}

		public void SetTargettingUI(GameObject target)
		{
			itemUIHandler.SetTargetMarkerPosition(target);
		}

		public void ReleaseTargettingUI()
		{
			itemUIHandler.SetTargetMarkerPosition(null);
		}

		public void CheckMission(int[] _subRecord)
		{
			bonusMission_.CheckMission(_subRecord);
		}

		public void DisplayItemMarker(bool _show)
		{
			// Ignored while the status HUD is inactive in the hierarchy, for example after
			// ShowResult.
			if (statusHandler.gameObject.activeInHierarchy == false)
				return;

			statusHandler.DisplayItemMarker(_show);
		}
		public void DisplayWarningMarker(bool _show)
		{
			if (statusHandler.gameObject.activeInHierarchy == false)
				return;

			statusHandler.DisplayWarningMarker(_show);
		}
		public void DisplayWrongWayMarker(bool _show)
		{
			if (statusHandler.gameObject.activeInHierarchy == false)
				return;

			statusHandler.DisplayWrongWayMarker(_show);
		}

		/// <summary>
		/// Updating the reward box count also plays the obtain-item effect through the countdown
		/// handler.
		/// </summary>
		public void SetRewardBoxCount(int _count)
		{
			itemUIHandler.SetRewardBoxCount(_count);
			countdownHandler.PlayObtainItem();
		}

		public void Reset()
		{
			countdownHandler.Reset();
			raceUIHandler2D.Reset();
			raceUIHandler3D.Reset();
			// Reapplies the current 2D/3D choice, so only one race-info handler ends up active
			// after the reset.
			SetRaceUI();
			gamePadHandler.Reset();
			itemUIHandler.Reset();
			minimapHandler.Reset();
			hudIconHandler.Reset();
			if (goMiniMap) goMiniMap.SetActive(true);
			nitroStateUI.Reset();
			statusHandler.Reset();
			// Turns the item camera off and hides the final-lap banner, so a restarted race begins
			// without leftovers from the previous run.
			SetActiveItemEffectCam(false);

			if (tw_FinalLab)
				tw_FinalLab.gameObject.SetActive(false);

			bonusMission_.Set();

			TrackSign.SetActive(true);
			NitroGaugeUI.SetActive(true);

		   SoundMgr.Instance.PlayBgm(true);
		}

		public void LinkDelegate()
		{
			minimapHandler.Init();
			hudIconHandler.Init();

			gamePadHandler.LinkDelegate();
			nitroStateUI.LinkDelegate();
		}

		public void OnClick_Pause()
		{
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_PAUSE, null);
		}

		public void MoveLobby()
		{
			raceUIHandler2D.RaceOver();
			raceUIHandler3D.RaceOver();
			minimapHandler.MoveRobby();
			hudIconHandler.MoveLobby();
			raceUISpeedEFHandler.RaceOver();
		}

		public void SetItemEffectTarget(Transform _trans)
		{
			if (itemUseEffectCam_ == null) return;
			itemUseEffectCam_.SetTarget(_trans);
		}

		public void SetActiveItemEffectCam(bool _active)
		{
			if (itemUseEffectCam_ == null) return;
			// A saved camera setting below 1 forces the camera off. A missing key counts as 1,
			// which leaves it on.
			if (PlayerPrefs.GetInt(Revolt3.Constants.PlayerPrefs.RaceItemCamera, 1) < 1) _active = false;
			itemUseEffectCam_.SetActive(_active);
			itemUIHandler.SetActiveItemUseEffect(_active);

			// Each activation stops any pending timer and starts a new one. The camera therefore
			// turns off 3 seconds after the latest activation, not the first.
			if(_active)
			{
				if(itemUseEffectOff_)
				{
					StopCoroutine("ItemUseEffectOff");
				}
				StartCoroutine("ItemUseEffectOff");
			}
		}

		public bool IsUseItemCamera { get { return itemUseEffectOff_; } }

		private IEnumerator ItemUseEffectOff()
		{
			itemUseEffectOff_ = true;
			yield return new WaitForSeconds(3f);
			// Calling with false starts no new coroutine, so the chain ends here and the flag is
			// cleared afterwards.
			SetActiveItemEffectCam(false);
			itemUseEffectOff_ = false;
		}

		public void SetRaceUIHandler(RaceUIHandler v_RaceUIHandler)
		{
			// Supplies the 3D race-info handler that the other methods forward calls to.
			this.raceUIHandler3D = v_RaceUIHandler;
		}

		public void SetRaceUIChange(bool Is2D)
		{
			// Does nothing when the requested mode is already in use, so the active handlers are
			// only toggled on a real change.
			if (Is2D == this.isRaceUI2D)
				return;

			this.isRaceUI2D = Is2D;

			SetRaceUI();
		}

		private void SetRaceUI()
		{
			if (this.isRaceUI2D)
			{
				if (raceUIHandler2D != null)
					raceUIHandler2D.gameObject.SetActive(true);

				if (raceUIHandler3D != null)
					raceUIHandler3D.gameObject.SetActive(false);
			}
			else
			{
				if (raceUIHandler3D != null)
					raceUIHandler3D.gameObject.SetActive(true);

				if (raceUIHandler2D != null)
					raceUIHandler2D.gameObject.SetActive(false);
			}
		}

		public void StartRace()
		{
			if( raceUIHandler2D != null)
				raceUIHandler2D.StartRace();
			if (raceUIHandler3D != null)
				raceUIHandler3D.StartRace();
		}

		public void RaceOver()
		{
			// Set before forwarding to the handlers. Start is where it begins as false.
			IsRaceOver = true;

			if ( raceUIHandler2D != null)
				raceUIHandler2D.RaceOver();
			if (raceUIHandler3D != null)
				raceUIHandler3D.RaceOver();
		}
	}
}
