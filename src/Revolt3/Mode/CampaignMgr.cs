/*
 * Runs the campaign race flow as a singleton. It remembers the stage being played and decides at
 * race end whether the stage mission succeeded. It then either reports to the server, shows the
 * replay result or builds an offline result. ReceiveRaceResultReward fills the nested ResultInfo
 * from the server reply: user data, the per-slot record board, the lottery set and the reward
 * lists. Release must run before user data changes, because it snapshots the user info that the
 * level and experience checks compare against.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;
using Revolt3.Race;
using Revolt3.User;
using Revolt3.Library;
using UISystem;

namespace Revolt3.Mode
{
	public class CampaignMgr : Singleton<CampaignMgr>
	{
		public class ResultInfo
		{
			public struct PlayerInfo 
			{
				public int    FinalRanking;
				public string pic_url;
				public string country;
				public string nickname;
				public float  FinishLapTime;
				public int    PlayerType;		// -1 : None, 0 : Other, 1 : Player, 2 : Boss

				/// <summary>
				/// A null race info marks the slot as empty with PlayerType -1 and leaves the other
				/// fields as they were. IsPlayer wins over IsBoss when both are set.
				/// </summary>
				public void Set( RaceInfo _Info )
				{
					if( _Info == null ) {
						PlayerType = -1;
						return;
					}

					FinalRanking   = _Info.FinalRanking;
					pic_url        = _Info.DescInfo.pic_url;
					country        = _Info.DescInfo.country;
					nickname       = _Info.DescInfo.nickname;
					FinishLapTime  = _Info.FinishLapTime;

					if( _Info.IsPlayer ) PlayerType = 1;
					else if( _Info.IsBoss ) PlayerType = 2;
					else PlayerType = 0;
				}
			}

			public int err;
			public int MyRank;
			public int MyBestTime;
			public int MyOldBestTime;

			public List<ResultReward> MainReward     = new List<ResultReward>();
			public List<ResultReward> SubReward      = new List<ResultReward>();
			public List<ResultReward> RndReward      = new List<ResultReward>();
			public List<ResultReward> BoxReward      = new List<ResultReward>();
			/// <summary>
			/// The sum of main and sub reward values only. Random item and box rewards are not
			/// added.
			/// </summary>
			public int                TotalRewardValue = 0;
			public ResultLotteryReward LotteryReward = new ResultLotteryReward();

			public Revolt3.User.Data.Info OldMyInfo= new Revolt3.User.Data.Info();   // 결과 전 캐릭터 정보
			public PlayerInfo[] RaceInfoList = new PlayerInfo[Constants.MaxPlayer] ;   // 기록보드 정보


			public ResultInfo()
			{
			}

			public bool IsLevelUp 
			{
				get { 
					if( this.OldMyInfo.level < GameManager.Instance.UserData.Level ) {
						return true;
					}
					return false;
				} 
			}

			/// <summary>
			/// Copies the current user info into OldMyInfo before clearing. Calling this after user
			/// data is updated would erase the level and experience difference. LotteryReward and
			/// RaceInfoList are not cleared here.
			/// </summary>
			public void Release()
			{
				GameManager.Instance.UserData.MyInfo.CopyUserData ( ref this.OldMyInfo );
				MyRank      = 1;
				MyBestTime  = 0;
                MyOldBestTime = 0;
				TotalRewardValue = 0;

				MainReward.Clear();
				SubReward.Clear();
				RndReward.Clear();
				BoxReward.Clear();
			}

			// 운영상의 이유로 기존의 기록이 없을때엔 무조건 기록갱신으로 넘어간다.
			public bool IsBestTime 
			{
				get {
                    if (MyOldBestTime == 0)
                    {
						return true;
					}

					if( MyBestTime < MyOldBestTime ) {
						return true;
					}

					return false;
				}
			}
		}

		public ResultInfo Result = new ResultInfo();						// 레이스 결과

		public int CurrentStageID_;
		public bool IsMissionSuccess_;
		public Revolt3.Race.RaceInfo MyRaceInfo_;
		public int room_key;

		/// <summary>
		/// True when the level or the experience changed since the Release snapshot.
		/// </summary>
		bool IsGetExp
		{
			get {
				if( GameManager.Instance.UserData.Level == this.Result.OldMyInfo.level &&
					GameManager.Instance.UserData.Exp == this.Result.OldMyInfo.exp)
					return false;
				return true;
			}
		}

		bool IsLevelUp 
		{
			get {
				if( GameManager.Instance.UserData.Level > this.Result.OldMyInfo.level )
					return true;
				return false;
			}
		}

		/// <summary>
		/// A level up takes precedence over an experience gain, which takes precedence over the
		/// plain finish screen. The chosen sub UI is passed to CloseSubUI along with the current
		/// sub UI count.
		/// </summary>
		public bool OpenRaceResult_LevelRewards ( UIRaceRsultValue _value) 
		{
			int maxSubUICount = UIManager.Instance.GetSubUICount (); // SU_Rsult_back : 0, MyCar : 1, Rank1~4 : 2~5
			if (this.IsLevelUp) {
				return UIManager.Instance.CloseSubUI (maxSubUICount, new OpenSubUIValue (eSubUI.SU_EFFECT_LEVELUP, _value));
			} else if (this.IsGetExp) {
				return UIManager.Instance.CloseSubUI (maxSubUICount, new OpenSubUIValue (eSubUI.SU_RACE_RESULT_LEVEL_REWARDS, _value));
			}
			return UIManager.Instance.CloseSubUI (maxSubUICount, new OpenSubUIValue (eSubUI.SU_RACE_RESULT_FINISH, _value));
		}

		public void SendCampaignRaceStart( int _StageID, NetworkManager.onCallBack _CallBack )
		{
			// The stage ID is kept so that SendCampaignRaceReStart and SendCampaignRaceEnd reuse
			// it.
			CurrentStageID_ = _StageID;
			NetworkManager.Instance.SendCampaignRaceStart( CurrentStageID_, _CallBack );
		}

        public void SendCampaignRaceReStart(NetworkManager.onCallBack _CallBack)
        {
            NetworkManager.Instance.SendCampaignRaceStart(CurrentStageID_, _CallBack);
        }

		public void SendCampaignRaceEnd( RaceInfo _raceInfo, int _BossRanking )
		{
			// Trial races skip mission evaluation and result reporting and go straight back to the
			// trial screen in the lobby.
			if( GameManager.Instance.CurrentGameMode == eGameMode.TRIAL )
			{
				TrialModeValue data = new TrialModeValue( CarManager.Instance.iTrialCarJointID, null );
				OpenSubUIValue subOneUIValue = new OpenSubUIValue( eSubUI.SU_OPEN_TRIAL_MAIN, data );
				uRaceToLobby.Value Data = new uRaceToLobby.Value( subOneUIValue );
				UIManager.Instance.OpenMainUI( eMainUI.MU_RACE_TO_LOBBY, Data, true );
				return;
			}

			this.IsMissionSuccess_ = false;
			this.MyRaceInfo_ = _raceInfo;
            if (ReplayMgr.Ins.Recording_)
            {
                ReplayMgr.Ins.SetRecording(false);
            }
			if( !GameManager.Instance.RaceManager.IsRetire() )
			{
				MyData.Data.RV3_CampaignModeTable curStageTable = GameManager.Instance.CurrentStageTable;

				// 스테이지 미션은 성공횟수 아웃리스트.
				if( curStageTable.StageClearBaseType == MyData.Data.eStageClearType.Boss )
				{
					// Boss stages need a strictly lower FinalRanking than the boss value: 2
					// against 3 succeeds, and 3 against 3 fails. A retired race stays
					// unsuccessful.
					if( _raceInfo.FinalRanking < _BossRanking ) {
						this.IsMissionSuccess_ = true;
					} 
				}
				else if( _raceInfo.Ranking <= curStageTable.StageClearBaseValue ) {
					this.IsMissionSuccess_ = true;
				}
			}

            if (ReplayMgr.Ins.IsReplayMode_)
            {
                if (uStage.UI != null) { uStage.UI.ShowReplayResult(); }
            }
            else if (NetworkManager.Instance.connectServer_)
			{
				// Result is not reset and the result screen is not opened in this branch.
				NetworkManager.Instance.SendCampaignRaceEnd( this.CurrentStageID_, _raceInfo, this.IsMissionSuccess_ );
			}
			else {
				this.Result.Release();							// (*) 레이스 결과창 빈데이터 상태에서 다시 갱신되기 때문에 릴리즈 필수
				// Offline, only the final position is filled in. Rewards stay empty and best times
				// stay 0, which IsBestTime treats as a new record.
				this.Result.MyRank = _raceInfo.FinalRanking;
                if (uStage.UI != null) { uStage.UI.ShowCampaignResult(this.IsMissionSuccess_); }
			}
		}

		public void SendLotteryCost ( bool _IsFirst, NetworkManager.onCallBack _CallBack) 
		{
			NetworkManager.Instance.SendLotteryCost (this.Result.LotteryReward.Index, this.Result.LotteryReward.GroupNum, _IsFirst, _CallBack);
		}

		/// <summary>
		/// Release runs before any parsing, so OldMyInfo holds the user info from before this
		/// reply. A nonzero code skips all parsing but still reaches the result screen check at the
		/// end.
		/// </summary>
		public void ReceiveRaceResultReward( int _eer, JSONObject _json )
		{
			Result.err = _eer;
			this.Result.Release();

			if( _eer == 0 )
			{
				// SendAnalytics
				string action = string.Empty;
				string label = string.Empty;
				switch (GameManager.Instance.CurrentGameMode) {
				case eGameMode.CAMPAIGN: {
						int CurChapter = GameManager.Instance.CurrentChapterNum;
						int CurLevel = GameManager.Instance.CurrentStageNum;
						action = Constants.Ananlytics.Action_CampaignMode;
						// The label joins the success or fail prefix with the chapter and stage
						// numbers: chapter 3, stage 5 gives the prefix followed by _3_5.
						label = IsMissionSuccess_ ? Values.MakeString(Constants.Ananlytics.Label_StageResult_Success, "_", CurChapter.ToString(), "_", CurLevel.ToString()) : Values.MakeString(Constants.Ananlytics.Label_StageResult_Fail, "_", CurChapter.ToString(), "_", CurLevel.ToString());
							break;
						}
				case eGameMode.LIMIT: {
							int CurGroup = GameManager.Instance.CurrentGroupNum;
							int CurLevel = GameManager.Instance.CurrentStageNum;
							action = Constants.Ananlytics.Action_LimitMode;
							label = IsMissionSuccess_ ? Values.MakeString(Constants.Ananlytics.Label_StageResult_Success, "_", CurGroup.ToString(), "_", CurLevel.ToString()) : Values.MakeString(Constants.Ananlytics.Label_StageResult_Fail, "_", CurGroup.ToString(), "_", CurLevel.ToString());
							break;
						}
				default:
					break;
				}

				if( string.IsNullOrEmpty( action ) == false )
					AnalyticsManager.Instance.SendEvent (Constants.Ananlytics.Category_Game, action, label, Constants.Ananlytics.Value_Count);

				GameManager.Instance.UserData.FromJsonObjectUserData( _json );
                GameManager.Instance.UserData.FromJsonObjectBattery(_json);
				// The cargo list is rebuilt only when the inventory parse returns true.
				if( GameManager.Instance.UserData.FromJsonObjectInven( _json ) )
				{
					GameManager.Instance.UserData.InitCargoList();
				}
				GameManager.Instance.UserData.FromJsonObjectSinglestage( _json );

				for( int i = 0; i < Constants.MaxPlayer; ++i )
				{
					// Slots are filled by index from the race manager. A slot with no race info
					// becomes PlayerType -1.
					Result.RaceInfoList[ i ].Set( GameManager.Instance.RaceManager.GetRaceInfo( i ) );
				}
				this.Result.LotteryReward.FromJsonObject( _json );

				// 결과정보 먼저 파싱
				if( _json.ContainsKey( "race_best_time" ) ) 
				{
					JSONObject resultInfo = _json.GetObject( "race_best_time" );
					this.Result.MyRank        =  (int)resultInfo.GetNumber( "rank" );
					this.Result.MyBestTime    =  (int)resultInfo.GetNumber( "best_time" );
					this.Result.MyOldBestTime =  (int)resultInfo.GetNumber( "old_best_time" );
				}

				if( _json.ContainsKey( "reward" ) ) 
				{
					JSONArray arrayVector = _json.GetArray( "reward" );

					for( int i = 0, len = arrayVector.Length; i < len; ++i ) {
						if( arrayVector[ i ].Obj.ContainsKey( "rewardtype" ) )
						{
							// The rewardtype string is parsed as an enum name, which throws on an
							// unknown name. Entries without rewardtype are skipped.
							eResultRewardType eError = (eResultRewardType)System.Enum.Parse ( typeof(eResultRewardType), arrayVector[ i ].Obj.GetString( "rewardtype" ) );

							if( eError == eResultRewardType.mainreward ) {
								ResultReward reward = new ResultReward( eResultRewardType.mainreward, arrayVector[ i ].Obj.GetString( "key" ), (int)arrayVector[ i ].Obj.GetNumber( "value" ) );
								// Main and sub values add to TotalRewardValue: main 100 and sub 50
								// give 150.
								Result.TotalRewardValue += reward.Value;
								Result.MainReward.Add( reward );
							}
							else if( eError == eResultRewardType.subreward ) {
								// Only sub rewards carry a SubType, taken from the entry's "type"
								// name.
								ResultReward reward = new ResultReward( eResultRewardType.subreward, arrayVector[ i ].Obj.GetString( "key" ), (int)arrayVector[ i ].Obj.GetNumber( "value" ), 0, arrayVector[ i ].Obj.GetString( "type" ) );
								Result.TotalRewardValue += reward.Value;
								Result.SubReward.Add( reward );
							}
							else if( eError == eResultRewardType.rndItem ) {
								// Random item and box entries keep their "id" as Index and do not
								// add to the total.
								ResultReward reward = new ResultReward( eResultRewardType.rndItem, arrayVector[ i ].Obj.GetString( "key" ),  (int)arrayVector[ i ].Obj.GetNumber( "value" ), (int)arrayVector[ i ].Obj.GetNumber( "id" ) );
								Result.RndReward.Add( reward );
							}
							else if( eError == eResultRewardType.rndbox ) {
								ResultReward reward = new ResultReward( eResultRewardType.rndbox, arrayVector[ i ].Obj.GetString( "key" ),  (int)arrayVector[ i ].Obj.GetNumber( "value" ), (int)arrayVector[ i ].Obj.GetNumber( "id" ) );
								Result.BoxReward.Add( reward );
							}						
						}
					}
				}

				// User data is saved only after a successful reply.
				GameManager.Instance.UserData.Save();
			}

			// The result screen opens only while the stage main UI is current, on both the success
			// path and the error path.
			if (UISystem.UIManager.Instance.GetCurMainUIType() == eMainUI.MU_STAGE) {
				if (uStage.UI != null) { uStage.UI.ShowCampaignResult(this.IsMissionSuccess_); }
			}

		}
	}
}
