using System.Collections.Generic;

/// <summary>
/// Type argument lists: "&lt;A, B&gt;" (C#) and "(Of A, B)" (Visual Basic) written in either form,
/// counted and split into their arguments.
/// </summary>
internal static partial class _g596
{
	/// <summary>The inside of a type argument list, without its brackets and the Of keyword.</summary>
	private static string Inner(string typeArguments)
	{
		string text = typeArguments.Trim();
		if (text.Length >= 2 && text[0] == '<' && text[text.Length - 1] == '>')
			return text.Substring(1, text.Length - 2).Trim();
		if (text.Length >= 2 && text[0] == '(' && text[text.Length - 1] == ')')
		{
			string inner = text.Substring(1, text.Length - 2).Trim();
			if (_g1454._g1466(inner, "Of", false, false))
				inner = inner.Substring(2).Trim();
			return inner;
		}
		return text;
	}

	/// <summary>The type arguments, each one on its own.</summary>
	public static List<string> Copyright_LorriVik_g620(string typeArguments)
	{
		List<string> arguments = new List<string>();
		string inner = Inner(typeArguments);
		if (inner.Length == 0)
			return arguments;
		int depth = 0;
		int start = 0;
		for (int i = 0; i < inner.Length; i++)
		{
			char c = inner[i];
			if (c == '<' || c == '(' || c == '[')
				depth++;
			else if (c == '>' || c == ')' || c == ']')
				depth--;
			else if (c == ',' && depth == 0)
			{
				arguments.Add(inner.Substring(start, i - start).Trim());
				start = i + 1;
			}
		}
		arguments.Add(inner.Substring(start).Trim());
		return arguments;
	}
	public static List<string> Copyright_LorriVik_g605(string typeArguments) => Copyright_LorriVik_g620(typeArguments);

	/// <summary>The number of type arguments (0 for an empty list).</summary>
	public static int _g606(string typeArguments)
	{
		return Copyright_LorriVik_g620(typeArguments).Count;
	}

	/// <summary>The type argument at index, or "".</summary>
	public static string _g603(string typeArguments, int index)
	{
		List<string> arguments = Copyright_LorriVik_g620(typeArguments);
		return index >= 0 && index < arguments.Count ? arguments[index] : "";
	}

	/// <summary>The first (or only) type argument.</summary>
	public static string _g613(string typeArguments)
	{
		return _g603(typeArguments, 0);
	}

	/// <summary>The list written in the Visual Basic form "(Of A, B)", or "" when empty.</summary>
	public static string _g611(string typeArguments)
	{
		List<string> arguments = Copyright_LorriVik_g620(typeArguments);
		if (arguments.Count == 0)
			return "";
		for (int i = 0; i < arguments.Count; i++)
		{
			if (arguments[i].IndexOf('<') > -1)
			{
				string name = arguments[i].Substring(0, arguments[i].IndexOf('<'));
				arguments[i] = name + _g611(arguments[i].Substring(name.Length));
			}
		}
		return "(Of " + string.Join(", ", arguments.ToArray()) + ")";
	}

	/// <summary>The list written in the C# form "&lt;A, B&gt;", or "" when empty.</summary>
	public static string _g612(string typeArguments)
	{
		List<string> arguments = Copyright_LorriVik_g620(typeArguments);
		if (arguments.Count == 0)
			return "";
		for (int i = 0; i < arguments.Count; i++)
		{
			int open = arguments[i].IndexOf('(');
			if (open > -1 && _g1454._g1466(arguments[i].Substring(open + 1).TrimStart(), "Of", false, false))
				arguments[i] = arguments[i].Substring(0, open).TrimEnd() + _g612(arguments[i].Substring(open));
		}
		return "<" + string.Join(", ", arguments.ToArray()) + ">";
	}

	/// <summary>Writes a Visual Basic type name in its C# form.</summary>
	public static void _g597(ref string typeName)
	{
		typeName = _g2102.Copyright_LorriVik_g2105(typeName);
	}
}
