/*
 * Keeps one persistent scene object that owns the race manager, user data and options for the
 * app's lifetime. It forwards per-frame and fixed-step ticks to the race manager and the input
 * layer, and routes the Cancel input to whichever exit menu, waiting overlay or UI screen is
 * showing. Awake registers the instance and builds the state; Start then sets up push messaging,
 * applies the tutorial test toggles and opens the first UI. When the app pauses or quits after
 * user data has arrived, it schedules up to three local notifications, for the battery refill and
 * the two free gacha timers. IsSetLocalPush guards this so the notifications are scheduled once
 * until the app resumes. Static helpers expose cached nitro tables and string-table lookups.
 */
using UnityEngine;
using System;
using Boomlagoon.JSON;
using US = UISystem;
using MyData;
using MyData.Data;
using Revolt3.Race;
using Revolt3.User;
using Revolt3.Library.Input;

namespace Revolt3
{
	/// <summary>
	/// Lives across scene loads because Awake calls DontDestroyOnLoad; other code reaches it
	/// through the static Instance.
	/// </summary>
	public class GameManager : MonoBehaviour
	{
		/// <summary>
		/// The same sender ID is passed to both ValuePotionManager.InitGCM and GCM.Register in
		/// InitGCM.
		/// </summary>
		public string m_Android_Gcm_SenderID;
		/// <summary>
		/// Assigned only in OnDeviceTokenReceived; until then it stays null.
		/// </summary>
		public string iOSToken
		{
			get;
			private set;
		}

		private int lastNotificationId = 0;
		/// <summary>
		/// Becomes true once pause or quit has taken its notification pass. It is reset to false in
		/// Start and on resume, so a quit that follows a pause does not schedule the same
		/// notifications again.
		/// </summary>
		private bool IsSetLocalPush = false;
		
		/// <summary>
		/// While false, OnApplicationPause and OnApplicationQuit skip notification scheduling;
		/// UserLogout sets it back to false.
		/// </summary>
		[NonSerialized] public bool ReceiveUserData = false;
		// TEST CODE
		[SerializeField] private bool campaignAllClear_ = false;
		/// <summary>
		/// Inspector test toggle returned by IsCampaignEnter.
		/// </summary>
		[SerializeField] private bool campaignAllEnter_ = false;
		/// <summary>
		/// When set, Start writes 0 to the "tutorial_clear" pref and clears SkipTutorial_, so this
		/// toggle wins if both are set.
		/// </summary>
		[SerializeField] private bool InitTutorial_ = false;
		/// <summary>
		/// When set (and InitTutorial_ is not), Start writes 1 to the "tutorial_clear" pref.
		/// </summary>
		[SerializeField] private bool SkipTutorial_ = false;
		public bool IsAutoRace = true;
		public bool IsAutoNewCarOff = false;
		
		/// <summary>
		/// Invoked at the start of OnApplicationQuit, before the IsSetLocalPush guard, so it runs
		/// even when notifications were already scheduled.
		/// </summary>
		public DelegateDefault DelegateApplicationQuit;

		#region Singleton

		/// <summary>
		/// Null before Awake and after OnDestroy; Awake assigns whichever object awoke last.
		/// </summary>
		public static GameManager Instance
		{
			get { return instance_; }
		}

		private static GameManager instance_ = null;
		
		protected GameManager()
		{

		}

		/// <summary>
		/// Restores the time scale and screen sleep setting, and removes the Cancel handler that
		/// Awake registered, so the input manager no longer holds a callback into this destroyed
		/// object.
		/// </summary>
		private void OnDestroy()
		{
			GCM.SetAppRunned(false);

			Time.timeScale = 1f;
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			
			CrossPlatformInputManager.DeleteClickEvent(Constants.Input.Cancel, OnCancelBtn);
			
			instance_ = null;
		}

