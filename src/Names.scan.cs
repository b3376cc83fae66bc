/// <summary>
/// Name splitting and comment extraction for Visual Basic lines.
/// </summary>
internal static partial class Names
{
    /// <summary>
    /// The last part of a dotted name; dots inside a type-argument list do not count, so
    /// "A.B.IList(Of C.D)" gives "IList(Of C.D)".
    /// </summary>
    public static string GetShortName(string name)
    {
        int depth = 0;
        for (int position = name.Length - 1; position >= 0; position--)
        {
            char c = name[position];
            if (c == ')')
                depth++;
            else if (c == '(')
                depth--;
            else if (c == '.' && depth == 0)
                return name.Substring(position + 1);
        }

        return name;
    }

    /// <summary>
    /// Moves the comment of the line (from the comment marker on) into comment and leaves the code
    /// before it, without trailing spaces, in line. The comment is also kept in LineState.
    /// </summary>
    public static void ExtractComment(ref string line, out string comment)
    {
        int commentStart = VbText.AnalyzeLine(line).CommentStart;
        comment = line.Substring(commentStart);
        line = line.Substring(0, commentStart).TrimEnd();
        LineState.Comment = comment;
    }
}
