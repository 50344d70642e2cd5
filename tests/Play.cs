using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's scene and the game's singletons are shared: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What the tests do in Unity's place beside GameScene: engine messages and the log.</summary>
static class Play
{
	public static void Message(MonoBehaviour target, string message, params object[] args)
	{
		target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);
	}

	public static string Log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { action(); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}

	/// <summary>Starts a solo mode from a fresh scene and runs the frame that loads its level.</summary>
	public static SinglePlayerManager Start(SoloGameMode mode)
	{
		GameScene.Build();
		SinglePlayerManager.Instance.StartGame(mode);
		Engine.Step(GameScene.FrameTime);
		return SinglePlayerManager.Instance;
	}
}
