using System;
using System.Collections.Generic;

/// <summary>
/// Block structure of Visual Basic lines: which lines open and close blocks and methods, the
/// search for the line that ends a block or holds a keyword, conditional compilation sections,
/// and the conversion functions (CInt, CStr...).
/// </summary>
internal static partial class _g1936
{
	private static readonly string[] methodEnds = { "End Sub", "End Function", "End Property", "End Get", "End Set", "End Operator", "End Event", "End AddHandler", "End RemoveHandler", "End RaiseEvent" };
	private static readonly string[] typeEnds = { "End Class", "End Module", "End Structure", "End Interface", "End Namespace" };
	private static readonly string[] blockEnds = { "End If", "Next", "Loop", "End While", "End Select", "End Try", "End Using", "End With", "End SyncLock" };
	private static readonly string[] blockStarts = { "For", "Do", "While", "Select", "Try", "Using", "With", "SyncLock" };

	private static readonly Dictionary<string, string> conversionFunctions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
	{
		{ "CBool", "Boolean" }, { "CByte", "Byte" }, { "CChar", "Char" }, { "CDate", "Date" }, { "CDbl", "Double" }, { "CDec", "Decimal" },
		{ "CInt", "Integer" }, { "CLng", "Long" }, { "CObj", "Object" }, { "CSByte", "SByte" }, { "CShort", "Short" }, { "CSng", "Single" },
		{ "CStr", "String" }, { "CUInt", "UInteger" }, { "CULng", "ULong" }, { "CUShort", "UShort" }
	};

	private static readonly string[] intrinsicFunctions = { "Len", "UBound", "LBound", "IsNothing", "IsNumeric", "IsDate", "IsArray", "IsDBNull", "TypeName", "VarType", "GetType", "NameOf", "Val", "Str", "Hex", "Oct", "Asc", "AscW", "Chr", "ChrW" };

	private static bool StartsWithAny(string line, string[] words)
	{
		foreach (string word in words)
		{
			if (_g1454._g1466(line, word, false, false))
				return true;
		}
		return false;
	}

	private static string Code(string line) => _g1851.CodeOf(line);

	/// <summary>The functions whose second argument is a type (CType(x, T)).</summary>
	public static readonly string[] _g1937 = { "CType", "DirectCast", "TryCast" };

	/// <summary>True for a Visual Basic conversion or intrinsic function, which leaves its arguments unchanged.</summary>
	public static bool _g1938(string name)
	{
		return conversionFunctions.ContainsKey(name) || Array.IndexOf(intrinsicFunctions, name) > -1;
	}

