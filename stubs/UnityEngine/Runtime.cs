// Stands in for the engine's runtime: the frame loop, coroutines, input, scenes,
// PlayerPrefs and WWW. It is not the engine's own code. Engine is the part that the host (example/) drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>The host's side of the engine: scenes, frames and input.</summary>
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> destroyQueue = new List<GameObject>();
		internal static bool building;
		static List<Coroutine> coroutines = new List<Coroutine>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(Collider2D, Collider2D)> overlapping = new HashSet<(Collider2D, Collider2D)>();
		static GameObject pressed, hovered;
		internal static string pendingLevel;

		public static int frameCount;
		/// <summary>Game time goes on by this step each frame.</summary>
		public const float step = 0.02f;
		public static string sceneName;
		public static bool quit;
		/// <summary>The pointer in screen pixels, whether it is held, and a key pressed for one frame.</summary>
		public static Vector3 pointer;
		public static bool pointerHeld;
		internal static bool pointerWasHeld;
		public static KeyCode key;
		/// <summary>Script errors so far; each is also logged to standard error.</summary>
		public static int errors;

		/// <summary>Every live object, in the order they were made.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		public static void Register(string scene, Action builder) { scenes[scene] = builder; }

		/// <summary>Clears everything, the time and the input, then builds the scene.</summary>
		public static void Start(string scene)
		{
			foreach (GameObject go in objects.ToArray()) go.keep = false;
			coroutines.Clear();
			overlapping.Clear();
			frameCount = 0;
			Time.time = 0;
			pointerHeld = pointerWasHeld = false;
			key = KeyCode.None;
			quit = false;
			errors = 0;
			pendingLevel = scene;
			loadLevel();
		}

		/// <summary>One frame: input, Start, Update, coroutines, triggers, mouse messages, destroys, a pending load.</summary>
		public static void Frame()
		{
			frameCount++;
			Time.time += step;
			List<Component> all = new List<Component>();
			foreach (GameObject go in objects.ToArray()) all.AddRange(go.components);
			foreach (Component c in all)
			{
				if (c.awoken && !c.started && live(c))
				{
					c.started = true;
					call(c, "Start");
				}
			}
			foreach (Component c in all)
			{
				if (c.started && live(c)) call(c, "Update");
			}
			runCoroutines();
			triggers();
			mouse();
			flushDestroys();
			if (pendingLevel != null) loadLevel();
			pointerWasHeld = pointerHeld;
			key = KeyCode.None;
		}

		static bool live(Component c)
		{
			Behaviour b = c as Behaviour;
			return !c.destroyed && ((object)b == null || b.enabled) && c.gameObject.activeInHierarchy;
		}

		static void loadLevel()
		{
			string scene = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray())
			{
				GameObject root = go;
				while ((object)root.transform.parent != null) root = root.transform.parent.gameObject;
				if (!root.keep) destroyQueue.Add(go);
			}
			flushDestroys();
			pressed = hovered = null;
			sceneName = scene;
			building = true;
			try { scenes[scene](); }
			finally { building = false; }
			foreach (GameObject go in objects.ToArray()) wake(go);
		}

		internal static void wake(GameObject go)
		{
			if (building || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				if (!c.awoken) awake(c);
			}
			foreach (Transform child in go.transform.children.ToArray()) wake(child.gameObject);
		}

		internal static void awake(Component c)
		{
			c.awoken = true;
			call(c, "Awake");
		}

		static MethodInfo method(Type type, string name)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name), out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(Component); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name) found = m;
				}
			}
			methods[(type, name)] = found;
			return found;
		}

		/// <summary>Calls a message method if the component has one; a returned IEnumerator runs as a coroutine.</summary>
		internal static void call(Component c, string name, params object[] args)
		{
			MethodInfo m = method(c.GetType(), name);
			if (m == null) return;
			try
			{
				object result = m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
				if (result is IEnumerator && c is MonoBehaviour) startCoroutine((MonoBehaviour)c, (IEnumerator)result);
			}
			catch (TargetInvocationException e) { logError(e.InnerException); }
		}

		static void logError(Exception e)
		{
			errors++;
			Console.Error.WriteLine(e);
		}

		internal static Coroutine startCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			advance(co);
			return co;
		}

		static void advance(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext())
				{
					co.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				co.done = true;
				logError(e);
				return;
			}
			co.waitFor = co.routine.Current;
			co.frame = frameCount;
			WaitForSeconds wait = co.waitFor as WaitForSeconds;
			if (wait != null) co.until = Time.time + wait.seconds;
		}

		static bool ready(Coroutine co)
		{
			if (co.waitFor is WaitForSeconds) return Time.time + 1e-4f >= co.until;
			if (co.waitFor is Coroutine) return ((Coroutine)co.waitFor).done;
			if (co.waitFor is WWW) return ((WWW)co.waitFor).isDone;
			return frameCount > co.frame;
		}

		/// <summary>Resumes every coroutine whose wait is over; one that waited on a finished coroutine goes on in the same frame.</summary>
		static void runCoroutines()
		{
			for (int pass = 0; pass < 100; pass++)
			{
				bool moved = false;
				foreach (Coroutine co in coroutines.ToArray())
				{
					if (co.done || !co.owner.gameObject.activeInHierarchy || !ready(co)) continue;
					advance(co);
					moved = true;
				}
				coroutines.RemoveAll(co => co.done);
				if (!moved) break;
			}
		}

		internal static void stopCoroutines()
		{
			foreach (Coroutine co in coroutines)
			{
				if (!co.owner.gameObject.activeInHierarchy) co.done = true;
			}
			coroutines.RemoveAll(co => co.done);
		}

		internal static List<Collider2D> colliders()
		{
			List<Collider2D> found = new List<Collider2D>();
			foreach (GameObject go in objects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					if (c is Collider2D) found.Add((Collider2D)c);
				}
			}
			return found;
		}

		/// <summary>A collider on an object with a Rigidbody2D that comes to overlap another: both objects get OnTriggerEnter2D once.</summary>
		static void triggers()
		{
			List<Collider2D> all = colliders();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			foreach (Collider2D a in all)
			{
				if (a.GetComponent<Rigidbody2D>() == null) continue;
				foreach (Collider2D b in all)
				{
					if (b.gameObject == a.gameObject || now.Contains((b, a)) || !a.overlaps(b)) continue;
					now.Add((a, b));
					if (overlapping.Contains((a, b)) || overlapping.Contains((b, a))) continue;
					foreach (Component c in a.gameObject.components.ToArray()) call(c, "OnTriggerEnter2D", b);
					foreach (Component c in b.gameObject.components.ToArray()) call(c, "OnTriggerEnter2D", a);
				}
			}
			overlapping = now;
		}

		static void send(GameObject go, string message)
		{
			if (go == null || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) call(c, message);
		}

		/// <summary>The mouse messages, to the object whose collider is under the pointer, nearest the camera.</summary>
		static void mouse()
		{
			Camera camera = Camera.main;
			if (camera == null) return;
			Collider2D under = Physics2D.Raycast(camera.ScreenToWorldPoint(pointer), Vector2.zero).collider;
			GameObject hit = under == null ? null : under.gameObject;
			if (Input.GetMouseButtonDown(0) && hit != null)
			{
				pressed = hit;
				send(hit, "OnMouseDown");
			}
			if (Input.GetMouseButtonUp(0) && pressed != null)
			{
				send(pressed, "OnMouseUp");
				if (hit == pressed) send(hit, "OnMouseUpAsButton");
				pressed = null;
			}
			if (hovered != null && hovered != hit) send(hovered, "OnMouseExit");
			if (hit != null) send(hit, "OnMouseOver");
			hovered = hit;
		}

		static void flushDestroys()
		{
			while (destroyQueue.Count > 0)
			{
				GameObject go = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				if (go.destroyed) continue;
				foreach (Transform child in go.transform.children) destroyQueue.Add(child.gameObject);
				foreach (Component c in go.components.ToArray())
				{
					if (c.awoken) call(c, "OnDestroy");
					c.destroyed = true;
				}
				go.destroyed = true;
			}
			objects.RemoveAll(go => go.destroyed);
			coroutines.RemoveAll(co => co.owner.gameObject == null);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitFor;
		internal int frame;
		internal float until;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime { get { return Engine.step; } }
	}

	/// <summary>What the host set for this frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition { get { return Engine.pointer; } }
		public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.pointerHeld && !Engine.pointerWasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !Engine.pointerHeld && Engine.pointerWasHeld; }
		public static bool GetMouseButton(int button) { return button == 0 && Engine.pointerHeld; }
	}

	public static class Application
	{
		/// <summary>At the end of the frame, every object not kept is destroyed and the named scene is built.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void Quit() { Engine.quit = true; }
	}

	/// <summary>Kept in a file, one "key=value" a line, so they last from one run to the next.</summary>
	public static class PlayerPrefs
	{
		static string file = "playerprefs.txt";
		static Dictionary<string, string> values;

		/// <summary>The file that holds them; setting it reads that file.</summary>
		public static string path { get { return file; } set { file = value; values = null; } }

		static Dictionary<string, string> all()
		{
			if (values != null) return values;
			values = new Dictionary<string, string>();
			if (File.Exists(file))
			{
				foreach (string line in File.ReadAllLines(file))
				{
					int at = line.IndexOf('=');
					if (at > 0) values[line.Substring(0, at)] = line.Substring(at + 1);
				}
			}
			return values;
		}

		static void save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(file, lines);
		}

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return all().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return int.TryParse(GetString(key, null), out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			all()[key] = value;
			save();
		}

		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static void DeleteAll()
		{
			all().Clear();
			save();
		}
	}

	/// <summary>Fetches an address (http, or file://) while frames go on.</summary>
	public class WWW : IDisposable
	{
		Task<byte[]> fetch;
		System.Net.Http.HttpClient client;

		public WWW(string url)
		{
			Uri uri = new Uri(url);
			if (uri.IsFile) fetch = Task.Run(() => File.ReadAllBytes(uri.LocalPath));
			else fetch = (client = new System.Net.Http.HttpClient()).GetByteArrayAsync(uri);
		}

		public void Dispose() { if (client != null) client.Dispose(); }

		public bool isDone { get { return fetch.IsCompleted; } }

		/// <summary>Null on success, else what failed.</summary>
		public string error { get { return fetch.IsFaulted ? fetch.Exception.InnerException.Message : null; } }

		public Texture2D texture { get { return new Texture2D(fetch.Result); } }
	}
}