		/// <summary>
		/// The listeners run first. After that the notification pass runs at most once per
		/// IsSetLocalPush cycle, and only when user data has been received and notifications are
		/// enabled.
		/// </summary>
		private void OnApplicationQuit()
		{
			if(DelegateApplicationQuit != null)
				DelegateApplicationQuit();

			if(IsSetLocalPush)
				return;

			// The flag is set before the ReceiveUserData check, so it stays true even when that
			// check returns early.
			IsSetLocalPush = true;
			if(ReceiveUserData == false)
			{
				Debug.Log("!!! OnApplicationQuit : ReceiveUserData == false");
				return;
			}
			// Marks the app as not running before scheduling, as the pause path also does.
			GCM.SetAppRunned(false);
			if (GCM.GetNotificationsEnabled() == true)
			{
				//배터리						Kind == 1
				//무료 스탠다드 가챠			Kind == 2
				//무료 프리미엄 가챠			Kind == 3

				//푸시1. 배터리
				long l_fullChargeTime = UserData.BatteryFullChargeTime(eTicketType.Battery);
				// A positive remaining time means the timer is still running; each notification is
				// scheduled 60 past it. Example: a remaining value of 300 schedules kind 1 with
				// 360. A value of 0 or less schedules nothing for that kind.
				if(l_fullChargeTime > 0)//배터리가 아직 충전이 안됐으면
				{
					UnityEngine.Debug.Log("!!! 1 BatteryFullChargeTime = " + l_fullChargeTime);
					GCM.SendNotification(1, l_fullChargeTime + 60, Constants.STR.PushNotification_FullBatteryTitle, Constants.STR.PushNotification_FullBattery);
				}

				//푸시2. 무료 스탠다드 가챠
				long l_FreeStandartGachaTime = UISystem.uGachaBtn.FreeStandartGachaTime();
				if(l_FreeStandartGachaTime > 0)//스탠다드 무료가챠 시간이 남았으면
				{
					UnityEngine.Debug.Log("!!! 2 FreeStandartGachaTime = " + l_FreeStandartGachaTime);
					GCM.SendNotification(2, l_FreeStandartGachaTime + 60, Constants.STR.PushNotification_FreeGachaTitle, Constants.STR.PushNotification_FreeStandardGacha);
				}

				//푸시3. 무료 프리미엄 가챠
				long l_FreePremiumGachaTime = UISystem.uGachaBtn.FreePremiumGachaTime();
				if(l_FreePremiumGachaTime > 0)//프리미엄 무료가챠 시간이 남았으면
				{
					UnityEngine.Debug.Log("!!! 3 FreePremiumGachaTime = " + l_FreePremiumGachaTime);
					GCM.SendNotification(3, l_FreePremiumGachaTime + 60, Constants.STR.PushNotification_FreeGachaTitle, Constants.STR.PushNotification_FreePremiumGacha);
				}
			}
		}

		#endregion Singleton

		/// <summary>
		/// DontDestroyOnLoad keeps this object, and everything it owns, alive through scene
		/// changes. RaceManager is created before any Update can tick it, and InitUserInfo runs
		/// last to attach UserData and load options.
		/// </summary>
		private void Awake()
		{
			instance_ = this;
			DontDestroyOnLoad(this.gameObject);
			IsFirstMoveLobby = true;
			
			Screen.sleepTimeout = SleepTimeout.NeverSleep;

			// CurrentRaceMode's setter also creates a RaceManager when this one is null.
			RaceManager = new RaceManager();

			CrossPlatformInputManager.SetClickEvent(Constants.Input.Cancel, OnCancelBtn);

			SoundMgr.Init();
			PlayerManager.Instance.Clear();

			InitUserInfo();
		}

