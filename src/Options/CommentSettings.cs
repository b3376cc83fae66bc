namespace Options
{
	/// <summary>
	/// The prefixes of the comments added to converted code; Settings keeps them.
	/// </summary>
	internal static class CommentSettings
	{
		public static string NotePrefix { get { return global::Settings.NoteMessage; } set { global::Settings.NoteMessage = value; } }
	}
}
