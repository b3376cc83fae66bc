using System;

/// <summary>
/// Bracket matching that skips string literals and the comment and handles nesting.
/// </summary>
internal static partial class Brackets
{
    /// <summary>
    /// The position of the bracket that closes the one at openIndex, or -1 when openIndex holds no
    /// opening bracket of that kind or it is never closed.
    /// </summary>
    public static int FindClosing(string text, int openIndex, BracketType kind)
    {
        char open, close;
        GetPair(kind, out open, out close);
        if (openIndex < 0 || openIndex >= text.Length || text[openIndex] != open)
            return -1;

        VbText.LineInfo info = VbText.Layout(text);
        int depth = 0;
        for (int position = openIndex; position < text.Length && position < info.CommentStart; position++)
        {
            if (info.IsInLiteral(position))
                continue;
            if (text[position] == open)
                depth++;
            else if (text[position] == close && --depth == 0)
                return position;
        }

        return -1;
    }

    /// <summary>Whether position lies inside an open bracket of the given kind.</summary>
    public static bool IsInside(string text, int position, BracketType kind)
    {
        char open, close;
        GetPair(kind, out open, out close);
        VbText.LineInfo info = VbText.Layout(text);
        int depth = 0;
        for (int index = 0; index < position && index < text.Length; index++)
        {
            if (info.IsInLiteral(index))
                continue;
            if (text[index] == open)
                depth++;
            else if (text[index] == close && depth > 0)
                depth--;
        }

        return depth > 0;
    }

    private static void GetPair(BracketType kind, out char open, out char close)
    {
        switch (kind)
        {
            case BracketType.Square:
                open = '[';
                close = ']';
                break;
            case BracketType.Curly:
                open = '{';
                close = '}';
                break;
            case BracketType.Angle:
                open = '<';
                close = '>';
                break;
            default:
                open = '(';
                close = ')';
                break;
        }
    }
}
