using System;

/// <summary>Plain text tests of the numbered family that AttributeHelper calls.</summary>
internal static partial class _g1444
{
    /// <summary>The text without any white space.</summary>
    public static string Copyright_LorriVik_g1445(string text)
    {
        System.Text.StringBuilder compact = new System.Text.StringBuilder(text.Length);
        foreach (char c in text)
        {
            if (!char.IsWhiteSpace(c))
                compact.Append(c);
        }

        return compact.ToString();
    }

    public static bool _g1448(string text, string prefix)
    {
        return text.StartsWith(prefix, StringComparison.Ordinal);
    }

    public static bool _g1449(string text, string suffix)
    {
        return text.EndsWith(suffix, StringComparison.Ordinal);
    }
}
