using System.Collections.Generic;
using System.Text;

/// <summary>
/// The notes the declaration converter raises about the line being converted; the writer of the
/// output puts them into comments.
/// </summary>
internal static class NotificationHelper
{
	/// <summary>The notes raised since the writer last took them, in order.</summary>
	public static readonly List<ConversionNote> Reported = new List<ConversionNote>();

	/// <summary>Raises a note about the line being converted.</summary>
	public static void ReportNotification(ConversionNote note)
	{
		Reported.Add(note);
	}

	/// <summary>Appends the note as a comment line to text.</summary>
	public static void AppendNotificationComment(ref string text, ConversionNote note)
	{
		if (text.Length > 0)
		{
			text += "\r\n";
		}
		text += App._g8 + " " + NoteText(note);
	}

	/// <summary>The words of the note's name as a sentence: "FormerlyVBStaticLocalVariables" gives "Formerly VB static local variables:".</summary>
	private static string NoteText(ConversionNote note)
	{
		string name = note.ToString();
		StringBuilder text = new StringBuilder();
		for (int i = 0; i < name.Length; i++)
		{
			bool startsWord = i > 0 && char.IsUpper(name[i]) && (char.IsLower(name[i - 1]) || i + 1 < name.Length && char.IsLower(name[i + 1]));
			if (startsWord)
			{
				text.Append(' ');
			}
			bool inAcronym = char.IsUpper(name[i]) && (i + 1 < name.Length && char.IsUpper(name[i + 1]) || i > 0 && char.IsUpper(name[i - 1]) && (i + 1 == name.Length || !char.IsLower(name[i + 1])));
			text.Append(startsWord && !inAcronym ? char.ToLowerInvariant(name[i]) : name[i]);
		}
		return text.ToString() + ":";
	}
}
