using System;
using System.Text;

internal static partial class StringFunctions
{
	/// <summary>The line break of the converted code and of multi-line option texts.</summary>
	public const string NL = "\r\n";

	/// <summary>Splits text at each "\r\n", "\n" or "\r"; empty lines are kept.</summary>
	public static string[] SplitLines(string text)
	{
		return text.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None);
	}

	/// <summary>The text with every white-space character removed: "else if (" gives "elseif(".</summary>
	public static string CleanWhiteSpace(this string text)
	{
		StringBuilder result = new StringBuilder(text.Length);
		foreach (char c in text)
			if (!char.IsWhiteSpace(c))
				result.Append(c);
		return result.ToString();
	}
}
