using UnityEngine;

/// <summary>
/// Follows the target from behind and above.
/// </summary>
public class CameraScript : MonoBehaviour
{
	public Transform target;
	public float distance = 6.0f;
	public float height = 2.0f;

	public void Start()
	{
		if (target)
		{
			transform.position = target.position - target.forward * distance + Vector3.up * height;
			transform.rotation = target.rotation;
		}
	}

	void LateUpdate()
	{
		Start();
	}
}
