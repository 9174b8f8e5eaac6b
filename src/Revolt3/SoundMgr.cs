/*
 * Manages game audio from one persistent singleton. Background music plays on a dedicated looping
 * source and UI sounds on a dedicated 2D source, while car and item effects use sources pooled per
 * GameObject. UI, car and item clips load asynchronously from asset bundles into a cache keyed by
 * enum names. Lobby music loads from Resources and rotates on a timer. Init creates the instance,
 * listener and players, and most play calls invoke it first; the listener is parented to the
 * active main camera. Music changes go through SetBgm then PlayBgm, whose fades run as coroutines
 * sharing two flags.
 */
#define NO_DEBUG

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Revolt3
{
	[RequireComponent(typeof(AudioListener))]
	public class SoundMgr : MonoBehaviour
	{
		/// <summary>
		/// Single looping source for music; set up only when Init creates the manager object, and
		/// used by every Bgm method.
		/// </summary>
		private AudioSource bgmPlayer;
		/// <summary>
		/// Non-looping 2D source that PlayOnce uses when no GameObject is given.
		/// </summary>
		private AudioSource uiPlayer;

		// several enums 
		public enum Type
		{
			UI = 0,
			Car,
			BGM,
			Item,
		}

		/// <summary>
		/// Each name is both the asset name loaded from the car bundle and the ACList key, and Max
		/// bounds the load loop, so renaming a member breaks its lookup.
		/// </summary>
		public enum eCarSound
		{
			crashhard			= 0,
			crashsoft			= 1,
			Item_Drift_Offroad_1 = 2,
			Item_Drift_Offroad_2 = 3,
			Item_Drift_Offroad_3 = 4,
			Item_Drift_Onroad_1 = 5,
			Item_Drift_Onroad_2 = 6,
			Item_Drift_Onroad_3 = 7,
			Start_Tiresound		= 8,
			Max,
		}

		/// <summary>
		/// Names double as asset names in the item bundle and as ACList keys; Max ends the loop in
		/// LoadBundleItemSound.
		/// </summary>
		public enum eItemSound
		{
			GetItem				= 0,
			Shield,
			Roket_Fire,
			Roket_Down,
			Roket_Boom,
			Roket_Radar,
			EMP_Fire,
			EMP_Ready,
			Star_Fire,
			Star_Boom,
			Butter,
			WaterBomb_Fire,
			WaterBomb_Boom,
			Firework_Fire,
			Firework_Boom,
			TargetMarker,
			Iceball_Fire,
			Iceball_Boom,
			Shokeball_Fire,
			Shoke_Boom,
			Max,
		}

		/// <summary>
		/// Names double as asset names in the UI bundle and as ACList keys used by PlayUISound.
		/// </summary>
		public enum eUISound
		{
			Bonus_Mission		= 0,
			Color,
			Decal,
			End_Card,
			End_money,
			GarageSelect,
			Item_Spanner,
			Nitro,
			OnClick,
			Start_Button,
			Upgrade,
			Upgrade_Control,
			Upgrade_Operation,
			Upgrade_Tire,
			Max,
		}
		//------------------------------------------

		public bool Mute = false;
		/// <summary>
		/// Together with mLastClip, lets CheckPlay drop a repeat of the same clip within 0.1
		/// seconds.
		/// </summary>
		private float mLastTimestamp = 0;
		private AudioClip mLastClip = null;

		private const float MAX_BGM_FADE_IN_TIME = 2f;
		private const float MAX_BGM_FADE_OUT_TIME = 2f;

		/// <summary>
		/// Cached copies of the PlayerPrefs volumes; the matching mLoaded flags make each getter
		/// read PlayerPrefs only once.
		/// </summary>
		private float mGlobalVolume = 1f;
		private float mBgmVolume = 1f;
		private float mCarVolume = 1f;

		private bool mLoaded_Global = false;
		private bool mLoaded_Bgm = false;
		private bool mLoaded_Car = false;

		AudioListener mListener;
		/// <summary>
		/// Pool of sources created by GetAudioSource, searched by clip name and owner before a new
		/// one is added.
		/// </summary>
		List<AudioSource> ASList = new List<AudioSource>();
		/// <summary>
		/// Clip cache filled by the bundle load callbacks, keyed by the enum member name.
		/// </summary>
		Dictionary<string, AudioClip> ACList = new Dictionary<string, AudioClip>();

		// 2014.03.15
		// 로비 에서 플레이 할 bgm 리스트 추가		
		public enum eLobbyBGM
		{
			/// <summary>
			/// Each name is the Resources path segment under Sound/BGM for that lobby track.
			/// </summary>
			LobbyBGM_2			= 0,
			LobbyBGM_3			= 1,
			LobbyBGM_4			= 2,
			Max,
		};
		/// <summary>
		/// Lobby clips loaded from Resources; cleared whenever a non-lobby BGM is set.
		/// </summary>
		Dictionary<string, AudioClip> ACBGMList = new Dictionary<string, AudioClip>();
		/// <summary>
		/// Index of the current lobby track, advanced by UpdateLobbyBGM.
		/// </summary>
		int	 lobbyBGMSlot			= 0;
		bool IsPlayLobbyBGM			= false;

		AudioClip m_NextClipBgm		= null;
		bool	  m_IsFadeInBgm		= false;
		bool	  m_IsFadeOutBgm	= false;

		private static SoundMgr ins = null;
		public static SoundMgr Instance
		{
			get
			{
				return ins;
			}
		}

		// 2014.03.13. 로비에서 플레이 할 BGM 출력. 
		public void PlayLobbyBGM()
		{
			// Guard so repeated calls do not schedule a second chain of Invoke callbacks.
			if(IsPlayLobbyBGM)
			{
				return;
			}

			IsPlayLobbyBGM = true;

			UpdateLobbyBGM();
		}

		/// <summary>
		/// Picks the next lobby track, plays it, and reschedules itself shortly before the track
		/// ends, forming a loop until SetBgm is called without the lobby flag.
		/// </summary>
		void UpdateLobbyBGM()
		{
			if(!IsPlayLobbyBGM)
			{
				return;
			}

			// 로비에서 3개의 bgm중 랜덤하게 흘러나오게
			lobbyBGMSlot += Random.Range(1, 3);
			lobbyBGMSlot = lobbyBGMSlot % (int)eLobbyBGM.Max;

			// 로비에서 흘려보낼 bgm
			AudioClip bgmClip = null;
			string bgmName = ((eLobbyBGM)lobbyBGMSlot).ToString();

			if( !ACBGMList.ContainsKey(bgmName) )
			{
				bgmClip = Resources.Load("Sound/BGM/" + bgmName) as AudioClip;
				ACBGMList.Add(bgmName, bgmClip);
			}
			else
			{
				bgmClip = ACBGMList[bgmName];
			}

			// Passing true keeps IsPlayLobbyBGM set and the lobby cache intact.
			SetBgm(bgmClip, true);
			PlayBgm();

			// 곡의 마지막 2초 정도 남겨둔 시점에서 새로운 곡을 다시 셋 + 플레이 
			float time = bgmClip.length - 2f;
			if( time < 0f )
			{
				time = 0f;
			}

			// If SetBgm has cleared IsPlayLobbyBGM by the time this fires, the early return ends
			// the loop.
			Invoke("UpdateLobbyBGM", time);
		}

		/// <summary>
		/// Global effects volume, lazily read from PlayerPrefs with a default of 1; the setter
		/// persists only when the value changes and does not touch sources already playing.
		/// </summary>
		public float soundVolume
		{
			get
			{
				if (!mLoaded_Global)
				{
					mLoaded_Global = true;
					mGlobalVolume = PlayerPrefs.GetFloat(Constants.PlayerPrefs.GameSound, 1f);
				}
				return mGlobalVolume;
			}
			set
			{
				if (mGlobalVolume != value)
				{
					mLoaded_Global = true;
					mGlobalVolume = value;
					PlayerPrefs.SetFloat(Constants.PlayerPrefs.GameSound, value);
				}
			}
		}

		/// <summary>
		/// Music volume; unlike the other setters, this one pushes the new level to bgmPlayer at
		/// once through GetSoundVolume.
		/// </summary>
		public float bgmVolume
		{
			get
			{
				if (!mLoaded_Bgm)
				{
					mLoaded_Bgm = true;
					mBgmVolume = PlayerPrefs.GetFloat(Constants.PlayerPrefs.BgmSound, 1f);
				}
				return mBgmVolume;
			}
			set
			{
				if (mBgmVolume != value)
				{
					mLoaded_Bgm = true;
					mBgmVolume = value;
					PlayerPrefs.SetFloat(Constants.PlayerPrefs.BgmSound, value);

					bgmPlayer.volume = GetSoundVolume(Type.BGM);
				}
			}
		}

		/// <summary>
		/// Vehicle effects volume, read lazily and persisted on change like the others.
		/// </summary>
		public float carVolume
		{
			get
			{
				if (!mLoaded_Car)
				{
					mLoaded_Car = true;
					mCarVolume = PlayerPrefs.GetFloat(Constants.PlayerPrefs.CarSound, 1f);
				}
				return mCarVolume;
			}
			set
			{
				if (mCarVolume != value)
				{
					mLoaded_Car = true;
					mCarVolume = value;
					PlayerPrefs.SetFloat(Constants.PlayerPrefs.CarSound, value);
				}
			}
		}
		
		/// <summary>
		/// Reuses any SoundMgr in the scene, otherwise builds an "AudioListener" object with the
		/// manager, a BGM child source and a UI child source.
		/// </summary>
		public static void Init()
		{
			if (ins == null)
			{
				ins = FindObjectOfType(typeof(SoundMgr)) as SoundMgr;

				if (ins == null)
				{
					GameObject go = new GameObject();
					// AddComponent runs Awake immediately, which sets ins; RequireComponent adds
					// the AudioListener fetched on the next line.
					ins = go.AddComponent<SoundMgr>();
					go.name = "AudioListener";
					ins.mListener = go.GetComponent<AudioListener>();

					// bgm
					GameObject bgm = new GameObject();
					ins.bgmPlayer = bgm.AddComponent<AudioSource>();
					bgm.name = "BGM";
					bgm.transform.parent = go.transform;

					// ui sound
					GameObject ui = new GameObject();
					ins.uiPlayer = ui.AddComponent<AudioSource>();
					ui.name = "UI Sound";
					ui.transform.parent = go.transform;

					ins.bgmPlayer.loop = true;
					ins.bgmPlayer.playOnAwake = false;

					ins.uiPlayer.loop = false;
					ins.uiPlayer.playOnAwake = false;


					
					// The listener follows the first active main camera, or the popup camera when
					// no main camera exists, so 3D sounds are heard from that view.
					GameObject[] list = GameObject.FindGameObjectsWithTag(Constants.Tag.MainCamera);

					if (list.Length <= 0)
					{
						GameObject popupCam = GameObject.FindGameObjectWithTag(Constants.Tag.PopupCam);
						if (popupCam != null)
						{
							go.transform.parent = popupCam.transform;
						}
					}
					else
					{
						for( int i = 0; i < list.Length; ++i )
						{
							GameObject v_CameraGob = list[i];
							if (v_CameraGob.activeInHierarchy)
							{
								go.transform.parent = v_CameraGob.transform;
								break;
							}
						}
					}

					go.transform.localPosition = Vector3.zero;
					go.transform.localEulerAngles = Vector3.zero;
					go.transform.localScale = Vector3.one;

					// Keeps the listener, both players and the pooled sources alive across scene
					// loads.
					DontDestroyOnLoad(go);
				}
			}
		}

		/// <summary>
		/// Returns false for the same clip requested again within 0.1 seconds of game time, e.g. a
		/// replay at 5.05 after 5.00 is dropped but 5.12 passes. When timeScale is 0 the check is
		/// skipped. On success it scales volume by the global sound volume.
		/// </summary>
		bool CheckPlay(AudioClip clip, ref float volume)
		{
			Init();
			float time = Time.time;
			if (Time.timeScale > 0f && mLastClip == clip && mLastTimestamp + 0.1f > time)
				return false;

			mLastClip = clip;
			mLastTimestamp = time;
			volume = volume * soundVolume;
			return true;
		}

		//--------------------------------------------------
		// implements
		void OnDestroy()
		{
			ins = null;
		}

		void Awake()
		{
			// Any SoundMgr that awakens becomes the instance, replacing the previous reference.
			ins = this;
			ASList.Clear();
		}

		/// <summary>
		/// Shared bundle callback; stores the clip under the name passed as the first extra
		/// argument.
		/// </summary>
		void LoadFinish(AssetBundles.AssetBundleLoadAssetOperation _request, params string[] _stringArray)
		{
			AudioClip clip = _request.GetAsset<AudioClip>();
			ACList.Add(_stringArray[0], clip);
		}

		// UI sound는 게임 전체에서 충분히 사용되기 때문에 로드 후 소멸 되지 않음.
		public IEnumerator LoadBundleUISound(eUISound _sound)
		{
			if (ins.ACList.ContainsKey(_sound.ToString())) yield break;

			string l_UiPath = "sound/ui.dat";

			yield return StartCoroutine(BundleMgr.Ins.LoadAssetAsync(l_UiPath, _sound.ToString(), new AssetBundles.DelegateAssetBundleParam( ins.LoadFinish ) , typeof(AudioClip), new string[] { _sound.ToString() } ));
		}

		/// <summary>
		/// Starts one load per uncached item sound without waiting; each becomes playable only
		/// after its callback adds it to ACList.
		/// </summary>
		public void LoadBundleItemSound()
		{
			string l_ItemPath = "sound/item.dat";
			for (int i = 0; i < (int)eItemSound.Max; i++) 
			{
				string l_soundItemSoundStr = ((eItemSound)i).ToString();
				if( !ACList.ContainsKey(l_soundItemSoundStr) )
				{
					StartCoroutine(BundleMgr.Ins.LoadAssetAsync(l_ItemPath , l_soundItemSoundStr , new AssetBundles.DelegateAssetBundleParam( ins.LoadFinish ) , typeof(AudioClip), new string[] { ((eItemSound)i).ToString() } ) );	
				}
			}
		}

		// 차량 관련 사운드 로드 
		public void LoadBundleCarSound()
		{
			string l_CarPath = "sound/car.dat";
			for (int i = 0; i < (int)eCarSound.Max; i++)
			{
				string l_carSoundStr = ((eCarSound)i).ToString();
				if( !ACList.ContainsKey(l_carSoundStr) )
				{
					StartCoroutine(BundleMgr.Ins.LoadAssetAsync(l_CarPath, l_carSoundStr, new AssetBundles.DelegateAssetBundleParam( ins.LoadFinish ) , typeof( AudioClip), new string[] { ((eCarSound)i).ToString() } ) );	
				}
			}
		}

		/// <summary>
		/// Scales by the car volume and caps at 1, e.g. carVolume 0.8 with 1.5 gives 1.2, clamped
		/// to 1.
		/// </summary>
		public float SetVolume(float v_Volume)
		{
			return Mathf.Min(1f, carVolume * v_Volume);
		}

		#region ### 다음과 같이 플레이 되어야함. ###
		// 무조건 출력되는 사운드들은 해당 함수 이용
		public AudioSource PlayOnce( AudioSource v_as )
		{
			Init();

			if( v_as == null )
			{
				return null;
			}

			v_as.volume = GetSoundVolume(Type.UI);
			v_as.PlayOneShot(v_as.clip);

			// Mute only ever sets a source's mute to true; clearing Mute does not unmute sources
			// already muted here.
			if (Mute)
			{
				v_as.mute = Mute;
			}

			return v_as;
		}

		// 출력 조건이 검사된 후 출력되어야 하는 사운드
		public AudioSource Play( AudioSource v_as, Type v_Type )
		{
			Init();

			if( v_as == null )
			{
				return null;
			}

			float volume = GetSoundVolume( v_Type );
			
			if(v_as.clip.name.Equals("servo"))
			{
				switch( CameraManager.Instance.CurCameraType )
				{
				// Example: with car volume 1, the close race camera gives 0.6 and the first-person
				// camera 0.2.
				case eCameraType.CT_RACE_CLOSE:		volume *= 3.0f/5.0f;	break;
				case eCameraType.CT_RACE_FPS:		volume *= 1.0f/5.0f;	break;
				}
			}
			
			v_as.volume = volume;
			v_as.Play();
			if (Mute)
			{
				v_as.mute = Mute;
			}

			return v_as;
		}

		// 출력 조건이 검사된 후 출력되어야 하는 사운드
		public AudioClip Play( AudioSource v_AS, eCarSound v_Type )
		{
			if( ins == null )
			{
				return null;
			}

			AudioClip clip = null;

			if (ACList.TryGetValue(v_Type.ToString(), out clip))
			{
				v_AS.clip = clip;
				v_AS.volume = GetSoundVolume( Type.Car );
				v_AS.Play();
			}

			return clip;
		}

		// 무조건 출력되는 사운드들은 해당 함수 이용
		public AudioSource Play( AudioSource v_as, bool v_Loop )
		{
			Init();

			v_as.volume = soundVolume;
			v_as.loop = v_Loop;
			v_as.Play();

			if (Mute)
			{
				v_as.mute = Mute;
			}
			return v_as;
		}

		public AudioSource Play( AudioSource v_as, float volume, bool v_Loop = false )
		{
			Init();

			v_as.volume = soundVolume * volume;
			v_as.loop = v_Loop;
			v_as.Play();

			if (Mute)
			{
				v_as.mute = Mute;
			}

			return v_as;
		}

		public AudioSource Play( AudioSource v_as, float volume, float pitch, bool v_Loop = false )
		{
			Init();

			v_as.volume = soundVolume * volume;
			v_as.pitch = pitch;
			v_as.loop = v_Loop;
			v_as.Play();

			if (Mute)
			{
				v_as.mute = Mute;
			}

			return v_as;
		}

		public AudioSource Stop( AudioSource v_as )
		{
			Init();
			v_as.Stop();

			return v_as;
		}

		/// <summary>
		/// Looks up a cached clip by name and plays it as a one-shot through the UI player; null
		/// when the name is not cached.
		/// </summary>
		public AudioSource PlayOnce( string clipName, float volume, float pitch, Type v_Type, AudioRolloffMode mode = AudioRolloffMode.Logarithmic )
		{
			if( ins == null )
			{
				return null;
			}

			AudioClip clip = null;
			if (ACList.TryGetValue(clipName, out clip))
			{
				return PlayOnce(clip, 1f, 1f, v_Type, mode);
			}

			return null;
		}

		public AudioSource PlayOnce(GameObject gob, string clipName, float volume, float pitch, Type v_Type, AudioRolloffMode mode = AudioRolloffMode.Logarithmic)
		{
			if( ins == null )
			{
				return null;
			}

			AudioClip clip = null;
			if (ACList.TryGetValue(clipName, out clip))
			{
				return PlayOnce(gob, clip, 1f, 1f, v_Type, mode);
			}

			return null;
		}

		/// <summary>
		/// Item sounds play positioned on the given object, using a pooled source from
		/// GetAudioSource.
		/// </summary>
		public void PlayOnce( GameObject v_Gob, eItemSound v_Type, AudioRolloffMode mode = AudioRolloffMode.Logarithmic )
		{
			if( ins == null )
			{
				return;
			}

			AudioClip clip = null;
			if (ACList.TryGetValue(v_Type.ToString(), out clip))
			{
				PlayOnce(v_Gob, clip, 1f, 1f, Type.Item, mode);
			}
		}

		public AudioSource PlayOnce( GameObject v_Gob, eCarSound v_Type, float volume, AudioRolloffMode mode = AudioRolloffMode.Logarithmic )
		{
			if( ins == null )
			{
				return null;
			}

			AudioClip clip = null;
			if( ACList.TryGetValue(v_Type.ToString(), out clip) )
			{
				return PlayOnce(v_Gob, clip, volume, 1f, Type.Car, mode );
			}

			return null;
		}

		/// <summary>
		/// Unlike Play with an eCarSound, this overlaps with whatever the source is already
		/// playing.
		/// </summary>
		public AudioClip PlayOnce( AudioSource v_AS, eCarSound v_Type )
		{
			if( ins == null )
			{
				return null;
			}

			AudioClip clip = null;

			if (ACList.TryGetValue(v_Type.ToString(), out clip))
			{
				v_AS.clip = clip;
				v_AS.volume = GetSoundVolume( Type.Car );
				v_AS.PlayOneShot(clip);
			}

			return clip;
		}

		#endregion

		#region ### 출력 조건 제어 ###

		public AudioSource PlayOnce( AudioClip clip, float volume, float pitch, Type v_Type, AudioRolloffMode mode = AudioRolloffMode.Logarithmic )
		{
			return PlayOnce( null, clip, volume, pitch, v_Type, mode );
		}

		/// <summary>
		/// Central one-shot path. Without a GameObject it uses uiPlayer; otherwise it uses a pooled
		/// 3D source.
		/// </summary>
		public AudioSource PlayOnce( GameObject gob, AudioClip clip, float volume, float pitch, Type v_Type, AudioRolloffMode mode = AudioRolloffMode.Logarithmic )
		{
			if (!CheckPlay(clip, ref volume))
			{
				return null;
			}

			// The volume here has already been scaled by CheckPlay, so very quiet or
			// muted-by-setting sounds (0.01 or less) and a disabled or inactive listener skip
			// playback.
			if (clip != null && volume > 0.01f && mListener != null && mListener.enabled && NGUITools.GetActive(mListener.gameObject))
			{
				AudioSource source = null;

				if (gob == null)
				{
					source = uiPlayer;
				}
				else
				{
					source = GetAudioSource(clip, gob);
				}
				if (source == null)
				{
					return null;
				}

				source.priority = 50;
				source.pitch = pitch;
				// Car sounds get the car volume on top of the global one, e.g. 1 × 0.5 global ×
				// 0.8 car = 0.4; other types keep the CheckPlay result.
				source.volume = (v_Type == Type.Car ? GetSoundVolume(v_Type) : 1f) * volume;

				if (source.rolloffMode != mode)
				{
					source.rolloffMode = mode;
				}

				source.PlayOneShot(clip);

				return source;
			}

			return null;
		}

		public AudioSource Play( AudioClip clip, float volume, float pitch, bool v_Loop = false )
		{
			return Play( null, clip, volume, pitch, v_Loop );
		}

		/// <summary>
		/// Non-one-shot playback asks for a pooled source that is not currently playing, since Play
		/// replaces whatever the source was doing.
		/// </summary>
		public AudioSource Play(GameObject gob, AudioClip clip, float volume, float pitch, bool v_Loop = false)
		{
			if (!CheckPlay(clip, ref volume))
			{
				return null;
			}

			if (clip != null && volume > 0.01f && mListener != null && mListener.enabled && NGUITools.GetActive(mListener.gameObject))
			{
				AudioSource source = GetAudioSource(clip, gob, false);

				if( source == null )
				{
					return null;
				}

				source.priority	= 50;
				source.pitch	= pitch;
				source.volume	= volume;
				source.loop		= v_Loop;
				source.Play();

				return source;
			}

			return null;
		}
		#endregion

		/// <summary>
		/// Reuses a pooled source with the same clip name on the same owner (the listener object
		/// when gob is null); otherwise adds a new source to that owner.
		/// </summary>
		AudioSource GetAudioSource(AudioClip clip, GameObject gob = null, bool v_OneShot = true)
		{
			if (ins == null)
			{
				return null;
			}
			
			for (int i = 0; i < ASList.Count; ++i)
			{
				AudioSource v_AC = ASList[i];

				// Sources destroyed with their GameObject show up as null and are skipped, though
				// they stay in the list.
				if (v_AC == null)
				{
					continue;
				}

				if ( v_AC.clip.name.Equals( clip.name ) )
				{
					// 원샷은 PlayOneShot(...) 을 이용하기 때문에 재생중인 개체와도 겹쳐서 플레이가 가능함.
					if (v_OneShot)
					{
						if (gob == null)
						{
							if( v_AC.gameObject == mListener.gameObject )
							{
								return v_AC;
							}
						}
						else
						{
							if ( v_AC.gameObject == gob )
							{
								return v_AC;
							}
						}
					}
					// 동일한 오디오 소스에 클립을 교체하여 플레이 하는 경우,
					else
					{
						// 재사용 하는 고유 오디오 소스의 경우에는 PlayOneShot 이 되지 않거나, 이상하게 겹쳐서 플레이 되는 경우가 발생하기 때문에 isPlaying을 확인.
						if( !v_AC.isPlaying )
						{
							if (gob == null)
							{
								if ( v_AC.gameObject == mListener.gameObject )
								{
									return v_AC;
								}
							}
							else
							{
								if ( v_AC.gameObject == gob )
								{
									return v_AC;
								}
							}
						}
					}
				}
			}

			AudioSource ac = null;

			// 객체의 재사용이 별로 없는 overt ui sound 에 대해서는 신규 생성.
			if (gob == null)
			{
				// Sources on the listener are fully 2D, so they ignore position.
				ac = mListener.gameObject.AddComponent<AudioSource>();
				ac.spatialBlend = 0f;
			}
			else
			{
				ac = gob.AddComponent<AudioSource>();
				// Sources on world objects are fully 3D and fade out by 110 units.
				ac.spatialBlend = 1f;
				ac.maxDistance = 110f;
			}

			ac.playOnAwake = false;
			ac.clip = clip;
			ASList.Add(ac);

			return ac;
		}

		/// <summary>
		/// Reparents the listener and zeroes its local transform, so it sits exactly on the target,
		/// e.g. a new camera.
		/// </summary>
		public void MoveListener(Transform v_Trans)
		{
			if (mListener == null)
			{
				Init();
			}

			mListener.transform.parent = v_Trans;
			mListener.transform.localPosition = Vector3.zero;
			mListener.transform.localEulerAngles = Vector3.zero;
			mListener.transform.localScale = Vector3.one;
		}

		#region Play UISound

		public void OnClickSound()
		{
			if( ins == null )
			{
				return;
			}

			PlayUISound(eUISound.OnClick);
		}

		/// <summary>
		/// Static entry point: plays a cached UI clip at once, or loads it from the bundle and
		/// plays it when the load finishes.
		/// </summary>
		public static void PlayUISound(eUISound v_Type)
		{
			Init();
			if( ins == null )
			{
				return;
			}

			AudioClip uiClip = null;
			if (ins.ACList.TryGetValue(v_Type.ToString(), out uiClip))
			{
				ins.PlayOnce( uiClip, 1f, 1f, Type.UI );
			}
			else
			{
				ins.PlayUISound_LoadAsset(v_Type);
			}
		}

		void PlayUISound_LoadAsset(eUISound v_Type)
		{
			string l_UiPath = "sound/ui.dat";
			StartCoroutine(BundleMgr.Ins.LoadAssetAsync( l_UiPath, v_Type.ToString() , new AssetBundles.DelegateAssetBundleParam( LoadFinish_PlayUISound ) , typeof( AudioClip ), new string[] { v_Type.ToString() } ) );
		}

		void LoadFinish_PlayUISound(AssetBundles.AssetBundleLoadAssetOperation _request, params string[] _stringArray)
		{
			if( _request == null )
			{
				Debug.LogError( "!!! LoadFinish_PlayUISound : Don't Load Asset Bundle = " + _stringArray[0] );
				return;
			}

			AudioClip uiClip = _request.GetAsset<AudioClip>();
			if( uiClip != null)
			{
				// Two requests for the same uncached sound can both finish loading; the check
				// keeps the second from throwing on Dictionary.Add.
				if (!ACList.ContainsKey(_stringArray[0]))
				{
					ACList.Add(_stringArray[0], uiClip);
				}
				PlayOnce( uiClip, 1f, 1f, Type.UI );
			}
			else
			{
				Debug.LogError( "!!! LoadFinish_PlayUISound : Don't Find Bundle Asset = " + _stringArray[0] );
			}
		}
		#endregion

		#region # Bgm 제어 #

		/// <summary>
		/// Stops and unloads the current clip from memory, then starts the pending clip at the
		/// given volume and clears the pending slot.
		/// </summary>
		void BgmBegin(float fVolume)
		{
			UnloadBgm(true);

			bgmPlayer.clip = m_NextClipBgm;
			bgmPlayer.volume = fVolume;
			bgmPlayer.Play();

			m_NextClipBgm = null;
		}

		// 2014.03.13. 
		// clip을 등록하기 위해서 추가 인자를 넘김. 로비에서 실행할지, 로비가 아닌 다른 씬에서 실행할지 여부
		public void SetBgm(AudioClip v_Bgm, bool _IsPlayLobbyBGM = false)
		{	
			IsPlayLobbyBGM = _IsPlayLobbyBGM;
			
			// 로비가 아닌 다른 씬에서 set되어 플레이 되는 bgm들과 구분됨.
			if( !IsPlayLobbyBGM )
			{
				ACBGMList.Clear();
			}
			
			Init();
			m_NextClipBgm = v_Bgm;
		}

		/// <summary>
		/// Starts the clip stored by SetBgm. When it already equals the playing clip nothing
		/// happens and the pending clip stays set.
		/// </summary>
		public void PlayBgm( bool IsFadeIn = true )
		{
			if (bgmPlayer == null)
				return;

			// 1번째 체크; 다음 클립이 셋팅되어 있지 않는 경우.
			if( m_NextClipBgm == null )
				return;

			m_IsFadeInBgm = false;

			// 2번째 체크; 다음 클립이 셋팅된 클립과는 다른 경우.
			if (bgmPlayer.clip == null || !bgmPlayer.clip.Equals(m_NextClipBgm))
			{
				m_IsFadeInBgm = IsFadeIn;

				// 페이드 중 
				if (m_IsFadeOutBgm)
					return;

				// clip 적용이된 상황에서는 volum FadeIn; not load
				if (IsFadeIn)
				{
					// clip 이 플레이 되는 상황에서는 volum FadeOut.
					if (bgmPlayer.isPlaying)
					{
						m_IsFadeOutBgm = true;
						StartCoroutine(BgmFadeOut_Coroutine());
					}
					// clip 을 unload 한 다음에 들어오는 경우
					else
					{
						StartCoroutine(BgmFadeIn_Coroutine());
					}
				}
				// clip volume 강제 적용; not load
				else
				{
					BgmBegin(GetSoundVolume(Type.BGM));
				}
			}
		}

		/// <summary>
		/// Stops music only if it is playing and no fade-out is already running.
		/// </summary>
		public void StopBgm( bool IsFadeOut = true, bool _isReplay = false )
		{
			if (bgmPlayer == null)
				return;

			if (m_IsFadeOutBgm)
				return;

			m_IsFadeOutBgm = false;

			// 플레이 상황에서만 처리.
			if( bgmPlayer.isPlaying )
			{
				m_IsFadeOutBgm = IsFadeOut;

				// volume FadeOut; clip --> not unload.
				if( IsFadeOut )
				{
					// The fade leaves the source playing at volume 0 with its clip still loaded.
					StartCoroutine( BgmFadeOut_Coroutine() );
				}
				// clip, volume; release instantly.
				// clip Play on.
				else
				{
					// replay
					if( _isReplay == true )
					{
						// Replay keeps the clip as pending without unloading it; the player clip
						// becomes null, so the next PlayBgm sees it as new and restarts it.
						m_NextClipBgm = bgmPlayer.clip;
						UnloadBgm( false );
					}
					// Play off
					else
					{
						UnloadBgm( true );
					}
				}
			}
		}

		/// <summary>
		/// Starts the pending clip silent and raises the volume linearly over about two seconds.
		/// </summary>
		IEnumerator BgmFadeIn_Coroutine()
		{
			if( !m_IsFadeInBgm )
			{
				yield break;
			}

			BgmBegin(0f);

			float fGoalVolume = GetSoundVolume(Type.BGM);
			float fVolume = 0.0f;

			while( !fVolume.Equals(fGoalVolume) )
			{
				// Example: goal 0.15 with 0.02-second frames adds 0.0015 per frame, reaching the
				// goal in 100 frames; the clamp makes the value land exactly on the goal so the
				// equality loop ends.
				fVolume += ( Time.deltaTime * fGoalVolume / MAX_BGM_FADE_IN_TIME );
				fVolume = Mathf.Clamp( fVolume, 0.0f, fGoalVolume );

				// fade - in
				bgmPlayer.volume = fVolume;

				yield return null;
			}

			m_IsFadeInBgm = false;
		}

		/// <summary>
		/// Lowers the current volume linearly to 0 over about two seconds, then runs any fade-in
		/// requested meanwhile.
		/// </summary>
		IEnumerator BgmFadeOut_Coroutine()
		{
			if( !m_IsFadeOutBgm )
			{
				yield break;
			}

			float fGoalVolume = bgmPlayer.volume;
			float fVolume = bgmPlayer.volume;

			while( !fVolume.Equals(0f) )
			{
				fVolume -= ( Time.deltaTime * fGoalVolume / MAX_BGM_FADE_OUT_TIME );
				fVolume = Mathf.Clamp( fVolume, 0.0f, fGoalVolume );

				// fade - out
				bgmPlayer.volume = fVolume;

				yield return null;
			}

			m_IsFadeOutBgm = false;

			if ( m_IsFadeInBgm )
			{
				// PlayBgm() 것들을 처리해주자.
				StartCoroutine( BgmFadeIn_Coroutine() );
			}
		}

		/// <summary>
		/// Clears the player's clip, optionally releasing it with Resources.UnloadAsset; the lobby
		/// cache can still hold a reference to that clip.
		/// </summary>
		public void UnloadBgm( bool _isUnload = true )
		{
			if (bgmPlayer == null)
				return;

			if( bgmPlayer.isPlaying )
			{
				bgmPlayer.Stop();
			}

			if( _isUnload && bgmPlayer.clip != null )
			{
				Resources.UnloadAsset( bgmPlayer.clip );
			}

			bgmPlayer.clip = null;
		}
		#endregion

		// 사운드마다 볼륨 제어
		public float GetSoundVolume( Type v_Type )
		{
			// ui sound, car sound 사운드 재생기간에 Chapter 상태에서 프레임 드랍이 생김. 
			if (v_Type == Type.BGM)
			{
				if( GameManager.Instance.CurrentRaceMode == eRaceMode.CHAPTER ) // 챕터 중에는 bgm이 작게 재생되도록.
				{
					return 0.05f * bgmVolume;
				}
				else
				{
					return 0.15f * bgmVolume;
				}
			}
			else if ( v_Type == Type.Car )
			{
				// 차량 관련 사운드 기존 설정대로 재생
				if( GameManager.Instance.CurrentRaceMode == eRaceMode.CHAPTER ) // 챕터 중에는
				{
					return 0.0f;
				}
				else
				{
					return 1.0f * carVolume;
				}
			}
			else if( v_Type == Type.UI )
			{
				return 1.0f * soundVolume;
			}
			else
			{
				return 1.0f * soundVolume;
			}
		}
	}
}
