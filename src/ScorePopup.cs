using UnityEngine;

/// <summary>
/// A score text that pops up where a target was hit.
/// </summary>
public class ScorePopup : MonoBehaviour
{
	public UILabel label;

	public void TriggerScorePopup(Transform target, string text, float delay)
	{
		transform.position = target.position;
		label.text = text;
	}
}
