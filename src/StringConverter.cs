/// <summary>The string steps of the main pass: the Visual Basic Strings functions (Group_A_String) and the string literal forms.</summary>
internal static class StringConverter
{
	/// <summary>The Visual Basic Strings functions of the line (Space, Trim, Len, Mid, Left, InStr, Split, Format...) as .NET string operations (Group_A_String).</summary>
	public static void ConvertStrings(ref string line)
	{
		Group_A_String.Convert(ref line);
	}

	/// <summary>Strings function calls the steps after ConvertStrings left on the line, converted the same way (Group_A_String).</summary>
	public static void ConvertFunctions(ref string line, LineKind kind, bool isDeclaration)
	{
		Group_A_String.Convert(ref line);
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
