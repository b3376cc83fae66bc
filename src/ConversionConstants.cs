/// <summary>Fixed texts the converters write into the code they produce.</summary>
internal static partial class ConversionConstants
{
	/// <summary>One level of indentation of the lines being converted.</summary>
	public const string Indent = "\t";

	/// <summary>The start of the names of the temporaries the converters declare.</summary>
	public const string GeneratedPrefix = "tempVar";

	/// <summary>The temporary that collects the items of a converted list initializer.</summary>
	public const string TempVariableName = GeneratedPrefix;
}
