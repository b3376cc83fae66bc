using System.Collections.Generic;
using System.Text;

/// <summary>The multi-line lambda blocks as the main pass joins them to their lines (LineConverter names this class LineJoiner).</summary>
internal static partial class DorbevoLambdaToken
{
	/// <summary>A line that opens a multi-line lambda takes its body lines out of the list, behind a token.</summary>
	public static void Prepare(ref string line, List<string> lines, int index, LineConverter.ConversionState state)
	{
		ProcessLambdaCodeBlockRecursively(ref line, lines, index, state);
	}

	/// <summary>Writes a line holding lambda tokens with the converted bodies in their place (true: the line is written).</summary>
	public static bool TryAppend(ref string line, StringBuilder output, LineConverter.ConversionState state)
	{
		return AddCodeBlockAtPlaceholders(ref line, output, state);
	}
}

/// <summary>The keywords of Visual Basic's multi-line lambdas.</summary>
internal static class BuiltInFunction
{
	public const string ActionBlockStart = "Function";
	public const string ActionBlockEnd = "End Function";
	public const string FuncBlockStart = "Sub";
	public const string FuncBlockEnd = "End Sub";
	/// <summary>The modifier of an iterator lambda ("Iterator Function").</summary>
	public const string OverloadModifier = "Iterator";
}

/// <summary>Text searches of the lambda blocks: keywords in code, tokens and the parameter list at the end of a line.</summary>
internal static class DorbevoStringHelper
{
	public const string NEW_LINE = "\r\n";

	/// <summary>The brackets a search for the start of a bracket group looks at.</summary>
	public enum SearchWhitespace
	{
		Round
	}

	/// <summary>True when text ends with the keyword in code (a whole word unless partial).</summary>
	public static bool EndsWithKeyword(string text, string keyword, bool partial, bool caseSensitive)
	{
		return StringAndCharUtilities.EndsWithWord(text.TrimEnd(), keyword, partial, caseSensitive);
	}

	/// <summary>True when text starts with the keyword (a whole word unless partial).</summary>
	public static bool StartsWithKeyword(string text, string keyword, bool partial, bool caseSensitive)
	{
		return StringAndCharUtilities.StartsWithWord(text, keyword, partial, caseSensitive);
	}

	/// <summary>The position of the bracket that opens the group closing at close, or -1.</summary>
	public static int LastIndexOfNoWhitespace(string text, int close, SearchWhitespace brackets)
	{
		return Brackets.FindOpening(text, close, BracketType.Round);
	}

	/// <summary>The last code position of find that starts at or before start, or -1.</summary>
	public static int IndexOf(string text, string find, int start)
	{
		return StringAndCharUtilities.LastIndexOfNonComment(text, find, start, true, true);
	}

	/// <summary>The token (an identifier such as DorbevoLambdaToken3) the text starts with.</summary>
	public static string GetToken(string text)
	{
		return Identifiers.GetLeadingIdentifier(text);
	}
}

/// <summary>Comments of the lines of a lambda block.</summary>
internal static class CommentHelper
{
	/// <summary>Splits the trailing comment off the line; comments receives its text without the marker.</summary>
	public static void GetCommentsReplaceLine(ref string line, out string comments)
	{
		CommentUtils.SplitTrailingComment(ref line, out comments);
	}
}

/// <summary>State of the line whose lambda block is converted.</summary>
internal static class PlaceholderTokens
{
	/// <summary>The notes raised for the line that holds the block are dropped, so they do not appear inside the block.</summary>
	public static void ResetState()
	{
		Messages.BeginLine();
	}
}

/// <summary>Line helpers of the lambda blocks.</summary>
internal static class LambdaTextExtensions
{
	/// <summary>The leading white space of the text.</summary>
	public static string GetWhiteSpaceStart(this string text)
	{
		return StringTools.GetLeadingWhiteSpace(text);
	}

	/// <summary>The lines of the text (without their line breaks).</summary>
	public static string[] SplitToLines(this string text)
	{
		return text.Replace("\r\n", "\n").Split('\n');
	}
}
