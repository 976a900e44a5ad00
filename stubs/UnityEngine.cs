// Stand-in for UnityEngine, the Unity engine that hosts the game's scripts. It is not rebuilt
// here: only the members that the game's code calls, each doing its plain work, on a flat scene
// (no parents or children). Engine.Frame plays one frame of Unity's player loop; Engine.Clear
// begins again from an empty scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// A clone of a GameObject with copies of its components, at that position and rotation.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.SetActive(source.activeSelf);
			foreach (Component component in source.components.Skip(1))
				clone.Attach(component.Copy());
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.transform.localScale = source.transform.localScale;
			return clone;
		}

		/// <summary>
		/// Removes the object or component at once, so GameObject.Find and later loops in the same
		/// frame no longer see it; Unity only destroys it after the current update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject)
				Engine.scene.Remove(gameObject);
			else if (obj is Component component)
				component.gameObject.components.Remove(component);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;

		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.activeSelf && g.name == name);

		public void SetActive(bool value) => activeSelf = value;
		public void SetActiveRecursively(bool state) => SetActive(state);

		public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal Component Copy() => (Component)MemberwiseClone();

		internal bool alive => Engine.scene.Contains(gameObject) && gameObject.components.Contains(this);

		// Calls the method of that name without arguments, a private one too, as Unity's messages do.
		internal void Call(string method)
		{
			for (Type type = GetType(); type != null; type = type.BaseType)
			{
				MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				if (info != null)
				{
					info.Invoke(this, null);
					return;
				}
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
		// With no parents, the local position is the position.
		public Vector3 localPosition { get => position; set => position = value; }
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
	}

	public class CharacterController : Component
	{
		public Vector3 center;
	}

	// Unity's player loop, one frame a call.
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		public static void Clear()
		{
			scene.Clear();
			invokes.Clear();
			started.Clear();
			PlayerPrefs.values.Clear();
			// Seeds the generator with 0 on each Clear, so every test and run spawns the same
			// sequence; Unity seeds its generator from an arbitrary value at startup.
			Random.source = new System.Random(0);
			Time.time = Time.deltaTime = 0;
			Time.frameCount = 0;
			Time.timeScale = 1;
		}

		public static void Frame(float seconds)
		{
			Time.frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (GameObject gameObject in scene.ToList())
			{
				foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
				{
					if (behaviour.alive && gameObject.activeSelf && started.Add(behaviour))
						behaviour.Call("Start");
					if (behaviour.alive && gameObject.activeSelf)
						behaviour.Call("Update");
				}
			}
			foreach (var due in invokes.Where(invoke => invoke.time <= Time.time).ToList())
			{
				invokes.Remove(due);
				if (due.target.alive)
					due.target.Call(due.method);
			}
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static int frameCount;
		public static float timeScale = 1;
	}

	public static class Random
	{
		internal static System.Random source = new System.Random(0);

		public static int Range(int min, int max) => source.Next(min, max);
		public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
	}

	public static class Mathf
	{
		public static float Max(float a, float b) => Math.Max(a, b);
	}

	public static class Debug
	{
		public static void LogError(object message) => Console.Error.WriteLine(message);
	}

	// Kept in memory.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out int value) ? value : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	}

	// Holds the Euler angles it was made from; nothing here turns objects.
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}
}
