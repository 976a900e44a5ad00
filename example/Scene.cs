using System.Reflection;
using UnityEngine;

// The scene that Unity would load, built in code: the ZombieManager object with every inspector
// field set, the lanes line1 to line5 and the zombie prefabs Zombie1 to Zombie6.
public static class Scene
{
	// Begins from an empty engine each time: scene, time, timeScale and PlayerPrefs.
	public static ZombieManager Load()
	{
		Engine.Clear();
		for (int n = 1; n <= 5; n++)
			new GameObject("line" + n);
		ZombieManager manager = new GameObject("ZombieManager").AddComponent<ZombieManager>();
		// The 15 labels, each on an object named after its field.
		foreach (FieldInfo field in typeof(ZombieManager).GetFields())
			if (field.FieldType == typeof(UILabel))
				field.SetValue(manager, new GameObject(field.Name).AddComponent<UILabel>());
		manager.b1 = new GameObject("b1").AddComponent<UIPanel>();
		manager.zombieIcon = new GameObject("zombieIcon").AddComponent<UITexture>();
		manager.target = new GameObject("player").transform;
		manager.panelgameover = Inactive("panelgameover");
		manager.bigwave = Inactive("bigwave");
		manager.combo = Inactive("combo");
		manager.combo.AddComponent<HideSelf>();
		for (int n = 0; n < 5; n++)
			manager.zombiepoint[n] = Point("zombiepoint" + (n + 1), new Vector3(4 * n - 8, 0, 40));
		for (int n = 0; n < 3; n++)
			manager.nursepoint[n] = Point("nursepoint" + (n + 1), new Vector3(4 * n - 4, 0, 20));
		manager.Zombie1 = Prefab("Zombie1", 1.5f);
		manager.Zombie2 = Prefab("Zombie2", 1.6f);
		manager.Zombie3 = Prefab("Zombie3", 1.7f);
		manager.Zombie4 = Prefab("Zombie4", 2.5f);
		manager.Zombie5 = Prefab("Zombie5", 1.2f);
		manager.Zombie6 = Prefab("Zombie6", 3f);
		return manager;
	}

	static GameObject Inactive(string name)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.SetActive(false);
		return gameObject;
	}

	static Transform Point(string name, Vector3 position)
	{
		Transform point = new GameObject(name).transform;
		point.position = position;
		return point;
	}

	static GameObject Prefab(string name, float attackdis)
	{
		GameObject prefab = Inactive(name);
		prefab.AddComponent<ZombieMovement>().attackdis = attackdis;
		prefab.AddComponent<ZombieDamageReceiver>();
		prefab.AddComponent<CharacterController>();
		return prefab;
	}
}
