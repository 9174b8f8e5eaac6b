// Stand-in for Google Play Games (GooglePlayGames, GooglePlayGames.BasicApi): the platform runs on Unity's Social stand-in,
// where the local player signs in at once with no friends and scores stay on this machine.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardStart { TopScores = 1, PlayerCentered = 2 }
	public enum LeaderboardCollection { Public = 1, Social = 2 }
	public enum LeaderboardTimeSpan { Daily = 1, Weekly = 2, AllTime = 3 }

	// Saved games are a cloud feature: nothing here keeps them.
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public Builder EnableSavedGames() { return this; }
			public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
		}
	}

	public class LeaderboardScoreData
	{
		public bool Valid { get; internal set; }
		public string Title { get; internal set; }
		public IScore PlayerScore { get; internal set; }
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		class Score : IScore { public long value { get; set; } }

		public static PlayGamesPlatform Instance { get; private set; }

		public static void InitializeInstance(PlayGamesClientConfiguration configuration) { Instance = new PlayGamesPlatform(); }

		// Makes Play Games the Social platform: here Social's local platform already plays that part.
		public static PlayGamesPlatform Activate() { return Instance ?? (Instance = new PlayGamesPlatform()); }

		// The player's own row of the board (no one else plays here); a player with no score yet scores 0.
		public void LoadScores(string leaderboardId, LeaderboardStart start, int rowCount, LeaderboardCollection collection, LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
		{
			Social.LoadScores(leaderboardId, scores =>
				callback?.Invoke(new LeaderboardScoreData { Valid = true, Title = leaderboardId, PlayerScore = scores.FirstOrDefault() ?? new Score() }));
		}

		// The player has no picture.
		public string GetUserImageUrl() { return string.Empty; }
	}
}
