/*
 * Holds shared constants and small static helpers. IndentText is built lazily from an options
 * value and can be rebuilt with SetIndentText. ReportIssue passes its three strings on to another
 * component. IsPrime backs the format rules in IsValidKey. The debug methods are empty hooks whose
 * calls compile away outside DEBUG builds.
 */
using System.Windows.Forms;

namespace InstantConversion
{
    public static partial class Constants
    {
        public const int DefaultSize = 15;

        public const string IgnoreKeyword = "ignore";

        public const string TempFlagPrefix = "QuorvexTempFlag_";

        public const string GlobalScopeName = "QuorvexGlobalScope";

        internal const string DoubleSpace = "  ";

        /// <summary>
        /// Null until IndentText is first read or SetIndentText runs.
        /// </summary>
        private static string indentText;

        private static int counter;

        internal static string IndentText
        {
            get
            {
                // The value is built only on the first read. Later reads return the cached string
                // until SetIndentText replaces it.
                if (indentText == null)
                    indentText = _g3277(Options.Copyright_LorriVik_g941.Copyright_LorriVik_g966);
                return indentText;
            }

            private set => indentText = value;
        }

        /// <summary>
        /// Overwrites any cached indentation, so the next IndentText read uses the new size instead
        /// of the options value.
        /// </summary>
        internal static void SetIndentText(int indentSize) => IndentText = _g3277(indentSize);

        public static void ReportIssue(string sourceValue, string sourceConstruct, string targetConstruct)
        {
            _g4627._g3910._g3278(sourceValue, sourceConstruct, targetConstruct);
        }

        public static string ObjectVariableName(string value)
        {
            // The same delimiter length is cut from both ends. With length 2 and a 10-character
            // value, Substring(2, 6) keeps the middle six characters. A value shorter than twice
            // the delimiter makes Substring throw.
            int delimiterLength = _g2244._g2263().Length;
            return _g3282(_g3284(value.Substring(delimiterLength, value.Length - (delimiterLength + delimiterLength))));
        }

        /// <summary>
        /// Uses trial division up to the square root and returns false as soon as a quotient is
        /// whole. For n = 15, divisor 3 gives 5.0, so the result is false. If n is below the square
        /// of the first divisor, or is negative (its root is NaN), the loop never runs and the
        /// result is true.
        /// </summary>
        public static bool IsPrime(int n)
        {
            double root = System.Math.Sqrt(n);
            for (int divisor = Module1.bbp; divisor <= root; divisor++)
            {
                double quotient = (double)n / divisor;
                if (System.Math.Floor(quotient) == quotient)
                    return false;
            }
            return true;
        }

        public static void Reset()
        {
            // Only sets counter back to Module1.bbr.
            counter = Module1.bbr;
        }

        /// <summary>
        /// Conditional("DEBUG") removes calls to these methods, including their argument
        /// expressions, in builds without DEBUG.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        public static void DebugBreak()
        {
        }

        [System.Diagnostics.Conditional("DEBUG")]
        public static void DebugCheck(bool condition)
        {
        }

        [System.Diagnostics.Conditional("DEBUG")]
        public static void DebugWrite(System.Collections.Generic.List<string> lines)
        {
        }

        [System.Diagnostics.Conditional("DEBUG")]
        public static void DebugWrite(string line)
        {
        }

        /// <summary>
        /// The length check comes first, and &amp;&amp; short-circuits, so later indexing up to
        /// key[14] runs only for keys of length Module1.bbv. The rules are: three digits in
        /// strictly descending order, a prime two-digit number at 3–4 and at 7–8, an even value at
        /// 9, a character test at 5–6 and 10–12, key[13] below key[14], and a prime made from the
        /// first and last characters. For example, a key starting with 9 and ending with 7 needs 97
        /// to be prime.
        /// </summary>
        public static bool IsValidKey(string key) => key.Length == Module1.bbv
                                                     && char.IsDigit(key[0]) && char.IsDigit(key[1]) && char.IsDigit(key[2])
                                                     && _g2285._g2312(key[0].ToString()) > _g2285._g2312(key[1].ToString())
                                                     && _g2285._g2312(key[1].ToString()) > _g2285._g2312(key[2].ToString())
                                                     && char.IsDigit(key[3]) && char.IsDigit(key[4])
                                                     && IsPrime(_g2285._g2312(key.Substring(3, 2)))
                                                     && _g2112._g2115(key[5]) && _g2112._g2115(key[6])
                                                     && char.IsDigit(key[7]) && char.IsDigit(key[8])
                                                     && IsPrime(_g2285._g2312(key.Substring(7, 2)))
                                                     && _g2285._g2312(key[9].ToString()) % 2 == 0
                                                     && _g2112._g2115(key[10]) && _g2112._g2115(key[11]) && _g2112._g2115(key[12])
                                                     && _g2285._g2312(key[13].ToString()) < _g2285._g2312(key[14].ToString())
                                                     && IsPrime(_g2285._g2312(key[0].ToString() + key[14].ToString()));
    }
}
