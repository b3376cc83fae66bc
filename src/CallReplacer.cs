/*
 * Rewrites call sites of a named function inside a code string passed by reference, matching each
 * call only when its argument list fits the expected count. ReplaceCall swaps just the name,
 * ReplaceEmptyCall also drops an empty "()" pair, and UnwrapCall replaces the whole call with its
 * bare argument text. Each loop stops early when App._g53 is set.
 */
using System;
using System.Windows.Forms;

internal static class CallReplacer
{
    public const string AnyArguments = "<any>";

    public static bool ReplaceCall(ref string code, string name, string replacement, int argumentCount)
    {
        if ((!App._g20 || argumentCount > Module1.ahq) && code.IndexOf('(') == -1)
            return false;

        bool replaced = false;
        int position = -1;
        // Position starts at -1, so the first search begins at index 0, and each later search
        // begins one character past the previous hit, including inside replacement text just
        // written.
        while ((position = _g3173._g3228(code, name, position + 1, true)) > -1)
        {
            // Returning here reports false even if earlier iterations already rewrote code.
            if (App._g53)
                return false;

            int openParen = _g2519.Copyright_LorriVik_g2556(code, position, name, out _);
            if (openParen <= -1)
                continue;

            string arguments = _g330.Copyright_LorriVik_g336(code, openParen);
            // An empty argument list matches only an argumentCount of zero, and a non-empty one
            // never does.
            if (arguments.Length == 0)
            {
                if (argumentCount != 0)
                    continue;
            }
            else
            {
                if (argumentCount == 0)
                    continue;

                string[] parts = _g3173._g3224(arguments, ',', false);
                if (parts.Length != argumentCount)
                    continue;
            }

            if (name.IndexOf('.') == -1 && !(App.Copyright_LorriVik_g21 && name.IndexOf(':') > -1) && _g4627._g3910._g2487(name))
                return false;

            code = _g853._g855(code, position, name.Length, replacement);
            replaced = true;
        }

        return replaced;
    }

    public static bool ReplaceEmptyCall(ref string code, string name, string replacement)
    {
        bool replaced = Module1.ahs != 0;
        int position = -1;
        while ((position = _g3173._g3228(code, name, position + 1, true)) > -1)
        {
            if (App._g53)
                return false;

            int openParen = _g2519.Copyright_LorriVik_g2556(code, position, name, out _);
            if (openParen <= -1)
                continue;

            int closeParen = _g330._g338(code, openParen);
            if (closeParen <= -1)
                continue;

            if (_g330.Copyright_LorriVik_g336(code, openParen, closeParen).Length != 0)
                continue;

            // The parentheses come after the name, so removing them first leaves position valid:
            // for "Foo()" openParen 3 and closeParen 4 remove two characters, then the
            // three-letter name is replaced.
            code = code.Remove(openParen, 1 + closeParen - openParen);
            code = _g853._g855(code, position, name.Length, replacement);
            replaced = true;
        }

        return replaced;
    }

    public static void UnwrapCall(ref string code, string name, int argumentCount, bool wholeWordOnly)
    {
        if (code.IndexOf((char)Module1.ahw) > -1)
        {
            int position = -1;
            while ((position = _g3173._g3228(code, name, position + 1, wholeWordOnly)) > -1)
            {
                if (App._g53)
                    return;

                int afterName = position + name.Length;
                if (afterName >= code.Length)
                    continue;
                if (_g3173._g3243(code, afterName) != '(')
                    continue;

                int openParen = code.IndexOf('(', position);
                int closeParen = _g330._g338(code, openParen);
                if (closeParen <= -1)
                    continue;

                string arguments = _g330.Copyright_LorriVik_g336(code, openParen, closeParen);
                if (arguments.Length == 0)
                {
                    if (argumentCount != 0)
                        continue;
                }
                else
                {
                    string[] parts = _g3173._g3224(arguments, ',', false);
                    if (parts.Length != argumentCount)
                        continue;
                }

                // The span runs from the name through the closing parenthesis, so "f(a,b)" with
                // argumentCount 2 (position 0, closeParen 5, length 6) becomes "a,b".
                code = _g853._g855(code, position, 1 + closeParen - position, arguments);
            }
        }
    }
}
