/*
 * Sends game analytics and ad-campaign traffic to two back ends, the ValuePotionManager SDK and a
 * serialized GoogleAnalyticsManager, each switched by its own flag. Awake publishes the singleton.
 * Init must then run to initialise the SDK, subscribe its callbacks and start Google Analytics,
 * and OnDestroy releases Google Analytics. UI code calls CacheCampain as screens initialise to
 * preload interstitial placements, and runs SendCampain as a coroutine to open the placement that
 * matches the screen or popup being entered. IsActiveCampain is shared state: it is raised when an
 * interstitial is requested or opens and lowered by the fail and close callbacks or by a
 * five-second timeout, so SendCampain can hold its caller until the ad is gone.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Revolt3;

public class AnalyticsManager : MonoBehaviour
{
	#region Member Variables
	/// <summary>
	/// Set only by Awake and never cleared in this class, so Instance is null until this component
	/// has awoken and afterwards points at the most recent instance to wake.
	/// </summary>
	private static AnalyticsManager m_Instance = null;
	
	/// <summary>
	/// Upper bound, in real-time seconds, that SendCampain waits on IsActiveCampain before forcing
	/// it back to false, so a close or fail callback that never arrives cannot hold the caller
	/// forever.
	/// </summary>
	private const float MAX_ACTIVE_CAMPAIN_TIME = 5f;
	
	[SerializeField]
	private GoogleAnalyticsManager m_GA = null;
	
	/// <summary>
	/// True while an interstitial is thought to be on screen; written by ReqSendCampain, the three
	/// interstitial callbacks and the SendCampain timeout, and polled by SendCampain.
	/// </summary>
	private bool m_IsActiveCampain = false;
	
	//! VP(ValuePage) 사용 유무 ( VP 연동시에만 true, GooglePlay 출시시에는 false 후 출시 )
	private bool m_UseVP = true;
	//! GoogleAnalytics 사용 유무	
	private bool m_UseGA = true;
	
	#endregion
	#region Properties

	public static AnalyticsManager Instance
	{
		get
		{
			return m_Instance;
		}
	}
	
	public bool IsActiveCampain
	{
		get{ return m_IsActiveCampain; }
		set{ m_IsActiveCampain = value; }
	}
	
	#endregion
	#region Member Functions

	/// <summary>
	/// Only registers the singleton; SDK setup and callback subscription happen in Init, so Init
	/// has to be called before any event or campaign is sent.
	/// </summary>
	void Awake()
	{
		m_Instance = this;
	}

	/// <summary>
	/// Meant to run once after Awake, because each += adds another subscription and a second call
	/// would deliver every SDK callback twice.
	/// </summary>
	public void Init()
	{
		if( m_UseVP )
		{
			ValuePotionManager.Initialize();
			
			// Campain (OnReqOpenInterstitial , OnReqFailToOpenInterstitial, OnReqCloseInterstitial)
			// - OnReqOpenInterstitial : AnalyticsManager.SendCampain 에서 Unity 캠페인 호출 시점 체크를 위해 IsActiveCampain을 True로 세팅(캠페인 사용 중 상태)
			//                           하지만, 내가 원하는 타이밍에 체크하기 쉽지 않으므로, 안정적인 캠페인 사용 체크를 위해 Timer를 돌려 5초간만 유효하도록 로직 추가
			// - OnReqFailToOpenInterstitial : VP 캠페인 호출 후 에러 Return 시 IsActiveCampain을 false로 세팅하여 캠페인 사용 중 상태 Clear
			// - OnReqCloseInterstitial : VP 캠페인 호출 후 정상적으로 종료 시 IsActiveCampain을 false로 세팅하여 캠페인 사용 중 상태 Clear
			ValuePotionManager.OnRequestRewards += OnReqRewardCampainValuePotion;
			// Campaign purchase requests go to OnReqPurchaseCampainValuePotion, which either opens
			// a shop popup or starts an in-app purchase.
			ValuePotionManager.OnRequestPurchase += OnReqPurchaseCampainValuePotion;
			ValuePotionManager.OnOpenInterstitial += OnReqOpenInterstitial;
			ValuePotionManager.OnFailToOpenInterstitial += OnReqFailToOpenInterstitial;
			ValuePotionManager.OnCloseInterstitial += OnReqCloseInterstitial;
			
			// Starts idle so the first SendCampain does not wait on a leftover flag.
			IsActiveCampain = false;
		}
		
		if( m_UseGA )
		{
			// Turning m_UseGA off here is what lets SendEvent call m_GA without its own null
			// check.
			if( m_GA != null )
				m_GA.Init();
			else
				m_UseGA = false;
		}
	}

	/// <summary>
	/// Shuts down only the Google Analytics side; nothing is done for the ValuePotion side.
	/// </summary>
	void OnDestroy()
	{	
		if( m_UseGA )
		{
			if( m_GA != null )
				m_GA.Rel();
		}
	}
	
	//! 유저 정보 PUSH (Use ValuePotion SDK)
	//! 유저의 레벨(iLevel), 계정 타입(0 : Guest, 1 : FB, 2 : Google+) 
	public void SendUserInfo(int iLevel , string strAccountType)
	{
		if( m_UseVP )
		{
			ValuePotionManager.SetUserLevel( iLevel );
			ValuePotionManager.SetUserAccountType( strAccountType );
		}
	}
	
	//! 일반 Event 처리
	public void SendEvent(string strCategory , string strAction , string strLabel , float fValue)
	{
		// The two back ends are independent, so with both flags on, each event is recorded once in
		// each service.
		if( m_UseVP )
		{
			ValuePotionManager.TrackEvent( strCategory, strAction, strLabel, fValue );
		}
		
		if( m_UseGA )
		{
			m_GA.LogEvent(strCategory, strAction, strLabel, fValue);
		}
	}

	//! 구매 Event 처리
	public void SendPurchaseEvent( string strProductID , string strAndroidOrderID , string striOSOrderID )
	{
		if( m_UseVP )
		{
			// Looks up the product price in the shop goods table; rows not priced in cash are
			// skipped, the loop stops at the first row whose ID equals strProductID, and if no row
			// matches, bGet stays false and nothing is tracked.
			bool bGet = false;
			double dPrice = 0f;
			string strTransationID = string.Empty;
			MyData.Data.RV3_ShopGoodsTable[] tables = MyData.Data.DataManager.GetRV3_ShopGoodsTables();
			for( int i = 0; i < tables.Length; ++i )
			{
				if( !tables[i].GoodsPriceType.Equals(MyData.Data.eCostType.Cash) )
					continue;
					
				if(tables[i].ID.Equals(strProductID))
				{
					// The transaction ID sent to the SDK is taken from strAndroidOrderID.
					strTransationID = strAndroidOrderID;
					dPrice = tables[i].GoodsPrice;
					bGet = true;
					break;
				}
			}
			
			if(bGet)
			{
				// Reports the table price with the IAP category and the currency label constant;
				// for example, a matching cash row priced 4.99 is sent with a price of 4.99 and
				// the Android order ID.
				ValuePotionManager.TrackPurchaseEvent(
					Constants.Ananlytics.Category_IAP,
					dPrice,
					Constants.Ananlytics.Label_Currency_USD,
					strTransationID,
					strProductID
				);
			}
		}
	}
	
	/// <summary>
	/// Coroutine for UI code: it can request one placement for the main screen and one for the sub
	/// UI. Afterwards, while IsActiveCampain is set, it polls every 0.1 seconds until the flag
	/// clears or MAX_ACTIVE_CAMPAIN_TIME passes, so a caller that yields on it waits for the ad to
	/// finish.
	/// </summary>
	public IEnumerator SendCampain(eMainUI mainUI , eSubUI subUI , UISystem.UIValueBase valueBase = null)
	{
		// 비추 기능 사용하지 않을 시에는 호출 X
		if( !m_UseVP ) yield break;
		
		//////////////////////////////////////////////////////////////////////////////////////////////////////
		// 로비 진입 : PM_Entry_Lobby
		// 레이스 진입 : PM_Entry_Race2Lobby
		// 커스터마이징 진입 : PM_Entry_Customize
		// 다운로드 진입 : PM_Entry_Download
		// 로드 -> 로비 : PM_Entry_Load2Lobby
		// 쇼룸 진입 : PM_Entry_ShowRoom
		// 스테이지 선택 : PM_Entry_Stage
		// 업그레이드 진입 : PM_Entry_Upgrade
		//////////////////////////////////////////////////////////////////////////////////////////////////////
		
		//! MainUI 캠페인 사용 체크
		if( !mainUI.Equals(eMainUI.MU_NONE) )
		{
			// Main screens with no case here request no interstitial.
			switch(mainUI)
			{
				case eMainUI.MU_LOAD_TUTORIAL_RACE:
					ReqSendCampain(Constants.Ananlytics.PM_Entry_Load2Tutorial); // 튜토리얼 진입
					break;
				case eMainUI.MU_LOBBY_TO_RACE:
					ReqSendCampain(Constants.Ananlytics.PM_Entry_Lobby2Race); // 로비 -> 레이스 진입	
					break;
				case eMainUI.MU_RACE_TO_LOBBY:
					ReqSendCampain(Constants.Ananlytics.PM_Entry_Race2Lobby); // 레이스 -> 로비 진입
					break;
				case eMainUI.MU_CUSTOMIZE:
					ReqSendCampain(Constants.Ananlytics.PM_Entry_Customize); // 커스터 마이징 진입	
					break;
				case eMainUI.MU_DOWNLOAD:
					ReqSendCampain(Constants.Ananlytics.PM_Entry_Download); // 다운 로드 진입
					break;
				case eMainUI.MU_LOADLOBBY:
					ReqSendCampain(Constants.Ananlytics.PM_Entry_Load2Lobby); // 로드 -> 로비 진입
					break;
				case eMainUI.MU_LOBBY:
					ReqSendCampain(Constants.Ananlytics.PM_Entry_Lobby); // 로비 진입
					break;
				case eMainUI.MU_SHOWROOM:
					ReqSendCampain(Constants.Ananlytics.PM_Entry_ShowRoom); // 쇼룸 진입
					break;
				case eMainUI.MU_STAGE:
					ReqSendCampain(Constants.Ananlytics.PM_Entry_Stage); // 스테이지 진입
					break;
				case eMainUI.MU_UPGRADE:
					ReqSendCampain(Constants.Ananlytics.PM_Entry_Upgrade); // 업그레이드 진입
					break;
			}
		}
		
		// SubUI 캠페인 사용 체크
		if( !subUI.Equals(eSubUI.SU_NONE) )
		{
			// Each sub UI maps to one fixed placement, except the race result, whose placement
			// depends on the game mode and the current stage.
			switch(subUI)
			{
				case eSubUI.SU_POPUP_SELECT_WGP_RANK:
					ReqSendCampain(Constants.Ananlytics.PM_Entry_WGPMode);
					break;
				case eSubUI.SU_POPUP_CHAPTER_SELECT:
					ReqSendCampain(Constants.Ananlytics.PM_Entry_CampaignMode);
					break;
				case eSubUI.SU_EFFECT_LEVELUP:
					ReqSendCampain(Constants.Ananlytics.PM_Entry_LevelUp);
					break;
				case eSubUI.SU_POPUP_LIMIT_RACE_SELECT:
					ReqSendCampain(Constants.Ananlytics.PM_Entry_LimitMode);
					break;
				case eSubUI.SU_POPUP_MULTI_MAIN:
					ReqSendCampain(Constants.Ananlytics.PM_Entry_MultiMode);
					break;
				case eSubUI.SU_EFFECT_CLASSUP:
					ReqSendCampain(Constants.Ananlytics.PM_Entry_ClassUp);
					break;
				case eSubUI.SU_EFFECT_NEWCAR:
					ReqSendCampain(Constants.Ananlytics.PM_Entry_NewCar);
					break;
				case eSubUI.SU_MSGBOX_VIP_LEVELUP:
					ReqSendCampain(Constants.Ananlytics.PM_Entry_VipLevelUp);
					break;
				case eSubUI.SU_POPUP_CARGO:
					ReqSendCampain(Constants.Ananlytics.PM_Entry_Cargo);
					break;
				case eSubUI.SU_POPUP_EXCLUSIVE_ITEMS:
					ReqSendCampain(Constants.Ananlytics.PM_Entry_ExclusiveItem);
					break;
				case eSubUI.SU_POPUP_INVENTORY:
					ReqSendCampain(Constants.Ananlytics.PM_Entry_Inventory);
					break;
				case eSubUI.SU_POPUP_LOGIN_SNS:
					ReqSendCampain(Constants.Ananlytics.PM_Entry_Login);
					break;
				case eSubUI.SU_POPUP_SELECT_MODE:
					ReqSendCampain(Constants.Ananlytics.PM_Entry_ModeSelect);
					break;
				case eSubUI.SU_POPUP_OPTION:
					ReqSendCampain(Constants.Ananlytics.PM_Entry_Option);
					break;
				case eSubUI.SU_RACE_RESULT_SUCCESS_FAILED:
					UISystem.UIRaceRsultValue raceValue = null;
					// The race-result case needs valueBase to be a UIRaceRsultValue; with null it
					// requests nothing, and the explicit cast throws if another UIValueBase
					// subclass is passed.
					if (valueBase != null)
					{
						raceValue = (UISystem.UIRaceRsultValue)valueBase;
					}
					
					if( raceValue == null ) break;
					
					// Only CAMPAIGN and LIMIT modes map to a placement; other modes leave the
					// switch with no request.
					switch(raceValue.GameMode_)
					{
						case eGameMode.CAMPAIGN:
							{
								int iChapterID = GameManager.Instance.CurrentChapterNum;
								int iStageID = GameManager.Instance.CurrentStageNum;
								// Appends the chapter and stage to the base placement; for
								// example, a successful chapter 3, stage 7 race gives
								// PM_RaceResult_Campaign_Success + "_3_7".
								string strPM = raceValue.IsSuccess ? 
									(Constants.Ananlytics.PM_RaceResult_Campaign_Success + "_" + iChapterID.ToString() + "_" + iStageID.ToString()) :
										(Constants.Ananlytics.PM_RaceResult_Campaign_Fail + "_" + iChapterID.ToString() + "_" + iStageID.ToString());
								ReqSendCampain(strPM);
							}
							break;
						case eGameMode.LIMIT:
							{
								// Limit mode uses the group number in place of the chapter; for
								// example, a failed group 2, stage 5 race gives
								// PM_RaceResult_Limit_Fail + "_2_5".
								int iGroupID = GameManager.Instance.CurrentGroupNum;
								int iStageID = GameManager.Instance.CurrentStageNum;
								string strPM = raceValue.IsSuccess ? 
									(Constants.Ananlytics.PM_RaceResult_Limit_Success + "_" + iGroupID.ToString() + "_" + iStageID.ToString()) :
										(Constants.Ananlytics.PM_RaceResult_Limit_Fail + "_" + iGroupID.ToString() + "_" + iStageID.ToString());
								ReqSendCampain(strPM);
							}
							break;
					}
					break;				
			}
		}
		
		// Waits only when a request above, or an earlier one still active, has left the flag set;
		// the close or fail callback normally clears it.
		if( IsActiveCampain )
		{
			// The timeout is measured against realtimeSinceStartup rather than scaled game time.
			float fCheckTime = Time.realtimeSinceStartup;
			while( IsActiveCampain )
			{
				yield return new WaitForSeconds(0.1f);
				// For example, if a request is made at 10.0 s real time and no callback arrives,
				// the flag is forced off on the first check at or after 15.0 s, about fifty polls
				// later.
				if(Time.realtimeSinceStartup - fCheckTime >= MAX_ACTIVE_CAMPAIN_TIME)
				{
					IsActiveCampain = false;
				}
			}
		}
		
		yield return null;
	}
	
	/// <summary>
	/// Raises IsActiveCampain right after asking the SDK to open the placement, without waiting for
	/// OnReqOpenInterstitial, so SendCampain's wait loop starts at once; the fail or close callback
	/// lowers it again.
	/// </summary>
	private void ReqSendCampain(string strPlacement)
	{
		if( m_UseVP )
		{
			ValuePotionManager.OpenInterstitial(strPlacement);
			IsActiveCampain = true;
			Debug.Log("############# ReqSendCampain!! : " + strPlacement);
		}
	}
	
	/// <summary>
	/// Preloads the placements a screen is likely to open next, so a later SendCampain does not
	/// wait on a load. Screens with an empty case or no case cache nothing.
	/// </summary>
	public void CacheCampain(eMainUI mainUI , eSubUI subUI)
	{
		// 비추 기능 사용하지 않을 시에는 호출 X
		if( !m_UseVP ) return;
		
		// MainUI 캐쉬 함수 ( 만약 SU_LOADING 상태에서 했을 시 서버 ID를 알 수 없어 오류 발생 [All PlayerPrefs Clear 후 SU_Loading 상태 캐쉬 호출]
		//					하지만 AppStart Clear 체크가 되지 않았으므로 PlayerPrefs로 # sid=31 # 이렇게 들어가게 됨 )
		if( !mainUI.Equals(eMainUI.MU_NONE) )
		{
			// 각각의 MainUI Init 함수쪽에 Cache코드 추가
			switch(mainUI)
			{
				case eMainUI.MU_LOGO_DORSAREN:
					break;
				case eMainUI.MU_DOWNLOAD:
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_Load2Tutorial);
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_Load2Lobby);
					break;
				case eMainUI.MU_LOADLOBBY:
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_Login);
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_Lobby);
					break;
				// The lobby and the return from a race share one list of ten placements.
				case eMainUI.MU_LOBBY:
				case eMainUI.MU_RACE_TO_LOBBY:
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_Load2Lobby);
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_ShowRoom);
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_VipLevelUp);
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_Inventory);
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_Upgrade);
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_Customize);
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_Cargo);
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_ModeSelect);
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_Option);
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_ExclusiveItem);
					break;
				case eMainUI.MU_UPGRADE:
					break;
				case eMainUI.MU_CUSTOMIZE:
					break;
				case eMainUI.MU_SHOWROOM:
					break;
				case eMainUI.MU_STAGE:
					// Preloads the race-result placements under their base names, together with
					// the return-to-lobby and level-up placements.
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_Race2Lobby);
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_LevelUp);
					ReqCacheCampain(Constants.Ananlytics.PM_RaceResult_Campaign_Success);
					ReqCacheCampain(Constants.Ananlytics.PM_RaceResult_Campaign_Fail);
					ReqCacheCampain(Constants.Ananlytics.PM_RaceResult_Limit_Success);
					ReqCacheCampain(Constants.Ananlytics.PM_RaceResult_Limit_Fail);
					break;
				case eMainUI.MU_LOBBY_TO_RACE:
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_Stage);
					break;				
				case eMainUI.MU_LOAD_TUTORIAL_RACE:
					break;
				case eMainUI.MU_CAMERA_SCENE:
					break;	
				case eMainUI.MU_CREDIT:
					break;	
			}
		}
		
		if( !subUI.Equals(eSubUI.SU_NONE) )
		{
			// 각각의 SubUI Show 함수에 Cache 코드 추가
			switch(subUI)
			{
				// Sub UIs not listed here cache nothing.
				case eSubUI.SU_SCENARIO_NEWCAR:
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_NewCar);
					break;
				case eSubUI.SU_POPUP_CARGO_INFO:
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_NewCar);
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_ClassUp);					
					break;
				// Mode selection preloads every mode-entry placement plus the lobby-to-race one,
				// since any of them can follow.
				case eSubUI.SU_POPUP_SELECT_MODE:
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_CampaignMode);
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_LimitMode);
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_WGPMode);
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_MultiMode);
					ReqCacheCampain(Constants.Ananlytics.PM_Entry_Lobby2Race);
					break;
			}
		}
	}
	
	/// <summary>
	/// Ignores empty names and placements the SDK already holds, so repeated CacheCampain calls for
	/// the same screen do not request the same ad again.
	/// </summary>
	private void ReqCacheCampain(string strPlacement)
	{
		if( strPlacement.Length.Equals(0) ) return;
		
		if( !ValuePotionManager.HasCachedInterstitial(strPlacement))
		{
			ValuePotionManager.CacheInterstitial(strPlacement);
			Debug.Log("############# ReqCacheCampain!! : " + strPlacement);
		}		
	}
	
	/// <summary>
	/// SDK reward callback. Only the first entry of itemDic is used, and an empty array does
	/// nothing. That entry must contain campaignId, name and a boxed int quantity.
	/// </summary>
	private void OnReqRewardCampainValuePotion(string strPlacement, Dictionary<string, object>[] itemDic)
	{
		if( itemDic.Length.Equals(0) ) return;
		
		// The campaign ID is passed on as the token for the server reward request.
		ReqRewardCampainValuePotion(
				itemDic[0]["campaignId"].ToString(),
				itemDic[0]["name"].ToString(),
				(int)itemDic[0]["quantity"]
			);	
	}
	
	/// <summary>
	/// Maps the lower-cased SDK reward name onto an eRewardType name and, for materials, a fixed
	/// item ID; unknown names return without contacting the server. For example, "Iron2" with count
	/// 3 becomes Item, item 11002, count 3.
	/// </summary>
	private void ReqRewardCampainValuePotion(string strToken , string strName , int iCount)
	{
		string strRewardType = strName.ToLower();
		string strRewardName = MyData.Data.eRewardType.None.ToString(); 
		// Stays 0 for rewards that are not items, such as coin, gem or VIP cards.
		int iItemID = 0;
		int iRewardCount = iCount;
		
		if( strRewardType.Equals(Constants.eVPEventItem.coin.ToString()) )
		{
			strRewardName = MyData.Data.eRewardType.Coin.ToString();
		}
		else if( strRewardType.Equals(Constants.eVPEventItem.gem.ToString()) )
		{
			strRewardName = MyData.Data.eRewardType.Gem.ToString();
		}
		else if( strRewardType.Equals(Constants.eVPEventItem.token.ToString()) )
		{
			strRewardName = MyData.Data.eRewardType.Token.ToString();
		}
		else if( strRewardType.Equals(Constants.eVPEventItem.ticket.ToString()) )
		{
			strRewardName = MyData.Data.eRewardType.Ticket.ToString();
		}
		else if( strRewardType.Equals(Constants.eVPEventItem.battery.ToString()) )
		{
			strRewardName = MyData.Data.eRewardType.Battery.ToString();
		}
		else if( strRewardType.Equals(Constants.eVPEventItem.iron1.ToString()) )
		{
			// Every material reward shares eRewardType.Item and differs only by iItemID.
			strRewardName = MyData.Data.eRewardType.Item.ToString();
			iItemID = 11001;
		}
		else if( strRewardType.Equals(Constants.eVPEventItem.iron2.ToString()) )
		{
			strRewardName = MyData.Data.eRewardType.Item.ToString();
			iItemID = 11002;			
		}
		else if( strRewardType.Equals(Constants.eVPEventItem.plastic1.ToString()) )
		{
			strRewardName = MyData.Data.eRewardType.Item.ToString();
			iItemID = 12001;
		}
		else if( strRewardType.Equals(Constants.eVPEventItem.plastic2.ToString()) )
		{
			strRewardName = MyData.Data.eRewardType.Item.ToString();
			iItemID = 12002;			
		}
		else if( strRewardType.Equals(Constants.eVPEventItem.rubber1.ToString()) )
		{
			strRewardName = MyData.Data.eRewardType.Item.ToString();
			iItemID = 13001;
		}
		else if( strRewardType.Equals(Constants.eVPEventItem.rubber2.ToString()) )
		{
			strRewardName = MyData.Data.eRewardType.Item.ToString();
			iItemID = 13002;			
		}
		else if( strRewardType.Equals(Constants.eVPEventItem.carbon1.ToString()) )
		{
			strRewardName = MyData.Data.eRewardType.Item.ToString();
			iItemID = 14001;
		}
		else if( strRewardType.Equals(Constants.eVPEventItem.carbon2.ToString()) )
		{
			strRewardName = MyData.Data.eRewardType.Item.ToString();
			iItemID = 14002;			
		}
		else if( strRewardType.Equals(Constants.eVPEventItem.titanium1.ToString()) )
		{
			strRewardName = MyData.Data.eRewardType.Item.ToString();
			iItemID = 15001;
		}
		else if( strRewardType.Equals(Constants.eVPEventItem.titanium2.ToString()) )
		{
			strRewardName = MyData.Data.eRewardType.Item.ToString();
			iItemID = 15002;			
		}
		else if( strRewardType.Equals(Constants.eVPEventItem.vipcard1.ToString()) )
		{
			strRewardName = MyData.Data.eRewardType.VipCard1.ToString();	
		}
		else if( strRewardType.Equals(Constants.eVPEventItem.vipcard2.ToString()) )
		{
			strRewardName = MyData.Data.eRewardType.VipCard2.ToString();
		}
		else if( strRewardType.Equals(Constants.eVPEventItem.vipcard3.ToString()) )
		{
			strRewardName = MyData.Data.eRewardType.VipCard3.ToString();
		}
		else
		{
			return;
		}
		
		// An empty campaign token or a zero count sends nothing, even for a recognised reward.
		if( strToken.Length.Equals(0) || iRewardCount.Equals(0) ) return;
		
		// The reward is granted by the server request; RecvRewardCampainValuePotion handles the
		// reply.
		NetworkManager.Instance.SendVPEventItem(strToken,strRewardName,iItemID,iRewardCount,RecvRewardCampainValuePotion);
			
	}
	
	/// <summary>
	/// Only an OK result shows the confirmation message box; any other result is silent, and _json
	/// is not read.
	/// </summary>
	private void RecvRewardCampainValuePotion(NetworkManager.HttpResult _err, Boomlagoon.JSON.JSONObject _json)
	{
		if( _err == NetworkManager.HttpResult.OK )
		{
			UISystem.uMsgBox_Ok.Value commonMsg = new UISystem.uMsgBox_Ok.Value(
				Constants.STR.VP_ReceiveEventItem_Success_Title,
				Constants.STR.VP_ReceiveEventItem_Success_Msg,
				null);
			UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK , commonMsg);//! 메시지 팝업 출력( 이벤닷 아이템이 지급 되었습니다. ) 
		}
	}
	
	/// <summary>
	/// SDK purchase callback with three outcomes. Shop-navigation product IDs open the main shop
	/// popup on the matching tab. The BP and AM IDs open the BPAM shop popup. Any other ID is
	/// treated as a store product and bought through IABMgr.
	/// </summary>
	public void OnReqPurchaseCampainValuePotion(string strPlacement, string strName, string strProductID, int iQuantity, string strCampainID, string strContentID)
	{
		// Read once before branching, so a shop popup that is already the current sub UI is not
		// opened again.
		UISystem.SubUIBase curPopup = UISystem.UIManager.Instance.GetCurSubUI();
		
		//! 열려있는 팝업 리스트
		if( strProductID.Equals(Constants.Ananlytics.IAP_Item_Go_Shop_Special) 		||
			strProductID.Equals(Constants.Ananlytics.IAP_Item_Go_Shop_Package) 		||
			strProductID.Equals(Constants.Ananlytics.IAP_Item_Go_Shop_PartPackage)	||
			strProductID.Equals(Constants.Ananlytics.IAP_Item_Go_Shop_Coin) 		||
			strProductID.Equals(Constants.Ananlytics.IAP_Item_Go_Shop_Gem) )
		{
			// 팝업이 열려있지 않은 상태에서만 동작하도록
			if( GameManager.Instance.CurrentRaceMode.Equals(MyData.Data.ePlayType.None) )
			{
				// Opens the shop only while no race is being played (play type None) and only if
				// the current sub UI is not already this popup; otherwise the request is dropped.
				if( curPopup == null || !curPopup.GetUIType().Equals(eSubUI.SU_POPUP_SHOP_MAIN) )
				{
					// One of the five branches below always assigns value, because the outer test
					// admitted only these IDs.
					UISystem.uPopupShop_Main.Value value = null;
					if( strProductID.Equals(Constants.Ananlytics.IAP_Item_Go_Shop_Special) )
					{
						value = new UISystem.uPopupShop_Main.Value(eShopMainType.Special);
					}
					else if( strProductID.Equals(Constants.Ananlytics.IAP_Item_Go_Shop_Package) )
					{
						value = new UISystem.uPopupShop_Main.Value(eShopMainType.Package);
					}
					else if( strProductID.Equals(Constants.Ananlytics.IAP_Item_Go_Shop_PartPackage) )
					{
						value = new UISystem.uPopupShop_Main.Value(eShopMainType.PartsPackage);
					}
					else if( strProductID.Equals(Constants.Ananlytics.IAP_Item_Go_Shop_Coin) )
					{
						value = new UISystem.uPopupShop_Main.Value(eShopMainType.CoinShop);
					}
					else if( strProductID.Equals(Constants.Ananlytics.IAP_Item_Go_Shop_Gem.ToString()) )
					{
						value = new UISystem.uPopupShop_Main.Value(eShopMainType.GemShop);
					}
					
					UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SHOP_MAIN, value);
					Debug.Log("############# OnReqPurchaseCampainValuePotion!! ProductID = " + strProductID);
				}
			}
		}
		else if( strProductID.Equals(Constants.Ananlytics.IAP_Item_Go_Shop_Bp) 			||
				 strProductID.Equals(Constants.Ananlytics.IAP_Item_Go_Shop_Am) )
		{
			// 팝업이 열려있지 않은 상태에서만 동작하도록
			if( GameManager.Instance.CurrentRaceMode.Equals(MyData.Data.ePlayType.None) )
			{
				// Same rule as the main shop: outside a race only, and not when the BPAM popup is
				// already current.
				if( curPopup == null || !curPopup.GetUIType().Equals(eSubUI.SU_POPUP_SHOP_BPAM) )
				{
					UISystem.uPopupShop_BPAM.Value value = null;
					if( strProductID.Equals(Constants.Ananlytics.IAP_Item_Go_Shop_Bp) )
					{
						value = new UISystem.uPopupShop_BPAM.Value(eShopBPAMType.BPMarket);
					}	
					else if( strProductID.Equals(Constants.Ananlytics.IAP_Item_Go_Shop_Am) )
					{
						value = new UISystem.uPopupShop_BPAM.Value(eShopBPAMType.AfterMarket);
					}
					
					UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SHOP_BPAM , value);
					Debug.Log("############# OnReqPurchaseCampainValuePotion!! ProductID = " + strProductID);
				}
			}			
		}
		else
		{
			// Searches the table by Android store ID. itemID stays -1 when no row matches, and
			// then nothing is bought. The shopType and costType defaults are used only if a row
			// matches and overwrites them.
			int itemID = -1;
			int itemCount = 0;
			MyData.Data.eShopType shopType = MyData.Data.eShopType.GemShop;
			MyData.Data.eCostType costType = MyData.Data.eCostType.Cash;
			MyData.Data.RV3_ShopGoodsTable[] tables = MyData.Data.DataManager.GetRV3_ShopGoodsTables();	
			for( int i = 0; i < tables.Length; ++i )
			{
				if(tables[i].GoodsAndroidID.Equals(strProductID))
				{
					itemID = tables[i].ID;
					shopType = tables[i].ShopType;
					costType = tables[i].GoodsPriceType;
					itemCount = tables[i].GoodsCount;
					break;
				}
			}
			
			//!Gem 정액 구매 구매량 체크 
			if( itemID >=0 )
			{
				// The callback passed to BuyItem only sends an analytics event for cash purchases.
				IABMgr.Instance.BuyItem(shopType, costType, itemID, () =>
				{
					// VP로 잰캠 구매 시 구글 콘솔에서 주문 취소가 되었을 시 중복 보상이 발생하는 문제가 있으므로
					// 아예 이곳에 보상 하지 않도록... 주문 취소가 발생하더라도... No보상 but 캠페인 통계는 정상적으로 통계처리 됨...
					if( costType.Equals(MyData.Data.eCostType.Cash) )
					{
						// strAction stays empty for shop types other than Monthly, PackageShop and
						// GemShop, and then no event is sent.
						string strAction = string.Empty;
						string strLabel = string.Empty;
						
						//!캘페인 바우처 사용 시 VP에서 보상대금을 지불하게 된다.
						
						if( shopType.Equals(MyData.Data.eShopType.Monthly) )
						{
							strAction = Revolt3.Constants.Ananlytics.Action_Special;
							strLabel = itemID.ToString();
						}
						else if( shopType.Equals(MyData.Data.eShopType.PackageShop) )
						{							
							strAction = Revolt3.Constants.Ananlytics.Action_Package;
							strLabel = itemID.ToString();
						}
						else if( shopType.Equals(MyData.Data.eShopType.GemShop) )
						{
							strAction = Revolt3.Constants.Ananlytics.Action_Gem;
							// For example, a GemShop row with ID 301 and a count of 500 gives a
							// label of "301(500 " + Label_Gem + ")".
							strLabel = itemID.ToString() + "(" + itemCount.ToString() + " " + Revolt3.Constants.Ananlytics.Label_Gem + ")";
						}
						
						if( !string.IsNullOrEmpty(strAction) )
						{
							SendEvent(Revolt3.Constants.Ananlytics.Category_Shop, strAction, strLabel, Revolt3.Constants.Ananlytics.Value_Count);
							Debug.Log("############# OnReqPurchaseCampainValuePotion!! ProductID = " + strProductID);
						}
					}
				});	
			
			}
		}
	}
	
	private void OnReqOpenInterstitial(string strPlacement)
	{
		// Sets the same flag as ReqSendCampain, so an open report on its own is enough to make
		// SendCampain wait.
		IsActiveCampain = true;
		Debug.Log("############# OnReqOpenInterstitial!! : " + strPlacement );
	}
	
	private void OnReqFailToOpenInterstitial(string strPlacement , string strError)
	{
		// Clearing the flag here ends SendCampain's wait loop at the next poll, well before the
		// timeout.
		IsActiveCampain = false;
		Debug.Log("############# OnReqFailToOpenInterstitial : !!" + strPlacement + "(ERROR:" + strError + ")");
	}
	
	private void OnReqCloseInterstitial(string strPlacement)
	{
		// A normal close clears the flag the same way as a failure.
		IsActiveCampain = false;
		Debug.Log("############# OnReqCloseInterstitial!! : " + strPlacement);
	}
	
	#endregion
}
