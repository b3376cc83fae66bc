namespace Options
{
	/// <summary>
	/// The comment prefixes under the obfuscated version's names (note, warning, task); Settings
	/// keeps them.
	/// </summary>
	internal static class _g879
	{
		public static string _g894 { get { return global::Settings.NoteMessage; } set { global::Settings.NoteMessage = value; } }
		public static string ElvaLin_g896 { get { return global::Settings.WarningMessage; } set { global::Settings.WarningMessage = value; } }
		public static string _g898 { get { return global::Settings.ToDoMessage; } set { global::Settings.ToDoMessage = value; } }
	}
}
