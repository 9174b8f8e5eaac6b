/*
 * Keeps one camera object per eCameraType, loaded on first use and parented here, and switches
 * which one is active, while cpb_ tracks the active CameraPlatformBase that the getters, the nitro
 * flag and Init forward to. Each switch moves the sound listener, places non-spline cameras on the
 * local player's start line aimed at the local car, and tells the stage UI whether the
 * first-person camera is on. ChangeRaceCamera cycles through the far, close and first-person
 * cameras and saves the choice.
 */
using UnityEngine;
using Revolt3;
using System.Collections.Generic;

public class CameraManager : MonoBehaviour {

	private eCameraType													curCamera_;
	private GameObject 													curCameraObj_;
	private CameraPlatformBase											cpb_;
	/// <summary>
	/// Loaded cameras stay cached and are only deactivated, never destroyed, when another type is
	/// chosen.
	/// </summary>
	private Dictionary<eCameraType, GameObject>							cameraDic_ = new Dictionary<eCameraType, GameObject>();

	private static CameraManager instance_ = null;
	public static CameraManager Instance
	{
		get { return instance_; }
	}

	void Awake()
	{
		instance_ = this;
	}

	public eCameraType CurCameraType
	{
		get { return curCamera_; }

	}

	public Camera GetCurrentCamera()
	{
		if(cpb_ == null)
			return null;

		return cpb_.GetCamera();
	}

	public Vector3 GetCurCameraPos()
	{
		if(cpb_ == null)
			return Vector3.zero;

		return cpb_.GetCameraTrans().position;
	}

	public void ChangeCamera(eCameraType _type)
	{
		// Choosing the current type again only reactivates its object and rereads its platform,
		// without calling Release.
		if(curCamera_.Equals(_type) && curCameraObj_ != null)
		{
			curCameraObj_.SetActive(true);
			cpb_ = curCameraObj_.GetComponent<CameraPlatformBase>();	
			SoundMgr.Instance.MoveListener(cpb_.GetCameraTrans());
		}
		else
		{
			switch(_type)
			{	
			// The lobby uses no scene camera: every cached camera is turned off, the platform is
			// released and cpb_ is cleared, so the start-line setup below is skipped.
			case eCameraType.CT_LOBBY:
				SoundMgr.Instance.MoveListener(UISystem.UIManager.Instance.GetMainUIRoot());
				foreach(KeyValuePair<eCameraType, GameObject> each in cameraDic_)
				{
					each.Value.SetActive(false);
				}

				curCameraObj_ = null;

				if (cpb_ != null)
				{
					cpb_.Release();
				}
				cpb_ = null;
				break;
			default:
				SoundMgr.Instance.MoveListener(UISystem.UIManager.Instance.GetMainUIRoot());
				if(!cameraDic_.ContainsKey(_type))
				{
					GameObject newObj = ResourceManager.Instance.LoadCamera(_type);
					newObj.transform.parent = this.transform;

					cameraDic_.Add(_type, newObj);
				}

				// The previous platform is released before the new camera becomes active.
				if (cpb_ != null)
				{
					cpb_.Release();
				}

				foreach(KeyValuePair<eCameraType, GameObject> each in cameraDic_)
				{
					each.Value.SetActive((each.Key == _type));
				}	

				curCameraObj_ = cameraDic_[_type];
				cpb_ = curCameraObj_.GetComponent<CameraPlatformBase>();	
				SoundMgr.Instance.MoveListener(cpb_.GetCameraTrans());
				break;
			}
		}

		curCamera_ = _type;

		// Spline cameras skip the start-line placement because CameraSceneBegin drives them; other
		// types need MapManager and the local car to be ready.
		if (cpb_ != null)
		{
			switch(_type)
			{
				case eCameraType.CT_RACE_SPLINE:
					break;
				default:
				{
					int localPlayerStartLine = MapManager.Instance.LocalPlayerStartLine;
					Transform trans = MapManager.Instance.GetStartLineTrans(localPlayerStartLine);
					cpb_.InitPosition(trans.position, trans.InverseTransformDirection(trans.forward));
					cpb_.SetTarget(CarManager.Instance.GetLocalPlayerCarController().transform);
					break;
				}
			}
		}
		SetRaceUIChange();			
	}

	/// <summary>
	/// Assumes the active platform is a CameraPlatformSpline; the cast throws otherwise.
	/// </summary>
	public System.Collections.IEnumerator CameraSceneBegin(MegaShapeArc ms)
	{
		if (cpb_ != null)
		{
			yield return StartCoroutine(((CameraPlatformSpline)cpb_).BeginCameraMove(ms));
		}
	}

	public void CameraSceneEnd()
	{
		if (cpb_ != null)
		{
			((CameraPlatformSpline)cpb_).EndCameraMove();
		}
	}

	public void SetRaceUIChange()
	{
		if(UISystem.uStage.UI != null)
			UISystem.uStage.UI.SetRaceUIChange(curCamera_ == eCameraType.CT_RACE_FPS);
	}

	public void ChangeRaceCamera()
	{
		switch(curCamera_)
		{
		case eCameraType.CT_RACE_FAR:
			ChangeCamera(eCameraType.CT_RACE_CLOSE);
			break;

		case eCameraType.CT_RACE_CLOSE:
			ChangeCamera(eCameraType.CT_RACE_FPS);
			break;

		case eCameraType.CT_RACE_FPS:
			ChangeCamera(eCameraType.CT_RACE_FAR);
			break;
		}
		// Saves the camera type as its integer value; a type outside the three race cameras is
		// left unchanged but still saved.
		PlayerPrefs.SetInt(Constants.PlayerPrefs.InGameCamera, (int)curCamera_);
		Init();
	}

	public void SetUseNitro(bool _bool)
	{
		if(cpb_ == null)
			return;

		cpb_.UseNitro = _bool;
	}

	public void Init()
	{
		if(cpb_ == null)
			return;

		cpb_.InitPosition();
		cpb_.InitRotation();
	}
}
