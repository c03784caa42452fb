// Stand-in for the Unity engine: not the engine, only a plain runtime with the members the game's
// scripts call, so that they build and run. No rendering, no real physics: what the player would
// see or hear is printed to standard output, one line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	// The host's side: scenes in build order, the current scene's objects and the frame loop.
	public static class Engine {
		public static readonly List<string> SceneNames = new List<string>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		public static List<GameObject> Objects = new List<GameObject>();
		public static readonly Dictionary<string, int> Prefs = new Dictionary<string, int>();
		public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
		public static string Scene;
		public static bool Quit;
		internal static string pending;
		public const float FrameTime = 0.02f;

		public static void Register(string name, Action build) { SceneNames.Add(name); builders[name] = build; }

		// A fresh launch: nothing saved, time running, the first scene loaded.
		public static void Boot(string scene) {
			Prefs.Clear(); KeysDown.Clear();
			Time.timeScale = 1; AudioListener.volume = 1; Quit = false;
			pending = scene; LoadPending();
		}

		static void LoadPending() {
			Scene = pending; pending = null;
			Objects = new List<GameObject>();
			builders[Scene]();
			Console.WriteLine("scene loaded: " + Scene);
			Each(Behaviours(), "Awake");
		}

		static List<MonoBehaviour> Behaviours() {
			return Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		static void Each(List<MonoBehaviour> behaviours, string method) {
			foreach (var b in behaviours)
				if (b.isActiveAndEnabled) Call(b, method);
		}

		// The scene's objects change only when a scene loads, at the end of the frame.
		public static void Frame() {
			Time.deltaTime = FrameTime * Time.timeScale;
			var behaviours = Behaviours();
			foreach (var b in behaviours)
				if (b.isActiveAndEnabled && !b.started) { b.started = true; Call(b, "Start"); }
			if (Time.timeScale > 0) {
				Each(behaviours, "FixedUpdate");
				foreach (var body in Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Rigidbody>().ToList())
					body.Step();
			}
			Each(behaviours, "Update");
			foreach (var b in behaviours)
				if (b.gameObject.activeInHierarchy) b.RunCoroutines();
			Each(behaviours, "LateUpdate");
			KeysDown.Clear();
			if (pending != null) LoadPending();
		}

		// Finds the method by name whatever its access; a script's exception is logged, as the engine does.
		internal static object Call(object target, string method, object arg = null) {
			var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			try { return m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); return null; }
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		readonly List<IEnumerator> routines = new List<IEnumerator>();
		readonly Dictionary<IEnumerator, float> waits = new Dictionary<IEnumerator, float>();

		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Engine.Call(this, methodName)); }

		// Runs to its first yield at once, then on in the frames after.
		public void StartCoroutine(IEnumerator routine) {
			routines.Add(routine);
			Advance(routine);
		}

		void Advance(IEnumerator routine) {
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Debug.Log(e); more = false; }
			if (!more) { routines.Remove(routine); return; }
			var wait = routine.Current as WaitForSeconds;
			waits[routine] = wait == null ? 0 : wait.seconds;
		}

		internal void RunCoroutines() {
			foreach (var routine in routines.ToList()) {
				waits[routine] -= Time.deltaTime;
				if (waits[routine] <= 0) Advance(routine);
			}
		}
	}

	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool self = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			// Awake is not called here, unlike Unity's AddComponent; only components present when
			// a scene loads get it.
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
		public GameObject gameObject { get { return this; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } }
		/// <summary>
		/// Only the flag changes: no OnEnable or OnDisable is sent, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { self = value; }

		/// <summary>
		/// A method that no script has is skipped silently, where Unity logs an error by default.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, methodName, value);
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.Objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		public static GameObject Find(string name) {
			return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 eulerAngles;
		Transform up;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return up; }
			set { up = value; value.children.Add(this); }
		}
		public Vector3 position {
			// Parent rotation and scale are not applied, unlike Unity.
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}
		public Transform root { get { return up == null ? this : up.root; } }
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }
	}

	public struct Vector2 {
		public float x, y;
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		/// <summary>
		/// Exact comparison, unlike Unity's, which allows a small difference.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return a.Equals(b); }
		public static bool operator !=(Vector3 a, Vector3 b) { return !a.Equals(b); }
		public override bool Equals(object o) { return o is Vector3 v && x == v.x && y == v.y && z == v.z; }
		public override int GetHashCode() { return HashCode.Combine(x, y, z); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf {
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	}

	public static class Time {
		/// <summary>
		/// One value per frame, also inside FixedUpdate, unlike Unity, which gives fixedDeltaTime
		/// there.
		/// </summary>
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class PlayerPrefs {
		public static int GetInt(string key) { int v; return Engine.Prefs.TryGetValue(key, out v) ? v : 0; }
		/// <summary>
		/// Kept in memory and cleared at each boot, unlike Unity, which saves to disk.
		/// </summary>
		public static void SetInt(string key, int value) { Engine.Prefs[key] = value; }
	}

	public static class Application {
		public static bool isEditor { get { return false; } }
		public static int loadedLevel { get { return Engine.SceneNames.IndexOf(Engine.Scene); } }
		/// <summary>
		/// An unregistered name throws when the load runs, where Unity logs an error.
		/// </summary>
		public static void LoadLevel(string name) { Engine.pending = name; }
		public static void LoadLevel(int index) { Engine.pending = Engine.SceneNames[index]; }
		public static void Quit() { Console.WriteLine("game quits"); Engine.Quit = true; }
		public static void OpenURL(string url) { Console.WriteLine("url opened: " + url); }
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKeyDown(KeyCode key) { return Engine.KeysDown.Contains(key); }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class AudioClip {
		public string name;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		string Sound { get { return clip != null ? clip.name : gameObject.name; } }
		public void Play() { Console.WriteLine("sound plays: " + Sound); }
		public void Stop() { Console.WriteLine("sound stops: " + Sound); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("sound plays: " + clip.name); }
	}

	public class Camera : Behaviour { }

	public class Collider : Component { }

	// Grounded while its object stands at the ground's height, 0.
	public class WheelCollider : Collider {
		public bool isGrounded { get { return transform.position.y <= 0; } }
	}

	// Moves its object by its velocity each physics step, never below the ground.
	public class Rigidbody : Component {
		/// <summary>
		/// No gravity, mass or collisions: velocity changes only when a script sets it, unlike
		/// Unity.
		/// </summary>
		public Vector3 velocity;
		internal void Step() {
			var p = transform.position + velocity * Time.deltaTime;
			if (p.y < 0) p.y = 0;
			transform.position = p;
		}
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// The attribute adds nothing here, unlike Unity, which adds the required component along with
	/// the script.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute {
		public RequireComponent(Type type) { }
	}
}
