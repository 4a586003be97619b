// Stand-in for the Unity engine: PlayerPrefs, kept in <persistentDataPath>/PlayerPrefs.txt, one "type<TAB>key<TAB>value" a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static SortedDictionary<string, object> entries;

		/// <summary>
		/// Entries and Reset are not in Unity's PlayerPrefs; Reset makes the next read reload the
		/// file.
		/// </summary>
		public static IReadOnlyDictionary<string, object> Entries
		{
			get { return Loaded(); }
		}

		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return Loaded().TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object value;
			return Loaded().TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			object value;
			return Loaded().TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value);
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value);
		}

		public static void SetString(string key, string value)
		{
			Set(key, value);
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, object> entry in Loaded())
			{
				string type = entry.Value is int ? "int" : entry.Value is float ? "float" : "string";
				string value = entry.Value is float ? ((float)entry.Value).ToString("R", CultureInfo.InvariantCulture) : entry.Value.ToString();
				lines.Add(type + "\t" + Uri.EscapeDataString(entry.Key) + "\t" + Uri.EscapeDataString(value));
			}
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath(), lines);
		}

		static void Set(string key, object value)
		{
			Loaded()[key] = value;
			// Each Set writes the whole file at once in this stub, unlike Unity, which writes on
			// Save or when the application quits.
			Save();
		}

		static SortedDictionary<string, object> Loaded()
		{
			if(entries == null)
			{
				entries = new SortedDictionary<string, object>(StringComparer.Ordinal);
				if(File.Exists(FilePath()))
				{
					foreach(string line in File.ReadAllLines(FilePath()))
					{
						string[] parts = line.Split('\t');
						string value = Uri.UnescapeDataString(parts[2]);
						entries[Uri.UnescapeDataString(parts[1])] = parts[0] == "int" ? int.Parse(value, CultureInfo.InvariantCulture) : parts[0] == "float" ? float.Parse(value, CultureInfo.InvariantCulture) : (object)value;
					}
				}
			}
			return entries;
		}

		static string FilePath()
		{
			return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
		}

		internal static void Reset()
		{
			entries = null;
		}
	}
}
