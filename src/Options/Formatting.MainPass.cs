using System.Collections.Generic;

namespace Options
{
    /// <summary>The layout the final pass gives the converted code.</summary>
    internal static partial class Formatting
    {
        /// <summary>Braces are indented one level more than their statement when the options ask for it.</summary>
        public static void Apply(ref string line, List<string> lines, int index)
        {
            string code = line.Trim();
            if (FormattingOptionKeys.BracesIndented && (code == "{" || code == "}" || code.StartsWith("} ")))
                line = global::Format.Indent + line;
        }
    }
}
