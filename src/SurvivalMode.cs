/// <summary>
/// The survival solo mode; it keeps no high score.
/// </summary>
public class SurvivalMode : SoloModeBase
{
}
