namespace Options
{
	/// <summary>
	/// The name-conflict renaming options of the miscellaneous options screen; Settings keeps
	/// them.
	/// </summary>
	internal static class Config
	{
		public static string ConflictRenamingTag { get { return global::Settings.RenamingToken; } set { global::Settings.RenamingToken = value; } }
		public static bool TagIsSuffix { get { return global::Settings.RenamingSuffix; } set { global::Settings.RenamingSuffix = value; } }

		/// <summary>
		/// A tag must be given and may hold only letters, digits and underscores, so a renamed name
		/// stays a valid identifier.
		/// </summary>
		public static bool ConflictRenamingTagValid(string tag)
		{
			if (tag.Length == 0)
				return false;
			foreach (char c in tag)
				if (!char.IsLetterOrDigit(c) && c != '_')
					return false;
			return true;
		}
	}
}
