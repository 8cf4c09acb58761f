// Stand-in for Unity's PlayerPrefs (saved to a file under persistentDataPath), Application, Debug and Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
					{
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int tab = line.IndexOf('\t');
							values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			// Every value is kept as text, so GetInt also reads a key set by SetString when the
			// text parses, where Unity keeps the type and gives the default.
			return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return Values.TryGetValue(key, out string v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Values.TryGetValue(key, out string v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		public static void SetFloat(string key, float value)
		{
			Values[key] = value.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Values.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
		}

		internal static void Reload()
		{
			values = null;
		}

		internal static void DeleteFile()
		{
			if (File.Exists(FilePath))
			{
				File.Delete(FilePath);
			}
		}
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; } = -1;
		public static int loadedLevel { get; internal set; }

		public static string dataPath
		{
			get { return Path.Combine(Path.GetTempPath(), "GameStandIn", "Data"); }
		}

		public static string persistentDataPath
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "GameStandIn"); }
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			string text = message == null ? "Null" : message.ToString();
			Engine.Logs.Add(text);
			Console.WriteLine(text);
		}
	}

	public static class Resources
	{
		/// <summary>
		/// The prefab the host registered under this path, else a blank placeholder for the missing art.
		/// </summary>
		public static Object Load(string path)
		{
			if (!Engine.prefabs.TryGetValue(path, out GameObject prefab))
			{
				// Unity gives null for a path with no asset.
				prefab = Engine.Prefab(path);
			}
			return prefab;
		}
	}
}
