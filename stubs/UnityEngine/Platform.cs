// Stand-in for Unity's Application, PlayerPrefs, SystemInfo, Screen, Resources, inspector attributes and AndroidJavaObject.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

	public enum SystemLanguage { ChineseSimplified = 40, ChineseTraditional = 41, English = 10, Japanese = 22, Korean = 23, Unknown = 42 }

	public static class Application
	{
		// GAME_DATA_DIR, else a folder in the temp folder; made on first use
		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Path.GetTempPath(), "garlelor-fish-3");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		public static string temporaryCachePath
		{
			get { return Directory.CreateDirectory(Path.Combine(persistentDataPath, "cache")).FullName; }
		}

		// GAME_LANGUAGE (a SystemLanguage name; another name is Unknown), else Korean
		public static SystemLanguage systemLanguage
		{
			get
			{
				string name = Environment.GetEnvironmentVariable("GAME_LANGUAGE");
				SystemLanguage lang;
				return string.IsNullOrEmpty(name) ? SystemLanguage.Korean : Enum.TryParse(name, out lang) ? lang : SystemLanguage.Unknown;
			}
		}

		/// <summary>
		/// Always Android, where Unity reports the platform it runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string bundleIdentifier { get { return "com.garlelor.fish3"; } }

		// Done at the end of the frame
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		public static void Quit() { Engine.QuitRequested = true; }
		/// <summary>
		/// Only prints; no browser is opened.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }
	}

	// Kept in PlayerPrefs.json in persistentDataPath, written on every change
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> prefs;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs == null)
					prefs = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
				return prefs;
			}
		}

		// Each value is stored with its kind: "s:", "i:" or "f:"
		static void Set(string key, string value)
		{
			Prefs[key] = value;
			// Unlike Unity, which writes on quit or PlayerPrefs.Save, every set rewrites the file.
			File.WriteAllText(FilePath, JsonSerializer.Serialize(prefs));
		}

		static string Get(string key, string kind)
		{
			string v;
			return Prefs.TryGetValue(key, out v) && v.StartsWith(kind) ? v.Substring(2) : null;
		}

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void SetString(string key, string value) { Set(key, "s:" + value); }
		public static void SetInt(string key, int value) { Set(key, "i:" + value); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, "s:") ?? defaultValue; }

		public static int GetInt(string key, int defaultValue = 0)
		{
			string v = Get(key, "i:");
			return v != null ? int.Parse(v) : defaultValue;
		}
	}

	public static class SystemInfo
	{
		// GAME_DEVICE_ID, else one fixed id (one device)
		public static string deviceUniqueIdentifier
		{
			get { return Environment.GetEnvironmentVariable("GAME_DEVICE_ID") ?? "0f1e2d3c4b5a69788796a5b4c3d2e1f0"; }
		}
	}

	public static class Screen
	{
		public static int width { get { return 720; } }
		public static int height { get { return 1280; } }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		// Text files from Resources/ beside the program; other kinds are blank objects of the type
		public static Object Load(string path, Type systemTypeInstance)
		{
			string name = Path.GetFileName(path);
			if (systemTypeInstance == typeof(TextAsset))
			{
				string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
				string file = Directory.Exists(dir) ? Directory.GetFiles(dir, name + ".*").OrderBy(f => f).FirstOrDefault() : null;
				return file == null ? null : new TextAsset { name = name, text = File.ReadAllText(file) };
			}
			// Unity gives null for a path with no asset; this stub gives a blank object for any
			// type but TextAsset and GameObject.
			Object blank = systemTypeInstance == typeof(GameObject) ? null : (Object)Activator.CreateInstance(systemTypeInstance);
			if (blank != null) blank.name = name;
			return blank;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	// The device: each call is printed and answers the default of its type; the ad library's status (getInitLibrary) is 1, ready,
	// after StartingPolls polls (none unless a test sets it) that answer 0, still starting, since startLibrary
	public class AndroidJavaObject
	{
		public static int StartingPolls;
		string className;
		int polls;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			Console.WriteLine("[Android] new " + className + "(" + string.Join(", ", args) + ")");
		}

		public void Call(string methodName, params object[] args)
		{
			Console.WriteLine("[Android] " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
			if (methodName == "startLibrary") polls = 0;
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			if (methodName == "getInitLibrary") return (T)(object)(polls++ < StartingPolls ? 0 : 1);
			return default(T);
		}
	}
}
