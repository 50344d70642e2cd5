/*
 * Exercises the shooting range mode on a scene rebuilt by GameScene for each test. Round sets the
 * round length on the mode before StartGame and then steps one frame so the level loads. The tests
 * then drive play with Engine.Press and GameScene.Run. They read back the GUI labels, the tilt of
 * the targets, the saved money and the mode's high score text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShootingRangeTests
{
	static ShootingRangeGUI Gui { get { return MainUIControler.Instance.shootingRangeGUI; } }

	static ShootingTarget[] Targets()
	{
		return Engine.Find<ShootingTarget>().ToArray();
	}

	static bool Standing(ShootingTarget target)
	{
		// A target counts as standing while its x rotation is under one degree. Unity reports
		// eulerAngles in 0..360, so a fallen target reads well above 1.
		return target.transform.eulerAngles.x < 1;
	}

	/// <summary>A shooting range round of the given length, with the player signed in or not.</summary>
	static SinglePlayerManager Round(float seconds, bool signedIn = false, bool amazon = false)
	{
		GameScene.Build();
		// Authenticate(null) signs the local user in with no callback; the end-of-round text and
		// the scoreboard button depend on it.
		if (signedIn) Social.Active.localUser.Authenticate(null);
		ControlScript.Instance.amazonVersion = amazon;
		SinglePlayerManager spManager = SinglePlayerManager.Instance;
		// Set before StartGame so the round that starts uses this length.
		GameScene.Set(spManager.shootingRangeMode, "_maxTimeInSeconds", seconds);
		spManager.StartGame(SoloGameMode.ShootingRange);
		// One frame loads the level, as in Play.Start.
		Engine.Step(GameScene.FrameTime);
		return spManager;
	}

	[Fact]
	public void ShotsScoreAddTimeAndTheRoundPaysAndSaves()
	{
		SinglePlayerManager spManager = Round(10);
		Assert.Equal(4, Targets().Length);
		Assert.All(Targets(), target => Assert.True(Standing(target)));

		// Z fires. The first hit is worth 10 points and 3 seconds, so after half a second the
		// 10-second clock reads 10 + 3 - 0.5 = 12.5, shown as :12.
		Engine.Press(KeyCode.Z);
		GameScene.Run(0.5f);
		Assert.Equal("Score: 10", Gui.currentScore.text);
		Assert.Equal("+10 pts\n+3 secs", Gui.targetValues[0].label.text);
		Assert.StartsWith("00\t\t:12", Gui.timerText.text);
		Assert.False(Standing(Targets()[0]));
		Assert.True(Gui.targetValues[0].transform.position.z > 20);

		// Three more shots down the other targets, the last one moving and worth double.
		GameScene.Run(60, true);
		// The final 50 is 10 + 10 + 10 + 20 from the four hits. Not signed in, the text asks for a
		// sign-in and the scoreboard button stays hidden.
		Assert.Equal("YOU GOT 50 POINTS.\nWANT TO TRY AGAIN?\n\nSign into Google Play Games to submit your score!", Gui.finalScore.text);
		Assert.Equal(25.0, Time.time, 0);
		Assert.False(Gui.inGameUI.activeSelf);
		Assert.False(Gui.scoreboardButton.activeSelf);
		// The round pays half its score: 50 points give 25 coins.
		Assert.Equal(25, SaveGameHandler.instance.money);
		Assert.Equal("High Score: 50", spManager.getModeScore(SoloGameMode.ShootingRange));

		// Reset stands the targets up and starts a new round; a worse round keeps the best.
		spManager.Reset();
		Engine.Step(GameScene.FrameTime);
		Assert.All(Targets(), target => Assert.True(Standing(target)));
		Assert.True(Gui.inGameUI.activeSelf);
		Engine.Press(KeyCode.Z);
		GameScene.Run(60);
		// The second round's 10 points add 5 coins, but the high score keeps the earlier 50.
		Assert.Equal(30, SaveGameHandler.instance.money);
		Assert.Equal("High Score: 50", spManager.getModeScore(SoloGameMode.ShootingRange));

		// ShowScoreboard writes the board it opens to the console, which Play.Log captures.
		Assert.Contains("Showing leaderboard leaderboard_vehicle_mastery", Play.Log(spManager.ShowScoreboard));
	}

	[Fact]
	public void TargetsScoreOnceFallWhenTheCarIsNearRiseWhenItLeavesAndQuitStopsTheClock()
	{
		SinglePlayerManager spManager = Round(60);
		// At 120 frames a second a second shot reaches the falling target: it scores once.
		Engine.Press(KeyCode.Z);
		// Both shots land within two 1/120 s frames, before the target is down.
		Engine.Step(1f / 120);
		Engine.Press(KeyCode.Z);
		Engine.Step(1f / 120);
		GameScene.Run(0.2f);
		Assert.Equal("Score: 10", Gui.currentScore.text);

		// After a reset the target hit before falls too.
		spManager.Reset();
		// At z 20 the car is near the targets, so every one falls, and a shot then scores nothing.
		spManager.vehicle.transform.position = new Vector3(0, 0, 20);
		GameScene.Run(0.2f);
		Assert.All(Targets(), target => Assert.False(Standing(target)));

		Engine.Press(KeyCode.Z);
		GameScene.Run(0.2f);
		Assert.Equal("Score: 0", Gui.currentScore.text);

		// Back at the spawn z of -10 the car is far enough away for all targets to rise again.
		spManager.vehicle.transform.position = new Vector3(0, 0, -10);
		GameScene.Run(0.2f);
		Assert.All(Targets(), target => Assert.True(Standing(target)));

		// Quitting stops the clock.
		spManager.Quit();
		// After Quit, a further second of frames leaves the timer text unchanged.
		string timer = Gui.timerText.text;
		GameScene.Run(1);
		Assert.Equal(timer, Gui.timerText.text);
	}

	[Theory]
	[InlineData(true, false, "\n\nScore updated", true)]
	[InlineData(false, true, "", false)]
	public void EndTextSignedInOrOnAmazon(bool signedIn, bool amazon, string ending, bool scoreboardButton)
	{
		// One hit in a one-second round; ten seconds is enough for the round to end. Signed in,
		// the text reports the update and the button shows. On the Amazon build nothing is added
		// and the button stays hidden.
		Round(1, signedIn, amazon);
		Engine.Press(KeyCode.Z);
		GameScene.Run(10);
		Assert.Equal("YOU GOT 10 POINTS.\nWANT TO TRY AGAIN?" + ending, Gui.finalScore.text);
		Assert.Equal(scoreboardButton, Gui.scoreboardButton.activeSelf);
	}

	[Fact]
	public void TheStartPlaysARoundAndPrintsTheScreen()
	{
		// Runs the assembly's entry point with the mode name as its only argument. The printed
		// final score shows line breaks as " | ".
		string printed = Play.Log(() => typeof(GameScene).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "ShootingRange" } }));
		Assert.Contains("Loading screen: Loading  Shooting Range", printed);
		Assert.Contains("FinalScore: YOU GOT 50 POINTS. | WANT TO TRY AGAIN? |  | Sign into Google Play Games to submit your score!", printed);
		Assert.Contains("Coins: 25\nHigh Score: 50", printed);
	}
}
