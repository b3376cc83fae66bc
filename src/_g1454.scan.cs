using System;

/// <summary>
/// The text utilities of the numbered family that AttributeHelper and ModuleMember call, over the
/// readable VbText where the operation is the same.
/// </summary>
internal static partial class _g1454
{
    /// <summary>The first character at or after position that is not white space, or '\0'.</summary>
    public static char _g1506(string text, int position)
    {
        return VbText.CharAt(text, position);
    }

    /// <summary>Position of value in code at or after start (case-insensitive with ignoreCase), or -1.</summary>
    public static int Copyright_LorriVik_g1490(string text, string value, int start, bool ignoreCase, bool inLiterals)
    {
        return VbText.Find(text, value, start, !ignoreCase, inLiterals);
    }

    /// <summary>Whether the two texts are equal ignoring case.</summary>
    public static bool Copyright_LorriVik_g1465(string text, string other)
    {
        return VbText.EqualsIgnoreCase(text, other);
    }

    /// <summary>Whether text starts with prefix; with wholeWord the prefix must end at a word end.</summary>
    public static bool _g1466(string text, string prefix, bool ignoreCase, bool wholeWord)
    {
        if (!text.StartsWith(prefix, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
            return false;

        return !wholeWord || text.Length == prefix.Length || !Instant_VB.StringProcessingMethods.IsValidIdentifierIncludingNumeric(text[prefix.Length]);
    }

    /// <summary>Whether text ends with suffix; with wholeWord the suffix must start at a word start.</summary>
    public static bool _g1467(string text, string suffix, bool ignoreCase, bool wholeWord)
    {
        if (!text.EndsWith(suffix, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
            return false;

        int start = text.Length - suffix.Length;
        return !wholeWord || start == 0 || !Instant_VB.StringProcessingMethods.IsValidIdentifierIncludingNumeric(text[start - 1]);
    }

    /// <summary>Splits text at separators in code outside brackets (inside them too with insideBrackets).</summary>
    public static string[] _g1489(string text, char separator, bool insideBrackets)
    {
        return VbText.Split(text, separator, insideBrackets);
    }

    /// <summary>Replaces length characters of text at start with replacement.</summary>
    public static void _g1484(ref string text, int start, int length, string replacement)
    {
        text = text.Substring(0, start) + replacement + text.Substring(start + length);
    }
}