        /// <summary>
        /// Called once from Start. It reads the device locale through Java's Locale and sets
        /// myNation only when the ISO3 country code is a name defined in eNationType; otherwise the
        /// default GBR stays. It then registers with GCM and installs callbacks, of which only the
        /// message callback acts beyond logging.
        /// </summary>
        private void InitGCM()
		{
			AnalyticsManager.Instance.Init();
			ValuePotionManager.SetPushEnable(true);
			ValuePotionManager.InitGCM(m_Android_Gcm_SenderID);
			
			// The using blocks dispose the Java class and object proxies once the locale has been
			// read.
			using (AndroidJavaClass jc = new AndroidJavaClass( "java.util.Locale"))
			{
				using (AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("getDefault"))
				{
					Debug.Log("current Nation = " +  jo.Call<String>("getDisplayCountry") + ", "+ jo.Call<String>("getISO3Country"));
					string myNation = jo.Call<String>("getISO3Country");
					Debug.Log("Select Nation : "+ myNation);
					// The IsDefined check keeps Enum.Parse from throwing on a code with no
					// matching enum name; the match is by exact, case-sensitive name.
					if (System.Enum.IsDefined(typeof(eNationType), myNation))
					this.myNation = (eNationType)System.Enum.Parse( typeof(eNationType), myNation);                                   
				}
			}
			
			GCM.Initialize();
			GCM.Register(m_Android_Gcm_SenderID);
			
			GCM.SetErrorCallback((errorId) => 
            {
				Debug.Log("Error!!! " + errorId);
			});

			GCM.SetMessageCallback(table => 
			{
				Debug.Log("Message!!! " + table.ToString());

				// Defaults to "1", so a message without a "ticker" key is not treated as a local
				// push. Only a ticker of exactly "0" leads to content_text being shown through
				// NoticeMgr.
				string l_message = "1";
				if (table.ContainsKey("ticker"))
				{
                    try
                    {
						// "as string" yields null rather than throwing for a non-string value; a
						// null message is not "0", so nothing is shown.
						l_message = table["ticker"] as string;
					}
					catch
					{
						Debug.LogError("!!! SetMessageCallback : parsing error(string) key: ticker");
					}
				}

				//로컬 푸시면,
				if(l_message == "0")
				{
					if (table.ContainsKey("content_text"))
					{
						try
						{
							l_message = table["content_text"] as string;
							UISystem.NoticeMgr.Instance.Play(l_message);
						}
						catch
						{
							Debug.LogError("!!! SetMessageCallback : parsing error(string) key: content_text");
						}
					}
				}
			});

			GCM.SetRegisteredCallback((registrationId) => {
				Debug.Log("Registered!!! " + registrationId);
 			});

			GCM.SetUnregisteredCallback((registrationId) => {
				Debug.Log("Unregistered!!! " + registrationId);
 			});

			GCM.SetDeleteMessagesCallback(total => {
				Debug.Log("DeleteMessages!!! " + total);
			});
			
			// Marks the app as running after all callbacks are installed; pause and quit set this
			// back to false.
			GCM.SetAppRunned(true);
		}

