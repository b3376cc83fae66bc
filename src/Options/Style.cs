namespace Options
{
	/// <summary>
	/// Brace style of the converted code; FormattingOptionKeys keeps it.
	/// </summary>
	internal static partial class Style
	{
		public static bool OmitSingleLineBraces { get { return FormattingOptionKeys.OmitBracesForSingleStatementBlocks; } set { FormattingOptionKeys.OmitBracesForSingleStatementBlocks = value; } }
	}
}
