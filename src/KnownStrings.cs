/// <summary>
/// Recognises converted C# expressions that can never be null strings, so no "?? string.Empty"
/// is added to them.
/// </summary>
internal static class KnownStrings
{
	/// <summary>
	/// True for string.Empty and for an expression that starts and ends with a string literal
	/// (plain, verbatim or interpolated): a literal, or a concatenation with a literal, is never
	/// null.
	/// </summary>
	public static bool IsKnownString(string expression)
	{
		string trimmed = expression.Trim();
		if (trimmed == "string.Empty" || trimmed == "String.Empty" || trimmed == "System.String.Empty")
			return true;
		return trimmed.Length > 1 && trimmed[trimmed.Length - 1] == '"' && (trimmed[0] == '"' || trimmed.StartsWith("@\"") || trimmed.StartsWith("$\""));
	}
}
