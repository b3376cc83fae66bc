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
	}
}
