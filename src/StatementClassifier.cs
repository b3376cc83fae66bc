using System;

/// <summary>Tells the kinds of Visual Basic statements apart by their first words.</summary>
internal static class StatementClassifier
{
	private static readonly string[] Modifiers = { "Public", "Private", "Friend", "Protected", "Partial", "MustInherit", "NotInheritable", "Shadows", "Shared", "Overrides", "Overridable", "NotOverridable", "MustOverride", "Overloads", "ReadOnly", "WriteOnly", "Static", "Default", "Async", "Iterator", "Widening", "Narrowing", "WithEvents" };

	/// <summary>The code of the line: trimmed, without its comment and leading attribute blocks.</summary>
	public static string CodeOf(string line)
	{
		string code = line;
		ConstantData.SplitTrailingComment(ref code, out string comment);
		code = code.Trim();
		while (StringFunctions.StartsWith(code, '<'))
		{
			int close = Brackets.IndexOfClosingBracket(code, 0);
			if (close == -1)
			{
				break;
			}
			code = code.Substring(close + 1).TrimStart();
		}
		return code;
	}

	/// <summary>The first word of the statement after its modifiers ("Sub" for "Public Shared Sub Main()").</summary>
	public static string FirstKeyword(string line)
	{
		string code = CodeOf(line);
		while (true)
		{
			string word = Identifiers.GetIdentifierOnRight(code, 0);
			if (word.Length == 0 || Array.IndexOf(Modifiers, word) == -1)
			{
				return word;
			}
			code = code.Substring(word.Length).TrimStart();
		}
	}

	/// <summary>
	/// True for a statement that opens a block: If ... Then (with nothing after Then), ElseIf,
	/// For, For Each, While, Do, Select Case, Try, Using, With, SyncLock. It tells whether the block
	/// is a loop, a condition or a Try.
	/// </summary>
	public static bool IsBlockStatement(string line, out bool isLoop, out bool isConditional, out bool isTry)
	{
		string code = CodeOf(line);
		string word = Identifiers.GetIdentifierOnRight(code, 0);
		isLoop = word == "For" || word == "While" || word == "Do";
		isTry = word == "Try" && code.Length == word.Length;
		isConditional = (word == "If" || word == "ElseIf") && StringTools.EndsWithAt(code, -1, VbKeywords.Then, false, false, true) || StringTools.StartsWithAt(code, 0, "Select Case ", false, false, true);
		return isLoop || isTry || isConditional || word == "Using" || word == "With" || word == "SyncLock";
	}

	/// <summary>True for a statement that closes a block opened by one IsBlockStatement knows.</summary>
	public static bool IsBlockEnd(string line)
	{
		string code = CodeOf(line);
		string word = Identifiers.GetIdentifierOnRight(code, 0);
		if (word == "Next" || word == "Loop" || word == "Wend")
		{
			return true;
		}
		return word == "End" && Array.IndexOf(new[] { "If", "While", "Select", "Try", "Using", "With", "SyncLock" }, Identifiers.GetIdentifierOnRight(code, "End".Length)) > -1;
	}
}
