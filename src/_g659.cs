using System;

/// <summary>
/// Plain text tests of the project conversion (the project file, web.config and XAML texts):
/// starts and ends with, searches and white-space removal, with no regard for string literals.
/// The exact-case ones are TextSearch's; the project file's element names are searched ignoring
/// case.
/// </summary>
internal static partial class _g659
{
	/// <summary>The text without any white space.</summary>
	public static string _g660(string text) => TextSearch.RemoveWhiteSpace(text);

	/// <summary>True when text starts with the character.</summary>
	public static bool Copyright_LorriVik_g661(string text, char value) => TextSearch.StartsWith(text, value);

	/// <summary>True when text ends with the character.</summary>
	public static bool _g662(string text, char value) => TextSearch.EndsWith(text, value);

	/// <summary>True when text starts with value (exact case).</summary>
	public static bool _g663(string text, string value) => TextSearch.StartsWith(text, value);

	/// <summary>True when text starts with value, ignoring case.</summary>
	public static bool _g664(string text, string value) => StringTools.BeginsWith(text, value);

	/// <summary>True when text ends with value (exact case).</summary>
	public static bool _g665(string text, string value) => TextSearch.EndsWith(text, value);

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

	/// <summary>The first match of value (exact case), or -1.</summary>
	public static int _g668(string text, string value) => TextSearch.IndexOf(text, value);

	/// <summary>The first match of value (exact case) at or after start, or -1.</summary>
	public static int _g668(string text, string value, int start) => TextSearch.IndexOf(text, value, start);
}
