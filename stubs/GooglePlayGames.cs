// Stand-in for Google Play Games (a sign-in and leaderboard service, not rebuilt): the boards hold
// the scores reported through Social.ReportScore, the local player's best on each.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		class Leaderboard : ILeaderboard
		{
			public string id { get; set; }
		}

		class Score : IScore
		{
			public string userID { get; set; }
			public long value { get; set; }
			public int rank { get; set; }
		}

		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public ILeaderboard CreateLeaderboard() { return new Leaderboard(); }

		public void ShowLeaderboardUI(string leaderboardId) { Debug.Log("Showing leaderboard " + leaderboardId); }

		/// <summary>Calls back with the board's scores, ranked, at most rowCount (only the local
		/// player's is kept); with null for an empty id.</summary>
		public void LoadScores(string leaderboardId, LeaderboardStart start, int rowCount, LeaderboardCollection collection,
			LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
		{
			if (string.IsNullOrEmpty(leaderboardId))
			{
				callback(null);
				return;
			}
			IScore[] scores = Social.bestScores.TryGetValue(leaderboardId, out long best) && rowCount > 0
				? new IScore[] { new Score { userID = Social.Active.localUser.id, value = best, rank = 1 } }
				: new IScore[0];
			callback(new LeaderboardScoreData { Id = leaderboardId, PlayerScores = scores });
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardStart { PlayerCentered }
	public enum LeaderboardCollection { Public }
	public enum LeaderboardTimeSpan { AllTime }

	public class LeaderboardScoreData
	{
		public string Id { get; internal set; }
		public IScore[] PlayerScores { get; internal set; }
	}
}
