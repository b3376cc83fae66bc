/*
 * Rewrites single source lines during a language conversion, turning members, properties,
 * indexers, operators and functions into other call forms. IsTypeContext and IsTypeReference
 * decide whether a name at a given position is used as a type, using the surrounding text and the
 * languages held in App._g42 and App._g43. The other methods change the line through a ref
 * parameter. Most of them loop over every match and stop early when App._g21 is set. The
 * assignment finders TryGetAssignment and TryGetIndexerAssignment supply the operator and right
 * side that ConvertAssignmentToSetter turns into a setter call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

internal static partial class MemberConversion
{
	/// <summary>
	/// Marker value for the qualifier argument. It makes ConvertPropertyAccess and
	/// ConvertMemberToFunction match ".member" after any object instead of one fixed qualifier.
	/// </summary>
	public const string AnyQualifier = "<any>";
	/// <summary>
	/// Returns true when the text around a name marks a type position. precedingEnd is where the
	/// name starts and afterStart is just past it. The checks run on the trimmed text before the
	/// name: a trailing " As", _g2229._g2418, "(Of" or "GetType(", or a TypeOf clause followed by
	/// Is, IsNot, == or !=. A following "(Of " also counts. Keyword comparisons are
	/// case-insensitive only for VB source.
	/// </summary>
	public static bool IsTypeContext(string line, int precedingEnd, int afterStart)
	{
		bool IsVB = (App._g42 == SourceLanguage.VBCode);
		// check for generic method:
		if (afterStart < line.Length && _g1454._g1466(line.Substring(afterStart).TrimStart(new char[0]), "(Of ", false, IsVB))
		{
			return true;
		}
		if (precedingEnd > 0)
		{
			string clause = line.Substring(0, precedingEnd).TrimEnd(new char[0]);
			if (_g1454._g1467(clause, " As", false, IsVB) || _g1454._g1467(clause, _g2229._g2418, false, true) || _g1454._g1467(clause, "(Of", false, IsVB) || _g1454._g1467(clause, "GetType(", false, IsVB))
			{
				return true;
			}
			if (_g1454._g1491(clause, "TypeOf", 0, false, IsVB) > -1)
			{
				if (_g1454._g1467(clause, " Is", false, IsVB) || _g1454._g1467(clause, " IsNot", false, IsVB))
				{
					return true;
				}
				if (_g1444._g1449(clause, "==") || _g1444._g1449(clause, "!="))
				{
					return true;
				}
			}
		}
		// Handles a later entry in a comma-separated round-bracket list. It qualifies when its
		// bracket opens a "(Of " list, or when the text before that bracket ends with one of the
		// keywords in _g1936._g1937.
		if (precedingEnd > 0 && _g1454._g1508(line, precedingEnd - 1) == ',' && _g229._g237(line, precedingEnd, BracketType.Round))
		{
			int RoundStart = _g229._g231(line, precedingEnd, BracketType.Round);
			if (RoundStart > -1)
			{
				if (_g1454._g1466(line.Substring(RoundStart), "(Of ", false, IsVB))
				{
					return true;
				}
				string Preceding = line.Substring(0, RoundStart).TrimEnd(new char[0]);
				foreach (string keyword in _g1936._g1937)
				{
					if (_g1454._g1467(Preceding, keyword, false, IsVB))
					{

						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Decides whether typeName at start is a type reference that may be replaced. It first accepts
	/// any IsTypeContext match. Otherwise it rejects by the character after the name, by checks on
	/// the bare name, and by the character before it, and accepts when none of these rule it out.
	/// nullableAccess is true only on an accepted reference whose replacement passes the '?' test
	/// and is followed directly by '.'.
	/// </summary>
	public static bool IsTypeReference(string line, int start, string typeName, string replacement, out bool nullableAccess)
	{
		nullableAccess = false;

		int PrecedingStart = start;
		int AfterStart = start + typeName.Length;
		if (IsTypeContext(line, start, AfterStart))
		{
			if (App._g42 == SourceLanguage.VBCode || App._g42 == SourceLanguage.CSharpCode)
			{
				if (_g1444._g1447(replacement, '?') &&AfterStart < line.Length && _g1454._g1506(line, AfterStart) == '.')
					nullableAccess = true;
			}
			return true;
		}
		string Preceding = line.Substring(0, PrecedingStart);
		char AfterChar = '\0';
		if (AfterStart < line.Length)
		{
			// AfterChar stays '\0' when the name ends the line, so none of the operator checks
			// below reject it.
			if (_g1444._g1448(line.Substring(AfterStart).TrimStart(new char[0]), "DorbevoIntDiv"))
			{
				return false;
			}
			AfterChar = _g1454._g1506(line, AfterStart);
			// A following arithmetic or single bitwise operator means the name is an operand, not
			// a type. "||" and "&&" are excluded here because they are logical operators.
			if (AfterChar == '-')
				return false;
			if (AfterChar == '+' || AfterChar == '/' || (AfterChar == '|' && !_g1444._g1448(line.Substring(AfterStart).TrimStart(new char[0]), "||")))
				return false;
			if (AfterChar == '*' || (AfterChar == '&' && !_g1444._g1448((line.Substring(AfterStart).TrimStart(new char[0])), "&&")))
			{
				// '*' and single '&' after a name can form pointer or reference types, so they
				// reject only when neither language is C++.
				if (App._g43 != SourceLanguage.CPlusCode && App._g42 != SourceLanguage.CPlusCode)
					return false;
			}
			else if (AfterChar == '(')
			{
				if (App._g43 == SourceLanguage.CPlusCode || App._g42 == SourceLanguage.CPlusCode)
				{
					// In C++ a name followed by '(' is also kept after '=', not only after the
					// _g2229._g2418 keyword.
					if (!_g1454._g1467(Preceding, _g2229._g2418 + " ", false, true) && (start <= 0 || _g1454._g1508(line, start - 1) != '='))
						return false;
				}
				else
				{
					// We do this differently because we don't want to convert:  return (T) Expression;
					// which could be a cast, but out of the expression, not just the right operand
					if (!_g1454._g1467(Preceding, _g2229._g2418 + " ", false, true))
						return false;
				}
			}
			else if (AfterChar == '<')
			{
				// allow C# generic method of type: T, ...
				int LtStart = line.IndexOf('<', AfterStart);
				// For a name followed by '<', the matching angle bracket is located. The reference
				// is rejected only when that bracket is followed by '(' (a generic call) and
				// _g2229._g2418 does not come before it.
				int LtEnd = _g229._g246(line, LtStart);
				if (LtEnd > -1 && LtEnd + 1 < line.Length && _g1454._g1506(line, LtEnd + 1) == '(')
				{
					if (!_g1454._g1467(Preceding, _g2229._g2418 + " ", false, true))
						return false;
				}
			}
			else if (AfterChar == '=')
			{
				// In VB a name before '=' is accepted only at the line start or after " As ". In
				// every other language, '=' rejects it.
				if (App._g43 == SourceLanguage.VBCode || App._g42 == SourceLanguage.VBCode)
				{
					if (PrecedingStart > 0)
					{
						if (!_g1454._g1467(Preceding, " As ", false, App._g42 == SourceLanguage.VBCode))
							return false;
					}
				}
				else
					return false;
			}
			else if (AfterChar == '!')
				return false;
			else if (AfterChar == '['
					&& PrecedingStart > 0
					&& !_g1444._g1449(Preceding.TrimEnd(new char[0]), _g2229._g2418))
			{
				// we don't want to trigger on a collection assignment that has brackets [] or when an element of [] is a cast
				char precedingChar = _g1454._g1508(line, PrecedingStart - 1);
				// Before '[', the name is kept only if the preceding character is '\0', '<', '(',
				// '.', a letter, a digit or '_'. Any other character, such as an operator or a
				// space, rejects it.
				if (precedingChar != '\0' && precedingChar != '<' && precedingChar != '(' && precedingChar != '.' && !char.IsLetter(precedingChar) && !char.IsDigit(precedingChar) && precedingChar != '_')
					return false;
			}
			if (App._g43 == SourceLanguage.VBCode || App._g42 == SourceLanguage.VBCode)
			{
				if (_g1454._g1466(line.Substring(AfterStart), " As ", false, App._g42 == SourceLanguage.VBCode))
					return false;
			}
		}
		// Dotted names skip these three _g2478 checks. Any one of the checks reports false for a
		// simple name.
		if (typeName.IndexOf('.') == -1)
		{
			if (_g2478._g977(typeName))
				return false;
			if (_g2478._g979(typeName))
				return false;
			if (_g2478._g986(typeName))
				return false;
		}
		if (PrecedingStart > 0)
		{
			char PrecedingChar = _g1454._g1508(line, PrecedingStart - 1);
			// When '>' comes before the name, the matching '<' is found. The name is rejected if
			// the text before that bracket ends with typeName or replacement, which means the type
			// appears again inside its own generic argument list.
			if (PrecedingChar == '>')
			{
				int LtStart = line.LastIndexOf('>', PrecedingStart - 1);
				int RoundStart = _g229.Copyright_LorriVik_g235(line, LtStart, BracketType.Angle);
				if (RoundStart > -1)
				{
					if (_g1444._g1449(line.Substring(0, RoundStart).TrimEnd(new char[0]), typeName) || _g1444._g1449(line.Substring(0, RoundStart).TrimEnd(new char[0]), replacement))
					{
						return false;
					}
				}
			}
			else if (PrecedingChar == '(')
			{
				// Inside '(', the name is a type only when the bracket belongs to
				// Keywords.Default, a C# foreach, or a Java or C++ for loop. For any other '(' the
				// checks fall through to the final acceptance.
				if (_g1454._g1467(Preceding, Keywords.Default + "(", false, false))
					return true;
				if (App._g43 == SourceLanguage.CSharpCode || App._g42 == SourceLanguage.CSharpCode)
				{
					if (_g1454._g1467(Preceding, "foreach (", false, true))
						return true;
				}
				if (App._g43 == SourceLanguage.JavaCode || App._g42 == SourceLanguage.JavaCode || App._g43 == SourceLanguage.CPlusCode || App._g42 == SourceLanguage.CPlusCode)
				{
					if (_g1454._g1467(Preceding, "for (", false, true))
						return true;
				}
			}
			else if (PrecedingChar == ']')
			{
				return false;
			}
			else if (Copyright_LorriVik_g645._g647(PrecedingChar))
			{
				// For an identifier character just before the name, the word before it decides. An
				// empty word or a type-declaring keyword accepts the name, VB access modifiers
				// reject it, and words passing _g666 accept unless _g1101 flags them.
				string PrecedingAlpha = Copyright_LorriVik_g645._g651(line.Substring(0, PrecedingStart));
				if (PrecedingAlpha.Length == 0)
					return true;
				switch (PrecedingAlpha)
				{
					case "class":
					case "struct":
					case "interface":
					case "enum":
					case "delegate":
						return true;
				}
				if (App._g43 == SourceLanguage.VBCode || App._g42 == SourceLanguage.VBCode)
				{
					switch (PrecedingAlpha)
					{
						case "Class":
						case "Structure":
						case "Interface":
						case "Enum":
						case "Delegate":
							return true;
						case "Public":
						case "Private":
						case "Friend":
						case "Protected":
						case "Shadows":
							return false;
					}
				}
				if (_g666._g679(PrecedingAlpha))
				{
					if (_g1101.Copyright_LorriVik_g1135(PrecedingAlpha))
					{
						return false;
					}
					return true;
				}
				else if (_g666._g678(PrecedingAlpha))
				{
					if (_g1101.Copyright_LorriVik_g1135(PrecedingAlpha))
					{
						return false;
					}
					return true;
				}

				return false;
			}
		}
		if (App._g42 == SourceLanguage.VBCode || App._g42 == SourceLanguage.CSharpCode)
		{
			if (_g1444._g1447(replacement, '?') && AfterChar == '.')
				nullableAccess = true;
		}
		return true;
	}
	/// <summary>
	/// index must point at the dot. Only the member name after it is swapped. The match is
	/// case-insensitive, and the dot and anything that follows stay in place.
	/// </summary>
	public static bool ReplaceMember(ref string line, int index, string member, string replacement)
	{
		if (index < line.Length && _g1454._g1466(line.Substring(index), "." + member, false, true))
		{
			_g1454._g1484(ref line, index + 1, member.Length, replacement);
			return true;
		}
		return false;
	}
	/// <summary>
	/// Renames ".method(" at index only when the call has exactly argCount arguments. The argument
	/// count comes from splitting the bracket contents on ','. An empty argument list matches only
	/// argCount 0, and a non-empty one never matches 0.
	/// </summary>
	public static bool ReplaceMethodWithArgCount(ref string line, int index, string method, string replacement, int argCount)
	{
		if (line.IndexOf('(') > -1 && index < line.Length && _g1454._g1466(line.Substring(index), "." + method + "(", false, true))
		{
			int openParen = line.IndexOf('(', index);
			string Args = _g229.Copyright_LorriVik_g230(line, openParen, BracketType.Round).Trim();
			if (Args.Length == 0 && argCount > 0)
				return false;
			if (Args.Length > 0 && argCount == 0)
				return false;
			if ((Args.Length == 0 && argCount == 0) || (_g1454._g1489(Args, ',', false).Length == argCount))
			{
				_g1454._g1484(ref line, index + 1, method.Length, replacement);
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Turns an indexer access at index into a getter or setter call. In VB the brackets are round
	/// and in other languages square. The comma-separated parts inside the brackets must number
	/// exactly dimensions. A single space before the bracket is removed first, so that Start points
	/// at the bracket itself.
	/// </summary>
	public static bool ConvertIndexer(ref string line, int index, int dimensions, string getter, string setter)
	{
		string dim;
		int Start;
		if (App._g43 == SourceLanguage.VBCode)
		{
			if (index < line.Length && _g1444._g1446(line.Substring(index).TrimStart(new char[0]), '('))
			{
				Start = line.IndexOf('(', index);
				if (Start != index && line[Start - 1] == ' ')
				{
					line = line.Remove(Start - 1, 1);
					Start--;
				}
			}
			else
				return false;
			dim = _g229.Copyright_LorriVik_g230(line, Start, BracketType.Round);
		}
		else
		{
			if (index < line.Length && _g1444._g1446(line.Substring(index).TrimStart(new char[0]), '['))
			{
				Start = line.IndexOf('[', index);
				if (Start != index && line[Start - 1] == ' ')
				{
					line = line.Remove(Start - 1, 1);
					Start--;
				}
			}
			else
				return false;
			dim = _g229.Copyright_LorriVik_g230(line, Start, BracketType.Square);
		}

		if (dim.Trim().Length > 0 && dimensions == _g1454._g1489(dim, ',', false).Length)
		{
			int End;
			if (App._g43 == SourceLanguage.VBCode)
				End = _g229._g234(line, Start, BracketType.Round);
			else
				End = _g229._g234(line, Start, BracketType.Square);
			if (End > -1)
			{
				string Op, Right;
				// The assignment must be detected before the brackets change, because
				// TryGetIndexerAssignment looks for the original square bracket. End is replaced
				// before text is inserted at Start, since inserting at Start would shift End.
				bool IsAssignment = TryGetIndexerAssignment(line, Start, out Right, out Op);
				_g1454._g1484(ref line, Start, 1, "(");
				_g1454._g1484(ref line, End, 1, ")");
				if (IsAssignment)
				{
					line = line.Insert(Start, "." + setter);
					// Start + 1 skips the dot inserted above, so the setter name is what
					// ConvertAssignmentToSetter works on.
					ConvertAssignmentToSetter(ref line, setter, Start + 1, Op, Right, setter);
				}
				else
					line = line.Insert(Start, "." + getter);
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// When "." + property follows end and is not already called, the span from start through the
	/// property becomes method(target). start then moves by method.Length + 1, so with method "Len"
	/// it advances 4 and lands at the target inside the new parentheses.
	/// </summary>
	public static void ConvertPropertyToCall(ref string line, string target, string property, string method, ref int start, ref int end)
	{
		if (end >= line.Length)
		{
			return;
		}
		if (_g1444._g1448(line.Substring(end), "." + property))
		{
			int nextChar = end + 1 + property.Length;
			if (nextChar < line.Length && _g1454._g1506(line, nextChar) == '(')
			{
				return;
			}
			_g1454._g1484(ref line, start, nextChar - start, method + "(" + target + ")");
			start = start + method.Length + 1;
		}
	}
	/// <summary>
	/// Rewrites every matching property use on the line. Assignments become setter calls when
	/// setter is non-empty, and reads become getter() when getter is non-empty. Start is the index
	/// of the property name itself. The search resumes one character past each match.
	/// </summary>
	public static void ConvertPropertyAccess(ref string line, string qualifier, string property, string setter, string getter, bool ignoreCase)
	{
		string TestString;
		if (qualifier == AnyQualifier)
			TestString = "." + property;
		else if (qualifier.Length == 0)
			TestString = property;
		else
			TestString = qualifier + "." + property;
		int idx = -1;
		while ((idx = _g1454.Copyright_LorriVik_g1490(line, TestString, idx + 1, false, ignoreCase)) > -1)
		{
			if (App._g21)
				return;
			int Start;
			string ObjInvokeClass;
			if (qualifier == AnyQualifier)
			{
				// For AnyQualifier, a dot after a space is skipped. So is an object expression
				// that _g2102._g139 flags, or one whose object.property _g2478._g993 flags.
				if (idx > 0 && line[idx - 1] == ' ')
					continue;
				ObjInvokeClass = _g1036.Copyright_LorriVik_g1095(line, idx + 1);
				if (ObjInvokeClass.Length > 0 && (_g2102._g139(ObjInvokeClass) || _g2478._g993(ObjInvokeClass + "." + property)))
					continue;
				Start = idx + 1;
			}
			else if (qualifier.Length > 0)
				Start = idx + qualifier.Length + 1;
			else
			{
				if (Copyright_LorriVik_g645._g652(line, idx))
					continue;
				Start = idx;
			}
			string Op, Right;
			if (TryGetAssignment(line, property, Start, out Right, out Op))
			{
				if (setter.Length > 0)
				{
					bool HasSemicolon;
					// The trailing semicolon is removed from both line and Right before the setter
					// rewrite and added back once after it. This keeps it outside the setter's
					// closing parenthesis.
					if (_g1444._g1447(line, ';'))
					{
						line = line.TrimEnd(';');
						Right = Right.TrimEnd(';');
						HasSemicolon = true;
					}
					else
						HasSemicolon = false;
					ConvertAssignmentToSetter(ref line, property, Start, Op, Right, setter);
					if (HasSemicolon)
						line = line + ";";
				}
			}
			else if (getter.Length > 0)
			{
				int nextChar = Start + property.Length;
				// A property already followed by '(' is a call, so it is left alone.
				if (nextChar != line.Length && _g1454._g1506(line, nextChar) == '(')
				{
					continue;
				}
				_g1454._g1484(ref line, Start, property.Length, getter + "()");
			}
		}
	}
	/// <summary>
	/// Convenience overload. A getter or setter conversion happens only when its name is non-empty,
	/// and the end position it computes is thrown away.
	/// </summary>
	public static void ConvertPropertyAt(ref string line, string property, string setter, string getter, int index)
	{
		int end = index + property.Length;
		ConvertPropertyAt(ref line, property, index, getter.Length > 0, setter.Length > 0, getter, setter, false, ref end);
	}
	public static void ConvertPropertyAt(ref string line, string property, int index, bool convertGetter, bool convertSetter, ref int end)
	{
		// Derives accessor names by putting Keywords.Get or Keywords.Set in front of the property,
		// with any leading '@' removed.
		string getter = Keywords.Get + property.TrimStart('@');
		string setter = Keywords.Set + property.TrimStart('@');
		ConvertPropertyAt(ref line, property, index, convertGetter, convertSetter, getter, setter, false, ref end);
	}
	/// <summary>
	/// Converts the single property occurrence at index and keeps end pointing just past the
	/// rewritten text, so the caller can continue scanning from there. The option parameter is not
	/// read.
	/// </summary>
	private static void ConvertPropertyAt(ref string line, string property, int index, bool convertGetter,
		bool convertSetter, string getter, string setter, bool option, ref int end)
	{
		string Op, Right;
		if (TryGetAssignment(line, property, index, out Right, out Op))
		{
			if (convertSetter)
			{
				if (App._g43 == SourceLanguage.CSharpCode || App._g43 == SourceLanguage.VBCode)
				{
					// For C# or VB targets, a setter rewrite is skipped where _g229._g237 flags
					// the index for curly brackets.
					if (_g229._g237(line, index, BracketType.Curly))
						return;
				}
				bool HasSemicolon;
				if (_g1444._g1447(line, ';'))
				{
					line = line.TrimEnd(';');
					Right = Right.TrimEnd(';');
					HasSemicolon = true;
				}
				else
					HasSemicolon = false;
				ConvertAssignmentToSetter(ref line, property, index, Op, Right, setter);
				// If the setter call now starts at index, end is moved one past its closing
				// parenthesis.
				if (index + setter.Length < line.Length && line[index + setter.Length] == '(')
				{
					int endParen = _g229._g234(line, index + setter.Length, BracketType.Round);
					if (endParen > -1)
						end = endParen + 1;
				}
				if (HasSemicolon)
					line = line + ";";
			}
		}
		else if (convertGetter)
		{
			if (end != line.Length && _g1454._g1506(line, end) == '(')
			{
				return;
			}
			_g1454._g1484(ref line, index, property.Length, getter + "()");
			// end grows by the length difference plus 2 for "()". For example, with property
			// "Count" (5), getter "GetCount" (8) and end 10, it becomes 10 + 8 - 5 + 2 = 15.
			end = end + getter.Length - property.Length + "()".Length;
		}
	}
	/// <summary>
	/// Replaces "left op right" with a setter call. The result is setter(right) for '=', or
	/// setter(left op right) for a compound operator. Everything after the operator is dropped. Any
	/// other operator leaves the line with its left side only and returns before the setter is
	/// written.
	/// </summary>
	public static void ConvertAssignmentToSetter(ref string line, string property, int start, string op, string right, string setter)
	{
		bool HadSemicolon = false;
		if (_g1444._g1447(line, ';'))
		{
			line = line.TrimEnd(';');
			right = right.TrimEnd(';');
			HadSemicolon = true;
		}
		int PostfixStart = start + property.Length;
		int dex;
		// When the property is followed by '(', the operator search starts after the matching ')'
		// so an operator inside the arguments is not taken.
		if (_g1454._g1506(line, PostfixStart) == '(')
		{
			int LeftParen = line.IndexOf('(', PostfixStart);
			int RightParen = _g229._g234(line, LeftParen, BracketType.Round);
			if (RightParen > -1)
				dex = _g1454.Copyright_LorriVik_g1490(line, op, RightParen, false, true);
			else
				dex = _g1454.Copyright_LorriVik_g1490(line, op, PostfixStart, false, true);
		}
		else
			dex = _g1454.Copyright_LorriVik_g1490(line, op, PostfixStart, false, true);
		line = line.Substring(0, dex).TrimEnd(new char[0]);
		string PropertyName = line;
		// PropertyName holds the left side, used as the current value in compound assignments. A
		// name starting with "set" has that first character handed to _g1484 with "g".
		if (_g1444._g1448(PropertyName.Substring(start).TrimStart(new char[0]), "set"))
			_g1454._g1484(ref PropertyName, start, 1, "g");
		PropertyName = PropertyName.TrimStart(new char[0]);

		string Dimension;
		// A trailing parenthesised argument list on the left side is removed from the line. Its
		// non-empty contents become leading setter arguments, so the indexed left side a(i) with
		// '=' and right side 5 gives setter(i, 5).
		if (line[line.Length - 1] == ')')
		{
			int dim_end = line.Length - 1;
			int dim_start = _g229.Copyright_LorriVik_g235(line, dim_end, BracketType.Round);
			string dim_outside = _g229.Copyright_LorriVik_g230(line, dim_start, dim_end).Trim();
			if (dim_outside.Length > 0)
				Dimension = dim_outside + ", ";
			else
				Dimension = "";
			line = line.Remove(dim_start, 1 + dim_end - dim_start);
		}
		else
		{
			Dimension = "";
		}
		string Invocation;
		switch (op)
		{
			case "=":
				Invocation = setter + "(" + Dimension + right + ")";
				break;
			case "+=":
			case "-=":
			case "*=":
			case "/=":
			case "&=":
			case "|=":
			case "^=":
				// op[0] is the bare operator. For example, op "+=", setter "SetX", PropertyName
				// "obj.X" and right "5" give "SetX(obj.X + 5)".
				char Operator = op[0];
				Invocation = setter + "(" + Dimension + PropertyName + " " + Operator + " " + right + ")";
				break;
			default:
				return;
		}

		_g1454._g1484(ref line, start, property.Length, Invocation);
		// add removed semicolon back once:
		if (HadSemicolon)
			line = line + ";";
	}
	/// <summary>
	/// Detects an assignment whose left side ends with name at start. On success it reports the
	/// operator and the trimmed right side. '=' is chosen only when the text is not "==". The
	/// compound operators are tested in a fixed order.
	/// </summary>
	public static bool TryGetAssignment(string line, string name, int start, out string right, out string op)
	{
		right = "";
		op = "";

		string PropIfLine = _g1036._g1076(line, start + name.Length, OperatorPrecedence.None);
		// VB uses '=' for both comparison and assignment, so a VB line counts only when nothing
		// precedes the left-side expression, as in a statement rather than an If condition.
		if (App._g43 == SourceLanguage.VBCode && line.Substring(0, start - (PropIfLine.Length - name.Length)).Trim().Length != 0)
		{
			return false;
		}
		string SquareLine = line.Substring(start + name.Length).TrimStart(new char[0]);
		if (_g1444._g1446(SquareLine, '=') && ! _g1444._g1448(SquareLine, "=="))
			op = "=";
		else if (_g1444._g1448(SquareLine, "+="))
			op = "+=";
		else if (_g1444._g1448(SquareLine, "-="))
			op = "-=";
		else if (_g1444._g1448(SquareLine, "*="))
			op = "*=";
		else if (_g1444._g1448(SquareLine, "/="))
			op = "/=";
		else if (_g1444._g1448(SquareLine, "&="))
			op = "&=";
		else if (_g1444._g1448(SquareLine, "|="))
			op = "|=";
		else if (_g1444._g1448(SquareLine, "^="))
			op = "^=";
		if (op.Length > 0)
		{
			int EndSquare = _g1444._g1451(line, op, start + name.Length);
			// For a C# '=' that _g229._g237 flags for curly brackets, right stays empty, yet true
			// is still returned.
			if (App._g43 == SourceLanguage.CSharpCode && op == "=" && _g229._g237(line, EndSquare, BracketType.Curly))
				right = "";
			else
				right = line.Substring(EndSquare + op.Length).Trim(); // must trim the right side also
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same as TryGetAssignment, but the operator is searched after the bracket closing the indexer
	/// at start. The bracket is round for VB and square otherwise. Without a closing bracket it
	/// returns false.
	/// </summary>
	public static bool TryGetIndexerAssignment(string line, int start, out string right, out string op)
	{
		right = "";
		op = "";

		string PropIfLine = _g1036._g1076(line, start, OperatorPrecedence.None);
		// In VB, the text before the bracket must be exactly the expression _g1036._g1076 returns,
		// so only a statement-leading indexer counts.
		if (App._g43 == SourceLanguage.VBCode && line.Substring(0, start).Trim() != PropIfLine)
		{
			return false;
		}

		int ClosingCharDex;
		if (App._g43 == SourceLanguage.VBCode)
		{
			ClosingCharDex = _g229._g234(line, start, BracketType.Round);
		}
		else
			ClosingCharDex = _g229._g234(line, start, BracketType.Square);

		if (ClosingCharDex > -1)
		{
			string SquareLine = line.Substring(ClosingCharDex + 1).TrimStart(new char[0]);
			if (_g1444._g1446(SquareLine, '=') && ! _g1444._g1448(SquareLine, "=="))
				op = "=";
			else if (_g1444._g1448(SquareLine, "+="))
				op = "+=";
			else if (_g1444._g1448(SquareLine, "-="))
				op = "-=";
			else if (_g1444._g1448(SquareLine, "*="))
				op = "*=";
			else if (_g1444._g1448(SquareLine, "/="))
				op = "/=";
			else if (_g1444._g1448(SquareLine, "&="))
				op = "&=";
			else if (_g1444._g1448(SquareLine, "|="))
				op = "|=";
			else if (_g1444._g1448(SquareLine, "^="))
				op = "^=";
			if (op.Length > 0)
			{
				int EndSquare = _g1444._g1451(line, op, ClosingCharDex + 1);
				right = line.Substring(EndSquare + op.Length).Trim(); // must trim the right side also
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Turns single-argument calls function(x) into x.member, adding "()" when asMethod is set.
	/// Arguments that _g645._g649 does not accept are wrapped in parentheses first, as (x).member.
	/// Calls with zero or several arguments are left unchanged.
	/// </summary>
	public static void ConvertFunctionToMember(ref string line, string function, string member, bool asMethod)
	{
		int start = -1;
		while ((start = _g1454._g1491(line, function, start + 1, true, true)) > -1)
		{
			if (App._g21)
				return;
			string preceding;
			int LeftParen = _g1036._g1046(line, start, function, out preceding);
			if (LeftParen > -1)
			{
				string txt = _g229.Copyright_LorriVik_g230(line, LeftParen, BracketType.Round).Trim();
				if (txt.Length > 0)
				{
					string[] cols = _g1454._g1489(txt, ',', false);
					if (cols.Length == 1)
					{
						int RightParen = _g229._g234(line, LeftParen, BracketType.Round);
						if (Copyright_LorriVik_g645._g649(txt))
						{
							_g1454._g1484(ref line, start, 1 + RightParen - start, txt + "." + member + (asMethod ? "()" : ""));
						}
						else
						{
							_g1454._g1484(ref line, start, 1 + RightParen - start, "(" + txt + ")." + member + (asMethod ? "()" : ""));
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Renames every call of function whose argument count equals argCount, and reports whether any
	/// call was renamed. With argCount above zero, a line without '(' is rejected at once. If
	/// _g2478._g981 flags a simple function name, the method returns false immediately.
	/// </summary>
	public static bool ReplaceFunctionName(ref string line, string function, string replacement, int argCount)
	{
		if (argCount > 0)
		{
			if (line.IndexOf('(') == -1)
			{
				return false;
			}
		}
		bool replaced = false;
		int NewIndex = -1;
		while ((NewIndex = _g1454._g1491(line, function, NewIndex + 1, false, true)) > -1)
		{
			if (App._g21)
				return false;
			string preceding;
			int LeftParen = _g1036._g1046(line, NewIndex, function, out preceding);
			if (LeftParen > -1)
			{
				string txt = _g229.Copyright_LorriVik_g230(line, LeftParen, BracketType.Round).Trim();
				if (txt.Length == 0 && argCount > 0 || (txt.Length > 0 && argCount == 0))
				{
					continue;
				}
				else
				{
					if ((txt.Length == 0 && argCount == 0) || _g1454._g1489(txt, ',', false).Length == argCount)
					{
						if (function.IndexOf('.') == -1 && _g2478._g981(function))
							return false;
						_g1454._g1484(ref line, NewIndex, function.Length, replacement);
						replaced = true;
					}
				}
			}
		}
		return replaced;
	}
	/// <summary>
	/// Turns qualifier.member property reads into function(object). An empty qualifier returns
	/// without changes. Outside VB, a member followed by '(' is a method call and is skipped.
	/// </summary>
	public static void ConvertMemberToFunction(ref string line, string qualifier, string member, string function, Scope kind)
	{
		string TestString;
		if (qualifier == AnyQualifier)
			TestString = "." + member;
		else if (qualifier.Length == 0)
			return;
		else
			TestString = qualifier + "." + member;
		int idx = -1;
		while ((idx = _g1454.Copyright_LorriVik_g1490(line, TestString, idx + 1, false, true)) > -1)
		{
			if (App._g21)
				return;
			int dotIndex = line.IndexOf('.', idx);
			if (App._g43 == SourceLanguage.VBCode || _g1454._g1506(line, dotIndex + 1 + member.Length) != '(')
			{
				string ObjInvokeClass = _g1036._g1076(line, dotIndex, OperatorPrecedence.None).Trim();
				if (ObjInvokeClass.Length > 0)
				{
					// A non-default kind or AnyQualifier accepts any object expression. Otherwise
					// the expression before the dot must equal qualifier.
					if (kind != default(Scope) || qualifier == AnyQualifier || ObjInvokeClass == qualifier)
					{
						int dex = _g1444._g1453(line, ObjInvokeClass, dotIndex);
						// The replaced span runs from the object's start through the member's last
						// character. For "a.Len", dotIndex is 1 and MethodExpEnd is 4, so the 5
						// characters from 0 are replaced.
						int MethodExpEnd = dotIndex + member.Length;
						_g1454._g1484(ref line, dex, 1 + MethodExpEnd - dex, function + "(" + ObjInvokeClass.Trim() + ")");
					}
				}
			}
		}
	}
	/// <summary>
	/// Replaces qualifier.member with qualifier.method(). The same qualifier and member rules apply
	/// as in ConvertMemberToFunction, but the object stays in front of the dot.
	/// </summary>
	public static void ConvertMemberToMethodCall(ref string line, string qualifier, string member, string method, Scope kind)
	{
		int idx = -1;
		while ((idx = _g1454.Copyright_LorriVik_g1490(line, qualifier + "." + member, idx + 1, false, true)) > -1)
		{
			if (App._g21)
				return;
			int LeftParen = line.IndexOf('.', idx);
			string ObjInvokeClass = _g1036._g1076(line, LeftParen, OperatorPrecedence.None).Trim();
			if (kind != default(Scope) || ObjInvokeClass == qualifier)
			{
				if (App._g43 == SourceLanguage.VBCode || _g1454._g1506(line, LeftParen + 1 + member.Length) != '(')
				{
					_g1454._g1484(ref line, LeftParen + 1, member.Length, method + "()");
				}
			}
		}
	}
	/// <summary>
	/// Turns obj.method() into function(obj) and, for C++ source, also obj-&gt;method(). It reports
	/// whether anything changed. closeIndex is the ')' of the first "()" after the match, so the
	/// whole expression from the object start is replaced.
	/// </summary>
	public static bool ConvertMethodToFunction(ref string line, string method, string function)
	{
		bool replaced = false;
		int NewIndex = -1;
		while ((NewIndex = _g1454.Copyright_LorriVik_g1490(line, "." + method + "()", NewIndex + 1, false, true)) > -1)
		{
			if (App._g21)
				return false;
			string JustExplicitArg = _g1036._g1076(line, NewIndex, OperatorPrecedence.None).Trim();
			if (JustExplicitArg.Length > 0)
			{
				int ExplicitObjectStart = _g1444._g1453(line, JustExplicitArg, NewIndex);
				int closeIndex = _g1444._g1451(line, "()", NewIndex) + 1;
				_g1454._g1484(ref line, ExplicitObjectStart, 1 + closeIndex - ExplicitObjectStart, function + "(" + JustExplicitArg.Trim() + ")");
				replaced = true;
			}
		}
		if (App._g42 == SourceLanguage.CPlusCode)
		{
			NewIndex = -1;
			while ((NewIndex = _g1454.Copyright_LorriVik_g1490(line, "->" + method + "()", NewIndex + 1, false, true)) > -1)
			{
				if (App._g21)
					return false;
				string JustExplicitArg = _g1036._g1076(line, NewIndex, OperatorPrecedence.None).Trim();
				if (JustExplicitArg.Length > 0)
				{
					int ExplicitObjectStart = _g1444._g1453(line, JustExplicitArg, NewIndex);
					int closeIndex = _g1444._g1451(line, "()", NewIndex) + 1;
					_g1454._g1484(ref line, ExplicitObjectStart, 1 + closeIndex - ExplicitObjectStart, function + "(" + JustExplicitArg.Trim() + ")");
					replaced = true;
				}
			}
		}
		return replaced;
	}
	/// <summary>
	/// Turns argument-free calls method() into property. Calls that have arguments stay unchanged.
	/// </summary>
	public static bool ConvertMethodToProperty(ref string line, string method, string property)
	{
		bool replaced = false;
		int NewIndex = -1;
		while ((NewIndex = _g1454._g1491(line, method, NewIndex + 1, false, true)) > -1)
		{
			// change from Method to Property
			if (App._g21)
				return false;
			string preceding;
			int dex = _g1036._g1046(line, NewIndex, method, out preceding);
			if (dex > -1)
			{
				string JustExplicitArg = _g229.Copyright_LorriVik_g230(line, dex, BracketType.Round).Trim();
				if (JustExplicitArg.Length == 0)
				{
					int closeParen = _g229._g234(line, dex, BracketType.Round);
					if (closeParen > -1)
					{
						// The closing parenthesis is removed before the opening one because
						// removing dex first would shift closeParen left by one.
						line = line.Remove(closeParen, 1);
						line = line.Remove(dex, 1);
					}
					_g1454._g1484(ref line, NewIndex, method.Length, property);
					replaced = true;
				}
			}
		}
		return replaced;
	}

	/// <summary>
	/// Rewrites target.method(x) starting at start into target[x], or target(x) for VB. It returns
	/// true whenever the call text is present, even when the argument count is not one and nothing
	/// changed.
	/// </summary>
	public static bool ConvertIndexedMethodCall(ref string line, string target, int start, string method)
	{
		if (_g1444._g1448(line.Substring(start), target + "." + method + "("))
		{
			int openParen = line.IndexOf('(', start + target.Length + 1 + method.Length);
			int prop_end = _g229._g234(line, openParen, BracketType.Round);
			if (prop_end > -1)
			{
				string args = _g229.Copyright_LorriVik_g230(line, openParen, prop_end).Trim();
				if (args.Length > 0)
				{
					string[] argsArray = _g1454._g1489(args, ',', false);
					if (argsArray.Length == 1)
					{
						if (App._g42 == SourceLanguage.VBCode)
							_g1454._g1484(ref line, start, 1 + prop_end - start, target + "(" + argsArray[0].Trim() + ")");
						else
							_g1454._g1484(ref line, start, 1 + prop_end - start, target + "[" + argsArray[0].Trim() + "]");
					}
				}
			}

			return true;
		}

		return false;
	}

	/// <summary>
	/// Turns a statement-leading setter call method(x) into property = x, keeping any object before
	/// it. The call must have one argument and its ')' must end the line, or come one character
	/// before the end to leave room for a terminator.
	/// </summary>
	public static bool ConvertPropertySetterCall(ref string line, string target, string method, string property)
	{
		int start = _g1454.Copyright_LorriVik_g1490(line, target + "." + method + "(", 0, false, true);
		bool qualified;
		// With an empty target, a missing ".method(" match falls back to a bare method( at the
		// line start, written back without a dot.
		if (start == -1 && target.Length == 0)
		{
			if (!_g1444._g1448(line.TrimStart(new char[0]), method + "("))
				return false;
			start = _g1454.Copyright_LorriVik_g1490(line, method + "(", 0, false, true);
			qualified = false;
		}
		else
		{
			if (target.Length > 0)
			{
				if (!_g1444._g1448(line.TrimStart(new char[0]), target + "." + method + "("))
					return false;
			}
			else
			{
				string Invocation = _g1036._g1076(line, start, OperatorPrecedence.None);
				if (Invocation.Length > 0)
				{
					_g1444._g1453(line, Invocation, start);
					if (!_g1444._g1448(line.TrimStart(new char[0]), Invocation + "." + method + "("))
						return false;
				}
			}
			qualified = true;
		}

		if (start > -1)
		{
			int openParen;
			if (qualified)
			{
				openParen = line.IndexOf('(', start + target.Length + 1 + method.Length);
			}
			else
			{
				openParen = line.IndexOf('(', start + method.Length);
			}
			int prop_end = _g229._g234(line, openParen, BracketType.Round);
			if (prop_end > -1)
			{
				string args = _g229.Copyright_LorriVik_g230(line, openParen, prop_end).Trim();
				if (args.Length > 0)
				{
					string[] argsArray = _g1454._g1489(args, ',', false);
					if (argsArray.Length == 1)
					{
						bool BigEnough;
						// For example, "obj.SetName(x);" has length 15 and prop_end 13 = 15 - 2,
						// which qualifies and becomes "obj.Name = x;".
						if (App._g42 == SourceLanguage.VBCode && prop_end == line.Length - 1)
							BigEnough = true;
						else if (prop_end == line.Length - 2)
							BigEnough = true;
						else
							BigEnough = false;
						if (BigEnough)
						{
							// When target is empty, start points at the dot, so the replacement
							// begins with "." and the object before it remains.
							if (qualified)
								_g1454._g1484(ref line, start, 1 + prop_end - start, target + "." + property + " = " + args);
							else
								_g1454._g1484(ref line, start, 1 + prop_end - start, property + " = " + args);
							return true;
						}
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Turns target.method(a, b) into target[a] = b, or target(a) = b for VB, under the same
	/// end-of-line rule as ConvertPropertySetterCall. It returns true once the call is found,
	/// whether or not the rewrite happened.
	/// </summary>
	public static bool ConvertIndexedSetterCall(ref string line, string target, string method)
	{
		int start = _g1454.Copyright_LorriVik_g1490(line, target + "." + method + "(", 0, false, true);
		if (start > -1)
		{
			int dex = line.IndexOf('(', start + target.Length + 1 + method.Length);
			int prop_end = _g229._g234(line, dex, BracketType.Round);
			if (prop_end > -1)
			{
				string args = _g229.Copyright_LorriVik_g230(line, dex, prop_end).Trim();
				if (args.Length > 0)
				{
					string[] argsArray = _g1454._g1489(args, ',', false);
					if (argsArray.Length == 2)
					{
						bool BigEnough;
						if (App._g42 == SourceLanguage.VBCode && prop_end == line.Length - 1)
							BigEnough = true;
						else if (prop_end == line.Length - 2)
							BigEnough = true;
						else
							BigEnough = false;
						if (BigEnough)
						{
							if (App._g42 == SourceLanguage.VBCode)
								_g1454._g1484(ref line, start, 1 + prop_end - start, target + "(" + argsArray[0].Trim() + ") = " + argsArray[1].Trim());
							else
								_g1454._g1484(ref line, start, 1 + prop_end - start, target + "[" + argsArray[0].Trim() + "] = " + argsArray[1].Trim());
						}
					}
				}
			}

			return true;
		}

		return false;
	}
	/// <summary>
	/// Unwraps function(args) to args wherever the argument count equals argCount. ignoreCase
	/// controls the search for the name.
	/// </summary>
	public static void RemoveFunctionWrapper(ref string line, string function, int argCount, bool ignoreCase)
	{
		if (line.IndexOf('(') > -1)
		{
			int start = -1;
			while ((start = _g1454._g1491(line, function + "(", start + 1, false, ignoreCase)) > -1)
			{
				if (App._g21)
					return;
				int openParen = line.IndexOf('(', start);
				int closeParen = _g229._g234(line, openParen, BracketType.Round);
				if (closeParen > -1)
				{
					string txt = _g229.Copyright_LorriVik_g230(line, openParen, closeParen).Trim();
					if ((txt.Length == 0 && argCount == 0) || _g1454._g1489(txt, ',', false).Length == argCount)
					{
						_g1454._g1484(ref line, start, 1 + closeParen - start, txt);
					}
				}
			}
		}
	}
	/// <summary>
	/// Replaces calls function(x) with a cast "(replacement)". The scan goes backwards from the
	/// line end, so edits never shift matches still to be visited. Name matching ignores case only
	/// when the input is VB.
	/// </summary>
	public static void ReplaceFunctionWithCast(ref string line, string function, string replacement)
	{
		if (line.IndexOf('(') > -1)
		{
			for (int start = line.Length; start > 0 && (start = _g1454._g1494(line, function + "(", start - 1, false, App._g43 != SourceLanguage.VBCode)) > -1; )
			{
				if (App._g21)
					return;
				int openParen = line.IndexOf('(', start);
				int closeParen = _g229._g234(line, openParen, BracketType.Round);
				if (closeParen > -1 && line.Length > closeParen + 1 && line[closeParen + 1] == '.')
				{
					// A call followed by '.' is wrapped whole, so F(x).y becomes (F(x)).y and the
					// cast covers the call before the member access. ')' is inserted first so that
					// closeParen is still valid, and start++ accounts for the new '('.
					line = line.Insert(closeParen, ")");
					line = line.Insert(start, "(");
					start++;
				}
				else if (closeParen > -1 && App._g42 != SourceLanguage.CPlusCode)
				{
					// Outside C++, the call's own parentheses are removed unless _g1036._g1084
					// accepts the argument text.
					string txt = _g229.Copyright_LorriVik_g230(line, openParen, closeParen).Trim();
					if (!_g1036._g1084(txt))
					{
						line = line.Remove(closeParen, 1);
						line = line.Remove(openParen, 1);
					}
				}
				_g1454._g1484(ref line, start, function.Length, "(" + replacement + ")");
			}
		}
	}

	/// <summary>
	/// Rewrites every binary op into function(left, right), with extraArg appended when it is
	/// non-empty. '^' gathers its operands at UnaryOps precedence and other operators at None. A
	/// match is skipped when excludedKeyword matches the word before it, or when either operand is
	/// empty.
	/// </summary>
	public static void ConvertOperatorToFunction(ref string line, string op, string function, string extraArg, bool wholeWord, string excludedKeyword)
	{
		int start = -1;
		while (line.Length > start + 1 && (start = _g1454.Copyright_LorriVik_g1490(line, op, start + 1, wholeWord, false)) > -1)
		{
			if (App._g21)
				return;
			if (excludedKeyword.Length > 0 && _g1454.Copyright_LorriVik_g1465(Copyright_LorriVik_g645.Copyright_LorriVik_g650(line.Substring(0, start)), excludedKeyword))
				continue;
			string leftOperand;
			if (op == "^")
				leftOperand = _g1036._g1076(line, start, OperatorPrecedence.UnaryOps);
			else
				leftOperand = _g1036._g1076(line, start, OperatorPrecedence.None);
			if (leftOperand.Trim().Length != 0)
			{
				string rightOperand, leftClean, rightClean;
				// Checks for a compound assignment, e.g. "x ^= y" becomes "x = x ^ y". After this
				// rewrite start is moved to the operator's new position.
				if (start + 1 < line.Length && line[start + 1] == '=')
				{
					string assignTarget = line.Substring(0, start).TrimEnd(new char[0]);
					line = assignTarget + " = " + leftOperand.Trim() + " " + op + " " + line.Substring(start + 2).TrimStart(new char[0]);
					// For example, "x ^= y" with start 2 becomes "x = x ^ y". start = 1 + 3 + 1 +
					// 1 = 6, the new index of '^'.
					start = assignTarget.Length + 3 + leftOperand.Trim().Length + 1;
				}
				if (op == "^")
					rightOperand = _g1036._g1077(line, start + op.Length - 1, OperatorPrecedence.UnaryOps);
				else
					rightOperand = _g1036._g1077(line, start + op.Length - 1, OperatorPrecedence.None);
				if (rightOperand.Trim().Length != 0)
				{
					// The replaced span runs from the left operand's start to the end of the right
					// operand.
					int Start = _g1444._g1453(line, leftOperand, start);
					int End = _g1444._g1451(line, rightOperand, start);
					int endDex = End + rightOperand.Length;
					leftClean = _g1036._g1083(leftOperand.Trim());
					rightClean = _g1036._g1083(rightOperand.Trim());
					if (extraArg.Length > 0)
						_g1454._g1484(ref line, Start, endDex - Start, function + "(" + leftClean + ", " + rightClean + ", " + extraArg + ")");
					else
						_g1454._g1484(ref line, Start, endDex - Start, function + "(" + leftClean + ", " + rightClean + ")");
				}
			}
		}
	}
	/// <summary>
	/// Turns function(args) with exactly argCount arguments into (_g2229._g2418
	/// typeName(args)).member. When argCount is zero, only an empty argument list matches.
	/// </summary>
	public static void ConvertFunctionToNewMember(ref string line, string function, string member, string typeName, int argCount)
	{
		if (line.IndexOf('(') > -1)
		{
			int start = -1;
			while ((start = _g1454._g1491(line, function + "(", start + 1, false, true)) > -1)
			{
				if (App._g21)
					return;
				int openParen = line.IndexOf('(', start);
				int dex = _g229._g234(line, openParen, BracketType.Round);
				if (dex != -1)
				{
					string txt = _g229.Copyright_LorriVik_g230(line, openParen, dex).Trim();
					if (txt.Length == 0)
					{
						if (argCount > 0)
							continue;
					}
					else
					{
						string[] cols = _g1454._g1489(txt, ',', false);
						if (cols.Length != argCount)
							continue;
					}
					_g1454._g1484(ref line, start, 1 + dex - start, "(" + _g2229._g2418 + " " + typeName + "(" + txt + "))." + member);
				}
			}
		}
	}

	/// <summary>
	/// Reverses ConvertFunctionToNewMember. It finds "_g2229._g2418 typeName(args)" followed by
	/// ".member", or the same wrapped in parentheses, and replaces the whole expression from the
	/// keyword or the outer '(' through member with function(args).
	/// </summary>
	public static void ConvertNewMemberToFunction(ref string line, string member, string function, string typeName, int argCount)
	{
		if (line.IndexOf('(') > -1)
		{
			int start = -1;
			while ((start = _g1454._g1491(line, _g2229._g2418 + " " + typeName + "(", start + 1, false, false)) > -1)
			{
				if (App._g21)
					return;
				int openParen = line.IndexOf('(', start);
				int dex = _g229._g234(line, openParen, BracketType.Round);
				if (dex != -1 && dex + 1 < line.Length)
				{
					int replaceStart, outerParen;
					if (_g1444._g1448(line.Substring(dex + 1), "." + member))
					{
						replaceStart = start;
					}
					else if (_g1444._g1448(line.Substring(dex + 1), ")." + member) && _g1454._g1508(line, start - 1) == '(')
					{
						// In the wrapped form, the outer '(' just before the keyword becomes the
						// start of the replaced span, so the wrapping parentheses go too.
						outerParen = line.LastIndexOf('(', start);
						replaceStart = outerParen;
					}
					else
						continue;
					int replaceEnd = _g1444._g1451(line, member, dex) + member.Length;
					string txt = _g229.Copyright_LorriVik_g230(line, openParen, BracketType.Round).Trim();
					if (txt.Length == 0)
					{
						if (argCount > 0)
							continue;
					}
					else
					{
						string[] cols = _g1454._g1489(txt, ',', false);
						if (cols.Length != argCount)
							continue;
					}
					_g1454._g1484(ref line, replaceStart, replaceEnd - replaceStart, function + "(" + txt + ")");
				}
			}
		}
	}
}
