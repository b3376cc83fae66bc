using System;

// The text, bracket, name and type helpers that MemberReferenceMatcher calls under the names of
// its own version, each written over the statement rewriters' helpers that do the same thing.

/// <summary>Options of QualifierParser.</summary>
internal enum ParseOptions
{
	None
}

/// <summary>Name tests of MemberReferenceMatcher.</summary>
internal static partial class IdentifierHelper
{
	/// <summary>True when the name at position follows a '.'.</summary>
	public static bool IsQualified(string line, int position) => Copyright_LorriVik_g645._g652(line, position);

	/// <summary>The last word of the text.</summary>
	public static string GetLastWord(string text) => Copyright_LorriVik_g645.Copyright_LorriVik_g650(text);

	/// <summary>The first word of the text.</summary>
	public static string GetFirstWord(string text) => Copyright_LorriVik_g645._g653(text);

	/// <summary>True for a (possibly dotted) name.</summary>
	public static bool IsIdentifier(string text) => Copyright_LorriVik_g645._g649(text);

	/// <summary>True for a character that starts a name.</summary>
	public static bool IsIdentifierStart(char c) => Copyright_LorriVik_g645._g646(c) || c == '@' || c == '[';

	public static bool IsSpace(char c) => char.IsWhiteSpace(c);

	/// <summary>The name without an escape ("@name" or "[name]") or a type character.</summary>
	public static string CleanIdentifier(string name)
	{
		string clean = name.Trim();
		if (clean.StartsWith("@", StringComparison.Ordinal))
			clean = clean.Substring(1);
		if (clean.StartsWith("[", StringComparison.Ordinal) && clean.EndsWith("]", StringComparison.Ordinal))
			clean = clean.Substring(1, clean.Length - 2);
		return clean.TrimEnd('%', '&', '@', '!', '#', '$');
	}
}

/// <summary>Qualifiers of member references.</summary>
internal static partial class QualifierParser
{
	/// <summary>The qualifier written before the name at position.</summary>
	public static string GetQualifier(string line, int position) => _g1036.Copyright_LorriVik_g1095(line, position);

	/// <summary>The name that follows the '.' at dotIndex (or starts the text when dotIndex is -1).</summary>
	public static string GetLastSegment(string text, int dotIndex, ParseOptions options)
	{
		string rest = text.Substring(dotIndex + 1);
		string name = Copyright_LorriVik_g645._g653(rest);
		if (rest.StartsWith("[", StringComparison.Ordinal) && rest.IndexOf(']') > 0)
			name = rest.Substring(0, rest.IndexOf(']') + 1);
		return name;
	}

	/// <summary>The qualifier that ends at the '.' at dotIndex.</summary>
	public static string GetQualifierPart(string text, int dotIndex, ParseOptions options) => _g1036._g1076(text, dotIndex, OperatorPrecedence.UnaryOps);

	/// <summary>The position of the argument list after the name at position, or -1; arguments gets its contents.</summary>
	public static int FindArgumentsStart(string line, int position, string name, out string arguments)
	{
		arguments = "";
		int after = position + name.Length;
		if (after >= line.Length || _g1454._g1506(line, after) != '(')
			return -1;
		int open = line.IndexOf('(', after);
		arguments = _g229.Copyright_LorriVik_g230(line, open, BracketType.Round);
		return open;
	}
}

/// <summary>Searches of MemberReferenceMatcher that pass over string literals.</summary>
internal static partial class TextHelper
{
	public static char NextNonSpaceChar(string text, int index) => _g1454._g1506(text, index);

	public static char PreviousNonSpaceChar(string text, int index) => _g1454._g1508(text, index);

	public static bool StartsWithWord(string text, string word, bool partialWord, bool matchCase) => _g1454._g1466(text, word, partialWord, matchCase);

	public static bool EndsWithWord(string text, string word, bool partialWord, bool matchCase) => _g1454._g1467(text, word, partialWord, matchCase);

	public static bool EqualsIgnoreCase(string first, string second) => _g1454.Copyright_LorriVik_g1465(first, second);

	public static int IndexOfOutsideStrings(string text, char find, int start) => _g1454.Copyright_LorriVik_g1490(text, find, start);

	public static int IndexOfKeyword(string text, string keyword, int start, bool partialWord, bool matchCase) => _g1454.Copyright_LorriVik_g1490(text, keyword, start, partialWord, matchCase);

	public static string[] SplitOutsideBrackets(string text, char separator, bool trim) => _g1454._g1489(text, separator, trim);

	/// <summary>The last position at or before start of the character outside brackets and string literals, or -1.</summary>
	public static int LastIndexOfOutsideBrackets(string text, char find, int start)
	{
		for (int i = Math.Min(start, text.Length - 1); i >= 0; i--)
		{
			if (text[i] == find && _g229.Copyright_LorriVik_g240(text, i) == 0 && !_g1454._g1497(text, i))
				return i;
		}
		return -1;
	}
}

/// <summary>Plain (exact case) text tests of MemberReferenceMatcher.</summary>
internal static partial class TextMatching
{
	public static bool StartsWith(string text, string find) => _g1444._g1448(text, find);

	public static bool EndsWith(string text, string find) => _g1444._g1449(text, find);

	public static bool Contains(string text, char find) => text.IndexOf(find) > -1;

	public static string RemoveSpaces(string text) => _g1444.Copyright_LorriVik_g1445(text);

	/// <summary>Where the qualifier that ends at or before position starts, or -1.</summary>
	public static int FindQualifierStart(string line, string qualifier, int position) => _g1444._g1453(line, qualifier, position);
}

/// <summary>Bracket matching of MemberReferenceMatcher.</summary>
internal static partial class BracketHelper
{
	public static int FindClosing(string text, int open, BracketKind kind) => _g229._g234(text, open, kind);

