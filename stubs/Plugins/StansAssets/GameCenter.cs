// Stand-in for Stan's Assets IOS Native Game Center (GameCenterManager, ISN_Result, GK_*): the local player signs in at once
// with no friends; achievement progress and scores stay on this machine and each call answers through its event at once.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ISN_Result
{
	public ISN_Result(bool _succeeded) { IsSucceeded = _succeeded; }
	public bool IsSucceeded { get; private set; }
}

public class GK_Player
{
	public string Id { get { return SystemInfo.deviceUniqueIdentifier; } }
	public string Alias { get { return "Player"; } }
	public Texture2D BigPhoto { get { return null; } }
}

public class GK_AchievementTemplate
{
	public string Id { get; internal set; }
	public float Progress { get; internal set; }
}

public class GK_AchievementProgressResult : ISN_Result
{
	public GK_AchievementProgressResult(GK_AchievementTemplate _achievement) : base(true) { Achievement = _achievement; }
	public GK_AchievementTemplate Achievement { get; private set; }
}

public enum GK_TimeSpan { TODAY = 0, WEEK = 1, ALL_TIME = 2 }
public enum GK_CollectionType { GLOBAL = 0, FRIENDS = 1 }

public class GK_Score
{
	public string LeaderboardId { get; internal set; }
	public long LongScore { get; internal set; }
}

public class GK_Leaderboard
{
	internal GK_Score m_PlayerScore;
	// No one else plays here, so the player's score is the same on every board view.
	public GK_Score GetCurrentPlayerScore(GK_TimeSpan _timeSpan, GK_CollectionType _collection) { return m_PlayerScore; }
}

public class GK_LeaderboardResult : ISN_Result
{
	public GK_LeaderboardResult(GK_Leaderboard _leaderboard) : base(true) { Leaderboard = _leaderboard; }
	public GK_Leaderboard Leaderboard { get; private set; }
}

public static class GameCenterManager
{
	static readonly Dictionary<string, long> s_Scores = new Dictionary<string, long>();

	public static event Action<ISN_Result> OnAuthFinished;
	public static event Action<ISN_Result> OnAchievementsLoaded;
	public static event Action<ISN_Result> OnAchievementsReset;
	public static event Action<GK_AchievementProgressResult> OnAchievementsProgress;
	public static event Action<GK_LeaderboardResult> OnScoreSubmitted;
	public static event Action<GK_LeaderboardResult> OnLeadrboardInfoLoaded;

	public static GK_Player Player { get; private set; }
	public static List<GK_AchievementTemplate> Achievements { get; } = new List<GK_AchievementTemplate>();

	public static void RegisterAchievement(string _id)
	{
		if (!Achievements.Any(a => a.Id == _id)) Achievements.Add(new GK_AchievementTemplate { Id = _id });
	}

	public static void Init()
	{
		Player = new GK_Player();
		OnAuthFinished?.Invoke(new ISN_Result(true));
	}

	public static void LoadAchievements() { OnAchievementsLoaded?.Invoke(new ISN_Result(true)); }

	public static void SubmitAchievement(float _percent, string _id)
	{
		RegisterAchievement(_id);
		GK_AchievementTemplate achievement = Achievements.First(a => a.Id == _id);
		achievement.Progress = Mathf.Max(achievement.Progress, _percent);
		OnAchievementsProgress?.Invoke(new GK_AchievementProgressResult(achievement));
	}

	public static void ReportScore(long _score, string _leaderboardId)
	{
		s_Scores[_leaderboardId] = _score;
		OnScoreSubmitted?.Invoke(new GK_LeaderboardResult(Board(_leaderboardId)));
	}

	public static void LoadLeaderboardInfo(string _leaderboardId) { OnLeadrboardInfoLoaded?.Invoke(new GK_LeaderboardResult(Board(_leaderboardId))); }

	// Game Center's own screens: nothing to show here.
	public static void ShowAchievements() { }
	public static void ShowLeaderboards() { }

	static GK_Leaderboard Board(string _id)
	{
		s_Scores.TryGetValue(_id, out long score);
		return new GK_Leaderboard { m_PlayerScore = new GK_Score { LeaderboardId = _id, LongScore = score } };
	}
}
