/*
 * Showroom controller for the player's car, published in the static Instance while alive. A caller
 * first loads the body with LoadCarResource or the async CorLoadCarResource; both release any
 * previous body and store carObj_. The caller then runs the SetMyCar coroutine to attach, place
 * and configure the body. PlayAni_AssembleCar plays the assembly animation with sound, a pause,
 * particles and lights, then calls back. CaptureMyCar renders CaptureCam to a PNG in persistent
 * storage.
 */
using System.Collections;
using UnityEngine;
using Revolt3.Car;

namespace Revolt3.UI
{
	public class uShowroomCar : MonoBehaviour
	{
		/// <summary>
		/// Full state path whose hash is compared with fullPathHash to detect when the assembly
		/// state starts and ends.
		/// </summary>
		const string MyCarAnimationClipHashString = "Base Layer.Car_Body";

		public static uShowroomCar Instance;
		public Camera CaptureCam;

		GameObject carObj_;
		Animator animator_;
		CarTableData carTable_;
		
		public Transform CarPos;
		public Transform CamPos;
		public Transform CarCam;
		public ParticleSystem m_CompleteAssemEft;

		[HideInInspector]	public CarController MyCar;
		
		Vector3 showroomPos_ = new Vector3(0.5f, 0.9f, -8f);


		void OnDestroy()
		{
			Instance = null;
		}

		void Awake()
		{
			Instance = this;

			// The field of view scales with UI height relative to 720, so at a height of 1080 it
			// becomes 34 × 1.5 = 51 degrees.
			float l_scale = Values.GetUIHeight() / 720.0f;
			CarCam.GetComponent<Camera>().fieldOfView = (34f * l_scale);

			if(m_CompleteAssemEft != null)
			{
				m_CompleteAssemEft.Stop();
			}
		}
		
		public void ReleaseCarBody()
		{
			if(MyCar != null) 
			{
				ResourceManager.Instance.ReleaseCarBody(MyCar.gameObject);
				MyCar = null;
			}
			// Returns the body to ResourceManager and then destroys this whole showroom object;
			// OnDestroy then clears Instance.
			Destroy(gameObject);
		}

		/// <summary>
		/// Requires carObj_ from one of the load methods. Controller setup and SetData happen
		/// before the end-of-frame wait, and reparenting and placement happen after it.
		/// </summary>
		public IEnumerator SetMyCar()
		{	
			MyCar = carObj_.GetComponent<CarController>();
			animator_ = MyCar.GetComponent<Animator>();
			
			Aerial l_Aerial = carObj_.GetComponentInChildren<Aerial>();
			if(l_Aerial != null)
			{
				l_Aerial.enabled = false;
			}
			
			MyCar.SetScript(CarInfo.Control.LocalPlayer);
			MyCar.SetData(carTable_);
			yield return new WaitForEndOfFrame();
			
			MyCar.m_Tr.parent = CarPos;
			MyCar.m_Tr.localPosition = Values.vector3Zero_;
			MyCar.m_Tr.localScale = Values.vector3One_;
			// The car sits at the CarPos origin with unit scale, turned 90 degrees about the Y
			// axis.
			MyCar.m_Tr.localRotation = Quaternion.AngleAxis(90, Vector3.up);
			CarPos.localPosition = Values.vector3Zero_;
			
			MyCar.InitLobby(true);
			MyCar.ModelFrame.SetActive_Animator(true);
			
			Transform _trCaptureCam = CaptureCam.transform;
			// The capture camera's position and rotation come from per-body table values.
			_trCaptureCam.localPosition = new Vector3(MyCar.BodyTable.ScrPosX,	MyCar.BodyTable.ScrPosY,	MyCar.BodyTable.ScrPosZ);
			_trCaptureCam.localEulerAngles = new Vector3(MyCar.BodyTable.ScrRotX, MyCar.BodyTable.ScrRotY, MyCar.BodyTable.ScrRotZ);
			
			CarCam.localPosition = showroomPos_;
			MyCar.SetCarLight(false);

			// When the low-quality option is set, the body is switched to the low shader.
			if(QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_USE_CAR_HIGHSHADER))
			{
				CarManager.Instance.ApplyLowShader(carObj_);
			}
		}

