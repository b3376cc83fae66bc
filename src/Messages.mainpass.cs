using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The notes of the conversion (LineConverter's message collector): the notes raised while a
/// line is converted are written as comments above it. The notes raised by the rewriters
/// (_g716) and the declaration converter (NotificationHelper) are the same list.
/// </summary>
internal static partial class Messages
{
	private static Dictionary<ConversionNote, ConversionMessage> texts;

	/// <summary>The comment lines written for notes, so that they are recognized later.</summary>
	private static readonly HashSet<string> writtenNotes = new HashSet<string>();

	/// <summary>The notes raised for the line being converted.</summary>
	private static List<ConversionNote> Pending
	{
		get { return NotificationHelper.Reported; }
	}

	/// <summary>The text of each note kind, with its category.</summary>
	private static Dictionary<ConversionNote, ConversionMessage> Texts
	{
		get
		{
			if (texts == null)
			{
				texts = new Dictionary<ConversionNote, ConversionMessage>();
				ConversionMessageTexts.AddMessages(texts);
			}
			return texts;
		}
	}

	/// <summary>A new line starts: notes left over from before it are dropped.</summary>
	public static void BeginLine()
	{
		Pending.Clear();
	}

	/// <summary>Raises a note for the line being converted (once per line).</summary>
	public static void Add(ConversionNote note)
	{
		if (IsEnabled(note) && !Pending.Contains(note))
			Pending.Add(note);
	}

	/// <summary>Takes back the note raised last.</summary>
	public static void RemoveLast()
	{
		if (Pending.Count > 0)
			Pending.RemoveAt(Pending.Count - 1);
	}

	/// <summary>Notes of the kind are written: the comment prefix of its category is not empty.</summary>
	public static bool IsEnabled(ConversionNote note)
	{
		ConversionMessage message;
		return !Texts.TryGetValue(note, out message) || message.CommentText.Length > 0;
	}

	/// <summary>The comment line of a note, as the rewriters write it into the output.</summary>
	public static string CommentText(ConversionNote note)
	{
		return CommentOf(note);
	}

	/// <summary>The comment line of a note.</summary>
	private static string CommentOf(ConversionNote note)
	{
		ConversionMessage message;
		string text;
		if (Texts.TryGetValue(note, out message))
			text = App._g8 + message.CommentText;
		else
		{
			string comment = "";
			NotificationHelper.AppendNotificationComment(ref comment, note);
			text = App._g8 + Options.CommentSettings.NotePrefix + comment.Substring(App._g8.Length).TrimStart();
		}
		writtenNotes.Add(text);
		return text;
	}

	/// <summary>Writes the notes raised for the line, each on its own line at the line's indentation, and clears them.</summary>
	public static void Flush(StringBuilder output)
	{
		foreach (ConversionNote note in Pending)
			output.Append("\r\n" + StringUtils.CurrentIndent + CommentOf(note));
		Pending.Clear();
	}

	/// <summary>Writes a note at once.</summary>
	public static void AppendNow(StringBuilder output, ConversionNote note)
	{
		output.Append("\r\n" + StringUtils.CurrentIndent + CommentOf(note));
	}

	/// <summary>True for a comment line that is a note of the conversion.</summary>
	public static bool IsMessageLine(string line)
	{
		return writtenNotes.Contains(line.Trim());
	}

	/// <summary>
	/// True for a comment that heads the code after it: the comment lines from index on lead
	/// to a code line with no blank line between (a comment set apart by a blank line is part of
	/// the file's header instead).
	/// </summary>
	public static bool IsHeaderComment(string line, List<string> lines, int index)
	{
		for (int i = index + 1; i < lines.Count; i++)
		{
			string code = lines[i].Trim();
			if (code.Length == 0)
				return false;
			if (code == "ignore" || code.StartsWith(CommentUtils.CommentPrefix, StringComparison.Ordinal))
				continue;
			return true;
		}
		return false;
	}

	/// <summary>A line could not be converted: it is written as a comment after a note saying so.</summary>
	public static void ReportError(StringBuilder output, bool isFragment, Exception ex)
	{
		Pending.Clear();
		AppendNow(output, ConversionNote.InvalidSyntax);
		output.Append("\r\n" + StringUtils.CurrentIndent + App._g8 + " " + App.CurrentRawLine.Trim());
	}

	/// <summary>A line of the final pass could not be finished: a note says so.</summary>
	public static void ReportFinalPassError(StringBuilder output)
	{
		Pending.Clear();
		AppendNow(output, ConversionNote.InvalidSyntax);
	}
}

/// <summary>The kinds of notes: a note, a warning, or a task left to the user.</summary>
internal enum MessageCategory
{
	Note,
	Warning,
	ToDo,
	/// <summary>The name another version gives ToDo.</summary>
	Task = ToDo
}

/// <summary>The namespace the message classes of another version import.</summary>
namespace Dorbevo_Code_Converter_for_VB_and_CS
{
}

/// <summary>The passes of the conversion a step can run in: the main pass (Initial) or the final pass.</summary>
internal enum ConversionStage
{
	Initial,
	Final
}
