using System.Collections.Generic;

/// <summary>
/// Type argument lists: the Visual Basic form "(Of K, V)" and the C# form "&lt;K, V&gt;".
/// </summary>
internal static class TypeArguments
{
	/// <summary>The arguments of a list in either form, without the brackets and "Of".</summary>
	public static string Unwrap(string typeArguments)
	{
		string text = typeArguments.Trim();
		if (text.StartsWith("<") && text.EndsWith(">") || text.StartsWith("(") && text.EndsWith(")"))
		{
			text = text.Substring(1, text.Length - 2).Trim();
		}
		if (StringTools.StartsWithAt(text, 0, "Of ", false, true, false))
		{
			text = text.Substring("Of ".Length).Trim();
		}
		return text;
	}

	/// <summary>The arguments of a list in either form, one entry each.</summary>
	public static List<string> ToList(string typeArguments) => _g596.Copyright_LorriVik_g620(typeArguments);

	/// <summary>The number of arguments of a list in either form.</summary>
	public static int Count(string typeArguments) => _g596._g606(typeArguments);

	/// <summary>The element type of a collection with the list: its first argument.</summary>
	public static string ElementType(string typeArguments) => _g596._g613(typeArguments);

	/// <summary>A list in the Visual Basic form (or already in the C# form) as a C# list; "" stays "".</summary>
	public static string Convert(string typeArguments)
	{
		if (typeArguments.Trim().Length == 0)
		{
			return "";
		}
		List<string> arguments = ToList(typeArguments);
		for (int i = 0; i < arguments.Count; i++)
		{
			string argument = arguments[i];
			ConvertArgument(ref argument);
			arguments[i] = argument;
		}
		return "<" + string.Join(", ", arguments) + ">";
	}

	/// <summary>
	/// One type argument as C#: its type name, its own type arguments and its array brackets, so
	/// "Integer()" gives "int[]" and "List(Of String)" gives "List&lt;string&gt;".
	/// </summary>
	public static void ConvertArgument(ref string argument)
	{
		string text = argument.Trim();
		if (text.Length == 0)
		{
			return;
		}
		bool isNullable = text.EndsWith("?");
		if (isNullable)
		{
			text = text.Substring(0, text.Length - 1).TrimEnd();
		}
		Expressions.GetTypeName(text, out string typeName, out string typeArguments, out string arrayBrackets);
		argument = TypeConverter.ConvertTypeName(typeName) + Convert(typeArguments) + (isNullable ? "?" : "") + Expressions.ConvertArrayRank(arrayBrackets);
	}
}
