// Stand-in for the Unity engine (not rebuilt here): the frame loop, physics, input and the services the scripts call.
// The host registers its scene builders, loads a scene, sets the input and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
		// The last frame's GUI calls, one line each.
		public static readonly List<string> Lines = new List<string>();
		// A click at a GUI point, taken by the first button or slider of the next frame that holds it.
		public static Vector2? Click;
		public static bool Quitting;
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static string pending;
		static readonly List<(float time, Action action)> timers = new List<(float, Action)>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static IEnumerable<GameObject> Live() => Objects.Where(g => g.active);

		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name) { inScene = false };
			Objects.Remove(go);
			return go;
		}

		// A new run: the engine's state as the game first finds it.
		public static void Reset()
		{
			Time.time = 0;
			Time.timeScale = 1;
			Input.Held.Clear();
			Input.Pressed.Clear();
			Input.touch = null;
			Input.acceleration = Vector3.zero;
			PlayerPrefs.prefs.Clear();
			AudioListener.pause = Quitting = false;
			Click = null;
			Application.platform = RuntimePlatform.Android;
		}

		public static void Load(string name)
		{
			Objects.ToList().ForEach(g => Object.Destroy(g));
			timers.Clear();
			touching.Clear();
			pending = null;
			Application.loadedLevelName = name;
			Builders[name]();
		}

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			// FixedUpdate runs at most once per frame here, and not at all while timeScale is 0;
			// Unity runs it as many times as the elapsed time needs.
			if (Time.timeScale > 0)
			{
				Broadcast("FixedUpdate");
				Physics();
			}
			Broadcast("Update");
			Broadcast("LateUpdate");
			foreach (var timer in timers.Where(t => t.time <= Time.time).ToList())
			{
				timers.Remove(timer);
				timer.action();
			}
			Lines.Clear();
			GUI.skin = new GUISkin();
			GUI.matrix = new Matrix4x4();
			Broadcast("OnGUI");
			Click = null;
			Input.Pressed.Clear();
			if (Input.touch is Touch touch)
				Input.touch = new Touch { position = touch.position, phase = TouchPhase.Stationary };
			if (pending != null)
				Load(pending);
		}

		public static void Broadcast(string message, params object[] args)
		{
			foreach (MonoBehaviour b in Behaviours())
				Call(b, message, args);
		}

		static List<MonoBehaviour> Behaviours() => Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		// Callbacks are found by name, private ones too; an exception is printed and the frame goes on.
		internal static void Call(MonoBehaviour b, string name, params object[] args)
		{
			if (!b || !b.gameObject.active)
				return;
			if (!methods.TryGetValue((b.GetType(), name), out MethodInfo m))
				methods[(b.GetType(), name)] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				m?.Invoke(b, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
			}
		}

		internal static void After(float delay, Action action) { timers.Add((Time.time + delay, action)); }

		static void Send(Collider to, string message, object arg)
		{
			foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour>().ToList())
				Call(b, message, arg);
		}

		// Moves each body by its velocity, then tells the pairs that begin or stop to overlap; no gravity, no response.
		static void Physics()
		{
			foreach (GameObject g in Live().ToList())
				if (g.rigidbody)
					g.transform.position += g.rigidbody.velocity * Time.fixedDeltaTime;
			List<Collider> colliders = Live().SelectMany(g => g.components.OfType<Collider>()).ToList();
			// A wheel is grounded when its sphere overlaps any solid collider of another object;
			// Unity casts along the wheel's suspension instead.
			foreach (WheelCollider wheel in colliders.OfType<WheelCollider>())
				wheel.isGrounded = colliders.Any(c => !(c is WheelCollider) && !c.isTrigger && c.gameObject != wheel.gameObject && wheel.Overlaps(c));
			colliders.RemoveAll(c => c is WheelCollider);
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!a || !b || a.gameObject == b.gameObject || !a.rigidbody && !b.rigidbody)
						continue;
					bool now = a.Overlaps(b), was = touching.Contains((a, b)), trigger = a.isTrigger || b.isTrigger;
					if (now && !was)
					{
						touching.Add((a, b));
						if (trigger)
						{
							Send(a, "OnTriggerEnter", b);
							Send(b, "OnTriggerEnter", a);
						}
						else
						{
							Send(a, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
							Send(b, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
						}
					}
					else if (!now && was)
					{
						touching.Remove((a, b));
						if (trigger)
						{
							Send(a, "OnTriggerExit", b);
							Send(b, "OnTriggerExit", a);
						}
					}
				}
			touching.RemoveWhere(p => !p.Item1 || !p.Item2);
		}
	}

	public static class Time
	{
		// A frame is 0.02 s of game time.
		public static float time, timeScale = 1, fixedDeltaTime = 0.02f;
		public static float deltaTime => 0.02f * timeScale;
	}

	public enum KeyCode { W, A, S, D, Q, E, R, F, Escape }
	public enum TouchPhase { Began, Stationary }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>(), Pressed = new HashSet<KeyCode>();
		public static Touch? touch;
		public static Vector3 acceleration;
		public static bool GetKey(KeyCode key) => Held.Contains(key) || Pressed.Contains(key);
		public static bool GetKeyDown(KeyCode key) => Pressed.Contains(key);
		/// <summary>
		/// Keys give -1, 0 or 1 at once, without Unity's smoothing, and any axis name other than
		/// Horizontal reads W and S.
		/// </summary>
		public static float GetAxis(string axisName) => axisName == "Horizontal" ? Key(KeyCode.D) - Key(KeyCode.A) : Key(KeyCode.W) - Key(KeyCode.S);
		static int Key(KeyCode key) => GetKey(key) ? 1 : 0;
		public static int touchCount => touch == null ? 0 : 1;
		/// <summary>
		/// The index is ignored here, since at most one touch exists.
		/// </summary>
		public static Touch GetTouch(int index) => touch.Value;
	}

	public static class Screen
	{
		public static int width = 960, height = 640, sleepTimeout;
		public static bool lockCursor;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName;
		public static void LoadLevel(string name) { Engine.pending = name; }
		public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }
		public static void Quit()
		{
			Console.WriteLine("[quit]");
			Engine.Quitting = true;
		}
	}

	public enum AndroidActivityIndicatorStyle { Large }

	// A device call: nothing to do here.
	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, string> prefs = new Dictionary<string, string>();
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static string GetString(string key) => prefs.TryGetValue(key, out string value) ? value : "";
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void SetInt(string key, int value) { prefs[key] = value.ToString(); }
		public static void Save() { }
	}
}
