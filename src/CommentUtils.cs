/// <summary>Comments in the code the main pass converts (the pre-pass has already written them with the C# marker).</summary>
internal static class CommentUtils
{
	/// <summary>The comment marker of the code being converted.</summary>
	public static string CommentPrefix => App.CommentMarker;

	/// <summary>The comment marker of the converted code, which the notes and generated comments use.</summary>
	public static string AlternatePrefix => App._g16;

	/// <summary>Splits a trailing comment off the line: comment receives its text without the marker ("" when none).</summary>
	public static void SplitTrailingComment(ref string line, out string comment)
	{
		string remark;
		_g1036._g1063(ref line, out remark);
		comment = remark.Length >= CommentPrefix.Length ? remark.Substring(CommentPrefix.Length) : remark;
	}

	/// <summary>The line turned into a comment at its indentation.</summary>
	public static string CommentOut(string line) => _g1036._g1053(line);
}
