using UnityEngine;

/// <summary>
/// The game's screens: the loading screen, the shooting range's GUI and the HUD of the other solo
/// modes.
/// </summary>
public class MainUIControler : MonoBehaviour
{
	public static MainUIControler Instance;

	public GameObject loadingScreen;
	public UILabel loadingText;
	public ShootingRangeGUI shootingRangeGUI;
	public GameObject soloHUD;
	public UILabel soloModeName;
	public UILabel soloHighScore;

	[HideInInspector]
	public VehicleParent playerVehicle;

	void Awake()
	{
		// Each Awake overwrites Instance, so if two controllers wake, the last one to wake is the
		// one other scripts reach.
		Instance = this;
	}

	public void SetLoading(bool loading, string text)
	{
		loadingScreen.SetActive(loading);
		loadingText.text = text;
	}

	/// <summary>
	/// Exactly one of the two stays active: the range's GUI for the shooting range, and the solo
	/// HUD for every other mode.
	/// </summary>
	public void SetSoloGameUI(SoloGameMode mode)
	{
		shootingRangeGUI.gameObject.SetActive(mode == SoloGameMode.ShootingRange);
		soloHUD.SetActive(mode != SoloGameMode.ShootingRange);
	}

	public void GiveVehicle(VehicleParent vehicle)
	{
		playerVehicle = vehicle;
	}

	public void SetUpSoloGameMode(SoloGameMode mode, string modeName, float time, int highScore)
	{
		if (mode == SoloGameMode.ShootingRange)
		{
			shootingRangeGUI.ResetUI();
			shootingRangeGUI.TimerUpdate(time);
		}
		else
		{
			soloModeName.text = modeName;
			// The label text comes from SinglePlayerManager, not from highScore. It is empty for
			// modes without a board.
			soloHighScore.text = SinglePlayerManager.Instance.getModeScore(mode);
		}
	}

	public void UpdateSoloModeUI(SoloGameMode mode, string label, float time, int score)
	{
		if (mode == SoloGameMode.ShootingRange)
		{
			shootingRangeGUI.TimerUpdate(time);
			shootingRangeGUI.UpdateScore(score);
		}
	}

	/// <summary>
	/// Shows the end screen; the scoreboard button only when the score was uploaded.
	/// </summary>
	public void FinishSoloMode(SoloGameMode mode, string modeName, string text, bool uploaded)
	{
		if (mode == SoloGameMode.ShootingRange)
		{
			shootingRangeGUI.SetFinalScore(text);
			shootingRangeGUI.ShowEndscreen();
			shootingRangeGUI.scoreboardButton.SetActive(uploaded);
		}
	}

	public void playScorePopUp(Transform position, string text, float delay)
	{
		shootingRangeGUI.InitScoreNotifier(position, text);
	}
}
