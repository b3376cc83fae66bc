/// <summary>The operators of the converted code, spaced as the formatting options ask.</summary>
internal static partial class OperatorConverter
{
	private static readonly string[] SpacedOperators = { "==", "!=", "&&", "||", "+=", "-=", "*=", "/=", "??" };

	/// <summary>
	/// The comparison, logical and compound assignment operators of the line get one space on each
	/// side; the negation operator stands right before its operand.
	/// </summary>
	public static void Convert(ref string line)
	{
		int not = -1;
		while ((not = StringTools.IndexOfText(line, "! ", not + 1, true, true)) > -1)
		{
			char next = StringTools.NextChar(line, not + 1);
			if (next == '(' || Identifiers.IsIdentifierChar(next))
				line = line.Substring(0, not + 1) + line.Substring(not + 1).TrimStart();
		}
		foreach (string op in SpacedOperators)
		{
			int index = -1;
			while ((index = StringTools.IndexOfText(line, op, index + 1, true, true)) > -1)
			{
				if (index == 0 || index + op.Length >= line.Length || line[index - 1] == op[0] || line[index + op.Length] == '=' || line[index - 1] == '!' || line[index - 1] == '<' || line[index - 1] == '>' || line[index - 1] == '=')
					continue;
				string before = line.Substring(0, index).TrimEnd();
				string after = line.Substring(index + op.Length).TrimStart();
				if (before.Length == 0 || after.Length == 0)
					continue;
				line = before + " " + op + " " + after;
				index = before.Length + 1;
			}
		}
	}
}
