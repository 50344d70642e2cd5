/*
 * Tests the two trigger pickups by calling OnTriggerEnter directly with colliders taken from
 * copies of the Car Small prefab. The root tag of each copy makes it the player's car or an enemy
 * car.
 */
using UnityEngine;
using Xunit;

public class PickupTests
{
	/// <summary>The front collider of a car in the scene whose root has the given tag.</summary>
	static Collider FrontCollider(string rootTag)
	{
		GameObject car = (GameObject)Object.Instantiate(Resources.Load("Car Small"));
		car.tag = rootTag;
		// The root is searched before its children, so this gives the first BoxCollider in the
		// car's tree.
		return car.GetComponentInChildren<BoxCollider>();
	}

	[Fact]
	public void BonusPointsSpinsAndRaisesTheStuntMultiplierOnce()
	{
		GameScene.Build();
		BonusPoints pickup = GameScene.Make("Bonus").AddComponent<BonusPoints>();
		ControlScript.graphicsLevel = 1;
		// After one 0.1 s frame at each graphics level, the pickup has turned 10 degrees about
		// both y and z.
		Engine.Step(0.1f);
		ControlScript.graphicsLevel = 0;
		Engine.Step(0.1f);
		Assert.Equal(10, pickup.transform.eulerAngles.y, 3);
		Assert.Equal(10, pickup.transform.eulerAngles.z, 3);

		StuntTarget target = SinglePlayerManager.Instance.stuntMode.targetScript;
		Collider front = FrontCollider("EnemyCar");
		Collider wheel = front.GetComponentInParent<VehicleParent>().GetComponentInChildren<CarWheelScript>().gameObject.AddComponent<BoxCollider>();
		Play.Message(pickup, "OnTriggerEnter", wheel);
		Play.Message(pickup, "OnTriggerEnter", FrontCollider("PlayerCar"));
		// Neither the enemy's wheel collider nor the player's car raises the multiplier or hides
		// the pickup.
		Assert.Equal(1, target.tempScoreMultiplier);
		Assert.True(pickup.gameObject.activeSelf);

		// Only the enemy car's front collider raises the multiplier to 5, plays CoinSound and
		// deactivates the pickup.
		Play.Message(pickup, "OnTriggerEnter", front);
		Assert.Equal(5, target.tempScoreMultiplier);
		Assert.Equal("CoinSound", Camera.main.GetComponent<AudioSource>().lastPlayed.name);
		Assert.False(pickup.gameObject.activeSelf);
	}

	static SlowMoTrigger SlowMo()
	{
		GameScene.Build();
		SlowMoTrigger trigger = GameScene.Make("SlowMo").AddComponent<SlowMoTrigger>();
		trigger.mainCam = Camera.main.transform;
		trigger.camTarget = GameScene.Make("FixedView", null, new Vector3(5, 5, 5)).transform;
		Engine.Step(GameScene.FrameTime);
		return trigger;
	}

	[Fact]
	public void SlowMotionEasesBackOverTwoSeconds()
	{
		SlowMoTrigger trigger = SlowMo();
		Play.Message(trigger, "OnTriggerEnter", FrontCollider("EnemyCar"));
		Assert.Equal(0.2f, Time.timeScale);
		Assert.False(ControlScript.camScript.enabled);
		Assert.Equal(new Vector3(5, 5, 5), Camera.main.transform.position);

		// Time only partly eases back while the camera stays at the fixed view. Later, time
		// returns to 1, the follow camera is on again, and no achievement is unlocked outside
		// multiplayer.
		GameScene.Run(1);
		Assert.InRange(Time.timeScale, 0.21f, 0.99f);
		Assert.Equal(new Vector3(5, 5, 5), Camera.main.transform.position);
		GameScene.Run(5);
		Assert.Equal(1, Time.timeScale);
		Assert.True(ControlScript.camScript.enabled);
		Assert.Empty(AchievementTriggerManager.Instance.unlocked);
	}

	[Fact]
	public void InMultiplayerOnlyThePlayersCarSetsItOffAndUnlocksTheAchievement()
	{
		SlowMoTrigger trigger = SlowMo();
		ControlScript.Instance.multiPlayer = true;
		Play.Message(trigger, "OnTriggerEnter", FrontCollider("EnemyCar"));
		Assert.Equal(1, Time.timeScale);

		Play.Message(trigger, "OnTriggerEnter", FrontCollider("PlayerCar"));
		// A repeated entry still leaves a single achievement in the list.
		Play.Message(trigger, "OnTriggerEnter", FrontCollider("PlayerCar"));
		Assert.Equal(0.2f, Time.timeScale);
		Assert.Equal(new[] { "Look Ma’, No Hands!" }, AchievementTriggerManager.Instance.unlocked);
	}
}
