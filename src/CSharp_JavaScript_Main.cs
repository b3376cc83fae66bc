/*
 * Works over a list of Visual Basic style source lines. It finds where blocks end, counts how
 * deeply blocks nest, finds statements by keyword, rewrites CType and DirectCast calls, and maps
 * cast and conversion call names to type names. Most end finders trim each line, skip blank and
 * comment lines, remove a leading label, and then keep a counter that rises on a matching opener
 * and falls on a closer. They return the closer's index, or -1 when an enclosing structure ends
 * first or the list runs out. A Stack<string> held by PushPopSingleLineIfNestLevel is created
 * lazily and is null while empty. Its null-ness is passed to LineIsStructureEnd, so an End Sub or
 * End Function that closes an inline lambda is not taken as the method's end.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;

internal static class CSharp_JavaScript_Main
{
	/// <summary>
	/// Cast operators whose second argument is a type. WordIsCastTypeArgument and StringIsCastType
	/// match against this list, and it is public so callers can check it too.
	/// </summary>
	public static readonly List<string> CastTypesToCastMethods = new List<string>(){"CType", "CTypeDynamic", "DirectCast", "TryCast"};
	/// <summary>
	/// Conversion function names. GetCastMethodTypeName and GetCastMethodDataType switch over these
	/// same 15 names, so a name added here needs a case in both.
	/// </summary>
	private static readonly List<string> CastMethods = new List<string>(){"CInt", "CUInt", "CLng", "CULng", "CShort", "CUShort", "CBool", "CStr", "CDbl", "CSng", "CChar", "CDate", "CByte", "CSByte", "CDec"};
	/// <summary>
	/// Keywords that PushPopSingleLineIfNestLevel searches for. Each is pushed as written, so that
	/// "End " plus the stack's top gives the exact closer text to pop on.
	/// </summary>
	private static readonly List<string> MethodDeclarationStatementParts = new List<string>(){"Function", "Sub"};
	/// <summary>
	/// Conversion and parse calls, with and without the "System." prefix.
	/// GetConversionMethodTypeName removes "System." before its switch, so both forms of each call
	/// land on the same case.
	/// </summary>
	public static readonly List<string> ConversionMethodCalls = new List<string>(){"Convert.ToInt32", "Convert.ToUInt32", "Convert.ToInt64", "Convert.ToUInt64", "Convert.ToInt16", "Convert.ToUInt16", "Convert.ToBoolean", "Convert.ToString", "Convert.ToDouble", "Convert.ToSingle", "Convert.ToChar", "Convert.ToDateTime", "Convert.ToByte", "Convert.ToSByte", "Convert.ToDecimal", "System.Convert.ToInt32", "System.Convert.ToUInt32", "System.Convert.ToInt64", "System.Convert.ToUInt64", "System.Convert.ToInt16", "System.Convert.ToUInt16", "System.Convert.ToBoolean", "System.Convert.ToString", "System.Convert.ToDouble", "System.Convert.ToSingle", "System.Convert.ToChar", "System.Convert.ToDateTime", "System.Convert.ToByte", "System.Convert.ToSByte", "System.Convert.ToDecimal", "int.Parse", "uint.Parse", "long.Parse", "ulong.Parse", "short.Parse", "ushort.Parse", "bool.Parse", "double.Parse", "float.Parse", "char.Parse", "byte.Parse", "sbyte.Parse", "decimal.Parse", "Int32.Parse", "UInt32.Parse", "Int64.Parse", "UInt64.Parse", "Int16.Parse", "UInt16.Parse", "Boolean.Parse", "Double.Parse", "Single.Parse", "Char.Parse", "DateTime.Parse", "Byte.Parse", "SByte.Parse", "Decimal.Parse", "System.Int32.Parse", "System.UInt32.Parse", "System.Int64.Parse", "System.UInt64.Parse", "System.Int16.Parse", "System.UInt16.Parse", "System.Boolean.Parse", "System.Double.Parse", "System.Single.Parse", "System.Char.Parse", "System.DateTime.Parse", "System.Byte.Parse", "System.SByte.Parse", "System.Decimal.Parse"};

	/// <summary>
	/// Exact, case-sensitive lookup through List.Contains, so "cint" or " CInt" return false.
	/// </summary>
	public static bool StringIsCast(string text)
	{
		return CastMethods.Contains(text);
	}

	/// <summary>
	/// Net nesting over startIndex..endIndex inclusive: +1 for each block opener, -1 for each
	/// closer. Else, Catch and Finally count for nothing because continuations are excluded. For
	/// example, lines If, For, Next give 1. Both indices must lie inside the list.
	/// </summary>
	public static int GetBlockEnduringStatementCount(List<string> list, int startIndex, int endIndex)
	{
		int count = 0;

		for (int index = startIndex; index <= endIndex; index ++)
		{
			string item = list[index].Trim();
			// This scan skips lines that begin with App.CSharpCommentString or "#". The other
			// scans here skip lines that begin with App.CommentString.
			if (item.Length == 0 || StringExtensions.StartsWithOrdinal(item, App.CSharpCommentString) || StringExtensions.StartsWithOrdinal(item, "#"))
				continue;

			if (LineIsBlockOpenStatement(item, false))
				count ++;
			else if (LineIsBlockCloseStatement(item))
				count --;
		}

		return count;
	}

	/// <summary>
	/// Exact, case-sensitive lookup against CastTypesToCastMethods.
	/// </summary>
	public static bool StringIsCastType(string text)
	{
		return CastTypesToCastMethods.Contains(text);
	}

	/// <summary>
	/// Returns the index of the End Class that matches the Class line at startIndex. nestCount
	/// starts at 1 to stand for that opening line, and scanning begins on the next line. Returns -1
	/// if End Namespace or the end of the list comes first.
	/// </summary>
	public static int GetClassEnd(List<string> list, int startIndex)
	{
		int nestCount = 1;

		for (int index = startIndex + 1; index < list.Count; index ++)
		{
			string line = list[index].Trim();
			if (line.Length == 0 || StringExtensions.StartsWithOrdinal(line, App.CommentString))
				continue;

			// The label is removed first so that a labelled line still starts with its keyword.
			CSharp_Conversion.RemoveLabelStringFromStartOfLine(ref line, out _);

			if (StringHelper.LineStartsWith(line, "End Class", false, false))
			{
				nestCount --;
				if (nestCount == 0)
					return index;
			}
			else if (StringHelper.FindCodeWord(line, "Class ", 0, false, false) > -1)
			{
				// Any line where FindCodeWord finds "Class " counts as a nested class opener. The
				// continue skips the End Namespace test for that line.
				nestCount ++;
				continue;
			}

			// A namespace that closes before the class does means there is no matching End Class.
			if (StringHelper.LineStartsWithCodeWord(line, "End Namespace"))
				return -1;
		}

		return -1;
	}

	/// <summary>
	/// Same counting as GetClassEnd, but for Structure. It also gives up at End Class, because a
	/// structure cannot outlive its enclosing class.
	/// </summary>
	public static int GetStructureEnd(List<string> list, int startIndex)
	{
		int nestCount = 1;

		for (int index = startIndex + 1; index < list.Count; index ++)
		{
			string line = list[index].Trim();
			if (line.Length == 0 || StringExtensions.StartsWithOrdinal(line, App.CommentString))
				continue;

			CSharp_Conversion.RemoveLabelStringFromStartOfLine(ref line, out _);

			if (StringHelper.LineStartsWith(line, "End Structure", false, false))
			{
				nestCount --;
				if (nestCount == 0)
					return index;
			}
			else if (StringHelper.FindCodeWord(line, "Structure ", 0, false, false) > -1)
			{
				nestCount ++;
				continue;
			}

			if (StringHelper.LineStartsWithCodeWord(line, "End Namespace") || StringHelper.LineStartsWithCodeWord(line, "End Class"))
				return -1;
		}

		return -1;
	}

	/// <summary>
	/// No nest counter here: the first End Module after startIndex is taken as the match.
	/// </summary>
	public static int GetModuleEnd(List<string> list, int startIndex)
	{
		for (int index = startIndex + 1; index < list.Count; index ++)
		{
			string line = list[index].Trim();
			if (line.Length == 0 || StringExtensions.StartsWithOrdinal(line, App.CommentString))
				continue;

			CSharp_Conversion.RemoveLabelStringFromStartOfLine(ref line, out _);

			if (StringHelper.LineStartsWith(line, "End Module", false, false))
				return index;

			if (StringHelper.LineStartsWithCodeWord(line, "End Namespace") || StringHelper.LineStartsWithCodeWord(line, "End Class"))
				return -1;
		}

		return -1;
	}

	/// <summary>
	/// Counts nested Interface lines like GetClassEnd does, and stops with -1 at End Namespace or
	/// End Class.
	/// </summary>
	public static int GetInterfaceEnd(List<string> list, int startIndex)
	{
		int nestCount = 1;

		for (int index = startIndex + 1; index < list.Count; index ++)
		{
			string line = list[index].Trim();
			if (line.Length == 0 || StringExtensions.StartsWithOrdinal(line, App.CommentString))
				continue;

			CSharp_Conversion.RemoveLabelStringFromStartOfLine(ref line, out _);

			if (StringHelper.LineStartsWith(line, "End Interface", false, false))
			{
				nestCount --;
				if (nestCount == 0)
					return index;
			}
			else if (StringHelper.FindCodeWord(line, "Interface ", 0, false, false) > -1)
			{
				nestCount ++;
				continue;
			}

			if (StringHelper.LineStartsWithCodeWord(line, "End Namespace") || StringHelper.LineStartsWithCodeWord(line, "End Class"))
				return -1;
		}

		return -1;
	}

	/// <summary>
	/// Counts nested Enum lines like GetClassEnd does, and stops with -1 at End Namespace or End
	/// Class.
	/// </summary>
	public static int GetEnumEnd(List<string> list, int startIndex)
	{
		int nestCount = 1;

		for (int index = startIndex + 1; index < list.Count; index ++)
		{
			string line = list[index].Trim();
			if (line.Length == 0 || StringExtensions.StartsWithOrdinal(line, App.CommentString))
				continue;

			CSharp_Conversion.RemoveLabelStringFromStartOfLine(ref line, out _);

			if (StringHelper.LineStartsWith(line, "End Enum", false, false))
			{
				nestCount --;
				if (nestCount == 0)
					return index;
			}
			else if (StringHelper.FindCodeWord(line, "Enum ", 0, false, false) > -1)
			{
				nestCount ++;
				continue;
			}

			if (StringHelper.LineStartsWithCodeWord(line, "End Namespace") || StringHelper.LineStartsWithCodeWord(line, "End Class"))
				return -1;
		}

		return -1;
	}

	/// <summary>
	/// Returns the first method-level closer after startIndex (End Sub, End Function, End Property,
	/// or End Event/End Operator when the output is not Java). Closers that belong to an inline Sub
	/// or Function opened inside the body are skipped. Labels are not removed in this scan.
	/// </summary>
	public static int GetMethodEnd(List<string> list, int startIndex)
	{
		Stack<string> singleLineIfNestLevel = null;

		for (int index = startIndex + 1; index < list.Count; index ++)
		{
			string line = list[index].Trim();
			if (line.Length == 0 || StringExtensions.StartsWithOrdinal(line, App.CommentString))
				continue;

			// The check comes before the push/pop. While an inline lambda is open, its End
			// Function returns false here and is then popped below, so the next End Function, with
			// the stack back to null, ends the method.
			if (LineIsStructureEnd(line, singleLineIfNestLevel != null))
				return index;

			PushPopSingleLineIfNestLevel(line, ref singleLineIfNestLevel, out _);

			// A type-level closer reached first means the method has no end before its enclosing
			// type closes.
			if (LineIsStructureEnd(line))
				return -1;
		}

		return -1;
	}

	/// <summary>
	/// The first End Event wins. A type-level closer reached first gives -1.
	/// </summary>
	public static int GetEventEnd(List<string> list, int startIndex)
	{
		for (int index = startIndex + 1; index < list.Count; index ++)
		{
			string line = list[index].Trim();
			if (line.Length == 0 || StringExtensions.StartsWithOrdinal(line, App.CommentString))
				continue;

			if (StringHelper.LineStartsWith(line, "End Event", false, false))
				return index;

			if (LineIsStructureEnd(line))
				return -1;
		}

		return -1;
	}

	/// <summary>
	/// The loop closes on a line starting with "Loop". Every line starting with "Do"
	/// opens a further level.
	/// </summary>
	public static int GetDoLoopEnd(List<string> list, int startIndex)
	{
		Stack<string> singleLineIfNestLevel = null;
		int dCount = 1;

		for (int index = startIndex + 1; index < list.Count; index ++)
		{
			string line = list[index].Trim();
			if (line.Length == 0 || StringExtensions.StartsWithOrdinal(line, App.CommentString))
				continue;

			CSharp_Conversion.RemoveLabelStringFromStartOfLine(ref line, out _);

			// "Loop" is tested before "Do", and both are code-word starts, so "Do While" or "Do
			// Until" also open a level.
			if (StringHelper.LineStartsWithCodeWord(line, "Loop"))
			{
				dCount --;
				if (dCount == 0)
					return index;
			}
			else if (StringHelper.LineStartsWithCodeWord(line, "Do"))
			{
				dCount ++;
				continue;
			}

			// Stops at a method-level closer unless an inline Sub or Function is still open on the
			// stack.
			if (LineIsStructureEnd(line, singleLineIfNestLevel != null))
				return -1;

			PushPopSingleLineIfNestLevel(line, ref singleLineIfNestLevel, out _);
		}

		return -1;
	}

	/// <summary>
	/// Nest-counts Using against End Using. Scanning stops at a method end the same way
	/// GetDoLoopEnd does.
	/// </summary>
	public static int GetUsingEnd(List<string> list, int startIndex)
	{
		Stack<string> singleLineIfNestLevel = null;
		int dCount = 1;

		for (int index = startIndex + 1; index < list.Count; index ++)
		{
			string line = list[index].Trim();
			if (line.Length == 0 || StringExtensions.StartsWithOrdinal(line, App.CommentString))
				continue;

			CSharp_Conversion.RemoveLabelStringFromStartOfLine(ref line, out _);

			// End Using is tested first. When it matches, the branch ends with no continue, so the
			// method-end check below still runs on that line.
			if (StringHelper.LineStartsWithCodeWord(line, "End Using"))
			{
				dCount --;
				if (dCount == 0)
					return index;
			}
			else if (StringHelper.LineStartsWith(line, "Using", false, false))
			{
				dCount ++;
				continue;
			}

			if (LineIsStructureEnd(line, singleLineIfNestLevel != null))
				return -1;

			PushPopSingleLineIfNestLevel(line, ref singleLineIfNestLevel, out _);
		}

		return -1;
	}

	/// <summary>
	/// Nest-counts Select against End Select. Each nested Select raises the count, so only the End
	/// Select at the same depth as startIndex returns.
	/// </summary>
	public static int GetSelectEnd(List<string> list, int startIndex)
	{
		Stack<string> singleLineIfNestLevel = null;
		int dCount = 1;

		for (int index = startIndex + 1; index < list.Count; index ++)
		{
			string line = list[index].Trim();
			if (line.Length == 0 || StringExtensions.StartsWithOrdinal(line, App.CommentString))
				continue;

			CSharp_Conversion.RemoveLabelStringFromStartOfLine(ref line, out _);

			if (StringHelper.LineStartsWithCodeWord(line, "End Select"))
			{
				dCount --;
				if (dCount == 0)
					return index;
			}
			else if (StringHelper.LineStartsWith(line, "Select", false, false))
			{
				dCount ++;
				continue;
			}

			if (LineIsStructureEnd(line, singleLineIfNestLevel != null))
				return -1;

			PushPopSingleLineIfNestLevel(line, ref singleLineIfNestLevel, out _);
		}

		return -1;
	}

	/// <summary>
	/// Nest-counts lines starting with If against End If. For example, the list If a, If b, End If,
	/// End If (from the first If) returns the index of the second End If.
	/// </summary>
	public static int GetIfEnd(List<string> list, int startIndex)
	{
		Stack<string> singleLineIfNestLevel = null;
		int dCount = 1;

		for (int index = startIndex + 1; index < list.Count; index ++)
		{
			string line = list[index].Trim();
			if (line.Length == 0 || StringExtensions.StartsWithOrdinal(line, App.CommentString))
				continue;

			CSharp_Conversion.RemoveLabelStringFromStartOfLine(ref line, out _);

			if (StringHelper.LineStartsWithCodeWord(line, "End If"))
			{
				dCount --;
				if (dCount == 0)
					return index;
			}
			else if (StringHelper.LineStartsWith(line, "If", false, false))
			{
				dCount ++;
				continue;
			}

			if (LineIsStructureEnd(line, singleLineIfNestLevel != null))
				return -1;

			PushPopSingleLineIfNestLevel(line, ref singleLineIfNestLevel, out _);
		}

		return -1;
	}

	/// <summary>
	/// Treats While, Do While and Do Until as openers, and Loop or End While as closers. For
	/// example, Do Until x, x = 1, Loop returns the Loop line's index.
	/// </summary>
	public static int GetWhileEnd(List<string> list, int startIndex)
	{
		Stack<string> singleLineIfNestLevel = null;
		int dCount = 1;

		for (int index = startIndex + 1; index < list.Count; index ++)
		{
			string line = list[index].Trim();
			if (line.Length == 0 || StringExtensions.StartsWithOrdinal(line, App.CommentString))
				continue;

			CSharp_Conversion.RemoveLabelStringFromStartOfLine(ref line, out _);

			if (StringHelper.LineStartsWithCodeWord(line, "Loop") || StringHelper.LineStartsWithCodeWord(line, "End While"))
			{
				dCount --;
				if (dCount == 0)
					return index;
			}
			else if (StringHelper.LineStartsWith(line, "While", false, false) || StringHelper.LineStartsWith(line, "Do While", false, false) || StringHelper.LineStartsWith(line, "Do Until", false, false))
			{
				dCount ++;
				continue;
			}

			if (LineIsStructureEnd(line, singleLineIfNestLevel != null))
				return -1;

			PushPopSingleLineIfNestLevel(line, ref singleLineIfNestLevel, out _);
		}

		return -1;
	}

	/// <summary>
	/// Nest-counts For against Next. Because "For" is a prefix test, a For Each line also opens a
	/// level.
	/// </summary>
	public static int GetForNextEnd(List<string> list, int startIndex)
	{
		Stack<string> singleLineIfNestLevel = null;
		int dCount = 1;

		for (int index = startIndex + 1; index < list.Count; index ++)
		{
			string line = list[index].Trim();
			if (line.Length == 0 || StringExtensions.StartsWithOrdinal(line, App.CommentString))
				continue;

			CSharp_Conversion.RemoveLabelStringFromStartOfLine(ref line, out _);

			if (StringHelper.LineStartsWith(line, "Next", false, false))
			{
				dCount --;
				if (dCount == 0)
					return index;
			}
			else if (StringHelper.LineStartsWith(line, "For", false, false))
			{
				dCount ++;
				continue;
			}

			if (LineIsStructureEnd(line, singleLineIfNestLevel != null))
				return -1;

			PushPopSingleLineIfNestLevel(line, ref singleLineIfNestLevel, out _);
		}

		return -1;
	}

	/// <summary>
	/// Closers for statement-level blocks only. Method and type closers are handled by the
	/// LineIsStructureEnd overloads. The outer "End" test is a cheap filter before the seven
	/// specific End forms are checked.
	/// </summary>
	public static bool LineIsBlockCloseStatement(string line)
	{
		bool caseInsensitive = true;

		if (StringHelper.LineStartsWith(line, "Loop", false, !caseInsensitive) || StringHelper.LineStartsWith(line, "Next", false, !caseInsensitive))
			return true;

		if (StringHelper.LineStartsWith(line, "End", false, !caseInsensitive))
		{
			if (StringHelper.LineStartsWith(line, "End If", false, !caseInsensitive) || StringHelper.LineStartsWith(line, "End Select", false, !caseInsensitive) || StringHelper.LineStartsWith(line, "End With", false, !caseInsensitive) || StringHelper.LineStartsWith(line, "End While", false, !caseInsensitive) || StringHelper.LineStartsWith(line, "End Using", false, !caseInsensitive) || StringHelper.LineStartsWith(line, "End SyncLock", false, !caseInsensitive) || StringHelper.LineStartsWith(line, "End Try", false, !caseInsensitive))
				return true;
		}

		return false;
	}

	/// <summary>
	/// Returns false whenever singleLineIfExists is true, so an inline lambda's End Sub or End
	/// Function cannot end the enclosing method. End Event and End Operator count only when
	/// App.OutputLanguage is not JavaCode.
	/// </summary>
	public static bool LineIsStructureEnd(string line, bool singleLineIfExists)
	{
		bool caseInsensitive = true;

		if (singleLineIfExists == true)
			return false;

		if (StringHelper.LineStartsWith(line, "End", false, !caseInsensitive))
		{
			if (StringHelper.LineStartsWith(line, "End Sub", false, !caseInsensitive) || StringHelper.LineStartsWith(line, "End Function", false, !caseInsensitive) || StringHelper.LineStartsWith(line, "End Property", false, !caseInsensitive))
			{
				return true;
			}
			else if (App.OutputLanguage != ProgrammingLanguage.JavaCode)
			{
				if (StringHelper.LineStartsWith(line, "End Event", false, !caseInsensitive) || StringHelper.LineStartsWith(line, "End Operator", false, !caseInsensitive))
				{
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Type-level closers: End Class, Structure, Module, Enum or Interface. This overload takes no
	/// lambda stack into account.
	/// </summary>
	public static bool LineIsStructureEnd(string line)
	{
		bool caseInsensitive = true;

		return (StringHelper.LineStartsWith(line, "End", false, !caseInsensitive) && (StringHelper.LineStartsWith(line, "End Class", false, !caseInsensitive) || StringHelper.LineStartsWith(line, "End Structure", false, !caseInsensitive) || StringHelper.LineStartsWith(line, "End Module", false, !caseInsensitive) || StringHelper.LineStartsWith(line, "End Enum", false, !caseInsensitive) || StringHelper.LineStartsWith(line, "End Interface", false, !caseInsensitive)));
	}

	/// <summary>
	/// Looks forward from index for the first line that matches keyword, sets startIndex to it and
	/// returns true. With isSingleWord the line must start with keyword as a code word. With
	/// ignoreTrimming it must start with keyword and, if requiredEndText is non-empty, must not
	/// start with requiredEndText. Otherwise keyword may appear anywhere via FindCodeWordOrWords.
	/// type decides where the search stops: Local stays inside the current block, Global scans to
	/// the list end, and any other value stops at a type-level closer.
	/// </summary>
	public static bool LineIsValidGlobalCode(List<string> list, string keyword, CodeStatementType type, int index, bool isSingleWord, bool ignoreTrimming, out int startIndex, string requiredEndText)
	{
		startIndex = -1;
		bool caseInsensitive = true;
		int ifCount = 0;
		Stack<string> singleLineIfNestLevel = null;

		for (int getIndex = index; getIndex < list.Count; getIndex ++)
		{
			string line = list[getIndex].Trim();
			if (line.Length == 0 || StringExtensions.StartsWithOrdinal(line, App.CommentString))
				continue;

			CSharp_Conversion.RemoveLabelStringFromStartOfLine(ref line, out _);

			// For a Local search, a method end reached first means false. The lambda stack is
			// updated here so later lines are judged with it.
			if (type == CodeStatementType.Local)
			{
				if (LineIsStructureEnd(line, singleLineIfNestLevel != null))
					return false;

				bool singleLineIfAdded;
				PushPopSingleLineIfNestLevel(line, ref singleLineIfNestLevel, out singleLineIfAdded);
			}

			if (isSingleWord == true)
			{
				if (StringHelper.LineStartsWithCodeWord(line, keyword))
				{
					startIndex = getIndex;
					return true;
				}
			}
			else if (ignoreTrimming == true)
			{
				if (StringHelper.LineStartsWith(line, keyword, false, !caseInsensitive))
				{
					if (requiredEndText.Length > 0)
					{
						if (StringHelper.LineStartsWith(line, requiredEndText, false, !caseInsensitive) == false)
						{
							startIndex = getIndex;
							return true;
						}
					}
					else
					{
						startIndex = getIndex;
						return true;
					}
				}
			}
			else if (StringHelper.FindCodeWordOrWords(line, keyword, 0, false, !caseInsensitive) > -1)
			{
				startIndex = getIndex;
				return true;
			}

			// The match test runs before the stop tests, so a line that both matches and would
			// stop the search is still returned as found.
			if (type == CodeStatementType.Local)
			{
				if (LineIsBlockOpenStatement(line, false))
				{
					ifCount ++;
				}
				else if (LineIsBlockCloseStatement(line))
				{
					// A closer with no opener seen since index belongs to the block that contains
					// index. For example, starting inside an If body, reaching its End If returns
					// false.
					if (ifCount == 0)
						return false;

					ifCount --;
				}
			}
			else if (type != CodeStatementType.Global)
			{
				if (LineIsStructureEnd(line))
					return false;
			}
		}

		return false;
	}

	/// <summary>
	/// Finds where the block that starts at startIndex ends, or where its Else, Catch or Finally
	/// branch begins. braceCount starts at 0, so the opening line itself raises it to 1. For
	/// example, If a, For i, Next, End If: the If makes 1, the For 2, Next drops it to 1, and End
	/// If at count 1 returns 3. A method or type closer, or an exact "End Namespace", also returns
	/// its own index rather than -1.
	/// </summary>
	public static int GetConditionalCloseBraceEnd(List<string> list, int startIndex)
	{
		bool caseInsensitive = true;
		int braceCount = 0;
		Stack<string> singleLineIfNestLevel = null;

		for (int index = startIndex; index < list.Count; index ++)
		{
			string line = list[index].Trim();
			if (line.Length == 0 || StringExtensions.StartsWithOrdinal(line, App.CommentString))
				continue;

			CSharp_Conversion.RemoveLabelStringFromStartOfLine(ref line, out _);

			if (LineIsStructureEnd(line, singleLineIfNestLevel != null))
				return index;

			PushPopSingleLineIfNestLevel(line, ref singleLineIfNestLevel, out _);

			// Continuations count only at the outer level. An Else inside a nested block, at count
			// 2 or more, is passed over, and since it is neither an opener nor a closer it leaves
			// the count unchanged.
			if (braceCount <= 1)
			{
				if (StringHelper.LineStartsWith(line, "Else", false, !caseInsensitive))
					return index;
				else if (StringHelper.LineStartsWith(line, "Catch", false, !caseInsensitive))
					return index;
				else if (StringHelper.LineStartsWith(line, "Finally", false, !caseInsensitive))
					return index;
			}

			if (LineIsBlockOpenStatement(line, false))
			{
				braceCount ++;
			}
			else if (LineIsBlockCloseStatement(line))
			{
				if (braceCount <= 1)
					return index;

				braceCount --;
			}
			else if (LineIsStructureEnd(line) || line == "End Namespace")
			{
				return index;
			}
		}

		return -1;
	}

	/// <summary>
	/// Appends to foundList, which is not cleared, the original untrimmed text of every line in
	/// startIndex..endIndex inclusive that matches text. isSingleWord needs the whole trimmed line
	/// to equal text. ignoreTrimming needs a prefix match and leaves any label in place. Otherwise
	/// text may appear anywhere as code words.
	/// </summary>
	public static void GetAllStatementsWithWordsInBlock(List<string> list, string text, int startIndex, int endIndex, bool isSingleWord, bool ignoreTrimming, List<string> foundList)
	{
		for (int index = startIndex; index <= endIndex; index ++)
		{
			string line = list[index].Trim();
			if (line.Length == 0 || StringExtensions.StartsWithOrdinal(line, App.CommentString))
				continue;

			// Labels are removed only when ignoreTrimming is false, so a prefix search sees the
			// line exactly as trimmed.
			if (!ignoreTrimming)
			{
				string temp;
				CSharp_Conversion.RemoveLabelStringFromStartOfLine(ref line, out temp);
			}

			if (isSingleWord == true)
			{
				if (line == text)
					foundList.Add(list[index]);
			}
			else if (ignoreTrimming == true)
			{
				if (StringHelper.LineStartsWith(line, text, false, true))
					foundList.Add(list[index]);
			}
			else
			{
				if (StringHelper.FindCodeWordOrWords(line, text, 0, false, true) > -1)
					foundList.Add(list[index]);
			}
		}
	}

	/// <summary>
	/// Returns true and sets index to the first line from startIndex on whose label-removal output
	/// matches text. Local searches stop at a method end. Every search except Global stops at End
	/// Class or End Namespace.
	/// </summary>
	public static bool GetOpenBraceIndexAfterWordOrWords(List<string> list, string text, CodeStatementType type, int startIndex, out int index)
	{
		index = -1;

		Stack<string> singleLineIfNestLevel = null;

		for (int indexToSearch = startIndex; indexToSearch < list.Count; indexToSearch ++)
		{
			string line = list[indexToSearch].Trim();
			if (line.Length == 0 || StringExtensions.StartsWithOrdinal(line, App.CommentString))
				continue;

			string temporary;
			CSharp_Conversion.RemoveLabelStringFromStartOfLine(ref line, out temporary);

			if (type == CodeStatementType.Local)
			{
				if (LineIsStructureEnd(line, singleLineIfNestLevel != null))
					return false;

				PushPopSingleLineIfNestLevel(line, ref singleLineIfNestLevel, out _);
			}

			if (type != CodeStatementType.Global)
			{
				if (StringHelper.LineStartsWith(line, "End Class", false, false) || StringHelper.LineStartsWith(line, "End Namespace", false, false))
					return false;
			}

			// The search runs on temporary, the out value from RemoveLabelStringFromStartOfLine,
			// and not on the stripped line.
			if (StringHelper.FindCodeWordOrWords(temporary, text, 0, false, true) > -1)
			{
				index = indexToSearch;
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// If, Try and the loop, With, Using, Select and SyncLock forms always open a block. Else,
	/// Catch and Finally open one only when includeBlockContinuations is true, which lets counting
	/// callers pass false so a branch is not counted as a new level.
	/// </summary>
	public static bool LineIsBlockOpenStatement(string line, bool includeBlockContinuations)
	{
		bool caseInsensitive = true;

		if (StringHelper.LineStartsWith(line, "If", false, !caseInsensitive))
			return true;

		if (StringHelper.LineStartsWith(line, "Else", false, !caseInsensitive))
			return includeBlockContinuations;

		if (StringHelper.LineStartsWith(line, "Catch", false, !caseInsensitive))
			return includeBlockContinuations;

		if (StringHelper.LineStartsWithCodeWord(line, "Try"))
			return true;

		if (StringHelper.LineStartsWithCodeWord(line, "Finally"))
			return includeBlockContinuations;

		if (StringHelper.LineStartsWith(line, "Select", false, !caseInsensitive) || StringHelper.LineStartsWith(line, "For", false, !caseInsensitive) || StringHelper.LineStartsWith(line, "With", false, !caseInsensitive) || StringHelper.LineStartsWith(line, "Do", false, !caseInsensitive) || StringHelper.LineStartsWith(line, "While", false, !caseInsensitive) || StringHelper.LineStartsWith(line, "Using", false, !caseInsensitive) || StringHelper.LineStartsWith(line, "SyncLock", false, !caseInsensitive))
			return true;

		return false;
	}

	/// <summary>
	/// True when word is the last argument of a cast call, such as CType(x,Foo). For word "Foo" at
	/// 8, index 11 is ')' and the character at or before 7 is ','. The matching '(' is at 5, the
	/// identifier before it is "CType", and that is in CastTypesToCastMethods.
	/// </summary>
	public static bool WordIsCastTypeArgument(string line, string word, int wordIndex)
	{
		if (line.Length > wordIndex + word.Length && StringHelper.CharAtIndex(line, wordIndex + word.Length) == ')' && wordIndex > 0 && StringHelper.CharAtOrBeforeIndex(line, wordIndex - 1) == ',')
		{
			int openBraceIndex = CSharp_VB_Main.GetOpeningBraceIndex(line, wordIndex + word.Length, CharHelper.BraceType.Round);
			if (openBraceIndex > -1)
			{
				string methodName = IdentifierHelper.GetLastIdentifier(line.Substring(0, openBraceIndex));

				foreach (string castType in CastTypesToCastMethods)
				{
					if (StringHelper.LineStartsWithCodeWord(methodName, castType))
						return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Maps each CastMethods name to its Visual Basic type name. CDate gives the qualified
	/// "System.DateTime", and an unknown name gives "".
	/// </summary>
	public static string GetCastMethodTypeName(string castMethod)
	{
		switch (castMethod)
		{
			case "CInt":
				return "Integer";
			case "CUInt":
				return "UInteger";
			case "CLng":
				return "Long";
			case "CULng":
				return "ULong";
			case "CShort":
				return "Short";
			case "CUShort":
				return "UShort";
			case "CBool":
				return "Boolean";
			case "CStr":
				return "String";
			case "CDbl":
				return "Double";
			case "CSng":
				return "Single";
			case "CChar":
				return "Char";
			case "CDate":
				return "System.DateTime";
			case "CByte":
				return "Byte";
			case "CSByte":
				return "SByte";
			case "CDec":
				return "Decimal";
			default:
				return "";
		}
	}

	/// <summary>
	/// Maps the same names to DataType values. CSng becomes Float, and an unknown name gives
	/// DataType.None.
	/// </summary>
	public static DataType GetCastMethodDataType(string castMethod)
	{
		switch (castMethod)
		{
			case "CInt":
				return DataType.Int;
			case "CUInt":
				return DataType.UnsignedInt;
			case "CLng":
				return DataType.Long;
			case "CULng":
				return DataType.UnsignedLong;
			case "CShort":
				return DataType.Short;
			case "CUShort":
				return DataType.UnsignedShort;
			case "CBool":
				return DataType.Boolean;
			case "CStr":
				return DataType.String;
			case "CDbl":
				return DataType.Double;
			case "CSng":
				return DataType.Float;
			case "CChar":
				return DataType.Char;
			case "CDate":
				return DataType.Date;
			case "CByte":
				return DataType.Byte;
			case "CSByte":
				return DataType.SByte;
			case "CDec":
				return DataType.Decimal;
			default:
				return DataType.None;
		}
	}

	/// <summary>
	/// Rewrites each CType( or DirectCast( call in text, in place, through CS_Statements. Each
	/// search starts just after beginIndex, and because CS_Statements updates beginIndex, searching
	/// resumes past the text just rewritten. It returns early if the program is canceled, if a
	/// call's parentheses do not close, or if the call ends at the last character.
	/// </summary>
	public static void ConvertCTypeAndDirectCastCalls(ref string text)
	{
		// With no '(' in the text, neither call can be present.
		if (text.IndexOf('(') == -1)
			return;

		int beginIndex = -1;
		int castIndex = -1;
		int directCastIndex = -1;

		while ((castIndex = StringHelper.FindCodeWord(text, "CType(", beginIndex + 1, false, true)) > -1 || (directCastIndex = StringHelper.FindCodeWord(text, "DirectCast(", beginIndex + 1, false, true)) > -1)
		{
			if (App.ProgramCanceled)
				return;

			if (castIndex > -1)
				beginIndex = castIndex;
			else if (directCastIndex > -1)
				beginIndex = directCastIndex;
			else
				break;

			// Handles a call wrapped in its own extra parentheses whose closing ')' sits right
			// after the call's ')' and is followed by '.', '[' or '('. For example, in "=
			// (CType(a, B)).Y" the wrapping '(' is at 2 and its ')' at 14, directly after the
			// call's ')' at 13. Removing 14 and then 2 gives "= CType(a, B).Y".
			if (beginIndex > 0 && StringHelper.CharAtOrBeforeIndex(text, beginIndex - 1) == '(')
			{
				int startIndex = text.IndexOf('(', beginIndex);
				int endIndex = CSharp_VB_Main.GetClosingBraceIndex(text, startIndex, CharHelper.BraceType.Round);

				if (endIndex > -1)
				{
					int temp = text.LastIndexOf('(', beginIndex);
					int firstEndIndex = CSharp_VB_Main.GetClosingBraceIndex(text, temp, CharHelper.BraceType.Round);

					if (firstEndIndex == endIndex + 1)
					{
						char firstEndTail = StringHelper.CharAtIndex(text, firstEndIndex + 1);

						if (firstEndTail == '.' || firstEndTail == '[' || firstEndTail == '(')
						{
							char head = StringHelper.CharAtOrBeforeIndex(text, temp - 1);

							// The wrapper is removed only when it is not itself an argument list
							// or an index: the character before it must not be an identifier
							// character, a digit, ')' or '>'.
							if (!IdentifierHelper.IsIdentifierChar(head) && !char.IsDigit(head) && head != ')' && head != '>')
							{
								// The later index is removed first so that temp still points at
								// the right character. beginIndex then moves back one to follow
								// the shift.
								text = text.Remove(firstEndIndex, 1);
								text = text.Remove(temp, 1);

								beginIndex --;
							}
						}
					}
				}
			}

			int lastBraceIndex = text.IndexOf('(', beginIndex);
			int lastEndIndex = CSharp_VB_Main.GetClosingBraceIndex(text, lastBraceIndex, CharHelper.BraceType.Round);
			if (lastEndIndex == -1)
				return;

			if (lastEndIndex == text.Length - 1)
				return;

			int charIndex = lastEndIndex + 1;
			string methodText = CSharp_VB_Main.GetTextBetweenBraces(text, lastBraceIndex, lastEndIndex).Trim();

			if (methodText.Length == 0)
				continue;

			string[] ss = StringHelper.Split(methodText, ',', false);
			// The arguments must split into exactly two parts, a value and a type. Anything else
			// is left unchanged and the search moves on.
			if (ss.Length != 2)
				continue;

			string s = ss[1].Trim();

			// These two calls turn bracket sections in the type text into round-brace form before
			// the type is parsed.
			StringHelper.OneSectionToTwoCharacters(ref s, "[", "(", true, false, true);
			StringHelper.OneSectionToTwoCharacters(ref s, "]", ")", true, false, true);

			string returnTypeText;
			string modifierText;
			string leftOverText;
			CSharp_Conversion.GetReturnTypeModifierAndLeftOverText(s, out returnTypeText, out modifierText, out leftOverText);
			CSharp_DeclarationStatementConversion.ScreenForModifier(ref modifierText, ref leftOverText);

			string converted = CS_Expressions.ConvertType(returnTypeText);

			CS_Statements sc = new CS_Statements(converted, modifierText, leftOverText, false, new ConversionContext(), false);
			bool hasSingleLineIf;

			// beginIndex and charIndex are passed by ref, so the rewrite can move them to where
			// the next search should begin.
			sc.AddDeclarationStatementTextInExpressionWithCasting(ref text, "", ref beginIndex, ref charIndex, "", out hasSingleLineIf);
		}
	}

	/// <summary>
	/// Keeps the stack of inline Sub/Function lambdas that are open, and is called once per line.
	/// First, a line that starts with "End " plus the top keyword pops that keyword, and an emptied
	/// stack is set to null. Then each Sub or Function followed directly by '(' whose matching ')'
	/// is the line's last character is pushed. For example, "Dim f = Sub()" pushes "Sub", while
	/// "Dim g = Function(x) x + 1" pushes nothing because the body follows on the same line.
	/// </summary>
	public static void PushPopSingleLineIfNestLevel(string line, ref Stack<string> singleLineIfNestLevel, out bool singleLineIfAdded)
	{
		singleLineIfAdded = false;

		if (singleLineIfNestLevel != null && singleLineIfNestLevel.Count > 0 && StringHelper.LineStartsWith(line.TrimStart(), "End " + singleLineIfNestLevel.Peek(), false, false))
		{
			singleLineIfNestLevel.Pop();
			// Callers test only for null, so null must mean that no lambda is open.
			if (singleLineIfNestLevel.Count == 0)
				singleLineIfNestLevel = null;
		}

		foreach (string s in MethodDeclarationStatementParts)
		{
			int beginIndex = -1;
			while ((beginIndex = StringHelper.FindCodeWord(line, s, beginIndex + 1, false, false)) > -1)
			{
				if (App.ProgramCanceled)
					return;

				// Skipping a match keeps the loop moving, because the next FindCodeWord starts at
				// beginIndex + 1.
				if (StringHelper.CharAtIndex(line, beginIndex + s.Length) != '(')
					continue;

				int methodNameIndex = line.IndexOf('(', beginIndex);
				int endIndex = CSharp_VB_Main.GetClosingBraceIndex(line, methodNameIndex, CharHelper.BraceType.Round);
				if (endIndex == -1)
					continue;

				bool isIterator = StringHelper.LineEndsWith(line.Substring(0, methodNameIndex).TrimEnd(), "Iterator Function", false, false);

				// For "Iterator Function(...)", the word Iterator is removed from this local copy
				// and every index is shifted back by its length. This keeps the end-of-line
				// comparison below consistent with the shortened line.
				if (isIterator)
				{
					int iteratorIndex = StringHelper.FindLastCodeWord(line, "Iterator", methodNameIndex, false, false);

					line = line.Remove(iteratorIndex, "Iterator".Length);
					beginIndex -= "Iterator".Length;
					methodNameIndex -= "Iterator".Length;
					endIndex -= "Iterator".Length;
				}

				if (endIndex == line.Length - 1)
				{
					singleLineIfAdded = true;

					if (singleLineIfNestLevel == null)
						singleLineIfNestLevel = new Stack<string>();

					singleLineIfNestLevel.Push(s);
				}
			}
		}
	}

	/// <summary>
	/// Every "System." is removed first, so "System.Int32.Parse" and "Int32.Parse" reach the same
	/// case. The result comes from DataTypeHelper.GetTypeName, and a call not in the switch, such
	/// as "String.Parse", gives "".
	/// </summary>
	public static string GetConversionMethodTypeName(string methodCall)
	{
		methodCall = methodCall.Replace("System.", "");

		switch (methodCall)
		{
			case "Convert.ToInt32":
			case "Int32.Parse":
			case "int.Parse":
				return DataTypeHelper.GetTypeName(DataType.Int);
			case "Convert.ToUInt32":
			case "UInt32.Parse":
			case "uint.Parse":
				return DataTypeHelper.GetTypeName(DataType.UnsignedInt);
			case "Convert.ToInt64":
			case "Int64.Parse":
			case "long.Parse":
				return DataTypeHelper.GetTypeName(DataType.Long);
			case "Convert.ToUInt64":
			case "UInt64.Parse":
			case "ulong.Parse":
				return DataTypeHelper.GetTypeName(DataType.UnsignedLong);
			case "Convert.ToInt16":
			case "Int16.Parse":
			case "short.Parse":
				return DataTypeHelper.GetTypeName(DataType.Short);
			case "Convert.ToUInt16":
			case "UInt16.Parse":
			case "ushort.Parse":
				return DataTypeHelper.GetTypeName(DataType.UnsignedShort);
			case "Convert.ToBoolean":
			case "Boolean.Parse":
			case "bool.Parse":
				return DataTypeHelper.GetTypeName(DataType.Boolean);
			case "Convert.ToString":
				return DataTypeHelper.GetTypeName(DataType.String);
			case "Convert.ToDouble":
			case "Double.Parse":
			case "double.Parse":
				return DataTypeHelper.GetTypeName(DataType.Double);
			case "Convert.ToSingle":
			case "Single.Parse":
			case "float.Parse":
				return DataTypeHelper.GetTypeName(DataType.Float);
			case "Convert.ToChar":
			case "Char.Parse":
			case "char.Parse":
				return DataTypeHelper.GetTypeName(DataType.Char);
			case "Convert.ToDateTime":
			case "DateTime.Parse":
				return DataTypeHelper.GetTypeName(DataType.Date);
			case "Convert.ToByte":
			case "Byte.Parse":
			case "byte.Parse":
				return DataTypeHelper.GetTypeName(DataType.Byte);
			case "Convert.ToSByte":
			case "SByte.Parse":
			case "sbyte.Parse":
				return DataTypeHelper.GetTypeName(DataType.SByte);
			case "Convert.ToDecimal":
			case "Decimal.Parse":
			case "decimal.Parse":
				return DataTypeHelper.GetTypeName(DataType.Decimal);
			default:
				return "";
		}
	}
}
