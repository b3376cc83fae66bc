/// <summary>
/// The members of VBSyntaxConverter that its other parts call under their obfuscated
/// names and that no part holds.
/// </summary>
internal static partial class VBSyntaxConverter
{
	/// <summary>Marks a CStr call converted while its argument type is still open; _g1741 settles it.</summary>
	private const string Copyright_LorriVik_m0 = "DorbevoTemp.ConvertToString";

	/// <summary>The multiplication operator, which (like +, - and /) makes a char operand numeric.</summary>
	private const string _g1701 = "*";

	/// <summary>Writes a Visual Basic type name in its C# form.</summary>
	private static void _g1716(ref string typeName)
	{
		typeName = _g2102.Copyright_LorriVik_g2105(typeName);
	}

	/// <summary>
	/// Writes each "TypeOf x Is T" test as "TypeOf x == T" (and "TypeOf x IsNot T" as "TypeOf x !=
	/// T") with T's C# name, before Is and IsNot become comparisons (which would take a written
	/// "is" for Is): the declaration converter's TypeOf step (ConvertTypeOfAndGetType) reads that
	/// form and writes "x is T" and "!(x is T)".
	/// </summary>
	private static void _m16(ref string line)
	{
		int index = -1;
		while ((index = _g1454._g1491(line, "TypeOf ", index + 1, true, false)) > -1)
		{
			if (App._g21)
				return;
			string operand = _g1036._g1077(line, index + "TypeOf".Length, OperatorPrecedence.UnaryOps);
			if (operand.Length == 0)
				continue;
			int operandStart = line.IndexOf(operand, index + "TypeOf".Length, System.StringComparison.Ordinal);
			int operatorStart = operandStart + operand.Length;
			string rest = line.Substring(operatorStart);
			bool isNot = _g1454._g1466(rest.TrimStart(), "IsNot", false, false);
			if (!isNot && !_g1454._g1466(rest.TrimStart(), "Is", false, false))
				continue;
			int typeStart = operatorStart + (rest.Length - rest.TrimStart().Length) + (isNot ? 5 : 2);
			string typeName = Copyright_LorriVik_g645._g654(line.Substring(typeStart));
			int typeEnd = line.IndexOf(typeName, typeStart, System.StringComparison.Ordinal) + typeName.Length;
			if (typeEnd < typeStart + typeName.Length)
				continue;
			if (typeEnd < line.Length && line[typeEnd] == '(' && _g1454._g1466(line.Substring(typeEnd + 1).TrimStart(), "Of", false, false))
				typeEnd = _g229._g234(line, typeEnd, BracketType.Round) + 1;
			string test = "TypeOf " + operand + (isNot ? " != " : " == ") + _g2102.Copyright_LorriVik_g2105(line.Substring(typeStart, typeEnd - typeStart).Trim());
			_g1454._g1484(ref line, index, typeEnd - index, test);
		}
	}
}
