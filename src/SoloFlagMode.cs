/// <summary>
/// The flag capture solo mode; its high score is kept on its leaderboard.
/// </summary>
public class SoloFlagMode : SoloModeBase
{
	protected override string ScoreID { get { return GPGSIds.leaderboard_triple_cap; } }
}
