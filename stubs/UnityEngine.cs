// Stand-in for the Unity engine: only what the game's scripts and the example host call, and the
// frame loop that Unity runs. Nothing is drawn, sounded or saved.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 { x = v.x, y = v.y }; }
	}

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static bool operator == (Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object other) { return other is Vector3 v && v == this; }
		public override int GetHashCode () { return HashCode.Combine(x, y, z); }
		/// <summary>From a to b by t, with t clamped to 0..1.</summary>
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
		public override string ToString () { return $"({x:0.##}, {y:0.##}, {z:0.##})"; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString () { return $"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})"; }
	}

	public class GameObject {
		/// <summary>The live objects, those of the level loaded.</summary>
		public static readonly List<GameObject> all = new List<GameObject>();
		public readonly List<Component> components = new List<Component>();
		public readonly Transform transform = new Transform();
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) { this.name = name; all.Add(this); }
		public void SetActive (bool value) { activeSelf = value; }
		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		/// <summary>Calls that method, private ones too, on each component that has it.</summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components.ToArray()) component.Call(methodName, value);
		}
		public static GameObject Find (string name) { return all.Find(o => o.name == name); }
	}

	public class Component {
		public GameObject gameObject;
		internal bool started;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.components.OfType<Renderer>().FirstOrDefault(); } }
		internal void Call (string methodName, object value = null) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine (IEnumerator routine) { Application.StartCoroutine(routine); }
	}

	/// <summary>Objects have no parents here, so the local position is the position.</summary>
	public class Transform {
		public Vector3 position;
		public Vector3 eulerAngles;
		public Vector3 localPosition { get { return position; } set { position = value; } }
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer {
		public Color color;
	}

	public class AudioSource : Component {
		public bool mute;
		public void Play () { Debug.Log(gameObject.name + (mute ? " is muted" : " plays")); }
	}

	/// <summary>An orthographic camera at the origin, one world unit a screen pixel.</summary>
	public class Camera {
		public static readonly Camera main = new Camera();
		public Vector3 ScreenToWorldPoint (Vector3 position) { return position; }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public static class Time {
		public const float deltaTime = 0.02f;
	}

	public enum KeyCode { None, Escape }

	public struct Touch { }

	/// <summary>The host sets what happens in a frame; all but the mouse position clears after it.</summary>
	public static class Input {
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static bool mouseDown, mouseUp;
		public static KeyCode keyDown;
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown (KeyCode key) { return key == keyDown; }
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static int Range (int min, int max) { return random.Next(min, max); }
	}

	public class WaitForSeconds {
		public readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Collision {
		public GameObject gameObject;
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		public static readonly Dictionary<string, int> held = new Dictionary<string, int>();
		public static int GetInt (string key) { return held.GetValueOrDefault(key); }
		public static void SetInt (string key, int value) { held[key] = value; }
		public static bool HasKey (string key) { return held.ContainsKey(key); }
	}

	/// <summary>Loads the levels that the host builds, and runs the frame loop.</summary>
	public static class Application {
		/// <summary>The builder of each level's objects, by the level's name.</summary>
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static string loadedLevelName;
		public static bool quit;
		static string pending;
		static readonly List<Routine> routines = new List<Routine>();

		class Routine {
			public IEnumerator steps;
			public float wait;
		}

		public static void LoadLevel (string name) { pending = name; }
		public static void Quit () { Debug.Log("Quit"); quit = true; }

		internal static void StartCoroutine (IEnumerator steps) {
			Routine routine = new Routine { steps = steps };
			if (Step(routine)) routines.Add(routine);
		}

		/// <summary>Runs to the next yield; time that a wait overran counts toward the next.</summary>
		static bool Step (Routine routine) {
			if (!routine.steps.MoveNext()) return false;
			routine.wait += (routine.steps.Current as WaitForSeconds)?.seconds ?? Time.deltaTime;
			return true;
		}

		static Component[] StartNew () {
			Component[] live = GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components).ToArray();
			foreach (Component component in live.Where(c => !c.started)) {
				component.started = true;
				component.Call("Start");
			}
			return live;
		}

		/// <summary>
		/// One frame: Start on new components and Update on those of active objects, the coroutines
		/// that were waiting step, the one-frame input clears, and a pending level loads and starts.
		/// </summary>
		public static void Frame () {
			Routine[] waiting = routines.ToArray();
			foreach (Component component in StartNew()) component.Call("Update");
			foreach (Routine routine in waiting) {
				if ((routine.wait -= Time.deltaTime) < 1e-4f && !Step(routine)) routines.Remove(routine);
			}
			Input.mouseDown = Input.mouseUp = false;
			Input.keyDown = KeyCode.None;
			Input.touches = new Touch[0];
			if (pending != null) {
				GameObject.all.Clear();
				routines.Clear();
				loadedLevelName = pending;
				pending = null;
				levels[loadedLevelName]();
				Debug.Log("Level " + loadedLevelName);
				StartNew();
			}
		}
	}
}
