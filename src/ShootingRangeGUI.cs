/*
 * Drives the shooting-range UI: it switches between the in-game and round-end views, writes the
 * score, high-score and timer labels, and shows score popups from a reused pool.
 */
using UnityEngine;
using System;

public class ShootingRangeGUI : MonoBehaviour {
    public GameObject inGameUI;
    public GameObject roundEndUI;
    public GameObject guiCam;

    public GameObject scoreboardButton;
    public UILabel timerText;
    public UILabel currentScore;
    public UILabel finalScore;
    public UILabel highScore;

    public ScorePopup[] targetValues;

    private int _scoreNotifier;

    // Use this for initialization
    void Start () 
    {
	
	}

    /// <summary>
    /// Popups are used in turn and wrap back to the first after the last, so with three popups the
    /// calls go to 0, 1, 2, 0; the array must hold at least one.
    /// </summary>
    public void InitScoreNotifier(Transform pos, string value)
    {
        targetValues[_scoreNotifier].TriggerScorePopup(pos, value, 0.0f);
        _scoreNotifier ++;
        if(_scoreNotifier == targetValues.Length)
        {
            _scoreNotifier = 0;
        }
    }

    public void ShowEndscreen()
    {
        inGameUI.SetActive(false);
        roundEndUI.SetActive(true);
        guiCam.SetActive(false);
    }

    public void ResetUI()
    {
        inGameUI.SetActive(true);
        roundEndUI.SetActive(false);
        guiCam.SetActive(true);
        scoreboardButton.SetActive(false);
        currentScore.text = "Score: " + 0;
        highScore.text = "High Score: " + SaveGameHandler.instance.GetScore(GPGSIds.leaderboard_vehicle_mastery);
    }

    public void TimerUpdate(float timeRemaining)
    {
        // Minutes and seconds are padded to two digits, and the third field is hundredths rounded
        // to a whole number, so 75.25 seconds shows as 01, 15 and 25, separated by tabs and
        // colons.
        string timeRemainingText = TimeSpan.FromSeconds(timeRemaining).Minutes.ToString("D2") + "\t\t:" + TimeSpan.FromSeconds(timeRemaining).Seconds.ToString("D2") + "\t\t:" + (TimeSpan.FromSeconds(timeRemaining).Milliseconds * 0.1f).ToString("F0");
        timerText.text = timeRemainingText;
    }

    public void UpdateScore(int score)
    {
        
        currentScore.text = "Score: " + score;
    }

    public void SetFinalScore(string text)
    {
        finalScore.text = text;
    }
}
