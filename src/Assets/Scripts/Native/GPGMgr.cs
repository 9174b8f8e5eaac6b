using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

namespace Revolt3.NativeService
{
	/// <summary>
	/// Google Play Games implementation of NativeMgr. Each member that talks to the service first
	/// checks Social.localUser.authenticated and returns quietly when the player is not signed in.
	/// </summary>
	public class GPGMgr : NativeMgr
	{
		/// <summary>
		/// GameServices 로그인 했는지 체크
		/// </summary>
		/// <value><c>true</c> if this instance is logged in; otherwise, <c>false</c>.</value>
		public bool IsLoggedIn { get; private set; }

		/// <summary>
		/// GameServices 초기화
		/// </summary>
		public override void Init()
		{
			IsLoggedIn = false;
			// The configuration enables saved games. InitializeInstance runs before Activate so
			// that the platform instance is created with this configuration.
			PlayGamesClientConfiguration _gameServicesConfiguration = new PlayGamesClientConfiguration.Builder().EnableSavedGames().Build();
			PlayGamesPlatform.InitializeInstance(_gameServicesConfiguration);
			// Activate makes Play Games the active Social platform, so the Social.* calls below
			// are handled by Google Play Games.
			PlayGamesPlatform.Activate();

			Log("GPG Initialize");
		}

		/// <summary>
		/// GameServices로그인
		/// </summary>
		public override void Login(DelegateBool _callback)
		{
			// The loading indicator is shown here and hidden on every path just before the
			// callback runs.
			GameManager.Instance.ShowLoading(true);
			// 호출된 시점에 지금 로그인이 되어 있는지 확인
			if (!Social.localUser.authenticated)
			{
				// 지금 로그인이 되어 있지 않다면 로그인을 진행
				Social.localUser.Authenticate((bool _result)=>
				{
					// 로그인 결과와 로그인 정보를 갱신해준다.
					IsLoggedIn = _result;
					Log("Login Result -> "+_result);
					Log("UserID : "+Social.localUser.id);
					// On success the achievement cache is reloaded and the leaderboard cache is
					// emptied, so the next additive score first fetches the server value.
					if (_result)
					{
						// 업적 정보 갱신
						InitAchievement();
						// 리더보드 캐시 초기화
						NativeServiceMgr.Instance.leaderboardScore_.Clear();
						GameManager.Instance.ShowLoading(false);
						_callback(IsLoggedIn);
					}
					else
					{
						// 로그인 실패
						Log("Login Failed");
						GameManager.Instance.ShowLoading(false);
						_callback(IsLoggedIn);
					}
				});
			}
            else
            {
				GameManager.Instance.ShowLoading(false);
				// When already signed in, IsLoggedIn is passed on unchanged. It is only set inside
				// the Authenticate callback.
				_callback(IsLoggedIn);
			}

		}

		/// <summary>
		/// GameServices 로그아웃
		/// </summary>
		public override void Logout()
		{
			// Do Nothing
		}

		/// <summary>
		/// GameServices 업적 UI 창을 연다.
		/// </summary>
		public override void ShowAchievementUI()
		{
			if (!Social.localUser.authenticated)
			{
				return;
			}

			Social.ShowAchievementsUI();
		}

		/// <summary>
		/// GameServices 리더보드 UI 창을 연다.
		/// </summary>
		public override void ShowLeaderboardUI()
		{
			if (!Social.localUser.authenticated)
			{
				return;
			}
			Social.ShowLeaderboardUI();
		}

		/// <summary>
		/// GameServices 에 달성 체크 정보를 보낸다
		/// </summary>
		/// <param name="_id"></param>
		public override void SetAchievementInfo(string _id)
		{
			if (!Social.localUser.authenticated)
			{
				return;
			}

			// Progress 100 fully unlocks the achievement. The local cache becomes true only when
			// the report succeeds, so after a failed report a later CheckAchievement reports it
			// again.
			Social.ReportProgress(_id, 100, (bool success)=>
			{
				if (success)
				{
					NativeServiceMgr.Instance.achievementClearState_[_id] = true;
				}
			});
		}

