// Stand-in for the Unity engine's services: Time, Input, Screen, Camera, LayerMask, Application,
// PlayerPrefs (kept in a file), Resources (registered prefabs, else files under Resources/) and Debug.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode
	{
		None,
		Escape,
		Space,
		Return,
		LeftArrow,
		RightArrow,
		UpArrow,
		DownArrow
	}

	public enum SystemLanguage
	{
		English,
		Russian,
		Ukrainian,
		Belarusian
	}

	/// <summary>
	/// Each frame lasts 0.02 s of game time, scaled by timeScale.
	/// </summary>
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
	}

	/// <summary>
	/// The host sets keys and the mouse for one frame; the pointer's screen point is its world point.
	/// </summary>
	public static class Input
	{
		private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		private static bool mouseDown;
		private static bool mouseUp;

		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetButtonDown(string button) { return button == "Fire1" && mouseDown; }

		public static void SetKey(KeyCode key, bool pressed) { (pressed ? down : up).Add(key); }
		public static void SetMouseButton(bool pressed) { if (pressed) mouseDown = true; else mouseUp = true; }

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			mouseDown = mouseUp = false;
		}
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
	}

	public static class LayerMask
	{
		private static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Rider", "Rider_Legs" };

		public static int NameToLayer(string layerName) { return Array.IndexOf(layers, layerName); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name)
		{
			EngineHost.pendingLevel = name;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("open url: " + url);
		}

		/// <summary>
		/// From the LANG environment variable: ru, uk and be, else English.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				return lang.StartsWith("ru") ? SystemLanguage.Russian : lang.StartsWith("uk") ? SystemLanguage.Ukrainian : lang.StartsWith("be") ? SystemLanguage.Belarusian : SystemLanguage.English;
			}
		}
	}

	/// <summary>
	/// Kept in the file named by the PLAYERPREFS environment variable, else PlayerPrefs.txt in the
	/// working folder, one "key TAB type TAB value" line a key, written on each change.
	/// </summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values;

		private static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

		private static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (File.Exists(FilePath))
						foreach (string[] line in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(l => l.Length == 3))
							values[line[0]] = line[1] == "i" ? int.Parse(line[2], CultureInfo.InvariantCulture) : line[1] == "f" ? float.Parse(line[2], CultureInfo.InvariantCulture) : (object)line[2];
				}
				return values;
			}
		}

		internal static void Reload()
		{
			values = null;
		}

		private static T Get<T>(string key, T defaultValue)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		private static void Set(string key, object value)
		{
			Values[key] = value;
			File.WriteAllLines(FilePath, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
		}

		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }

		public static void DeleteAll()
		{
			Values.Clear();
			File.Delete(FilePath);
		}
	}

	public static class Resources
	{
		private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		/// <summary>
		/// A prefab registered under the path, else the file Resources/PATH.* beside the build: an image
		/// is a Sprite, a sound an AudioClip, a .csv or .txt a TextAsset; null when there is none.
		/// </summary>
		public static Object Load(string path)
		{
			GameObject prefab;
			if (EngineHost.prefabs.TryGetValue(path, out prefab))
				return prefab;
			Object asset;
			if (loaded.TryGetValue(path, out asset))
				return asset;
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null)
				return null;
			switch (Path.GetExtension(file))
			{
			case ".csv":
			case ".txt":
				asset = new TextAsset { text = File.ReadAllText(file) };
				break;
			case ".wav":
			case ".ogg":
				asset = new AudioClip();
				break;
			default:
				asset = new Sprite();
				break;
			}
			asset.name = Path.GetFileName(path);
			loaded[path] = asset;
			return asset;
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path) as T;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}
}
