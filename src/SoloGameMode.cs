/// <summary>
/// The solo modes SinglePlayerManager can start.
/// </summary>
public enum SoloGameMode
{
	CoinMode,
	SurvivalMode,
	PinballMode,
	FlagMode,
	FreeRoam,
	Bowling,
	ShootingRange,
	StuntMode
}
