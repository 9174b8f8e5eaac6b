/*
 * Handles all client-server exchange for the game from one MonoBehaviour singleton. HTTP requests
 * are built by the HttpBase object from HttpScriptLoader and sent through HttpController.
 * Multiplayer room traffic goes over a socket through NetEventHandler, with one handler per packet
 * type registered before connecting. Most HTTP senders follow one pattern: return early while a
 * busy flag is set, set it, send, then clear it in the Listener before applying the JSON to
 * GameManager's UserData or handing it to the caller. Awake keeps the first instance and starts
 * Init, which waits for GameManager and creates the HTTP components, so no request can go out
 * before that coroutine has run. Login chains ConnectHttp, UserInfo and LoadFromServer, and the
 * dummy-user methods drive extra room clients listed in HttpDemoConsole.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boomlagoon.JSON;
using Revolt3.Library;
using UISystem;
using UnityEngine;

namespace Revolt3
{
	/// <summary>
	/// 서버와 통신 및 서버로부터 받은 데이타 처리
	/// </summary>
	public class NetworkManager : MonoBehaviour
	{
		//FriendList는 메인 패킷 구조를 따르기 때문에, 
		//예외처리 부문을 고려해서 다른 패킷과 동시에 요청할 수 없게 한다.
		bool IsSendPKFriendList;
		/// <summary>
		/// Busy flag used only by SendFaceBook, so a Facebook request can overlap a request guarded
		/// by IsSendPK but not another Facebook request.
		/// </summary>
		bool IsSendPKSendFaceBook;
		/// <summary>
		/// Socket peer of the current room connection, or null when there is none. MultiJoin's
		/// connect callback sets it, and OnClose, OnMulti_ExitRoom and a failed connect clear it.
		/// While it is non-null, ReqMultiRoomJoin refuses with MULTI_ALREADY_USE, and the
		/// SendMulti_ methods send to it.
		/// </summary>
		StateObject MultiPeer;
		/// <summary>
		/// Reset to false on each successful connect and set to true only by OnMulti_ExitRoom.
		/// OnClose logs a disconnect only while it is still false, which separates a requested exit
		/// from a dropped connection.
		/// </summary>
		bool IsExitRoom;
		/// <summary>
		/// Invoked at the end of OnClose if assigned, after the game mode has been put back to
		/// CAMPAIGN.
		/// </summary>
		public CloseMulti closeMulti;
		/// <summary>
		/// When set, ReqMultiRoomJoin and MuiltJoin connect to a fixed endpoint instead of the
		/// first entry in the server list.
		/// </summary>
		public bool TestMode;
		public bool AbsoluteSuccess;
		/// <summary>
		/// Room key taken from the join-room response in OnMulti_JoinRoom and sent back to the
		/// server in SendMultiRaceResult, so a race result can only name the room last joined.
		/// </summary>
		string Multi_roomkey;
		/// <summary>
		/// Busy flag used only by ShopBuy, so a purchase can still go out while another IsSendPK
		/// request is pending.
		/// </summary>
		bool IsSendPKShopBuy;
		/// <summary>
		/// When false, Login reports HTTP_CONNECT_FAIL without sending, MsgCheck does nothing, and
		/// CarSelect reports success without contacting the server.
		/// </summary>
		public bool connectServer_;
		/// <summary>
		/// Shared busy flag for most requests. While it is true, any sender that checks it returns
		/// silently without calling its callback, so a second request is dropped, not queued. HTTP
		/// senders clear it in their Listener; room-socket senders rely on a later packet handler
		/// or on OnClose to clear it.
		/// </summary>
		bool IsSendPK;

		public enum AfterFail
		{
			RETRY,		// 다시 시도
			CANCEL,		// 취소
			EXIT,		// 종료
		} // enum AfterFail

		/// <summary>
		/// Result codes carried as the int err of each Listener and cast straight to this enum. OK,
		/// HTTP_SUCESS, SUCCESS, Success and NONE all share value 0, so a comparison with any of
		/// them means success. A code that is not listed still casts, but it has no name.
		/// </summary>
		public enum HttpResult
		{
			OK							= 0,
			HTTP_SUCESS					= 0,
			SUCCESS						= 0,				// the callers' other names of OK
			Success						= 0,
			NONE						= 0,
			HTTP_CONNECT_FAIL			= 1,
			ERR_HTTP_ERROR				= 3,			// 잘못된 호출입니다.
			HTTP_TIME_OUT				= 4,
			NEW_USER					= 16,

			/// <summary>
			/// Values in this group are produced by this class's multiplayer join code and passed
			/// to the NetEventHandler.resultConnect callback as ints, in place of a server error.
			/// </summary>
			MULTI_JOIN_FAIL				= 1001,
			MULTI_ROOMSERVER_SHOUTDOWN	= 1002,
			MULTI_ALREADY_USE			= 2002,

			/// <summary>
			/// Server-side rejection codes. Most senders hand them to the caller or to
			/// UIManager.OpenErrorPopup unchanged, without interpreting them.
			/// </summary>
			ERR_NOT_ENOUGH_BATTERY		= 10001,
			ERR_NOT_ENOUGH_GEM			= 10002,
			ERR_NOT_DEVEL				= 10003,
			ERR_NOT_ENOUGH_BP			= 10004,
			ERR_NOT_SUPPORT_MONEY		= 10005,
			ERR_NOT_ENTER_CAMPAING_LEVEL= 10006,
			ERR_NOT_ENOUGH_GOLD			= 10007,
			ERR_NOT_BUY_AFTER_ID		= 10008,
			ERR_NOT_BUY_BP_ID			= 10009,
			ERR_SAME_CAR_PART			= 10010,
			ERR_NOT_ENOUGH_CAR_KIT		= 10011,
			ERR_NOT_ENOUGH_MATERIAL		= 10012,
			ERR_NOT_STEP_UP				= 10013,
			ERR_NOT_ENOUGH_VEHICLE_CONDITION_TO_CAMPAIGN = 10014,
			ERR_NOT_ENOUGH_TICKET		= 10015,
			ERR_NOT_ENOUGH_TOKEN		= 10016,
			ERR_ALREADY_BUY_DECAL		= 10017,
			ERR_NOT_ENOUGH_LIMIT_RETRY_COUNT = 10018,
			ERR_NOT_FULL_LIMIT_BUY		= 10019,
			ERR_ALREADY_FACEBOOK_USER	= 10020,
			ERR_ALREADY_DORSAREN_USER		= 10021,
			ERR_USER_NOT_FOUND			= 10022,
			ERR_ALREADY_INVITE			= 10023,
			ERR_FREE_GACHA_HACK			= 10024,
			ERR_PASSWORD_FAIL			= 10025,
			ERR_USER_SEARCH_NOT_FOUND	= 10026,
			ERR_ALREADY_FRIEND			= 10027,
			ERR_NOT_COUPON				= 10028,
			ERR_USED_COUPON				= 10029,
			ERR_NOT_AD_REWARD			= 10030,
			ERR_DEVICE_ID_FAIL			= 10031,

			ERR_RESOURCE_MODE			= 50001,
			ERR_RESOURCE_SHOPGOODS		= 50002,
			ERR_RESOURCE_CampaignModeTable = 50003,
			ERR_RESOURCE_RandomTable	= 50004,
			ERR_RESOURCE_AttendanceTable= 50005,
			ERR_RESOURCE_UserLevelUpTable = 50006,
			ERR_RESOURCE_RV3_CarBodyTable = 50007,
			ERR_RESOURCE_RV3_ShopTable	= 50008,
			ERR_RESOURCE_CarStepTable	= 50009,
			ERR_RESOURCE_CarJointTable	= 50010,
			ERR_RESOURCE_DrawingTable	= 50011,
			ERR_RESOURCE_RV3_VIPTable	= 50012,
			ERR_RESOURCE_MODE_TYPE_NOT_LIMIT = 50013,
			ERR_USER_BATTERY_TYPE_NOT	= 60001,
			ERR_DB_USER_INFO			= 70001,
			ERR_DB_INVENTORY_CAR_PARTS	= 70002,
			ERR_DB_INVENTORY_MATERIAL	= 70003,
			ERR_DB_SINGLESTAGE			= 70004,
			ERR_DB_USER_INFO_UPDATE		= 70005,
			ERR_DB_USER_RANDOM_SHOP		= 70006,
			ERR_DB_NOT_FOUND_INVENTORY_CAR_PARTS	= 70007,
			ERR_DB_ADD_INVENTORY_CAR_PARTS	= 70008,
			ERR_LOGIC_ERROR				= 70009,
			ERR_DB_IGP_INFO				= 70010,
			ERR_SYSTEM					= 70011,
			ERR_IN_APP_HEACK			= 70012,
		} // enum HttpResult

		/// <summary>
		/// Enum order is used as an index into the serialized url array in Init, so entries there
		/// must line up with these members.
		/// </summary>
		public enum ServerUrl
		{
			LOCAL_SERVER,
			LIVE_SERVER,
			LOCAL_SERVER_kHJ,
			ALPHA_SERVER,
			CHINA_SERVER,
		}

		/// <summary>
		/// Common completion signature: the cast server code plus the raw response JSON, which may
		/// be null when the request failed.
		/// </summary>
		public delegate void onCallBack( HttpResult _err, JSONObject json );
		/// <summary>
		/// Echoes the request's tab, ranking type and top-ranking flag back to the caller, because
		/// the ranking data itself has already been stored in UserData by then.
		/// </summary>
		public delegate void onCallBack_RankingList( HttpResult _err, int _Type, int _SubType, bool _IsTopRanking );
		public delegate void CallbackResult( HttpResult err, string _ErrorMsg = "" );
		public delegate void ActionResult( HttpResult err );
		public delegate void AcceptCallback( int[] _index );
		public delegate void CloseMulti();

		// 싱글턴
		protected NetworkManager() {}
		/// <summary>
		/// Assigned only by the first Awake; every request method in this class is reached through
		/// it.
		/// </summary>
		public static NetworkManager Instance = null;
		
		/// <summary>
		/// Busy-flag pattern shared by most senders below: the request is built by the HttpBase
		/// from HttpScriptLoader and sent by HttpController. The wrapped Listener clears the flag
		/// and casts the int error for the caller.
		/// </summary>
		public void SendEventCoupon( string _couponCode, onCallBack _CompletMethod )
		{
			// A second call while any IsSendPK request is pending returns here without calling
			// _CompletMethod.
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.EventCoupon( _couponCode ),
				new Listener( delegate( int err, JSONObject json ){
					// The flag is cleared before the callback runs, so the callback can start the
					// next guarded request itself.
					this.IsSendPK = false;
					_CompletMethod( (NetworkManager.HttpResult)err, json );
				})
				, true );
		}

		/// <summary>
		/// Fetches the list of other games for the more-games event using the IsSendPK pattern, and
		/// passes the raw JSON to the caller.
		/// </summary>
		public void RequestMoreGameInfo( onCallBack _CompletMethod )
		{
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.EventMoreGameInfo(),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPK = false;
					_CompletMethod( (NetworkManager.HttpResult)err, json );
				})
				, true );
		}
		
		/// <summary>
		/// Claims the more-games reward for gameID and returns the server's JSON unchanged; any
		/// inventory or money update is left to the callback.
		/// </summary>
		public void RequestMoreGameReward( int gameID, onCallBack _CompletMethod )
		{
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.EventMoreGame( gameID ),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPK = false;
					_CompletMethod( (NetworkManager.HttpResult)err, json );
				})
				, true );
		}

		/// <summary>
		/// Starts a campaign stage and sends the client's current Battery, Ticket and Token counts
		/// along with the stage id.
		/// </summary>
		public void SendCampaignRaceStart( int _CurrentStageID, onCallBack _CallBack )
		{
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			// TicketBatter holds the eTicketType.Battery entry and BatterBatter the Ticket entry,
			// so RaceStart receives Battery, Ticket and Token counts in that order.
			Revolt3.User.Data.Battery TicketBatter = GameManager.Instance.UserData.GetBattery( MyData.Data.eTicketType.Battery );
			Revolt3.User.Data.Battery BatterBatter = GameManager.Instance.UserData.GetBattery( MyData.Data.eTicketType.Ticket     );
			Revolt3.User.Data.Battery TokenBatter  = GameManager.Instance.UserData.GetBattery( MyData.Data.eTicketType.Token      );

			HttpController.Instance.Send(
				http.RaceStart( _CurrentStageID, TicketBatter.Count, BatterBatter.Count, TokenBatter.Count ),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPK = false;
					_CallBack( (NetworkManager.HttpResult)err, json );
				})
				, true );
		}

		/// <summary>
		/// Reports a finished campaign race. The response goes to
		/// CampaignMgr.ReceiveRaceResultReward with the raw int error, not to a caller callback.
		/// </summary>
		public void SendCampaignRaceEnd( int _CurrentStageID, Revolt3.Race.RaceInfo _raceInfo, bool _IsMissionSuccess )
		{
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			SingleParam[] param = new SingleParam[5];

			// Maps eStageClearSubType values 1 to 5 onto param slots 0 to 4, reading SubRecord[1]
			// to SubRecord[5]. For example, i = 1 fills param[0] with subtype 1's name and
			// SubRecord[1]. SubRecord therefore needs at least six entries, and index 0 is never
			// sent.
			for( int i = 1 ; i < 6 ; ++i )
			{
				param[ i - 1 ].type = ((MyData.Data.eStageClearSubType)i).ToString();
				param[ i - 1 ].value = _raceInfo.SubRecord[ i ];
			}

			// Total distance is one lap's track length times the lap count, for example 1200 × 3 =
			// 3600.
			float trackDistance = MapManager.Instance.GetTrackLength() * _raceInfo.Lap;

			// FinishLapTime is in seconds and is sent as truncated whole milliseconds, for example
			// 83.4567 becomes 83456. The reward-box flag is true for any nonzero
			// RaceRewardBoxCount.
			HttpController.Instance.Send(
				http.RaceEnd( _CurrentStageID, param, (int)(_raceInfo.FinishLapTime * 1000f), _raceInfo.Ranking, _IsMissionSuccess, _raceInfo.RaceRewardBoxCount == 0 ? false : true, trackDistance ),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPK = false;
					// Parsing the reward and updating UserData is left entirely to CampaignMgr,
					// which also receives failures.
					Revolt3.Library.Singleton<Revolt3.Mode.CampaignMgr>.Instance.ReceiveRaceResultReward( err, json );
				})
				, true );
		}

		/// <summary>
		/// Sends a random-item choice (id, slot index and first-try flag) and passes the server's
		/// answer back unchanged.
		/// </summary>
		public void SendLotteryCost( int _id, int _idx, bool _IsFirst, onCallBack _CallBack )
		{
			if( IsSendPK ) return;
			IsSendPK = true;
			
			HttpBase http = HttpScriptLoader.Instance.GetHttp();
			
			HttpController.Instance.Send(
				http.ChoiceRndItem( _id, _idx, _IsFirst),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPK = false;
					_CallBack( (NetworkManager.HttpResult)err, json );
				})
				, true );
		}
		
		/// <summary>
		/// IGP&WGP 획득한 차량 전체 반환
		/// </summary>
		/// <param name="_CallBack"></param>
		public void SendIGPInfo( onCallBack _CallBack )
		{
			// Uses the fixed rank type "igp". SendWGPInfo sends the same call with a
			// caller-supplied type.
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.IGPInfo( "igp" ),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPK = false;
					_CallBack( (NetworkManager.HttpResult)err, json );
				})
				, true );
		}

		public void SendIGPRaceStart( int _SeasonID, int _TrackNum, onCallBack _CallBack )
		{
		}

		public void SendIGPRaceEnd( int _SeasonID, int _TrackNum, float _Distance, int _LapTime, onCallBack _CallBack )
		{
		}

		/// <summary>
		/// IGP&WGP 획득한 차량 전체 반환
		/// </summary>
		/// <param name="_CallBack"></param>
		public void SendWGPInfo( string _carRankType, onCallBack _CallBack )
		{
			// Same request as SendIGPInfo, but the rank type comes from the caller, so one
			// endpoint serves both lists.
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.IGPInfo( _carRankType ),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPK = false;
					_CallBack( (NetworkManager.HttpResult)err, json );
				})
				, true );
		}

		/// <summary>
		/// Starts a ranked race with the stage id, the key from the caller and the client's current
		/// Ticket count only.
		/// </summary>
		public void SendWGPRaceStart( int _StageID, string _key, onCallBack _CallBack )
		{
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();
			
			Revolt3.User.Data.Battery Batter = GameManager.Instance.UserData.GetBattery( MyData.Data.eTicketType.Ticket );
			
			HttpController.Instance.Send(
				http.IGPStart( _StageID, Batter.Count, _key ),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPK = false;
					_CallBack( (NetworkManager.HttpResult)err, json );
				})
				, true );
		}

		/// <summary>
		/// Reports distance and lap time for the ranked race identified by _key; the caller applies
		/// the result.
		/// </summary>
		public void SendWGPRaceEnd( int _StageID, float _Distance, int _LapTime, string _key, int _carRankType, onCallBack _CallBack )
		{
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();
			
			HttpController.Instance.Send(
				http.IGPRaceEnd( _StageID, _Distance, _LapTime, _key, _carRankType ),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPK = false;
					_CallBack( (NetworkManager.HttpResult)err, json );
				})
				, true );
		}

		/// <summary>
		/// On success, money and free-ad counters in UserData are updated before the optional
		/// callback runs. On failure the callback is not called at all, so callers only hear about
		/// success.
		/// </summary>
		public void SendEventADReward( string strType, onCallBack _CallBack )
		{
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.EventADReward( strType ),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPK = false;
					if( err == 0 )
					{
						GameManager.Instance.UserData.FromJsonObjectChangeMoney( json );
						GameManager.Instance.UserData.FromJsonObjectFreeAds( json );

						if( _CallBack != null )
							_CallBack( (NetworkManager.HttpResult)err, json );
					}
				})
				, true );
		}

		//친구리스트
		public void SendFriendList( int _Page, onCallBack _CallBack )
		{
			//친구리스트는 예외 처리 부문이기 때문에,
			//다른 : FriendList는 메인 패킷 구조를 따르기 때문에, 
			//예외처리 부문을 고려해서 다른 패킷과 동시에 요청할 수 없게 한다.
			if( IsSendPKFriendList ) return;
			// Guarded only by IsSendPKFriendList, so a friend-list page can be requested while an
			// IsSendPK request is pending, but only one page at a time.
			IsSendPKFriendList = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.FriendList( _Page ),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPKFriendList = false;
					_CallBack( (NetworkManager.HttpResult)err, json );
				})
				, true );
		}

		//특정 친구정보 가져오기
		public void SendFriendInfo( string _token, onCallBack _CallBack )
		{
			// Looks up one friend by token and returns the raw JSON.
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.FriendInfo( _token ),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPK = false;
					_CallBack( (NetworkManager.HttpResult)err, json );
				})
				, true );
		}

		//특정 친구정보 찾기
		public void SendFriendSearch( string _id, onCallBack _CallBack )
		{
			// Searches a user by id; a not-found result arrives as an error code such as
			// ERR_USER_SEARCH_NOT_FOUND.
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.FriendSearch( _id ),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPK = false;
					_CallBack( (NetworkManager.HttpResult)err, json );
				})
				, true );
		}

		//특정 친구정보 찾기v2
		public void SendFriendSearch2( string _Type, string _id, onCallBack _CallBack )
		{
			// Same as SendFriendSearch but also passes a search type, using the V2 request.
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.FriendSearchV2( _Type, _id ),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPK = false;
					_CallBack( (NetworkManager.HttpResult)err, json );
				})
				, true );
		}

		//친구 초대 리스트
		public void SendFriendInviteList( onCallBack _CallBack )
		{
			// Requests the list of pending friend invitations through FriendWait.
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.FriendWait(),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPK = false;
					_CallBack( (NetworkManager.HttpResult)err, json );
				})
				, true );
		}

		//친구 초대
		public void SendFriendInvite( string _token, onCallBack _CallBack )
		{
			// Sends a friend invite to the user identified by _token.
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.FriendInvite( _token ),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPK = false;
					_CallBack( (NetworkManager.HttpResult)err, json );
				})
				, true );
		}

		//친구 수락
		public void SendFriendInviteConfirm( string _token, bool _flag, onCallBack _CallBack )
		{
			// Answers an invitation; _flag carries the accept or decline choice to the server
			// unchanged.
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.FriendInviteConfirm( _token, _flag ),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPK = false;
					_CallBack( (NetworkManager.HttpResult)err, json );
				})
				, true );
		}

		//친구 삭제
		public void SendFriendDelete( string _token, onCallBack _CallBack )
		{
			// Removes the friend identified by _token and hands the result back to the caller.
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.FriendDelete( _token ),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPK = false;
					_CallBack( (NetworkManager.HttpResult)err, json );
				})
				, true );
		}

		//페이스북 정보 세팅
		public void SendFaceBook( string[] _ids, onCallBack _CallBack )
		{
			// Sends the Facebook friend ids under its own busy flag, so it can run alongside
			// guarded requests.
			if( IsSendPKSendFaceBook ) return;
			IsSendPKSendFaceBook = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.Facebook( _ids ),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPKSendFaceBook = false;
					_CallBack( (NetworkManager.HttpResult)err, json );
				})
				, true );
		}

		/// <summary>
		/// 가스량 충전
		/// </summary>
		/// <param name="_Type"></param>
		/// <param name="_CallBack"></param>
		public void SendBatteryCharge( MyData.Data.eTicketType _Type, onCallBack _CallBack )
		{
			// Recharges the counter named by _Type; the enum name is sent as a string, so renaming
			// an eTicketType member changes the request.
			if( IsSendPK ) return;
			IsSendPK = true;

			Debug.LogError( "SendBatteryCharge" );

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.BatteryCharge( _Type.ToString() ),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPK = false;
					_CallBack( (NetworkManager.HttpResult)err, json );
				})
				, true );
		}

		/// <summary>
		/// 개인전 제한 이용권 구매
		/// </summary>
		/// <param name="_StageID"></param>
		/// <param name="_CallBack"></param>
		public void SendBuyLimitTicket( int _StageID, onCallBack _CallBack )
		{
			// Buys a limit ticket for one stage through BuyLimitTicket and returns the raw JSON.
			if( IsSendPK ) return;
			IsSendPK = true;

			Debug.LogError( "SendLimitRecharge" );

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.BuyLimitTicket( _StageID ),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPK = false;
					_CallBack( (NetworkManager.HttpResult)err, json );
				})
				, true );
		}

		/// <summary>
		/// Answers locally without any request: the flag is set and cleared within the same call,
		/// and the callback always gets OK with a JSON holding a fixed version string.
		/// </summary>
		public void SendCheckNetwork( onCallBack _CallBack )
		{
			if( IsSendPK ) return;
			IsSendPK = true;
			Debug.LogError( "SendCheckNetwork" );
			
			IsSendPK = false;
			JSONObject _json = new JSONObject();
			_json.Add( "version", "1.01" );
			_CallBack( HttpResult.OK, _json );
		}

		/// <summary>
		/// Step one of joining a room: an HTTP MultiJoin returns the room server list, then
		/// MultiJoin opens the socket. IsSendPK stays set across both steps until a failure path or
		/// a room packet handler clears it.
		/// </summary>
		public void ReqMultiRoomJoin( NetEventHandler.resultConnect result )
		{
			if( IsSendPK ) return;
			IsSendPK = true;

			// An existing room connection makes the join fail immediately with MULTI_ALREADY_USE,
			// and the busy flag is released.
			if( MultiPeer != null )
			{
				this.IsSendPK = false;
				result( null, (int)NetworkManager.HttpResult.MULTI_ALREADY_USE );
				return;
			}

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.MultiJoin("tttt"),
				new Listener( delegate( int err, JSONObject json ){
				// Battery values from the join response are applied before connecting, whatever
				// the connection outcome.
				if( err == 0 )
				{
					GameManager.Instance.UserData.FromJsonObjectBattery(json);
					if( TestMode )
					{
						this.MultiJoin("192.168.1.101",2222, result);
					}
					else
					{
						// Only the first server in the list is used; an empty list reports
						// MULTI_ROOMSERVER_SHOUTDOWN and releases the flag.
						JSONArray servers = json.GetArray("serverlist");
						if (servers.Length > 0 ) 
						{
							string ip = servers[0].Obj.GetString("ip");
							int port = (int)servers[0].Obj.GetNumber("port");

							if( TestMode )
							{
								ip = "192.168.1.101";
								port = 3333;
							}

							// The flag is left set here; MultiJoin's failure path or a room
							// handler such as OnMulti_JoinRoom clears it.
							this.MultiJoin( ip, port, result );
						}
						else
						{
							this.IsSendPK = false;
							result( null, (int)NetworkManager.HttpResult.MULTI_ROOMSERVER_SHOUTDOWN );
						}
					}
				}
				else
				{
					// An HTTP failure is passed through as the raw server code with a null peer.
					this.IsSendPK = false;
					result( null, err );
				}
				}), false );
		}

		/// <summary>
		/// Registers every room packet handler, then connects and sends the join request. Because
		/// the dispatcher is shared and static, this replaces any handlers left by
		/// MultiJoinForDummy, and the reverse holds too.
		/// </summary>
		private void MultiJoin( string ip, int port, NetEventHandler.resultConnect result )
		{
			// 패킷 리스너 등록
			NetEventHandler.ClearDispatcher();
			// ClearDispatcher runs first so no handler from an earlier session stays registered;
			// each call pairs a packet prototype with the method that receives it.
			NetEventHandler.AddDispatcher( new ResJoinRoomProtocol(),	OnMulti_JoinRoom );
			NetEventHandler.AddDispatcher( new ResExitRoomProtocol(),	OnMulti_ExitRoom );

			NetEventHandler.AddDispatcher( new NotiRoomReadyProtocol(),	OnMulti_RoomReady );
			NetEventHandler.AddDispatcher( new NotiUserComeout(),		OnMulti_NotiUserComeout );
			NetEventHandler.AddDispatcher( new NotiUserComein(),		OnMulti_NotiUserComein );
			NetEventHandler.AddDispatcher( new NotiGameStart(),			OnMulti_NotiGameStart );
			NetEventHandler.AddDispatcher( new NotifyPeerPing(),		OnMulti_NotifyPeerPing );
			NetEventHandler.AddDispatcher( new NotiRaceStart(),			OnMulti_NotiRaceStart );
			NetEventHandler.AddDispatcher( new NotiRaceResult(),		OnMulti_NotiRaceResult );

			NetEventHandler.AddDispatcher( new NotiFinishTime(),		OnMulti_NotiFinishTime );
			NetEventHandler.AddDispatcher( new NotiGoal(),				OnMulti_NotiGoal );
			NetEventHandler.AddDispatcher( new NotiMove(),				OnMulti_NotiMove );
			NetEventHandler.AddDispatcher( new NotiItemUseNitro(),		OnMulti_NotiItemUseNitro );
			NetEventHandler.AddDispatcher( new NotiItemGet(),			OnMulti_NotiItemGet );
			NetEventHandler.AddDispatcher( new NotiItemUse(),			OnMulti_NotiItemUse );
			NetEventHandler.AddDispatcher( new NotiAlramItemHit(),		OnMulti_NotiAlramItemHit );
			NetEventHandler.AddDispatcher( new NotiItemHit(),			OnMulti_NotiItemHit );

			// OnClose becomes the disconnect handler, so any socket close resets this object's
			// room state.
			NetEventHandler.CloseResult = OnClose;

			NetEventHandler.Instance.OnConnect( ip, port, delegate( StateObject peer, int error ){

				if( error == 0 )
				{
					// MultiPeer is set before the join request so all later SendMulti_ calls
					// target this connection.
					MultiPeer = peer;
					this.IsExitRoom = false;

					// The join request carries the player's profile, coins, flag and the selected
					// car's joint id, levels, decal slot and paint data, read from UserData at
					// connect time.
					ReqJoinRoomProtocol request = new ReqJoinRoomProtocol ();
					request.uuid = GameManager.Instance.UserData.UUID;
					request.nickname = GameManager.Instance.UserData.Nickname;
					request.totalmoney = GameManager.Instance.UserData.Coin;
					request.pic_url = GameManager.Instance.UserData.MyInfo.DescInfo.pic_url;
					request._NationFlag = GameManager.Instance.UserData.MyInfo.DescInfo.country;
					request.carinfo.jointid = GameManager.Instance.UserData.SelectedCarTableData.CarJointID;
					request.carinfo.operationLevel = GameManager.Instance.UserData.SelectedCarTableData.OperationLV;
					request.carinfo.controlLevel = GameManager.Instance.UserData.SelectedCarTableData.ControlLV;
					request.carinfo.tireLevel = GameManager.Instance.UserData.SelectedCarTableData.TireLV;
					request.carinfo.upgradeLevel = GameManager.Instance.UserData.SelectedCarTableData.UpgradeLV;
					request.carinfo.decalSlot = GameManager.Instance.UserData.SelectedCarTableData.BodyDecalSlot;
					request.carinfo.paintInfo = GameManager.Instance.UserData.SelectedCarTableData.paintInfo;
					request.carinfo.decalBuyInfo = GameManager.Instance.UserData.SelectedCarTableData.decalBuyInfo;
					NetEventHandler.Instance.Send( peer, request );
					Debug.LogError( "Connect OK!!" );

					Debug.Log("ReqJoinRoomProtocol");
					// result reports 0 as soon as the request is sent; the room's actual answer
					// arrives later in OnMulti_JoinRoom.
					result( peer, 0 );
				}
				else
				{
					// On connect failure the peer is closed and the caller gets MULTI_JOIN_FAIL
					// whatever socket error occurred, while the socket error itself only goes to
					// the log.
					this.IsSendPK = false;
					NetEventHandler.Instance.Close( peer );
					this.MultiPeer = null;
					Debug.LogError( "Connect Fail!! : error = " + (NetworkManager.HttpResult)error );
					Debug.Assert( !( result == null ), "connect result is ( null )" );
					result( peer, (int)HttpResult.MULTI_JOIN_FAIL );
				}
			} );
		}

		/// <summary>
		/// Loads multiplayer season info into MultiMgr and opens the multiplayer main popup. On
		/// failure nothing is shown and no callback runs.
		/// </summary>
		public void SendMulti_Info()
		{
			// 요청중
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.MultiInfo( string.Empty ),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPK = false;
					if( err == 0 )
					{
						Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.Info_.FromJsonObject( json );

						uMultiMain.Value value = new uMultiMain.Value( uMultiMain.eTYPE.Main );
						UIManager.Instance.OpenSubUI( eSubUI.SU_POPUP_MULTI_MAIN, value );
					}
				})
				, true );
		}

		/// <summary>
		/// Sets IsSendPK without clearing it; the flag stays set until a room handler that clears
		/// it, such as OnMulti_NotiGameStart, runs or the socket closes.
		/// </summary>
		public void SendMulti_ComeinGame()
		{
			if( IsSendPK ) return;
			IsSendPK = true;

			Debug.LogError("SendComeinGame");

			ReqComeinGame request = new ReqComeinGame();
			NetEventHandler.Instance.Send( MultiPeer, request );
		}

		/// <summary>
		/// Checks IsSendPK but does not set it. OnMulti_ExitRoom, on the server's reply, marks the
		/// exit and closes the socket.
		/// </summary>
		public void SendMulti_ExitRoom()
		{
			if( IsSendPK ) return;

			Debug.LogError("SendExitRoom");

			ReqExitRoomProtocol request = new ReqExitRoomProtocol();
			NetEventHandler.Instance.Send( MultiPeer, request );
		}

		/// <summary>
		/// Leaves IsSendPK set until a later room notification, such as OnMulti_NotiRaceStart,
		/// clears it.
		/// </summary>
		public void SendMulti_LoadCompleted()
		{
			if( IsSendPK ) return;
			IsSendPK = true;

			Debug.LogError("SendLoadCompleted");
			
			ReqLoadCompleted request = new ReqLoadCompleted();

			NetEventHandler.Instance.Send( MultiPeer, request );
		}

		/// <summary>
		/// Sends this player's finishing rank and lap time; the flag stays set until
		/// OnMulti_NotiRaceResult or another clearing handler runs.
		/// </summary>
		public void SendMulti_GoalIn( int _rank, int _lapTime )
		{
			if( IsSendPK ) return;
			IsSendPK = true;
			
			Debug.LogError("SendGoalIn");
			
			ReqGoal request = new ReqGoal();
			request.uuid = GameManager.Instance.UserData.UUID;
			request.rank = _rank;
			request.lapTime = _lapTime;
			
			NetEventHandler.Instance.Send( MultiPeer, request );
		}

		/// <summary>
		/// Reports the multiplayer race result over HTTP using the room key from the join response
		/// and the season id and day number from MultiMgr's info; the reward is handled by
		/// MultiMgr.ReceiveRaceResultReward.
		/// </summary>
		public void SendMultiRaceResult( float _Distance )
		{
			if( IsSendPK ) return;
			IsSendPK = true;

			Debug.LogError("SendMultiRaceResult");

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.MutilRaceEnd( Multi_roomkey, Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.Info_.SeasonId, Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.Info_.TodaySeasonNum, _Distance, 0 ),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPK = false;
					Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.ReceiveRaceResultReward( err, json );
				})
				, true );
		}

		/// <summary>
		/// 멀티게임 중에 이용권 충전
		/// </summary>
		public void SendMultiBetteryCharge()
		{
			if( IsSendPK ) return;
			IsSendPK = true;
			
			Debug.LogError("SendMultiBetteryCharge");
			
			HttpBase http = HttpScriptLoader.Instance.GetHttp();
			
			HttpController.Instance.Send(
				http.BatteryCharge( MyData.Data.eTicketType.Token.ToString() ),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPK = false;
				
					if( err == 0 )
						GameManager.Instance.UserData.LoadFromJson(json);
				})
				, true );
		}

		/// <summary>
		/// Has no busy-flag check, so every call sends a packet; this suits per-frame position
		/// updates. It needs MultiPeer to be set by a prior join.
		/// </summary>
		public void SendMulti_Move( Vector3 _Pos, Vector3 _Rot, Vector3 _Velocity, Vector3 _AngularVelocity, int _Ranking, int _laptime, float _steering, float _accel, float _footBrake, bool _drift, bool _booster )
		{
			NotiMove request = new NotiMove();
			request._uuid = GameManager.Instance.UserData.UUID;
			request._steering = _steering;
			request._accel = _accel;
			request._footBrake = _footBrake;
			request._booster = _booster;
			request._Drift = _drift;
			request.Position = _Pos;
			request.EulerAngles = _Rot;
			request.Velocity = _Velocity;
			request.AngularVelocity = _AngularVelocity;
			request.rank = _Ranking;
			request.laptime = _laptime;
			NetEventHandler.Instance.Send( MultiPeer, request );
		}

		/// <summary>
		/// Broadcasts a nitro use with the remaining capacity and the car's pose, without a
		/// busy-flag check.
		/// </summary>
		public void SendMulti_ItemUseNitro( Vector3 _Pos, Vector3 _Rot, float _CurrentCapacity )
		{
			Debug.LogError("SendNitroUse");

			NotiItemUseNitro request = new NotiItemUseNitro();
			request._uuid = GameManager.Instance.UserData.UUID;
			request.CurrentCapacity = _CurrentCapacity;
			request.Position = _Pos;
			request.EulerAngles = _Rot;
			NetEventHandler.Instance.Send( MultiPeer, request );
		}

		/// <summary>
		/// 아이템 먹음
		/// </summary>
		public void SendMulti_RaceItemGet( Vector3 _Pos, Vector3 _Rot, int _itemPos, int _type )
		{
			// Tells the room which item slot was picked up and its type, along with the car's
			// pose.
			Debug.LogError("SendRaceItemGet");

			NotiItemGet request = new NotiItemGet();
			request._uuid = GameManager.Instance.UserData.UUID;
			request.itemPos = _itemPos;
			request.type = _type;
			request.Position = _Pos;
			request.EulerAngles = _Rot;
			NetEventHandler.Instance.Send( MultiPeer, request );
		}

		/// <summary>
		/// 아이템 사용
		/// </summary>
		public void SendMulti_RaceItemUse( Vector3 _Pos, Vector3 _Rot, int _ItemID, int _ItemLv, ulong _TargetUID )
		{
			// Sends an item use with its type, level and target slot; the target travels as a
			// ulong.
			Debug.LogError("SendRaceItemUse");

			NotiItemUse request = new NotiItemUse();
			request._uuid = GameManager.Instance.UserData.UUID;
			request.ItemType = _ItemID;
			request.ItemLevel = _ItemLv;
			request.TargetSlot = _TargetUID;
			request.Position = _Pos;
			request.EulerAngles = _Rot;
			NetEventHandler.Instance.Send( MultiPeer, request );
		}

		/// <summary>
		/// 아이템 사용 알림
		/// </summary>
		public void SendMulti_AlramItemHit( ulong _TargetUID )
		{
			// Unlike the other notices, _uuid here carries the target's id, not this player's
			// UUID.
			Debug.LogError("SendRaceItemUseSendAlramItemHit");

			NotiAlramItemHit request = new NotiAlramItemHit();
			request._uuid = _TargetUID;
			NetEventHandler.Instance.Send( MultiPeer, request );
		}

		// ---------------------------------------------------------
		private void OnClose()
		{
			this.IsSendPK = false;
			this.MultiPeer = null;

			if( this.IsExitRoom == false )
			{
				Debug.Log( "!!! Disconnect Server" );
			}

			GameManager.Instance.CurrentGameMode = eGameMode.CAMPAIGN;

			if( closeMulti != null )
			{
				closeMulti();
			}
		}

		/// <summary>
		/// Answers a server ping by sending a fresh ping packet back on the same peer.
		/// </summary>
		void OnMulti_NotifyPeerPing( StateObject peer, SocketStream recv )
		{
			NotifyPeerPing notify = new NotifyPeerPing();
			NetEventHandler.Instance.Send( peer, notify );
		}

		/// <summary>
		/// The server's confirmation of an exit: IsExitRoom is set before closing, so the OnClose
		/// that follows does not log a disconnect.
		/// </summary>
		void OnMulti_ExitRoom( StateObject peer, SocketStream recv )
		{
			this.IsSendPK = false;
			Debug.LogError("OnExitRoom");
			this.IsExitRoom = true;
			this.MultiPeer = null;
			NetEventHandler.Instance.Close( peer );
		}
		
		/// <summary>
		/// Passes another player's goal-in notice to MultiMgr; it does not touch the busy flag.
		/// </summary>
		void OnMulti_NotiGoal( StateObject peer, SocketStream recv )
		{
			Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.ReceiveGoalIn( (NotiGoal)recv );
		}

		/// <summary>
		/// Forwards the finish-time notice to MultiMgr without clearing IsSendPK.
		/// </summary>
		void OnMulti_NotiFinishTime( StateObject peer, SocketStream recv )
		{
			Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.ReceiveFinishTime( (NotiFinishTime)recv );
		}

		/// <summary>
		/// Clears the flag left set by SendMulti_GoalIn before MultiMgr handles the result.
		/// </summary>
		void OnMulti_NotiRaceResult( StateObject peer, SocketStream recv )
		{
			this.IsSendPK = false;
			Debug.LogError("OnNotiRaceResult");

			Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.ReceiveRaceResult( (NotiRaceResult)recv );
		}

		/// <summary>
		/// Clears the busy flag, which releases the hold taken by SendMulti_LoadCompleted, then
		/// hands the countdown to MultiMgr.
		/// </summary>
		void OnMulti_NotiRaceStart( StateObject peer, SocketStream recv )
		{
			this.IsSendPK = false;
			Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.ReceiveRaceStart( (NotiRaceStart)recv );
		}

		/// <summary>
		/// Room-ready notice: releases the busy flag and tells MultiMgr the room is ready.
		/// </summary>
		void OnMulti_RoomReady( StateObject peer, SocketStream recv )
		{
			this.IsSendPK = false;
			Debug.LogError("OnRoomReady");
			Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.ReceiveRoomReady();
		} // OnRoomReady


		/// <summary>
		/// Completes the join started in ReqMultiRoomJoin. It stores the room key for
		/// SendMultiRaceResult before MultiMgr sees the response.
		/// </summary>
		void OnMulti_JoinRoom( StateObject peer, SocketStream recv )
		{
			this.IsSendPK = false;
			Debug.LogError("OnJoinRoom");
			Multi_roomkey = ( (ResJoinRoomProtocol)recv ).roomkey;
			Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.ReceiveJoinRoom( (ResJoinRoomProtocol)recv );
		}
		
		/// <summary>
		/// A player left the room: the busy flag is released and MultiMgr updates its user list.
		/// </summary>
		void OnMulti_NotiUserComeout( StateObject peer, SocketStream recv )
		{
			this.IsSendPK = false;
			Debug.LogError("OnNotiUserComeout");
			Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.ReceiveUserComeOut( (NotiUserComeout)recv );
		}

		/// <summary>
		/// A player entered: the busy flag is released and the player is added to MultiMgr's list.
		/// </summary>
		void OnMulti_NotiUserComein( StateObject peer, SocketStream recv )
		{
			this.IsSendPK = false;
			Debug.LogError("OnNotiUserComein");
			Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.AddUserList( (NotiUserComein)recv );
		}

		/// <summary>
		/// Game-start notice; releases the flag set by SendMulti_ComeinGame.
		/// </summary>
		void OnMulti_NotiGameStart( StateObject peer, SocketStream recv )
		{
			this.IsSendPK = false;
			Debug.LogError("OnNotiGameStart");
			Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.GameStart( (NotiGameStart)recv );
		}

		/// <summary>
		/// Per-frame movement of other players goes straight to MultiMgr with no logging or flag
		/// change.
		/// </summary>
		void OnMulti_NotiMove( StateObject peer, SocketStream recv )
		{
			Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.ReceiveMove( (NotiMove)recv );
		}

		/// <summary>
		/// Forwards another player's nitro use to MultiMgr.
		/// </summary>
		void OnMulti_NotiItemUseNitro( StateObject peer, SocketStream recv )
		{
			Debug.LogError("OnNotiItemUseNitro");

			Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.ReceiveItemUseNitro( (NotiItemUseNitro)recv );
		}

		/// <summary>
		/// Forwards another player's item pickup to MultiMgr.
		/// </summary>
		void OnMulti_NotiItemGet( StateObject peer, SocketStream recv )
		{
			Debug.LogError("OnNotiItemGet");

			Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.ReceiveRaceItemGet( (NotiItemGet)recv );
		}

		/// <summary>
		/// Forwards another player's item use to MultiMgr.
		/// </summary>
		void OnMulti_NotiItemUse( StateObject peer, SocketStream recv )
		{
			Debug.LogError("OnNotiItemUse");
			
			Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.ReceiveRaceItemUse( (NotiItemUse)recv );
		}

		/// <summary>
		/// Passes the item-hit warning to MultiMgr, which decides whether it concerns this player.
		/// </summary>
		void OnMulti_NotiAlramItemHit( StateObject peer, SocketStream recv )
		{
			Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.ReceiveAlramItemHit( (NotiAlramItemHit)recv );
		}

		/// <summary>
		/// Forwards an item-hit notice to MultiMgr.
		/// </summary>
		void OnMulti_NotiItemHit( StateObject peer, SocketStream recv )
		{
			Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.ReceiveNotiItemHit( (NotiItemHit)recv );
		}

		public void SendRankingList( Revolt3.UI.Ranking.eTAB_TYPE _carKind, Revolt3.UI.Ranking.eRANK_TYPE _RankingType, bool bIsTopRanking, onCallBack_RankingList _CompletMethod )
		{
			// Ranking data is handed to UserData together with the error code, on failure as well,
			// before the callback reports which tab and type were loaded.
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.RankList( (int)_RankingType, (int)_carKind, bIsTopRanking ),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPK = false;
					GameManager.Instance.UserData.FromJsonObjectRankList( (NetworkManager.HttpResult)err, json );
					_CompletMethod( (NetworkManager.HttpResult)err, (int)_carKind, (int)_RankingType, bIsTopRanking );
				})
				, true );
		}

		public void SendVPEventItem( string strToken, string itemType, int itemID, int itemCount, onCallBack _CallBack )
		{
			// Grants an event item by token, type, id and count; the callback is optional.
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.EventItem( strToken, itemType, itemID, itemCount ),
				new Listener( delegate( int err, JSONObject json ){
					this.IsSendPK = false;
					if( _CallBack != null )
						_CallBack( (NetworkManager.HttpResult)err, json );
				})
				, true );
		}

		public void SelectDecal( int _jointId, int _slot, int[] _color, DelegateDefault _callback )
		{
			// _color must hold at least four entries, since indexes 0 to 3 are sent. On success
			// the car-parts inventory is refreshed from the response; any failure shows the fixed
			// StoreTimeout message whatever the code.
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.ChoiceDecal( _jointId, _slot, _color[0], _color[1], _color[2], _color[3] ),
				new Listener( delegate( int _err, JSONObject _json ){
					this.IsSendPK = false;
					if( _err == 0 )
					{
						GameManager.Instance.UserData.FromJsonObjectInventoryCarsParts( _json );

						if( _callback != null )
							_callback();
					}
					else
					{
						uMsgBox_Ok.Value value = new uMsgBox_Ok.Value( Constants.STR.Error, GameManager.GetString( Constants.STR.StoreTimeout ), null );
						UIManager.Instance.OpenSubUI( eSubUI.SU_MSGBOX_OK, value );
					}
				})
				, true );
		}

		public void BuyDecal( int _jointId, int _slot, int _decalGroupId, DelegateDefault _callback )
		{
			// On success money and car parts are refreshed before the optional callback. Failures
			// show the StoreTimeout message, and the callback is not called.
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.BuyDecal( _jointId, _slot, _decalGroupId ),
				new Listener( delegate( int _err, JSONObject _json ){
					this.IsSendPK = false;
					if( _err == 0 )
					{
						GameManager.Instance.UserData.FromJsonObjectChangeMoney( _json );
						GameManager.Instance.UserData.FromJsonObjectInventoryCarsParts( _json );

						if( _callback != null )
							_callback();
					}
					else
					{
						uMsgBox_Ok.Value value = new uMsgBox_Ok.Value( Constants.STR.Error, GameManager.GetString( Constants.STR.StoreTimeout ), null );
						UIManager.Instance.OpenSubUI( eSubUI.SU_MSGBOX_OK, value );
					}
				})
				, true );
		}

		public void MsgCheck()
		{
			// Polls the unread mail count without any busy flag, so it can run alongside other
			// requests; the count changes only when the response has a msgcount key.
			if( connectServer_ == false ) return;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.MsgCheck(),
				new Listener( delegate( int _err, JSONObject _json ){
					if( _err == 0 && _json.ContainsKey( "msgcount" ) )
					{
						GameManager.Instance.UserData.newMailCount_ = (int)_json.GetNumber( "msgcount" );
					}
				})
				, false );
		}

		public void GetMailList( DelegateDefault _callback )
		{
			// Loads the mailbox into UserData; failures open the generic error popup, and the
			// callback is skipped.
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.MsgList(),
				new Listener( delegate( int _err, JSONObject _json ){
					this.IsSendPK = false;
					if( _err == 0 )
					{
						GameManager.Instance.UserData.FromJsonObjectMessage( _json );

						if( _callback != null )
							_callback();
					}
					else
					{
						UIManager.OpenErrorPopup( (NetworkManager.HttpResult)_err, null );
					}
				})
				, true );
		}

		public void AcceptMail( int _index, AcceptCallback _callback )
		{
			// Claims mail _index. On success, battery, money and inventory are refreshed, and the
			// callback gets the indexes the server marks as read.
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.MsgRead( (ulong)_index ),
				new Listener( delegate( int _err, JSONObject _json ){
					this.IsSendPK = false;
					if( _err == 0 )
					{
						GameManager.Instance.UserData.FromJsonObjectBattery( _json );
						GameManager.Instance.UserData.FromJsonObjectChangeMoney( _json );

						// The cargo list is rebuilt only when FromJsonObjectInven reports that
						// inventory data was applied.
						if( GameManager.Instance.UserData.FromJsonObjectInven( _json ) )
							GameManager.Instance.UserData.InitCargoList();

						// Without a message_read key the callback is not invoked even on success.
						if( _json.ContainsKey( "message_read" ) )
						{
							JSONArray readList = _json.GetArray( "message_read" );
							// Each array entry's index field becomes one int, for example
							// [{index:3},{index:7}] gives {3, 7}.
							int[] indexes = new int[ readList.Length ];

							for( int i = 0 ; i < readList.Length ; ++i )
							{
								indexes[ i ] = (int)readList[ i ].Obj.GetNumber( "index" );
							}

							if( _callback != null )
								_callback( indexes );
						}
					}
					else
					{
						UIManager.OpenErrorPopup( (NetworkManager.HttpResult)_err, null );
					}
				})
				, true );
		}

		public void GetMissionList( DelegateDefault _callback )
		{
			// Fetches daily missions and challenges in one response and stores both before the
			// callback.
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.Daily_mission(),
				new Listener( delegate( int _err, JSONObject _json ){
					this.IsSendPK = false;
					Debug.Log( Values.MakeString( new string[]{ "GetDailyMissionList : ", ((NetworkManager.HttpResult)_err).ToString(), ", ", ( _json == null ).ToString() } ) );

					if( _err == 0 )
					{
						GameManager.Instance.UserData.FromJsonObjectDailyMissionList( _json );
						GameManager.Instance.UserData.FromJsonObjectChallengeList( _json );

						if( _callback != null )
							_callback();
					}
					else
					{
						UIManager.OpenErrorPopup( (NetworkManager.HttpResult)_err, null );
					}
				})
				, true );
		}

		public void MissionSuccess( int _id, int _kind, DelegateInt _callback )
		{
			// Claims one daily mission reward. The callback gets the mission's type only when the
			// response contains the dailly_mission object.
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.Daily_reward( _id, _kind ),
				new Listener( delegate( int _err, JSONObject _json ){
					this.IsSendPK = false;
					Debug.Log( "DailyMissionSuccess : " + (NetworkManager.HttpResult)_err + ", " + ( _json == null ) );

					if( _err == 0 )
					{
						GameManager.Instance.UserData.FromJsonObjectChangeMoney( _json );
						GameManager.Instance.UserData.FromJsonObjectBattery( _json );

						if( _json.ContainsKey( "dailly_mission" ) )
						{
							JSONObject mission = _json.GetObject( "dailly_mission" );

							if( _callback != null )
								_callback( (int)mission.GetNumber( "type" ) );
						}
					}
					else
					{
						UIManager.OpenErrorPopup( (NetworkManager.HttpResult)_err, null );
					}
				})
				, true );
		}

		public void MissionSuccess_All( int _kind, DelegateInt _callback )
		{
			// Sends 0 to Daily_reward in place of a mission id. It reports total_count to the
			// callback only when the key is present and a callback was given.
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.Daily_reward( 0, _kind ),
				new Listener( delegate( int _err, JSONObject _json ){
					this.IsSendPK = false;
					if( _err == 0 )
					{
						Debug.Log( "MissionSuccess_ALL : " + _json.ToString() );

						GameManager.Instance.UserData.FromJsonObjectChangeMoney( _json );
						GameManager.Instance.UserData.FromJsonObjectBattery( _json );

						if( _json.ContainsKey( "total_count" ) && _callback != null )
							_callback( (int)_json.GetNumber( "total_count" ) );
					}
					else
					{
						UIManager.OpenErrorPopup( (NetworkManager.HttpResult)_err, null );
					}
				})
				, true );
		}

		public void GetPayload( DelegateCallback<string> _callback )
		{
			// Shows the loading indicator and hides it only on failure. On success it stays up, so
			// whatever the callback starts must hide it.
			if( IsSendPK ) return;
			IsSendPK = true;

			Debug.Log( "NetworkMgr_Shop : ShopBuy" );

			GameManager.Instance.ShowLoading( true );

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.Payload(),
				new Listener( delegate( int _err, JSONObject _json ){
					this.IsSendPK = false;
					if( _err == 0 )
					{
						if( _json.ContainsKey( "payload" ) && _callback != null )
							_callback( _json.GetString( "payload" ) );
					}
					else
					{
						GameManager.Instance.ShowLoading( false );
						UIManager.OpenErrorPopup( (NetworkManager.HttpResult)_err, null );
					}
				})
				, false );
		}

		public void ShopBuy( MyData.Data.eShopType _shopType, int _id, string _token, DelegateInt _callback = null )
		{
			// Purchase path under its own flag. _token is a JSON string whose OrderId and Token
			// are sent with a fixed "android" os and an empty receipt; a null token sends empty
			// strings.
			if( IsSendPKShopBuy ) return;
			IsSendPKShopBuy = true;

			Debug.Log( "NetworkMgr_Shop : ShopBuy_GEM" );

			string os = "android";
			string shopToken = string.Empty;
			string receipt = string.Empty;
			string orderID = string.Empty;

			if( _token != null )
			{
				// The token is parsed without a key check first, so it must be JSON text when it
				// is not null.
				JSONObject tokenJson = JSONObject.Parse( _token );

				if( tokenJson.ContainsKey( "OrderId" ) )
					orderID = tokenJson.GetString( "OrderId" );

				if( tokenJson.ContainsKey( "Token" ) )
					shopToken = tokenJson.GetString( "Token" );
			}

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.BuyShop( _shopType.ToString(), _id, 1, os, shopToken, receipt, orderID ),
				new Listener( delegate( int _err, JSONObject _json ){
					this.IsSendPKShopBuy = false;
					if( _err == 0 )
					{
						// Purchase analytics are sent for every shop type except AfterMarket and
						// BPShop, which are bought with in-game currency.
						if( _shopType != MyData.Data.eShopType.AfterMarket && _shopType != MyData.Data.eShopType.BPShop )
						{
							AnalyticsManager.Instance.SendPurchaseEvent( _id.ToString(), orderID, shopToken );
						}

						Debug.Log( "BuyShop_InApp : " + _json.ToString() );

						GameManager.Instance.UserData.FromJsonObjectChangeMoney( _json );
						GameManager.Instance.UserData.FromJsonObjectBattery( _json );

						// The enum's default member gets only the money and battery update; any
						// other type also refreshes inventory, updates the lobby and saves.
						if( _shopType != default( MyData.Data.eShopType ) )
						{
							if( GameManager.Instance.UserData.FromJsonObjectInven( _json ) )
								GameManager.Instance.UserData.InitCargoList();

							if( _shopType == MyData.Data.eShopType.Monthly )
							{
								// Monthly expiry is midnight of the current DateClass date plus
								// one month. AddMonths clamps the day, so Jan 31 gives Feb 28, or
								// Feb 29 in a leap year.
								DateTime date = DateClass.Now;
								date = new DateTime( date.Year, date.Month, date.Day );
								date = date.AddMonths( 1 );
								GameManager.Instance.UserData.MyInfo.monthlyDate = date;
							}
							else if( _shopType == MyData.Data.eShopType.BPShop )
							{
								GameManager.Instance.UserData.InitShopRandomItem( _json.GetObject( "BPShop" ), true );
							}
							else if( _shopType == MyData.Data.eShopType.AfterMarket )
							{
								GameManager.Instance.UserData.InitShopRandomItem( _json.GetObject( "after" ), false );
							}

							LobbyManager.Instance.SetCarInfo();
							GameManager.Instance.UserData.Save();
						}
					}

					// The callback runs for success and failure alike with the raw error code, so
					// callers must check it.
					if( _callback != null )
						_callback( _err );
				})
				, true );
		}

		public void ShopRefresh( MyData.Data.eShopType _type, DelegateDefault _callback )
		{
			// Rerolls a random shop. BPShop reads the bp array; any other type reads the after
			// array and its refresh count.
			if( IsSendPK ) return;
			IsSendPK = true;

			Debug.Log( "NetworkMgr_Shop : ShopRefresh" );

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.ShopReflash( _type.ToString() ),
				new Listener( delegate( int _err, JSONObject _json ){
					this.IsSendPK = false;
					if( _err == 0 )
					{
						Debug.Log( Values.MakeString( new string[]{ "Shop Refresh : ", _json.ToString() } ) );

						if( _type == MyData.Data.eShopType.BPShop )
						{
							GameManager.Instance.UserData.InitShopRandomItem( _json.GetArray( "bp" ), true );
							GameManager.Instance.UserData.shopBpSet_.refreshCount_ = (int)_json.GetNumber( "reflash_count" );
						}
						else
						{
							GameManager.Instance.UserData.InitShopRandomItem( _json.GetArray( "after" ), false );
							GameManager.Instance.UserData.shopAfterSet_.refreshCount_ = (int)_json.GetNumber( "reflash_count" );
						}

						GameManager.Instance.UserData.FromJsonObjectChangeMoney( _json );
						GameManager.Instance.UserData.Save();

						if( _callback != null )
							_callback();
					}
					else
					{
						UIManager.OpenErrorPopup( (NetworkManager.HttpResult)_err, null );
					}
				})
				, true );
		}

		public void GetShopList_Goods( DelegateDefault _getFinish )
		{
			// Loads monthly, coin and gem goods for the player's nation, skipping missing keys.
			// ERR_HTTP_ERROR shows the connection-error box; other failures show the generic
			// popup, and both hide loading.
			if( IsSendPK ) return;
			IsSendPK = true;

			Debug.Log( "NetworkMgr_Shop : GetShopList_Goods" );

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.ShopList_V2_Goods( GameManager.Instance.myNation.ToString() ),
				new Listener( delegate( int _err, JSONObject _json ){
					this.IsSendPK = false;
					if( _err == 0 )
					{
						Debug.Log( Values.MakeString( new string[]{ "ShopList : ", _json.ToString() } ) );

						if( _json.ContainsKey( "monthly" ) )
							GameManager.Instance.UserData.InitShopMonthlyItem( _json.GetArray( "monthly" ) );

						if( _json.ContainsKey( "coin" ) )
							GameManager.Instance.UserData.InitShopCoinItem( _json.GetArray( "coin" ) );

						if( _json.ContainsKey( "gem" ) )
							GameManager.Instance.UserData.InitShopGemItem( _json.GetArray( "gem" ) );

						if( _getFinish != null )
							_getFinish();
					}
					else if( _err == (int)HttpResult.ERR_HTTP_ERROR )
					{
						GameManager.Instance.ShowLoading( false );
						UIManager.Instance.OpenSubUI( eSubUI.SU_MSGBOX_CONNECTION_ERROR, null );
					}
					else
					{
						GameManager.Instance.ShowLoading( false );
						UIManager.OpenErrorPopup( (NetworkManager.HttpResult)_err, null );
					}
				})
				, false );
		}

		public void GetShopList_BPAM( DelegateDefault _getFinish )
		{
			// Loads BP and after-market goods plus their shop settings, replacing each settings
			// object only when its key is present.
			if( IsSendPK ) return;
			IsSendPK = true;

			Debug.Log( "NetworkMgr_Shop : GetShopList_BPAM" );

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.ShopList_V2_BP( GameManager.Instance.myNation.ToString() ),
				new Listener( delegate( int _err, JSONObject _json ){
					this.IsSendPK = false;
					if( _err == 0 )
					{
						Debug.Log( Values.MakeString( new string[]{ "ShopList : ", _json.ToString() } ) );

						if( _json.ContainsKey( "bp" ) )
							GameManager.Instance.UserData.InitShopRandomItem( _json.GetArray( "bp" ), true );

						if( _json.ContainsKey( "after" ) )
							GameManager.Instance.UserData.InitShopRandomItem( _json.GetArray( "after" ), false );

						if( _json.ContainsKey( "bp_shop_cfg" ) )
							GameManager.Instance.UserData.shopBpSet_ = new Revolt3.User.Data.ShopRandomSet( _json.GetObject( "bp_shop_cfg" ) );

						if( _json.ContainsKey( "after_shop_cfg" ) )
							GameManager.Instance.UserData.shopAfterSet_ = new Revolt3.User.Data.ShopRandomSet( _json.GetObject( "after_shop_cfg" ) );

						if( _getFinish != null )
							_getFinish();
					}
					else if( _err == (int)HttpResult.ERR_HTTP_ERROR )
					{
						GameManager.Instance.ShowLoading( false );
						UIManager.Instance.OpenSubUI( eSubUI.SU_MSGBOX_CONNECTION_ERROR, null );
					}
					else
					{
						GameManager.Instance.ShowLoading( false );
						UIManager.OpenErrorPopup( (NetworkManager.HttpResult)_err, null );
					}
				})
				, false );
		}

		public void GetExclusiveItem( MyData.Data.RV3_DrawingTable _table, bool _freeGacha, bool _bundle, DelegateCallback<string> _callback )
		{
			if( IsSendPK ) return;
			IsSendPK = true;

			// A table id of 0 is only logged as an error; the request is still sent with it.
			int tableID = _table.ID;

			if( tableID == 0 )
			{
				Debug.LogError( Values.MakeString( new string[]{ "GetExclusive Item(Gacha) Error : ", _table.DrawingType.ToString() } ) );
			}
			else
			{
				Debug.Log( Values.MakeString( new string[]{ "GetExclusize Item(Gacha) : ", _table.DrawingType.ToString(), "[", tableID.ToString(), "] , bundle : ", _bundle.ToString() } ) );
			}

			// Booleans go to the server as 1 or 0.
			int bundle = _bundle ? 1 : 0;
			int free = _freeGacha ? 1 : 0;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.Gacha( tableID, bundle, free ),
				new Listener( delegate( int _err, JSONObject _json ){
					this.IsSendPK = false;
					if( _err == 0 )
					{
						Debug.Log( "Gacha : " + _json );

						// The reward array is read before UserData is updated, and its JSON text
						// is what the callback receives.
						JSONArray reward = _json.GetArray( "reward" );

						if( GameManager.Instance.UserData.FromJsonObjectInven( _json ) )
							GameManager.Instance.UserData.InitCargoList();

						GameManager.Instance.UserData.FromJsonObjectChangeMoney( _json );
						GameManager.Instance.UserData.FromJsonObjectFreeGacha( _json );
						LobbyManager.Instance.SetCarInfo();
						GameManager.Instance.UserData.Save();

						// _callback is invoked without a null check, so callers must supply one.
						_callback( reward.ToString() );
					}
					else
					{
						UIManager.OpenErrorPopup( (NetworkManager.HttpResult)_err, null );
					}
				})
				, true );
		}

		public void GetExclusiveItem_Gift( int _mailIndex, DelegateCallback<JSONObject> _callback )
		{
			if( IsSendPK ) return;
			IsSendPK = true;

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			// Sends the mail index in the table-id position with bundle 2 and free 1, and returns
			// the whole response to the callback.
			HttpController.Instance.Send(
				http.Gacha( _mailIndex, 2, 1 ),
				new Listener( delegate( int _err, JSONObject _json ){
					this.IsSendPK = false;
					if( _err == 0 )
					{
						Debug.Log( "Gacha : " + _json );

						if( GameManager.Instance.UserData.FromJsonObjectInven( _json ) )
							GameManager.Instance.UserData.InitCargoList();

						GameManager.Instance.UserData.FromJsonObjectChangeMoney( _json );
						GameManager.Instance.UserData.FromJsonObjectFreeGacha( _json );
						LobbyManager.Instance.SetCarInfo();
						GameManager.Instance.UserData.Save();

						_callback( _json );
					}
					else
					{
						UIManager.OpenErrorPopup( (NetworkManager.HttpResult)_err, null );
					}
				})
				, true );
		}

		public void SellInventoryItem( int _itemId, int _qty )
		{
			// Sells _qty of a material item; success updates inventory and money and saves, and
			// nothing is reported back to the caller.
			if( IsSendPK ) return;
			IsSendPK = true;

			Debug.Log( "NetworkMgr_Shop : SellInventoryItem" );

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.SellItem( "material", _itemId, _qty ),
				new Listener( delegate( int _err, JSONObject _json ){
					this.IsSendPK = false;
					if( _err == 0 )
					{
						if( GameManager.Instance.UserData.FromJsonObjectInven( _json ) )
							GameManager.Instance.UserData.InitCargoList();

						GameManager.Instance.UserData.FromJsonObjectChangeMoney( _json );
						GameManager.Instance.UserData.Save();
					}
					else
					{
						UIManager.OpenErrorPopup( (NetworkManager.HttpResult)_err, null );
					}
				})
				, true );
		}

		public void CarUpgrade( int _jointId, int _index, int _slot, ePartsType _type, DelegateDefault _callback )
		{
			// Loading is shown before sending and hidden after either outcome, once the Listener
			// has run.
			if( IsSendPK ) return;
			IsSendPK = true;

			Debug.LogError( "NetworkMgr_Upgrade : CarUpgrade" );

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			GameManager.Instance.ShowLoading( true );

			HttpController.Instance.Send(
				http.CarUpgrade( _jointId, _index, _slot, _type.ToString() ),
				new Listener( delegate( int _err, JSONObject _json ){
					this.IsSendPK = false;
					if( _err == 0 )
					{
						GameManager.Instance.UserData.FromJsonObjectInventoryCarsParts( _json );

						if( GameManager.Instance.UserData.FromJsonObjectInven( _json ) )
							GameManager.Instance.UserData.InitCargoList();

						GameManager.Instance.UserData.FromJsonObjectChangeMoney( _json );
						LobbyManager.Instance.SetCarInfo();

						if( _callback != null )
							_callback();
					}
					else
					{
						UIManager.OpenErrorPopup( (NetworkManager.HttpResult)_err, null );
					}

					GameManager.Instance.ShowLoading( false );
				})
				, false );
		}

		public void GetNewCar( int _bodyIndex, DelegateDefault _callback )
		{
			// Buys a car body. On success car parts and inventory are refreshed, while money is
			// not re-read from the response here.
			if( IsSendPK ) return;
			IsSendPK = true;

			Debug.LogError( "NetworkMgr_Upgrade : GetNewCar" );

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			GameManager.Instance.ShowLoading( true );

			HttpController.Instance.Send(
				http.CarBuy( _bodyIndex ),
				new Listener( delegate( int _err, JSONObject _json ){
					this.IsSendPK = false;
					if( _err == 0 )
					{
						GameManager.Instance.UserData.FromJsonObjectInventoryCarsParts( _json );

						if( GameManager.Instance.UserData.FromJsonObjectInven( _json ) )
							GameManager.Instance.UserData.InitCargoList();

						LobbyManager.Instance.SetCarInfo();

						if( _callback != null )
							_callback();
					}
					else
					{
						UIManager.OpenErrorPopup( (NetworkManager.HttpResult)_err, null );
					}

					GameManager.Instance.ShowLoading( false );
				})
				, false );
		}

		public void ReqUserInfo( string id )
		{
			// Dummy-client step two: fetches user info with the dummy's access token and loads it
			// into the shared UserData. It records the resulting UUID on the dummy, then calls
			// MuiltJoin.
			HttpDemoConsole.DummyUser dummy = null;

			// An id that was never logged in through ReqLogin is only logged, and the chain stops.
			if( !HttpDemoConsole.mDicDummys.TryGetValue( id, out dummy ) )
			{
				Debug.LogError( "Not Found Handle : error = " );
				return;
			}

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				string.Empty, dummy.acesstoken,
				http.Userinfo( 1L, string.Empty ),
				new Listener( delegate( int err, JSONObject result ){
					if( err == 0 )
					{
						GameManager.Instance.UserData.LoadFromJson( result );
						HttpDemoConsole.mDicDummys[ id ].uuid = GameManager.Instance.UserData.UUID;
						MuiltJoin( id );
					}
					else
					{
						Debug.LogError( "ReqLogin Fail!! : error = " + err );
					}
				})
				, false );
		}

		public void ReqLogin( string id )
		{
			// Dummy-client step one: logs in with id and stores the access token on a new or
			// existing dummy entry before ReqUserInfo runs. A NEW_USER reply creates the account
			// instead, and the chain stops there.
			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			Debug.LogWarning( "call ReqLogin" );

			HttpController.Instance.Connect( id, "weogi", "PASSWORD_PLACEHOLDER", string.Empty, delegate( int _err, JSONObject _json ){
				if( _err == 0 )
				{
					string accesstoken = _json.GetString( "accesstoken" );
					HttpDemoConsole.DummyUser dummy = null;

					if( !HttpDemoConsole.mDicDummys.TryGetValue( id, out dummy ) )
					{
						dummy = new HttpDemoConsole.DummyUser();
					}

					// uuid is reset to 0 until ReqUserInfo fills it from the loaded user data.
					dummy.uuid = 0;
					dummy.acesstoken = accesstoken;
					HttpDemoConsole.mDicDummys[ id ] = dummy;

					this.ReqUserInfo( id );
				}
				else if( _err == (int)HttpResult.NEW_USER )
				{
					Debug.LogError( "new user: error = " + _err );
					Debug.Log( Revolt3.User.Data.Instance.ToString() );

					HttpController.Instance.Send(
						http.CreateUser( id, string.Empty, "editor", Revolt3.User.Data.Instance.ToString() ),
						new Listener( delegate( int err1, JSONObject json ){
						})
						, false );
				}
				else
				{
					Debug.LogError( "ReqLogin Fail!! : error = " + _err );
				}
			});
		}

		public void MuiltJoin( string id )
		{
			// Dummy-client step three: asks for the room server list with the dummy's token. An
			// empty list or an error ends the chain without any report.
			HttpDemoConsole.DummyUser dummy = null;

			if( !HttpDemoConsole.mDicDummys.TryGetValue( id, out dummy ) )
			{
				Debug.LogError( "Not Found Handle : error = " );
				return;
			}

			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				string.Empty, dummy.acesstoken,
				http.MultiJoin( "tttt" ),
				new Listener( delegate( int err, JSONObject json ){
					if( err == 0 )
					{
						JSONArray servers = json.GetArray( "serverlist" );
						if( servers.Length > 0 )
						{
							if( TestMode )
							{
								MultiJoinForDummy( id, "127.0.0.1", 3333 );
							}
							else
							{
								string ip = servers[0].Obj.GetString( "ip" );
								int port = (int)servers[0].Obj.GetNumber( "port" );
								MultiJoinForDummy( id, ip, port );
							}
						}
					}
				})
				, false );
		}

		public void ReqMultiRoomJoinForDummy( string id, NetEventHandler.resultConnect result )
		{
			// Starts the dummy chain ReqLogin, ReqUserInfo, MuiltJoin and MultiJoinForDummy.
			ReqLogin( id );
		}

		private void OnCloseDummy()
		{
			Debug.Log( "!!! Disconnect Server" );
		}

		private void MultiJoinForDummy( string id, string ip, int port )
		{
			// Replaces all room handlers with the dummy set, so normal room packets stop reaching
			// MultiMgr until MultiJoin registers its own again.
			NetEventHandler.ClearDispatcher();
			NetEventHandler.AddDispatcher( new ResJoinRoomProtocol(),	OnJoinRoomDummy );
			NetEventHandler.AddDispatcher( new NotiRoomReadyProtocol(),	OnRoomReadyDummy );
			NetEventHandler.AddDispatcher( new NotiGameStart(),			OnNotiGameStartDummy );
			NetEventHandler.AddDispatcher( new NotifyPeerPing(),		OnMulti_NotifyPeerPing );
			NetEventHandler.AddDispatcher( new NotiRaceStart(),			OnNotiRaceStartDummy );
			NetEventHandler.AddDispatcher( new NotiMove(),				OnNotiMoveDummy );
			NetEventHandler.AddDispatcher( new ResExitRoomProtocol(),	OnMulti_ExitRoom );

			NetEventHandler.CloseResult = OnClose;

			NetEventHandler.Instance.OnConnect( ip, port, delegate( StateObject peer, int error ){
				if( error == 0 )
				{
					MultiPeer = peer;
					this.IsExitRoom = false;

					ReqJoinRoomProtocol request = new ReqJoinRoomProtocol();
					HttpDemoConsole.DummyUser dummy = null;

					// If the dummy entry is missing, MultiPeer has already been set, but no join
					// request goes out.
					if( !HttpDemoConsole.mDicDummys.TryGetValue( id, out dummy ) )
					{
						Debug.Log( "USER NOT FOUND IN DIC" );
						return;
					}

					// Tagging the peer with the dummy id lets later handlers such as
					// OnNotiRaceStartDummy find their dummy.
					peer.id = id;
					dummy.peer = peer;
					request.uuid = dummy.uuid;
					NetEventHandler.Instance.Send( peer, request );
					Debug.LogError( "Connect OK!! " + id );
					Debug.Log( "ReqJoinRoomProtocol" );
				}
				else
				{
					NetEventHandler.Instance.Close( peer );
					this.MultiPeer = null;
					Debug.LogError( "Connect Fail!! : error = " + (NetworkManager.HttpResult)error );
				}
			} );
		}

		void OnNotiMoveDummy( StateObject peer, SocketStream recv )
		{
			Debug.LogError( "OnNotiMoveDummy" );
		}

		void OnJoinRoomDummy( StateObject peer, SocketStream recv )
		{
			Debug.LogError( "OnJoinRoom" );
		}

		void OnRoomReadyDummy( StateObject peer, SocketStream recv )
		{
			// Replies to room-ready with a come-in request at once, so the dummy follows the flow
			// without input.
			Debug.LogError( "OnRoomReady" );

			ReqComeinGame request = new ReqComeinGame();
			NetEventHandler.Instance.Send( peer, request );
		}

		void OnNotiRaceStartDummy( StateObject peer, SocketStream recv )
		{
			Debug.LogError( "OnNotiGameStart" );

			NotiRaceStart notify = (NotiRaceStart)recv;
			Debug.Log( "OnNotiRaceStart : Count = " + notify.count );

			// Only a countdown value of exactly 5 sets the dummy's move flag; other counts are
			// just logged.
			if( notify.count == 5 )
			{
				HttpDemoConsole.DummyUser dummy = null;

				if( HttpDemoConsole.mDicDummys.TryGetValue( peer.id, out dummy ) )
				{
					dummy.move = true;
				}
			}
		}

		void OnNotiGameStartDummy( StateObject peer, SocketStream recv )
		{
			// Answers game start with load-completed right away.
			Debug.LogError( "OnNotiGameStart" );

			ReqLoadCompleted request = new ReqLoadCompleted();
			NetEventHandler.Instance.Send( peer, request );
		}

		#region URL
		/// <summary>
		/// Passed to HttpController.Initialize with the chosen url and timeout.
		/// </summary>
		[SerializeField]
		string urlKey;

		/// <summary>
		/// One base url per ServerUrl member, indexed by the enum value in Init; for example
		/// LIVE_SERVER (1) reads url[1].
		/// </summary>
		[SerializeField]
		string[] url;

		/// <summary>
		/// Request timeout passed to HttpController.Initialize.
		/// </summary>
		[SerializeField]
		float timeout;

		/// <summary>
		/// Handed to HttpScriptLoader as its AssemblyScript before Init.
		/// </summary>
		[SerializeField]
		TextAsset assembly;

		/// <summary>
		/// Given to HttpScriptLoader as GainedKey before its Init runs.
		/// </summary>
		[SerializeField]
		string gainedKey;
		/// <summary>
		/// Given to HttpScriptLoader as GainedIv together with the key.
		/// </summary>
		[SerializeField]
		string gainedIv;

		/// <summary>
		/// Awake overwrites this with LIVE_SERVER before Init reads it, so the inspector value has
		/// no effect at runtime.
		/// </summary>
		[SerializeField]
		ServerUrl serverType;

		public ServerUrl ServerType
		{
			get{ return this.serverType; }
		}
		#endregion

		/// <summary>
		/// Created by Init with AddComponent on this object. ConnectHttp uses this field, while
		/// most senders go through HttpController.Instance.
		/// </summary>
		private HttpController httpController;
		private HttpScriptLoader scriptLoader;
		/// <summary>
		/// Set true after a successful ConnectHttp or CreateUser; ServerTOSave checks it.
		/// </summary>
		public bool IsConnected;
		/// <summary>
		/// Reset to 0 by ConnectSuccess after each successful login.
		/// </summary>
		private int retryCounter;

		public bool IsLive()
		{
			return serverType.Equals(ServerUrl.LIVE_SERVER);
		}


		public string pid { get; private set; }
		public string Facebookid{ get; private set; }
		public string Wegoid{ get; private set; }
		public string Guestid{ get; private set; }
		public string FirstAccount { get; private set; }

		/// <summary>
		/// True only for a non-empty Guestid; null and empty both count as no guest account.
		/// </summary>
		public bool IsGuestID { 
			get {
				if(Guestid!=null && Guestid.Length>0)
					return true;
				return false;
			}
		}
		/// <summary>
		/// True when Wegoid is non-empty.
		/// </summary>
		public bool IsRalvanexID { 
			get {
				if(Wegoid!=null && Wegoid.Length>0)
					return true;

				return false;
			}
		}
		/// <summary>
		/// True when Facebookid is non-empty; ConnectHttp fills it only when the server reply has
		/// the facebook key.
		/// </summary>
		public bool IsFacebookID { 
			get {
				if(Facebookid!=null && Facebookid.Length>0)
					return true;

				return false;
			}
		}

		/// <summary>
		/// Set true at the start of Login, before connecting, so it stays true even when the login
		/// fails.
		/// </summary>
		public bool Logined { get; private set; }

		/// <summary>
		/// Installed as HttpController's error callback in Init; it only logs the description and
		/// ignores the code.
		/// </summary>
		private void ErrorNet (int error, string desc)
		{
			Debug.Log (desc);
		}

		/// <summary>
		/// Static, so only the first NetworkManager's Awake goes on to set Instance and start Init;
		/// any later instance returns early and stays inert.
		/// </summary>
		private static bool init;
		void Awake()
		{
			if(init == false)
			{
				init = true;
				Instance = this;
				Logined = false;
			} else return;
			// Forces the live server whatever was serialized, before Init reads the url.
			this.serverType = ServerUrl.LIVE_SERVER;

			this.StartCoroutine(Init());
		}

		#region Base_Methods
		/// <summary>
		/// Clears all account ids to empty strings; FirstAccount is left as it is.
		/// </summary>
		public void InitData()
		{
			pid = string.Empty;
			Facebookid = string.Empty;
			Wegoid = string.Empty;
			Guestid = string.Empty;
		}

		/// <summary>
		/// Waits one frame at a time until GameManager exists, because the loading hook and
		/// UserData come from it.
		/// </summary>
		private IEnumerator Init()
		{
			while(GameManager.Instance==null) 
			{
				yield return null;
			}
			this.httpController = this.gameObject.AddComponent<HttpController>();
			this.scriptLoader = this.gameObject.AddComponent<HttpScriptLoader>();
			httpController.ErrorCallback = new ErrorNet(ErrorNet);
			httpController.ShowLoading = new Loading(GameManager.Instance.ShowLoading);
			// Chooses the base url by the enum's value, so url must have an entry at that index or
			// this throws.
			httpController.Initialize(url[(int)this.serverType], urlKey, timeout);
			scriptLoader.AssemblyScript = assembly;
			scriptLoader.GainedKey = gainedKey;
			scriptLoader.GainedIv = gainedIv;
			scriptLoader.Init();

			// Every Listener's global callback passes responses to UserData's daily-mission
			// message parser.
			Listener.globalCallback = GlobalCallBack;
		}

		public void ServerTOSave(string json, ActionResult ret)
		{
			if( IsConnected == false )
			{
				return;
			}
		}

		/// <summary>
		/// Loads the full user record, sending the client's data version and picture url. On
		/// success it clears notifications, marks the data received, resets scenario progress,
		/// loads and saves. _ret runs for both outcomes.
		/// </summary>
		public void LoadFromServer( long _currentVer, string _pic_url, ActionResult _ret )
		{
	        HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.Userinfo( _currentVer, _pic_url ),
				new Listener( delegate( int err, JSONObject result ){
					if( err == 0 )
					{
						GCM.ClearAllNotifications();

						GameManager.Instance.ReceiveUserData = true;
						GameManager.Instance.UserData.InitProgressedScenario();
						GameManager.Instance.UserData.LoadFromJson( result );
						GameManager.Instance.UserData.Save();
					}

					_ret( (HttpResult)err );
				})
				, false );
		}
		
		public void SendRegisterGCM( string regId )
		{
			// regId must not be null; an empty id skips registration entirely.
			if( regId.Length > 0 )
			{
				HttpBase http = HttpScriptLoader.Instance.GetHttp();

				HttpController.Instance.Send(
					http.RegisterGCM( regId, "android", GameManager.Instance.myNation.ToString().ToLower() ),
					new Listener( delegate( int err, JSONObject json ){
					})
					, false );
			}
		}
		#endregion // Base_Methods

		#region HttpCallBack

		/// <summary>
		/// Called for every HTTP response through Listener.globalCallback, so daily-mission
		/// messages update whatever request carried them.
		/// </summary>
		public void GlobalCallBack( JSONObject _json )
		{
			GameManager.Instance.UserData.FromJsonObjectDailyMissionMsg( _json );
		}

		#endregion

		public void ConnectHttp( string _pid, string _id, string _pw, string _Data, ActionResult ret)
		{
			// Logs in through this object's HttpController with the device id. On success it
			// records the account ids, access token and stored preferences, then initialises
			// UserData with the id of the first account type.
			Debug.Log ("!!! ConnectHttp : deviceUniqueIdentifier = " + SystemInfo.deviceUniqueIdentifier );

			httpController.Connect(_id, _pid, _pw, SystemInfo.deviceUniqueIdentifier , delegate( int _err, JSONObject _json){
				if(_err == (int)NetworkManager.HttpResult.HTTP_SUCESS ||
				   _err == (int)NetworkManager.HttpResult.HTTP_SUCESS)
				{
					IsConnected = true;
					string accesstoken = _json.GetString("accesstoken");
					this.pid = _json.GetString("pid");
					// All ids are emptied before being refilled from the keys present, so an
					// account type missing from the reply ends up empty here and in PlayerPrefs.
					Facebookid = string.Empty;
					Wegoid = string.Empty;
					Guestid = string.Empty;
					string beforeId = string.Empty;

					if( _json.ContainsKey( Constants.firstaccount ) )
					{
						FirstAccount = _json.GetString( Constants.firstaccount );
					}

					if(_json.ContainsKey(Constants.facebook))
					{
						Facebookid = _json.GetString(Constants.facebook);

						// beforeId takes the id of whichever linked account matches FirstAccount;
						// it stays empty when none matches.
						if( FirstAccount == Constants.facebook )
						{
							beforeId = Facebookid;
						}
					}
					else
					{
						// No linked Facebook id means any local Facebook session is logged out.
						FaceBookMgr.LogOut();
					}
					if(_json.ContainsKey(Constants.dorsaren))
					{
						Wegoid = _json.GetString(Constants.dorsaren);

						if( FirstAccount == Constants.dorsaren )
						{
							beforeId = Wegoid;
						}
					}

					if(_json.ContainsKey(Constants.guest))
					{
						Guestid = _json.GetString(Constants.guest);

						if( FirstAccount == Constants.guest )
						{
							beforeId = Guestid;
						}
					}

					HttpController.SetAccesstoken( accesstoken );
					PlayerPrefs.SetString(Constants.PlayerPrefs.FirstLoginPID, this.FirstAccount );
					PlayerPrefs.SetString(Constants.PlayerPrefs.PID, this.pid);
					PlayerPrefs.SetString(Constants.PlayerPrefs.WGID, this.Wegoid);
					PlayerPrefs.SetString(Constants.PlayerPrefs.FBID, this.Facebookid);
					PlayerPrefs.SetString(Constants.PlayerPrefs.GUESTID, this.Guestid);
					EncryptedPlayerPrefs.Instance.SetString(Constants.PlayerPrefs.Password, _pw);

					// UserData is initialised with the first account's id before any Facebook
					// re-login.
					GameManager.Instance.UserData.Init( beforeId );

					// Facebook re-login runs when a Facebook id is linked and pid is not the
					// facebook constant.
					if( this.pid != Constants.facebook
					   && this.Facebookid != null 
					   && this.Facebookid.Length > 0
					)
					{
						GameManager.Instance.ShowLoading( true );
						FaceBookMgr.Ins.CallOnlyFBLogin( delegate(NetworkManager.HttpResult _err1, string _ErrorMsg ) {

							// On a Facebook failure, ret runs only after the error popup is
							// dismissed and still reports the original _err, which is OK at this
							// point.
							if( (int)_err1 != (int)NetworkManager.HttpResult.OK )
							{
								if( _ErrorMsg.Length > 0 )
								{
									UIManager.OpenErrorPopup( _ErrorMsg, delegate(){
										ret( (HttpResult)_err );
									} );
								}
								else
								{
									UIManager.OpenErrorPopup( _err1, delegate(){
										ret( (HttpResult)_err );
									} );
								}
							}
							else
							{
								ret( (HttpResult)_err );
							}
							GameManager.Instance.ShowLoading( false );
						} );
					}
					else
					{
						ret( (HttpResult)_err );
					}
				} 
				else {
					ret( (HttpResult)_err );
				}
			}); 

		}

		/// <summary>
		/// Sends an already built packet to the given peer, bypassing every busy flag.
		/// </summary>
		public void Send( StateObject peer, SocketStream stream )
		{
			NetEventHandler.Instance.Send( peer, stream );
		}

		// 선호출, 데이타통신
		public void UserInfo( ActionResult result)
		{
			// Registers the push id first. GCM.GetRegistrationId must return a non-null string,
			// because SendRegisterGCM reads its Length.
			String registId = GCM.GetRegistrationId();
			Debug.Log ("!!! GetRegistrationId1 = " + registId );
			SendRegisterGCM(registId);
	     
			LoadFromServer( GameManager.Instance.UserData.VER, GameManager.Instance.UserData.PicUrl, delegate(NetworkManager.HttpResult err) {
				Debug.Log("LoadFromServer : " + err);
				result(err);
			});
		}

		public void Login( string _pid, string _id, string _pw, CallbackResult _callback )
		{
			// 로긴 했음
			this.Logined = true;

			// With connectServer_ off, the caller gets HTTP_CONNECT_FAIL at once, and Logined is
			// already true.
			if( connectServer_ == false )
			{
				_callback( NetworkManager.HttpResult.HTTP_CONNECT_FAIL );
				return;
			}

	        this.ConnectHttp( _pid, _id, _pw, GameManager.Instance.UserData.ToString(), delegate(NetworkManager.HttpResult _err){
				if( _err == HttpResult.OK )
				{
					ConnectSuccess();

					// The profile picture url is chosen by a substring test on _pid: Facebook's
					// url, the native service's image url, or empty.
					if( _pid.Contains( Constants.facebook ) )
					{
						GameManager.Instance.UserData.PicUrl = FaceBookMgr.Ins.pic_url;
					}
					else if( _pid.Contains( Constants.dorsaren ) )
					{
						Debug.Log( "!!! Google PicUrl = " + NativeServiceMgr.Instance.GetUserImageUrl() );
						GameManager.Instance.UserData.PicUrl = NativeServiceMgr.Instance.GetUserImageUrl();
					}
					else
					{
						GameManager.Instance.UserData.PicUrl = string.Empty;
					}

					// The login result reported to the caller is UserInfo's result, so a failure
					// loading user data fails the login.
					this.UserInfo( delegate(NetworkManager.HttpResult _error){
						_callback( _error );
					} );
				}
				else
				{
					_callback( _err );
				}
			});
		} // Login

		public void CreateUser( string v_Name, string v_Pw, string v_Pid, string nickname, string country, string _email, ActionResult result )
		{
			// Nickname, country and email travel as one JSON string in the create request.
			JSONObject data = new JSONObject();
			data.Add( "nickname", nickname );
			data.Add( "country", country );
			data.Add( "facebookemail", _email );
	        HttpBase http = HttpScriptLoader.Instance.GetHttp();
	        HttpController.Instance.Send(
				http.CreateUser( v_Name, v_Pw, v_Pid, data.ToString() ),
				new Listener(delegate( int err, JSONObject _json ) {
					if( err == 0 )
					{
						// On success this mirrors ConnectHttp: token set, ids reset, UserData
						// initialised with v_Name, ids stored in PlayerPrefs, then UserInfo loads
						// the new account.
						string accesstoken = _json.GetString("accesstoken");
						this.FirstAccount = v_Pid;
						this.pid = v_Pid;
						this.Facebookid = string.Empty;
						this.Wegoid = string.Empty;
						this.Guestid = string.Empty;
						HttpController.SetAccesstoken( accesstoken );

						GameManager.Instance.UserData.Init( v_Name );

						// Any pid that is neither guest nor dorsaren stores v_Name as the Facebook
						// id.
						if( pid == Constants.guest )
						{
							Guestid = v_Name;
						}
						else
						if( pid == Constants.dorsaren )
						{
							Wegoid = v_Name;
						}
						else
						{
							Facebookid = v_Name;
						}

						PlayerPrefs.SetString(Constants.PlayerPrefs.FirstLoginPID, this.pid );
						PlayerPrefs.SetString(Constants.PlayerPrefs.PID, this.pid);
						PlayerPrefs.SetString(Constants.PlayerPrefs.WGID, this.Wegoid);
						PlayerPrefs.SetString(Constants.PlayerPrefs.FBID, this.Facebookid);
						PlayerPrefs.SetString(Constants.PlayerPrefs.GUESTID, this.Guestid);
						PlayerPrefs.SetString(Constants.PlayerPrefs.user_name	, nickname );

						EncryptedPlayerPrefs.Instance.SetString(Constants.PlayerPrefs.Password, v_Pw);
						

						IsConnected = true;

						this.UserInfo( result );
					} 
					else {
						result((HttpResult)err);
					}
				}), false
			);
		} // CreateUser

		public void CreateGuestID( onCallBack _CallBack)
		{
			// Requests a new guest id and passes the cast code and JSON to the caller even on
			// failure, when the JSON may be null.
			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.GuestId(),
				new Listener( delegate( int _err, JSONObject _json ){

					if(_json != null)
					{
						Debug.Log( "OnClick_Guest : " + _json.ToString() );
					}

					_CallBack( (NetworkManager.HttpResult)_err, _json );

				})
				, false );
		}

		public void NickChange( string _nickname )
		{
			// Changes the nickname. UserData is updated only from a response key spelled nickanem,
			// and failures show the error popup.
			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			HttpController.Instance.Send(
				http.NickChange( _nickname ),
				new Listener( delegate( int _err, JSONObject _json ){
					if( _err == 0 )
					{
						Debug.Log( "NickChange : " + _json.ToString() );

						if( _json.ContainsKey( "nickanem" ) )
						{
							GameManager.Instance.UserData.Nickname = _json.GetString( "nickanem" );
						}
					}
					else
					{
						UIManager.OpenErrorPopup( (NetworkManager.HttpResult)_err, null );
					}
				})
				, true );
		}

		public void CarSelect( int _id, DelegateBool _callback )
		{
			// Without a server connection the selection is accepted locally and true is reported.
			if( connectServer_ == false )
			{
				_callback( true );
				return;
			}
			
			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			// The callback gets true on success and false after the error popup on failure.
			HttpController.Instance.Send(
				http.CarSelect( _id ),
				new Listener( delegate( int _err, JSONObject _json ){
					if( _err == 0 )
					{
						Debug.Log( "CarSelect : " + _json.ToString() );

						_callback( true );
					}
					else
					{
						UIManager.OpenErrorPopup( (NetworkManager.HttpResult)_err, null );
						_callback( false );
					}
				})
				, true );
		}

		public void PlatformBind( string _pid, int _isnew, string _id, string _pw, string _nickName, string _country, CallbackResult _callback )
		{
			// Links another platform account. Nickname and country go as a JSON string, and on
			// success the returned account's pid decides whether the Facebook or the dorsaren id
			// and its PlayerPrefs entries are updated.
			HttpBase http = HttpScriptLoader.Instance.GetHttp();

			JSONObject param = new JSONObject();
			param.Add( "nickname", _nickName );
			param.Add( "country", _country );

			HttpController.Instance.Send(
				http.PlatformBind( _pid, _isnew, _id, _pw, param.ToString() ),
				new Listener( delegate( int _err, JSONObject _json ){
					if(_json != null)
					{
						Debug.Log( "PlatformBind : " + _json.ToString() );
					}
					if( _err == 0 )
					{
						if( _json.ContainsKey( "account" ) )
						{
							JSONObject accountJson = _json.GetObject( "account" );

							if( accountJson.GetString( "pid" ) == Constants.facebook )
							{
								Facebookid = accountJson.GetString( "id" );
								PlayerPrefs.SetString(Constants.PlayerPrefs.PID, Constants.facebook);
								PlayerPrefs.SetString(Constants.PlayerPrefs.FBID, Facebookid );
							}
							else if( accountJson.GetString( "pid" ) == Constants.dorsaren )
							{
								Wegoid = accountJson.GetString( "id" );
								PlayerPrefs.SetString(Constants.PlayerPrefs.PID, Constants.dorsaren);
								PlayerPrefs.SetString(Constants.PlayerPrefs.WGID, Wegoid );
							}

							// Country, nickname and password are copied from the returned account
							// for every pid, not only the two matched above.
							GameManager.Instance.UserData.Country = accountJson.GetString( "country" );
							GameManager.Instance.UserData.Nickname = accountJson.GetString( "nickname" );
							PlayerPrefs.SetString(Constants.PlayerPrefs.user_name	, GameManager.Instance.UserData.Nickname );
							EncryptedPlayerPrefs.Instance.SetString(Constants.PlayerPrefs.Password, accountJson.GetString( "pwd" ) );
						}

						GameManager.Instance.UserData.FromJsonObjectChangeMoney( _json );
					}

					// The callback runs for every outcome with the raw error code.
					_callback( (NetworkManager.HttpResult)_err );
				})
				, true );
		}

		private void ConnectSuccess()
		{
			// Called by Login after ConnectHttp succeeds, before UserInfo runs.
			retryCounter = 0;
		}

	}
}
