// Stand-in for the Unity engine: the frame loop, scenes, time, input, prefs and the log.
// Host is the part that the engine keeps to itself; the example and the tests drive it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameStep = 0.02f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int pendingLevel = -1;

		/// <summary>Every line the game logged, in order; each is also written to Output.</summary>
		public static readonly List<string> Log = new List<string>();
		public static TextWriter Output = Console.Out;
		/// <summary>What the GUI drew in the last frame.</summary>
		public static readonly List<string> Drawn = new List<string>();
		public static bool Quit;

		/// <summary>A fresh engine: no scenes or objects, the screen size, and the prefs file (null keeps prefs in memory).</summary>
		public static void Reset (int width, int height, string prefsPath)
		{
			Unload();
			destroyQueue.Clear();
			scenes.Clear();
			Log.Clear();
			Quit = false;
			pendingLevel = -1;
			UnityEngine.Screen.width = width;
			UnityEngine.Screen.height = height;
			Time.timeScale = 1;
			Time.time = 0;
			Input.keys.Clear();
			Input.mouse = false;
			AudioListener.pause = false;
			Random.Seed();
			PlayerPrefs.Open(prefsPath);
			AdsManager.Reset();
			StartApp.StartAppWrapper.Reset();
			SocialNetworks.Reset();
		}

		static void Unload ()
		{
			foreach (GameObject g in objects)
				g.destroyed = true;
			objects.Clear();
			Physics.touching.Clear();
		}

		public static void AddScene (string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		/// <summary>An object kept out of the scene, for Instantiate, as a prefab is.</summary>
		public static GameObject Prefab (string name)
		{
			return new GameObject(name, true);
		}

		/// <summary>Removes every object of the old scene and builds the new one.</summary>
		public static void Load (int index)
		{
			Unload();
			Application.loadedLevel = index;
			Say("LoadLevel " + index + " \"" + scenes[index].Key + "\"");
			scenes[index].Value();
		}

		internal static void LoadLater (int index)
		{
			pendingLevel = index;
		}

		internal static int SceneIndex (string name)
		{
			return scenes.FindIndex(s => s.Key == name);
		}

		internal static List<GameObject> Live ()
		{
			return objects.FindAll(g => !g.destroyed && g.activeInHierarchy);
		}

		/// <summary>The components of one kind on the live objects, not destroyed.</summary>
		internal static List<T> Live<T> () where T : Component
		{
			return Live().SelectMany(g => g.components).OfType<T>().Where(c => !c.destroyed).ToList();
		}

		internal static MethodInfo Method (Type type, string name)
		{
			string key = type.FullName + "." + name;
			if (!methods.ContainsKey(key))
			{
				MethodInfo m = null;
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				methods[key] = m;
			}
			return methods[key];
		}

		/// <summary>Calls a message by name if the component has it; an exception is logged and the frame goes on.</summary>
		internal static void Send (Component c, string message, object argument = null)
		{
			MethodInfo m = Method(c.GetType(), message);
			if (m != null)
				Guard(c, () => m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { argument }));
		}

		internal static void Guard (Component c, Action call)
		{
			try
			{
				call();
			}
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				Say("Exception in " + c.GetType().Name + " on " + c.name + ": " + inner);
			}
		}

		static void SendAll (string message)
		{
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (b.gameObject.activeInHierarchy && !b.destroyed)
					Send(b, message);
		}

		public static void Say (string line)
		{
			Log.Add(line);
			Output.WriteLine(line);
		}

		/// <summary>One frame: Start, FixedUpdate and physics, Update, coroutines, OnGUI, then destroys and a pending load.</summary>
		public static void Frame ()
		{
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (!b.started && !b.destroyed)
				{
					b.started = true;
					Send(b, "Start");
				}
			if (Time.timeScale > 0)
			{
				SendAll("FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			SendAll("Update");
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				b.RunDue();
			Drawn.Clear();
			GUI.Clear();
			SendAll("OnGUI");
			foreach (Object o in destroyQueue)
			{
				if (o is Component c)
					c.gameObject.components.RemoveAll(x => ReferenceEquals(x, c));
				else
					objects.RemoveAll(x => ReferenceEquals(x, o));
				o.destroyed = true;
			}
			destroyQueue.Clear();
			Time.frameCount++;
			Input.lastKeys = new HashSet<string>(Input.keys);
			Input.lastMouse = Input.mouse;
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				Load(level);
			}
		}

		/// <summary>Runs frames for the given seconds of real time, at least one.</summary>
		public static void Wait (float seconds)
		{
			for (int i = 0; i == 0 || i < Math.Round(seconds / FrameStep) && !Quit; i++)
				Frame();
		}

		/// <summary>Puts a touch down at GUI pixel x, y (top-left origin), or lifts it.</summary>
		public static void Touch (float x, float y, bool down)
		{
			Input.mousePosition = new Vector3(x, UnityEngine.Screen.height - y, 0);
			Input.mouse = down;
		}

		/// <summary>Presses a key by name (escape, v, b, f), or releases it.</summary>
		public static void Press (string name, bool down)
		{
			if (down)
				Input.keys.Add(name);
			else
				Input.keys.Remove(name);
		}

		/// <summary>A touch held for the given seconds and released.</summary>
		public static void Hold (float x, float y, float seconds)
		{
			Touch(x, y, true);
			Wait(seconds);
			Touch(x, y, false);
			Frame();
		}

		public static void Tap (float x, float y)
		{
			Hold(x, y, 0);
		}

		/// <summary>A key pressed, held for the given seconds and released.</summary>
		public static void Key (string name, float seconds)
		{
			Press(name, true);
			Wait(seconds);
			Press(name, false);
			Frame();
		}

		internal static void Draw (string kind, Rect r, string what)
		{
			Vector2 o = GUI.Offset();
			Drawn.Add(kind + " (" + Text(r.x + o.x) + ", " + Text(r.y + o.y) + ", " + Text(r.width) + ", " + Text(r.height) + ") " + what.Replace("\n", "\\n"));
		}

		static string Text (float f)
		{
			return f.ToString("0.#", CultureInfo.InvariantCulture);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static int frameCount;
		internal static float time;

		public static float deltaTime { get { return Host.FrameStep * timeScale; } }
	}

	public static class Screen
	{
		public static int width, height;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel (int index)
		{
			Host.LoadLater(index);
		}

		public static void LoadLevel (string name)
		{
			Host.LoadLater(Host.SceneIndex(name));
		}

		public static void OpenURL (string url)
		{
			Host.Say("OpenURL " + url);
		}

		public static void Quit ()
		{
			Host.Say("Quit");
			PlayerPrefs.Save();
			Host.Quit = true;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		internal static HashSet<string> keys = new HashSet<string>(), lastKeys = new HashSet<string>();
		internal static bool mouse, lastMouse;
		public static Vector3 mousePosition;

		public static bool GetKey (string name)
		{
			return keys.Contains(name);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			string name = key.ToString().ToLower();
			return keys.Contains(name) && !lastKeys.Contains(name);
		}

		public static bool GetKeyUp (KeyCode key)
		{
			string name = key.ToString().ToLower();
			return !keys.Contains(name) && lastKeys.Contains(name);
		}

		public static bool GetMouseButton (int button)
		{
			return button == 0 && mouse;
		}
	}

	/// <summary>Kept in one plain text file, a key=value line each.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string path;

		internal static void Open (string file)
		{
			path = file;
			values.Clear();
			if (path != null && File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
					values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
		}

		public static int GetInt (string key, int defaultValue)
		{
			int v;
			return values.ContainsKey(key) && int.TryParse(values[key], out v) ? v : defaultValue;
		}

		public static int GetInt (string key)
		{
			return GetInt(key, 0);
		}

		public static void SetInt (string key, int value)
		{
			values[key] = value.ToString();
		}

		public static string GetString (string key)
		{
			return values.ContainsKey(key) ? values[key] : "";
		}

		public static void SetString (string key, string value)
		{
			values[key] = value;
		}

		public static void Save ()
		{
			if (path != null)
				File.WriteAllLines(path, values.Select(v => v.Key + "=" + v.Value));
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Host.Say(message == null ? "Null" : message.ToString());
		}

		/// <summary>An editor gizmo; nothing is drawn here.</summary>
		public static void DrawLine (Vector3 start, Vector3 end, Color color)
		{
		}
	}

	public static class Random
	{
		static System.Random random;

		internal static void Seed ()
		{
			random = new System.Random(1);
		}

		public static float Range (float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Resources
	{
		/// <summary>No art ships, so every path answers a blank texture named by it.</summary>
		public static Object Load (string path)
		{
			return new Texture2D { name = path };
		}
	}
}
