/// <summary>
/// A solo mode as SinglePlayerManager drives it.
/// </summary>
public interface ISinglePlayerGameMode
{
	void InitialiseMode();
	void ModeReset();
	void ShowScoreBoard();
	void ModeQuit();
}
