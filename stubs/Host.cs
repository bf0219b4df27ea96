// Stand-in of the Unity engine (3.x scripting API) for running the game's scripts outside Unity; this is not the real engine.
// Host plays the part of the Unity player: it keeps the scene and runs frames of fixed length.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Host
	{
		public static Action<int> sceneLoader;
		public static bool quit, echo;
		public static List<string> log = new List<string>();
		public static IEnumerable<GameObject> objects => scene.ToArray();

		internal class Timed { public MonoBehaviour target; public string method; public float due; public int seq; public Object victim; }
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<MonoBehaviour> awakeQueue = new List<MonoBehaviour>();
		internal static List<Timed> timed = new List<Timed>();
		internal static bool loading;
		internal static int pendingLoad = -1;
		static int seq, logShown;
		static double clock, realClock;
		static List<string> guiShown = new List<string>();
		static Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		public static void Log(string line)
		{
			log.Add(line);
			if (echo) Console.WriteLine(line);
		}

		public static void SetMouse(Vector3 position, bool held) { Input.mousePosition = position; Input.mouseHeld = held; }
		public static void PressKey(KeyCode key) => Input.queued.Add(key);
		public static void HoldKey(KeyCode key, bool held) { if (held) Input.held.Add(key); else Input.held.Remove(key); }

		public static void Reset()
		{
			foreach (GameObject g in scene.ToArray()) Kill(g);
			scene.Clear(); awakeQueue.Clear(); timed.Clear(); log.Clear(); guiShown.Clear(); GUI.items.Clear();
			quit = loading = false; pendingLoad = -1; seq = logShown = 0; clock = realClock = 0;
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0; Time.timeScale = 1; Time.fixedDeltaTime = 0.02f;
			Input.Reset();
			Screen.width = 800; Screen.height = 480;
			Application.platform = RuntimePlatform.WindowsPlayer; Application.loadedLevel = 0;
			Resources.registry.Clear();
			PlayerPrefs.Forget();
		}

		public static void LoadScene(int index)
		{
			foreach (GameObject g in scene.ToArray()) Kill(g);
			scene.Clear(); timed.Clear(); awakeQueue.Clear();
			Application.loadedLevel = index;
			loading = true;
			try { if (sceneLoader != null) sceneLoader(index); }
			finally { loading = false; }
			MonoBehaviour[] q = awakeQueue.ToArray();
			awakeQueue.Clear();
			foreach (MonoBehaviour mb in q) if (!mb.destroyed && mb.go.active) Awake(mb);
		}

		public static void Run(float seconds)
		{
			int n = Mathf.RoundToInt(seconds / 0.02f);
			for (int i = 0; i < n && !quit; i++) Frame();
		}

		public static void Frame()
		{
			// Every frame lasts 0.02 s times timeScale, and FixedUpdate runs once per frame
			// whenever timeScale is above zero. Unity varies deltaTime with real time and runs
			// FixedUpdate as many times as fixedDeltaTime steps fit into the elapsed time.
			Time.deltaTime = 0.02f * Time.timeScale;
			clock += Time.deltaTime; realClock += 0.02;
			Time.time = (float)clock; Time.realtimeSinceStartup = (float)realClock;
			Input.Tick();

			List<MonoBehaviour> all = Behaviours();
			foreach (MonoBehaviour mb in all) if (Live(mb)) Awake(mb);
			foreach (MonoBehaviour mb in all) if (Live(mb) && mb.enabled) Start(mb);
			if (Time.timeScale > 0)
			{
				foreach (MonoBehaviour mb in Behaviours()) Message(mb, "FixedUpdate");
				FixedStep();
			}
			foreach (MonoBehaviour mb in Behaviours()) Message(mb, "Update");

			List<Timed> due = timed.Where(t => t.due <= Time.time + 1e-4f).OrderBy(t => t.due).ThenBy(t => t.seq).ToList();
			foreach (Timed t in due)
			{
				if (!timed.Remove(t)) continue;
				if (t.victim != null) Destroy(t.victim);
				else if (!t.target.destroyed) Call(t.target, t.method, null);
			}

			foreach (GameObject g in scene.ToArray())
				if (g.active && !g.destroyed)
					foreach (Component c in g.comps.ToArray())
						if (c is Animation && !c.destroyed && ((Animation)c).enabled) ((Animation)c).Advance(Time.deltaTime);

			GUI.items.Clear();
			foreach (MonoBehaviour mb in Behaviours()) Message(mb, "OnGUI");
			guiShown = new List<string>(GUI.items);

			if (pendingLoad >= 0) { int l = pendingLoad; pendingLoad = -1; LoadScene(l); }
		}

		public static void FixedStep()
		{
			foreach (GameObject g in scene.ToArray())
				if (g.active && !g.destroyed)
					foreach (Component c in g.comps.ToArray())
						if (c is Rigidbody && !c.destroyed) ((Rigidbody)c).Step(Time.fixedDeltaTime);
		}

		public static string ScreenText()
		{
			StringBuilder sb = new StringBuilder();
			foreach (GameObject g in scene)
			{
				if (!g.active) continue;
				GUIText text = g.comps.OfType<GUIText>().FirstOrDefault(c => c.enabled);
				GUITexture pic = g.comps.OfType<GUITexture>().FirstOrDefault(c => c.enabled);
				Vector3 p = g.transform.position;
				// what lies off the screen is not shown
				if (text != null && p.x >= 0 && p.x <= 1 && p.y >= 0 && p.y <= 1) sb.Append(g.name).Append(": ").Append(text.text).Append('\n');
				else if (text == null && pic != null && pic.GetScreenRect().xMax > 0 && pic.GetScreenRect().x < Screen.width) sb.Append('[').Append(g.name).Append("]\n");
			}
			foreach (string s in guiShown) sb.Append(s).Append('\n');
			for (; logShown < log.Count; logShown++) sb.Append(log[logShown]).Append('\n');
			return sb.ToString();
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> l = new List<MonoBehaviour>();
			foreach (GameObject g in scene.ToArray()) foreach (Component c in g.comps) if (c is MonoBehaviour) l.Add((MonoBehaviour)c);
			return l;
		}

		static bool Live(MonoBehaviour mb) => !mb.destroyed && !mb.go.destroyed && mb.go.active && !mb.go.asset;

		internal static void Awake(MonoBehaviour mb)
		{
			if (mb.awoken || mb.go.asset) return;
			mb.awoken = true;
			Call(mb, "Awake", null);
		}

		static void Start(MonoBehaviour mb)
		{
			if (mb.started) return;
			mb.started = true;
			Call(mb, "Start", null);
		}

		static void Message(MonoBehaviour mb, string name)
		{
			if (!Live(mb) || !mb.enabled || Method(mb.GetType(), name) == null) return;
			Awake(mb);
			Start(mb);
			if (Live(mb) && mb.enabled) Call(mb, name, null);
		}

		internal static MethodInfo Method(Type type, string name)
		{
			Dictionary<string, MethodInfo> d;
			if (!methods.TryGetValue(type, out d)) methods[type] = d = new Dictionary<string, MethodInfo>();
			MethodInfo m;
			if (d.TryGetValue(name, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return d[name] = m;
		}

		// Calls a message method; an exception is logged and the frame goes on, as in Unity.
		static void Call(MonoBehaviour mb, string name, object[] args)
		{
			MethodInfo m = Method(mb.GetType(), name);
			if (m == null) return;
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 0) args = null;
			else
			{
				if (args == null) args = new object[1];
				if (args[0] == null && ps[0].ParameterType.IsValueType) args[0] = Activator.CreateInstance(ps[0].ParameterType);
			}
			try { m.Invoke(mb, args); }
			catch (Exception e)
			{
				Exception x = e is TargetInvocationException ? e.InnerException : e;
				Log("exception: " + x.GetType().Name + ": " + x.Message + " in " + mb.GetType().Name + "." + name);
				if (echo) Console.Error.WriteLine(x);
			}
		}

		internal static void Send(GameObject go, string name, object value, AnimationEvent ev = null)
		{
			foreach (Component c in go.comps.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				MethodInfo m = Method(mb.GetType(), name);
				if (m == null) continue;
				object arg = value;
				if (ev != null && m.GetParameters().Length == 1)
				{
					Type t = m.GetParameters()[0].ParameterType;
					arg = t == typeof(string) ? ev.stringParameter : t == typeof(float) ? ev.floatParameter : t == typeof(int) ? (object)ev.intParameter : ev;
				}
				Call(mb, name, new object[] { arg });
			}
		}

		internal static void AddTimed(MonoBehaviour target, string method, float due, Object victim)
		{
			timed.Add(new Timed { target = target, method = method, due = due, seq = seq++, victim = victim });
		}

		/// <summary>
		/// Destruction takes effect at once, whereas Unity's Object.Destroy defers it to the end of
		/// the current frame. Destroying a Transform is silently ignored here, where Unity logs an
		/// error.
		/// </summary>
		internal static void Destroy(Object obj)
		{
			if (obj == null || obj.destroyed) return;
			GameObject g = obj as GameObject;
			if (g != null)
			{
				g.transform.SetParent(null);
				Kill(g);
			}
			else if (obj is Transform) return;
			else if (obj is Component)
			{
				Component c = (Component)obj;
				c.destroyed = true;
				c.go.comps.Remove(c);
				timed.RemoveAll(t => t.target == c);
			}
			else obj.destroyed = true;
		}

		/// <summary>
		/// Objects are only marked and removed, and no OnDestroy message is sent, unlike Unity,
		/// which calls OnDestroy on each destroyed MonoBehaviour.
		/// </summary>
		static void Kill(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.comps) c.destroyed = true;
			scene.Remove(g);
			timed.RemoveAll(t => t.target != null && t.target.go == g);
			foreach (Transform child in g.transform) Kill(child.gameObject);
		}

		internal static void MarkAsset(GameObject g)
		{
			g.asset = true;
			scene.Remove(g);
			foreach (Transform child in g.transform) MarkAsset(child.gameObject);
		}

		// Instantiate: a deep copy of the object with its children; references inside the copy point to the copy.
		internal static Object Clone(Object original)
		{
			GameObject src = original as GameObject ?? (original is Component ? ((Component)original).go : null);
			if (src == null)
			{
				Object o = original.CloneShallow();
				o.destroyed = false;
				o.name = original.name + "(Clone)";
				return o;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<Component> pairs = new List<Component>();
			GameObject copy = CopyTree(src, null, map, pairs);
			copy.name = src.name + "(Clone)";
			foreach (Component s in pairs) CopyFields(s, (Component)map[s], map);
			foreach (Component s in pairs)
			{
				MonoBehaviour mb = map[s] as MonoBehaviour;
				if (mb == null) continue;
				if (loading) awakeQueue.Add(mb);
				else if (mb.go.active) Awake(mb);
			}
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map, List<Component> pairs)
		{
			GameObject g = new GameObject(src.name);
			g.layer = src.layer;
			g.active = src.active;
			map[src] = g;
			map[src.transform] = g.transform;
			Transform t = g.transform, st = src.transform;
			t.lp = st.lp; t.lr = st.lr; t.ls = st.ls;
			t.SetParent(parent);
			foreach (Component c in src.comps)
			{
				if (c is Transform) continue;
				Component d = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Attach(d);
				map[c] = d;
				pairs.Add(c);
			}
			foreach (Transform child in st) CopyTree(child.gameObject, t, map, pairs);
			return g;
		}

		static void CopyFields(Component s, Component d, Dictionary<object, object> map)
		{
			if (s is Behaviour) ((Behaviour)d).enabled = ((Behaviour)s).enabled;
			for (Type t = s.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Host).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsInitOnly && (engine || f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
						f.SetValue(d, Remap(f.GetValue(s), map));
			}
			d.Cloned();
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			object m;
			if (v == null) return null;
			if (map.TryGetValue(v, out m)) return m;
			Array a = v as Array;
			if (a != null)
			{
				Array c = (Array)a.Clone();
				if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
					for (int i = 0; i < a.Length; i++) c.SetValue(Remap(a.GetValue(i), map), i);
				return c;
			}
			if (v is IList && v.GetType().IsGenericType)
			{
				IList c = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in (IList)v) c.Add(Remap(e, map));
				return c;
			}
			// Any other reference, including an instance of a plain serializable class, is shared
			// between original and copy. Unity's Instantiate gives the copy its own instance of
			// such a class.
			return v;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Menu = 319
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; set; }
		public static Vector3 acceleration { get; set; }
		public static Touch[] touches { get; set; }
		public static int touchCount => touches.Length;
		internal static bool mouseHeld;
		static bool mouseNow, mouseDown, mouseUp;
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), queued = new HashSet<KeyCode>();
		static HashSet<KeyCode> now = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static Input() => Reset();

		/// <summary>
		/// Only button 0 is tracked, and every other button reads as never pressed, unlike Unity,
		/// which also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && mouseNow;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
		public static bool GetKey(KeyCode key) => now.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);

		internal static void Tick()
		{
			mouseDown = mouseHeld && !mouseNow;
			mouseUp = !mouseHeld && mouseNow;
			mouseNow = mouseHeld;
			HashSet<KeyCode> next = new HashSet<KeyCode>(held);
			next.UnionWith(queued);
			queued.Clear();
			down = new HashSet<KeyCode>(next.Except(now));
			now = next;
		}

		internal static void Reset()
		{
			mousePosition = acceleration = Vector3.zero;
			touches = new Touch[0];
			mouseHeld = mouseNow = mouseDown = mouseUp = false;
			held.Clear(); queued.Clear(); now.Clear(); down.Clear();
		}
	}

	public static class Time
	{
		public static float time, deltaTime, realtimeSinceStartup, fixedDeltaTime = 0.02f, timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480 unless changed by hand, whereas Unity reports the real window or
		/// display size.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public enum RuntimePlatform { WindowsPlayer = 2, Android = 11 }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static int loadedLevel;
		public static void LoadLevel(int index) => Host.pendingLoad = index;
		/// <summary>
		/// Only sets a flag that ends Host.Run's loop, and no process exits as it would in a Unity
		/// player.
		/// </summary>
		public static void Quit() => Host.quit = true;
	}

	/// <summary>
	/// Nothing is drawn: each control appends a text line with its rectangle, and OnGUI runs once
	/// per frame. Unity draws the controls and may call OnGUI several times per frame for layout
	/// and input events.
	/// </summary>
	public static class GUI
	{
		internal static List<string> items = new List<string>();

		static string At(Rect r)
		{
			return " at (" + N(r.x) + "," + N(r.y) + " " + N(r.width) + "x" + N(r.height) + ")";
		}
		static string N(float v) => v.ToString("0.##", CultureInfo.InvariantCulture);

		static bool Clicked(Rect r)
		{
			Vector3 m = Input.mousePosition;
			return Input.GetMouseButtonUp(0) && r.Contains(new Vector2(m.x, Screen.height - m.y));
		}

		public static void Label(Rect position, string text) => items.Add("label \"" + text + "\"" + At(position));
		public static void Label(Rect position, Texture image) => items.Add("label <" + (image != null ? image.name : "") + ">" + At(position));
		public static bool Button(Rect position, string text) { items.Add("button \"" + text + "\"" + At(position)); return Clicked(position); }
		public static bool Toggle(Rect position, bool value, string text)
		{
			items.Add("toggle \"" + text + "\" " + (value ? "on" : "off") + At(position));
			return Clicked(position) ? !value : value;
		}
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> registry = new Dictionary<string, Object>();

		public static void Register(string path, Object asset)
		{
			registry[path] = asset;
			if (asset is GameObject) Host.MarkAsset((GameObject)asset);
		}
		public static Object Load(string path) { Object o; return registry.TryGetValue(path, out o) ? o : null; }
		/// <summary>
		/// Empty body, so nothing is unloaded, whereas Unity frees assets that are no longer
		/// referenced.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	/// <summary>
	/// Values live in a text file with one tab-separated key, type and value per line, and every
	/// Set rewrites the whole file at once. Unity keeps changes in memory until Save or quit and
	/// stores them in the platform's own preference store.
	/// </summary>
	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, object> data;

		public static string path
		{
			get
			{
				if (file == null)
					file = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ??
						System.IO.Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? ".", ".unity3d", "motortrial.prefs");
				return file;
			}
			set { file = value; data = null; }
		}

		internal static void Forget() => data = null;

		static Dictionary<string, object> Data
		{
			get
			{
				if (data != null) return data;
				data = new Dictionary<string, object>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
					{
						string[] p = line.Split(new[] { '\t' }, 3);
						if (p.Length < 3) continue;
						if (p[1] == "int") data[p[0]] = int.Parse(p[2], CultureInfo.InvariantCulture);
						else if (p[1] == "float") data[p[0]] = float.Parse(p[2], CultureInfo.InvariantCulture);
						else data[p[0]] = p[2];
					}
				return data;
			}
		}

		public static void Save()
		{
			string dir = System.IO.Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllLines(path, Data.Select(kv => kv.Key + "\t" + (kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + "\t" +
				(kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
		}

		static void Set(string key, object value) { Data[key] = value; Save(); }
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) { object v; return Data.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) { object v; return Data.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static bool HasKey(string key) => Data.ContainsKey(key);
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Log(message == null ? "Null" : message.ToString());
	}

	public struct LayerMask
	{
		public static int NameToLayer(string layerName)
		{
			// A fixed table of three names, whereas Unity reads layer names from the project's tag
			// and layer settings.
			switch (layerName) { case "Default": return 0; case "motor": return 8; case "biker": return 9; default: return -1; }
		}
	}

	public static class StaticBatchingUtility
	{
		/// <summary>
		/// Empty body, so no meshes are combined, unlike Unity, which merges the static meshes
		/// under the root.
		/// </summary>
		public static void Combine(GameObject staticBatchRoot) { }
	}
}
