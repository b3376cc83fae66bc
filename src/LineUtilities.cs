using System.Collections.Generic;

/// <summary>How far an operand search reaches.</summary>
internal enum ExpressionSearch
{
	/// <summary>The plain operand: a name chain with its argument lists and indexes, a literal or a number.</summary>
	None
}

/// <summary>
/// Line-level helpers of the cleanup pass: operands around a position, the next code line,
/// end-of-line comments and commenting a line out.
/// </summary>
internal static partial class LineUtilities
{
	private static bool IsOperandChar(char c)
	{
		return Identifiers.IsIdentifierChar(c) || c == '.' || c == '@' || c == '$' || c == '%' || c == '#';
	}

	/// <summary>
	/// The operand that ends just before position (white space before position is skipped): a
	/// name chain with dots and its argument lists and indexes, a string or Char literal, or a
	/// number. It stops at white space, an operator, a comma or an unmatched opening bracket.
	/// </summary>
	public static string GetPrecedingExpression(string line, int position, ExpressionSearch search)
	{
		int end = position - 1;
		while (end >= 0 && char.IsWhiteSpace(line[end]))
			end--;
		int index = end;
		while (index >= 0)
		{
			char c = line[index];
			if (c == ')' || c == ']' || c == '}')
			{
				int open = Brackets.FindOpening(line, index);
				if (open < 0)
					break;
				index = open - 1;
			}
			else if (c == '"' || (c == 'c' || c == 'C') && index > 0 && line[index - 1] == '"' && StringAndCharUtilities.IsInsideStringLiteral(line, index - 1))
			{
				int quote = c == '"' ? index : index - 1;
				if (!StringAndCharUtilities.IsInsideStringLiteral(line, quote))
					break;
				int open = StringAndCharUtilities.LastIndexOfNonComment(line, '"', quote - 1);
				if (open < 0)
					break;
				index = open - 1;
			}
			else if (IsOperandChar(c))
			{
				index--;
			}
			else
			{
				break;
			}
		}
		return end < index + 1 ? "" : line.Substring(index + 1, end - index);
	}

	/// <summary>
	/// The operand that starts after position (white space after position is skipped), read the
	/// same way as GetPrecedingExpression.
	/// </summary>
	public static string GetFollowingExpression(string line, int position, ExpressionSearch search)
	{
		int start = position + 1;
		if (start < 0)
			start = 0;
		while (start < line.Length && char.IsWhiteSpace(line[start]))
			start++;
		int index = start;
		while (index < line.Length)
		{
			char c = line[index];
			if (c == '(' || c == '[' || c == '{')
			{
				int close = Brackets.FindClosing(line, index);
				if (close < 0)
					break;
				index = close + 1;
			}
			else if (c == '"')
			{
				int close = StringAndCharUtilities.FindStringLiteralEnd(line, index);
				if (close < 0)
					break;
				index = close + 1;
				if (index < line.Length && (line[index] == 'c' || line[index] == 'C'))
					index++;
			}
			else if (IsOperandChar(c))
			{
				index++;
			}
			else
			{
				break;
			}
		}
		return line.Substring(start, index - start);
	}

	/// <summary>
	/// The index of the next code line at or after start: not blank, not a comment and not a line
	/// already merged into another ("ignore"), or -1.
	/// </summary>
	public static int GetNextLineIndex(List<string> lines, int start)
	{
		for (int index = start < 0 ? 0 : start; index < lines.Count; index++)
		{
			string trimmed = lines[index].Trim();
			if (trimmed.Length == 0 || trimmed == "ignore" || TextSearch.StartsWith(trimmed, App.SourceCommentMarker))
				continue;
			return index;
		}
		return -1;
	}

	/// <summary>The line as a target comment, keeping its indentation.</summary>
	public static string CommentOut(string line)
	{
		return StringAndCharUtilities.GetIndentation(line) + App.TargetCommentMarker + StringAndCharUtilities.PrepareCommentText(line.TrimStart());
	}

	/// <summary>
	/// Splits the comment off the end of a code line: comment gets the text after the source
	/// comment marker (or "") and line keeps the code before it.
	/// </summary>
	public static void SplitEolComment(ref string line, out string comment)
	{
		int markerPos = StringAndCharUtilities.FindNonComment(line, App.SourceCommentMarker, 0, true, true);
		if (markerPos == -1)
		{
			comment = "";
			return;
		}
		comment = line.Substring(markerPos + App.SourceCommentMarker.Length);
		line = line.Substring(0, markerPos).TrimEnd();
	}

