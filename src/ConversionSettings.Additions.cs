/// <summary>
/// The additions and omissions that frmAdditionsAndOmissions edits, under the names that screen
/// uses; Settings keeps them.
/// </summary>
internal static partial class ConversionSettings
{
	public static string AddToTopOfFiles
	{
		get { return Settings.InsertAtTopOfFiles; }
		set { Settings.InsertAtTopOfFiles = value; }
	}

	public static string OmitFromConversionTokens
	{
		get { return Settings.OmitFromConversionTag; }
		set { Settings.OmitFromConversionTag = value; }
	}

	public static string CopyUnconvertedTokens
	{
		get { return Settings.CopyUnconverted; }
		set { Settings.CopyUnconverted = value; }
	}

	public static string CodeInCommentsTag
	{
		get { return Settings.CodeInCommentsTag; }
		set { Settings.CodeInCommentsTag = value; }
	}
}
