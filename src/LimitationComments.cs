using System.Collections.Generic;
using System.Text;

/// <summary>
/// The comments the cleanup pass writes into the converted code where it meets something it cannot
/// convert or wants to point out. A limitation met on a line waits until that line is written and
/// then goes above it; AddComment writes at once.
/// </summary>
internal static partial class LimitationComments
{
	/// <summary>The source line being converted, written under a to-do comment if its conversion fails.</summary>
	public static string CurrentLine = "";

	/// <summary>Cleared when a line could not be converted.</summary>
	public static bool ConversionSucceeded = true;

	private static readonly List<ConversionNote> Pending = new List<ConversionNote>();

	/// <summary>Text and category of the limitations this pass reports, as the message tables give them.</summary>
	private static readonly Dictionary<ConversionNote, KeyValuePair<CommentKind, string>> Texts = new Dictionary<ConversionNote, KeyValuePair<CommentKind, string>>
	{
		{ ConversionNote.StringLiteralCloseNotFound, new KeyValuePair<CommentKind, string>(CommentKind.ToDo, "The end of a string literal in the following statement was not found:") },
		{ ConversionNote.TargetLanguageDoesNotAllowImportingXMLNamespaces, new KeyValuePair<CommentKind, string>(CommentKind.ToDo, App.CS + " does not allow importing XML namespaces:") },
		{ ConversionNote.AppConvertsFromVBDotNetNotVB6, new KeyValuePair<CommentKind, string>(CommentKind.Warning, App.ProductName + " converts from VB(.NET), not VB6:") },
		{ ConversionNote.NoEquivalentToOverloadingExponentiationOperator, new KeyValuePair<CommentKind, string>(CommentKind.ToDo, "There is no equivalent to overloading the VB '^' operator in " + App.CS + " (there is no exponentiation operator in " + App.CS + "):") },
		{ ConversionNote.FormerlyVBProjectLevelImports, new KeyValuePair<CommentKind, string>(CommentKind.Note, "Formerly VB project-level imports:") },
		{ ConversionNote.FormerlyVBWebConfigImports, new KeyValuePair<CommentKind, string>(CommentKind.Note, "Formerly VB web.config imports:") }
	};

	/// <summary>Forgets the limitations of the previous line.</summary>
	public static void ClearPending()
	{
		Pending.Clear();
	}

	/// <summary>Notes a limitation of the current line, written above it once it is written.</summary>
	public static void AddLimitation(ConversionNote kind)
	{
		if (!Pending.Contains(kind))
			Pending.Add(kind);
	}

	/// <summary>Writes the pending limitations and forgets them.</summary>
	public static void AppendPending(StringBuilder output)
	{
		foreach (ConversionNote kind in Pending)
			AddComment(output, kind);
		Pending.Clear();
	}

	/// <summary>Writes the comment for a limitation on a line of its own.</summary>
	public static void AddComment(StringBuilder output, ConversionNote kind)
	{
		KeyValuePair<CommentKind, string> text;
		if (Texts.TryGetValue(kind, out text))
			AddComment(output, text.Key, text.Value);
		else
			AddComment(output, CommentKind.Note, kind.ToString());
	}

	/// <summary>Writes a comment of the given kind on a line of its own, indented like the current line.</summary>
	public static void AddComment(StringBuilder output, CommentKind kind, string text)
	{
		if (output.Length > 0)
			output.Append(StringAndCharUtilities.LineBreak);
		output.Append(StringAndCharUtilities.GetIndentation(CurrentLine) + App.TargetCommentMarker + " " + Prefix(kind) + text);
	}

	private static string Prefix(CommentKind kind)
	{
		switch (kind)
		{
			case CommentKind.ToDo: return "TODO: ";
			case CommentKind.Warning: return "WARNING: ";
			default: return "NOTE: ";
		}
	}
}
