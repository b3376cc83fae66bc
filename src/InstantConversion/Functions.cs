/*
 * Keeps static state that is exposed read-only through properties, plus a lookup of where a value
 * sits in a text.
 */
using System;
using System.Windows.Forms;

namespace InstantConversion
{
    public static partial class Functions
    {
        public const int DefaultLimit = 7;

        private static string cachedValue;

        public const string SupportPage = "support.html";

        private static string lastValue;

        private static DateTime timestamp;

        private static long counter;

        private static bool flag;

        private static int Resolve(string text, string value)
        {
            // The index is found first and then handed to _g3457 along with both strings, so
            // _g3457 receives whatever FindIndex returns, including a no-match result.
            int index = FindIndex(text, value);
            return _g3457(text, value, index);
        }

        public static int FindIndex(string text, string value)
        {
            // The value is transformed by _g3454 before _g853._g864 searches the text for it.
            return _g853._g864(text, _g3454(value));
        }

        public static bool Flag => flag;

        public static DateTime Timestamp => timestamp;

        public static long Counter => counter;
    }
}
