/*
 * Keeps the client-side state of one online multiplayer race and relays its packets: Send methods
 * forward local actions to NetworkManager, and Receive methods update UserList and the matching
 * car. State_ advances through eSTATE as packets arrive: a join reply sets WaitMatchingRoom, the
 * room-ready notice sets RoomReady and answers with a come-in request, the game-start notice sets
 * MatchingEnd, StartMultiRace sets LoadingResource, the countdown sets StartRace, a goal notice
 * sets EndCountDown and the race result sets Result. Users are matched by uuid throughout, and an
 * item box is addressed by its index in ItemBoxes.
 */
#define NO_DEBUG

using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;
using UISystem;
using MyData;
using Revolt3.Race.Item;
using Revolt3.Race;
using Revolt3.Car;
using Revolt3.Library;


namespace Revolt3.Mode
{
	public class MultiMgr : Singleton< MultiMgr >
	{
		public eSTATE State_;

		/// <summary>
		/// Season and race settings from the server; StartMultiRace takes the track from here, and
		/// the result report multiplies the track length by Lap.
		/// </summary>
		public Info Info_ = new Info();
		/// <summary>
		/// Racers of the current room; after a join reply the local user is the first entry, and
		/// the game-start notice rebuilds the list in server order.
		/// </summary>
		public List< UserInfo > UserList = new List<UserInfo>();

		public int UserCount;

		public float StartWaitMatchingTime;
		/// <summary>
		/// Time.time deadlines read by MoveCheck: UpdateMoveTime paces the periodic move packet at
		/// 0.5 s, and UpdateInputTime holds back input-change packets for 0.3 s after one is sent.
		/// </summary>
		public float UpdateMoveTime;
		public float UpdateInputTime;

		Move MoveInfo_;

		public ResultInfo Result = new ResultInfo();

		/// <summary>
		/// SetRaceItemBox numbers each box with its array index, so an itemPos from a packet
		/// indexes this array directly.
		/// </summary>
		public ItemBoxZone[] ItemBoxes;

		public string roomkey;

		/// <summary>
		/// Set while an item-use packet of the local user awaits its echo; it blocks further
		/// item-use sends until ReceiveRaceItemUse sees the local uuid or StartMultiRace clears it.
		/// </summary>
		bool isSendServerUseItem_;

		public class UserInfo
		{
			public int idx = 0;
			public ulong uuid;
			public string name;
			public long money;
			public int emblembg;
			public int emblemicon;
			public string pic_url;
			public string nationflag;
			public Revolt3.Car.CarParts carinfo;
			/// <summary>
			/// The result, goal, item-get and item-use handlers call this without a null check, so
			/// it must be set before those notices arrive.
			/// </summary>
			public CarController Handler = null;
			public MultiControl InputControl = null;
			public int rank;
			public int lapTime;
			/// <summary>
			/// Only the local entry is filled, from UserData, when a room is joined.
			/// </summary>
			public int[] RaceItemGroupLevel = new int[ 3 ];
			
			public UserInfo()
			{
			
			}
		}

		public class ResultRank
		{
			public int rank;
			public string pic_url;
			public int emblem;
			public int emblem_bg;
			public ulong uuid;
			public string nickname;
			public string country;
			public int laptime;
		}

		public class ResultReward
		{
			public MyData.Data.eRewardType Type;
			public int Value;

			public ResultReward( string _Type, int _Value )
			{
				// The key must be the exact name of an eRewardType member; otherwise Enum.Parse
				// throws and the reward parsing stops.
				Type  = (MyData.Data.eRewardType)System.Enum.Parse(typeof(MyData.Data.eRewardType), _Type);
				Value = _Value;
			}
		}

		public class ResultInfo
		{
			public int err;
            public int MyRank;
			public int MyBestTime;
			public int MyOldBestTime;

			public bool IsBestTime
			{
				// A lower time is better, so a new best must be strictly below the old one; after
				// Release both are 0 and this is false.
				get{ if( MyBestTime < MyOldBestTime ) return true; return false; }
			}

