/*
 * Persistent singleton that starts solo games. StartGame picks a preset by mode, and IntialiseGame
 * chooses the vehicle prefab name and loads the map scene asynchronously. When the load finishes,
 * OnLevelWasLoaded sees the singlePlayer flag, spawns the vehicle, wires up the camera and UI,
 * selects the matching mode component and calls its InitialiseMode. After that, the name lookups,
 * Reset, ShowScoreboard and Quit all forward to that mode through ISinglePlayerGameMode.
 */
using System;
using UnityEngine;

public class SinglePlayerManager : MonoBehaviour {

	[Serializable]
	public struct ModePreset
	{
		public MapSelection usesMap;
		public SoloGameMode mode;
		public Vehicles UsedVehicle;
		public bool usePlayer;
	}

	public static SinglePlayerManager Instance = null;
	private string VehicleName = "Car Small";

	[SerializeField]
	public ModePreset[] modePresets;
	public static int currentPreset = 0;

	public SoloCoinMode coinMode;
	public SurvivalMode survivalMode;
	public PinballMode pinballMode;
	public SoloFlagMode flagMode;
	public SoloFreeRoam freeRoamMode;
    public SoloBowlingMode bowlingMode;
	public ShootingRangeMode shootingRangeMode;
	public SoloStuntMode stuntMode;
	public SinglePlayerScoreBoard singlePlayerScoreBoard;

	[HideInInspector] 
	public ISinglePlayerGameMode gameMode;
	[HideInInspector] 
	public GameObject vehicle;
	[HideInInspector] 
	public GameObject level;
	[HideInInspector] 
	public MapController mapController;

	public SoloGameMode currentGameMode;

    /// <summary>
    /// Wheels of the spawned vehicle, cached when the level loads so Reset can repair their tires.
    /// </summary>
    CarWheelScript[] _carWheels;
	/// <summary>
	/// Set when a solo load starts and cleared on the next level load, so only that load builds a
	/// vehicle.
	/// </summary>
	bool singlePlayer = false;

	void Awake () 
	{

	    // A second copy is disabled and destroyed at once, so the first instance and the
	    // references it holds stay in use.
	    if (Instance)
	    {
	        gameObject.SetActive(false);
	        DestroyImmediate(gameObject);
	    }
        else
	    {
            DontDestroyOnLoad(this);
            Instance = this;
	    }

    }

	public void IntialiseGame(ModePreset mode)
	{
		// Load in the map and add the players car
		MainUIControler.Instance.SetLoading(true, "Loading \n" + getModeName(mode.mode) );

		currentGameMode = mode.mode; 

		// With usePlayer the equipped vehicle is spawned; otherwise the preset's vehicle is used,
		// except in pinball mode, which always uses Car Small.
		if (mode.usePlayer)	
		{
			VehicleName = ControlScript.Instance.carData.GetCarFromID(SaveGameHandler.instance.GetEquippedVehicle() ).GetPrefabName( true );
		}
		else
		{
			if (currentGameMode == SoloGameMode.PinballMode)
			{
				VehicleName = "Car Small";
			}
			else
			{
				VehicleName = ControlScript.Instance.carData.GetCarFromEnum(mode.UsedVehicle).GetPrefabName(true);
			}
		}
		int mapID = MapHolder.GetMapID(mode.usesMap);
		singlePlayer = true;
		ControlScript.Instance.multiPlayer = false;
		// The flag set above is read in OnLevelWasLoaded when this async load completes.
		Application.LoadLevelAsync (mapID);
	}

	public string getModeName(SoloGameMode modeWanted)
	{
		switch (modeWanted)
		{
            case SoloGameMode.CoinMode:         return coinMode.GetModeName();
			case SoloGameMode.SurvivalMode:     return survivalMode.GetModeName();
            case SoloGameMode.PinballMode:      return pinballMode.GetModeName();
			case SoloGameMode.FlagMode:         return flagMode.GetModeName();
            case SoloGameMode.FreeRoam:         return freeRoamMode.GetModeName();
            case SoloGameMode.Bowling:          return bowlingMode.GetModeName();
			case SoloGameMode.ShootingRange:    return shootingRangeMode.GetModeName();
            case SoloGameMode.StuntMode:        return stuntMode.GetModeName();
			// An unknown mode logs an error and falls back to the free roam mode's text; the
			// description and score lookups below do the same.
			default: Debug.LogError("No mode avaliable"); return freeRoamMode.GetModeName();
		}
	}
	public string getModeDiscription(SoloGameMode modeWanted)
	{
		switch (modeWanted)
		{
            case SoloGameMode.CoinMode: return coinMode.GetModeDescription();
			case SoloGameMode.SurvivalMode: return survivalMode.GetModeDescription();
            case SoloGameMode.PinballMode: return pinballMode.GetModeDescription();
			case SoloGameMode.FlagMode: return flagMode.GetModeDescription();
            case SoloGameMode.FreeRoam:         return freeRoamMode.GetModeDescription();
            case SoloGameMode.Bowling:          return bowlingMode.GetModeDescription();
			case SoloGameMode.ShootingRange:    return shootingRangeMode.GetModeDescription();
            case SoloGameMode.StuntMode:        return stuntMode.GetModeDescription();
			default: Debug.LogError("No mode avaliable"); return freeRoamMode.GetModeDescription();
		}
	}
	public string getModeScore(SoloGameMode modeWanted)
	{
		switch (modeWanted)
		{
            case SoloGameMode.CoinMode: return coinMode.GetModeScore();
			case SoloGameMode.SurvivalMode: return survivalMode.GetModeScore();
            case SoloGameMode.PinballMode: return pinballMode.GetModeScore();
			case SoloGameMode.FlagMode: return flagMode.GetModeScore();
            case SoloGameMode.FreeRoam:         return freeRoamMode.GetModeScore();
            case SoloGameMode.Bowling:          return bowlingMode.GetModeScore();
			case SoloGameMode.ShootingRange:    return shootingRangeMode.GetModeScore();
            case SoloGameMode.StuntMode:        return stuntMode.GetModeScore();
			default: 
				{
					Debug.LogError("No mode avaliable");
					return freeRoamMode.GetModeScore();
				}
		}
	}

