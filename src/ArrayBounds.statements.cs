/// <summary>The bounds of the arrays a ReDim or Dim statement sizes, as C# lengths.</summary>
internal static partial class ArrayBounds
{
	/// <summary>
	/// Visual Basic upper bounds ("4", "n - 1", "0 To 9") as C# lengths: a literal gets one more,
	/// "x - 1" gives "x", anything else "x + 1".
	/// </summary>
	public static string ToLengths(string[] bounds)
	{
		string[] lengths = new string[bounds.Length];
		for (int i = 0; i < bounds.Length; i++)
		{
			string bound = bounds[i].Trim();
			int to = StringAndCharUtilities.IndexOfKeyword(bound, "To", 0, false, false);
			if (to > -1)
				bound = bound.Substring(to + 2).Trim();
			int value;
			if (int.TryParse(bound, out value))
				lengths[i] = (value + 1).ToString();
			else if (bound.EndsWith("- 1"))
				lengths[i] = bound.Substring(0, bound.Length - 3).TrimEnd();
			else
				lengths[i] = bound + " + 1";
		}
		return string.Join(", ", lengths);
	}

	/// <summary>
	/// Takes the bounds that follow the arrayName the ReDim line sets off it (the first: the bounds
	/// may name the array too, as in "ReDim a(UBound(a) + 1)"): bounds receives them as C#
	/// lengths in square brackets ("(4, n)" gives "[5, n + 1]"), or "" when the name has none.
	/// </summary>
	public static void Extract(ref string line, out string bounds, string arrayName)
	{
		bounds = "";
		int name = StringAndCharUtilities.FindNonComment(line, arrayName, 0, false, false);
		if (name == -1)
			return;
		int open = name + arrayName.Length;
		while (open < line.Length && line[open] == ' ')
			open++;
		if (open >= line.Length || line[open] != '(' && line[open] != '[')
			return;
		int close = Brackets.FindClosing(line, open);
		if (close == -1)
			return;
		bounds = "[" + ToLengths(StringAndCharUtilities.Split(line.Substring(open + 1, close - open - 1), ',', false)) + "]";
		line = line.Substring(0, name + arrayName.Length) + line.Substring(close + 1);
	}

	/// <summary>The rank specifier of C# bounds ("[5, 3]" gives "[,]").</summary>
	public static string GetRankSpecifier(string bounds)
	{
		return Expressions.ConvertArrayRank(bounds);
	}
}