			public List< ResultReward > MyRewardValue = new List<ResultReward>();
			public List< ResultRank >   RankList = new List<ResultRank>();

			/// <summary>
			/// Failure state used when the reward reply carries an error: rank 1, zero times and
			/// empty lists.
			/// </summary>
			public void Release()
			{
				this.MyRank = 1;
				MyBestTime = 0;
				MyOldBestTime = 0;
				this.MyRewardValue.Clear();
				this.RankList.Clear();
			} 
		}

		[ System.Serializable ]
		public class Info
		{
			public int CurrentBP;
			public int CurrentLP;
			public int MyPos;
			public int RaceCount;
			public int TodayBP;
			public int TodayLP;
			public int TodaySeasonNum;
			public float ToDayEndTime;
			public float SeasionEndTime;
			public int TrackID;
			public int Lap;
			public int SeasonId;

			public void FromJsonObject(JSONObject json)
			{
				// Without a muiltinfo object every field keeps its previous value.
				if( json.ContainsKey("muiltinfo") )
				{
					JSONObject info = json.GetObject("muiltinfo");

					CurrentBP = (int)info.GetNumber("multi_current_bp");
					CurrentLP = (int)info.GetNumber("multi_current_lp");
					MyPos     = (int)info.GetNumber("multi_my_pos");
					RaceCount = (int)info.GetNumber("multi_race_count");
					TodayBP = (int)info.GetNumber("multi_today_bp");
					TodayLP = (int)info.GetNumber("multi_today_lp");
					TodaySeasonNum = (int)info.GetNumber("multi_today_SeasonNum");
					// End times become points on the realtimeSinceStartup clock: the received
					// value is cast to int and the current runtime is added, so 3600 received at
					// 120.5 s gives 3720.5.
					ToDayEndTime    = (int)info.GetNumber("multi_today_end_time") + Time.realtimeSinceStartup;
					SeasionEndTime  = (int)info.GetNumber("multi_seasion_end_time") + Time.realtimeSinceStartup;
					TrackID = (int)info.GetNumber("track");
					Lap = (int)info.GetNumber("lap");

					SeasonId = (int)info.GetNumber("multi_seasonId");
				}
			}
		}

		/// <summary>
		/// Snapshot of driving inputs, compared field by field in MoveCheck and held per remote car
		/// by MultiPointByCursor.
		/// </summary>
		public struct Move
		{
			public float steering_;
			public float accel_;
			public float footBrake_;
			public bool drift_;
			public bool booster_;
		}

		public enum eSTATE
		{
			None = 0,               	// Setting 패킷을 못 받은 상태
			WaitMatchingRoom = 1, 		// 매칭 대기 중
			RoomReady = 2,              // Room 진입까지 성공
			MatchingEnd = 3,      		// NotiStart 를 받은 상태(이 후에는 GameStart_ 를 가짐)
			LoadingResource = 4,        // 리소스 로딩중
			StartRace = 5,         		// 레이스 시작
			EndCountDown = 6,    		// 완주자 발생해서 종료 카운트다운 중
			Result = 7,					// 루트가 도달함(결과 페이지 보여줌)
		}

		public MultiMgr()
		{
		}

		/// <summary>
		/// Reused for every race start; StartMultiRace overwrites its mode, play type, track and
		/// loading type each time.
		/// </summary>
		LobbyToRaceValue value_ = new LobbyToRaceValue();

		public void SendInfo()
		{
			NetworkManager.Instance.SendMulti_Info();
		}

		public void MatchStart()
		{
			SendInfo();
		}

		public void MatchingCancel()
		{
		}

		public void EnterRoom()
		{
		}
	
		private void CloseMulti()
		{
			ItemBoxes = null;
		}