	public static int FindOpening(string text, int close, BracketKind kind) => _g229.Copyright_LorriVik_g235(text, close, kind);

	public static int FindClosingAngle(string text, int open) => _g229._g246(text, open);

	public static int FindOpeningAngle(string text, int close) => _g229.Copyright_LorriVik_g235(text, close, BracketKind.Angle);

	public static bool IsInside(string text, int index, BracketKind kind) => _g229._g237(text, index, kind);

	public static string GetContents(string text, int open, int close) => _g229.Copyright_LorriVik_g230(text, open, close);

	public static string GetContents(string text, int open, BracketKind kind) => _g229.Copyright_LorriVik_g230(text, open, kind);

	/// <summary>The close of the last group of a chain such as "(a)(b)" that starts at open, or -1.</summary>
	public static int FindChainEnd(string text, int open, BracketKind kind)
	{
		int close = _g229._g234(text, open, kind);
		while (close > -1 && close + 1 < text.Length && text[close + 1] == text[open])
		{
			int next = _g229._g234(text, close + 1, kind);
			if (next == -1)
				break;
			close = next;
		}
		return close;
	}

	/// <summary>The open of the first group of a chain such as "[a][b]" that ends at close, or -1.</summary>
	public static int FindChainStart(string text, int close, BracketKind kind)
	{
		int open = _g229.Copyright_LorriVik_g235(text, close, kind);
		while (open > 0 && text[open - 1] == text[close])
		{
			int previous = _g229.Copyright_LorriVik_g235(text, open - 1, kind);
			if (previous == -1)
				break;
			open = previous;
		}
		return open;
	}
}

/// <summary>The end of a member reference.</summary>
internal static partial class ExpressionParser
{
	/// <summary>
	/// The end of the member named at position: after the name and the argument or index lists
	/// that follow it; suffix is the text of those lists.
	/// </summary>
	public static int FindMemberEnd(string line, string memberName, int position, bool stopAtArguments, out string suffix)
	{
		int nameEnd = position + memberName.Length;
		int end = nameEnd;
		while (!stopAtArguments && end < line.Length && (line[end] == '(' || line[end] == '['))
		{
			int close = _g229._g234(line, end, line[end] == '(' ? BracketType.Round : BracketType.Square);
			if (close == -1)
				break;
			end = close + 1;
		}
		suffix = line.Substring(nameEnd, end - nameEnd);
		return end;
	}
}

/// <summary>Declarations in a line.</summary>
internal static partial class DeclarationHelper
{
	private static readonly string[] declaringWords = { "Dim", "Const", "Static", "Private", "Public", "Protected", "Friend", "Shared", "ReadOnly", "WithEvents", "Sub", "Function", "Property", "Event", "ByVal", "ByRef", "Optional", "ParamArray", "Each", "Class", "Structure", "Module", "Interface", "Enum", "Delegate" };

	/// <summary>True when the name at position is being declared there (after Dim, Sub, ByVal... or before As).</summary>
	public static bool IsDeclaredName(string line, string name, int position)
	{
		string before = Copyright_LorriVik_g645.Copyright_LorriVik_g650(line.Substring(0, position));
		foreach (string word in declaringWords)
		{
			if (_g1454.Copyright_LorriVik_g1465(before, word))
				return true;
		}
		int after = position + name.Length;
		return after < line.Length && _g1454._g1466(line.Substring(after).TrimStart(), "As", false, false) && _g1454._g1508(line, position - 1) != '.';
	}
}

/// <summary>The local variables of the method being converted.</summary>
internal static partial class LocalVariableTracker
{
	public static bool IsLocalVariable(string name) => _g2478._g977(name);
}

/// <summary>Keywords.</summary>
internal static partial class KeywordHelper
{
	/// <summary>True for a Visual Basic or C# keyword.</summary>
	public static bool IsKeyword(string word) => _g666._g674(word) || _g666._g669(word);

	/// <summary>True for the keyword of a built-in type.</summary>
	public static bool IsTypeKeyword(string word) => _g1101._g1141(word) != PrimitiveType.None;
}

/// <summary>Names of types.</summary>
internal static partial class TypeNameHelper
{
	/// <summary>True when the two names can denote the same type (one may lack leading qualifiers).</summary>
	public static bool NamesMatch(string first, string second)
	{
		return _g1454.Copyright_LorriVik_g1465(first, second) || _g1101._g1153(first, second) || _g1101._g1153(second, first);
	}

	/// <summary>
	/// Splits a qualifier that names a type (declared in the code, or in a library when
	/// lookupLibraries) into its name and type argument list.
	/// </summary>
	public static bool TryParseTypeName(string text, bool lookupLibraries, out string typeName, out string genericParameters, out string genericArguments)
	{
		string arrayPart;
		_g1036._g1048(text, out typeName, out genericParameters, out arrayPart);
		genericArguments = genericParameters;
		int arity = _g596._g606(genericParameters);
		bool known = DeclarationLookup._g971(typeName, arity) || (lookupLibraries && (_g372._g374.Copyright_LorriVik_g120(typeName, arity) != null || _g372.Copyright_LorriVik_g375.Copyright_LorriVik_g120(typeName, arity) != null));
		if (!known)
		{
			typeName = "";
			genericParameters = "";
			genericArguments = "";
		}
		return known;
	}
}

/// <summary>Type argument lists.</summary>
internal static partial class GenericHelper
{
	public static int CountGenericParameters(string typeArguments) => _g596._g606(typeArguments);
}

/// <summary>Well-known type names.</summary>
internal static partial class KnownTypes
{
	public const string ObjectTypeName = "System.Object";
}