		/// <summary>
		/// Does nothing at all while an analytics campaign is active. Pausing returns the screen to
		/// the system sleep setting, and resuming keeps it awake. With user data present, a pause
		/// clears old notifications and schedules new ones once; a resume clears them and re-arms
		/// IsSetLocalPush.
		/// </summary>
		void OnApplicationPause( bool pauseStatus ) 
		{
			if(AnalyticsManager.Instance.IsActiveCampain == true)
			{
				Debug.Log("############# GameManager::OnApplicationPause!! RETURN !!!!");
				return;
			}

			Debug.Log("!!! OnApplicationPause : IsSetLocalPush = " + IsSetLocalPush + " pauseStatus = " + pauseStatus);
			if(pauseStatus)
				Screen.sleepTimeout = SleepTimeout.SystemSetting;
			else
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
			
			if(ReceiveUserData == false)
			{
				Debug.Log("!!! OnApplicationPause : ReceiveUserData == false");
				return;
			}

			if(pauseStatus)
			{
				if(IsSetLocalPush)
					return;
				IsSetLocalPush = true;
				// Removes previously scheduled notifications before the new set of kinds 1 to 3 is
				// scheduled.
				GCM.ClearAllNotifications();
				GCM.SetAppRunned(false);
				if (GCM.GetNotificationsEnabled() == true)
				{
					//배터리						Kind == 1
					//무료 스탠다드 가챠			Kind == 2
					//무료 프리미엄 가챠			Kind == 3

					//푸시1. 배터리
					long l_fullChargeTime = UserData.BatteryFullChargeTime(eTicketType.Battery);
					if(l_fullChargeTime > 0)//배터리가 아직 충전이 안됐으면
					{
						UnityEngine.Debug.Log("!!! l_fullChargeTime = " + l_fullChargeTime);
						GCM.SendNotification(1, l_fullChargeTime + 60, Constants.STR.PushNotification_FullBatteryTitle, Constants.STR.PushNotification_FullBattery);
					}

					//푸시2. 무료 스탠다드 가챠
					long l_FreeStandartGachaTime = UISystem.uGachaBtn.FreeStandartGachaTime();
					if(l_FreeStandartGachaTime > 0)//스탠다드 무료가챠 시간이 남았으면
					{
						UnityEngine.Debug.Log("!!! l_FreeStandartGachaTime = " + l_FreeStandartGachaTime);
						GCM.SendNotification(2, l_FreeStandartGachaTime + 60, Constants.STR.PushNotification_FreeGachaTitle, Constants.STR.PushNotification_FreeStandardGacha);
					}

					//푸시3. 무료 프리미엄 가챠
					long l_FreePremiumGachaTime = UISystem.uGachaBtn.FreePremiumGachaTime();
					if(l_FreePremiumGachaTime > 0)//프리미엄 무료가챠 시간이 남았으면
					{
						UnityEngine.Debug.Log("!!! l_FreePremiumGachaTime = " + l_FreePremiumGachaTime);
						GCM.SendNotification(3, l_FreePremiumGachaTime + 60, Constants.STR.PushNotification_FreeGachaTitle, Constants.STR.PushNotification_FreePremiumGacha);
					}
				}
			}
			else
			{
				// On resume, pending notifications are cleared and the flag reset, so the next
				// pause schedules afresh from current timers.
				GCM.SetAppRunned(true);
				GCM.ClearAllNotifications();
				IsSetLocalPush = false;
			}
		}

		#region Property

		/// <summary>
		/// Set true by OnDeviceTokenReceived.
		/// </summary>
		public bool IsDeviceTokenReceived { get; private set; }
		#endregion

		/// <summary>
		/// GCM setup runs here rather than in Awake. Then the tutorial pref toggles are applied,
		/// the Inspector-chosen start UI is opened, and device and graphics capabilities are
		/// written to the UI debug output.
		/// </summary>
		private void Start()
		{
			InitGCM();

			IsSetLocalPush = false;
			if (InitTutorial_)
			{
				PlayerPrefs.SetInt("tutorial_clear", 0);
				SkipTutorial_ = false;
			}
			
			if (SkipTutorial_)
			{
				PlayerPrefs.SetInt("tutorial_clear", 1);
			}
			
			US.UIManager.Instance.OpenMainUI(startUI_);

			US.UIManager.Instance.SetDbgCode("CPU Processor = " + SystemInfo.processorType);
			US.UIManager.Instance.SetDbgCode("GPU Device = " + SystemInfo.graphicsDeviceType.ToString());
			US.UIManager.Instance.SetDbgCode("GPU Vendor = " + SystemInfo.graphicsDeviceVendor);
			US.UIManager.Instance.SetDbgCode("GPU MT = " + SystemInfo.graphicsMultiThreaded);
			US.UIManager.Instance.SetDbgCode("3D Tex = " + SystemInfo.supports3DTextures);
			US.UIManager.Instance.SetDbgCode("Img Effect = " + SystemInfo.supportsImageEffects);
			US.UIManager.Instance.SetDbgCode("Shadow = " + SystemInfo.supportsShadows);
			US.UIManager.Instance.SetDbgCode("Render Tex = " + SystemInfo.supportsRenderTextures);
			US.UIManager.Instance.SetDbgCode("NPOT = " + SystemInfo.npotSupport.ToString());
			US.UIManager.Instance.SetDbgCode("MaxTexSize = " + SystemInfo.maxTextureSize.ToString());

			US.UIManager.Instance.SetDbgCode("VSyncCount = " + QualitySettings.vSyncCount.ToString());
			US.UIManager.Instance.SetDbgCode("GameQuality = " + QualityManager.Instance.GameQuality.ToString());
		}

