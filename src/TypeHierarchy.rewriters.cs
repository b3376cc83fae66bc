/// <summary>Inheritance among the types declared in the code being converted (registered with _g963).</summary>
internal static partial class TypeHierarchy
{
	/// <summary>True when typeName is ancestorName or derives from it.</summary>
	public static bool InheritsFrom(string typeName, int arity, bool hasTypeArguments, string ancestorName, bool ancestorHasTypeArguments)
	{
		return TypeNameHelper.NamesMatch(typeName, ancestorName) || _g963._g973(typeName, -1, ancestorName);
	}
}
