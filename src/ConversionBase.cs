/// <summary>
/// State shared by the steps that lay out converted lines.
/// </summary>
internal static partial class ConversionBase
{
	/// <summary>
	/// One indent step when a long line is split: as many spaces as the stored tab size. Setting
	/// Settings.TabSize rebuilds it.
	/// </summary>
	public static string TabSection = "".PadLeft(Settings.TabSize, ' ');
}
