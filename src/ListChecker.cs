/*
 * Tests comma-separated lists part by part and peels leading angle-bracket attribute blocks off a
 * string.
 */
using System;
using System.Collections.Generic;

internal static partial class ListChecker {
    /// <summary>
    /// Splits the text returned by _g330._g335 on commas and returns true at the first trimmed part
    /// that _g562 accepts. Empty text returns whether Module1.kj is nonzero.
    /// </summary>
    public static bool AnyPartMatchesPrimary(string text)
    {
        if (text.Length == 0) {
            return Module1.kj is not 0;
        }

        string[] parts;
        parts = _g3173._g3224(_g330._g335(text, 0), ',', false);
        for (var index = 0; index < parts.Length; index++)
        {
            if (_g562(parts[index].Trim()))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same as AnyPartMatchesPrimary, but it tests parts with _g564, and empty text returns whether
    /// Module1.kl is nonzero.
    /// </summary>
    public static bool AnyPartMatchesSecondary(string text)
    {
        if (text.Length == 0) {
            return Module1.kl is not 0;
        }

        string[] parts;
        parts = _g3173._g3224(_g330._g335(text, 0), ',', false);
        for (var index = 0; index < parts.Length; index++) {
            if (_g564(parts[index].Trim()))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Repeatedly cuts a "&lt;...&gt;" block into attributes, treating end as the block's last
    /// index and trimming the spaces after it. It stops once _g3243 of the remaining text is not
    /// '&lt;'.
    /// </summary>
    public static void ExtractLeadingAttributes(ref string text, out System.Collections.Generic.List<string> attributes) {
        attributes = [];
        int start, end;

        while (true) {
            if ((start = text.IndexOf('<', 0)) <= -1) {
                break;
            }

            if (App._g53) {
                break;
            }

            end = _g330._g338(text, start);
            if (end == Module1.kn) {
                break;
            }

            attributes.Add(text.Substring(start, 1 + end - start));
            text = text.Substring(0, start) + text.Substring(end + 1).TrimStart([]);

            if (_g3173._g3243(text, 0) != '<') {
                break;
            }
        }
    }
}
