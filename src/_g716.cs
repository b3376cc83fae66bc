using System.Collections.Generic;
using System.Text;

/// <summary>
/// Conversion notes of the statement rewriters: a note is recorded for the line being converted,
/// or written into the output as a comment naming the note.
/// </summary>
internal static partial class _g716
{
	/// <summary>The source text of the line being converted; set by the pass that converts the lines.</summary>
	public static string _g736 = "";

	/// <summary>The notes recorded since the pass last took them.</summary>
	public static readonly List<ConversionNote> Notes = NotificationHelper.Reported;

	/// <summary>The comment that stands for a note in the output.</summary>
	private static string NoteComment(ConversionNote note, string detail)
	{
		return Messages.CommentText(note) + (detail.Length > 0 ? " " + detail : "");
	}

	/// <summary>Records a note for the line being converted.</summary>
	public static void _g732(ConversionNote note)
	{
		Notes.Add(note);
	}

	/// <summary>Writes a note into the output, on its own line.</summary>
	public static void _g733(StringBuilder output, ConversionNote note)
	{
		_g733(output, note, "");
	}

	/// <summary>Writes a note with the text it is about into the output, on its own line.</summary>
	public static void _g733(StringBuilder output, ConversionNote note, string detail)
	{
		output.Append(_g1454._g1459 + NoteComment(note, detail));
	}

	/// <summary>Appends the comment for a note to text.</summary>
	public static void Copyright_LorriVik_g735(ref string text, ConversionNote note)
	{
		text += NoteComment(note, "");
	}
}
