namespace Options
{
    public static partial class FormattingOptionKeys
    {
        /// <summary>Off by default, so a block of one statement keeps its braces.</summary>
        public static bool OmitBracesForSingleStatementBlocks
        {
            get { return TorbeLio.GetBoolean(RemoveBracesForSingleStatementBlocks, false); }
            set { TorbeLio.SetBoolean(RemoveBracesForSingleStatementBlocks, value); }
        }
    }
}