		/// <summary>
		/// Takes every ItemBoxZone under the given object and stamps each with its index, which is
		/// the itemPos carried in item-get packets.
		/// </summary>
		public void SetRaceItemBox( GameObject _goRaceItemBox )
		{
			ItemBoxes = _goRaceItemBox.GetComponentsInChildren< ItemBoxZone >();
			for( int i = 0; i < ItemBoxes.Length; ++i )	ItemBoxes[ i ].ItemPos_ = i;
		}

		/// <summary>
		/// Maps a car GameObject to its owner's uuid by instance id and returns 0 for null or for
		/// an object that is no user's car; GetUID2Target reads 0 as no target.
		/// </summary>
		public ulong GetTarget2UID( GameObject _Target )
		{
			if( _Target == null ) return 0;

			for( int i = 0; i < UserList.Count; ++i )
			{
				if( UserList[ i ].Handler.gameObject.GetInstanceID() == _Target.GetInstanceID() ) return UserList[ i ].uuid;
			}
			return 0;
		}

		/// <summary>
		/// Reverse of GetTarget2UID: 0, or a uuid that is not in UserList, gives null.
		/// </summary>
		public GameObject GetUID2Target( ulong _UID )
		{
			if( _UID == 0 ) return null;

			for( int i = 0; i < UserList.Count; ++i )
			{
				if( UserList[ i ].uuid != 0 && UserList[ i ].uuid == _UID ) return UserList[ i ].Handler.gameObject;
			}
			return null;
		}










		public void StartMultiRace()
		{
			State_ = eSTATE.LoadingResource;
			// Clearing the gate here lets item use start unblocked in the new race.
			isSendServerUseItem_ = false;

			GameManager.Instance.CurrentGameMode = eGameMode.MULTIPLAY;

			this.value_.GameMode_ = eGameMode.MULTIPLAY;
			this.value_.raceMode_ = MyData.Data.ePlayType.Item;
			this.value_.trackID_  = this.Info_.TrackID;
			this.value_.LoadingType = uLobbyToRace.eTYPE.Multi;
			UISystem.UIManager.Instance.OpenMainUI( eMainUI.MU_LOBBY_TO_RACE ,value_);
		}

		public void SendComeinGame()
		{
			NetworkManager.Instance.SendMulti_ComeinGame();
		}

		/// <summary>
		/// Refreshes picture, name and flag when the uuid is already listed and appends only
		/// otherwise, so repeated notices never duplicate an entry.
		/// </summary>
		public void AddUserList( NotiUserComein _User )
		{
			for( int i = 0; i < UserList.Count; ++i )
			{
				if( UserList[ i ].uuid == _User.uuid )
				{
					UserList[ i ].pic_url = _User.pic_url;
					UserList[ i ].name    = _User._Name;
					UserList[ i ].nationflag = _User._NationFlag;
					return;
				}
			}

			UserInfo info = new UserInfo();
			info.uuid = _User.uuid;
			info.pic_url = _User.pic_url;
			info.name = _User._Name;
			info.nationflag = _User._NationFlag;
			UserList.Add( info );
		}

		public void SendExitRoom()
		{
			NetworkManager.Instance.SendMulti_ExitRoom();
		}

		/// <summary>
		/// Removes only the first entry with that uuid; the loop stops right after the removal.
		/// </summary>
		public void ReceiveUserComeOut( NotiUserComeout _User )
		{
			for( int i = 0; i < UserList.Count; ++i )
			{
				if( UserList[ i ].uuid == _User.uuid )
				{
					UserList.Remove( UserList[ i ] );
					break;
				}
			}
		}


