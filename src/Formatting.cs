/// <summary>Layout of the converted code: the indent unit and the spacing rules of the cleanup pass.</summary>
internal static partial class Formatting
{
	/// <summary>One level of indentation; tabs in the source become this text.</summary>
	public static string Indent = "    ";

	/// <summary>
	/// Makes the spacing of a code line uniform: runs of white space after the indentation become
	/// one space, and a colon followed by white space gets a space before it too (so statement
	/// separators read " : "), unless it ends a label at the start of the line. Literals and
	/// comments are left as they are.
	/// </summary>
	public static void NormalizeSpacing(ref string line)
	{
		int position = -1;
		while ((position = StringAndCharUtilities.FindNonComment(line, ':', position + 1)) > -1)
		{
			string before = line.Substring(0, position).Trim();
			bool isLabel = Identifiers.IsValidIdentifier(before) || Numbers.IsLineNumber(before);
			if (position > 0 && position + 1 < line.Length && char.IsWhiteSpace(line[position + 1]) && !char.IsWhiteSpace(line[position - 1]) && !isLabel)
			{
				line = line.Insert(position, " ");
				position++;
			}
		}
		StringAndCharUtilities.CollapseWhiteSpace(ref line);
		// A name and the parenthesis of its arguments are written together ("IIf (a, b, c)" gives
		// "IIf(a, b, c)"), as Visual Basic lays them out; a keyword keeps its space ("If (a)"),
		// unless it is a conversion or operator function written like a call or a type with
		// array bounds ("New Integer(2)").
		position = -1;
		while ((position = StringAndCharUtilities.FindNonComment(line, '(', position + 1)) > -1)
		{
			if (position < 2 || line[position - 1] != ' ' || !Identifiers.IsIdentifierChar(line[position - 2]))
				continue;
			string name = Identifiers.GetTrailingIdentifier(line.Substring(0, position - 1));
			if (name.Length > 0 && (!Commands.IsReservedWord(name) || CallLikeKeywords.Contains(name)))
			{
				line = line.Remove(position - 1, 1);
				position--;
			}
		}
	}

	private static readonly System.Collections.Generic.HashSet<string> CallLikeKeywords = new System.Collections.Generic.HashSet<string>(System.StringComparer.OrdinalIgnoreCase)
	{
		"CBool", "CByte", "CChar", "CDate", "CDbl", "CDec", "CInt", "CLng", "CObj", "CSByte", "CShort", "CSng", "CStr", "CType",
		"CUInt", "CULng", "CUShort", "DirectCast", "TryCast", "GetType", "GetXMLNamespace", "NameOf", "Boolean", "Byte", "Char",
		"Date", "Decimal", "Double", "Integer", "Long", "Object", "SByte", "Short", "Single", "String", "UInteger", "ULong", "UShort"
	};
}
