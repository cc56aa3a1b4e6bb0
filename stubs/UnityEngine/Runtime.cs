// Stand-in for the Unity engine, which can't be had here: time, input, levels and saved settings as
// the game's scripts use them, and Scene, the host's side, which builds scenes and runs their frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	/// <summary>
	/// Holds what the host sets: the keys held, the Horizontal axis, the touches and the device tilt.
	/// </summary>
	public static class Input
	{
		public static string keys = "";
		public static float axis;
		public static int touchCount;
		public static Vector3 acceleration;

		public static bool GetKey(string name)
		{
			return keys.Contains(name);
		}

		public static float GetAxis(string axisName)
		{
			return axisName == "Horizontal" ? axis : 0;
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}

	public static class Application
	{
		/// <summary>
		/// The level changes at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Scene.loading = name;
		}
	}

	/// <summary>
	/// Kept in memory for as long as the program runs.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			return values.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	/// <summary>
	/// The host's side of the engine: the objects in the scene, a builder for each level, and Frame,
	/// which runs one frame of 1/60 s: Start for new components, the physics step, Update, coroutines,
	/// LateUpdate, OnGUI, then the frame's Destroy calls and level load.
	/// </summary>
	public static class Scene
	{
		public static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static string level;
		public static string click;
		public static List<string> drawn = new List<string>();
		internal static string loading;
		internal static List<Object> destroying = new List<Object>();
		static List<Routine> routines = new List<Routine>();
		static int frame;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float at;
			public int frame;
		}

		/// <summary>
		/// Every scene object goes, the level's builder makes the new scene, and it is sent
		/// OnLevelWasLoaded.
		/// </summary>
		public static void Load(string name)
		{
			objects.ToList().ForEach(Remove);
			routines.Clear();
			level = name;
			builders[name]();
			Array.ForEach(Components(), c => Call(c, "OnLevelWasLoaded"));
		}

		/// <summary>
		/// Keeps an object and its children out of the scene, for Instantiate to copy.
		/// </summary>
		public static void Prefab(GameObject prefab)
		{
			objects.Remove(prefab);
			prefab.transform.children.ForEach(child => Prefab(child.gameObject));
		}

		public static IEnumerable<T> All<T>() where T : Component
		{
			return objects.SelectMany(o => o.components).OfType<T>();
		}

		public static void Frame()
		{
			frame++;
			Time.deltaTime = Time.timeScale / 60;
			Time.time += Time.deltaTime;
			foreach (Component component in Components().Where(c => !c.started))
			{
				component.started = true;
				Call(component, "Start");
			}
			Physics.Step();
			Send("Update");
			foreach (Routine routine in routines.ToArray())
				if (routine.frame < frame && Time.time >= routine.at)
				{
					routines.Remove(routine);
					if (routine.owner)
						Step(routine);
				}
			Send("LateUpdate");
			drawn.Clear();
			GUI.color = Color.white;
			Send("OnGUI");
			click = null;
			destroying.ForEach(Remove);
			destroying.Clear();
			if (loading != null)
			{
				string name = loading;
				loading = null;
				Load(name);
			}
		}

		/// <summary>
		/// Runs a coroutine to its next yield and keeps it until its wait is over.
		/// </summary>
		internal static void Step(Routine routine)
		{
			if (!routine.body.MoveNext())
				return;
			routine.at = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			routine.frame = frame;
			routines.Add(routine);
		}

		internal static void Send(GameObject target, string message, object argument)
		{
			foreach (Component component in target.components.ToArray())
				Call(component, message, argument);
		}

		static void Send(string message)
		{
			foreach (Component component in Components().Where(c => c.started))
				Call(component, message);
		}

		static Component[] Components()
		{
			return objects.SelectMany(o => o.components).ToArray();
		}

		/// <summary>
		/// Calls the message on a MonoBehaviour by name, public or not; one that returns IEnumerator
		/// runs as a coroutine.
		/// </summary>
		static void Call(Component component, string message, params object[] arguments)
		{
			MethodInfo method = component is MonoBehaviour ? component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
			if (method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, arguments, null) is IEnumerator routine)
				((MonoBehaviour)component).StartCoroutine(routine);
		}

		static void Remove(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject gameObject)
			{
				objects.Remove(gameObject);
				gameObject.components.ForEach(c => c.destroyed = true);
				gameObject.transform.children.ForEach(child => Remove(child.gameObject));
			}
		}
	}
}
