/// <summary>
/// The free roam solo mode; it keeps no high score.
/// </summary>
public class SoloFreeRoam : SoloModeBase
{
}
