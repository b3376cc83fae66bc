using System.Collections.Generic;

namespace Options
{
    /// <summary>The brace and spacing style the final pass gives the converted code.</summary>
    internal static partial class Style
    {
        private static readonly string[] ControlFlowKeywords = { "if", "while", "for", "foreach", "switch", "catch", "using", "lock" };

        /// <summary>A control flow keyword is followed by a space before its parenthesis, or not, as the options say.</summary>
        public static void ApplyRules(ref string line)
        {
            string code = line.TrimStart();
            string indent = line.Substring(0, line.Length - code.Length);
            foreach (string keyword in ControlFlowKeywords)
            {
                string joined = keyword + "(";
                string spaced = keyword + " (";
                if (FormattingOptionKeys.SpacesAfterControlFlowKeywords && code.StartsWith(joined))
                    line = indent + spaced + code.Substring(joined.Length);
                else if (!FormattingOptionKeys.SpacesAfterControlFlowKeywords && code.StartsWith(spaced))
                    line = indent + joined + code.Substring(spaced.Length);
            }
        }

        /// <summary>A comment line with the spacing after "//" the options ask for (documentation comments keep theirs).</summary>
        public static string FormatComment(string comment)
        {
            string code = comment.TrimStart();
            string indent = comment.Substring(0, comment.Length - code.Length);
            if (!code.StartsWith("//") || code.StartsWith("///") || code.Length == 2)
                return comment;
            string text = code.Substring(2);
            if (FormattingOptionKeys.SpaceAfterCommentToken && !text.StartsWith(" ") && !text.StartsWith("\t"))
                return indent + "// " + text;
            if (!FormattingOptionKeys.SpaceAfterCommentToken && text.StartsWith(" "))
                return indent + "//" + text.TrimStart();
            return comment;
        }

        /// <summary>
        /// A code line of the final pass: its trailing white space goes, long conditions and
        /// argument lists are broken over the lines after it (HostedConversion, as the options
        /// say), and "} while" is split when the options say so.
        /// </summary>
        public static void FormatLine(ref string line, List<string> lines, int index, bool isComment)
        {
            line = line.TrimEnd();
            HostedConversion.SplitControlStructure(ref line, lines, index);
            if (!FormattingOptionKeys.WhileOnSameLineAsClosingBrace && line.TrimStart().StartsWith("} while"))
            {
                string indent = line.Substring(0, line.Length - line.TrimStart().Length);
                line = indent + "}\r\n" + indent + line.TrimStart().Substring(2);
            }
        }

        /// <summary>
        /// With single-statement braces omitted: a block of one statement after this header line
        /// loses its braces (the lines of the braces are marked "ignore").
        /// </summary>
        public static void CheckLine(string line, List<string> lines, int index)
        {
            if (index + 3 >= lines.Count || lines[index + 1].Trim() != "{" || lines[index + 3].Trim() != "}")
                return;
            string header = line.TrimStart();
            bool isBlockHeader = false;
            foreach (string keyword in new[] { "if ", "if(", "else", "for ", "for(", "foreach", "while" })
            {
                if (header.StartsWith(keyword))
                    isBlockHeader = true;
            }
            string statement = lines[index + 2].Trim();
            if (isBlockHeader && statement.EndsWith(";") && !statement.StartsWith("//") && !statement.StartsWith("#"))
            {
                lines[index + 1] = "ignore";
                lines[index + 3] = "ignore";
            }
        }

        /// <summary>
        /// Joins the lines the options put together: an opening brace onto its statement line,
        /// and else, catch and finally onto the closing brace before them (skip: the line is
        /// written with the next one).
        /// </summary>
        public static void ProcessLine(ref string line, List<string> lines, ref int index, out bool skip)
        {
            skip = false;
            int next = index + 1;
            while (next < lines.Count && lines[next] == "ignore")
                next++;
            if (next >= lines.Count)
                return;
            string following = lines[next].Trim();
            if (FormattingOptionKeys.OpeningBraceOnStatementLine && following == "{" && line.Trim().Length > 0 && !line.TrimEnd().EndsWith(";") && !line.TrimStart().StartsWith("//"))
            {
                lines[next] = line.TrimEnd() + " {";
                skip = true;
            }
            else if (FormattingOptionKeys.ElseAndCatchOnSameLineAsClosingBrace && line.Trim() == "}" && (following.StartsWith("else") || following.StartsWith("catch") || following.StartsWith("finally")))
            {
                lines[next] = line.TrimEnd() + " " + following;
                skip = true;
            }
        }
    }
}
