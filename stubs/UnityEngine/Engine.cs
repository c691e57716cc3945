// Stand-in for the Unity engine: the host side that Unity itself plays (Engine: scene, frames,
// Invoke and coroutine timers, scene loads, input, trigger and collision contacts) and the static
// services the game's scripts call (Time, PlayerPrefs, Debug, Input, Cursor, Application, WWW).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// Plays Unity's host part: Step advances scaled time, then runs Start, Update, due Invoke and
	/// coroutine timers, LateUpdate, queued destroys and any scene load, finding scripts' methods
	/// by name through reflection. Unlike Unity, Engine calls no FixedUpdate, OnEnable or OnDestroy
	/// of its own.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Timer> timers = new List<Timer>();
		static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static int? levelToLoad;
		internal static AsyncOperation loading;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static Vector3 mouse;
		static int frame;

		/// <summary>Builds the scene of a build index when Application loads one.</summary>
		public static Action<int> SceneBuilder;

		/// <summary>Everything Debug.Log, print and OpenURL wrote since Reset.</summary>
		public static readonly List<string> Logs = new List<string>();

		internal sealed class Timer
		{
			public readonly MonoBehaviour owner;
			public readonly string method;
			public readonly float repeat;
			public readonly IEnumerator routine;
			public float due;
			public Func<bool> until;

			public Timer(MonoBehaviour owner, string method, float delay, float repeat)
			{
				this.owner = owner; this.method = method; this.repeat = repeat; due = Time.time + delay;
			}

			public Timer(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
		}

		/// <summary>An empty scene at time 0, timeScale 1, with no saved prefs.</summary>
		public static void Reset()
		{
			foreach (GameObject o in objects.ToList()) Kill(o);
			objects.Clear(); timers.Clear(); destroys.Clear(); keys.Clear(); Logs.Clear();
			PlayerPrefs.values.Clear();
			Time.time = 0f; Time.deltaTime = 0f; Time.timeScale = 1f;
			AudioListener.pause = false;
			Advertisements.Advertisement.Reset();
			Application.loadedLevel = 0;
			levelToLoad = null; loading = null; mouse = Vector3.zero;
		}

		/// <summary>One frame of dt real seconds.</summary>
		public static void Step(float dt = 1f / 30f)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> live = Live();
			foreach (MonoBehaviour b in live)
				if (!b.started && Running(b)) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in live)
				if (Running(b)) Call(b, "Update");
			foreach (AudioSource a in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<AudioSource>().ToList())
				if (!AudioListener.pause) a.time += dt;
			foreach (Timer t in timers.ToList()) RunTimer(t);
			foreach (MonoBehaviour b in live)
				if (Running(b)) Call(b, "LateUpdate");
			foreach (var d in destroys.Where(d => d.at <= Time.time).ToList())
			{
				destroys.Remove(d);
				Kill(d.obj);
			}
			if (loading != null) loading.Advance();
			if (levelToLoad is int level) LoadNow(level);
		}

		public static void Run(float seconds, float dt = 1f / 30f)
		{
			for (float t = 0f; t < seconds - 1e-4f; t += dt) Step(dt);
		}

		/// <summary>How many objects of that name the scene holds, inactive ones too.</summary>
		public static int Count(string name) => objects.Count(o => o.name == name);

		public static void SetKey(KeyCode key, bool held)
		{
			if (held) keys.Add(key); else keys.Remove(key);
		}

		public static void SetMouse(Vector3 position) => mouse = position;

		/// <summary>The physics engine's part: a and b start touching.</summary>
		public static void Enter(GameObject a, GameObject b) => Contact(a, b, "Enter");

		public static void Exit(GameObject a, GameObject b) => Contact(a, b, "Exit");

		static void Contact(GameObject a, GameObject b, string phase)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			// Messages go out whether or not either object has a Rigidbody, unlike Unity, which
			// sends them only when at least one of the pair has one.
			if ((ca && ca.isTrigger) || (cb && cb.isTrigger))
			{
				Send(a, "OnTrigger" + phase, cb);
				Send(b, "OnTrigger" + phase, ca);
			}
			else
			{
				Send(a, "OnCollision" + phase, new Collision(b));
				Send(b, "OnCollision" + phase, new Collision(a));
			}
		}

		static List<MonoBehaviour> Live() =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

		static bool Running(MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy;

		static void RunTimer(Timer t)
		{
			if (t.owner.destroyed || (t.routine != null && !t.owner.gameObject.activeInHierarchy)) { timers.Remove(t); return; }
			if (t.until != null ? !t.until() : Time.time < t.due) return;
			if (t.routine == null)
			{
				if (t.repeat < 0f) timers.Remove(t); else t.due += t.repeat;
				// A method that is not found is skipped silently, unlike Unity's Invoke, which
				// logs an error.
				Call(t.owner, t.method);
			}
			else Resume(t);
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator routine) => Resume(new Timer(owner, routine));

		// Runs a coroutine to its next yield and sets what it waits for.
		static void Resume(Timer t)
		{
			timers.Remove(t);
			if (!Invoke(() => t.routine.MoveNext())) return;
			t.until = null;
			t.due = Time.time;
			switch (t.routine.Current)
			{
				case WaitForSeconds w: t.due = Time.time + w.seconds; break;
				case WWW www: t.until = () => www.isDone; break;
				// Anything else yielded, a nested IEnumerator too, waits just one frame, unlike
				// Unity, which runs a yielded IEnumerator to its end first.
				default: int next = frame + 1; t.until = () => frame >= next; break;
			}
			timers.Add(t);
		}

		internal static void QueueDestroy(Object obj, float t) => destroys.Add((obj, Time.time + t));

		static void Kill(Object obj)
		{
			if (obj is null || obj.destroyed) return;
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform) Kill(child.gameObject);
				foreach (Component c in go.components) c.destroyed = true;
				go.transform.SetParentRaw(null);
				objects.Remove(go);
			}
			else if (obj is Component c && c.gameObject != null) c.gameObject.components.Remove(c);
		}

		static void LoadNow(int level)
		{
			levelToLoad = null;
			loading = null;
			foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.keepOnLoad).ToList()) Kill(o);
			Application.loadedLevel = level;
			SceneBuilder?.Invoke(level);
		}

		internal static void Awake(Component c)
		{
			if (c.awoken || !(c is MonoBehaviour)) return;
			c.awoken = true;
			Call(c, "Awake");
		}

		internal static void AwakeTree(GameObject go)
		{
			foreach (Component c in go.components.ToList()) Awake(c);
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf) AwakeTree(child.gameObject);
		}

		/// <summary>Calls a method by name, public or private, on every script of go and, for OnDisable, of its children.</summary>
		internal static void Broadcast(GameObject go, string method, params object[] args)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Call(b, method, args);
			if (method == "OnDisable")
				foreach (Transform child in go.transform)
					if (child.gameObject.activeSelf) Broadcast(child.gameObject, method);
		}

		internal static void Send(GameObject go, string method, params object[] args)
		{
			if (go.activeInHierarchy) Broadcast(go, method, args);
		}

		internal static void Call(Component target, string name, params object[] args)
		{
			MethodInfo m = Method(target.GetType(), name, args.Length);
			if (m != null) Invoke(() => m.Invoke(m.IsStatic ? null : target, args));
		}

		static T Invoke<T>(Func<T> f)
		{
			try { return f(); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		static void Invoke(Func<object> f) => Invoke<object>(f);

		// Base classes' private methods count too, as in Unity.
		static MethodInfo Method(Type type, string name, int argc)
		{
			if (methods.TryGetValue((type, name, argc), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argc);
			return methods[(type, name, argc)] = found;
		}

		// Instantiate: copies the object, its components' fields and its children; references
		// into the copied tree point at the copies.
		internal static GameObject Clone(GameObject original, Transform parent)
		{
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(original, parent, map);
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
			{
				// Every instance field is copied, private and unserialized ones too, unlike
				// Unity's Instantiate, which copies only serialized fields.
				for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					{
						object v = f.GetValue(pair.Key);
						f.SetValue(pair.Value, v is Object o && map.TryGetValue(o, out Object mapped) ? mapped : v);
					}
			}
			if (copy.activeInHierarchy) AwakeTree(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
			copy.transform.SetParentRaw(parent);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			copy.SetActiveRaw(original.activeSelf);
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in original.transform)
				CloneTree(child.gameObject, copy.transform, map).name = child.name;
			return copy;
		}

		internal static void Log(string line) => Logs.Add(line);
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and Reset clears them, unlike Unity, which keeps PlayerPrefs
		/// between runs.
		/// </summary>
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;

		public static void SetInt(string key, int value) => values[key] = value;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log(message?.ToString() ?? "Null");
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);

		public static Vector3 mousePosition => Engine.mouse;
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		// The switch happens at the end of the frame.
		public static void LoadLevel(int index) => Engine.levelToLoad = index;

		public static AsyncOperation LoadLevelAsync(int index) => Engine.loading = new AsyncOperation(index);

		public static void OpenURL(string url) => Engine.Log("OpenURL " + url);
	}

	/// <summary>A scene load whose progress rises by 0.1 a frame to 0.9; the frame after, the scene switches.</summary>
	public class AsyncOperation
	{
		readonly int level;

		internal AsyncOperation(int level) { this.level = level; }

		public float progress { get; private set; }

		internal void Advance()
		{
			if (progress >= 0.9f) { progress = 1f; Engine.levelToLoad = level; }
			else progress = MathF.Min(0.9f, progress + 0.1f);
		}
	}

	/// <summary>A real HTTP GET, sent through the proxy that http_proxy names when it is set.</summary>
	public class WWW
	{
		readonly Task<byte[]> download;

		public WWW(string url)
		{
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			var handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy) };
			if (handler.UseProxy) handler.Proxy = new WebProxy(proxy);
			var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
			// A failed request looks like a finished download of zero bytes with no error to read,
			// unlike Unity's WWW, which reports an error string.
			download = client.GetByteArrayAsync(url).ContinueWith(t => t.IsCompletedSuccessfully ? t.Result : new byte[0]);
		}

		public bool isDone => download.IsCompleted;

		public int bytesDownloaded => isDone ? download.Result.Length : 0;
	}
}
