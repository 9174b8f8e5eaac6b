/*
 * Builds and tears down the lobby's 3D scene and wires the out-of-game UI to it, through one
 * static instance set in Awake. The LoadObject coroutine creates the car stage and floor from
 * asset bundles once each, moves an optional loading bar, then loads or reattaches the player car
 * and runs a callback. OutGameUISetting runs after that load: it finds the bars, car info and
 * orbit camera in the scene, turns on the floor's controller child and refreshes the widgets.
 * ReleaseLobbyObject destroys the loaded objects and clears their fields so the next LoadObject
 * builds them again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using System;
using Revolt3;
using static Revolt3.Constants;
using Revolt3.Car;
using Revolt3.UI;
using MyData;
using MyData.Data;
using UISystem;
using UISystem.Lobby;
using UISystem.Option;
using UISystem.Upgrade;
using UISystem.Mail;

public class LobbyManager : MonoBehaviour
{
	/// <summary>
	/// Unity's overloaded == treats a destroyed component or object as null, so these getters
	/// return a plain null once the scene widget is gone, and callers only need a null check.
	/// </summary>
	public uTopBar TopBar
	{
		get { return (topBar_ == null || topBar_.gameObject == null) ? null : topBar_; }
		set { topBar_ = value; }
	}
	public uBottomBar BottomBar
	{
		get { return (bottomBar_ == null || bottomBar_.gameObject == null) ? null : bottomBar_; }
		set { bottomBar_ = value; }
	}
	public uCarInfo CarInfo
	{
		get { return (carInfo_ == null || carInfo_.gameObject == null) ? null : carInfo_; }
		set { carInfo_ = value; }
	}
	public MySpinMouse SpinMouse
	{
		get { return (spinMouse_ == null || spinMouse_.gameObject == null) ? null : spinMouse_; }
		set { spinMouse_ = value; }
	}
	public static LobbyManager Instance
	{
		get { return instance_; }
	}

	/// <summary>
	/// Set in Awake, so the most recently awakened LobbyManager is the one returned.
	/// </summary>
	static LobbyManager instance_ = null;

	uTopBar topBar_;
	uBottomBar bottomBar_;
	uCarInfo carInfo_;
	MySpinMouse spinMouse_;

	GameObject ui3dMainCarObj_;
	GameObject playerCar_;
	GameObject floorObj_;
	GameObject floorRcController_;

	void Awake()
	{
		instance_ = this;
	}

	/// <summary>
	/// The bar goes to 0.5, 0.7 and then 0.85 as each stage starts; a null bar skips the bar
	/// updates and their frame waits.
	/// </summary>
	public IEnumerator LoadObject(uLoadingBar _bar, DelegateDefault _callback)
	{
		// The stage is kept between calls, so a second call skips straight to the floor and car
		// steps.
		if(ui3dMainCarObj_ == null)
		{
			if(_bar != null)
			{
				_bar.SetPercent(0.5f);
				yield return new WaitForEndOfFrame();
			}

			ui3dMainCarObj_ = BundleMgr.Ins.LoadAsset(ResourcePath.UI3DMainCar, typeof(GameObject)) as GameObject;
            ui3dMainCarObj_ = (GameObject)Instantiate(ui3dMainCarObj_);
            ui3dMainCarObj_.transform.parent = transform;
            ui3dMainCarObj_.transform.position = Values.vector3Zero_;

            BundleMgr.UnloadAssetBundle(ResourcePath.UI3DMainCar, false);

            yield return new WaitForSeconds(0.1f);
		}

		if(floorObj_ == null)
		{
			if(_bar != null)
			{
				_bar.SetPercent(0.7f);
				yield return new WaitForEndOfFrame();
			}

			GameObject _tempObj = BundleMgr.Ins.LoadAsset(ResourcePath.LobbyBG, typeof(GameObject)) as GameObject;
			floorObj_ = (GameObject)Instantiate(_tempObj);
			// The floor is parented under the stage, so this step needs the stage from above, and
			// SetActiveLobbyObj(false) hides the floor too.
			floorObj_.transform.parent = ui3dMainCarObj_.transform;
			floorObj_.transform.localPosition = Values.vector3Zero_;

			BundleMgr.UnloadAssetBundle(ResourcePath.LobbyBG, false);

			yield return new WaitForSeconds(0.1f);
		}

		if(_bar != null)
		{
			_bar.SetPercent(0.85f);
			yield return new WaitForEndOfFrame();
		}

		// The first call loads the car; after that, the kept car is handed back to UIMainCar,
		// unless ReleasePlayerCar has cleared it.
		if(playerCar_ == null)
		{
			playerCar_ = UIMainCar.Ins.LoadCarResource();
		}
		else
		{
			UIMainCar.Ins.SetMyCar(playerCar_);
		}

		if(floorObj_ != null && true == QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_USE_CAR_HIGHSHADER))
		{
			CarManager.Instance.ApplyLowShader(floorObj_);
		}

		yield return new WaitForEndOfFrame();

		// Physics is turned back on for the car only after a frame has passed since it was loaded
		// or reattached.
		UIMainCar.Ins.MyCar.rigidbody.isKinematic = false;

		if(_callback != null)
		{
			_callback();
		}
	}

	public IEnumerator LoadShowroomCar(CarTableData _table)
	{
        UnityEngine.Object ObjRes = null;
        // First tries the cache filled by the async load, and falls back to a synchronous load.
        // The instance is not stored in a field, so ReleaseLobbyObject does not destroy it.
        yield return StartCoroutine(ResourceManager.Instance.LoadResAsync(ResourcePath.UI3DShowroomCar));

        ObjRes = ResourceManager.Instance.GetRes(ResourcePath.UI3DShowroomCar);
        if (ObjRes == null)
        {
            ObjRes = ResourceManager.Instance.LoadRes(ResourcePath.UI3DShowroomCar);
        }

        if (ObjRes != null)
        {
            GameObject _showroomCar = ObjRes as GameObject;
            _showroomCar = (GameObject)Instantiate(_showroomCar);
            _showroomCar.transform.parent = transform;
            _showroomCar.transform.position = Values.vector3Zero_;
        }
		yield return new WaitForEndOfFrame();
	}

	/// <summary>
	/// 새로 획득한 차량이 있는지 확인후 연출을 호출합니다.
	/// 미션이나 다른 연출이 진행중이면 리턴값은 false 입니다.
	/// </summary>
	/// <returns>newCar연출이 호출되면 true, 연출을 실행할수 없는 상황이면 false</returns>
	public bool GetNewCar()
	{
		if(GameManager.Instance.UserData.fullKitList_.Count < 1 ||
			GameManager.Instance.IsAutoNewCarOff == true ||
            UIManager.Instance.IsMainUILockWithSubUI == true)
		{
			return false;
		}

        if (UIManager.Instance.GetCurMainUIType() == eMainUI.MU_LOBBY_TO_RACE)
		{
			return false;
		}

        // Only the first entry of fullKitList_ is handled per call. Its joint ID is read now, so
        // the callback uses this value even if the list changes before the reply.
        int _newCarJointID = GameManager.Instance.UserData.fullKitList_[0].CarJointID;

        NetworkManager.Instance.GetNewCar(GameManager.Instance.UserData.fullKitList_[0].BodyTable.ID, () =>
        {
            NewCarValue _value = new NewCarValue(true, _newCarJointID, null);
            UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_NEWCAR, _value);
        });

		// True means the request was sent; the new-car scene opens only when the network callback
		// runs.
		return true;
	}

	public void OutGameUISetting()
	{
        // Does nothing during a race, so the lobby widgets are not searched for or changed then.
        if (GameManager.Instance.CurrentRaceMode != eRACEMODE.NONE)
		{
			return;
		}

        TopBar = FindObjectOfType<uTopBar>();
        BottomBar = FindObjectOfType<uBottomBar>();
        CarInfo = FindObjectOfType<uCarInfo>();
        SpinMouse = FindObjectOfType<MySpinMouse>();
        SetFloorObj();
		SetTopBar_Lobby();
		SetCarInfo();

		if(UIMainCar.Ins != null)
		{
            UIMainCar.Ins.SetCarPos(UIManager.Instance.GetCurMainUIType());

			if(SpinMouse != null)
			{
				SpinMouse.SetTarget(UIMainCar.Ins.CamPos, true);
				// Keeps the camera's X rotation between 2 and 90 degrees around the car.
				SpinMouse.SetLimitX(true, 2f, 90f);
			}
		}

		LightManager.Intance.ChangeLight(eLightType.LT_LOBBY);
		// Waits 0.25 seconds before resetting the tweens, so the widgets set up above are in place
		// first.
		Invoke("ResetUpdateIcon", 0.25f);
	}

	void ResetUpdateIcon() // 업데이트 반짝이기 초기화(배터리리필, 미션완료)
	{
		MyTweenAlpha.TotalReset();
	}

	public void ShowroomUISetting()
	{
        SpinMouse = FindObjectOfType<MySpinMouse>();

		if(uShowroomCar.Instance != null && SpinMouse != null)
		{
			if (uShowroomCar.Instance != null)
			{
				// Points the orbit camera at the showroom car and uses the same 2 to 90 degree X
				// limit as the lobby.
				SpinMouse.SetTarget(uShowroomCar.Instance.CamPos, true);
			}
			else if(UIMainCar.Ins != null)
			{
				SpinMouse.SetTarget(UIMainCar.Ins.CamPos, true);
			}

			SpinMouse.SetLimitX(true, 2f, 90f);
		}

		LightManager.Intance.ChangeLight(eLightType.LT_LOBBY);
	}


	public void UpdateTopBarAD()
	{
		if(TopBar != null)
		{
			TopBar.freeWatch_.SetFreeCoinReward();
			TopBar.freeWatch_.SetFreeGemReward();
			TopBar.freeWatch_.SetSpecialReward();
		}
	}

	public void SetCloseTopBar_AD()
	{
		if(TopBar != null && TopBar.freeWatch_.IsMenuOpen == true)
		{
			TopBar.freeWatch_.OnClick_MenuButton();
		}
	}

	void SetTopBar_Lobby()
	{
		if(TopBar != null)
		{
			UpdateTopBarAD();

			TopBar.ticketSet_.SetActiveSmallObj(new eTicketType[] {eTicketType.Battery, eTicketType.Ticket, eTicketType.Token});
			TopBar.SetNewMission();
			TopBar.SetNewMail();
		}
	}

	void SetFloorObj()
	{
		if(floorRcController_ == null)
        {
            // floorObj_ must already exist, so LoadObject has to finish before this runs.
            floorRcController_ = floorObj_.transform.FindChild("RC_Controller_01").gameObject;
		}

		if(floorRcController_ != null)
		{
			floorRcController_.SetActive(true);
		}
	}

	public void ReleasePlayerCar()
	{
		UIMainCar.Ins.ReleaseCarBody();
		// Clearing the field makes the next LoadObject load a new car rather than reattach this
		// one.
		playerCar_ = null;
	}

	public void SetCarInfo()
	{
		if(CarInfo != null)
		{
			CarInfo.Init();
		}

		// Upgrade details are refreshed only while the upgrade screen is the current main UI.
		if(UIManager.Instance.GetCurMainUIType() == eMainUI.MU_UPGRADE)
		{
			uUpgrade.SetUpgradeInfo();
		}

		if(BottomBar != null)
		{
			BottomBar.Init();
		}
	}

	public void SetNewMissionIcon()
	{
		if(TopBar == null)
		{
			return;
		}
		
		TopBar.SetNewMission();
	}

	public void SetNewMail()
	{
		if(TopBar == null)
		{
			return;
		}
		
		TopBar.SetNewMail();
	}

	public void SetActiveFloorObj(bool _active)
	{
		if(floorObj_ != null)
		{
			floorObj_.SetActive(_active);
		}
	}

	public void SetActiveLobbyObj(bool _active)
	{
		if(ui3dMainCarObj_ != null)
		{
			ui3dMainCarObj_.SetActive(_active);
		}
	}

	public void ReleaseLobbyObject()
	{
		// If UIMainCar is gone, nothing is destroyed and the fields are kept.
		if(UIMainCar.Ins == null)
		{
			return;
		}

		UIMainCar.Ins.ReleaseCarBody();

		GameObject.DestroyImmediate(ui3dMainCarObj_);
		GameObject.DestroyImmediate(playerCar_);
		GameObject.DestroyImmediate(floorObj_);
		GameObject.DestroyImmediate(floorRcController_);

		// Nulling the fields makes the next LoadObject rebuild the stage, floor and car.
		ui3dMainCarObj_ = null;
		playerCar_ = null;
		floorObj_ = null;
		floorRcController_ = null;
	}
}