		/// <summary>
		/// Error 0 means the room was joined: the list is rebuilt with the local user first, then
		/// the users already in the room, and the UI moves to the match page. Any other error sets
		/// State_ back to None and returns to the main page.
		/// </summary>
		public void ReceiveJoinRoom( ResJoinRoomProtocol _res )
		{
			if( _res.error == 0 )
			{
				State_ = eSTATE.WaitMatchingRoom;

				UserList.Clear();

				UserInfo mine = new UserInfo();
				mine.uuid = GameManager.Instance.UserData.UUID;
				mine.pic_url = GameManager.Instance.UserData.MyInfo.DescInfo.pic_url;
				mine.nationflag = GameManager.Instance.UserData.MyInfo.DescInfo.country;
				mine.name = GameManager.Instance.UserData.MyInfo.DescInfo.nickname;
				mine.RaceItemGroupLevel = GameManager.Instance.UserData.RaceItemGroupLevel;
				UserList.Add( mine );
				
				for( int i = 0; i < _res.users.Length; ++i )
				{
					UserInfo info = new UserInfo();
					info.uuid = _res.users[ i ].uuid;
					info.pic_url = _res.users[ i ].pic_url;
					info.nationflag = _res.users[ i ]._NationFlag;
					info.name = _res.users[ i ]._NickName;
					UserList.Add( info );
				}

				uMultiMain.Ins.ChangePage( uMultiMain.eTYPE.Match );
			}
			else
			{
				State_ = eSTATE.None;
				uMultiMain.Ins.ChangePage( uMultiMain.eTYPE.Main );
			}
		}

		public void ReceiveRoomReady()
		{
			State_ = eSTATE.RoomReady;
			SendComeinGame();
		}

		/// <summary>
		/// The start notice supplies index, name, money and car parts, while picture and flag are
		/// copied from the previous list by uuid, so users not seen before keep null there. The
		/// list is cleared before the error check, and only an error value of 1 refills it and sets
		/// MatchingEnd.
		/// </summary>
		public void GameStart( NotiGameStart _Info )
		{
			UserInfo[] backup = UserList.ToArray();
			UserList.Clear();
			if( _Info.error == 1 )
			{
				for( int i = 0; i < _Info.userinfo.Length; ++i )
				{
					UserInfo info = new UserInfo();
					info.idx    = _Info.userinfo[ i ].idx;
					info.uuid   = _Info.userinfo[ i ].uuid;
					info.name   = _Info.userinfo[ i ].name;
					info.money  = _Info.userinfo[ i ].money;
					info.carinfo = _Info.userinfo[ i ].carinfo;
					
					for( int j = 0; j < backup.Length; ++j )
					{
						if( info.uuid == backup[ j ].uuid )
						{
							info.pic_url = backup[ j ].pic_url;
							info.nationflag = backup[ j ].nationflag;
							break;
						}
					}

					UserList.Add( info );
				}

				this.State_ = eSTATE.MatchingEnd;
			}
		}

		public void ReceiveRaceStart( NotiRaceStart _Info )
		{
			Debug.LogError( "OnNotiRaceStart : Count = " + _Info.count );

			if( uStage.UI != null )
			{
				uStage.UI.SetCountdown( _Info.count );
			}
			// Every count updates the countdown display, but State_ changes only when the count
			// equals Constants.Multi.MaxReceiveRaceStartCount.
			if( _Info.count == Constants.Multi.MaxReceiveRaceStartCount ) State_ = eSTATE.StartRace;
		}

		public void ReceiveFinishTime( NotiFinishTime _Info )
		{
			Debug.LogError( "ReceiveFinishTime : tick = " + _Info.tick );
		}

		/// <summary>
		/// Each user named in the result gets its rank and lap time, its car is switched through
		/// ChangeController(true) and its remote input is disabled. The room is then left and the
		/// result is reported with the full race distance, track length times Lap, so 1200 with 3
		/// laps gives 3600.
		/// </summary>
		public void ReceiveRaceResult( NotiRaceResult _Info )
		{
			State_ = eSTATE.Result;
			GameManager.Instance.RaceManager.SetRuleStep( eRuleStep.Result );

			for( int i = 0; i < _Info.info.Length; ++i )
			{
				Debug.LogError( "!!! ReceiveRaceResult : uuid = " + _Info.info[ i ].uuid + " rank = " + _Info.info[ i ].rank + " lapTime = " + _Info.info[ i ].lapTime );
				for( int j = 0; j < UserList.Count; ++j )
				{
					if( _Info.info[ i ].uuid == UserList[ j ].uuid )
					{
						UserList[ j ].rank = _Info.info[ i ].rank;
						UserList[ j ].lapTime = _Info.info[ i ].lapTime;
						UserList[ j ].Handler.ChangeController(true);
						
						if( UserList[ j ].InputControl != null ) UserList[ j ].InputControl.enabled = false; // 입력 막기
					}
				}
			}

			SendExitRoom();
			NetworkManager.Instance.SendMultiRaceResult(MapManager.Instance.GetTrackLength() * Revolt3.Library.Singleton<MultiMgr>.Instance.Info_.Lap );
		}

