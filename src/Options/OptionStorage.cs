using System.Collections.Generic;

namespace Options
{
	/// <summary>
	/// The settings store under the name APIMigrationOption's version uses; it reads and writes
	/// the same table as DorbevoSettings and TorbeLio.
	/// </summary>
	internal static class OptionStorage
	{
		public static object ReadOption(string name, bool defaultValue) => TorbeLio.GetBool(name, defaultValue);

		public static T ReadOption<T>(string name, string defaultName, Dictionary<string, T> values) => TorbeLio.GetEnum(name, defaultName, values);

		/// <summary>A bool is stored as "true" or "false", an enum value by its name.</summary>
		public static void WriteOption<T>(string name, T value)
		{
			if (value is bool)
				TorbeLio.SetBool(name, (bool)(object)value);
			else
				TorbeLio.SetEnum(name, value);
		}
	}
}
