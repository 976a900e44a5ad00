using System;
using UnityEngine;

// Does Unity's part: loads the scene and plays its player loop at 30 frames a second of game time
// for SECONDS (the first argument, 90 by default); at the end the player's health calls gameover.
float seconds = args.Length > 0 ? float.Parse(args[0]) : 90;
ZombieManager manager = Scene.Load();
foreach (GameObject prefab in new[] { manager.Zombie1, manager.Zombie2, manager.Zombie3, manager.Zombie4, manager.Zombie5, manager.Zombie6 })
	prefab.AddComponent<Zombie>();
string banner = string.Empty;
for (int frame = 0; frame < seconds * 30; frame++)
{
	Engine.Frame(1 / 30f);
	if (manager.wave.text != banner && (banner = manager.wave.text) != string.Empty)
		Console.WriteLine($"{Time.time,6:0.0}s banner {banner}");
}
manager.gameover();
Console.WriteLine($"game over: money {manager.govermoney.text}, kills {manager.shadishu.text}, headshots {manager.headshots.text}, best combo {manager.combos.text}, hit rate {manager.usedbomb.text}, wave {manager.wavetext.text}, score {manager.fenshuzhi.text}");
foreach (string stat in new[] { "fenshu", "killed", "wave", "rate" })
{
	string max = stat == "rate" ? stat : stat + "max";
	Console.WriteLine($"{stat}: best {PlayerPrefs.GetInt(max + 1, 0)}, {PlayerPrefs.GetInt(max + 2, 0)}, {PlayerPrefs.GetInt(max + 3, 0)}; last {PlayerPrefs.GetInt(stat + "last", 0)}");
}
