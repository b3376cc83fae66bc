using System;

/// <summary>Text helpers: the part the update check (LatestReleases) uses.</summary>
internal static partial class StringUtils
{
	/// <summary>The position of text in s, ignoring case; -1 when absent.</summary>
	public static int IndexOfText(string s, string text) => IndexOfText(s, text, 0);

	public static int IndexOfText(string s, string text, int start) => s.IndexOf(text, start, StringComparison.OrdinalIgnoreCase);

	/// <summary>True when s starts with text, ignoring case.</summary>
	public static bool StartsWithText(string s, string text) => s.StartsWith(text, StringComparison.OrdinalIgnoreCase);
}
