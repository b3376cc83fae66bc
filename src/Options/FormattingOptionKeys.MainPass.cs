namespace Options
{
    /// <summary>The formatting options the final pass applies.</summary>
    public static partial class FormattingOptionKeys
    {
        /// <summary>On by default: "} while (...);" closes a do loop on one line.</summary>
        public static bool WhileOnSameLineAsClosingBrace
        {
            get { return TorbeLio.GetBoolean(PlaceWhileOnSameLineAsClosingBrace, true); }
            set { TorbeLio.SetBoolean(PlaceWhileOnSameLineAsClosingBrace, value); }
        }

        /// <summary>Off by default: braces stand at the indentation of their statement.</summary>
        public static bool BracesIndented
        {
            get { return TorbeLio.GetBoolean(IndentBraces, false); }
            set { TorbeLio.SetBoolean(IndentBraces, value); }
        }

        /// <summary>Off by default: an opening brace stands on a line of its own.</summary>
        public static bool OpeningBraceOnStatementLine
        {
            get { return TorbeLio.GetBoolean(OpeningBracesOnStatementLine, false); }
            set { TorbeLio.SetBoolean(OpeningBracesOnStatementLine, value); }
        }

        /// <summary>Off by default: else, catch and finally start a line of their own.</summary>
        public static bool ElseAndCatchOnSameLineAsClosingBrace
        {
            get { return TorbeLio.GetBoolean(PlaceElseAndCatchOnSameLineAsClosingBrace, false); }
            set { TorbeLio.SetBoolean(PlaceElseAndCatchOnSameLineAsClosingBrace, value); }
        }

        /// <summary>On by default: "// text" rather than "//text".</summary>
        public static bool SpaceAfterCommentToken
        {
            get { return TorbeLio.GetBoolean(UseSpaceAfterCommentToken, true); }
            set { TorbeLio.SetBoolean(UseSpaceAfterCommentToken, value); }
        }

        /// <summary>On by default: "if (x)" rather than "if(x)".</summary>
        public static bool SpacesAfterControlFlowKeywords
        {
            get { return TorbeLio.GetBoolean(UseSpacesAfterControlFlowKeywords, true); }
            set { TorbeLio.SetBoolean(UseSpacesAfterControlFlowKeywords, value); }
        }

        /// <summary>Off by default: "( x )" rather than "(x)".</summary>
        public static bool PadParentheses
        {
            get { return TorbeLio.GetBoolean(PadParenthesisContents, false); }
            set { TorbeLio.SetBoolean(PadParenthesisContents, value); }
        }
    }
}
