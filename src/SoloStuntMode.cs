/// <summary>
/// The stunt solo mode: bonus pickups raise its target's score multiplier until the mode is reset.
/// </summary>
public class SoloStuntMode : SoloModeBase
{
	public StuntTarget targetScript;

	public override void ModeReset()
	{
		base.ModeReset();
		targetScript.tempScoreMultiplier = 1;
	}
}
