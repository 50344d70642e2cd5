/*
 * Fills the leaderboard labels whenever this object is enabled. A named coroutine waits half a
 * second, picks the Google Play Games leaderboard for the current solo mode and requests up to ten
 * player-centred, public, all-time scores. The callback then writes each rank, user ID and value
 * into the label arrays.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames;

public class SinglePlayerScoreBoard : MonoBehaviour {

    public SinglePlayerManager spManager;

    public UILabel[] scorePositions;
    public UILabel[] playerNames;
    public UILabel[] scores;

    LeaderboardScoreData _leaderBoard;

	// Use this for initialization
	void OnEnable () 
	{
        // Started by name so that LeaderBoardResults can stop it with StopCoroutine using the same
        // string.
        StartCoroutine( "SetupLeaderBoard" );
	}

    public IEnumerator SetupLeaderBoard()
    {
        yield return new WaitForSeconds( 0.5f );
        string scoreID = string.Empty;
        // Survival mode and modes with no case here keep the initial ID.
        switch (spManager.currentGameMode)
        {
            case SoloGameMode.CoinMode: 		scoreID = GPGSIds.leaderboard_coin_collector; 		break;
            case SoloGameMode.FlagMode: 		scoreID = GPGSIds.leaderboard_triple_cap; 			break;
            case SoloGameMode.PinballMode: 		scoreID = GPGSIds.leaderboard_pinball_hero; 		break;
            case SoloGameMode.SurvivalMode:
			break;
        }

		ILeaderboard lb = GooglePlayGames.PlayGamesPlatform.Instance.CreateLeaderboard();
		lb.id = scoreID; 

		PlayGamesPlatform.Instance.LoadScores(
			scoreID,
			LeaderboardStart.PlayerCentered,
			10,
			LeaderboardCollection.Public,
			LeaderboardTimeSpan.AllTime,
			(LeaderboardScoreData data) => { 
				_leaderBoard = data;
				LeaderBoardResults();  
			});



    }

    private void LeaderBoardResults()
    {
        if (_leaderBoard == null)
        {
            // error message
            Debug.Log("no leaderboard active!");
            return;
        }

        IScore[] playerScores = _leaderBoard.PlayerScores;
        // Rows stop at whichever is shorter, the results or the scores array, so scorePositions
        // and playerNames must be at least as long as scores.
        for (int i = 0; i < playerScores.Length && i < scores.Length; i++)
        {
            scorePositions[i].text = playerScores[i].rank.ToString();
            playerNames[i].text = playerScores[i].userID;
            scores[i].text = playerScores[i].value.ToString();
        }
        StopCoroutine("SetupLeaderBoard");
    }
}
