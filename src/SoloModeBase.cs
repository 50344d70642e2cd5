using UnityEngine;

/// <summary>
/// A solo mode with no rules of its own beyond its texts and high score: it sets up the solo HUD,
/// puts the car back at the map's spawn on reset and shows the in-game scoreboard.
/// </summary>
public abstract class SoloModeBase : MonoBehaviour, ISinglePlayerGameMode
{
	[HideInInspector]public SinglePlayerManager _spManager;

	[SerializeField, TextArea(3, 10)]
	string Description = "This is a mode";
	[SerializeField]
	string ModeName = "NameMOde";

	/// <summary>
	/// The leaderboard the mode keeps its high score under; null for a mode with none.
	/// </summary>
	protected virtual string ScoreID { get { return null; } }

	public void InitialiseMode()
	{
		_spManager = GetComponent<SinglePlayerManager>();
		MainUIControler.Instance.SetUpSoloGameMode(_spManager.currentGameMode, ModeName, 0, ScoreID == null ? 0 : SaveGameHandler.instance.GetScore(ScoreID));
	}

	public virtual void ModeReset()
	{
		_spManager.mapController.SinglePlayerSetup(_spManager.vehicle);
	}

	public void ShowScoreBoard()
	{
		// The scoreboard loads the current mode's board when it is enabled.
		_spManager.singlePlayerScoreBoard.gameObject.SetActive(true);
	}

	public void ModeQuit()
	{
	}

	public string GetModeName()
	{
		return ModeName;
	}

	public string GetModeDescription()
	{
		return Description;
	}

	public string GetModeScore()
	{
		return ScoreID == null ? string.Empty : "High Score: " + SaveGameHandler.instance.GetScore(ScoreID);
	}
}
