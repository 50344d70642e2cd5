using System;
using UnityEngine;

// Starts the solo mode named on the command line (the shooting range by default) as the menu would,
// plays it until the round ends or for 300 s, then prints what the screen shows and what was saved.
SoloGameMode mode = Enum.Parse<SoloGameMode>(args.Length > 0 ? args[0] : "ShootingRange");
GameScene.Build();
SinglePlayerManager.Instance.StartGame(mode);
Console.WriteLine("Loading screen: " + MainUIControler.Instance.loadingText.text.Replace("\n", " "));
GameScene.Run(300, true);

Console.WriteLine("--- Screen after " + Time.time.ToString("F1") + " s ---");
foreach (UILabel label in Engine.Find<UILabel>())
{
	Console.WriteLine(label.name + ": " + label.text.Replace("\n", " | "));
}
Console.WriteLine("Coins: " + SaveGameHandler.instance.money);
Console.WriteLine(SinglePlayerManager.Instance.getModeScore(mode));
