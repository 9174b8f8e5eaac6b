/*
 * Runs the loading screen for a tutorial race. OnOpen reads the LobbyToRaceValue it is given,
 * shows the matching loading-type object, starts the tool tip and loading bar, then launches
 * Init_Coroutine. That coroutine plays any assigned BGM, hides the lobby, and sets up the race
 * tables and skid marks. It writes stage, mode and tutorial flags into GameManager, switches
 * lighting for the track, loads the terrain and then the cars for the game mode, advancing the bar
 * between steps. Once the main UI lock clears and asset bundles are unloaded, it opens the camera
 * scene if the map has a camera shape, otherwise the stage UI, both marked as tutorial.
 */
using Revolt3;
using MyData.Data;
using UISystem;

using UnityEngine;
using System.Collections;

public class uLoadTutorialRace : MainUIBase {
	public enum eTYPE
	{
		Base,
		Multi,
		Max,
	}

	#region Field
	LobbyToRaceValue value_;

	//loading type
	public GameObject[] goLoadingType = new GameObject[2];
	[SerializeField]
	AudioClip acBGM;
	[SerializeField]
	uToolTip toolTip_;//tool tip class
	[SerializeField]
	uLoadingBar bar_;//loading bar class
	#endregion


	public override eMainUI GetUIType() {
		return eMainUI.MU_LOAD_TUTORIAL_RACE;
	}


	public override IEnumerator OnOpen(UIValueBase _value) {
		//new value
		value_ = (LobbyToRaceValue)_value;

		//loading type
		for (int i = 0; i < goLoadingType.Length; ++i) {
			// Only the object whose index equals the numeric LoadingType is shown; e.g.
			// LoadingType 1 turns goLoadingType[1] on and [0] off, and a LoadingType outside the
			// array turns them all off.
			if (i.Equals((int)value_.LoadingType))
				goLoadingType[i].SetActive(true);
			else
				goLoadingType[i].SetActive(false);
		}
		//init tool tip
		toolTip_.PlayToolTip();
		//init loading bar
		bar_.Init(eLoadingBarType.LOAD);

		//start loading
		StartCoroutine(Init_Coroutine());
        // Loading runs on its own coroutine, so OnOpen finishes after one frame without waiting
        // for it.
        yield return null;
    }

    IEnumerator Init_Coroutine()
    {
        if (null != acBGM)
        {
            SoundMgr.Instance.SetBgm(acBGM);
            // The clip is cleared once handed to the sound manager, so a later open of this UI
            // skips this block.
            acBGM = null;
            SoundMgr.Instance.PlayBgm();
        }

        //Load BGM
        SoundMgr.Instance.SetBgm(ResourceManager.Instance.LoadBGM("BGM_Normal"));

        bar_.SetPercent(0.1f);
        yield return new WaitForSeconds(0.1f);
        bar_.SetPercent(0.15f);

        


        LobbyManager.Instance.SetActiveLobbyObj(false);
        yield return new WaitForSeconds(0.1f);

        //Init GlobalWeight Real Table
        Revolt3.Constants.GlobalWeight_REAL.Init();

        GameManager.SetRaceTable();


        Revolt3.Effect.SkidMarkMgr.Instance.Init();


        GameManager.Instance.SetCurrentStageTable(DataManager.GetRV3_CampaignModeTable(value_.stageID_));

        GameManager.Instance.TutorialRace = true;
        GameManager.Instance.CurrentGameMode = value_.GameMode_;
        GameManager.Instance.CurrentRaceMode = value_.raceMode_;


        int trackId_ = value_.trackID_;
        RV3_TrackTable trackTable = DataManager.GetRV3_TrackTable(trackId_);


        // The light type is found by name: "LT_" plus the track's MapName must match an eLightType
        // member, or Enum.Parse throws and the loading steps after it never run.
        eLightType lightType = (eLightType)System.Enum.Parse(typeof(eLightType), Values.MakeString("LT_", trackTable.MapName.ToString()));
        LightManager.Intance.ChangeLight(lightType);
        bar_.SetPercent(0.2f);
        yield return new WaitForSeconds(0.1f);
        //load map(terrain)
        bar_.SetPercent(0.5f);

        yield return StartCoroutine(MapManager.Instance.LoadTerrain(trackId_, value_.raceMode_, value_.GameMode_, value_.stageID_, true));
        yield return new WaitForEndOfFrame();
        bar_.SetPercent(0.9f);

        //load car(human character car and npc cars)

        switch (value_.GameMode_) {
            case eGameMode.CAMPAIGN:
            case eGameMode.LIMIT:
                // Campaign and limit modes load tutorial cars for the stage ID already stored in
                // GameManager; a game mode with no case here loads no cars.
                yield return StartCoroutine(CarManager.Instance.LoadTutorialCar(value_.raceMode_, GameManager.Instance.CurrentStageID));
                break;

            case eGameMode.MULTIPLAY: {
                yield return StartCoroutine(CarManager.Instance.LoadMultiCar());
            }
            break;

            case eGameMode.WGP: {
                yield return StartCoroutine(CarManager.Instance.LoadGPCar());
            }
            break;
        }
        yield return new WaitForEndOfFrame();
        bar_.SetPercent(1);
        yield return new WaitForEndOfFrame();

        // Polls once per frame until the main UI lock is released, so the OpenMainUI calls below
        // are not made while it is held.
        while (UIManager.Instance.IsMainUILock)
        {
            yield return new WaitForEndOfFrame();
        }

        BundleMgr.UnloadAssetBundleAll();

        yield return new WaitForSeconds(0.1f);

        // With a camera shape, the camera scene plays first and then opens the stage UI itself,
        // carrying on the tutorial flag.
        if (MapManager.Instance.GetCamShape != null)
        {
            UICameraSceneValue value = new UICameraSceneValue();
            value.isTutorial_ = true;
            UIManager.Instance.OpenMainUI(eMainUI.MU_CAMERA_SCENE, value);
        }
        else
        {
            UIStageValue value = new UIStageValue();
            value.isTutorial_ = true;
            UIManager.Instance.OpenMainUI(eMainUI.MU_STAGE, value);
        }
    }
}
