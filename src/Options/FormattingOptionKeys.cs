/*
 * Declares private key strings for brace, spacing and padding formatting options inside a partial
 * class, so other parts of that class can read them.
 */
namespace Options
{
    public static partial class FormattingOptionKeys
    {
        /// <summary>
        /// Twelve of the 13 keys are the constant name in lowercase with underscores between words.
        /// RegardCommentsAsStatementsForBraces is the exception, since its key adds
        /// on_single_statement_block_option. Renaming a constant leaves its key unchanged unless
        /// the string is edited too.
        /// </summary>
        const string PlaceWhileOnSameLineAsClosingBrace = "place_while_on_same_line_as_closing_brace";
        const string IndentBraces = "indent_braces";
        const string OpeningBracesOnStatementLine = "opening_braces_on_statement_line";
        const string RemoveBracesForSingleStatementBlocks = "remove_braces_for_single_statement_blocks";
        const string RegardCommentsAsStatementsForBraces = "regard_comments_as_statements_for_braces_on_single_statement_block_option";
        const string PlaceElseAndCatchOnSameLineAsClosingBrace = "place_else_and_catch_on_same_line_as_closing_brace";
        const string PadParenthesisContents = "pad_parenthesis_contents";
        const string PadBraceInitializers = "pad_brace_initializers";
        const string UseSpaceAfterCommentToken = "use_space_after_comment_token";
        const string PadBracketContents = "pad_bracket_contents";
        const string UseSpacesAroundUnaryOperators = "use_spaces_around_unary_operators";
        const string UseSpacesAroundBinaryOperators = "use_spaces_around_binary_operators";
        const string UseSpacesAfterControlFlowKeywords = "use_spaces_after_control_flow_keywords";
    }
}
