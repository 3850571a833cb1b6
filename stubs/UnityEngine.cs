// Stand-in for the Unity engine (UnityEngine): the members that the game's scripts, the start and
// the tests call, and the player loop that runs them. Not the engine: no rendering, no collision
// detection, no real physics beyond gravity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// Unity destroys at the end of the frame, with the object's children.
		public static void Destroy(Object obj)
		{
			// A component passed here throws on the cast, unlike Unity, which removes just that
			// component.
			PlayerLoop.destroyed.Add((GameObject)obj);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene = true;
		bool active = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			PlayerLoop.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		// This object's own components first, then its children's, depth first.
		public Component[] GetComponentsInChildren(Type type)
		{
			return components.Where(type.IsInstanceOfType)
				.Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren(type))).ToArray();
		}
		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren(typeof(T)).Cast<T>().ToArray(); }

		/// <summary>
		/// Exact name only; Unity's GameObject.Find also reads a/b as a path.
		/// </summary>
		public static GameObject Find(string name) { return PlayerLoop.Active().FirstOrDefault(o => o.name == name); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return PlayerLoop.Active().Where(o => o.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.Routine running = new PlayerLoop.Routine { owner = this, body = routine };
			if (running.Step())
				PlayerLoop.routines.Add(running);
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position;
		public Vector3 eulerAngles;

		// Positions are world positions: a child keeps its own when its parent changes.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		/// <summary>
		/// A direct child's name only; Unity's Find also follows paths such as a/b.
		/// </summary>
		public Transform Find(string name) { return children.FirstOrDefault(child => child.name == name); }
		public void Rotate(float x, float y, float z) { eulerAngles = new Vector3(eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public Vector2 normalized { get { float m = magnitude; return m > 0 ? this / m : new Vector2(0, 0); } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public Vector2 velocity;
		public float mass = 1;

		// A force applied over one 0.02 s physics step.
		public void AddForce(Vector2 force) { velocity += force / mass * 0.02f; }
	}

	public class Collider2D : Behaviour { }
	public class BoxCollider2D : Collider2D { }

	public class SpriteRenderer : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Sprite : Object { }

	public class Animator : Behaviour
	{
		// The state last played, as the stand-in's record of the animation shown.
		public string state;
		public void Play(string stateName) { state = stateName; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get { return PlayerLoop.FrameTime * timeScale; } }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();
		/// <summary>
		/// Never returns max, unlike Unity, whose float Range includes it.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	public static class Input
	{
		public static bool GetKeyDown(string name) { return name == PlayerLoop.keyDown; }
	}

	public static class Screen
	{
		public static int width, height;
		public static bool fullScreen;
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class Application
	{
		public static event Action quitting;
		/// <summary>
		/// Only raises quitting; unlike Unity, nothing closes, so callers must stop on the event.
		/// </summary>
		public static void Quit() { quitting?.Invoke(); }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
		/// <summary>
		/// Writes nothing, unlike Unity, which stores prefs on disk.
		/// </summary>
		public static void Save() { }
		// The stand-in's own: every key and value, for the start's `show`.
		public static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Social
	{
		public static SocialPlatforms.ISocialPlatform Active;
		public static SocialPlatforms.ILocalUser localUser { get { return Active.localUser; } }
	}

	/// <summary>
	/// The engine's part: builds scenes through the registered builder and runs frames of 1/60 s.
	/// </summary>
	public static class PlayerLoop
	{
		public const float FrameTime = 1f / 60;
		public static Action<string> sceneBuilder;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static int frameCount;
		internal static string keyDown;
		internal static string activeScene = "", pendingScene;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float wait;

			// Runs to the next yield; false once the routine has ended.
			public bool Step()
			{
				frame = frameCount;
				if (!body.MoveNext())
					return false;
				wait = body.Current is WaitForSeconds w ? w.seconds : 0;
				return true;
			}
		}

		internal static IEnumerable<GameObject> Active() { return objects.Where(o => o.activeInHierarchy).ToList(); }

		static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> from) { return from.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList(); }

		// Calls a message the way the engine does: by name, private or public, with or without its argument.
		static void Send(MonoBehaviour behaviour, string message, object argument = null)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument });
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
			}
		}

		public static void Frame(string key = null)
		{
			frameCount++;
			keyDown = key;
			foreach (MonoBehaviour b in Behaviours(Active()).Where(b => b.enabled && !b.started)) {
				b.started = true;
				Send(b, "Start");
			}
			foreach (MonoBehaviour b in Behaviours(Active()).Where(b => b.enabled))
				Send(b, "Update");
			keyDown = null;

			foreach (Routine r in routines.ToList()) {
				if (r.frame == frameCount)
					continue;
				if (!r.owner.gameObject.inScene) {
					routines.Remove(r);
					continue;
				}
				r.wait -= Time.deltaTime;
				if (r.wait <= 0 && !r.Step())
					routines.Remove(r);
			}

			foreach (Rigidbody2D body in Active().SelectMany(o => o.components.OfType<Rigidbody2D>()).Where(b => !b.isKinematic)) {
				body.velocity += new Vector2(0, -9.81f) * Time.deltaTime;
				Vector3 p = body.transform.position;
				body.transform.position = new Vector3(p.x + body.velocity.x * Time.deltaTime, p.y + body.velocity.y * Time.deltaTime, p.z);
			}

			foreach (GameObject o in destroyed)
				Remove(o);
			destroyed.Clear();

			if (pendingScene != null) {
				foreach (GameObject o in objects)
					o.inScene = false;
				objects.Clear();
				routines.Clear();
				activeScene = pendingScene;
				pendingScene = null;
				sceneBuilder(activeScene);
				foreach (MonoBehaviour b in Behaviours(objects))
					Send(b, "Awake");
			}
		}

		static void Remove(GameObject o)
		{
			foreach (Transform child in o.transform)
				Remove(child.gameObject);
			o.transform.parent = null;
			o.inScene = false;
			objects.Remove(o);
		}

		// A collider enters the object's trigger; an object whose colliders are all off feels nothing.
		public static void Trigger(GameObject target, Collider2D other)
		{
			List<Collider2D> colliders = target.components.OfType<Collider2D>().ToList();
			// An object with no collider still gets the message, and the other object never does;
			// Unity needs colliders on both and tells both.
			if (colliders.Count > 0 && !colliders.Any(c => c.enabled))
				return;
			foreach (MonoBehaviour b in Behaviours(new[] { target }))
				Send(b, "OnTriggerEnter2D", other);
		}

		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour b in Behaviours(Active()))
				Send(b, "OnApplicationPause", paused);
		}
	}
}
