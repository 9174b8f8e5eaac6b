/*
 * Runs the in-race main UI. On open it sets the camera, attaches the race HUD to the local
 * player's car, starts replay playback or recording, preloads the result screen and prepares the
 * race. After a short delay it either shows a one-time campaign scenario or drives the tutorial.
 * The tutorial is a step machine in OpenTutorial: FixedUpdate re-enters it once nextsteptime
 * passes, and each call handles step_ and then advances it. The static UI handler is shared for
 * pause actions, and OnClose destroys the HUD and the tutorial object.
 */
using UnityEngine;
using System.Collections;
using MyData.Data;
using AssetBundles;
using Revolt3;
using UISystem.Stage;
using Revolt3.UI;

/// <summary>
/// Open parameters for uStage; only isTutorial_ is read by the code here.
/// </summary>
public class UIStageValue : UISystem.UIValueBase
{
	public ePlayType raceMode_;
	public int modeTableId_;
	public bool isTutorial_;
}

namespace UISystem
{
	public class uStage : MainUIBase
	{
		[SerializeField]
		UISystem.Stage.uStageHandler handler_;

		[SerializeField]
		GameObject goTutorial1;

		[SerializeField]
		GameObject goTutorial2;

		/// <summary>
		/// Set in Awake and cleared in OnDestroy, so it is null outside the stage UI's lifetime.
		/// </summary>
		public static UISystem.Stage.uStageHandler UI;

		private static uStage instance_ = null;
		public static uStage Instance { get { return instance_; } }

		GameObject tmpRaceUI_;

		bool isTutorial_ = false;
		/// <summary>
		/// Current tutorial step, from 0 to 16. It only increases and is never reset here.
		/// </summary>
		int step_ = 0;

		/// <summary>
		/// Delay in seconds used both to retry a failed step and to space out pause steps.
		/// </summary>
		float openTutorialDelay_ = 0.1f;
		
		void Awake()
		{
			instance_ = this;
			UI = handler_;
		}


		void OnDestroy()
		{
			UI = null;
		}

		override public eMainUI GetUIType() { return eMainUI.MU_STAGE; }

		public bool IsTutorial { get { return isTutorial_; } }

		/// <summary>
		/// Pauses the race when the app goes to the background, unless time is already stopped or
		/// the finish result is showing. In the tutorial the two guide screens are excluded as
		/// well. Resuming does nothing here.
		/// </summary>
		void OnApplicationPause(bool pauseStatus)
		{
			if (AnalyticsManager.Instance.IsActiveCampain)
				return;

			if(pauseStatus)
			{
				var cur = UIManager.Instance.GetCurSubUIType();

				if(!isTutorial_)
				{
					if(Time.timeScale != 0f && cur != eSubUI.SU_RACE_RESULT_FINISH)
					{
						handler_.OnClick_Pause();
					}
				}
				else
				{
					if((Time.timeScale != 0f)
						&& (cur != eSubUI.SU_TUTORIAL_GUIDE)
						&& (cur != eSubUI.SU_TUTORIAL_GUIDE_DESC)
						&& (cur != eSubUI.SU_RACE_RESULT_FINISH)
						)
					{
						handler_.OnClick_Pause();
					}
				}
			}
		}

	