		/// <summary>
		/// The previous rewards and ranking are cleared first. On error 0, race_best_time, reward
		/// and race_player are each parsed only if present, so a missing race_best_time keeps the
		/// last rank and times; a nonzero error resets Result through Release. The stage UI shows
		/// the result in both cases.
		/// </summary>
		public void ReceiveRaceResultReward( int _eer, JSONObject _json )
		{
			Result.err = _eer;
			Result.MyRewardValue.Clear();
			Result.RankList.Clear();
			if( _eer == 0 )
			{
				if( _json.ContainsKey("race_best_time") )
				{
					JSONObject json = _json.GetObject("race_best_time");
					Result.MyRank        = (int)json.GetNumber("rank");
					Result.MyBestTime    = (int)json.GetNumber("best_time");
					Result.MyOldBestTime = (int)json.GetNumber("old_best_time");
				}

				if( _json.ContainsKey("reward") )
				{
					JSONArray json = _json.GetArray("reward");
					for( int i = 0; i < json.Length; ++i )
					{
						ResultReward reward = new ResultReward( json[i].Obj.GetString("key") , (int)json[i].Obj.GetNumber("value") );
						Result.MyRewardValue.Add(reward);
					}
				}

				if( _json.ContainsKey("race_player") )
				{
					JSONArray json = _json.GetArray("race_player");
					for( int i = 0; i < json.Length; ++i )
					{
						ResultRank rank = new ResultRank();
						rank.rank = (int)json[i].Obj.GetNumber("rank");
						rank.emblem = (int)json[i].Obj.GetNumber("emblem");
						rank.emblem_bg = (int)json[i].Obj.GetNumber("emblem_bg");
						rank.uuid = (ulong)json[i].Obj.GetNumber("uuid");
						rank.nickname = json[i].Obj.GetString("nickname");
						rank.country = json[i].Obj.GetString("country");
						rank.laptime = (int)json[i].Obj.GetNumber("laptime");

						Result.RankList.Add( rank );
					}
				}
			}
			else
			{
				Result.Release();
			}

			if( uStage.UI != null ) uStage.UI.ShowMultiResult();
		}

		/// <summary>
		/// An input change is sent at once unless one went out in the last 0.3 s; apart from that a
		/// move is sent every 0.5 s. The two deadlines run independently: a change at Time.time
		/// 10.0 with UpdateInputTime at 9.9 is sent and sets UpdateInputTime to 10.3, and a further
		/// change at 10.1 is sent only if UpdateMoveTime is already below 10.1, which then moves it
		/// to 10.6.
		/// </summary>
		private bool MoveCheck( float _steer ,float _accel, float _footbrake, bool _drift, bool _booster )
		{
			if( this.UpdateInputTime < Time.time )
			{
				if( this.MoveInfo_.steering_ != _steer ||
				    this.MoveInfo_.accel_    != _accel ||
				    this.MoveInfo_.footBrake_!= _footbrake || 
				    this.MoveInfo_.drift_    != _drift ||
				    this.MoveInfo_.booster_  != _booster )
				{
					this.UpdateInputTime = Time.time + 0.3f;
					
					return true;
				}
			}

			if( this.UpdateMoveTime < Time.time )
			{
				this.UpdateMoveTime = Time.time + 0.5f;
				return true;
			}

			return false;
		}

		//---------------------------------------------------

