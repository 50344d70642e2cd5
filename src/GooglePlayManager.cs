using GooglePlayGames;

/// <summary>
/// Opens Google Play Games screens.
/// </summary>
public static class GooglePlayManager
{
	public static void OpenLeaderBoard(string leaderboardID)
	{
		PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardID);
	}
}
