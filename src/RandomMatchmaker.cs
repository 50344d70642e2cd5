using UnityEngine;

/// <summary>
/// The online matchmaker; solo games read the map it has joined, if any.
/// </summary>
public class RandomMatchmaker : MonoBehaviour
{
	public static RandomMatchmaker Instance;
	public MapController gameMap;

	void Awake()
	{
		Instance = this;
	}
}
