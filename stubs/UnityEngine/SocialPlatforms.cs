// Stand-in for UnityEngine.SocialPlatforms (Social and its local platform): the local user signs in at once, with no friends;
// achievement progress and scores stay on this machine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		string id { get; }
		string userName { get; }
		Texture2D image { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface IAchievement
	{
		string id { get; }
		bool completed { get; }
	}

	public interface IScore
	{
		long value { get; }
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }
			public string id { get { return SystemInfo.deviceUniqueIdentifier; } }
			public string userName { get { return "Player"; } }
			public Texture2D image { get { return null; } }
			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				callback?.Invoke(true);
			}
		}

		class Achievement : IAchievement
		{
			public string id { get; set; }
			public double percentCompleted;
			public bool completed { get { return percentCompleted >= 100.0; } }
		}

		class Score : IScore
		{
			public long value { get; set; }
		}

		static readonly LocalUser s_LocalUser = new LocalUser();
		static readonly Dictionary<string, Achievement> s_Achievements = new Dictionary<string, Achievement>();
		static readonly Dictionary<string, long> s_Scores = new Dictionary<string, long>();

		public static ILocalUser localUser { get { return s_LocalUser; } }

		// The platform's own screens: nothing to show here.
		public static void ShowAchievementsUI() { }
		public static void ShowLeaderboardUI() { }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (!s_Achievements.TryGetValue(achievementID, out Achievement a)) s_Achievements[achievementID] = a = new Achievement { id = achievementID };
			a.percentCompleted = Math.Max(a.percentCompleted, progress);
			callback?.Invoke(s_LocalUser.authenticated);
		}

		public static void LoadAchievements(Action<IAchievement[]> callback)
		{
			callback?.Invoke(s_Achievements.Values.ToArray<IAchievement>());
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			s_Scores[board] = score;
			callback?.Invoke(s_LocalUser.authenticated);
		}

		// The local user's scores on a leaderboard (one at most: no one else plays here).
		public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
		{
			callback?.Invoke(s_Scores.TryGetValue(leaderboardID, out long v) ? new IScore[] { new Score { value = v } } : new IScore[0]);
		}
	}
}