		override public IEnumerator OnOpen(UIValueBase _value)
		{
			// The camera type comes from saved player prefs and defaults to 2 when unset.
			CameraManager.Instance.ChangeCamera((eCameraType)PlayerPrefs.GetInt(Constants.PlayerPrefs.InGameCamera, 2));

			if(_value != null)
			{	
				// The value must be a UIStageValue or the cast throws; a null value keeps the
				// previous isTutorial_.
				isTutorial_ = ((UIStageValue)_value).isTutorial_;
			}

			UIManager.Instance.SetAllowMultiTouch(true);
			GameManager.Instance.ShowLoading(false);

			if(goTutorial1 != null)
			{
				goTutorial1.SetActive(false);
			}
			if(goTutorial2 != null)
			{
				goTutorial2.SetActive(false);
			}
			
			if(ReplayMgr.Ins != null)
			{
				if (ReplayMgr.Ins.IsReplayMode_) //리플레이 모드인 경우 리플레이 정보 로드
					ReplayMgr.Ins.ReplayLoad();
				else //리플레이 정보 기록
					ReplayMgr.Ins.SetRecording(true);
			}

			// Reuses a HUD already in the scene, found by tag, and otherwise instantiates it from
			// the asset bundle.
			tmpRaceUI_ = GameObject.FindGameObjectWithTag(Constants.Tag.RaceUI);
			if(tmpRaceUI_ == null)
			{
				// 인게임 UI 생성
				GameObject l_goCar = BundleMgr.Ins.LoadAsset(Constants.ResourcePath.RaceUI, null) as GameObject;
				tmpRaceUI_ = (GameObject)GameObject.Instantiate(l_goCar);
			}

			Transform _traRaceUI = tmpRaceUI_.transform;
			// Parents the HUD to the player car and resets its local transform so the HUD follows
			// the car.
			_traRaceUI.parent = CarManager.Instance.GetLocalPlayerCarController().transform;
			_traRaceUI.localPosition = Constants.Vec3.Zero;
			_traRaceUI.localRotation = UnityEngine.Quaternion.identity;
			_traRaceUI.localScale = UnityEngine.Vector3.one;
			
			// UI 핸들러 초기화
			if(UI != null)
			{
				var ui = tmpRaceUI_.GetComponentInChildren<Revolt3.UI.Stage.RaceUIHandler>();
				ui.Reset();
				UI.SetRaceUIHandler(ui);
			}
			
			// 입력 처리
			CarManager.Instance.GetLocalPlayerCarController().SetInputSetting();
			
			// 결과 UI 생성
			if(GameManager.Instance.CurrentGameMode == eGameMode.CAMPAIGN)
				UIManager.Instance.PreLoadSubUI(eSubUI.SU_RACE_RESULT_SUCCESS_FAILED);
			else
				UIManager.Instance.PreLoadSubUI(eSubUI.SU_RACE_RESULT_FINISH);

			// Race preparation runs before any scenario or countdown is scheduled.
			GameManager.Instance.ReadyRace();
			GameManager.Instance.Restart();

			// Invoke calls the method by its name string, so renaming OpenScenario or OpenTutorial
			// breaks these calls without a compile error.
			if(!isTutorial_)
				Invoke("OpenScenario", 0.5f);
			else
				Invoke("OpenTutorial", 2.0f);

			CameraManager.Instance.SetRaceUIChange();
			
			yield return null;
		}

		/// <summary>
		/// For a campaign stage whose race-start scenario exists and has not been seen, it records
		/// the scenario as seen before opening it, so it shows only once. That branch does not
		/// start the countdown. Every other case starts the countdown right away.
		/// </summary>
		void OpenScenario()
		{
			if (GameManager.Instance.CurrentGameMode == eGameMode.CAMPAIGN)
			{
				int num = GameManager.Instance.CurrentChapterNum;
				int curstage = GameManager.Instance.CurrentStageNum;
				var timing = eScenarioPosition.RaceStart;

				bool isprogress = GameManager.Instance.UserData.IsProgressedScenario(num, curstage, timing);
				
				if (isprogress == false)
				{
					var sce = DataManager.GetRV3_ScenarioChapterTable(num, curstage, timing);
					
					if (sce != null)
					{
						GameManager.Instance.UserData.AddToProgressScenario(num, curstage, timing);
						UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_RACE, new ScenarioRaceUIValue(sce.ScenarioID, ScenarioRaceUIValue.eNextAction.NA_RACE_START));
					}
					else
					{
						GameManager.Instance.StartCountDown();
					}
				}
				else
				{
					GameManager.Instance.StartCountDown();
				}
			}
			else
			{
				GameManager.Instance.StartCountDown();
			}
		}

