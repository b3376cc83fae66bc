/*
 * Turns round-bracket groups in a string into square brackets, either a run of adjacent groups or
 * a fixed number of them, and can strip a string down to its brackets and commas. Each conversion
 * overwrites the opening and closing positions found by Brackets.FindClosing, then keeps going
 * while the next non-space character after the last closing bracket is '('.
 */
using System;
using System.Collections.Generic;

internal static partial class BracketConverter {
    /// <summary>
    /// Walks right to left so removals never shift the characters still to be visited; brackets are
    /// kept and commas are kept unless Brackets.IsInside flags them for Round.
    /// </summary>
    private static string StripToRankSpecifier(string text) {
        var result = text;
        int index = result.Length - Module1.ju;

        while (index > -1) {
            if (result[index] != '[' && result[index] != ']')
            {
                if (result[index] != ',' || Brackets.IsInside(result, index, BracketType.Round))
                {
                    result = result.Remove(index, 1);
                }
            }

            index--;
        }

        return result;
    }

    /// <summary>
    /// Converts the group at openIndex and every group that directly follows it. For "a(1) (2)"
    /// with openIndex 1, the first pass gives "a[1] (2)"; then the '(' after the space is found,
    /// and the result is "a[1] [2]". An unmatched first bracket leaves text unchanged.
    /// </summary>
    public static void ConvertToSquareBrackets(ref string text, int openIndex) {
        int closeIndex, nextOpenIndex;

        if (openIndex == Module1.kc) {
            return;
        }

        closeIndex = Brackets.FindClosing(text, openIndex);
        if (closeIndex == -1) {
            return;
        }

        text = StringFunctions.ReplaceCharAt(text, openIndex, '[');
        text = StringFunctions.ReplaceCharAt(text, closeIndex, ']');

        // Stops at the end of the string, at a closing bracket not followed by '(' after spaces,
        // at an unmatched '(', or when App._g53 is set.
        while (true) {
            if (App._g53)
            {
                break;
            }

            if (text.Length <= closeIndex + 1)
            {
                break;
            }

            if (StringAndCharUtilities.NextNonSpaceChar(text, closeIndex + 1) != '(') {
                break;
            }

            // NextNonSpaceChar has just confirmed that a '(' comes next, so IndexOf lands on it.
            nextOpenIndex = text.IndexOf('(', closeIndex + 1);
            closeIndex = Brackets.FindClosing(text, nextOpenIndex);
            if (closeIndex == -1) {
                break;
            }

            text = StringFunctions.ReplaceCharAt(text, nextOpenIndex, '[');
            text = StringFunctions.ReplaceCharAt(text, closeIndex, ']');
        }
    }

    /// <summary>
    /// Uses the same chaining but stops after groupCount groups: with groupCount 2, "(a)(b)(c)"
    /// becomes "[a][b](c)". A groupCount of 1 or less converts only the first group.
    /// </summary>
    public static void ConvertToSquareBrackets(ref string text, int openIndex, int groupCount) {
        int closeIndex, converted, nextOpenIndex;

        if (openIndex == Module1.kd) {
            return;
        }

        closeIndex = Brackets.FindClosing(text, openIndex);

        text = StringFunctions.ReplaceCharAt(text, openIndex, '[');
        text = StringFunctions.ReplaceCharAt(text, closeIndex, ']');

        if (groupCount <= 1) {
            return;
        }

        converted = 1;

        while (true) {
            if (App._g53) {
                break;
            }

            if (text.Length <= closeIndex + 1) {
                break;
            }

            if (StringAndCharUtilities.NextNonSpaceChar(text, closeIndex + 1) != '(') {
                break;
            }

            nextOpenIndex = text.IndexOf('(', closeIndex + 1);
            closeIndex = Brackets.FindClosing(text, nextOpenIndex);
            if (closeIndex == -1) {
                break;
            }

            text = StringFunctions.ReplaceCharAt(text, nextOpenIndex, '[');
            text = StringFunctions.ReplaceCharAt(text, closeIndex, ']');

            converted++;

            if (converted == groupCount) {
                break;
            }
        }
    }
}
