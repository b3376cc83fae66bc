internal static partial class ConversionConstants
{
	/// <summary>The temporary array a ReDim Preserve of several dimensions copies into.</summary>
	public const string TempArrayName = GeneratedPrefix;
}
