/*
 * Drives the loading screen shown before the lobby. OnOpen takes an optional tutorial flag, starts
 * the bar and tooltip, then runs Init_Coroutine, which plays the music, tears down race objects
 * over several frames when coming from the tutorial, and calls ConnectService. Without a server
 * connection, LoadObjects runs at once; otherwise a native login is followed by an agreement or
 * SNS login popup. LoadObjects loads lobby objects through LobbyManager, and GoToLobby then
 * retries opening the lobby until it succeeds. The bar advances through 0.1, 0.2, 0.4 and 1.
 */
using System;
using UnityEngine;
using System.Collections;
using Revolt3;
using UISystem.Login;
using Random = UnityEngine.Random;

public class UILoadLobbyValue : UISystem.UIValueBase
{
	public bool isTutorial_;
}

namespace UISystem
{
    //튜토리얼이 처음 실행되거나 로비에서 이동할때 로딩 씬

	public class uLoadLobby : MainUIBase
	{
		#region SERIALIZABLE_VARIABLES

		[SerializeField]
		private uToolTip tooltip_;

		[SerializeField]
		private uLoadingBar loading_;

		[SerializeField]
		private UIInput userID_;

		[SerializeField]
		private AudioClip bgm_;

		#endregion // SERIALIZABLE_VARIABLES

		private bool m_IsTutorial;

        /// <summary>
        /// This is the delay in seconds before each Invoke step in this class.
        /// </summary>
        private float stepDelay_ = 0.1f;

        /// <summary>
        /// The instance is set in Awake and cleared in OnClose.
        /// </summary>
        public static uLoadLobby Instance = null;
        void Awake()
        {
            Instance = this;
        }

		public override eMainUI GetUIType()
		{
			return eMainUI.MU_LOADLOBBY;
		}

		private void Start()
		{
		}

		public override IEnumerator OnOpen(UIValueBase _value)
		{
			// A null value leaves m_IsTutorial at its previous value, which is false on a fresh
			// instance.
			if (_value != null)
			{
				this.m_IsTutorial = ((UILoadLobbyValue)_value).isTutorial_;
			}

			loading_.Init(eLoadingBarType.LOAD);
			tooltip_.PlayToolTip();
			StartCoroutine(Init_Coroutine());
			yield return null;
		}

		private IEnumerator Init_Coroutine()
		{
			SoundMgr.Instance.SetBgm(bgm_, false);
			bgm_ = null;
			SoundMgr.Instance.PlayBgm();

			if (m_IsTutorial)
			{
				// The tutorial completion flag is stored in PlayerPrefs.
				PlayerPrefs.SetInt("tutorial_clear", 1);
				
				GameManager.Instance.CurrentRaceMode = MyData.Data.ePlayType.None;
				
				// 1프레임 기다려 모든 UI가 OFF 되도록 처리함.
				yield return new WaitForEndOfFrame();

				// Teardown runs in a fixed order with frame waits between stages: camera, players,
				// skid marks and car first, then the map, and asset bundles are unloaded last.
				CameraManager.Instance.ChangeCamera(eCameraType.CT_NONE);
                PlayerManager.Instance.Clear();
				Revolt3.Effect.SkidMarkMgr.Instance.Release();

				CarManager.Instance.ReleaseCar();
                // 버튼이 눌리는 문제 방지 Delay 추가
                yield return new WaitForEndOfFrame();
				MapManager.Instance.RemoveAll();

                yield return new WaitForEndOfFrame();
				BundleMgr.UnloadAssetBundleAll();

				yield return new WaitForSeconds(0.1f);
			}

            loading_.SetPercent(0.1f);
            yield return new WaitForSeconds(1f);
            ConnectService();
		}

        public override IEnumerator OnClose()
        {
            Instance = null;
            return base.OnClose();
        }

        void ConnectService()
        {
			// A missing NetworkManager or a false connectServer_ skips login and goes straight to
			// loading.
			if (NetworkManager.Instance == null || !NetworkManager.Instance.connectServer_)
            {
                loading_.SetPercent(0.2f);
                LoadObjects();
            }
            else
            {
                NativeServiceMgr.Instance.Login((bool _ret) => {
                    loading_.SetPercent(0.2f);
                    Debug.Log("Login : " + _ret);
                    IABMgr.Instance.Init();
                    // Invoke calls by method name, so a rename of ConnectServer must also change
                    // this string.
                    Invoke("ConnectServer", stepDelay_);
                });
            }
        }

        void ConnectServer()
        {
            Debug.Log("connect server : " + NetworkManager.Instance.connectServer_ + " First? : " + PlayerPrefs.GetInt("FirstLogin") + ", Nation : " + GameManager.Instance.myNation);
			// GetInt returns 0 for a missing key, so the agreement popup shows for Korean players
			// until FirstLogin is stored as nonzero.
			if (PlayerPrefs.GetInt("FirstLogin") == 0 && GameManager.Instance.myNation == MyData.Data.eNationType.KOR)
			{
				UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_AGREEMENT, new uPopupAgreement.Value(false));
			}
            else
            {
                UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_LOGIN_SNS);
            }
                            
        }

        public void LoadObjects()
        {
            loading_.SetPercent(0.4f);
            SoundMgr.Instance.StopBgm(true);

            if (NetworkManager.Instance != null)
            {
                NetworkManager.Instance.MsgCheck();
                GameManager.Instance.SendFriendList();
            }

			IABMgr.Instance.CheckBuyRecord();

			GameManager.Instance.IsAutoRace = false;

			// The callback fills the bar and schedules the lobby switch after stepDelay_.
			StartCoroutine(LobbyManager.Instance.LoadObject(loading_, delegate ()
            {
                loading_.SetPercent(1f);
                Invoke("GoToLobby", stepDelay_);
            }));

        }

        void GoToLobby()
        {
            // A rejected OpenMainUI schedules another try after stepDelay_, repeating until the
            // lobby opens.
            if (UIManager.Instance.OpenMainUI(eMainUI.MU_LOBBY) == false)
            {
                Invoke("GoToLobby", stepDelay_);
            }
        }

       


    }
}