		public void SendMove( Vector3 _Pos, Vector3 _Rot, Vector3 _Velocity, Vector3 _AngularVelocity, int _Ranking
									,float _steering ,float _accel, float _footBrake
		                        	, bool _drift, bool _booster )
		{
			// 서버에 보내면 안되는 상황인지. 연출용으로 쓰는 Player타이머를 멈추면등
			if( GameManager.Instance.RaceManager.DoNotSendToTheServer() )	return;

			if( this.MoveCheck( _steering, _accel, _footBrake, _drift, _booster ) )
			{
				int lapTime = GameManager.Instance.RaceManager.CurrentLapTimeToServer;
				NetworkManager.Instance.SendMulti_Move( _Pos, _Rot, _Velocity, _AngularVelocity,_Ranking ,lapTime, _steering, _accel, _footBrake, _drift, _booster );
			}
		}

		/// <summary>
		/// Packets are handed to the sender's remote-input driver; those for unknown uuids or for
		/// users without a driver are dropped.
		/// </summary>
		public void ReceiveMove( NotiMove _Info )
		{
			for( int i = 0; i < UserList.Count; ++i )
			{
				if( UserList[ i ].uuid == _Info._uuid )
				{
					if( UserList[ i ].InputControl != null ) UserList[ i ].InputControl.ReceiveMove( _Info );
					return;
				}
			}
		}

		/// <summary>
		/// Every goal notice moves the rule step and State_ into the end countdown, even when a
		/// countdown is already running. The finisher's car is then switched and its input stopped,
		/// as in ReceiveRaceResult.
		/// </summary>
		public void ReceiveGoalIn( NotiGoal _info )
		{
			Debug.LogError( "ReceiveGoalIn : uuid = " + _info.uuid );
			
			GameManager.Instance.RaceManager.SetRuleStep( eRuleStep.EndCountDown );

			this.State_ = eSTATE.EndCountDown;
			for( int i = 0; i < UserList.Count; ++i )
			{
				if( UserList[ i ].uuid == _info.uuid ) 
				{
					UserList[ i ].rank = _info.rank;
					UserList[ i ].lapTime = _info.lapTime;
					UserList[ i ].Handler.ChangeController(true);
					if( UserList[ i ].InputControl != null ) UserList[ i ].InputControl.enabled = false; // 입력 막기
					return;
				}
			}
		}

		//---------------------------------------------------


		//---------------------------------------------------

		public void SendItemUseNitro( Vector3 _Pos, Vector3 _Rot, float _CurrentCapacity )
		{
			// 서버에 보내면 안되는 상황인지. 연출용으로 쓰는 Player타이머를 멈추면등
			if( GameManager.Instance.RaceManager.DoNotSendToTheServer() )	return;

			NetworkManager.Instance.SendMulti_ItemUseNitro( _Pos, _Rot, _CurrentCapacity );
		}

		public void ReceiveItemUseNitro( NotiItemUseNitro _Info )
		{
			for( int i = 0; i < UserList.Count; ++i )
			{
				if( UserList[ i ].uuid == _Info._uuid )
				{
					if( UserList[ i ].InputControl != null ) UserList[ i ].InputControl.UseNitro( _Info );
					return;
				}
			}
		}

		//---------------------------------------------------

		
		//---------------------------------------------------

		public void SendRaceItemGet( Vector3 _Pos, Vector3 _Rot, int _itemPos, int _type )
		{
			// 서버에 보내면 안되는 상황인지. 연출용으로 쓰는 Player타이머를 멈추면등
			if( GameManager.Instance.RaceManager.DoNotSendToTheServer() )	return;

			NetworkManager.Instance.SendMulti_RaceItemGet( _Pos, _Rot, _itemPos, _type );
		}

