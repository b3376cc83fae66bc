/// <summary>The state of the conversion run.</summary>
internal static partial class ConversionState
{
	/// <summary>The type context of the file being converted.</summary>
	public static TypeContext Current
	{
		get { return TypeContext.Instance; }
	}
}
