namespace InstantCSharp
{
	/// <summary>
	/// The colour codings of the snippet panes, one per SnippetColorItem, kept in the settings
	/// file's SnippetColorCodings table; a category without an entry has its default colour.
	/// </summary>
	public static partial class UserSettingsV2
	{
		/// <summary>The stored coding of the category, or null when none is stored.</summary>
		public static string GetSnippetColorCoding(SnippetColorItem item)
		{
			string coding;
			if (settings.SnippetColorCodings.TryGetValue(item, out coding))
				return coding;
			return null;
		}

		public static void SetSnippetColorCoding(SnippetColorItem item, string coding)
		{
			settings.SnippetColorCodings[item] = coding;
			Save();
		}

		public static void RemoveSnippetColorCoding(SnippetColorItem item)
		{
			settings.SnippetColorCodings.Remove(item);
			Save();
		}
	}
}
