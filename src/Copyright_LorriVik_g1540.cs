using System.Collections.Generic;
using System.Text;

/// <summary>
/// Output helpers of the statement rewriters: the indentation unit, names for temporary
/// variables, the types created with New, and the rewrite of collection and array initializers.
/// </summary>
internal static partial class Copyright_LorriVik_g1540
{
	/// <summary>The number of spaces of one indentation level in the output.</summary>
	public static int TabSize = 4;

	private static string indentation;
	private static int tempCount;
	private static readonly HashSet<string> createdTypes = new HashSet<string>();

	/// <summary>One indentation level.</summary>
	public static string _g1564
	{
		get
		{
			if (indentation == null)
				indentation = new string(' ', TabSize);
			return indentation;
		}
	}

	/// <summary>A new name for a temporary variable on each use: tempVar, tempVar2, tempVar3...</summary>
	public static string _g1567
	{
		get
		{
			tempCount++;
			return tempCount == 1 ? "tempVar" : "tempVar" + tempCount;
		}
	}

	/// <summary>The types created with New in the code converted so far.</summary>
	public static IEnumerable<string> CreatedTypes => createdTypes;

	/// <summary>Records a type created with New.</summary>
	public static void Copyright_LorriVik_g1550(string typeName)
	{
		createdTypes.Add(typeName);
	}

	/// <summary>Forgets the created types and restarts the temporary names.</summary>
	public static void _g1549()
	{
		createdTypes.Clear();
		RestartTempNames();
	}

	/// <summary>The next temporary name is tempVar again: each conversion starts its names afresh.</summary>
	public static void RestartTempNames()
	{
		tempCount = 0;
	}

	/// <summary>Drops the indentation built from the options, so a changed TabSize takes effect.</summary>
	public static void _g1568()
	{
		indentation = null;
	}

	/// <summary>True for a loop bound that cannot change: a numeric literal.</summary>
	public static bool Copyright_LorriVik_g1565(string condition)
	{
		return _g808._g841(condition);
	}

	/// <summary>
	/// Fits each element of the initializer between the braces at openBrace and closeBrace to the
	/// element type (for a dictionary, the value of each {key, value} pair); closeBrace follows
	/// the changed text.
	/// </summary>
	public static void _g1571(ref string line, string elementType, CollectionKind kind, int openBrace, ref int closeBrace)
	{
		if (openBrace < 0 || closeBrace <= openBrace)
			return;
		string inner = line.Substring(openBrace + 1, closeBrace - openBrace - 1);
		if (inner.Trim().Length == 0)
			return;
		string typeName;
		string genericPart;
		string arrayPart;
		_g1036._g1048(_g2102.Copyright_LorriVik_g2105(elementType), out typeName, out genericPart, out arrayPart);
		string[] elements = _g1454._g1489(inner, ',', false);
		StringBuilder result = new StringBuilder();
		for (int i = 0; i < elements.Length; i++)
		{
			string element = elements[i].Trim();
			if (kind == CollectionKind.DictionaryType)
			{
				int pairOpen = element.IndexOf('{');
				int pairClose = pairOpen > -1 ? _g229._g234(element, pairOpen, BracketType.Curly) : -1;
				if (pairClose > -1)
				{
					string[] pair = _g1454._g1489(element.Substring(pairOpen + 1, pairClose - pairOpen - 1), ',', true);
					if (pair.Length == 2)
					{
						string value = pair[1];
						new DeclaredTypeFixer(typeName, genericPart, arrayPart).Fix(ref value, "", false);
						element = "{" + pair[0] + ", " + value + "}";
					}
				}
			}
			else
				new DeclaredTypeFixer(typeName, genericPart, arrayPart).Fix(ref element, "", false);
			if (i > 0)
				result.Append(", ");
			result.Append(element);
		}
		string converted = " " + result + " ";
		if (inner.Trim().Length > 0 && inner[0] != ' ')
			converted = result.ToString();
		_g1454._g1484(ref line, openBrace + 1, inner.Length, converted);
		closeBrace = openBrace + 1 + converted.Length;
	}
}

