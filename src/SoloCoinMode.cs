/// <summary>
/// The coin collecting solo mode; its high score is kept on its leaderboard.
/// </summary>
public class SoloCoinMode : SoloModeBase
{
	protected override string ScoreID { get { return GPGSIds.leaderboard_coin_collector; } }
}
