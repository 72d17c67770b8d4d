// Stand-in for the Unity engine (UnityEngine): time, logging, application, screen, PlayerPrefs kept in a
// file, Resources, and input as the host feeds it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1f;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale { get { return scale; } set { scale = Math.Max(0f, value); } }
		/// <summary>
		/// realtimeSinceStartup grows only by the unscaled steps the host passes in, not by
		/// wall-clock time as in Unity, so it stands still between frames.
		/// </summary>
		internal static void Advance(float step) { deltaTime = step * scale; time += deltaTime; realtimeSinceStartup += step; }
		internal static void Reset() { scale = 1f; deltaTime = 0f; time = 0f; realtimeSinceStartup = 0f; }
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug
	{
		public static void Log(object message) { Write(message, LogType.Log); }
		public static void LogWarning(object message) { Write(message, LogType.Warning); }
		public static void LogError(object message) { Write(message, LogType.Error); }
		internal static void LogException(Exception e) { Write(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace, LogType.Exception); }

		static void Write(object message, LogType type)
		{
			string text = message == null ? "Null" : message.ToString();
			EngineHost.Output(type == LogType.Log ? text : "[" + type.ToString().ToLowerInvariant() + "] " + text);
			if (type == LogType.Exception || type == LogType.Error) EngineHost.errors.Add(text);
			// Callbacks always get an empty stack trace here, where Unity passes the captured
			// trace; the message goes to them without the [type] prefix that the host output gets.
			foreach (Application.LogCallback callback in Application.logCallbacks.ToList()) callback(text, "", type);
		}
	}

	public enum SystemLanguage { English, Spanish }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		internal static readonly List<LogCallback> logCallbacks = new List<LogCallback>();
		public static string loadedLevelName { get; internal set; } = "";
		public static string persistentDataPath { get; internal set; } = ".";
		public static SystemLanguage systemLanguage { get; internal set; } = SystemLanguage.English;
		internal static bool quitRequested;

		/// <summary>The scene is loaded at the end of the current frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void RegisterLogCallback(LogCallback handler) { if (handler != null) logCallbacks.Add(handler); }
		/// <summary>Web-player only: nothing runs it here, the host is shown the script.</summary>
		public static void ExternalEval(string script) { EngineHost.Output("[eval] " + script); }
		public static void Quit() { quitRequested = true; EngineHost.Output("[application] quit"); }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>Kept in one file under Application.persistentDataPath, written on every change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
					}
				return values;
			}
		}
		internal static void Reload() { values = null; }

		public static void SetInt(string key, int value) { Values[key] = "i" + value; Save(); }
		public static void SetString(string key, string value) { Values[key] = "s" + value; Save(); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			return Values.TryGetValue(key, out string v) && v.StartsWith("i") ? int.Parse(v.Substring(1)) : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			return Values.TryGetValue(key, out string v) && v.StartsWith("s") ? v.Substring(1) : defaultValue;
		}
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Values.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
		public TextAsset(string text) { this.text = text; }
		TextAsset() { }
	}

	/// <summary>What the host registered by name, and text files from the Resources folder beside the program.</summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			if (assets.TryGetValue(path, out Object found)) return found;
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			// Any file matching the name is read as text into a TextAsset whatever its extension,
			// where Unity loads the asset type the file holds.
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			TextAsset asset = new TextAsset(File.ReadAllText(file)) { name = path };
			assets[path] = asset;
			return asset;
		}
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
	}

	public enum KeyCode { None, DownArrow, E, Escape, Keypad2, Keypad4, Keypad5, Keypad6, Keypad8, LeftArrow, Q, R, RightArrow, Space, T, UpArrow, W }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase { get; internal set; }
		public Vector2 position { get; internal set; }
	}

	/// <summary>The host queues pointer moves and keys; each frame takes one pointer step, as mouse and as one touch.</summary>
	public static class Input
	{
		internal struct PointerStep { public Vector2 position; public int button; }
		internal static readonly Queue<PointerStep> pointerSteps = new Queue<PointerStep>();
		internal static readonly Queue<KeyCode> keyQueue = new Queue<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static bool held, down, up;
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static Touch[] currentTouches = new Touch[0];

		public static Vector3 mousePosition { get; private set; }
		public static Touch[] touches { get { return (Touch[])currentTouches.Clone(); } }
		public static Touch GetTouch(int index) { return currentTouches[index]; }
		/// <summary>
		/// Only button 0 can read as held, pressed or released; any other index gives false, unlike
		/// Unity, which reports the right and middle buttons too.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }

		/// <summary>button: 1 press, 0 move while held, -1 release.</summary>
		internal static void BeginFrame()
		{
			down = up = false;
			keysDown.Clear();
			while (keyQueue.Count > 0) keysDown.Add(keyQueue.Dequeue());
			if (pointerSteps.Count == 0)
			{
				currentTouches = held ? new[] { new Touch { phase = TouchPhase.Stationary, position = mousePosition } } : new Touch[0];
				return;
			}
			PointerStep step = pointerSteps.Dequeue();
			mousePosition = step.position;
			TouchPhase phase = TouchPhase.Moved;
			if (step.button == 1) { down = held = true; phase = TouchPhase.Began; }
			else if (step.button == -1) { up = true; held = false; phase = TouchPhase.Ended; }
			currentTouches = new[] { new Touch { phase = phase, position = step.position } };
		}

		internal static void Reset() { pointerSteps.Clear(); keyQueue.Clear(); axes.Clear(); held = down = up = false; keysDown.Clear(); currentTouches = new Touch[0]; mousePosition = Vector3.zero; }
	}
}
