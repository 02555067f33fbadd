// Stand-in for the Unity engine (UnityEngine): Time, PlayerPrefs, Application, Resources, Screen, Input,
// SystemInfo, Handheld, Debug, GUI and their enums.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Gives scripts the frame clock that Engine advances and the key presses the host queues,
	/// which Input exposes for one frame. It also holds PlayerPrefs, which can persist to a
	/// tab-separated file, a level load that Engine performs at the end of the frame, and logging
	/// that goes through Engine.
	/// </summary>
	public static class Time
	{
		internal static double now;
		internal static int frames;

		// One frame is always 0.02 s of game time (times timeScale).
		public static float time { get { return (float)now; } }
		/// <summary>
		/// A fixed step; Unity measures the real time of each frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		/// <summary>
		/// Fixed and read-only here; in Unity this value can be set.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get { return frames; } }
	}

	// Kept in memory; after Open(path) they are read from and saved to that file (lines: type, key, value).
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
		// For the host: the stored keys, sorted.
		public static IEnumerable<string> Keys { get { List<string> k = new List<string>(values.Keys); k.Sort(System.StringComparer.Ordinal); return k; } }

		public static void Open(string path)
		{
			file = path;
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t', 3);
				if (p[0] == "int") values[p[1]] = int.Parse(p[2], CultureInfo.InvariantCulture);
				else if (p[0] == "float") values[p[1]] = float.Parse(p[2], CultureInfo.InvariantCulture);
				else values[p[1]] = p[2];
			}
		}

		public static void Save()
		{
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values)
			{
				string type = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
				lines.Add(type + "\t" + kv.Key + "\t" + System.Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(file, lines);
		}

		internal static void Clear() { values.Clear(); file = null; }
	}

	public static class Application
	{
		internal static string pending;

		public static string loadedLevelName { get; internal set; } = "";
		public static bool isLoadingLevel { get { return pending != null; } }
		// Set by Quit(): the host decides what to do.
		public static bool quitRequested { get; internal set; }

		// The level is built at the end of the current frame.
		public static void LoadLevel(string name)
		{
			if (!Engine.scenes.ContainsKey(name))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			pending = name;
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			quitRequested = true;
		}
	}

	public static class Resources
	{
		// A prefab the host registered (built once, outside the scene), or null.
		public static Object Load(string path) { return Engine.LoadPrefab(path); }
	}

	public static class Screen
	{
		/// <summary>
		/// Always 1280 by 720; Unity reports the actual screen or window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum KeyCode { None = 0, Return = 13, Escape = 27, Space = 32 }

	// Set by the host.
	public static class Input
	{
		static readonly HashSet<KeyCode> next = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

		public static Vector3 acceleration { get; set; }
		public static Gyroscope gyro { get; } = new Gyroscope();
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		// GetKeyDown(key) is true during the next frame only.
		public static void PressKey(KeyCode key) { next.Add(key); }

		internal static void BeginFrame() { down.Clear(); down.UnionWith(next); next.Clear(); }
		internal static void EndFrame() { down.Clear(); }
		internal static void Reset()
		{
			next.Clear();
			down.Clear();
			acceleration = Vector3.zero;
			gyro.enabled = false;
			gyro.gravity = Vector3.zero;
			gyro.attitude = Quaternion.identity;
		}
	}

	public class Gyroscope
	{
		public bool enabled { get; set; }
		public Vector3 gravity { get; set; }
		public Quaternion attitude { get; set; } = Quaternion.identity;
	}

	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	public static class SystemInfo
	{
		public static bool supportsGyroscope { get; set; }
		public static DeviceType deviceType { get; set; } = DeviceType.Desktop;
	}

	public static class Handheld
	{
		/// <summary>
		/// Only logs a line; Unity vibrates the device.
		/// </summary>
		public static void Vibrate() { Debug.Log("Vibrate"); }
	}

	// Each message is a line on standard output and in Engine.Logged.
	public static class Debug
	{
		public static void Log(object message) { Engine.Write(message); }
		public static void LogWarning(object message) { Engine.Write(message); }
		public static void LogError(object message) { Engine.Write(message); }
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	// Nothing is drawn.
	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { }
	}
}
