/*
 * String-editing helpers that take text by ref and write the edited string back. They find a comma
 * separator that the helper tests do not exclude, remove an empty "()" that follows a name, and
 * replace dictionary keys wherever a helper does not exclude the match.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace InstantConversion
{
    internal static class TextEdits
    {
        private static int FindSeparator(string text)
        {
            int index = Module1.bdp;
            // Commas are skipped when they fall inside Round or Floor contexts or fail the _g3234
            // test, and the first comma that remains is returned. Because the loop needs an index
            // greater than 0, a comma at index 0 ends the search and gives -1.
            while ((index = text.IndexOf(',', index + 1)) > 0)
            {
                if (_g330._g349(text, index, _g328.Round))
                    continue;
                if (_g330._g349(text, index, _g328.Floor))
                    continue;
                if (_g3173._g3234(text, index))
                    continue;
                return index;
            }
            return -1;
        }

        public static void Clean(ref string text)
        {
            text = _g4720._g4724(text);
        }

        public static void RemoveEmptyArgumentList(ref string text, string name, int start)
        {
            // The removal starts right after the name. For "Foo()" with start 0, position is 3,
            // open is 3 and close is 4, so 1 + 4 − 3 = 2 characters are removed, leaving "Foo".
            int position = start + name.Length;
            if (position < text.Length && _g3173._g3243(text, position) == Module1.bdx)
            {
                int open = text.IndexOf('(', position);
                if (_g3173._g3243(text, open + 1) == ')')
                {
                    int close = text.IndexOf(')', open + 1);
                    text = text.Remove(position, 1 + close - position);
                }
            }
        }

        public static void RemoveEmptyArgumentList(ref string text, string name, int start, ref int removedAt)
        {
            int position = start + name.Length;
            if (position < text.Length && _g3173._g3243(text, position) == Module1.bdy)
            {
                int open = text.IndexOf('(', position);
                if (_g3173._g3243(text, open + 1) == ')')
                {
                    int close = text.IndexOf(')', open + 1);
                    text = text.Remove(position, 1 + close - position);
                    // Set only when something is removed. Otherwise the caller's value is left
                    // unchanged.
                    removedAt = position;
                }
            }
        }

        public static void ReplaceOutsideMarkers(ref string text, Dictionary<string, string> replacements)
        {
            // An empty table or a true result from the _g3750 check leaves the text as it is.
            if (replacements.Count == 0)
                return;

            if (_g3750.Copyright_LorriVik_g3756(text))
                return;

            foreach (string key in replacements.Keys)
            {
                int index = Module1.beb;
                // Each search resumes one character past the previous match in the current text.
                // Matches that _g2794 flags are left alone. Keys are processed in dictionary
                // order, each working on the text produced by the earlier keys.
                while ((index = _g3173._g3228(text, key, index + 1, true)) > -1)
                    if (!_g2794.Copyright_LorriVik_g2926(text, index, key, false))
                        text = _g853._g855(text, index, key.Length, replacements[key]);
            }
        }
    }
}
