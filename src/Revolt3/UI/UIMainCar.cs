using System.Collections;
using UnityEngine;
using Revolt3.Car;

namespace Revolt3.UI
{
	/// <summary>
	/// The player's car in the 3D view behind the lobby screens (the UI3DMainCar bundle LobbyManager loads):
	/// it holds the selected car, places it and the camera for each screen, and shows decals, paints and part animations.
	/// </summary>
	public class UIMainCar : MonoBehaviour
	{
		public static UIMainCar Ins;

		#region Fields
		public Camera CaptureCam;
		public Transform CarPos;
		public Transform CamPos;				// the camera's pivot by the car, turned by MySpinMouse
		public Transform CarCam;				// the camera, a child of CamPos

		public Vector3 lobbyCarPos_ = Vector3.zero;
		public Vector3 menuCarPos_ = new Vector3(-1.2f, 0f, 0f);		// upgrade and customize: the car left of the menus
		public Vector3 upgradeAniCarPos_ = Vector3.zero;				// the parts' step-up animation
		public Vector3 camViewPos_ = new Vector3(0.5f, 0.9f, -8f);
		public Vector3 camNearPos_ = new Vector3(0f, 1.5f, -4f);		// close on the frame for the step-up animation
		public float tireAniTime_ = 1f;

		[HideInInspector] public CarController MyCar;
		#endregion

		#region Unity
		void Awake()
		{
			Ins = this;

			float l_scale = Values.GetUIHeight() / 720.0f;
			CarCam.GetComponent<Camera>().fieldOfView = (34f * l_scale);
			CarCam.localPosition = camViewPos_;
		}

		void OnDestroy()
		{
			if (Ins == this)
			{
				Ins = null;
			}
		}
		#endregion

		#region Car
		/// <summary>Loads the body of the selected car and puts it in the view.</summary>
		public GameObject LoadCarResource()
		{
			ReleaseCarBody();

			CarTableData _table = GameManager.Instance.UserData.SelectedCarTableData;
			GameObject _car = ResourceManager.Instance.GetCarBody(_table.DecalGroupTable.Prefab);
			if (_car != null)
			{
				SetMyCar(_car);
			}
			return _car;
		}

		/// <summary>Sets up a loaded car body as the selected car, standing on CarPos.</summary>
		public void SetMyCar(GameObject _car)
		{
			MyCar = _car.GetComponent<CarController>();

			MyCar.SetScript(CarInfo.Control.LocalPlayer);
			MyCar.SetData(GameManager.Instance.UserData.SelectedCarTableData);

			MyCar.m_Tr.parent = CarPos;
			MyCar.m_Tr.localPosition = Values.vector3Zero_;
			MyCar.m_Tr.localRotation = Quaternion.AngleAxis(90, Vector3.up);
			MyCar.m_Tr.localScale = Values.vector3One_;

			MyCar.InitLobby();

			if (QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_USE_CAR_HIGHSHADER))
			{
				CarManager.Instance.ApplyLowShader(_car);
			}
		}

		/// <summary>Replaces the car in the view with the newly selected one.</summary>
		public void ChangeCar(DelegateDefault _callback)
		{
			StartCoroutine(CorChangeCar(_callback));
		}

		IEnumerator CorChangeCar(DelegateDefault _callback)
		{
			ReleaseCarBody();

			GameObject _car = null;
			string _name = GameManager.Instance.UserData.SelectedCarTableData.DecalGroupTable.Prefab;
			yield return StartCoroutine(ResourceManager.Instance.LoadCarBodyAsync(_name, (l_goCar) => { _car = l_goCar; }));

			if (_car != null)
			{
				SetMyCar(_car);
			}

			if (LobbyManager.Instance != null)
			{
				LobbyManager.Instance.SetCarInfo();
			}

			if (_callback != null)
			{
				_callback();
			}
		}

		/// <summary>Takes the stats of the selected car again (after an upgrade) and rebuilds its parts.</summary>
		public void UpdateCarTableData()
		{
			if (MyCar == null)
			{
				return;
			}

			MyCar.CarDataTable = GameManager.Instance.UserData.SelectedCarTableData;
			MyCar.ModelFrame.ChangeJointTable(MyCar);
		}

		public void ReleaseCarBody()
		{
			if (MyCar != null)
			{
				ResourceManager.Instance.ReleaseCarBody(MyCar.gameObject);
				MyCar = null;
			}
		}

