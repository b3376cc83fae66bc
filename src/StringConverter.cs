/// <summary>The string steps of the main pass: the Visual Basic Strings functions (over the library conversion) and the string literal forms.</summary>
internal static class StringConverter
{
	/// <summary>Space(n) as a string of n spaces.</summary>
	public static void ConvertStrings(ref string line)
	{
		VisualBasicLibraryConversion.ReplaceFunctionCall(ref line, "Space", "Strings", "new string(' ', ", "", ")");
	}

	/// <summary>The Strings functions that have a .NET string member (Trim, UCase, LCase, Len...) written as that member.</summary>
	public static void ConvertFunctions(ref string line, LineKind kind, bool isDeclaration)
	{
		if (line.IndexOf("Microsoft.VisualBasic.Strings.", System.StringComparison.Ordinal) == -1)
			return;
		VisualBasicLibraryConversion.ConvertToMemberAccess(ref line, "LTrim", "Strings", "TrimStart(' ')", PrimitiveType.String, "System.Convert.ToString");
		VisualBasicLibraryConversion.ConvertToMemberAccess(ref line, "RTrim", "Strings", "TrimEnd(' ')", PrimitiveType.String, "System.Convert.ToString");
		VisualBasicLibraryConversion.ConvertToMemberAccess(ref line, "Trim", "Strings", "Trim(' ')", PrimitiveType.String, "System.Convert.ToString");
		VisualBasicLibraryConversion.ConvertToMemberAccess(ref line, "UCase", "Strings", "ToUpper()", PrimitiveType.String, "System.Convert.ToString");
		VisualBasicLibraryConversion.ConvertToMemberAccess(ref line, "LCase", "Strings", "ToLower()", PrimitiveType.String, "System.Convert.ToString");
		VisualBasicLibraryConversion.ConvertToMemberAccess(ref line, "Len", "Strings", "Length", PrimitiveType.String, "");
	}

	/// <summary>
	/// A doubled quote inside a regular string literal becomes an escaped quote ("a ""b""" gives
	/// "a \"b\""), unless literals with quotes are written verbatim.
	/// </summary>
	public static void FinalizeStrings(ref string line)
	{
		if (Options.Conversion.UseVerbatimStrings || line.IndexOf("\"\"", System.StringComparison.Ordinal) == -1)
			return;
		int quote = -1;
		while ((quote = StringTools.IndexOfText(line, '"', quote + 1)) > -1)
		{
			int close = StringTools.IndexOfClosingQuote(line, quote);
			if (close == -1)
				return;
			bool verbatim = quote > 0 && line[quote - 1] == '@' || quote > 1 && line[quote - 1] == '$' && line[quote - 2] == '@';
			if (!verbatim)
			{
				string content = line.Substring(quote + 1, close - quote - 1);
				if (content.IndexOf("\"\"", System.StringComparison.Ordinal) > -1)
				{
					content = content.Replace("\"\"", "\\\"");
					line = line.Substring(0, quote + 1) + content + line.Substring(close);
					close = quote + content.Length + 1;
				}
			}
			quote = close;
		}
	}
}
