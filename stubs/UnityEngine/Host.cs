// Engine stand-in (not Unity). Host is the small API, not Unity's, through which the example and
// the tests play the engine's part: register and load scenes and resources, run frames at a fixed
// frame time, deliver one finger, keys and the focus and pause messages. The rest of this file is
// the life cycle as Unity runs it: Awake when an object is first active, OnEnable/OnDisable on each
// change, Start before the first update, then each frame FixedUpdate, the physics step, Update,
// due Invokes, coroutines and LateUpdate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Seconds of game time each frame, also the physics step.</summary>
		public const float frameTime = 0.02f;
		/// <summary>What scripts threw while the host ran them; Unity logs these and goes on.</summary>
		public static readonly List<Exception> errors = new List<Exception>();
		public static SystemLanguage systemLanguage = Enum.TryParse(System.Globalization.CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out SystemLanguage l) ? l : SystemLanguage.English;
		public static bool quit;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> loaded = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		/// <summary>Counts changes to the objects and their components, so lists made from them are made again only after one.</summary>
		internal static int changes;
		static int listed = -1;
		static Behaviour[] behaviours;
		internal static bool loading;
		internal static string nextScene;

		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public float at;
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterResource(string path, Object asset) { assets[path] = asset; }

		/// <summary>Keeps an object out of the scene, as a prefab asset: it never wakes and is never found.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.asset = true;
			return go;
		}

		/// <summary>Destroys every object but those kept with DontDestroyOnLoad, builds the scene, then wakes it.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null && !go.kept) Destroy(go);
			}
			loaded.Clear();
			loading = true;
			try { scenes[name](); }
			finally { loading = false; }
			foreach (GameObject go in loaded.ToArray())
			{
				if (go.transform.parent == null && go.activeInHierarchy) Wake(go);
			}
		}

		/// <summary>Destroys everything, kept objects too, and sets the clocks and input back.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null) Destroy(go);
			}
			invokes.Clear();
			coroutines.Clear();
			assets.Clear();
			errors.Clear();
			Physics.touching.Clear();
			Time.time = Time.realtimeSinceStartup = 0;
			Time.timeScale = 1;
			Input.EndFrame();
			Input.held = false;
			nextScene = null;
			quit = false;
		}

		public static void Step(float seconds)
		{
			for (int i = 0, n = (int)Math.Round(seconds / frameTime); i < n; i++) Frame();
		}

		public static void Frame()
		{
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			// In Unity real time follows the wall clock. Here it advances by the fixed frame time,
			// so it keeps counting while timeScale is 0, but only as fast as frames are run.
			Time.realtimeSinceStartup += frameTime;
			Each("Start");
			if (Time.deltaTime > 0)
			{
				// This runs exactly one FixedUpdate and one physics step per frame while time
				// runs. Unity may run none or several per frame to keep fixedDeltaTime steps in
				// line with real time.
				Each("FixedUpdate");
				Physics.Step();
			}
			Each("Update");
			foreach (Pending p in invokes.Where(p => p.at <= Time.time).OrderBy(p => p.at).ToArray())
			{
				if (invokes.Remove(p)) Call(p.owner, p.method, null);
			}
			foreach (Coroutine c in coroutines.Where(c => c.wake <= Time.time).ToArray())
			{
				if (coroutines.Remove(c)) Resume(c);
			}
			Each("LateUpdate");
			Input.EndFrame();
			if (nextScene != null)
			{
				string s = nextScene;
				nextScene = null;
				LoadScene(s);
			}
		}

		/// <summary>The finger goes down at, or moves to, this screen pixel; one frame runs.</summary>
		public static void Touch(float x, float y)
		{
			Input.down = !Input.held;
			Input.moved = Input.held && (Input.pointer.x != x || Input.pointer.y != y);
			Input.held = true;
			Input.pointer = new Vector3(x, y, 0);
			Frame();
		}

		public static void Release()
		{
			Input.held = false;
			Input.up = true;
			Frame();
		}

		public static void Key(KeyCode key)
		{
			Input.key = key;
			Frame();
		}

		/// <summary>Sends OnApplicationFocus(true) or OnApplicationPause(true) to every active script.</summary>
		public static void Focus() { SendToAll("OnApplicationFocus", true); }
		public static void Pause() { SendToAll("OnApplicationPause", true); }

		public static IEnumerable<KeyValuePair<string, object>> Prefs { get { return PlayerPrefs.values.OrderBy(p => p.Key, StringComparer.Ordinal); } }

		/// <summary>Every object of the scene, in the order it was made.</summary>
		public static GameObject[] Objects { get { return objects.ToArray(); } }

		static void SendToAll(string method, object arg)
		{
			foreach (Behaviour b in Behaviours())
			{
				if (b.isActiveAndEnabled) Call(b, method, arg);
			}
		}

		internal static T[] All<T>() where T : Component
		{
			return objects.ToArray().SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		static Behaviour[] Behaviours()
		{
			if (listed != changes)
			{
				behaviours = All<Behaviour>();
				listed = changes;
			}
			return behaviours;
		}

		static void Each(string method)
		{
			foreach (Behaviour b in Behaviours())
			{
				if (b.started && Method(b.GetType(), method) == null || !b.isActiveAndEnabled) continue;
				if (!b.started)
				{
					b.started = true;
					Call(b, "Start", null);
				}
				if (method != "Start" && b.isActiveAndEnabled) Call(b, method, null);
			}
		}

		internal static void Wake(GameObject go)
		{
			if (loading) return;
			foreach (Component c in go.components.ToArray()) Wake(c);
			foreach (Transform child in go.transform)
			{
				if (child.gameObject.activeSelf && go.activeInHierarchy) Wake(child.gameObject);
			}
		}

		internal static void Wake(Component c)
		{
			if (!(c is Behaviour b) || b.destroyed || !c.gameObject.activeInHierarchy) return;
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake", null);
			}
			if (b.enabled && c.gameObject.activeInHierarchy) Call(b, "OnEnable", null);
		}

		internal static void Sleep(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is Behaviour b && b.awoken && b.enabled && !b.destroyed) Call(b, "OnDisable", null);
			}
			coroutines.RemoveAll(c => c.owner.gameObject == go);
			foreach (Transform child in go.transform)
			{
				if (child.gameObject.activeSelf) Sleep(child.gameObject);
			}
		}

		/// <summary>
		/// This takes effect at once and never sends OnDestroy. Unity's Object.Destroy waits until
		/// the end of the frame and calls OnDestroy. A Transform passed here takes its whole object
		/// with it, where Unity refuses to destroy a Transform.
		/// </summary>
		internal static void Destroy(Object o)
		{
			if (o == null) return;
			if (o is Component c && !(o is Transform))
			{
				if (c is Behaviour b && b.isActiveAndEnabled && b.awoken) Call(b, "OnDisable", null);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				changes++;
				Forget(c);
				return;
			}
			GameObject go = o as GameObject ?? ((Component)o).gameObject;
			if (go.activeInHierarchy) Sleep(go);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			Remove(go);
		}

		static void Remove(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			changes++;
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				Forget(c);
			}
			foreach (Transform child in go.transform) Remove(child.gameObject);
		}

		static void Forget(Component c)
		{
			invokes.RemoveAll(p => p.owner == (object)c);
			coroutines.RemoveAll(r => r.owner == (object)c);
		}

		/// <summary>Copies an object with its children and components; serialized fields are copied and
		/// references inside the copied tree point at the copies, as in Unity.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasLoading = loading;
			loading = true;
			GameObject copy;
			try { copy = Copy(source, map); }
			finally { loading = wasLoading; }
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.ToArray())
			{
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			}
			copy.transform.position = position ?? source.transform.position;
			copy.transform.rotation = rotation ?? source.transform.rotation;
			if (!loading && copy.activeInHierarchy) Wake(copy);
			return map[original];
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, self = source.self };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Skip(1))
			{
				Component d = (Component)Activator.CreateInstance(c.GetType());
				if (c is Behaviour b) ((Behaviour)d).enabled = b.enabled;
				copy.Attach(d);
				map[c] = d;
			}
			foreach (Transform child in source.transform)
			{
				GameObject c = Copy(child.gameObject, map);
				c.transform.SetParentOnly(copy.transform);
				c.transform.localPosition = child.localPosition;
				c.transform.localRotation = child.localRotation;
			}
			return copy;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Every public field not marked NonSerialized counts, whatever its type, so
					// dictionaries and other types Unity does not serialize are carried over to
					// the copy as well.
					bool serialized = f.IsPublic ? !f.IsDefined(typeof(NonSerializedAttribute), false) : f.IsDefined(typeof(SerializeField), false);
					if (serialized && !typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object m)) return m;
			if (value is Object[] array)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array[i], map), i);
				return copy;
			}
			// Reference values other than Object arrays, such as lists, are shared with the
			// original rather than duplicated, so the clone's list field is the same list. Unity's
			// serializer gives the clone its own copy.
			return value;
		}

		/// <summary>Calls a script's method by name, with the argument when it takes one; a method that
		/// returns IEnumerator runs as a coroutine. False when the script has no such method.</summary>
		internal static bool Call(Behaviour b, string name, object arg)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (result is IEnumerator e && b is MonoBehaviour mb) mb.StartCoroutine(e);
			}
			catch (TargetInvocationException e)
			{
				errors.Add(e.InnerException);
				Console.WriteLine("Exception in " + b.GetType().Name + "." + name + ": " + e.InnerException);
			}
			catch (ArgumentException)
			{
				// The argument does not fit the method: logged, and the game goes on.
				Debug.LogError("Failed to call function " + name + " of class " + b.GetType().Name + " with the argument " + arg);
			}
			return true;
		}

		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(Behaviour); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(mi => mi.Name == name && mi.GetParameters().Length <= 1)
					.OrderBy(mi => mi.GetParameters().Length).FirstOrDefault();
			}
			return methods[(type, name)] = found;
		}

		internal static void Resume(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e)
			{
				errors.Add(e);
				Console.WriteLine("Exception in coroutine of " + c.owner.GetType().Name + ": " + e);
				return;
			}
			if (!more) return;
			// Any yielded value other than WaitForSeconds resumes on the next frame. Yielding a
			// nested coroutine therefore does not wait for it to end, as it would in Unity.
			c.wake = Time.time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
			coroutines.Add(c);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float fixedDeltaTime { get { return Host.frameTime; } }
		public static float timeScale { get; set; } = 1;
	}

	/// <summary>One finger: the mouse button 0, also reported as one touch; keys for one frame.</summary>
	public static class Input
	{
		internal static bool held, down, up, moved;
		internal static Vector3 pointer;
		internal static KeyCode? key;

		internal static void EndFrame()
		{
			down = up = moved = false;
			key = null;
		}

		public static Vector3 mousePosition { get { return pointer; } }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode k) { return k == KeyCode.Mouse0 ? down : key == k; }
		/// <summary>
		/// A held or just released mouse button counts as one touch. In Unity on a desktop the
		/// mouse produces no touches and touchCount stays 0.
		/// </summary>
		public static int touchCount { get { return held || up ? 1 : 0; } }

		public static Touch[] touches
		{
			get
			{
				if (touchCount == 0) return new Touch[0];
				TouchPhase phase = down ? TouchPhase.Began : up ? TouchPhase.Ended : moved ? TouchPhase.Moved : TouchPhase.Stationary;
				return new[] { new Touch { position = pointer, phase = phase, fingerId = 0 } };
			}
		}
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public static class Screen
	{
		/// <summary>
		/// The size is fixed whatever the display, where Unity reports the current screen or window
		/// size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		static readonly byte[] blankPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

		/// <summary>
		/// This is always LinuxPlayer, so checks for Android or iPhone never match.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static SystemLanguage systemLanguage { get { return Host.systemLanguage; } }

		public static string persistentDataPath
		{
			// A goalkeeper folder in the system temp directory, made if missing on each read,
			// takes the place of Unity's per-application data folder.
			get { return System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "goalkeeper")).FullName; }
		}

		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		/// <summary>Writes a blank PNG under persistentDataPath: there is no renderer.</summary>
		public static void CaptureScreenshot(string filename)
		{
			string path = System.IO.Path.Combine(persistentDataPath, filename);
			System.IO.File.WriteAllBytes(path, blankPng);
			Console.WriteLine("Screenshot: " + path);
		}

		/// <summary>Loads a scene the host registered, at the end of this frame.</summary>
		public static void LoadLevel(string name) { Host.nextScene = name; }

		public static void Quit()
		{
			// Nothing stops here: the flag is raised and frames can still be run, where a Unity
			// player would exit.
			Console.WriteLine("Application.Quit");
			Host.quit = true;
		}
	}

	/// <summary>Kept in memory.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	/// <summary>Assets the scene registers by path, and the build's Resources/ files as TextAsset.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			if (Host.assets.TryGetValue(path, out Object o)) return o as T;
			if (typeof(T) != typeof(TextAsset)) return null;
			string dir = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", System.IO.Path.GetDirectoryName(path));
			string file = System.IO.Directory.Exists(dir) ? System.IO.Directory.GetFiles(dir, System.IO.Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			return file == null ? null : new TextAsset(System.IO.File.ReadAllText(file)) { name = System.IO.Path.GetFileName(path) } as T;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			// Only assets the host registered are found. The Resources files on disk that Load
			// falls back to are never listed.
			return Host.assets.Where(a => a.Key.StartsWith(path + "/")).Select(a => a.Value).OfType<T>().ToArray();
		}

		public static Object[] LoadAll(string path, Type type)
		{
			return LoadAll<Object>(path).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public enum RuntimePlatform { WindowsEditor, OSXEditor, LinuxPlayer, Android, IPhonePlayer }

	public enum SystemLanguage
	{
		Chinese, Dutch, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish,
		ChineseSimplified, ChineseTraditional, Unknown
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Mouse0, Mouse1, Mouse2
	}
}
