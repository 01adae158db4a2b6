// Stand-in for the Unity engine (not the engine itself): the host's side (scenes, prefabs, frames,
// contacts) and the static services the scripts call: Time, Input, Screen, Application,
// PlayerPrefs and Debug. The stand-in writes the engine's events to standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		// The scene builders, by name; a builder makes the objects and sets their fields.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(GameObject obj, double at)> doomed = new List<(GameObject, double)>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static bool building;
		internal static string nextLevel;
		static int frame;

		public static IEnumerable<GameObject> sceneObjects { get { return objects; } }

		public static void Load(string name) {
			foreach (var g in objects.Where(g => g.transform.parent is null).ToList()) Kill(g);
			doomed.Clear(); routines.Clear(); Physics.ignored.Clear();
			nextLevel = null;
			Application.loadedLevelName = name;
			building = true;
			try { scenes[name](); } finally { building = false; }
			foreach (var g in objects.Where(g => g.transform.parent is null).ToList()) Wake(g);
		}

		// Takes an object with its children out of the scene: Find does not see it, its scripts do not run.
		public static GameObject Prefab(GameObject root) {
			foreach (var g in root.Tree()) { g.inScene = false; objects.Remove(g); }
			return root;
		}

		// One frame at 60 frames a second of real time.
		public static void Frame() {
			frame++;
			Time.deltaTime = Time.timeScale / 60f;
			Time.now += Time.deltaTime;
			// Update runs before this frame's fixed steps and body moves; Unity runs FixedUpdate
			// and its physics step before Update.
			Each("Update");
			float dt = Time.deltaTime;
			Time.deltaTime = Time.fixedDeltaTime;
			while (Time.fixedNow + Time.fixedDeltaTime <= Time.now + 1e-6) {
				Time.fixedNow += Time.fixedDeltaTime;
				Each("FixedUpdate");
				foreach (var body in Active<Rigidbody>().ToList()) body.Step();
			}
			Time.deltaTime = dt;
			foreach (var r in routines.ToList()) {
				if (!routines.Contains(r) || r.frame == frame || Time.now < r.wake - 1e-6) continue;
				if (!r.owner.gameObject.activeInHierarchy || !Step(r)) routines.Remove(r);
			}
			Each("LateUpdate");
			foreach (var d in doomed.Where(d => d.at <= Time.now + 1e-6).ToList()) { doomed.Remove(d); Kill(d.obj); }
			Input.EndFrame();
			if (nextLevel != null) { string level = nextLevel; nextLevel = null; Load(level); }
		}

		// The player touches other: OnTriggerEnter or OnCollisionEnter, unless the pair is ignored.
		public static void Contact(GameObject player, Collider other, bool trigger) {
			if (Physics.ignored.Contains((player.collider, other))) return;
			foreach (var m in player.components.OfType<MonoBehaviour>().ToList()) Begin(m);
			// Only the player's scripts get the message; Unity sends it to the scripts on both
			// objects.
			Send(player, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)other : new Collision { collider = other });
		}

		internal static IEnumerable<T> Active<T>() {
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>());
		}

		static void Each(string method) {
			foreach (var m in Active<MonoBehaviour>().ToList()) {
				if (!m.gameObject.activeInHierarchy) continue;
				Begin(m);
				Call(m, method, null);
			}
		}

		// Start runs once, just before a script's first Update, FixedUpdate or contact.
		static void Begin(MonoBehaviour m) {
			if (m.started) return;
			m.started = true;
			Call(m, "Start", null);
		}

		internal static void Wake(GameObject root) {
			if (building) return;
			foreach (var g in root.Tree().ToList())
				if (g.activeInHierarchy) foreach (var m in g.components.OfType<MonoBehaviour>().ToList()) Enable(m);
		}

		internal static void Enable(MonoBehaviour m) {
			if (!m.awoken) { m.awoken = true; Call(m, "Awake", null); }
			Call(m, "OnEnable", null);
		}

		internal static bool Send(GameObject g, string method, object arg) {
			bool received = false;
			foreach (var m in g.components.OfType<MonoBehaviour>().ToList()) received |= Call(m, method, arg);
			return received;
		}

		// Calls a script's method by name, as the engine does; one that returns IEnumerator is started
		// as a coroutine, and an exception is logged and the game goes on.
		static bool Call(MonoBehaviour m, string method, object arg) {
			var f = m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (f is null) return false;
			try {
				if (f.Invoke(m, f.GetParameters().Length == 0 ? null : new[] { arg }) is IEnumerator e) m.StartCoroutine(e);
			} catch (TargetInvocationException ex) {
				Debug.LogError(ex.InnerException.GetType().Name + ": " + ex.InnerException.Message);
			}
			return true;
		}

		internal sealed class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double wake;
			public int frame;
		}

		internal static void Run(MonoBehaviour owner, IEnumerator body) {
			var r = new Routine { owner = owner, body = body };
			if (Step(r)) routines.Add(r);
		}

		static bool Step(Routine r) {
			try {
				if (!r.body.MoveNext()) return false;
			} catch (Exception ex) {
				Debug.LogError(ex.GetType().Name + ": " + ex.Message);
				return false;
			}
			r.wake = r.body.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
			r.frame = frame;
			return true;
		}

		static void Kill(GameObject root) {
			// The scripts of a killed object get no OnDisable or OnDestroy, both of which Unity
			// sends.
			foreach (var g in root.Tree().ToList()) { g.destroyed = true; g.inScene = false; objects.Remove(g); }
			root.transform.parent = null;
			routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
		}

		// Instantiate: copies the hierarchy into the scene; references inside it point at the copies.
		internal static Object Copy(Object original, Vector3? position, Quaternion rotation) {
			var root = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var copy = Copy(root, map);
			copy.name = root.name + "(Clone)";
			if (position.HasValue) { copy.transform.position = position.Value; copy.transform.rotation = rotation; }
			foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
				for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
			Wake(copy);
			return map[original];
		}

		static GameObject Copy(GameObject g, Dictionary<Object, Object> map) {
			var copy = new GameObject(g.name) { tag = g.tag, activeSelf = g.activeSelf };
			map[g] = copy;
			map[g.transform] = copy.transform;
			foreach (var c in g.components.Where(c => !(c is Transform))) {
				var k = (Component)c.Clone();
				k.Copied();
				copy.components.Add(k);
				map[c] = k;
			}
			foreach (var child in g.transform.children) Copy(child.gameObject, map).transform.parent = copy.transform;
			copy.transform.localPosition = g.transform.localPosition;
			copy.transform.localRotation = g.transform.localRotation;
			copy.transform.localScale = g.transform.localScale;
			return copy;
		}
	}

	public static class Time {
		internal static double now, fixedNow;
		internal const float fixedDeltaTime = 0.02f;
		/// <summary>
		/// This reads the frame's time even inside FixedUpdate, where Unity's Time.time gives the
		/// fixed step's time.
		/// </summary>
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input {
		// Set by the host before a frame: keys held, keys pressed in this frame, mouse button 0 held,
		// the pointer and the touches.
		public static readonly HashSet<string> keys = new HashSet<string>(), keysDown = new HashSet<string>();
		public static bool mouse;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		static bool lastMouse;

		public static int touchCount { get { return touches.Length; } }
		public static bool GetKey(string name) { return keys.Contains(name); }
		public static bool GetKeyDown(string name) { return keysDown.Contains(name); }
		/// <summary>
		/// GetMouseButtonDown and GetMouseButtonUp ignore the button number, so every button reads
		/// as button 0, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return mouse && !lastMouse; }
		public static bool GetMouseButtonUp(int button) { return !mouse && lastMouse; }

		internal static void EndFrame() { keysDown.Clear(); lastMouse = mouse; }
	}

	public static class Screen {
		public static int width = 1280, height = 720;
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name) {
			Console.WriteLine("LoadLevel " + name);
			if (Host.scenes.ContainsKey(name)) Host.nextLevel = name;
			else Debug.LogError("Level '" + name + "' couldn't be loaded");
		}

		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { Console.WriteLine("Quit"); Host.quit = true; }
	}

	public static class PlayerPrefs {
		// In memory; a missing key reads 0.
		public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
		public static int GetInt(string key) { return values.TryGetValue(key, out var v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out var v) && v is float f ? f : 0; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		internal static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}
}
