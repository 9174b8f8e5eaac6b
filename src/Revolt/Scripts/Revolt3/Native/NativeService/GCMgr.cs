/*
 * Game Center service for login, achievements and leaderboards that mirrors their state into
 * NativeServiceMgr. Init resets the flags and subscribes the event handlers. The first Login
 * registers every achievement id from the table and starts GameCenterManager, and OnAuthFinished
 * then answers the stored callback and loads leaderboard scores and achievements. Once
 * authentication has run, a later Login or UI request made while logged out opens Game Center
 * through a URL and holds its callback until the next OnAuthFinished. Score and achievement
 * results come back through events and update NativeServiceMgr's dictionaries.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;

namespace Revolt3.NativeService
{
    public class GCMgr : NativeMgr
    {
        /// <summary>
        /// Only one pending callback is kept, so a new Login or UI request replaces an earlier one
        /// that was never answered.
        /// </summary>
        DelegateBool loginCallback_;

        bool isLogined_;
        /// <summary>
        /// True once authentication has finished at least once, whether it succeeded or not. Login
        /// then opens the URL instead of calling GameCenterManager.Init again.
        /// </summary>
        bool init_;

        public override void Init()
        {
            isLogined_ = false;
            init_ = false;

            // Init must run before Login; otherwise OnAuthFinished never reaches this object and
            // the login callback is never answered.
            GameCenterManager.OnAchievementsProgress += HandleOnAchievementsProgress;

            GameCenterManager.OnAchievementsReset += HandleOnAchievementsReset;
            GameCenterManager.OnAchievementsLoaded += OnAchievementsLoaded;

            GameCenterManager.OnScoreSubmitted += OnScoreSubmitted;
            GameCenterManager.OnLeadrboardInfoLoaded += OnLeaderboardInfoLoaded;

            GameCenterManager.OnAuthFinished += OnAuthFinished;
        }

        public override void Login(DelegateBool _callback)
        {
            if (isLogined_)
            {
                _callback.Invoke(true);
                return;
            }

            if (init_)
            {
                loginCallback_ = _callback;

                Application.OpenURL("gamecenter://");
                return;
            }

            Log("Login");
            var _achieveTables = MyData.Data.DataManager.GetRV3_AchieveTables();
            for (int i = 0; i < _achieveTables.Length; ++i)
            {
                // Achievements are registered before GameCenterManager.Init starts authentication.
                GameCenterManager.RegisterAchievement(_achieveTables[i].AchieveID);
            }

            loginCallback_ = _callback;
            GameCenterManager.Init();
        }

        public override void Logout()
        {
        }

        public override string GetUserImageUrl()
        {
            // GetUserImageURL 이 iOS SDK 에서 제공하지 않음
            return string.Empty;
        }
        
        public override Texture2D GetUserImage()
        {
            return GameCenterManager.Player.BigPhoto;
        }

        public override string GetUserName()
        {
            return GameCenterManager.Player.Alias;
        }

        public override void ShowAchievementUI()
        {
            if (isLogined_)
            {
                GameCenterManager.ShowAchievements();
                return;
            }

            // Achievements are shown only if the sign-in this triggers succeeds.
            loginCallback_ = (bool _result) =>
            {
                if (_result)
                {
                    GameCenterManager.ShowAchievements();
                }
            };

            Application.OpenURL("gamecenter://");
        }

        public override void ShowLeaderboardUI()
        {
            if (isLogined_)
            {
                GameCenterManager.ShowLeaderboards();
                return;
            }

            loginCallback_ = (bool _result) =>
            {
                if (_result)
                {
                    GameCenterManager.ShowLeaderboards();
                }
            };

            Application.OpenURL("gamecenter://");
        }

        void OnAuthFinished(ISN_Result res)
        {
            // Set on failure too, so the next Login takes the URL path.
            init_ = true;

            if (res.IsSucceeded)
            {
                isLogined_ = true;
                InitLeaderboardScore();

                GameCenterManager.LoadAchievements();

                Log("AuthFinished -> ID: " + GameCenterManager.Player.Id + "\nAlias: " + GameCenterManager.Player.Alias);
            }
            else
            {
                isLogined_ = false;
                Log("AuthFinished -> Player authentication failed");
            }

            // The callback is cleared after use, so a later authentication does not answer the
            // same request twice.
            if (loginCallback_ != null)
                loginCallback_(res.IsSucceeded);

            loginCallback_ = null;
        }

        void OnAchievementsLoaded(ISN_Result result)
        {
            Log("OnAchievementsLoaded -> " + result.IsSucceeded);
            if (result.IsSucceeded)
            {
                for (int i = 0; i < GameCenterManager.Achievements.Count; ++i)
                {
                    Log("OnAchievementsLoaded -> " + GameCenterManager.Achievements[i].Id + ":  " + GameCenterManager.Achievements[i].Progress);
                    // An achievement counts as cleared once its progress reaches 100, and Add
                    // requires the id to be absent from achievementClearState_.
                    NativeServiceMgr.Instance.achievementClearState_.Add(GameCenterManager.Achievements[i].Id, GameCenterManager.Achievements[i].Progress >= 100f);
                }
            }
            Log("OnAchievementsLoaded Complete -> " + NativeServiceMgr.Instance.achievementClearState_.Count);
        }

        void HandleOnAchievementsReset(ISN_Result obj)
        {
            Log("All Achievements were reset");
        }

        public override void SetAchievementInfo(string _id)
        {
			// Always submits full progress, so one call marks the achievement complete.
			GameCenterManager.SubmitAchievement(100f, _id);
		}
		
        void HandleOnAchievementsProgress(GK_AchievementProgressResult result)
        {
            Log("SubmitAchievement Finish : " + result.IsSucceeded + ", " + result.Achievement.Id + " , " + result.Achievement.Progress);
            if (result.IsSucceeded)
            {
                GK_AchievementTemplate achievement = result.Achievement;
                Debug.Log(achievement.Id + ":  " + achievement.Progress);

                // Only ids already recorded by OnAchievementsLoaded are updated, and others are
                // ignored.
                if (NativeServiceMgr.Instance.achievementClearState_.ContainsKey(achievement.Id))
                {
                    NativeServiceMgr.Instance.achievementClearState_[achievement.Id] = achievement.Progress >= 100f;
                }
            }
        }

        /// <summary>
        /// With _add set, _score is an increment on the last score NativeServiceMgr holds for that
        /// board; e.g. a stored 1200 plus _score 300 reports 1500. If no score is held, only _score
        /// is reported.
        /// </summary>
        public override void SetLeaderboardScore(string _id, long _score, bool _add)
        {
            long _score2 = _score;

            if (_add)
            {
                // Get previous Score
                if (NativeServiceMgr.Instance.leaderboardScore_.ContainsKey(_id))
                {
                    _score2 += NativeServiceMgr.Instance.leaderboardScore_[_id];
                }
                else
                {
                    Debug.Log("GCMgr : ERROR -> SetLeaderboardScore");
                }
            }

            Log("SetLeaderboardScore -> " + _id + ", " + _score + ", " + _add);
            GameCenterManager.ReportScore(_score2, _id);
        }

        void OnScoreSubmitted(GK_LeaderboardResult result)
        {
            if (result.IsSucceeded)
            {
                // Reads back the player's all-time global score, so the cached value matches the
                // board after the submit.
                GK_Score score = result.Leaderboard.GetCurrentPlayerScore(GK_TimeSpan.ALL_TIME, GK_CollectionType.GLOBAL);
                Log("Leaderboard OnScoreSubmitted... " + score.LeaderboardId + ", " + score.LongScore);

                NativeServiceMgr.Instance.SetLeaderboardScore(score.LeaderboardId, score.LongScore);
            }
        }

        void InitLeaderboardScore()
        {
            // Loads entries 1 through 4 of leaderboardID_, so that table must hold those keys.
            for (int i = 1; i <= 4; ++i)
            {
                GameCenterManager.LoadLeaderboardInfo(NativeServiceMgr.Instance.leaderboardID_[i]);
            }
        }

        void OnLeaderboardInfoLoaded(GK_LeaderboardResult result)
        {
            if (result.IsSucceeded)
            {
                GK_Score score = result.Leaderboard.GetCurrentPlayerScore(GK_TimeSpan.ALL_TIME, GK_CollectionType.GLOBAL);
                Log("Leaderboard Load... " + score.LeaderboardId + ", " + score.LongScore);

                // Fills the cache that SetLeaderboardScore adds to when _add is set.
                NativeServiceMgr.Instance.SetLeaderboardScore(score.LeaderboardId, score.LongScore);
            }
            else
            {
                Log("OnLeaderboardInfoLoaded Fail");
            }
        }

        private void Log(string _msg)
        {
            Debug.Log(Values.MakeString("GCMgr : ", _msg));
        }
    }
}