		/// <summary>
		/// Unsubscribes itself so the token is handled once. The token is sent to the server only
		/// if the network is connected at that moment.
		/// </summary>
		void OnDeviceTokenReceived(IOSNotificationDeviceToken token)
		{
			Debug.LogWarning("OnTokenReceived : " + token.tokenString);
			iOSToken = token.tokenString;			
			IOSNotificationController.OnDeviceTokenReceived -= OnDeviceTokenReceived;
			IsDeviceTokenReceived = true;
			
			if(NetworkManager.Instance.IsConnected == true)
				NetworkManager.Instance.SendRegisterGCM(iOSToken);
		}

		void HandleOnLocalNotificationReceived (ISN_LocalNotification notification) 
		{
			Debug.LogWarning("!!! HandleOnLocalNotificationReceived");
		}

		/// <summary>
		/// Unsubscribes after the first scheduling result; the result itself is not read.
		/// </summary>
		void OnNotificationScheduleResult (ISN_Result res) 
		{ 
			IOSNotificationController.OnNotificationScheduleResult -= OnNotificationScheduleResult;
		}

		/// <summary>
		/// Unsubscribes after the first locale arrives. myNation changes only when the country code
		/// names a value of eNationType2, and that value is converted to eNationType by its
		/// underlying number.
		/// </summary>
		void GetLocale(ISN_Locale locale)
		{
			Debug.Log("GetLocale : " + locale.CountryCode);
			if (System.Enum.IsDefined(typeof(eNationType2), locale.CountryCode))
			myNation = (eNationType)System.Enum.Parse( typeof(eNationType2), locale.CountryCode);
			IOSNativeUtility.OnLocaleLoaded -= GetLocale;
		}

		/// <summary>
		/// Clears the session flags so the next login re-sends the friend list and treats the lobby
		/// as a first visit. It also logs out of Facebook if logged in, releases the player car,
		/// reinitialises user and network data and returns to the load-lobby screen. Setting
		/// ReceiveUserData to false also stops notification scheduling until new data arrives.
		/// </summary>
		public void UserLogout()
		{
			ReceiveUserData = false;
			IsFirstMoveLobby = true;
			IsInitFriendList = false;
			UISystem.Mode.Campaign.uRaceType.Reset();
			if(FaceBookMgr.IsLoggedIn)
				FaceBookMgr.LogOut();
			LobbyManager.Instance.ReleasePlayerCar();

			UserData.InitData();
			NetworkManager.Instance.InitData();
			US.UIManager.Instance.OpenMainUI(eMainUI.MU_LOADLOBBY);
		}

		// 임시 기능 , 캠페인 스테이지가 모두 구현되었는지 체크하는 기능
		public bool IsCampaignClear { get { return campaignAllClear_; } }

		public bool IsCampaignEnter {  get { return campaignAllEnter_; } }
		
		public RaceManager RaceManager { get; private set; }

		public User.Data  UserData { get; private set; }

		public User.OptionInfo OptionInfo { get; private set; }

		/// <summary>
		/// 현재 게임 모드
		/// </summary>
		public eGameMode CurrentGameMode
		{
			get { return RaceManager.GameMode; }
			set { RaceManager.GameMode = value; }
		}

		public RV3_CampaignModeTable CurrentStageTable { get; private set; }

		/// <summary>
		/// The getter returns None when there is no RaceManager, and the setter creates one on
		/// demand, so it never dereferences null.
		/// </summary>
		public ePlayType CurrentRaceMode
		{
			get
			{
				if(RaceManager == null)
					return ePlayType.None;
				return RaceManager.Mode;
			}
			set
			{
				if(RaceManager == null)
					RaceManager = new RaceManager();
				RaceManager.Mode = value;
			}
		}

