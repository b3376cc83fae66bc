/*
 * Defines placeholder tokens that are substituted into text during processing. It tracks which
 * values are known and which are excluded, and applies a table of text replacements forward and
 * back. IsTracked reads the two sets, while ApplyReplacements and RevertReplacements read the
 * replacements table in opposite directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace InstantConversion
{
    internal static class Marker
    {
        private const string TempMultiline = "QuorvexTempMultiline";

        public const string MultilineOpenTag = "QuorvexTempMultilineOpenTag";

        public const string MultilineCloseTag = "QuorvexTempMultilineCloseTag";

        public const string MultilineLineBreak = "QuorvexTempMultilineSlashRSlashN";

        public const string MultilineDoubleQuote = "QuorvexTempMultilineDoubleQuote";

        public const string MultilineLineJoin = "QuorvexTempMultilineStringLiteralLineJoin";

        private static readonly char[] lineBreakChars = new[] { '\r', '\n' };

        public static void Reset()
        {
        }

        /// <summary>
        /// Returns true only when the value is known, not excluded, and Module1.bce is non-zero.
        /// Exclusion overrides membership.
        /// </summary>
        public static bool IsTracked(string value)
        {
            if (known.Contains(value))
            {
                if (excluded.Contains(value))
                    return false;
                return Module1.bce != 0;
            }
            return false;
        }

        private static readonly List<string> entries = new List<string>();
        private static readonly HashSet<string> excluded = new HashSet<string>();
        private static readonly HashSet<string> known = new HashSet<string>();

        private enum ParseState { VersionState, CommentState, HierarchyState, NoState }

        private const string TempColon = "Quorvex_temp_colon";
        private const string TempDash = "Quorvex_temp_dash";
        public const string IntDivMarker = "QuorvexIntDiv";

        /// <summary>
        /// Starts at 1, not 0.
        /// </summary>
        private static int counter = 1;
        private static readonly Dictionary<string, string> lookup = new Dictionary<string, string>();
        private static readonly Dictionary<string, string> replacements = new Dictionary<string, string>();

        private static void ApplyReplacements(ref string text)
        {
            // Each key is replaced in turn on the text produced by the earlier replacements. A
            // later pair can therefore act on text inserted by an earlier one, and Dictionary
            // enumeration order decides which pair runs first.
            foreach (string key in replacements.Keys)
                text = _g3173._g3222(text, key, replacements[key], Module1.bdf != 0, true);
        }

        public static void RevertReplacements(ref string text)
        {
            // Works in the opposite direction to ApplyReplacements, turning each value back into
            // its key. It passes Module1.bdg rather than Module1.bdf as the fourth argument.
            foreach (KeyValuePair<string, string> pair in replacements)
                text = _g3173._g3222(text, pair.Value, pair.Key, Module1.bdg != 0, true);
        }

        private const string TempPrefix = "quorvex_temp";
    }
}
