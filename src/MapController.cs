using UnityEngine;

/// <summary>
/// A map's own setup: where the solo player's car starts.
/// </summary>
public class MapController : MonoBehaviour
{
	public Transform spawnPoint;

	public void SinglePlayerSetup(GameObject vehicle)
	{
		vehicle.transform.position = spawnPoint.position;
		vehicle.transform.rotation = spawnPoint.rotation;
	}
}
