/// <summary>
/// The pinball solo mode; its high score is kept on its leaderboard.
/// </summary>
public class PinballMode : SoloModeBase
{
	protected override string ScoreID { get { return GPGSIds.leaderboard_pinball_hero; } }
}
