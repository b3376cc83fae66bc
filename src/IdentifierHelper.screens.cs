/// <summary>Identifier helpers: the part the keyword tables use.</summary>
internal static partial class IdentifierHelper
{
	/// <summary>True for a character that can stand in an identifier: letter, digit or underscore.</summary>
	public static bool IsIdentifierChar(char c) => char.IsLetterOrDigit(c) || c == '_';

	/// <summary>The identifier that starts at index (it runs while IsIdentifierChar holds).</summary>
	public static string GetIdentifierAt(string line, int index)
	{
		int end = index;
		while (end < line.Length && IsIdentifierChar(line[end]))
			end++;
		return line.Substring(index, end - index);
	}
}
