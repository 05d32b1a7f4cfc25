// Stand-in for the Unity engine (not rebuilt): only the members that the game's scripts call.
// Time passes only when the example or a test calls EngineLoop.pass.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool(Object o) { return o != null; }

		/// <summary>A live component on an active object, else null.</summary>
		public static T FindObjectOfType<T>() where T : Component
		{
			foreach (GameObject go in EngineLoop.objects_) {
				T c = go.GetComponent<T>();
				if (c != null && go.activeInHierarchy) {
					return c;
				}
			}
			return null;
		}
	}

	public class Transform
	{
		public readonly GameObject gameObject;
		private Transform parent_;
		private readonly List<Transform> children_ = new List<Transform>();

		public Transform(GameObject go) { gameObject = go; }

		public Transform parent {
			get { return parent_; }
			set {
				if (parent_ != null) parent_.children_.Remove(this);
				parent_ = value;
				if (value != null) value.children_.Add(this);
			}
		}

		public IEnumerable<Transform> children { get { return children_; } }

		/// <summary>
		/// Only a direct child with the exact name matches, unlike Unity, where Find also walks a
		/// path with slashes down the hierarchy.
		/// </summary>
		public Transform Find(string name) { return children_.Find(c => c.gameObject.name == name); }
	}

	public class GameObject : Object
	{
		private bool active_ = true;
		private readonly List<Component> components_ = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform(this);
			EngineLoop.objects_.Add(this);
		}

		/// <summary>
		/// This only sets the flag and calls no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { active_ = value; }

		public bool activeInHierarchy {
			get { return active_ && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T GetComponent<T>() where T : Component { return components_.OfType<T>().FirstOrDefault(); }

		/// <summary>Adds the component and calls its Awake at once, as the engine does.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components_.Add(c);
			// Awake runs here even on an inactive object, unlike Unity, which waits until the
			// object first becomes active.
			EngineLoop.call(c, "Awake", null);
			return c;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T c = GetComponent<T>();
			foreach (Transform child in transform.children) {
				c = c ?? child.gameObject.GetComponentInChildren<T>();
			}
			return c;
		}

		/// <summary>Calls the method, private or not, on each component; one that returns IEnumerator runs as a coroutine.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components_.ToArray()) {
				// A component without the method is skipped silently, unlike Unity, whose default
				// SendMessage logs an error when no receiver exists.
				object ret = EngineLoop.call(c, methodName, value);
				if (ret is IEnumerator routine) {
					EngineLoop.start(routine);
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.start(routine); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			EngineLoop.invokes_.Add(new EngineLoop.Invoke { target_ = this, method_ = methodName, next_ = EngineLoop.now_ + (long)(time * 1000), rate_ = (long)(repeatRate * 1000) });
		}
	}

	public class Coroutine
	{
		internal readonly IEnumerator routine_;
		internal object waitFor_;
		internal bool done_;

		internal Coroutine(IEnumerator routine) { routine_ = routine; }

		internal bool ready()
		{
			WaitForSeconds wait = waitFor_ as WaitForSeconds;
			Coroutine other = waitFor_ as Coroutine;
			return wait != null ? EngineLoop.now_ >= wait.until_ : other == null || other.done_;
		}

		internal void step()
		{
			try {
				if (routine_.MoveNext()) {
					waitFor_ = routine_.Current;
					return;
				}
			} catch (Exception e) {
				Debug.LogError(e);
			}
			done_ = true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly long until_;

		public WaitForSeconds(float seconds) { until_ = EngineLoop.now_ + (long)(seconds * 1000); }
	}

	/// <summary>The stand-in's frame loop: coroutines, repeated invokes and the clock.</summary>
	public static class EngineLoop
	{
		internal class Invoke
		{
			internal MonoBehaviour target_;
			internal string method_;
			internal long next_;
			internal long rate_;
		}

		private const long FRAME_MS = 100;
		internal static long now_;
		internal static readonly List<GameObject> objects_ = new List<GameObject>();
		internal static readonly List<Invoke> invokes_ = new List<Invoke>();
		private static readonly List<Coroutine> routines_ = new List<Coroutine>();

		/// <summary>Unloads the scene: its objects, coroutines and invokes.</summary>
		public static void reset()
		{
			objects_.Clear();
			invokes_.Clear();
			routines_.Clear();
		}

		/// <summary>Lets the seconds pass frame by frame, firing invokes that fall due and resuming waiting coroutines.</summary>
		public static void pass(float seconds)
		{
			long end = now_ + (long)(seconds * 1000);
			while (now_ < end) {
				now_ = Math.Min(end, now_ + FRAME_MS);
				foreach (Invoke invoke in invokes_.ToArray()) {
					for (; invoke.next_ <= now_; invoke.next_ += invoke.rate_) {
						call(invoke.target_, invoke.method_, null);
					}
				}
				foreach (Coroutine c in routines_.ToArray()) {
					if (c.ready()) {
						c.step();
					}
				}
				routines_.RemoveAll(c => c.done_);
			}
		}

		internal static Coroutine start(IEnumerator routine)
		{
			Coroutine c = new Coroutine(routine);
			c.step();
			if (!c.done_) {
				routines_.Add(c);
			}
			return c;
		}

		internal static object call(object target, string methodName, object value)
		{
			MethodInfo m = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) {
				return null;
			}
			try {
				return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
				return null;
			}
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		/// <summary>The names of the clips played, in order.</summary>
		public static readonly List<string> played = new List<string>();

		public void PlayOneShot(AudioClip clip) { played.Add(clip.name); }
	}

	public static class Resources
	{
		/// <summary>Reads the Resources folder beside the build output; a missing file gives null.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null) {
				return null;
			}
			if (systemTypeInstance == typeof(AudioClip)) {
				return new AudioClip { name = Path.GetFileNameWithoutExtension(file) };
			}
			// Any type other than AudioClip comes back as a TextAsset, unlike Unity, which returns
			// null when the asset is not of the asked type.
			return new TextAsset { name = Path.GetFileNameWithoutExtension(file), text = File.ReadAllText(file) };
		}
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork,
	}

	public static class Application
	{
		private static string persistentDataPath_ = Path.Combine(Path.GetTempPath(), "persistentData");

		/// <summary>
		/// This is a settable field here, while Unity's internetReachability is read-only, so tests
		/// can switch the network off.
		/// </summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>A writable folder; the example and tests may point it elsewhere.</summary>
		public static string persistentDataPath {
			get { Directory.CreateDirectory(persistentDataPath_); return persistentDataPath_; }
			set { persistentDataPath_ = value; }
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory only and are lost when the process ends, unlike Unity, which keeps
		/// them between runs.
		/// </summary>
		private static readonly Dictionary<string, string> strings_ = new Dictionary<string, string>();

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return strings_.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) { strings_[key] = value; }
	}

	public static class Mathf
	{
		public static int Clamp(int value, int min, int max) { return Math.Max(min, Math.Min(max, value)); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }

		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}
}
