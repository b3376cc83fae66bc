using System;
using System.Collections.Generic;

/// <summary>Searches in the lines of a file being converted: block, member and type ends, and uses of names.</summary>
internal static class LineSearch
{
	private static readonly string[] MemberKinds = { "Sub", "Function", "Property", "Operator", "Get", "Set", "AddHandler", "RemoveHandler", "RaiseEvent" };
	private static readonly string[] TypeKinds = { "Class", "Structure", "Module", "Interface", "Enum" };

	/// <summary>The kind X of an "End X" line ("" for other lines).</summary>
	private static string EndKind(string line)
	{
		string code = StatementClassifier.CodeOf(line);
		return StringTools.StartsWithAt(code, 0, "End ", false, false, true) ? Identifiers.GetIdentifierOnRight(code, "End".Length) : "";
	}

	/// <summary>The line that closes the block opened at index (nested blocks skipped), or -1.</summary>
	public static int FindBlockEnd(List<string> lines, int index)
	{
		int depth = 1;
		for (int i = index + 1; i < lines.Count; i++)
		{
			string endKind = EndKind(lines[i]);
			if (Array.IndexOf(MemberKinds, endKind) > -1 || Array.IndexOf(TypeKinds, endKind) > -1)
			{
				return -1;
			}
			if (StatementClassifier.IsBlockStatement(lines[i], out bool isLoop, out bool isConditional, out bool isTry) && StatementClassifier.FirstKeyword(lines[i]) != "ElseIf")
			{
				depth++;
			}
			else if (StatementClassifier.IsBlockEnd(lines[i]) && --depth == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>The Next (or Loop) line of the loop opened at index, or -1.</summary>
	public static int FindLoopEnd(List<string> lines, int index)
	{
		return FindBlockEnd(lines, index);
	}

	/// <summary>The "End Sub" (Function, Property, ...) line of the member the line at index is in; lines.Count when there is none.</summary>
	public static int FindMethodEnd(List<string> lines, int index)
	{
		for (int i = index + 1; i < lines.Count; i++)
		{
			if (Array.IndexOf(MemberKinds, EndKind(lines[i])) > -1)
			{
				return i;
			}
		}
		return lines.Count;
	}

	/// <summary>
	/// The end line of the member whose header is at index, where its parameters go out of
	/// scope; -1 for a member without a body (MustOverride, Declare, Delegate, an interface member).
	/// </summary>
	public static int FindParameterScopeEnd(List<string> lines, int index)
	{
		string header = StatementClassifier.CodeOf(lines[index]);
		string keyword = StatementClassifier.FirstKeyword(header);
		if (StringTools.IndexOfWord(header, "MustOverride", 0, false) > -1 || keyword == "Declare" || keyword == "Delegate" || keyword == "Event")
		{
			return -1;
		}
		for (int i = index + 1; i < lines.Count; i++)
		{
			string endKind = EndKind(lines[i]);
			if (Array.IndexOf(MemberKinds, endKind) > -1)
			{
				return i;
			}
			if (Array.IndexOf(TypeKinds, endKind) > -1 || Array.IndexOf(MemberKinds, StatementClassifier.FirstKeyword(lines[i])) > -1)
			{
				return -1;
			}
		}
		return -1;
	}

	public static int FindClassEnd(List<string> lines, int index)
	{
		return FindTypeEnd(lines, index, "Class");
	}

	public static int FindModuleEnd(List<string> lines, int index)
	{
		return FindTypeEnd(lines, index, "Module");
	}

	public static int FindStructureEnd(List<string> lines, int index)
	{
		return FindTypeEnd(lines, index, "Structure");
	}

	/// <summary>The "End kind" line of the type the line at index is in (nested types skipped), or -1.</summary>
	private static int FindTypeEnd(List<string> lines, int index, string kind)
	{
		int depth = 0;
		for (int i = index + 1; i < lines.Count; i++)
		{
			string endKind = EndKind(lines[i]);
			if (Array.IndexOf(TypeKinds, endKind) > -1)
			{
				if (depth > 0)
				{
					depth--;
				}
				else
				{
					return endKind == kind ? i : -1;
				}
			}
			else if (Array.IndexOf(TypeKinds, StatementClassifier.FirstKeyword(lines[i])) > -1)
			{
				depth++;
			}
		}
		return -1;
	}

	/// <summary>
	/// True when the name is used in the lines from start to the end of its scope (the member for
	/// a local, the type for a class-level name, the file otherwise); usageIndex is the first such
	/// line. Comments are searched with searchComments; with a qualifier only "qualifier.name" counts.
	/// </summary>
	public static bool IsIdentifierUsed(List<string> lines, string name, Scope scope, int start, bool searchComments, bool matchCase, out int usageIndex, string qualifier)
	{
		int end;
		if (scope == Scope.Local)
		{
			end = FindMethodEnd(lines, start - 1);
		}
		else if (scope == Scope.ClassLevel)
		{
			end = FindTypeEnd(lines, start - 1, "Class");
			if (end == -1)
			{
				end = lines.Count;
			}
		}
		else
		{
			end = lines.Count;
		}
		string find = qualifier.Length > 0 ? qualifier + "." + name : name;
		for (int i = start; i < end && i < lines.Count; i++)
		{
			string line = lines[i];
			if (!searchComments)
			{
				ConstantData.SplitTrailingComment(ref line, out string comment);
			}
			if (StringTools.IndexOfWord(line, find, 0, matchCase) > -1)
			{
				usageIndex = i;
				return true;
			}
		}
		usageIndex = -1;
		return false;
	}

	/// <summary>Adds the trimmed code of each line from start to end (both included) that contains the text.</summary>
	public static void CollectLinesContaining(List<string> lines, string text, int start, int end, bool partialWord, bool matchCase, List<string> result)
	{
		for (int i = Math.Max(start, 0); i <= end && i < lines.Count; i++)
		{
			string line = lines[i];
			ConstantData.SplitTrailingComment(ref line, out string comment);
			if (StringTools.IndexOfText(line, text, 0, partialWord, matchCase) > -1)
			{
				result.Add(line.Trim());
			}
		}
	}

	/// <summary>
	/// Moves array bounds that stand where type arguments belong ("(3)" and not "(Of T)") to the
	/// array brackets, and writes the brackets as a C# rank specifier.
	/// </summary>
	public static void MoveArrayBracketsToRank(ref string typeArguments, ref string arrayBrackets)
	{
		string arguments = typeArguments.Trim();
		if (arguments.Length > 0 && !StringFunctions.StartsWith(arguments, '<') && !StringTools.StartsWithAt(arguments, 0, "(Of ", false, true, false))
		{
			arrayBrackets = arguments + arrayBrackets;
			typeArguments = "";
		}
		arrayBrackets = Expressions.ConvertArrayRank(arrayBrackets);
	}
}