		public void SetActiveMyCar(bool _active)
		{
			if (MyCar != null)
			{
				MyCar.gameObject.SetActive(_active);
			}
		}

		/// <summary>Lifts the body off (hides it) to show the frame and parts, or puts it back.</summary>
		public void OpenCarBody(bool _open)
		{
			if (MyCar != null && MyCar.ModelBody != null)
			{
				MyCar.ModelBody.SetSetActive(!_open);
			}
		}

		/// <summary>Saves a picture of the car from the capture camera, with or without the lobby floor.</summary>
		public void CaptureMyCar(bool _withFloor)
		{
			if (!_withFloor && LobbyManager.Instance != null)
			{
				LobbyManager.Instance.SetActiveFloorObj(false);
			}

			Texture2D capturedTexture = Constants.GetCaptureTexture(CaptureCam, Screen.width, Screen.height);

			string DirPath = Values.MakeString(new string[]{Application.persistentDataPath, "/CaptureTest/", GameManager.Instance.UserData.UUID.ToString(), "/"});
			if (!System.IO.Directory.Exists(DirPath)) System.IO.Directory.CreateDirectory(DirPath);
			DirPath = Values.MakeString(new string[]{DirPath, "Capture.png"});
			Constants.TextureToFile(capturedTexture, DirPath);
			Destroy(capturedTexture);

			if (!_withFloor && LobbyManager.Instance != null)
			{
				LobbyManager.Instance.SetActiveFloorObj(true);
			}
		}
		#endregion

		#region Position
		/// <summary>Places the car for a screen (left of the menus in the upgrade and customize screens) and turns the view back.</summary>
		public void SetCarPos(eMainUI _ui)
		{
			CarPos.localPosition = (_ui == eMainUI.MU_UPGRADE || _ui == eMainUI.MU_CUSTOMIZE) ? menuCarPos_ : lobbyCarPos_;
			CamPos.localRotation = Values.rotateZero_;
		}

		public void SetCarPos_UpgradeAni()
		{
			CarPos.localPosition = upgradeAniCarPos_;
			CamPos.localRotation = Values.rotateZero_;
		}

		/// <summary>Brings the camera close to the car (the step-up animation) or back to its view.</summary>
		public void SetCarCamView(bool _near)
		{
			CarCam.localPosition = _near ? camNearPos_ : camViewPos_;
		}
		#endregion

		#region Customize
		public void SetBodyDecal(int _slot)
		{
			MyCar.ModelBody.SetBodyDecal(_slot);
		}

		public void SetBodyPaint(int[] _paintInfo)
		{
			MyCar.ModelBody.SetBodyPaint(_paintInfo);
		}

		public void SetBodyPaint(int _partsNumber, int _paintInfo)
		{
			MyCar.ModelBody.SetBodyPaint(_partsNumber, _paintInfo);
		}

		public void SetBodyPaintPreview(int _partsNumber)
		{
			MyCar.ModelBody.SetBodyPaintPreview(_partsNumber);
		}
		#endregion

		#region Animation
		public void PlayAni_Operation(DelegateDefault _callback)
		{
			MyCar.ModelFrame.PlayAni_Operation(_callback);
		}

		public void PlayAni_Control(DelegateDefault _callback)
		{
			MyCar.ModelFrame.PlayAni_Control(_callback);
		}

		/// <summary>Turns the wheels once round.</summary>
		public void PlayAni_Tire(DelegateDefault _callback)
		{
			StartCoroutine(CorPlayAni_Tire(_callback));
		}

		IEnumerator CorPlayAni_Tire(DelegateDefault _callback)
		{
			Transform[] _wheels = MyCar.ModelWheels.WheelObj;
			Quaternion[] _start = new Quaternion[_wheels.Length];
			for (int i = 0; i < _wheels.Length; ++i)
			{
				_start[i] = _wheels[i].localRotation;
			}

			for (float _time = 0f; _time < tireAniTime_; _time += Time.deltaTime)
			{
				float _angle = 360f * _time / tireAniTime_;
				for (int i = 0; i < _wheels.Length; ++i)
				{
					_wheels[i].localRotation = _start[i] * Quaternion.AngleAxis(_angle, Vector3.right);
				}
				yield return null;
			}

			for (int i = 0; i < _wheels.Length; ++i)
			{
				_wheels[i].localRotation = _start[i];
			}

			if (_callback != null)
			{
				_callback();
			}
		}
		#endregion
	}
}
