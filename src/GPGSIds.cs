/// <summary>
/// The Google Play Games leaderboard ids.
/// </summary>
public static class GPGSIds
{
	public const string leaderboard_vehicle_mastery = "leaderboard_vehicle_mastery";
	public const string leaderboard_coin_collector = "leaderboard_coin_collector";
	public const string leaderboard_triple_cap = "leaderboard_triple_cap";
	public const string leaderboard_pinball_hero = "leaderboard_pinball_hero";
}
