using System;

/// <summary>
/// Plain text tests of the project conversion (the project file, web.config and XAML texts) that
/// ignore case: ends with and searches, with no regard for string literals.
/// </summary>
internal static partial class _g659
{
	/// <summary>True when text ends with value, ignoring case (a file name's extension, a type's last part).</summary>
	public static bool Copyright_LorriVik_g666(string text, string value)
	{
		return text.EndsWith(value, StringComparison.OrdinalIgnoreCase);
	}

	/// <summary>The first match of value, ignoring case, or -1.</summary>
	public static int _g667(string text, string value) => _g667(text, value, 0);

	/// <summary>The first match of value at or after start, ignoring case, or -1.</summary>
	public static int _g667(string text, string value, int start)
	{
		if (start < 0)
			start = 0;
		if (start > text.Length)
			return -1;
		return text.IndexOf(value, start, StringComparison.OrdinalIgnoreCase);
	}
}
