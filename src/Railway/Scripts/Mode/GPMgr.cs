/*
 * Holds grand prix state as a singleton: two Info records parsed from server JSON (WGPInfo_ and
 * IGPInfo_) and the result of the latest WGP race. SendWGPRaceEnd resets Result_. On retire it
 * shows the result screen at once; otherwise it sends the race to NetworkManager.
 * ReceiveWGPRaceEnd then compares the old and new rank and lap time and shows the result screen.
 * CheckClassUnlock is a coroutine that scans the user's cars over several frames and sets the
 * class unlock flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boomlagoon.JSON;
using Revolt3.Race;
using Revolt3.Library;

namespace Revolt3.Mode
{
	public class GPMgr : Singleton<GPMgr> 
	{
		[System.Serializable]
		public class Info
		{
			// 시즌 랭킹
			public int SeasonPos;				// 4
			public int SeasonP;					// 5
			public float SeasonEndTime;			// 6
			// 하루 랭킹
			public int TodayPos;				// 7
			public int BestLapTime;				// 8
			public float ToDayEndTime;			// 9
			// 트랙 정보
			public int TrackNum;				// 1
			public int TrackID;					// 2
			public int Lap;						// 3

			public int SeasonId;		// IGP용 SeasonID

			// IGP용으로 추가작업
			public int Id;
			public int MaxTime;
			public int AICarGroupID;
			public string SecurityKey;

			public int playCountOfRecentlyPlayedLeague;	// 가장 최근에 플레이한 리그의 플레이횟수(레이스 시작 요청 횟수)

			public Info()
			{
			}

			/// <summary>
			/// Each JSON section that is present overwrites only its own fields, so fields from an
			/// absent section keep what an earlier call stored. Numbers are truncated to int.
			/// </summary>
			public void FromJsonObject ( JSONObject json )
			{
				// WGP용 값테이블
				if( json.ContainsKey( "gpmode" ) ) 
				{
					JSONObject GP_Mode = json.GetObject( "gpmode" );
					this.TodayPos       = (int)GP_Mode.GetNumber( "today_rank" );
					this.BestLapTime    = (int)GP_Mode.GetNumber( "besttime" );
					// 시즌 랭킹
					this.SeasonPos       = (int)GP_Mode.GetNumber( "seasonRank" );
					this.SeasonP         = (int)GP_Mode.GetNumber( "seasonPoint" );
					// 트랙 정보 (예전값)
					this.Id			      = (int)GP_Mode.GetNumber( "id" );
					this.TrackID         = (int)GP_Mode.GetNumber( "trackID" );			// 2
					this.Lap             = (int)GP_Mode.GetNumber( "lab" );
					this.MaxTime    = (int)GP_Mode.GetNumber( "maxTime" );
					this.AICarGroupID = (int)GP_Mode.GetNumber( "aICarGroupID" );

					// The table lookup uses the singleton's WGPInfo_.Id. That is the Id set just
					// above only when this record is WGPInfo_ itself.
					this.TrackNum =  MyData.Data.DataManager.GetRV3_WGPTable ( GPMgr.Instance.WGPInfo_.Id ).TrackNum;

					if( GP_Mode.ContainsKey( "playCount" ) ) {
						playCountOfRecentlyPlayedLeague = (int)GP_Mode.GetNumber( "playCount" );
					}
				}
				if( json.ContainsKey( "igpinfo" ) ) 
				{
					JSONObject igpData = json.GetObject( "igpinfo" );
					//시즌 랭킹
					this.SeasonPos       = (int)igpData.GetNumber( "seasion_rank" );
					this.SeasonP         = (int)igpData.GetNumber( "current_p" );
					// Adding Time.realtimeSinceStartup turns the server value into a point on that
					// clock: 3600 received at 120 s gives 3720.
					this.SeasonEndTime   = (int)igpData.GetNumber( "seasion_end_time" ) + Time.realtimeSinceStartup;
					//하루 랭킹
					this.TodayPos       = (int)igpData.GetNumber( "today_rank" );
					this.BestLapTime    = (int)igpData.GetNumber( "besttime" );		// 8
					this.ToDayEndTime   = (int)igpData.GetNumber( "today_end_time" ) + Time.realtimeSinceStartup;
					//트랙 정보
					this.TrackNum        = (int)igpData.GetNumber( "trackNum" );
					this.TrackID         = (int)igpData.GetNumber( "track" );			// 2
					this.Lap             = (int)igpData.GetNumber( "lap" );
					this.SeasonId        = (int)igpData.GetNumber( "seasonId" );
				}

				if( json.ContainsKey( "igp_info" ) ) 
				{
					JSONObject igpData = json.GetObject( "igp_info" );
					//하루 랭킹
					this.TodayPos    = (int)igpData.GetNumber( "rank" );
					this.BestLapTime = (int)igpData.GetNumber( "laptime" );
				}

				if( json.ContainsKey( "key" ) )
				{
					this.SecurityKey = json.GetString( "key" );
				}
			}
		}

		public class ResultRank 
		{
			public int    rank;
			public string pic_url;
			public ulong   uuid;
			public string nickname;
			public string country;
			public int    laptime;
			public int    level;

			public ResultRank()
			{
			}

			/// <summary>
			/// Every key except pic_url is read unconditionally. A missing pic_url becomes an empty
			/// string.
			/// </summary>
			public void FromJsonObject ( JSONObject _json ) 
			{
				this.rank         = (int)_json.GetNumber( "rank" );
				if( _json.ContainsKey( "pic_url" ) )
					this.pic_url  = _json.GetString ( "pic_url" );
				else
					this.pic_url  = string.Empty;
				this.uuid         = (ulong)_json.GetNumber( "uuid" );
				this.nickname     = _json.GetString ( "nickname" );
				this.country      = _json.GetString ( "country" );
				this.laptime      = (int)_json.GetNumber( "laptime" );
				this.level        = (int)_json.GetNumber( "level" );
			}
		}

		public class ResultInfo
		{
			public int err;
			public int MyOldRank;
			public int MyRank;
			public int MyBestTime;
			public int MyOldBestTime;

			public List<ResultRank> RankList = new List<ResultRank>();

			public ResultInfo()
			{
			}

			/// <summary>
			/// Resets to rank 1 with zero times. A result shown without server data therefore
			/// compares equal values and reports no rank change and no best time.
			/// </summary>
			public void Release()
			{
				MyOldRank  = 1;
				MyRank  = 1;
				MyBestTime    = 0;
				MyOldBestTime = 0;

				RankList.Clear ();
			}

			/// <summary>
			/// A lower lap time is better. An equal time does not count as a new best.
			/// </summary>
			public bool IsBestTime
			{
				get {
					if( MyBestTime < this.MyOldBestTime ) {
						return true;
					}

					return false;
				}
			}

			// 지역 공용
			public int IsRankUp
			{
				// A positive value means the rank number dropped, so the player climbed: old 5 and
				// new 2 gives 3.
				get { return MyOldRank - MyRank; }
			}

			/// <summary>
			/// Rebuilds RankList in array order from "playrank". Without that key the list ends
			/// empty.
			/// </summary>
			public void FromJsonObjectRankList( JSONObject json )
			{
				RankList.Clear ();

				if( json.ContainsKey( "playrank" ) ) 
				{
					JSONArray rankList = json.GetArray( "playrank" );

					for( int i = 0; i < rankList.Length; ++i ) 
					{
						ResultRank rank = new ResultRank();
						rank.FromJsonObject ( rankList[ i ].Obj );
						RankList.Add( rank );
					}
				}
			}
		}

		public Info IGPInfo_ = new Info();

			
        // WGP 
        public Info WGPInfo_ = new Info();
        public ResultInfo Result_ = new ResultInfo();
        public Revolt3.Race.RaceInfo MyRaceInfo_;

        public MyData.Data.eCarRankType curGpxCarRank;

        public bool unlockedClassC = false;
        public bool unlockedClassB = false; 

        public void SendWGPInfo(string carRankType, NetworkManager.onCallBack _CallBack)
        {
            NetworkManager.Instance.SendWGPInfo(carRankType, _CallBack);
        }

		public void SendWGPRaceStart( NetworkManager.onCallBack _CallBack )
		{
			NetworkManager.Instance.SendWGPRaceStart( WGPInfo_.Id, WGPInfo_.SecurityKey, _CallBack );
		}

		/// <summary>
		/// Release runs before either branch. The retire path therefore shows the result screen
		/// with the reset defaults and makes no network call.
		/// </summary>
		public void SendWGPRaceEnd( float _Distance, Revolt3.Race.RaceInfo _MyRaceInfo )
		{
			this.MyRaceInfo_ = _MyRaceInfo;

			this.Result_.Release();
            if (ReplayMgr.Ins.Recording_)
            {
                ReplayMgr.Ins.SetRecording(false);
            }
			if( GameManager.Instance.RaceManager.IsRetire () ) {
				if( UISystem.uStage.UI != null ) { UISystem.uStage.UI.WGPResult(); }
			}
			else {
				// Lap time is sent in whole milliseconds, truncated: 83.4567 s becomes 83456.
				NetworkManager.Instance.SendWGPRaceEnd( WGPInfo_.Id, _Distance, (int)(MyRaceInfo_.FinishLapTime * 1000), WGPInfo_.SecurityKey, (int)curGpxCarRank, ReceiveWGPRaceEnd );
			}
			Debug.Log("SendWGPRaceEnd IsRetire: " + GameManager.Instance.RaceManager.IsRetire());
		}

		// WGP
		void ReceiveWGPRaceEnd(  NetworkManager.HttpResult _err, JSONObject _json )
		{
			if( _err == NetworkManager.HttpResult.OK  )
			{
				// The old rank and best time are captured before FromJsonObject overwrites
				// WGPInfo_.
				this.Result_.MyOldRank  = this.WGPInfo_.TodayPos;
				this.Result_.MyOldBestTime = this.WGPInfo_.BestLapTime;

				int OldTrackID = this.WGPInfo_.TrackID;
				this.WGPInfo_.FromJsonObject ( _json );

				// If the track changed or there was no valid earlier rank, the old values are
				// replaced with the new ones. The screen then shows no change instead of comparing
				// across tracks.
				if( this.WGPInfo_.TrackID != OldTrackID || this.Result_.MyOldRank <= 0) {
					this.Result_.MyOldRank  = this.WGPInfo_.TodayPos;
					this.Result_.MyOldBestTime = this.WGPInfo_.BestLapTime;
				}

				this.Result_.MyRank = this.WGPInfo_.TodayPos;
				this.Result_.MyBestTime = this.WGPInfo_.BestLapTime;
				this.Result_.FromJsonObjectRankList( _json );
			}
			else
			{
				Debug.LogError( "ReceiveWGPRaceEnd error: " + _err );
			}

			// The result screen opens on both the success path and the error path.
			if( UISystem.uStage.UI != null ) { UISystem.uStage.UI.WGPResult(); }
		}


        /// <summary>
        /// Returns at once, still invoking the callback, when both classes are already unlocked.
        /// The flags are only ever set to true here, never cleared.
        /// </summary>
        public IEnumerator CheckClassUnlock(DelegateDefault onFinishedCheck = null)
        {
            bool wasUnlockedClassB = GPMgr.Instance.unlockedClassB;
            bool wasUnlockedClassC = GPMgr.Instance.unlockedClassC;
            if (wasUnlockedClassB && wasUnlockedClassC)
            {
                if (onFinishedCheck != null)
                    onFinishedCheck();

                yield break;
            }

            GameManager.Instance.ShowLoading(true);

            int haveStartGradeC = 0;
            int haveStartGradeB = 0;
            // Start grade 2 counts toward class C and grade 3 toward class B. Other grades are
            // ignored.
            for (int i = 0; i < GameManager.Instance.UserData.CarTableDataList.Count; i++)
            {
                Revolt3.Car.CarTableData tableData = GameManager.Instance.UserData.CarTableDataList[i];
                if (tableData.BodyTable.BodyStartGrade.Equals(2))
                {
                    haveStartGradeC++;
                }
                else if (tableData.BodyTable.BodyStartGrade.Equals(3))
                {
                    haveStartGradeB++;
                }
                // Yields one frame per car, so a 30-car list takes about 30 frames while the
                // loading indicator is shown.
                yield return null;
            }

            if (!wasUnlockedClassB && haveStartGradeB > 0)
            {
                GPMgr.Instance.unlockedClassB = true;
            }

            if (!wasUnlockedClassC && haveStartGradeC > 0)
            {
                GPMgr.Instance.unlockedClassC = true;
            }

            GameManager.Instance.ShowLoading(false);

            if (onFinishedCheck != null)
                onFinishedCheck();
        }
    }
}
