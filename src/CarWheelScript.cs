using UnityEngine;

/// <summary>
/// One of a car's wheels; its tyre can burst.
/// </summary>
public class CarWheelScript : MonoBehaviour
{
	public bool tireBurst;

	public void FixTire()
	{
		tireBurst = false;
	}
}
