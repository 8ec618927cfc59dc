// Stands in for the Unity engine's Application, PlayerPrefs, Resources/TextAsset and WWW, backed by the
// local disk: the save folder (persistentDataPath) and the build output's Resources/ folder.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		English = 10,
		Spanish = 34,
		Unknown = 42
	}

	/// <summary>The running player: paths (the host's save folder), language and quitting (OpenURL opens nothing).</summary>
	public static class Application
	{
		private static string saveFolder;

		/// <summary>The save folder; <c>save</c> under the current directory unless the host sets it.</summary>
		public static string persistentDataPath
		{
			get
			{
				if (saveFolder == null) SetPersistentDataPath(System.IO.Path.Combine(Directory.GetCurrentDirectory(), "save"));
				return saveFolder;
			}
		}

		/// <summary>Host/tests: where saves go (created if missing). PlayerPrefs are read again from there.</summary>
		public static void SetPersistentDataPath(string path)
		{
			saveFolder = System.IO.Path.GetFullPath(path);
			Directory.CreateDirectory(saveFolder);
			PlayerPrefs.Reload();
		}

		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

		public static string streamingAssetsPath { get { return System.IO.Path.Combine(dataPath, "StreamingAssets"); } }

		public static string temporaryCachePath
		{
			get
			{
				string path = System.IO.Path.Combine(persistentDataPath, "cache");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>The machine's language, as the engine reads it on a desktop: LANG's (es_ES.UTF-8: Spanish), else Unknown.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				switch ((Environment.GetEnvironmentVariable("LANG") ?? string.Empty).Split('_', '.', '@')[0])
				{
					case "en": return SystemLanguage.English;
					case "es": return SystemLanguage.Spanish;
					default: return SystemLanguage.Unknown;
				}
			}
		}

		public static string bundleIdentifier { get; set; } = "com.garlator.clicker";

		public static void OpenURL(string url) { }

		/// <summary>Sends OnApplicationQuit to the scripts and tells the host loop to stop.</summary>
		public static void Quit() { PlayerLoop.Quit(); }

		public static void CaptureScreenshot(string filename)
		{
		}
	}

	/// <summary>Key/value preferences kept in a file (prefs.txt) in the save folder.</summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> values;

		private static string FilePath { get { return System.IO.Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

		internal static void Reload() { values = null; }

		private static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(FilePath))
				{
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string s;
			int v;
			return Values.TryGetValue(key, out s) && int.TryParse(s, out v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }

		private static void Set(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		/// <summary>Writes the preferences file (every Set writes too, as a player that quits abruptly still keeps them).</summary>
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> p in Values)
			{
				lines.Add(Escape(p.Key) + "\t" + Escape(p.Value));
			}
			File.WriteAllLines(FilePath, lines);
		}

		private static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		private static string Unescape(string s)
		{
			System.Text.StringBuilder b = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					b.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else b.Append(s[i]);
			}
			return b.ToString();
		}
	}

	/// <summary>A text file loaded through Resources.</summary>
	public class TextAsset : Object
	{
		private readonly string content;

		public TextAsset(string text) { content = text ?? ""; }

		public string text { get { return content; } }

		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(content); } }

		public override string ToString() { return content; }
	}

	/// <summary>Loads <c>Resources/&lt;path&gt;.txt</c> from the build output as a TextAsset (null when absent).</summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			return Load(path, typeof(TextAsset));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (systemTypeInstance == typeof(Sprite)) return new Sprite { name = path };
			string file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (!File.Exists(file)) return null;
			TextAsset asset = new TextAsset(File.ReadAllText(file));
			asset.name = System.IO.Path.GetFileName(path);
			return asset;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
		}
	}

	/// <summary>Reads <c>file:</c> and <c>jar:file:</c> URLs from disk at once; anything else fails with <c>error</c> set.</summary>
	public class WWW : IDisposable
	{
		private readonly byte[] data;

		public WWW(string url)
		{
			try
			{
				string path = LocalPath(url);
				if (path == null) error = "Cannot connect to destination host";
				else if (!File.Exists(path)) error = "Cannot open file: " + path;
				else data = File.ReadAllBytes(path);
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		private static string LocalPath(string url)
		{
			string path;
			if (url.StartsWith("jar:file://", StringComparison.Ordinal)) path = url.Substring("jar:file://".Length);
			else if (url.StartsWith("file://", StringComparison.Ordinal)) path = url.Substring("file://".Length);
			else if (url.StartsWith("file:", StringComparison.Ordinal)) path = url.Substring("file:".Length);
			else return null;
			int inner = path.IndexOf("!/assets/", StringComparison.Ordinal);
			if (inner >= 0 && !File.Exists(path))
			{
				// An Android package path: look for the asset in the build output's StreamingAssets.
				path = System.IO.Path.Combine(Application.streamingAssetsPath, path.Substring(inner + "!/assets/".Length));
			}
			return path;
		}

		public bool isDone { get { return true; } }

		public float progress { get { return 1f; } }

		/// <summary>Null on success.</summary>
		public string error { get; private set; }

		public byte[] bytes { get { return data; } }

		public string text { get { return data == null ? "" : System.Text.Encoding.UTF8.GetString(data); } }

		public void Dispose()
		{
		}
	}
}
