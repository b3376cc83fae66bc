using Instant_VB;

/// <summary>
/// Identifier tests and extraction; the character rules are those of StringProcessingMethods.
/// </summary>
internal static partial class Identifiers
{
    /// <summary>A name, possibly dotted, with no spaces or delimiters in it.</summary>
    public static bool IsIdentifier(string text)
    {
        return StringProcessingMethods.IsWholeWordWithPeriodAndNoSpacesOrSlashes(text);
    }

    /// <summary>The identifier the text starts with (after leading spaces), or "".</summary>
    public static string GetLeadingIdentifier(string text)
    {
        return StringProcessingMethods.GetWholeIdentifierToRight(text);
    }

    /// <summary>The dotted name the text starts with (after leading spaces), or "".</summary>
    public static string GetLeadingTypeName(string text)
    {
        return StringProcessingMethods.GetWholeWordWithPeriodsToRight(text);
    }

    /// <summary>
    /// The plain spelling of a name: no white space and no escaping square brackets, so
    /// "Me . [Next]" gives "Me.Next".
    /// </summary>
    public static string Normalize(string name)
    {
        System.Text.StringBuilder plain = new System.Text.StringBuilder(name.Length);
        foreach (char c in name)
        {
            if (c != ' ' && c != '\t' && c != '[' && c != ']')
                plain.Append(c);
        }

        return plain.ToString();
    }
}