		public void SetCurrentStageTable(RV3_CampaignModeTable _table)
		{
			CurrentStageTable = _table;
		}

		public bool TutorialRace
		{
			get
			{
				return m_IsTutorialRace;
			}
			set
			{
				m_IsTutorialRace = value;
			}
		}
		
		/// <summary>
		/// Each of these getters returns 0 when no stage table is set.
		/// </summary>
		public int CurrentChapterNum		{ get { if (CurrentStageTable == null) {return 0;} return CurrentStageTable.ChapterNum; } }
		public int CurrentStageNum			{ get { if (CurrentStageTable == null) {return 0;} return CurrentStageTable.StageNum; } }
		public int CurrentGroupNum 			{ get { if (CurrentStageTable == null) {return 0;} return CurrentStageTable.GroupNum; } }
		/// <summary>
		/// Falls back to -1 rather than 0 when no stage table is set.
		/// </summary>
		public int CurrentStageID 			{ get { if (CurrentStageTable == null) {return -1;} return CurrentStageTable.StageID; } }

		/// <summary>
		/// 유저 데이터 초기화
		/// </summary>
		public void InitUserInfo()
		{
			// UserData is looked up by tag only while it is null, and stays null if no tagged
			// object or component exists. OptionInfo is created once, but RoadData runs on every
			// call.
			if (UserData == null)
			{
				GameObject l_go = GameObject.FindGameObjectWithTag(Constants.Tag.UserData);
				if (l_go != null)
				{
					UserData = l_go.GetComponent<User.Data>();
				}
			}

			if (OptionInfo == null)
			{
				OptionInfo = new OptionInfo();				
			}
			OptionInfo.RoadData();
		}
		
		/// <summary>
		/// 고정 업데이터
		/// </summary>
		void FixedUpdate()
		{
			// Runs the input manager's fixed-step update once per physics step.
			CrossPlatformInputManager.FixedUpdateUnityInput();
		}

		/// <summary>
		/// 업데이터
		/// </summary>
		void Update()
		{
			// Ticks the race manager when one exists, then updates input every frame.
			if(RaceManager != null)
			{
				RaceManager.Update();
			}

			CrossPlatformInputManager.UpdateUnityInput();
		}

		/// <summary>
		/// 현재 캠페인 정보 얻기
		/// </summary>
		/// <returns></returns>
		public RV3_CampaignModeTable GetCurrentCampaignModeTable()
		{
			return CurrentStageTable;
		}

		/// <summary>
		/// 트랙 난비도 얻어오기
		/// </summary>
		/// <returns></returns>
		public float GetTrackDifficulty()
		{
			// Requires SetCurrentStageTable to have been called with a non-null table; otherwise
			// this throws a NullReferenceException.
			return CurrentStageTable.TrackDifficulty;
		}

		/// <summary>
		/// Set only after a successful friend-list response; cleared by UserLogout.
		/// </summary>
		bool IsInitFriendList = false;

		/// <summary>
		/// Sends nothing if the list was already loaded or the server is not connected. On OK the
		/// JSON goes to UserData and the flag is set; on any error a popup opens and the flag stays
		/// false, so a later call tries again.
		/// </summary>
		public void SendFriendList()
		{

			if (IsInitFriendList)
				return;
			if(NetworkManager.Instance.connectServer_ == false)
				return;

			NetworkManager.Instance.SendFriendList(0,
			                                       delegate(NetworkManager.HttpResult _err, JSONObject _json)
			                                       {
				if (_err == NetworkManager.HttpResult.OK)
				{
					IsInitFriendList = true;
					Instance.UserData.FromJsonObjectFriendList(_json);
				}
				else
				{
					US.UIManager.OpenErrorPopup(_err);
				}
			});
		}

		/// <summary>
		/// ! :: GameExit :: ! 
		/// </summary>
		public void Exit()
		{
			Application.Quit();
		}

