using UnityEngine;

/// <summary>
/// The game's central controller: build flags, the car data, the player's car and the camera
/// that follows it.
/// </summary>
public class ControlScript : MonoBehaviour
{
	public static ControlScript Instance;
	public static int graphicsLevel;
	public static CameraScript camScript;

	public bool alphaWebVersion;
	public bool amazonVersion;
	public bool multiPlayer;
	public CarData carData;

	[HideInInspector]
	public GameObject newVehicle;

	[SerializeField]
	int shotValue = 10;

	void Awake()
	{
		Instance = this;
		camScript = Camera.main.GetComponent<CameraScript>();
	}

	/// <summary>
	/// The player's car shoots straight ahead; a shooting target hit scores the shot's value.
	/// </summary>
	public void Fire()
	{
		RaycastHit hit;
		if (Physics.Raycast(newVehicle.transform.position + Vector3.up, newVehicle.transform.forward, out hit))
		{
			ShootingTarget target = hit.collider.GetComponentInParent<ShootingTarget>();
			if (target)
			{
				target.TargetHit(shotValue, "Target hit: " + target.name);
			}
		}
	}

	/// <summary>
	/// Shows the given car, or the equipped one for null, in place of the current one.
	/// </summary>
	public void ShowCurrentVehicle(GameObject vehicle, bool singlePlayer)
	{
		if (vehicle == null)
		{
			vehicle = (GameObject)Resources.Load(carData.GetCarFromID(SaveGameHandler.instance.GetEquippedVehicle()).GetPrefabName(singlePlayer));
		}
		if (newVehicle)
		{
			Destroy(newVehicle);
		}
		newVehicle = (GameObject)Instantiate(vehicle, Vector3.zero, Quaternion.identity);
	}

	/// <summary>
	/// Leaves the game for the menu: the car goes, the camera stops following, and quitSolo ends
	/// the solo mode.
	/// </summary>
	public void BacktoMenu(bool quitSolo)
	{
		if (newVehicle)
		{
			Destroy(newVehicle);
		}
		camScript.enabled = false;
		if (quitSolo)
		{
			SinglePlayerManager.Instance.Quit();
		}
	}
}
