/// <summary>
/// The bowling solo mode; it keeps no high score.
/// </summary>
public class SoloBowlingMode : SoloModeBase
{
}