	void OnLevelWasLoaded( int level )
	{
        Physics.solverIterationCount = 7;
		// Level 1 is the scene BackToMainMenu loads, and reaching it drops any pending solo setup.
		if (level == 1)
		{
			singlePlayer = false;
			return;
		}

		if (singlePlayer)
		{
			singlePlayer = false;

			ControlScript.camScript.enabled = true;
			MainUIControler.Instance.SetSoloGameUI (currentGameMode);

			// The map held by RandomMatchmaker is used when there is one; otherwise the first
			// MapController found in the scene is used.
			if( RandomMatchmaker.Instance.gameMap )		mapController = RandomMatchmaker.Instance.gameMap;
			else										mapController = FindObjectOfType< MapController >();

			Debug.Log ( VehicleName );
			// VehicleName must name a prefab under a Resources folder.
			vehicle = (GameObject)Instantiate (Resources.Load (VehicleName), Vector3.zero, Quaternion.identity) ;

			// Send in the player
			mapController.SinglePlayerSetup( vehicle );

			// sort out multiplayer stuff 
			if ( VehicleName != "Car Small" )
			{
				// For every vehicle except Car Small, the Photon networking components are
				// destroyed and the child EnemyInfo object is hidden, since this session runs with
				// multiPlayer off.
				Destroy ( vehicle.GetComponent< PhotonTransformView >() );
				Destroy ( vehicle.GetComponent< PhotonRigidbodyView >() );
				Destroy ( vehicle.GetComponent< PhotonView >() );
                vehicle.GetComponentInChildren<EnemyInfo>().gameObject.SetActive(false);
			}

			ControlScript.Instance.newVehicle = vehicle;
			MainUIControler.Instance.GiveVehicle (vehicle.GetComponent<VehicleParent> ());
			// set up the car
			_carWheels = vehicle.GetComponentsInChildren<CarWheelScript>();

			// set up the camera
			ControlScript.camScript.target = vehicle.transform;
			ControlScript.camScript.Start();

			// A mode with no case here leaves gameMode as it was, and InitialiseMode below is then
			// called on that earlier mode.
			switch (currentGameMode)
			{
				case SoloGameMode.CoinMode: gameMode = coinMode; break;
				case SoloGameMode.SurvivalMode: gameMode = survivalMode; break;
				case SoloGameMode.PinballMode: gameMode = pinballMode; break;
				case SoloGameMode.FlagMode: gameMode = flagMode; break;
                case SoloGameMode.FreeRoam:         gameMode = freeRoamMode; break;
                case SoloGameMode.Bowling:          gameMode = bowlingMode; break;
				case SoloGameMode.ShootingRange:    gameMode = shootingRangeMode; break;
                case SoloGameMode.StuntMode:        gameMode = stuntMode; break;
			}

			MainUIControler.Instance.SetLoading( false, string.Empty );
			// Initialisation runs after the loading screen is hidden and after the vehicle and map
			// controller are set, because modes such as the shooting range read them.
			gameMode.InitialiseMode();

		}
	}
	public void Reset()
	{
        // Runs only in single player: it stops the car, restores boost, repairs every wheel cached
        // on load, and then lets the mode reset its own state.
        if (!ControlScript.Instance.multiPlayer)
        {
            vehicle.GetComponent<Rigidbody>().velocity = Vector3.zero;
            vehicle.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            vehicle.GetComponent<VehicleParent>().boost = 1.0f;
            vehicle.GetComponent<VehicleParent>().BoostOff();
            for (int x = 0; x < _carWheels.Length; x++)
            {
                _carWheels[x].FixTire();
            }

		    gameMode.ModeReset();
        }
	}
	public void BackToMainMenu()
	{
        ControlScript.Instance.BacktoMenu(true);
		Application.LoadLevelAsync(1);
	}
	public void ShowScoreboard()
	{
		gameMode.ShowScoreBoard ();
	}
	private ModePreset getMode( SoloGameMode mode )
	{
		// FreeRoam skips the search, and it and any mode without a matching preset get the element
		// at index 3, so the array needs at least four entries.
		if( mode != SoloGameMode.FreeRoam ) 
		{
			for( int i = 0; i < modePresets.Length; i++ )
			{
				if( mode == modePresets[ i ].mode )
					return modePresets[ i ];
			}
		}
		
		return modePresets[ 3 ];
	}
	public void StartGame( SoloGameMode currentmode, MapSelection map = MapSelection.Coliseum )
	{
        MainUIControler.Instance.SetLoading(true, string.Empty);
		ModePreset preset = getMode( currentmode );

		// ModePreset is a struct, so changing the map alters only this copy and leaves the stored
		// preset unchanged.
		if( currentmode == SoloGameMode.FreeRoam )
		{
			// Special case free roam
			preset.usesMap = map;
		}

		IntialiseGame (preset);
	}

	public void Quit()
	{
		gameMode.ModeQuit ();
	}
}
