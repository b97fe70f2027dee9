// Stand-in for Unity's runtime services (UnityEngine), written for this project: Time, Application,
// Input, Screen, PlayerPrefs, Debug, Random, Resources and the attributes the scripts carry, with only
// the members the game's scripts use. The host feeds input and reads output through StandIn (Host.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		public static int frameCount;
	}

	public enum SystemLanguage { English, Spanish }

	public static class Application
	{
		public static string loadedLevelName = "";
		public static bool quitRequested;

		public static void LoadLevel(string name) { Loop.pendingLevel = name; }
		public static void Quit()
		{
			if (!quitRequested) StandIn.Print("[quit]");
			quitRequested = true;
		}
		public static SystemLanguage systemLanguage
		{
			// Read from the LANG environment variable: a value starting with "es" gives Spanish
			// and anything else English, where Unity asks the device for its language.
			get { return (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("es") ? SystemLanguage.Spanish : SystemLanguage.English; }
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public enum KeyCode { None, Space, Escape, Home, Menu, Mouse0, Mouse1 }

	public static class Input
	{
		internal static Touch[] nextTouches = new Touch[0];
		internal static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		internal static bool nextMouseDown;
		static HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();
		static bool mouseDown;

		public static Touch[] touches { get; private set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		/// <summary>
		/// Only button 0 is ever reported down; Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !lastKeys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !keys.Contains(key) && lastKeys.Contains(key); }
		// No axis is set up on a phone: the keyboard axes serve the editor only.
		public static float GetAxis(string axis) { return 0f; }

		internal static void BeginFrame()
		{
			touches = nextTouches;
			lastKeys = keys;
			keys = new HashSet<KeyCode>(nextKeys);
			mouseDown = nextMouseDown;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		internal static void Open(string path)
		{
			values.Clear();
			file = path;
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length < 3) continue;
				string v = string.Join("\t", p.Skip(2));
				values[p[1]] = p[0] == "int" ? int.Parse(v) : p[0] == "float" ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : (object)v.Replace("\\n", "\n");
			}
		}

		static void Set(string key, object value)
		{
			values[key] = value;
			if (file == null) return;
			File.WriteAllLines(file, values.Select(kv =>
				(kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + "\t" + kv.Key + "\t" +
				(kv.Value is float f ? f.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString().Replace("\n", "\\n"))));
		}

		static T Get<T>(string key, T defaultValue) { return values.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
	}

	public static class Debug
	{
		public static void Log(object message) { StandIn.Print("[log] " + message); }
		public static void Log(object message, Object context) { Log(message); }
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random();
		/// <summary>
		/// NextDouble never returns 1, so max itself is never drawn, while Unity's float Range can
		/// return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		public static Object Load(string path) { return prefabs.TryGetValue(path, out Object o) ? o : null; }
		public static Object Load(string path, Type type) { Object o = Load(path); return type.IsInstanceOfType(o) ? o : null; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.Serialization
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class FormerlySerializedAsAttribute : Attribute
	{
		public FormerlySerializedAsAttribute(string oldName) { }
	}
}
