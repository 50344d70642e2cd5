using UnityEngine;

/// <summary>
/// A car's boost tank (0 to 1) and whether it is boosting.
/// </summary>
public class VehicleParent : MonoBehaviour
{
	public float boost = 1.0f;
	public bool boosting;

	public void BoostOff()
	{
		boosting = false;
	}
}