	/// <summary>
	/// True when the snippet conversion has nothing to do for the line: an Option statement, which
	/// the later passes handle as it stands.
	/// </summary>
	public static bool TryConvertSnippetLine(ref string line)
	{
		return StringAndCharUtilities.StartsWithWord(line.TrimStart(), "Option", false, false);
	}

	/// <summary>
	/// Joins compound assignment and comparison operators that the spacing fixes before it split
	/// apart, such as "+ =" (from "x+=True") back into "+=".
	/// </summary>
	public static void FixOperations(ref string line)
	{
		if (line.IndexOf('=') == -1)
			return;
		foreach (string op in new[] { "+", "-", "*", "/", "\\", "^", "&", "<", ">", ":" })
		{
			int position = -1;
			while ((position = StringAndCharUtilities.FindNonComment(line, op + " =", position + 1, true, true)) > -1)
			{
				// "x& = 1" declares a Long with its type character; that '&' is no operator.
				if (op == "&" && position > 0 && Identifiers.IsIdentifierChar(line[position - 1]))
					continue;
				line = line.Remove(position + 1, 1);
			}
		}
	}
}

/// <summary>Implicit line continuation of Visual Basic: a statement that goes on without " _".</summary>
internal static partial class LineContinuation
{
	private static readonly string[] ContinuingWords = { "And", "AndAlso", "Or", "OrElse", "Xor", "Mod", "Is", "IsNot", "Like", "From" };
	private static readonly string[] QueryClauses = { "Where", "Select", "Order By", "Group", "Join", "Let", "Distinct", "Skip", "Take", "Aggregate", "Into", "From", "On" };

	/// <summary>
	/// True when line cannot end its statement and the next line goes on with it: the line ends
	/// with a comma, an opening bracket, an operator or an operator keyword (or "From"/"With" of
	/// an initializer), the next line starts with a closing bracket, or it starts a query clause
	/// of a query begun on this line. endsWithQuote and startsWithQuote are set to whether this
	/// line ends with a quote and the next line starts with one.
	/// </summary>
	public static bool CommonLineContinuationCheck(string line, List<string> lines, int index, ref bool startsWithQuote, ref bool endsWithQuote)
	{
		string code = line.TrimEnd();
		int next = index + 1;
		while (next < lines.Count && lines[next] == "ignore")
			next++;
		string nextLine = next < lines.Count ? lines[next].Trim() : "";
		endsWithQuote = TextSearch.EndsWith(code, '"');
		startsWithQuote = TextSearch.StartsWith(nextLine, '"');

		if (code.Trim().Length == 0 || nextLine.Length == 0)
			return false;
		if (TextSearch.StartsWith(code.TrimStart(), '#') || TextSearch.StartsWith(nextLine, '#') || TextSearch.StartsWith(nextLine, App.SourceCommentMarker))
			return false;
		if (StringAndCharUtilities.IsInsideStringOrComment(code, code.Length - 1))
			return false;

		char last = code[code.Length - 1];
		// "Dim total&" ends with the type character of a Long, no operator.
		if (last == '&' && code.Length > 1 && Identifiers.IsIdentifierChar(code[code.Length - 2]))
			return false;
		switch (last)
		{
			case ',': case '(': case '{': case '=': case '&': case '+': case '-': case '*': case '/': case '\\': case '^': case '<':
				return true;
			case '>':
				// A '>' that closes an attribute or an XML element ends the statement.
				return Brackets.FindOpening(code, code.Length - 1, BracketType.Angle) == -1;
		}
		foreach (string word in ContinuingWords)
		{
			if (StringAndCharUtilities.EndsWithWord(code, word, false, false))
				return true;
		}
		if (StringAndCharUtilities.EndsWithWord(code, "With", false, false) && StringAndCharUtilities.IndexOfKeyword(code, "New", 0, false, false) > -1)
			return true;
		if (TextSearch.StartsWith(nextLine, ')') || TextSearch.StartsWith(nextLine, '}'))
			return true;
		if (StringAndCharUtilities.IndexOfKeyword(code, "From", 0, false, false) > -1 && StringAndCharUtilities.IndexOfKeyword(code, "In", 0, false, false) > -1)
		{
			foreach (string clause in QueryClauses)
			{
				if (StringAndCharUtilities.StartsWithWord(nextLine, clause, false, false))
					return true;
			}
		}
		return false;
	}
}