		public void StartCountDown()
		{
			// Delegates the race countdown to RaceManager, which must exist.
			RaceManager.ReadyRace();
		}

		/// <summary>
		/// Resets the stage UI if present and resets the replay state. Outside replay mode it
		/// clears and restarts recording; in replay mode it turns recording off. Only then does it
		/// restart the race and reinitialise the camera.
		/// </summary>
		public void Restart()
		{
			if(UISystem.uStage.UI != null)
				UISystem.uStage.UI.Reset();

			if(ReplayMgr.Ins.IsReplayMode_ == false)
			{
				ReplayMgr.Ins.ResetRecording();
				ReplayMgr.Ins.SetRecording(true);
			}
			else
			{
				ReplayMgr.Ins.SetRecording(false);
			}

			ReplayMgr.Ins.ResetUpdate();
			
			RaceManager.Restart();
			CameraManager.Instance.Init();
		}

		public void ReadyRace()
		{
			// Only Speed and Item modes link the stage UI delegates; any other mode does nothing.
			switch (CurrentRaceMode)
			{
			case ePlayType.Speed: 
			case ePlayType.Item:
				if(UISystem.uStage.UI != null)
					UISystem.uStage.UI.LinkDelegate();
					break;
			}
		}

		/// <summary>
		/// Static caches shared by all callers, filled by SetRaceTable and read by the nitro
		/// getters.
		/// </summary>
		static RV3_NitroChargeSpeedTable[] NitroChargeSpeedTables;
		static RV3_NitroChargeTimeTable[] NitroChargeTimeTables;
		#region static Func

		/// <summary>
		/// Checked in priority order. An open exit menu is continued; the waiting overlay goes to
		/// the exit menu's cancel event; otherwise the open sub UI handles Escape, and failing that
		/// the main UI does.
		/// </summary>
		private	void OnCancelBtn()
		{
			if (US.uExitMenu.Instance.activeSelf)
			{
				US.uExitMenu.Instance.OnClick_Continue();
			}
			else if (US.uWating.Instance.activeSelf)
			{
				US.uExitMenu.Instance.Event_CancelBtn();
			}
			else if (US.UIManager.Instance.GetCurSubUIType() != eSubUI.NONE)
			{
				US.UIManager.Instance.GetCurSubUI().OnKeyEscape();
			}
			else
			{
				US.UIManager.Instance.GetCurMainUI().OnKeyEscape();
			}
		}
		/// <summary>
		/// 니트로 시간 및 속도 정보 초기화
		/// </summary>
		public static void SetRaceTable()
		{
			// Loads each table only when it is null or empty, so repeated calls reuse the cache.
			if (NitroChargeSpeedTables == null || NitroChargeSpeedTables.Length == 0)
				NitroChargeSpeedTables = MyData.Data.DataManager.GetRV3_NitroChargeSpeedTables();

			if (NitroChargeTimeTables == null || NitroChargeTimeTables.Length == 0)
				NitroChargeTimeTables = MyData.Data.DataManager.GetRV3_NitroChargeTimeTables();
		}

		/// <summary>
		/// 니트로 시간 및 속도 정보 얻기
		/// </summary>
		public static RV3_NitroChargeSpeedTable GetNitroChargeSpeedTable(int _Index)
		{
			// Indexes past the end clamp to the last entry. Example: with 5 entries, index 7
			// returns entry 4. SetRaceTable must have filled the cache first.
			if ( _Index >= NitroChargeSpeedTables.Length)
				return NitroChargeSpeedTables[NitroChargeSpeedTables.Length - 1];
				
			return NitroChargeSpeedTables[_Index];
		}

		/// <summary>
		/// 니트로 시간 정보 얻기
		/// </summary>
		public static RV3_NitroChargeTimeTable GetNitroChargeTimeTables(int _Index)
		{
			// Same clamping as the speed table. Example: with 3 entries, index 3 returns entry 2.
			if ( _Index >= NitroChargeTimeTables.Length)
				return NitroChargeTimeTables[NitroChargeTimeTables.Length - 1];

			return NitroChargeTimeTables[_Index];
		}