		/// <summary>
		/// 업적 달성 정보를 불러온다
		/// </summary>
		private void InitAchievement()
		{
			// 달성 정보 초기화
			NativeServiceMgr.Instance.achievementClearState_.Clear();

			Social.LoadAchievements((IAchievement[] _data) =>
			{
				// 업적 달성한 항목 갱신
				for (int i = 0; i < _data.Length; ++i)
				{
					// Dictionary.Add throws if the same id appears twice. The cache is cleared
					// just before the load starts.
					NativeServiceMgr.Instance.achievementClearState_.Add(_data[i].id, _data[i].completed);
					Log("SetAchievement : " + _data[i].id + ", " + _data[i].completed);
				}
			});
		}

		/// <summary>
		/// GameServices 에 리더보드 정보를 보낸다
		/// </summary>
		/// <param name="_id"></param>
		/// <param name="_score"></param>
		/// <param name="_add"></param>
		public override void SetLeaderboardScore(string _id, long _score, bool _add)
		{
			if (!Social.localUser.authenticated)
			{
				return;
			}

			Log("SetLeaderboardScore -> "+_id+", "+_score+", "+_add);
			// In additive mode the value sent is the cached server score plus _score: a cached
			// 1200 and a _score of 50 report 1250. With no cached value, the current score is
			// fetched first and the call is repeated, which then takes the cached branch.
			if (_add)
			{
				long _newScore = _score;
				if (NativeServiceMgr.Instance.leaderboardScore_.ContainsKey(_id))
				{
					_newScore += NativeServiceMgr.Instance.leaderboardScore_[_id];
					SetLeaderboardScore(_id, _newScore, false);
				}
				else
				{
					GetLeaderboardScore(_id, () =>
					{
						SetLeaderboardScore(_id, _score, true);
					});
				}
			}
			else
			{
				// The local cache is updated with _score whether or not the report succeeded.
				Social.ReportScore(_score, _id, (bool success) =>
				{
					NativeServiceMgr.Instance.SetLeaderboardScore(_id, _score);
				});
			}
		}


		/// <summary>
		/// GameServices에서 리더보드 정보를 확인한다
		/// </summary>
		/// <param name="_id"></param>
		/// <param name="_callback"></param>
		private void GetLeaderboardScore(string _id, DelegateDefault _callback)
		{
			if (!Social.localUser.authenticated)
			{
				return;
			}

			// This asks for one player-centred row of the public all-time board, which holds the
			// signed-in player's own score.
			PlayGamesPlatform.Instance.LoadScores(_id,
				LeaderboardStart.PlayerCentered,
				1,
				LeaderboardCollection.Public,
				LeaderboardTimeSpan.AllTime,
				(data) =>
				{
					// With invalid data the callback is never called, so the pending additive
					// report is not sent.
					if (data.Valid)
					{
						Log("Leaderboard ID : " + data.Title + ", " + data.PlayerScore.value + " -> " + _id);
						NativeServiceMgr.Instance.SetLeaderboardScore(_id, data.PlayerScore.value);
						_callback();
					}
				});
		}

		/// <summary>
		/// GameServices 에 로그인한 계정의 프로필 이미지를 가져온다
		/// </summary>
		/// <returns></returns>
		public override Texture2D GetUserImage()
		{
			Texture2D _result = null;
			if (Social.localUser.authenticated)
			{
				_result = Social.localUser.image;
			}
			return _result;
		}

		/// <summary>
		/// GameServices 에 로그인한 계정의 프로필 이미지 URL을 가져온다
		/// </summary>
		/// <returns></returns>
		public override string GetUserImageUrl()
		{
			// This does not check authentication, unlike the other getters.
			if (PlayGamesPlatform.Instance != null)
			{
				return PlayGamesPlatform.Instance.GetUserImageUrl();
			}
			return string.Empty;
		}

		/// <summary>
		/// GameServices 에 로그인한 계정의 닉네임을 가져온다  
		/// </summary>
		/// <returns></returns>
		public override string GetUserName()
		{
			// Returns null, not an empty string, when not signed in.
			string _result = null;
			if (Social.localUser.authenticated)
			{
				_result = Social.localUser.userName;
			}
			return _result;
		}

		private void Log(string _msg)
		{
			Debug.Log("GPGMgr : " + _msg);
		}
	}
}
