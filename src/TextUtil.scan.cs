using System;

/// <summary>
/// Plain ordinal text tests (no literal or comment awareness; see VbText for that).
/// </summary>
internal static partial class TextUtil
{
    public static bool StartsWith(string text, string prefix)
    {
        return text.StartsWith(prefix, StringComparison.Ordinal);
    }

    public static bool StartsWith(string text, char first)
    {
        return text.Length > 0 && text[0] == first;
    }

    public static bool EndsWith(string text, char last)
    {
        return text.Length > 0 && text[text.Length - 1] == last;
    }

    public static int IndexOf(string text, string value, int start)
    {
        return text.IndexOf(value, start, StringComparison.Ordinal);
    }
}
