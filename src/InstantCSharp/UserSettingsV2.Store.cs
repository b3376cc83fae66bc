using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace InstantCSharp
{
	/// <summary>
	/// The settings file: where it lives, how it is read at first use and written after each
	/// change, and the names the other versions of the code use for reading and writing options
	/// (DorbevoSettings, TorbeLio, OptionsStore, OptionStore). Every name reads and writes the
	/// same SimpleSettings table.
	/// </summary>
	public static partial class UserSettingsV2
	{
		private const string SettingsFileName = "UserSettings";

		/// <summary>
		/// Loads the file from the program's folder under the user's application data the first
		/// time any setting is used.
		/// </summary>
		static UserSettingsV2()
		{
			Load(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), App.ProductName));
		}

		/// <summary>
		/// The folder that holds the settings file. Setting it reloads the settings from the file
		/// in the new folder, or starts empty when there is none yet.
		/// </summary>
		public static string SettingsFolder
		{
			get { return Path.GetDirectoryName(settingsFilePath); }
			set { Load(value); }
		}

		/// <summary>Reads the settings file again, dropping any value that was not saved.</summary>
		public static void Reload()
		{
			Load(SettingsFolder);
		}

		private static void Load(string folder)
		{
			settingsFilePath = Path.Combine(folder, SettingsFileName + SettingsFileExtension);
			settings = new SettingsData();
			if (!File.Exists(settingsFilePath))
				return;
			DorbevoUserLegacy stored;
			try
			{
				// Save writes a byte order mark, which the JSON reader does not accept; reading the
				// text first drops it.
				using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(File.ReadAllText(settingsFilePath))))
					stored = (DorbevoUserLegacy)new DataContractJsonSerializer(typeof(DorbevoUserLegacy)).ReadObject(stream);
			}
			catch (SerializationException)
			{
				// A damaged file is ignored, so every option reads its default and the next change
				// writes a new file.
				return;
			}
			if (stored.SimpleSettings != null)
				settings.SimpleSettings = stored.SimpleSettings;
			if (stored.SnippetColorCodings != null)
				settings.SnippetColorCodings = stored.SnippetColorCodings;
			if (stored.HistoryItems != null)
				foreach (KeyValuePair<string, List<KeyValuePair<string, string>>> category in stored.HistoryItems)
				{
					List<HistoryItem> items = new List<HistoryItem>();
					foreach (KeyValuePair<string, string> item in category.Value)
					{
						// The value is the date, a space and the time as FormatTime writes it.
						int timeStart = item.Value.LastIndexOf(' ');
						string[] time = item.Value.Substring(timeStart + 1).Split(':');
						items.Add(new HistoryItem(item.Key, int.Parse(time[0]), int.Parse(time[1]), int.Parse(time[2]), item.Value.Substring(0, Math.Max(timeStart, 0))));
					}
					settings.HistoryItems.Add(category.Key, items);
				}
			if (stored.ResolvedAssemblies != null)
				foreach (KeyValuePair<string, List<KeyValuePair<string, string>>> file in stored.ResolvedAssemblies)
				{
					List<AssemblyEntry> entries = new List<AssemblyEntry>();
					foreach (KeyValuePair<string, string> entry in file.Value)
						entries.Add(new AssemblyEntry(entry.Key, entry.Value));
					settings.AssemblyEntries.Add(file.Key, entries);
				}
		}

		/// <summary>
		/// The settings as the JSON text of the settings file: history items and assembly entries
		/// are written as name/value pairs, which the serializer can handle.
		/// </summary>
		private static string SerializedSettings
		{
			get
			{
				DorbevoUserLegacy stored = new DorbevoUserLegacy();
				stored.SimpleSettings = settings.SimpleSettings;
				stored.SnippetColorCodings = settings.SnippetColorCodings;
				foreach (KeyValuePair<string, List<HistoryItem>> category in settings.HistoryItems)
				{
					List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();
					foreach (HistoryItem item in category.Value)
						items.Add(new KeyValuePair<string, string>(item.FileName, item.Date + " " + FormatTime(item.Hour, item.Minute, item.Second)));
					stored.HistoryItems.Add(category.Key, items);
				}
				foreach (KeyValuePair<string, List<AssemblyEntry>> file in settings.AssemblyEntries)
				{
					List<KeyValuePair<string, string>> entries = new List<KeyValuePair<string, string>>();
					foreach (AssemblyEntry entry in file.Value)
						entries.Add(new KeyValuePair<string, string>(entry.Name, entry.Location));
					stored.ResolvedAssemblies.Add(file.Key, entries);
				}
				using (MemoryStream stream = new MemoryStream())
				{
					new DataContractJsonSerializer(typeof(DorbevoUserLegacy)).WriteObject(stream, stored);
					return Encoding.UTF8.GetString(stream.ToArray());
				}
			}
		}

		/// <summary>Hours, minutes and seconds as two digits each, e.g. "09:05:30".</summary>
		private static string FormatTime(int hour, int minute, int second)
		{
			return hour.ToString("00") + ":" + minute.ToString("00") + ":" + second.ToString("00");
		}

		/// <summary>
		/// Records where the assembly of the given name was found for a project or folder (or for
		/// "lastused"); an earlier entry of that name is replaced.
		/// </summary>
		public static void AddResolvedAssembly(string file, string name, string location)
		{
			if (!settings.AssemblyEntries.ContainsKey(file))
				settings.AssemblyEntries.Add(file, new List<AssemblyEntry>());
			settings.AssemblyEntries[file].RemoveAll(entry => entry.Name == name);
			settings.AssemblyEntries[file].Add(new AssemblyEntry(name, location));
			Save();
		}

		public static bool GetBool(string key, bool defaultValue)
		{
			// Stored as "true" or "false"; bool.Parse throws on any other text.
			return bool.Parse(GetString(key, defaultValue ? "true" : "false"));
		}

		public static void SetBool(string key, bool value)
		{
			SetString(key, value ? "true" : "false");
		}

		/// <summary>
		/// Reads an enum stored by the name of its value; values maps the stored names back, and
		/// a name it lacks reads as the default name's value.
		/// </summary>
		public static T GetEnum<T>(string key, string defaultName, Dictionary<string, T> values)
		{
			T value;
			if (values.TryGetValue(GetString(key, defaultName), out value))
				return value;
			return values[defaultName];
		}

		public static string GetOptionValue(string key, string defaultValue) => GetString(key, defaultValue);
		public static void SetOptionValue(string key, string value) => SetString(key, value);
		public static void RemoveOptionValue(string key) => RemoveSetting(key);
		public static string GetUserValue(string key, string defaultValue) => GetString(key, defaultValue);
		public static void SetUserValue(string key, string value) => SetString(key, value);
		public static void Remove(string key) => RemoveSetting(key);
		public static bool GetBoolean(string key, bool defaultValue) => GetBool(key, defaultValue);
		public static void SetBoolean(string key, bool value) => SetBool(key, value);
		public static int GetInteger(string key, int defaultValue) => GetInt(key, defaultValue);
		public static void SetInteger(string key, int value) => SetInt(key, value);
		public static bool GetBoolOption(string key, bool defaultValue) => GetBool(key, defaultValue);
		public static void PutBoolOption(string key, bool value) => SetBool(key, value);
		public static int GetIntOption(string key, int defaultValue) => GetInt(key, defaultValue);
		public static void PutIntOption(string key, int value) => SetInt(key, value);
		public static T GetEnumOption<T>(string key, string defaultName, Dictionary<string, T> values) => GetEnum(key, defaultName, values);
		public static void PutEnumOption<T>(string key, T value) => SetEnum(key, value);
	}
}
