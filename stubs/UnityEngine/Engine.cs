// Stand-in for the Unity engine: no package serves Unity. It runs the game's scripts one frame at a time,
// with timed calls, levels, messages and a plain trigger physics, and says on standard output, one line each,
// what a player would see or hear change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// The host's side of the engine: the levels it gives, the frames it runs and the keys it presses.
	public static class Engine
	{
		public const double step = 0.02;
		internal static (string name, Action build)[] levels;
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Pending> pending = new List<Pending>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static double time;
		internal static int load = -1;
		static bool quiet;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Boot((string, Action)[] levelList)
		{
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			levels = levelList;
			objects.Clear();
			pending.Clear();
			keys.Clear();
			time = 0;
			load = -1;
			Time.timeScale = 1;
			Load(0);
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / step); i++)
				Step();
		}

		public static void Press(KeyCode key)
		{
			keys.Add(key);
			Step();
		}

		static void Step()
		{
			Time.deltaTime = (float)(step * Time.timeScale);
			time += step * Time.timeScale;
			Each(null);
			if (Time.timeScale > 0)
			{
				Each("FixedUpdate");
				Physics();
			}
			Each("Update");
			for (Pending p; (p = pending.Where(q => q.due <= time + 1e-5).OrderBy(q => q.due).FirstOrDefault()) != null;)
			{
				if (p.repeat > 0)
					p.due += p.repeat;
				else
					pending.Remove(p);
				p.act();
			}
			keys.Clear();
			if (load >= 0)
				Load(load);
		}

		static void Load(int index)
		{
			load = -1;
			objects.RemoveAll(g => !g.kept);
			pending.RemoveAll(p => !objects.Contains(p.go));
			Application.loadedLevel = index;
			Say("level " + levels[index].name);
			quiet = true;
			levels[index].build();
			quiet = false;
		}

		// Start once before a script's first frame, then the frame's method, on every active script.
		static void Each(string method)
		{
			foreach (var m in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
			{
				if (!m.gameObject.activeInHierarchy || !m.enabled)
					continue;
				if (!m.started)
				{
					m.started = true;
					Call(m, "Start");
				}
				if (method != null)
					Call(m, method);
			}
		}

		// Each body moves by its velocity and is told of every trigger box that it comes into.
		static void Physics()
		{
			var triggers = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).ToList();
			foreach (var g in objects.ToList())
			{
				var body = g.GetComponent<Rigidbody>();
				if (body == null)
					continue;
				if (!g.activeInHierarchy)
				{
					body.inside = new List<Collider>();
					continue;
				}
				g.transform.position += body.velocity * Time.deltaTime;
				var now = triggers.Where(c => c.Contains(g.transform.position)).ToList();
				foreach (var c in now.Except(body.inside))
				{
					if (!g.activeInHierarchy)
						break;
					Say(g.name + " enters " + c.gameObject.name);
					foreach (var m in g.components.OfType<MonoBehaviour>().ToList())
						Call(m, "OnTriggerEnter", c);
				}
				body.inside = now;
			}
		}

		internal static bool Call(MonoBehaviour m, string name, object arg = null)
		{
			var key = (m.GetType(), name);
			if (!methods.TryGetValue(key, out var f))
				methods[key] = f = m.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (f == null)
				return false;
			var p = f.GetParameters();
			if (p.Length > 0 && arg is string s && p[0].ParameterType != typeof(string))
				arg = Convert.ChangeType(s, p[0].ParameterType);
			f.Invoke(m, BindingFlags.DoNotWrapExceptions, null, p.Length == 0 ? null : new[] { arg }, null);
			return true;
		}

		internal static void Later(GameObject go, float after, Action act, MonoBehaviour script = null, float repeat = 0)
		{
			pending.Add(new Pending { go = go, due = time + after, act = act, script = script, repeat = repeat });
		}

		internal static void Say(string text)
		{
			if (!quiet)
				Console.WriteLine(Time.time.ToString("0.00") + " " + text);
		}
	}

	class Pending
	{
		public double due;
		public float repeat;
		public Action act;
		public GameObject go;
		public MonoBehaviour script;
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time => (float)Engine.time;
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel(int index) => Engine.load = index;

		public static void LoadLevel(string name) => LoadLevel(Array.FindIndex(Engine.levels, l => l.name == name));

		/// <summary>
		/// Only prints a line, where Unity opens the address in a browser.
		/// </summary>
		public static void OpenURL(string url) => Engine.Say("opens " + url);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the run, so nothing persists between sessions as it does
		/// with Unity's PlayerPrefs.
		/// </summary>
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;

		public static void SetInt(string key, int value) => values[key] = value;

		public static void DeleteAll() => values.Clear();
	}

	/// <summary>
	/// Holds just two keys, where Unity's KeyCode names every key.
	/// </summary>
	public enum KeyCode { Space, D }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
	}

	public static class Random
	{
		static System.Random r = new System.Random();

		public static float Range(float min, float max) => min + (max - min) * r.Next(1000001) / 1000000f;

		public static int Range(int min, int max) => r.Next(min, max);
	}

	public static class Mathf
	{
		public static float Repeat(float t, float length) => t - (float)Math.Floor(t / length) * length;
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 down => new Vector3(0, -1, 0);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion
	{
		/// <summary>
		/// This stub's Quaternion has no parts at all, while Unity's identity is the rotation (0,
		/// 0, 0, 1).
		/// </summary>
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		/// <summary>
		/// Prints each part with default float formatting, where Unity gives three decimals, so
		/// RGBA(1, 0, 0, 1) here reads RGBA(1.000, 0.000, 0.000, 1.000) in Unity.
		/// </summary>
		public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
	}
}