		public void PlayAni_AssembleCar(DelegateDefault _callback)
		{
			StartCoroutine(CorPlayAnimation(_callback));
		}

		/// <summary>
		/// Starts the assembly state, waits until the animator reports it, and lets it run 0.05 s.
		/// It then freezes the animation for 0.9 s by disabling the animator and resumes with the
		/// frame's control and operation animations. After the state ends, it plays the effect and,
		/// 0.1 s later, turns on the lights and invokes the callback.
		/// </summary>
		IEnumerator CorPlayAnimation(DelegateDefault _callback)
		{
			animator_.enabled = true;
			int _hash = Animator.StringToHash(MyCarAnimationClipHashString);
			animator_.Play(_hash);
			PlayUpgradeSound();

			// Play is applied on a later animator evaluation, so this polls each physics step
			// until the new state is current.
			while(animator_.GetCurrentAnimatorStateInfo(0).fullPathHash != _hash)
			{
				yield return new WaitForFixedUpdate();
			}

			yield return new WaitForSeconds(0.05f);

			animator_.enabled = false;

			yield return new WaitForSeconds(0.9f);
			animator_.enabled = true;

			MyCar.ModelFrame.PlayAni_Control(null);
			MyCar.ModelFrame.PlayAni_Operation(null);

			// Waits for the animator to leave the assembly state. If it never leaves, the
			// particles, lights and callback never run.
			while(animator_.GetCurrentAnimatorStateInfo(0).fullPathHash == _hash)
			{
				yield return new WaitForFixedUpdate();
			}
			
			if(m_CompleteAssemEft != null)
			{
				m_CompleteAssemEft.Play();
			}
			yield return new WaitForSeconds(0.1f);
			
			MyCar.SetCarLight(true);
			if(_callback != null) _callback();
		}

		void PlayUpgradeSound()
		{
			SoundMgr.PlayUISound(SoundMgr.eUISound.Upgrade);
		}


		public void LoadCarResource(CarTableData _table, DelegateDefault _callback)
		{
			carTable_ = _table;
			
			if(MyCar != null)
			{
				ResourceManager.Instance.ReleaseCarBody(MyCar.gameObject);
				MyCar = null;
			}

			string BodyPrefabName = carTable_.DecalGroupTable.Prefab;
			carObj_ = ResourceManager.Instance.GetCarBody(BodyPrefabName);
			
			// The callback runs synchronously right after GetCarBody; the body is still
			// unconfigured until SetMyCar runs.
			_callback();
		}
		
		public IEnumerator CorLoadCarResource(CarTableData _table)
		{
			carTable_ = _table;
			
			if(MyCar != null)
			{
				ResourceManager.Instance.ReleaseCarBody(MyCar.gameObject);
				MyCar = null;
			}

			string l_BodyPrefabName = carTable_.DecalGroupTable.Prefab;
			// Yielding on the nested coroutine means carObj_ has been assigned by the time this
			// coroutine completes.
			yield return StartCoroutine(ResourceManager.Instance.LoadCarBodyAsync(l_BodyPrefabName, (l_goCar)=>{ carObj_ = l_goCar; }));
		}

		public void CaptureMyCar()
		{
			Texture2D capturedTexture = Constants.GetCaptureTexture(CaptureCam, Screen.width, Screen.height);

			// Builds persistentDataPath/CaptureTest/<UUID>/, creates the folder if it is absent,
			// and saves the image there as Capture.png.
			string DirPath = Values.MakeString(new string[]{Application.persistentDataPath,"/CaptureTest/", GameManager.Instance.UserData.UUID.ToString(), "/"});
			if(!System.IO.Directory.Exists(DirPath)) System.IO.Directory.CreateDirectory(DirPath);
			DirPath = Values.MakeString(new string[]{DirPath, "Capture.png"});
			Constants.TextureToFile(capturedTexture, DirPath);
			// The captured texture is destroyed after saving so it does not linger in memory.
			Destroy(capturedTexture);
		}
	}
}
