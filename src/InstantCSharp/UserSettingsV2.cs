/*
 * Keeps user settings in a static in-memory SettingsData: string key/value settings, per-category
 * file history, assembly entries and snippet color codings. Typed getters and setters convert
 * through the string dictionary, and each setter or removal writes the whole serialized state to
 * settingsFilePath through Save. History changes alter only memory and reach disk on the next
 * Save. The settings field must be assigned before any accessor runs, since each one dereferences
 * it. A legacy data-contract shape stores history and resolved assemblies as key/value pair lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace InstantCSharp
{
	public static partial class UserSettingsV2
	{
		/// <summary>
		/// The time is held as three separate integers, while the date is a preformatted string.
		/// </summary>
		class HistoryItem
		{
			public readonly string FileName;
			public readonly int Hour;
			public readonly int Minute;
			public readonly int Second;
			public readonly string Date;
			public HistoryItem(string fileName, int hour, int minute, int second, string date)
			{
				FileName = fileName;
				Hour = hour;
				Minute = minute;
				Second = second;
				Date = date;
			}
		}
		class AssemblyEntry
		{
			public readonly string Name;
			public readonly string Location;
			public AssemblyEntry(string name, string location)
			{
				Name = name;
				Location = location;
			}
		}
		class SettingsData
		{
			public Dictionary<string, string> SimpleSettings = new Dictionary<string, string>();
			public Dictionary<string, List<HistoryItem>> HistoryItems = new Dictionary<string, List<HistoryItem>>();
			public Dictionary<string, List<AssemblyEntry>> AssemblyEntries = new Dictionary<string, List<AssemblyEntry>>();
			public Dictionary<SnippetColorItem, string> SnippetColorCodings = new Dictionary<SnippetColorItem, string>();
		}
		private const string SettingsFileExtension = ".usr";
		private const string LastUsedKey = "lastused";
		/// <summary>
		/// Stays null until assigned; every getter and setter dereferences it directly.
		/// </summary>
		private static SettingsData settings = null;
		private static string settingsFilePath = null;
		public static void Save()
		{
			// Writes the full serialized state on each call, so every setter costs one whole-file
			// write.
			FileUtilities.WriteAllText(settingsFilePath, SerializedSettings, Encoding.UTF8);
		}
		public static string GetString(string key, string defaultValue)
		{
			string value;
			// A stored value wins even if it is empty; the default is returned only when the key
			// is absent.
			if (settings.SimpleSettings.TryGetValue(key, out value))
				return value;
			return defaultValue;
		}
		public static int GetInt(string key, int defaultValue)
		{
			// The default goes through its string form, and int.Parse throws FormatException on a
			// stored non-integer such as "abc".
			return int.Parse(GetString(key, defaultValue.ToString()));
		}
		public static long GetLong(string key, long defaultValue)
		{
			return long.Parse(GetString(key, defaultValue.ToString()));
		}
		public static float GetFloat(string key, float defaultValue)
		{
			// Both ToString and Convert.ToSingle use the current culture, so a value written as
			// "1,5" parses back as 1.5 only under a culture with a comma decimal separator.
			return Convert.ToSingle(GetString(key, defaultValue.ToString()));
		}
		public static T GetEnum<T>(string key, T defaultValue)
			where T : struct
		{
			// Enum.TryParse also accepts numeric text, so "5" gives (T)5 even if undefined; the
			// catch returns the default when T is not an enum, where TryParse throws.
			try
			{
				T result;
				if (Enum.TryParse(GetString(key, defaultValue.ToString()), out result))
					return result;
				else
					return defaultValue;
			}
			catch
			{
				return defaultValue;
			}
		}
		public static void SetString(string key, string value)
		{
			// Inserts or overwrites, then saves at once.
			if (settings.SimpleSettings.ContainsKey(key))
				settings.SimpleSettings[key] = value;
			else
				settings.SimpleSettings.Add(key, value);
			Save();
		}
		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}
		public static void SetLong(string key, long value)
		{
			SetString(key, value.ToString());
		}
		public static void SetFloat(string key, float value)
		{
			SetString(key, value.ToString());
		}
		public static void SetEnum<T>(string key, T value)
		{
			// Undefined values, such as an arbitrary cast integer, are silently dropped and
			// nothing is saved.
			if (Enum.IsDefined(typeof(T), value))
				SetString(key, value.ToString());
		}
		public static void RemoveSetting(string key)
		{
			if (settings.SimpleSettings.ContainsKey(key))
				settings.SimpleSettings.Remove(key);
			// Saves even when the key was not present.
			Save();
		}
		public static void AddHistoryItem(string category, string fileName, int hour, int minute, int second)
		{
			if (!settings.HistoryItems.ContainsKey(category))
			{
				settings.HistoryItems.Add(category, new List<HistoryItem>());
			}
			// Removes the earlier entry for the same file, so re-adding moves it to the end and
			// the list runs oldest to newest.
			for (int index = 0;
			index < settings.HistoryItems[category].Count; index++)
			{
				if (settings.HistoryItems[category][index].FileName == fileName)
				{
					settings.HistoryItems[category].RemoveAt(index);
					break;
				}
			}
			// The date comes from the clock in short-date form, while the time comes from the
			// caller's arguments.
			settings.HistoryItems[category].Add(new HistoryItem(fileName, hour, minute, second, DateTime.Now.ToShortDateString()));
		}
		public static void RemoveHistoryItems(string category)
		{
			if (settings.HistoryItems.ContainsKey(category))
				settings.HistoryItems.Remove(category);
		}
		public static void ClearHistory()
		{
			settings.HistoryItems.Clear();
		}
		/// <summary>
		/// Yields one row {category, fileName, date, time} per item, ordered by dictionary key
		/// enumeration, then list order.
		/// </summary>
		public static IReadOnlyList<string[]> AllHistoryItems =>
			(from settingsKey in settings.HistoryItems.Keys
			 from historyItem in settings.HistoryItems[settingsKey]
			 select new string[] { settingsKey, historyItem.FileName, historyItem.Date, FormatTime(historyItem.Hour, historyItem.Minute, historyItem.Second) })
			 .Cast<string[]>().ToList();
		// 'DataContractJsonSerializer' can't serialize tuples, so to support backwards compatibility this is needed.
		[DataContract]
		 class DorbevoUserLegacy
		{
			[DataMember]
			public Dictionary<string, string> SimpleSettings = new Dictionary<string, string>();
			[DataMember]
			public Dictionary<SnippetColorItem, string> SnippetColorCodings = new Dictionary<SnippetColorItem, string>();
			[DataMember]
			public Dictionary<string, List<KeyValuePair<string, string>>> HistoryItems = new Dictionary<string, List<KeyValuePair<string, string>>>();
			[DataMember]
			public Dictionary<string, List<string>> FilesToOmit = new Dictionary<string, List<string>>();
			[DataMember]
			public Dictionary<string, List<KeyValuePair<string, string>>> ResolvedAssemblies = new Dictionary<string, List<KeyValuePair<string, string>>>();
		}
		const string BypassUpgradeNotificationKey = "bypass_upgrade_notification";
	}
}
