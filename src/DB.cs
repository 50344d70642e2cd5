using UnityEngine;

/// <summary>
/// Debug log channels, one a developer.
/// </summary>
public static class DB
{
	public const string Sonny = "Sonny";

	public static void Log(string channel, string message)
	{
		Debug.Log("[" + channel + "] " + message);
	}
}
