using System;
using UnityEngine;

// In place of the game's other scripts, which are not in this repository: what the player's gun
// does on a shot, and what a zombie's own script does when it dies.
public static class Player
{
	public static void Miss(ZombieManager manager)
	{
		playerstate.useedzidan++;
		manager.ShowMiss();
	}

	public static void Hit(ZombieManager manager, GameObject zombie)
	{
		playerstate.useedzidan++;
		playerstate.mingzhong++;
		playerstate.fenshu += 10;
		playerstate.combos++;
		manager.showcombos();
		// The zombie's death.
		ZombieManager.ZombieNum--;
		ZombieManager.killed++;
		ZombieManager.DeleteZombie(zombie);
		UnityEngine.Object.Destroy(zombie);
	}
}

// On each prefab, as the zombie's own script: says when the zombie appears, and has the player
// take it down 3 s later, missing the first shot at every fourth.
public class Zombie : MonoBehaviour
{
	static int shot;
	float appeared;

	void Start()
	{
		appeared = Time.time;
		ZombieMovement movement = GetComponent<ZombieMovement>();
		Console.WriteLine($"{Time.time,6:0.0}s spawn {gameObject.name} {movement.line.name} {movement.walkName} {movement.footStep}");
	}

	void Update()
	{
		if (Time.time - appeared < 3)
			return;
		if (++shot % 4 == 0)
			Player.Miss(ZombieManager.self);
		Player.Hit(ZombieManager.self, gameObject);
	}
}