		/// <summary>
		/// Each call handles the current step and then increments step_. A failed sub UI open
		/// returns before the increment and sets nextsteptime, so FixedUpdate retries that step
		/// after openTutorialDelay_. Steps that only set nextsteptime act as short pauses. A screen
		/// step that opens successfully schedules nothing, and neither do steps 10 and 14, so the
		/// sequence then waits for another call to this public method.
		/// </summary>
		public void OpenTutorial()
		{
			switch(step_)
			{
			case 0:
				if(UIManager.Instance.OpenSubUI(eSubUI.SU_TUTORIAL_GUIDE, new TutorialGuideUIValue(1)) == false)
				{
					nextsteptime = Time.time + openTutorialDelay_;
					return;
				}

				tutorialObj_ = ResourceManager.Instance.LoadTutorialObj();
				break;
			case 1:
				nextsteptime = Time.time + openTutorialDelay_;
				break;
			case 2:				
				if(UIManager.Instance.OpenSubUI(eSubUI.SU_TUTORIAL_GUIDE_DESC, new TutorialGuideDescUIValue(0)) == false)
				{
					nextsteptime = Time.time + openTutorialDelay_;
					return;
				}
				break;
			case 3:
				// The countdown starts at step 3, with 4.5 seconds before the next step.
				GameManager.Instance.StartCountDown();
				nextsteptime = Time.time + 4.5f;
				break;
			case 4:
				nextsteptime = Time.time + openTutorialDelay_;
				break;
			case 5:
				if(UIManager.Instance.OpenSubUI(eSubUI.SU_TUTORIAL_GUIDE, new TutorialGuideUIValue(2)) == false)
				{
					nextsteptime = Time.time + openTutorialDelay_;
					return;
				}
				break;
			case 6:
				nextsteptime = Time.time + openTutorialDelay_;
				break;
			case 7:
				if(UIManager.Instance.OpenSubUI(eSubUI.SU_TUTORIAL_GUIDE_DESC, new TutorialGuideDescUIValue(1)) == false)
				{
					nextsteptime = Time.time + openTutorialDelay_;
					return;
				}
				break;
			case 8:
				nextsteptime = Time.time + openTutorialDelay_;
				break;
			case 9:
				if(UIManager.Instance.OpenSubUI(eSubUI.SU_TUTORIAL_GUIDE, new TutorialGuideUIValue(3)) == false)
				{
					nextsteptime = Time.time + openTutorialDelay_;
					return;
				}
				break;
			case 10:
				break;
			case 11:
				if(UIManager.Instance.OpenSubUI(eSubUI.SU_TUTORIAL_GUIDE_DESC, new TutorialGuideDescUIValue(2)) == false)
				{
					nextsteptime = Time.time + openTutorialDelay_;
					return;
				}
				break;
			case 12:
				nextsteptime = Time.time + openTutorialDelay_;
				break;
			case 13:
				if(UIManager.Instance.OpenSubUI(eSubUI.SU_TUTORIAL_GUIDE, new TutorialGuideUIValue(4)) == false)
				{
					nextsteptime = Time.time + openTutorialDelay_;
					return;
				}
				break;
			case 14:
				break;
			case 15:
				if(UIManager.Instance.OpenSubUI(eSubUI.SU_TUTORIAL_GUIDE, new TutorialGuideUIValue(5)) == false)
				{
					nextsteptime = Time.time + openTutorialDelay_;
					return;
				}
				
				break;
			case 16:

				var tutoValue = new UILoadLobbyValue();
				tutoValue.isTutorial_ = true;

				if(UIManager.Instance.OpenMainUI(eMainUI.MU_LOADLOBBY, tutoValue) == false)
				{
					nextsteptime = Time.time + openTutorialDelay_;
					return;
				}
				// The clear flag is saved only after the lobby load UI has opened.
				PlayerPrefs.SetInt( "tutorial_clear", 1 );
				break;
			}

			step_++;
		}


		GameObject tutorialObj_;

		float nextsteptime = 0f;
		/// <summary>
		/// A nextsteptime of zero means no step is scheduled. It is cleared before OpenTutorial
		/// runs so that call can schedule the next step.
		/// </summary>
		void FixedUpdate()
		{
			if(nextsteptime > 0f)
			{
				if(nextsteptime > Time.time)
					return;

				nextsteptime = 0f;
				
				OpenTutorial();
			}
		}
				

		override public IEnumerator OnClose()
		{
			UIManager.Instance.SetAllowMultiTouch(false);

			// Destroys what OnOpen and the tutorial created, so a reopened stage builds a fresh
			// HUD.
			if(tmpRaceUI_ != null)
			{
				GameObject.DestroyImmediate(tmpRaceUI_);
			}
			
			if(tutorialObj_ != null)
			{
				GameObject.DestroyImmediate(tutorialObj_);
			}

			return base.OnClose();
		}
		
		/// <summary>
		/// Escape opens the pause menu through the static handler, except while the analytics
		/// campaign is active.
		/// </summary>
		public override void OnKeyEscape()
		{
			if (AnalyticsManager.Instance.IsActiveCampain)
				return;

			UI.OnClick_Pause();
		}
	}
}
