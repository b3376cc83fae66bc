/// <summary>
/// Bracket matching of the declaration converter: round, square, curly and angle brackets, with
/// string literals skipped. Positions are -1 when there is no match.
/// </summary>
internal static partial class Brackets
{
	/// <summary>The trimmed text between the bracket at openIndex and the one that closes it.</summary>
	public static string GetInnerText(string text, int openIndex)
	{
		return GetEnclosedText(text, openIndex).Trim();
	}
}
