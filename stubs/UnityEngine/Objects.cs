// Stand-in for the Unity engine: its objects and components, with only the members that the game's scripts call
// and those that the host needs to build a level.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// A copy of the object with its children and components; a field that points into the original points into the copy.
		public static GameObject Instantiate(GameObject original)
		{
			var map = new Dictionary<object, object>();
			var copy = Copy(original, null, map);
			copy.name += "(Clone)";
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is object v && map.TryGetValue(v, out var w))
							f.SetValue(c, w);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<object, object> map)
		{
			var g = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
			g.components.Clear();
			map[original] = g;
			foreach (var c in original.components)
				g.components.Add((Component)(map[c] = c.Clone(g)));
			g.transform = (Transform)map[original.transform];
			if (parent != null)
				g.transform.SetParent(parent);
			foreach (var child in original.transform.children)
				Copy(child.gameObject, g.transform, map);
			return g;
		}

		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; internal set; } = true;

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			bool was = activeInHierarchy;
			activeSelf = value;
			Engine.Say((value ? "shown " : "hidden ") + name);
			if (was != activeInHierarchy)
				Tell(value ? "OnEnable" : "OnDisable");
		}

		void Tell(string method)
		{
			foreach (var m in components.OfType<MonoBehaviour>().ToList())
				if (m.enabled)
					Engine.Call(m, method);
			foreach (var child in transform.children.ToList())
				if (child.gameObject.activeSelf)
					child.gameObject.Tell(method);
		}

		// Calls the method on the object's scripts: how the engine hands on triggers, animation events and clicks.
		public void SendMessage(string method, object value = null)
		{
			// Where no script has the method, this prints a line, while Unity by default logs an
			// error saying the message has no receiver.
			if (components.OfType<MonoBehaviour>().ToList().Count(m => Engine.Call(m, method, value)) == 0)
				Engine.Say(name + " has no receiver for " + method);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal virtual Component Clone(GameObject g)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = g;
			return c;
		}

		internal void Show(string what) => Engine.Say(gameObject.name + " " + what);

		// Sets a field that the player sees or hears, with a line when it changes.
		internal void Set<T>(ref T field, T value, string what)
		{
			if (!Equals(field, value))
				Show(what);
			field = value;
		}
	}

	// The stand-in keeps world positions only: no parent moves its children.
	public class Transform : Component
	{
		public Vector3 position, localEulerAngles;
		public Quaternion rotation;
		public Transform parent;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition => position;

		/// <summary>
		/// Doesn't take the transform out of an earlier parent's children and throws on null, while
		/// Unity moves it between parents and accepts null to detach it.
		/// </summary>
		public void SetParent(Transform p)
		{
			parent = p;
			p.children.Add(this);
		}

		/// <summary>
		/// Adds the vector along world axes, while Unity's Translate by default moves along the
		/// object's own rotated axes.
		/// </summary>
		public void Translate(Vector3 v) => position += v;

		internal override Component Clone(GameObject g)
		{
			var t = (Transform)base.Clone(g);
			t.parent = null;
			t.children = new List<Transform>();
			return t;
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			// Only prints a line, while Unity also calls OnEnable or OnDisable when a script on an
			// active object is switched.
			set => Set(ref on, value, GetType().Name + (value ? " on" : " off"));
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string method, float time) => InvokeRepeating(method, time, 0);

		public void InvokeRepeating(string method, float time, float repeatRate) => Engine.Later(gameObject, time, () => Engine.Call(this, method), this, repeatRate);

		public void CancelInvoke() => Engine.pending.RemoveAll(p => p.script == this);

		internal override Component Clone(GameObject g)
		{
			var m = (MonoBehaviour)base.Clone(g);
			m.started = false;
			return m;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Starts at a fixed 16:9, where Unity's camera takes the screen's ratio.
		/// </summary>
		public float aspect = 16f / 9;
		float fov = 60;

		/// <summary>
		/// Takes the first active camera whatever its tag, while Unity's main is the camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main => Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public float fieldOfView
		{
			get => fov;
			set => Set(ref fov, value, "field of view " + value);
		}
	}

	// Clip events stand for Unity's animation clips: when a parameter takes a value ("move=2") or a state plays,
	// the named method is called on the animator's object that many seconds later.
	public class Animator : Behaviour
	{
		float pace = 1;
		List<(string when, float after, string method)> events = new List<(string, float, string)>();

		public float speed
		{
			get => pace;
			set => Set(ref pace, value, "speed " + value);
		}

		public void On(string when, float after, string method) => events.Add((when, after, method));

		public void SetInteger(string name, int value) => Play(name + "=" + value);

		public void Play(string state)
		{
			Show("plays " + state);
			foreach (var e in events.Where(e => e.when == state))
				Engine.Later(gameObject, e.after, () => gameObject.SendMessage(e.method));
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public float pitch = 1;
		bool paused;
		float loudness = 1;

		public float volume
		{
			get => loudness;
			set => Set(ref loudness, value, "volume " + value);
		}

		public void Play()
		{
			isPlaying = true;
			paused = false;
			Show(pitch == 1 ? "sound" : "sound, pitch " + pitch.ToString("0.00"));
		}

		public void PlayDelayed(float delay) => Engine.Later(gameObject, delay, Play);

		public void Stop()
		{
			if (isPlaying)
				Show("sound stopped");
			isPlaying = paused = false;
		}

		public void Pause()
		{
			if (isPlaying)
				Show("sound paused");
			paused = isPlaying;
			isPlaying = false;
		}

		public void UnPause()
		{
			if (paused)
				Show("sound goes on");
			isPlaying |= paused;
			paused = false;
		}
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		public string sortingLayerName;
		public int sortingOrder;
		bool on = true;

		public bool enabled
		{
			get => on;
			set => Set(ref on, value, value ? "lit" : "dark");
		}
	}

	public class SpriteRenderer : Renderer
	{
		Sprite picture;
		Color tint;

		public Sprite sprite
		{
			get => picture;
			set => Set(ref picture, value, "sprite " + value);
		}

		public Color color
		{
			get => tint;
			set => Set(ref tint, value, "colour " + value);
		}
	}

	public class Sprite : Object
	{
		public Sprite(string name) => this.name = name;
	}

	public class Material : Object
	{
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var v) ? v : new Vector2(0, 0);

		public void SetTextureOffset(string name, Vector2 offset) => offsets[name] = offset;
	}

	public class TextMesh : Component
	{
		string words;

		public string text
		{
			get => words;
			set => Set(ref words, value, "text " + value);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		internal List<Collider> inside = new List<Collider>();

		public void MovePosition(Vector3 position) => transform.position = position;

		/// <summary>
		/// Empty body, where Unity recomputes the body's inertia tensor from its colliders.
		/// </summary>
		public void ResetInertiaTensor() { }
	}

	// A trigger box of the given size round the object's position, seen from the front (x and y).
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);

		public bool Contains(Vector3 p) => Math.Abs(p.x - transform.position.x) <= size.x / 2 && Math.Abs(p.y - transform.position.y) <= size.y / 2;
	}
}
