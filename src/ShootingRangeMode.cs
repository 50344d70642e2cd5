/*
 * Runs a timed shooting-range round. InitialiseMode spawns the target set and resets it, and
 * Update counts the clock down while _initialised is set. Each ShootingTarget hit adds points and
 * bonus seconds through TargetHit. When time runs out, ModeFinish pays out money, stores and
 * reports the score, and opens the end screen. ModeFinish and ModeQuit clear _initialised to stop
 * the countdown, and ModeReset sets it again to restart.
 */
using UnityEngine;


public class ShootingRangeMode : MonoBehaviour, ISinglePlayerGameMode
{
	[HideInInspector]public SinglePlayerManager _spManager;
	int                   _score;
	[SerializeField] float _maxTimeInSeconds = 120.0f;
	[SerializeField] GameObject _targetPrefab;
	GameObject _targetPrefabInstance;
	ShootingTarget[] _shootingTargets;
	float                 _timeRemaining;
	float                 _notifierTimer;
	bool                  _initialised;
	public int targetsHit;

	[SerializeField, TextArea(3, 10)]
	string Description = "This is a mode";
	[SerializeField]
	string ModeName = "NameMOde";

	public bool IsActive()
	{
		return _initialised;
	}

	public void InitialiseMode()
	{
		_spManager = GetComponent<SinglePlayerManager>();
		// ModeReset below needs both _spManager and the cached targets, so they must be set before
		// it is called.
		_targetPrefabInstance = Instantiate(_targetPrefab) as GameObject;
		_shootingTargets = _targetPrefabInstance.GetComponentsInChildren<ShootingTarget>();
		ModeReset();
		_initialised = true;
		_score = 0;
		MainUIControler.Instance.SetUpSoloGameMode(SoloGameMode.ShootingRange, ModeName, _maxTimeInSeconds, SaveGameHandler.instance.GetScore(GPGSIds.leaderboard_vehicle_mastery));
	}

	// Update is called once per frame
	void Update()
	{

		if (_initialised)
		{
			_timeRemaining -= Time.deltaTime;
			_notifierTimer -= Time.deltaTime;
			if (_notifierTimer < 0.0)
			{
				_notifierTimer = 0.0f;
			}
			// Clamping to zero and calling ModeFinish, which clears _initialised, ends the round
			// only once; the UI update below still runs in that frame and shows zero.
			if (_timeRemaining <= 0.0f)
			{
				_timeRemaining = 0.0f;
				ModeFinish();
			}
			MainUIControler.Instance.UpdateSoloModeUI(SoloGameMode.ShootingRange, "Score: ", _timeRemaining, _score);

		}
		// On non-mobile builds the Z key fires, whether or not a round is active.
		if (!Application.isMobilePlatform)
		{
			if (Input.GetKeyDown(KeyCode.Z))
			{
				ControlScript.Instance.Fire();
			}
		}
	}

	public void ModeReset()
	{
		ResetAllTargets();
		MainUIControler.Instance.SetUpSoloGameMode(SoloGameMode.ShootingRange, ModeName, _maxTimeInSeconds, SaveGameHandler.instance.GetScore(GPGSIds.leaderboard_vehicle_mastery));
		_spManager.mapController.SinglePlayerSetup(_spManager.vehicle);
		_timeRemaining = _maxTimeInSeconds;
		_score = 0;
		_initialised = true;
	}

	public void ModeFinish()
	{
		// Money is half the score, rounded down by integer division, so 25 points give 12.
		SaveGameHandler.instance.IncrementMoney( _score / 2 );
		SaveGameHandler.instance.SetScore( GPGSIds.leaderboard_vehicle_mastery, _score, true, false );
		SaveGameHandler.instance.SaveLocal( true );

		string finaltext = "YOU GOT " + _score.ToString() + " POINTS.\nWANT TO TRY AGAIN?";
		if (!ControlScript.Instance.amazonVersion)
		{
			finaltext += Social.Active.localUser.authenticated ? "\n\nUploading score..." : "\n\nSign into Google Play Games to submit your score!";
		}

		// When signed in, the end screen waits for the ReportScore callback and then shows the
		// updated text; otherwise it opens at once.
		if (Social.Active.localUser.authenticated)
		{
			Social.ReportScore(SaveGameHandler.instance.GetScore(GPGSIds.leaderboard_vehicle_mastery), GPGSIds.leaderboard_vehicle_mastery, (bool data) =>
			{
				finaltext = "YOU GOT " + _score.ToString() + " POINTS.\nWANT TO TRY AGAIN?" + "\n\nScore updated";
				MainUIControler.Instance.FinishSoloMode(SoloGameMode.ShootingRange, ModeName, finaltext, true);
			});
		}
		else
		{
			MainUIControler.Instance.FinishSoloMode(SoloGameMode.ShootingRange, ModeName, finaltext, false);
		}

		_initialised = false;

	}

	public void ShowScoreBoard()
	{
		GooglePlayManager.OpenLeaderBoard(GPGSIds.leaderboard_vehicle_mastery);
	}

	public void TargetHit(int targetValue, Transform textTarget,string message)
	{
		_score += targetValue;
		// Integer division means a 10-point hit adds 3 seconds and a hit worth under 3 points adds
		// none; the popup shows the same numbers.
		_timeRemaining += targetValue / 3;
		Debug.Log( message );
		MainUIControler.Instance.playScorePopUp(textTarget, "+" + targetValue.ToString() + " pts\n+" + (targetValue / 3).ToString() + " secs", 0.0f);
		targetsHit++;
	}

	public void ResetAllTargets()
	{
		for (int i = 0; i < _shootingTargets.Length; ++i)
		{
			_shootingTargets[i].Reset();
		}

		targetsHit = 0;
	}

	public string GetModeDescription()
	{
		return Description;
	}

	public string GetModeScore()
	{
		return "High Score: " + SaveGameHandler.instance.GetScore(GPGSIds.leaderboard_vehicle_mastery);
	}

	public string GetModeName()
	{
		return ModeName;
	}

	public void ModeQuit()
	{
		// Stops the countdown without paying out or saving a score.
		_initialised = false;
	}
}