		/// <summary>
		/// 니트로 시간정보 리스트 사이즈 얻어오기
		/// </summary>
		/// <returns></returns>
		public static int GetNitroChargeTimeTablesCount()
		{
			// Returns 0 until SetRaceTable has loaded the time tables.
			if (NitroChargeTimeTables == null)
				return 0;

			return NitroChargeTimeTables.Length;
		}
		
		/// <summary>
		/// Enum StringTable 에서 String 리턴
		/// </summary>
		/// <param name="v_ID"></param>
		/// <returns></returns>
		public static string GetEnumString(string v_ID)
		{
			// Falls back to the ID string itself when no row matches.
			RV3_StringEnumTable l_Table = DataManager.GetRV3_StringEnumTable(v_ID);
			
			if (l_Table == null)
			{
				return v_ID;
			}
			return DataManager.GetRV3_StringEnumTable(v_ID).Desc;
		}

		/// <summary>
		/// Strnig Table 에서 String 리턴
		/// </summary>
		/// <param name="v_ID"></param>
		/// <returns></returns>
		public static string GetString(int v_ID)
		{
			// For an unknown ID this logs an error and returns an empty string instead of null.
			RV3_StringTable l_Table = DataManager.GetRV3_StringTable(v_ID);
			if (l_Table != null)
			{
				return DataManager.GetRV3_StringTable(v_ID).Desc;
			}
			Debug.LogError("Not Find StringTable : ID = " + v_ID);
			return string.Empty;
		}

		public static int GetBodyDecalTableIndex(RV3_CarDecalGroupTable _Table, int _Slot)
		{
			// Slots 0 to 4 map to Index1 to Index5; any other slot returns 0.
			switch (_Slot)
			{
			case 0: return _Table.Index1;
			case 1: return _Table.Index2;
			case 2: return _Table.Index3;
			case 3: return _Table.Index4;
			case 4: return _Table.Index5;
			}

			return 0;
		}

		/// <summary>
		/// Wating UI  Show/Hide
		/// </summary>
		/// <param name="IsShow"></param>
		public void ShowLoading(bool IsShow)
		{
			// Shows or hides the shared waiting overlay, which OnCancelBtn also checks.
			US.uWating.Instance.SetActive(IsShow);
		}
		#endregion
		
		/// <summary>
		/// Show DebugCode
		/// </summary>
		public bool IsShowDebugCode
		{
			get { return m_ShowDebugCode; }
		}
		#region Variables

		/// <summary>
		/// 시작 국가
		/// </summary>
		public eNationType myNation = eNationType.GBR;

		/// <summary>
		/// 캐릭터 바디 사이즈 3D 모델 작업 되기 전까지
		/// </summary>
		public float BodyScale = 3.0f;

		/// <summary>
		/// Exellent 스타트러 시간
		/// </summary>
		public float ExcellentStartBoosterTime = 4.0f;

		/// <summary>
		/// Good 스타트러 시간
		/// </summary>
		public float GoodStartBoosterTime = 2.0f;

		/// <summary>
		/// 시작 UI 페이지 ::  Inspector 사용
		/// </summary>
		[SerializeField] eMainUI startUI_ = eMainUI.MU_LOGO_DORSAREN;

		/// <summary>
		/// 자동 뒤집기 기능 :: 0 = off, 1 = on
		/// </summary>
		public bool IsAutoFlip = true;

		/// <summary>
		/// 튜토리얼인지 아닌지
		/// </summary>
		private bool m_IsTutorialRace = false;

		/// <summary>
		/// Inspector-only flag, read through IsShowDebugCode.
		/// </summary>
		[SerializeField]
		private bool m_ShowDebugCode = false;

		/// <summary>
		/// 첫 로비 오픈인지 아닌지
		/// </summary>
		public bool IsFirstMoveLobby = true;
		#endregion
	}
}
