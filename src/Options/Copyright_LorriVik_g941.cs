namespace Options
{
	/// <summary>
	/// The general options under the numbered names of the obfuscated version (OptionsForm.cs),
	/// in the key order of Options/OptionSettings.cs; Settings keeps them, the header and .cpp
	/// additions are stored under that file's keys.
	/// </summary>
	internal static class Copyright_LorriVik_g941
	{
		public static string _g950 { get { return global::Settings.InsertAtTopOfFiles; } set { global::Settings.InsertAtTopOfFiles = value; } }
		public static string _g962 { get { return global::Settings.OmitFromConversionTag; } set { global::Settings.OmitFromConversionTag = value; } }
		public static string _g964 { get { return global::Settings.CopyUnconverted; } set { global::Settings.CopyUnconverted = value; } }
		public static int Copyright_LorriVik_g966 { get { return global::Settings.TabSize; } set { global::Settings.TabSize = value; } }

		public static string Copyright_LorriVik_g946
		{
			get { return DorbevoSettings.GetOptionValue("add_to_top_of_header_files", ""); }
			set { DorbevoSettings.SetOptionValue("add_to_top_of_header_files", value); }
		}

		public static string _g948
		{
			get { return DorbevoSettings.GetOptionValue("add_to_top_of_.cpp_files", ""); }
			set { DorbevoSettings.SetOptionValue("add_to_top_of_.cpp_files", value); }
		}
	}
}
