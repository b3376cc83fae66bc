using System;

internal static partial class TextHelper
{
	/// <summary>True when value occurs in text, compared ordinally (case and culture count).</summary>
	public static bool Contains(string text, string value)
	{
		return text.IndexOf(value, StringComparison.Ordinal) > -1;
	}
}