		/// <summary>
		/// An itemPos outside ItemBoxes is ignored. The sender's remote driver is moved to the
		/// reported pose before the car picks up the box at that index with the given type.
		/// </summary>
		public void ReceiveRaceItemGet( NotiItemGet _Info )
		{
			if( _Info.itemPos >= 0 && _Info.itemPos < ItemBoxes.Length )
			{
				for( int i = 0; i < UserList.Count; ++i )
				{
					if( UserList[ i ].uuid == _Info._uuid )
					{
						if( UserList[ i ].InputControl != null )
						{
							UserList[ i ].InputControl.SetPosition( _Info.Position, _Info.EulerAngles );
						}

						UserList[ i ].Handler.GetItemBoxInMulti( ItemBoxes[ _Info.itemPos ], _Info.type );
						return;
					}
				}
			}
		}
		
		//---------------------------------------------------

		
		public void SendRaceItemUse( Vector3 _Pos, Vector3 _Rot, int _ItemID, int _ItemLv, GameObject _Target )
		{
			// 서버에 보내면 안되는 상황인지. 연출용으로 쓰는 Player타이머를 멈추면등
			if( GameManager.Instance.RaceManager.DoNotSendToTheServer() )	return;

			// While an earlier use awaits its echo, further uses are dropped, not queued.
			if( !isSendServerUseItem_ )
			{
				isSendServerUseItem_ = true;
				NetworkManager.Instance.SendMulti_RaceItemUse( _Pos, _Rot, _ItemID, _ItemLv, GetTarget2UID( _Target ) );
			}
		}

		/// <summary>
		/// An echo with the local uuid reopens the send gate. The sender's car then replays the
		/// item against the target resolved from TargetSlot, which is null when that uuid is 0 or
		/// unknown.
		/// </summary>
		public void ReceiveRaceItemUse( NotiItemUse _Info )
		{
			if( _Info._uuid == GameManager.Instance.UserData.UUID ) isSendServerUseItem_ = false;

			Debug.LogError("ReceiveRaceItemUse : uuid = " + _Info._uuid );
			for( int i = 0; i < UserList.Count; ++i )
			{
				if( UserList[ i ].uuid == _Info._uuid )
				{
					if( UserList[ i ].InputControl != null )
					{
						UserList[ i ].InputControl.SetPosition( _Info.Position, _Info.EulerAngles );
					}

					UserList[ i ].Handler.SetRaceItemInMulti( GetUID2Target( _Info.TargetSlot ), (Revolt3.Race.Item.Base.TYPE)_Info.ItemType, _Info.ItemLevel );
					return;
				}
			}
		}

		//---------------------------------------------------


		//---------------------------------------------------

		public void SendAlramItemHit( ulong _TargetUID )
		{
			// 서버에 보내면 안되는 상황인지. 연출용으로 쓰는 Player타이머를 멈추면등
			if( GameManager.Instance.RaceManager.DoNotSendToTheServer() )	return;

			NetworkManager.Instance.SendMulti_AlramItemHit( _TargetUID );
		}

		public void ReceiveAlramItemHit( NotiAlramItemHit _Info )
		{
			Debug.LogError("ReceiveAlramItemHit : uuid = " + _Info._uuid );
			// The marker is shown only for a warning aimed at the local user; other warnings are
			// only logged.
			if( GameManager.Instance.UserData.UUID == _Info._uuid )
			{
				if( uStage.UI != null ) uStage.UI.DisplayWarningMarker( true );
			}
		}

		//---------------------------------------------------


		//---------------------------------------------------

		public void SendNotiItemHit()
		{
			
		}

		/// <summary>
		/// This only re-syncs the hit user's remote driver to the reported pose; no further hit
		/// effect is applied here.
		/// </summary>
		public void ReceiveNotiItemHit( NotiItemHit _Info )
		{
			Debug.LogError("ReceiveNotiItemHit : uuid = " + _Info._uuid );
			for( int i = 0; i < UserList.Count; ++i )
			{
				if( UserList[ i ].uuid == _Info._uuid )
				{
					if( UserList[ i ].InputControl != null )
					{
						UserList[ i ].InputControl.SetPosition( _Info.Position, _Info.EulerAngles );
					}
					return;
				}
			}
		}

		//---------------------------------------------------
	}
}
