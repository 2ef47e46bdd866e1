// Stand-in for the game engine (UnityEngine): time, application paths, PlayerPrefs in a text file,
// Resources from registered prefabs and the output's Resources/ folder, logging, input and sound.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Virtual seconds, advanced by Engine.Frame.</summary>
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

	public enum SystemLanguage { English, Japanese, Unknown }

	public static class Application
	{
		private static string persistent = Path.Combine(Path.GetTempPath(), "game-data");

		/// <summary>The stand-in reports a Linux player; tests may set another.</summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static int loadedLevel { get; internal set; }
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/'); } }
		public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
		public static string temporaryCachePath { get { return Path.Combine(persistentDataPath, "Cache"); } }

		/// <summary>Set by the host or a test; PlayerPrefs are read again from the new folder.</summary>
		public static string persistentDataPath
		{
			get { return persistent; }
			set
			{
				persistent = value;
				Directory.CreateDirectory(value);
				PlayerPrefs.Load();
			}
		}

		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadLevel(int index) { Engine.LoadLevel(index); }
	}

	/// <summary>
	/// Preferences kept in persistentDataPath/PlayerPrefs.txt, key=value a line, written on every change.
	/// </summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> values;

		private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		internal static void Load()
		{
			values = new Dictionary<string, string>();
			if (!File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				int i = line.IndexOf('=');
				if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
			}
		}

		private static Dictionary<string, string> Values
		{
			get { if (values == null) Load(); return values; }
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		public static void SetString(string key, string value) { Values[key] = value; Save(); }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Values.Select(kv => kv.Key + "=" + kv.Value));
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class AudioClip : Object
	{
	}

	public static class Resources
	{
		private static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		/// <summary>
		/// A registered prefab, else Resources/path.txt or .json as TextAsset, .wav as AudioClip, .png as Texture2D; null when missing.
		/// </summary>
		public static Object Load(string path)
		{
			if (Engine.prefabs.TryGetValue(path, out GameObject prefab)) return prefab;
			string file = Path.Combine(Root, path);
			foreach (string ext in new[] { ".txt", ".json" })
			{
				if (File.Exists(file + ext)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + ext) };
			}
			if (File.Exists(file + ".wav")) return new AudioClip { name = Path.GetFileName(path) };
			if (File.Exists(file + ".png"))
			{
				var tex = new Texture2D(0, 0) { name = Path.GetFileName(path) };
				tex.LoadImage(File.ReadAllBytes(file + ".png"));
				return tex;
			}
			return null;
		}

		/// <summary>
		/// For a ScriptableObject type, the object filled from the fields of Resources/path.json.
		/// </summary>
		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(Root, path + ".json");
			if (!File.Exists(file)) return new Object[0];
			var o = (Object)Activator.CreateInstance(systemTypeInstance);
			o.name = Path.GetFileName(path);
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
			{
				foreach (JsonProperty p in doc.RootElement.EnumerateObject())
				{
					FieldInfo f = systemTypeInstance.GetField(p.Name);
					if (f != null) f.SetValue(o, p.Value.Deserialize(f.FieldType));
				}
			}
			return new[] { o };
		}
	}

	public static class Debug
	{
		public static bool isDebugBuild = true;
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
	}

	public static class Input
	{
		/// <summary>The stand-in has no pointer: no button goes down.</summary>
		public static bool GetMouseButtonDown(int button) { return false; }
	}

	public static class GUILayout
	{
		/// <summary>True in the frame in which the driver presses the button with this text.</summary>
		public static bool Button(string text) { return Engine.pressedGui == text; }
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 960;
	}

	public class AudioSource : Behaviour
	{
		/// <summary>Prints which clip plays; the stand-in has no audio output.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Console.WriteLine("Sound: " + (clip == null ? "(none)" : clip.name));
		}
	}
}
