using UnityEngine;

/// <summary>
/// The stunt mode's scoring target; BonusPoints raises its multiplier.
/// </summary>
public class StuntTarget : MonoBehaviour
{
	public float tempScoreMultiplier = 1;
}