	/// <summary>True for a framework method that does not change the arguments it is given.</summary>
	public static bool Copyright_LorriVik_g1940(string name)
	{
		string[] prefixes = { "Math.", "System.Math.", "Console.Write", "System.Console.Write", "Convert.", "System.Convert.", "String.", "string.", "System.String.", "Debug.", "Trace.", "MsgBox", "MessageBox.Show" };
		foreach (string prefix in prefixes)
		{
			if (name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
				return true;
		}
		return false;
	}

	/// <summary>The type name (Visual Basic) a conversion function converts to, or "".</summary>
	public static string _g1964(string function)
	{
		string typeName;
		return conversionFunctions.TryGetValue(function, out typeName) ? typeName : "";
	}

	/// <summary>The built-in type a conversion function converts to, or None.</summary>
	public static PrimitiveType Copyright_LorriVik_g1965(string function)
	{
		return _g1101._g1141(_g1964(function));
	}

	/// <summary>True for a line that ends a method, property accessor or event accessor.</summary>
	public static bool Copyright_LorriVik_g1955(string line, bool inDirective)
	{
		string code = Code(line);
		return StartsWithAny(code, methodEnds) || StartsWithAny(code, typeEnds);
	}
	public static bool ElvaLin_g1955(string line, bool inDirective) => Copyright_LorriVik_g1955(line, inDirective);

	/// <summary>True for a directive that ends a conditional section (#Else, #ElseIf, #End If).</summary>
	public static bool _g1956(string line)
	{
		string code = line.Trim();
		return _g1454._g1466(code, "#Else", false, false) || _g1454._g1466(code, "#ElseIf", false, false) || _g1454._g1466(code, "#End If", false, false);
	}

	/// <summary>True for a line that closes a block (End If, Next, Loop, End Select...).</summary>
	public static bool _g1954(string line)
	{
		return StartsWithAny(Code(line), blockEnds);
	}

	/// <summary>
	/// True for a line that opens a block: a multi-line If, a loop, Select, Try, Using, With or
	/// SyncLock; countElse counts Else and ElseIf lines as well.
	/// </summary>
	public static bool _g1962(string line, bool countElse)
	{
		string code = Code(line);
		if (_g1454._g1466(code, "If", false, false) || (countElse && _g1454._g1466(code, "ElseIf", false, false)))
			return _g1454._g1467(code, "Then", false, false);
		if (countElse && _g1454.Copyright_LorriVik_g1465(code, "Else"))
			return true;
		if (_g1454._g1466(code, "Exit", false, false) || _g1454._g1466(code, "Continue", false, false))
			return false;
		return StartsWithAny(code, blockStarts);
	}

	/// <summary>
	/// Keeps the conditional compilation sections open at the line: #If pushes its condition,
	/// #Else and #ElseIf replace it, #End If pops it (the stack goes back to null when empty);
	/// isDirective tells whether the line was one of these.
	/// </summary>
	public static void _g1967(string line, ref Stack<string> directives, out bool isDirective)
	{
		string code = line.Trim();
		isDirective = false;
		if (_g1454._g1466(code, "#If", false, false))
		{
			if (directives == null)
				directives = new Stack<string>();
			directives.Push(code.Substring(3).Trim());
			isDirective = true;
		}
		else if (_g1454._g1466(code, "#ElseIf", false, false) || _g1454._g1466(code, "#Else", false, false))
		{
			if (directives != null && directives.Count > 0)
			{
				directives.Pop();
				directives.Push(code);
			}
			isDirective = true;
		}
		else if (_g1454._g1466(code, "#End If", false, false))
		{
			if (directives != null && directives.Count > 0)
				directives.Pop();
			if (directives != null && directives.Count == 0)
				directives = null;
			isDirective = true;
		}
	}

	/// <summary>The index of the line that closes the block opened at index, or -1.</summary>
	private static int FindBlockEnd(List<string> lines, int index, Func<string, bool> isEnd)
	{
		int depth = 0;
		for (int i = index + 1; i < lines.Count; i++)
		{
			string code = Code(lines[i]);
			if (code.Length == 0)
				continue;
			if (depth == 0 && isEnd(code))
				return i;
			if (_g1962(code, false))
				depth++;
			else if (_g1954(code))
				depth--;
			if (depth < 0 || Copyright_LorriVik_g1955(code, false))
				return -1;
		}
		return -1;
	}

	/// <summary>The index of the End Select that closes the Select at index, or -1.</summary>
	public static int Copyright_LorriVik_g1950(List<string> lines, int index)
	{
		return FindBlockEnd(lines, index, code => _g1454._g1466(code, "End Select", false, false));
	}

	/// <summary>The index of the Next, Loop or End While that closes the loop at index, or -1.</summary>
	public static int _g1952(List<string> lines, int index)
	{
		return FindBlockEnd(lines, index, code => _g1454._g1466(code, "Next", false, false) || _g1454._g1466(code, "Loop", false, false) || _g1454._g1466(code, "End While", false, false));
	}

	/// <summary>The index of the line that ends the method containing index, or -1.</summary>
	public static int _g1953(List<string> lines, int index)
	{
		for (int i = index + 1; i < lines.Count; i++)
		{
			if (StartsWithAny(Code(lines[i]), methodEnds))
				return i;
		}
		return -1;
	}

	/// <summary>The index of the End Sub that ends the method containing index, or -1.</summary>
	public static int _g1947(List<string> lines, int index)
	{
		for (int i = index + 1; i < lines.Count; i++)
		{
			string code = Code(lines[i]);
			if (_g1454._g1466(code, "End Sub", false, false))
				return i;
			if (StartsWithAny(code, typeEnds))
				return -1;
		}
		return -1;
	}

	/// <summary>
	/// Looks for the line holding keyword from startIndex on: the whole line equal to it
	/// (exactMatch), the line starting with it (matchAtStart, but not with excludedKeyword) or
	/// containing it. The search does not leave the method (Local), the type (ClassLevel) or the
	/// enclosing block (Global). index is -1 when nothing is found.
	/// </summary>
	public static bool _g1957(List<string> lines, string keyword, Scope scope, int startIndex, bool exactMatch, bool matchAtStart, out int index, string excludedKeyword)
	{
		index = -1;
		int depth = 0;
		for (int i = Math.Max(startIndex, 0); i < lines.Count; i++)
		{
			string code = Code(lines[i]);
			if (code.Length == 0 || code == "ignore")
				continue;

			bool found;
			if (exactMatch)
				found = _g1454.Copyright_LorriVik_g1465(code, keyword.Trim());
			else if (matchAtStart)
				found = _g1454._g1466(code, keyword, true, false) && !(excludedKeyword.Length > 0 && _g1454._g1466(code, excludedKeyword, true, false));
			else
				found = _g1454._g1491(code, keyword, 0, false, false) > -1;
			if (found)
			{
				index = i;
				return true;
			}

			if (scope == Scope.Global)
			{
				if (_g1962(code, false))
					depth++;
				else if (_g1954(code))
				{
					if (depth == 0)
						return false;
					depth--;
				}
			}
			if (scope == Scope.ClassLevel ? StartsWithAny(code, typeEnds) : Copyright_LorriVik_g1955(code, false))
				return false;
		}
		return false;
	}
}
