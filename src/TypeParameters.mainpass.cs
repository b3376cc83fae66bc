/// <summary>Type parameter lists as the main pass counts them (LineConverter names this class GenericsParser).</summary>
internal static partial class TypeParameters
{
	/// <summary>The number of arguments of a type argument list in either form.</summary>
	public static int CountArguments(string typeArguments)
	{
		return TypeArguments.Count(typeArguments);
	}
}
