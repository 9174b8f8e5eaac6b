/*
 * Loading screen between the lobby and a race. OnOpen stores the LobbyToRaceValue in a static
 * field, activates the matching loading-type object and starts Init_Coroutine. The coroutine sets
 * up the game manager, light, map, cars and background music while advancing the bar. It then
 * waits for the main-UI lock to clear before opening the stage or camera-scene UI.
 */
using Revolt3;
using MyData.Data;
using UISystem;

using UnityEngine;
using System.Collections;

public class uLobbyToRace : MainUIBase {
	public enum eTYPE
	{
		Base,
		Multi,
		Max,
	}

	#region Field
	/// <summary>
	/// Public and static, so the current load's settings can be read from elsewhere; each OnOpen
	/// replaces it.
	/// </summary>
	public static LobbyToRaceValue value_ = null;

	//loading type
	public GameObject[] goLoadingType = new GameObject[2];
	[SerializeField]
	AudioClip acBGM;
	[SerializeField]
	uLoadingBG loadingBG_;
	[SerializeField]
	uToolTip tooltip_;//tool tip class
	[SerializeField]
	uLoadingBar bar_;//loading bar class
	#endregion


	public override eMainUI GetUIType() {
		return eMainUI.MU_LOBBY_TO_RACE;
	}


	public override IEnumerator OnOpen(UIValueBase _value) {
		//new value
		value_ = (LobbyToRaceValue)_value;

		//loading type
		for (int i = 0; i < goLoadingType.Length; ++i) {
			// Only the slot whose index equals LoadingType is active: Base (0) shows slot 0 and
			// Multi (1) shows slot 1, while Max (2) matches no slot and hides both.
			if (i.Equals((int)value_.LoadingType))
				goLoadingType[i].SetActive(true);
			else
				goLoadingType[i].SetActive(false);
		}
		//init
		bar_.Init(eLoadingBarType.LOAD);
		//init tool tip
		tooltip_.PlayToolTip();


		//start loading
		StartCoroutine(Init_Coroutine());
		yield return null;
	}


	IEnumerator Init_Coroutine() {
        int trackId_ = value_.trackID_;
        RV3_TrackTable trackTable = DataManager.GetRV3_TrackTable(trackId_);

		if (null != acBGM) {
			SoundMgr.Instance.SetBgm(acBGM);
			// Cleared after the first play, so later openings of this screen skip starting this
			// clip again.
			acBGM = null;
			SoundMgr.Instance.PlayBgm();
		}

		bar_.SetPercent(0.05f);
		yield return new WaitForSeconds(0.1f);
		LobbyManager.Instance.SetActiveLobbyObj(false);
		yield return new WaitForSeconds(0.1f);
		//Init GlobalWeight Real Table
		Revolt3.Constants.GlobalWeight_REAL.Init();

		GameManager.SetRaceTable();

		Revolt3.Effect.SkidMarkMgr.Instance.Init();

		GameManager.Instance.SetCurrentStageTable(DataManager.GetRV3_CampaignModeTable(value_.stageID_));

		GameManager.Instance.TutorialRace = false;
		GameManager.Instance.CurrentGameMode = value_.GameMode_;
		GameManager.Instance.CurrentRaceMode = value_.raceMode_;


		eMapNameType l_MapType = trackTable.MapName;

		// The light is found by name, built from LT_ and the map name, so every map needs a
		// matching eLightType value or Enum.Parse throws and loading stops.
		eLightType lightType = (eLightType)System.Enum.Parse(typeof(eLightType), Values.MakeString("LT_", trackTable.MapName.ToString()));
		LightManager.Intance.ChangeLight(lightType);

		bar_.SetPercent(0.15f);
		yield return new WaitForSeconds(0.1f);
		//load map(terrain)
		bar_.SetPercent(0.5f);

		yield return StartCoroutine(MapManager.Instance.LoadTerrain(trackId_, value_.raceMode_, value_.GameMode_, value_.stageID_));
		yield return new WaitForEndOfFrame();
		bar_.SetPercent(0.9f);
		//load car(human character car and npc cars)

		switch (value_.GameMode_) {
			// These single-player modes load cars for the current stage; MULTIPLAY and WGP use
			// their own loaders, and any other mode loads no cars.
			case eGameMode.CAMPAIGN:
			case eGameMode.LIMIT:
            case eGameMode.TRIAL:
				yield return StartCoroutine(CarManager.Instance.LoadCar(value_.raceMode_, GameManager.Instance.CurrentStageID));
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
		bar_.SetPercent(0.95f);
		yield return new WaitForEndOfFrame();
		string l_BGMName = "BGM_Normal";

		// Outside campaign, or on a campaign boss stage, Random.Range(0, 3) returns 0, 1 or 2, so
		// each of the three tracks has a one-in-three chance; regular campaign stages choose by
		// map instead.
		if (value_.GameMode_ != eGameMode.CAMPAIGN || 
			GameManager.Instance.CurrentStageTable.StageType == eStageType.Boss) {
			switch(Random.Range(0, 3)) {
				case 0: l_BGMName = "BGM_Normal"; break;
				case 1: l_BGMName = "BGM_Boss"; break;
				default: l_BGMName = "InGame"; break;						
			}

		} else {
			switch (l_MapType) {
				case eMapNameType.TownAlley:
				case eMapNameType.TownAlleySunset:
				case eMapNameType.Mart:
				case eMapNameType.Mountain:
					l_BGMName = "BGM_Boss";
					break;

				default: 
					l_BGMName = "BGM_Normal";
					break;

			}

		}

		SoundMgr.Instance.SetBgm(ResourceManager.Instance.LoadBGM(l_BGMName));

		bar_.SetPercent(0.97f);
		yield return new WaitForEndOfFrame();
		bar_.SetPercent(1);
		yield return new WaitForEndOfFrame();

		while (UIManager.Instance.IsMainUILock)
		{
			yield return new WaitForFixedUpdate();
		}

		BundleMgr.UnloadAssetBundleAll();

		yield return new WaitForSeconds(0.1f);

		// WGP and TRIAL, or a map without a camera shape, go straight to the stage UI; otherwise
		// the camera-scene UI opens first.
		if (MapManager.Instance.GetCamShape == null ||
            GameManager.Instance.CurrentGameMode == eGameMode.WGP ||
            GameManager.Instance.CurrentGameMode == eGameMode.TRIAL)
        {
			UIManager.Instance.OpenMainUI(eMainUI.MU_STAGE, null);
		}
		else
		{
			UIManager.Instance.OpenMainUI(eMainUI.MU_CAMERA_SCENE);
		}
	}
}

public class LobbyToRaceValue : UISystem.UIValueBase {

	public ePlayType raceMode_;
	public eGameMode GameMode_;
    public uLobbyToRace.eTYPE LoadingType;

    public int stageID_ = 0;
    /// <summary>
    /// Defaults to -1 until the caller sets a track; Init_Coroutine reads it to look up the track
    /// table.
    /// </summary>
    public int trackID_ = -1;
}
