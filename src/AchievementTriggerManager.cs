using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unlocks achievements when their triggers are hit, and tracks the car colour for colour
/// achievements.
/// </summary>
public class AchievementTriggerManager : MonoBehaviour
{
	public static AchievementTriggerManager Instance;
	public string CurrentColour;
	public List<string> unlocked = new List<string>();

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Unlocks the named achievement the first time only.
	/// </summary>
	public void HitTrigger(string achievement)
	{
		if (unlocked.Contains(achievement)) return;
		unlocked.Add(achievement);
		Social.ReportProgress(achievement, 100.0, (bool success) => Debug.Log("Achievement " + achievement + " reported: " + success));
	}
}
