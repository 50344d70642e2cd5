/*
 * Covers the solo flow of the single player manager. StartGame shows the loading text at once, and
 * one frame later the mode's car is at the spawn with the camera on it and the HUD chosen by mode.
 * Presets decide which level loads, with a fallback when a mode has none. Reset, ShowScoreboard
 * and BackToMainMenu act on the running game, and the menu texts and scoreboard read saved or
 * reported scores. Every test builds a fresh scene first, directly or through Play.Start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SoloTests
{
	class LevelProbe : MonoBehaviour
	{
		public int level = -1;
		/// <summary>
		/// Unity sends OnLevelWasLoaded with the loaded level's index; the probe keeps the latest
		/// one.
		/// </summary>
		void OnLevelWasLoaded(int loaded) { level = loaded; }
	}

	static MainUIControler UI { get { return MainUIControler.Instance; } }

	[Theory]
	[InlineData(SoloGameMode.CoinMode, "Car Small")]
	[InlineData(SoloGameMode.SurvivalMode, "Car Big")]
	[InlineData(SoloGameMode.PinballMode, "Car Small")]
	[InlineData(SoloGameMode.FlagMode, "Car Big")]
	[InlineData(SoloGameMode.FreeRoam, "Car Big")]
	[InlineData(SoloGameMode.Bowling, "Car Big")]
	[InlineData(SoloGameMode.ShootingRange, "Car Big")]
	[InlineData(SoloGameMode.StuntMode, "Car Big")]
	public void StartGameLoadsTheModeWithItsCarAtTheSpawn(SoloGameMode mode, string carName)
	{
		GameScene.Build();
		SinglePlayerManager spManager = SinglePlayerManager.Instance;
		spManager.StartGame(mode);
		// The loading text is already set before the frame that loads the level.
		Assert.Equal("Loading \n" + spManager.getModeName(mode), UI.loadingText.text);
		Engine.Step(GameScene.FrameTime);

		GameObject car = spManager.vehicle;
		// Only the small car has a PhotonView and an active EnemyInfo child; the big car has
		// neither.
		bool small = carName == "Car Small";
		Assert.Equal(carName, car.name);
		Assert.Same(car, ControlScript.Instance.newVehicle);
		// The spawn is at z = -10, and the camera is checked to sit behind it.
		Assert.Equal(-10, car.transform.position.z, 3);
		Assert.Equal(small, car.GetComponent<PhotonView>() != null);
		Assert.Equal(small, car.GetComponentInChildren<EnemyInfo>().gameObject.activeSelf);
		Assert.Same(car.transform, ControlScript.camScript.target);
		Assert.True(Camera.main.transform.position.z < -10);
		Assert.False(UI.loadingScreen.activeSelf);
		// Shooting range swaps the solo HUD for its own GUI, so the mode name label is checked
		// only for the other modes.
		Assert.Equal(mode == SoloGameMode.ShootingRange, UI.shootingRangeGUI.gameObject.activeSelf);
		Assert.Equal(mode != SoloGameMode.ShootingRange, UI.soloHUD.activeSelf);
		if (mode != SoloGameMode.ShootingRange) Assert.Equal(spManager.getModeName(mode), UI.soloModeName.text);
	}

	[Fact]
	public void PresetMapsFreeRoamsMapAndTheFallbackPreset()
	{
		GameScene.Build();
		SinglePlayerManager spManager = SinglePlayerManager.Instance;
		LevelProbe probe = GameScene.Make("Probe").AddComponent<LevelProbe>();
		// With every preset given the same map, free roam with Coliseum loads level 2, while coin
		// mode with the same argument loads level 3.
		for (int i = 0; i < spManager.modePresets.Length; i++) spManager.modePresets[i].usesMap = (MapSelection)1;

		spManager.StartGame(SoloGameMode.FreeRoam, MapSelection.Coliseum);
		Engine.Step(GameScene.FrameTime);
		Assert.Equal(2, probe.level);
		spManager.StartGame(SoloGameMode.CoinMode, MapSelection.Coliseum);
		Engine.Step(GameScene.FrameTime);
		Assert.Equal(3, probe.level);

		// Bowling without a preset plays the fourth preset, free roam's.
		spManager.modePresets = spManager.modePresets.Where(p => p.mode != SoloGameMode.Bowling).ToArray();
		spManager.StartGame(SoloGameMode.Bowling);
		Engine.Step(GameScene.FrameTime);
		// The fallback also switches the current mode, so the HUD names free roam.
		Assert.Equal(SoloGameMode.FreeRoam, spManager.currentGameMode);
		Assert.Equal("Free Roam", UI.soloModeName.text);
	}

	[Fact]
	public void ASecondSinglePlayerManagerDestroysItself()
	{
		GameScene.Build();
		SinglePlayerManager first = SinglePlayerManager.Instance;
		SinglePlayerManager second = GameScene.Make("SinglePlayerManager").AddComponent<SinglePlayerManager>();
		Assert.Same(first, SinglePlayerManager.Instance);
		// A destroyed Unity object compares as false, so this shows the second manager removed
		// itself and Instance kept the first.
		Assert.False(second);
	}

	[Fact]
	public void PauseResetQuitScoreboardAndBackToMenu()
	{
		SinglePlayerManager spManager = Play.Start(SoloGameMode.StuntMode);
		GameObject car = spManager.vehicle;
		// Every value changed here is one that Reset restores: position, velocity, boost, a burst
		// tire and the stunt score multiplier.
		car.transform.position = new Vector3(4, 0, 7);
		car.GetComponent<Rigidbody>().velocity = Vector3.one;
		VehicleParent vehicle = car.GetComponent<VehicleParent>();
		vehicle.boost = 0.2f;
		vehicle.boosting = true;
		CarWheelScript[] wheels = car.GetComponentsInChildren<CarWheelScript>();
		wheels[2].tireBurst = true;
		spManager.stuntMode.targetScript.tempScoreMultiplier = 5;

		spManager.Reset();
		Assert.Equal(Vector3.zero, car.GetComponent<Rigidbody>().velocity);
		Assert.Equal(1, vehicle.boost);
		Assert.False(vehicle.boosting);
		Assert.False(wheels[2].tireBurst);
		// Reset puts the car back at the spawn, (0, 0, -10).
		Assert.Equal(new Vector3(0, 0, -10), car.transform.position);
		Assert.Equal(1, spManager.stuntMode.targetScript.tempScoreMultiplier);

		// In multiplayer the solo reset does nothing.
		ControlScript.Instance.multiPlayer = true;
		vehicle.boost = 0.2f;
		spManager.Reset();
		// With the multiplayer flag set, the boost stays at 0.2.
		Assert.Equal(0.2f, vehicle.boost);

		spManager.ShowScoreboard();
		// The scoreboard still opens with the multiplayer flag set.
		Assert.True(spManager.singlePlayerScoreBoard.gameObject.activeSelf);

		spManager.BackToMainMenu();
		Engine.Step(GameScene.FrameTime);
		// After one frame the car is destroyed, the camera script is disabled and no VehicleParent
		// is left in the scene.
		Assert.False(car);
		Assert.False(ControlScript.camScript.enabled);
		Assert.Empty(Engine.Find<VehicleParent>());
	}

	[Fact]
	public void ModeTextsForTheMenu()
	{
		GameScene.Build();
		SinglePlayerManager spManager = SinglePlayerManager.Instance;
		SaveGameHandler.instance.SetScore(GPGSIds.leaderboard_coin_collector, 7, true, false);
		SaveGameHandler.instance.SetScore(GPGSIds.leaderboard_vehicle_mastery, 40, true, false);
		// Mode indexes 0 to 7 follow these names in order. Survival, free roam, bowling and stunts
		// give an empty score text, and pinball and triple cap show 0 with nothing saved.
		string[] names = { "Coin Collector", "Survival", "Pinball", "Triple Cap", "Free Roam", "Bowling", "Shooting Range", "Stunts" };
		string[] scores = { "High Score: 7", "", "High Score: 0", "High Score: 0", "", "", "High Score: 40", "" };
		for (int i = 0; i < names.Length; i++)
		{
			Assert.Equal(names[i], spManager.getModeName((SoloGameMode)i));
			Assert.Equal("Play " + names[i] + ".", spManager.getModeDiscription((SoloGameMode)i));
			Assert.Equal(scores[i], spManager.getModeScore((SoloGameMode)i));
		}
	}

	[Fact]
	public void ScoreboardLoadsTheModesBoardAfterHalfASecond()
	{
		SinglePlayerManager spManager = Play.Start(SoloGameMode.CoinMode);
		Social.Active.localUser.Authenticate(null);
		// Signed in, the 42 reported to the coin board is the score the board should list.
		Social.ReportScore(42, GPGSIds.leaderboard_coin_collector, ok => { });
		SinglePlayerScoreBoard board = spManager.singlePlayerScoreBoard;
		spManager.ShowScoreboard();
		// At 0.4 s the board is still blank; by 0.6 s the first row holds rank 1, the local user
		// and 42, and the second row stays empty.
		GameScene.Run(0.4f);
		Assert.Equal("", board.scores[0].text);
		GameScene.Run(0.2f);
		Assert.Equal(new[] { "1", "local", "42" }, new[] { board.scorePositions[0].text, board.playerNames[0].text, board.scores[0].text });
		Assert.Equal("", board.scores[1].text);
	}

	[Fact]
	public void SurvivalHasNoBoardAndLeavesTheLabels()
	{
		SinglePlayerManager spManager = Play.Start(SoloGameMode.SurvivalMode);
		Social.Active.localUser.Authenticate(null);
		spManager.ShowScoreboard();
		// Survival has no board: loading it logs that, and every score label stays blank.
		Assert.Contains("no leaderboard active!", Play.Log(() => GameScene.Run(1)));
		Assert.All(spManager.singlePlayerScoreBoard.scores, label => Assert.Equal("", label.text));
	}
}
