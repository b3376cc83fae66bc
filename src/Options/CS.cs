namespace Options
{
	/// <summary>
	/// The stored C# file options that ConversionSettings (ConversionSettings.cs) reads while the
	/// program loads, before there is a current file.
	/// </summary>
	internal static class CS
	{
		private const string LangCSKey = "lang_cs";
		private const string UseNamespaceKey = "use_namespace";

		public static bool LangCS => TorbeLio.GetBoolean(LangCSKey, false);
		public static bool UseNamespace => TorbeLio.GetBoolean(UseNamespaceKey, false);
	}
}
