/// <summary>The type tests of TypeRegistry that MemberReferenceMatcher calls, over the types registered with DeclarationLookup.</summary>
internal partial class TypeRegistry
{
	/// <summary>True for a type name known from the code being converted.</summary>
	public static bool IsKnownType(string name) => DeclarationLookup._g971(name);

	/// <summary>True for a qualified type name known from the code being converted.</summary>
	public static bool IsKnownQualifiedType(string qualifiedName) => DeclarationLookup.Copyright_LorriVik_g970(qualifiedName) != null;

	/// <summary>True for the name of a generic type known from the code being converted.</summary>
	public static bool IsKnownGenericType(string name, out bool isGenericType)
	{
		_g2448 type = DeclarationLookup._g119(name, -1);
		isGenericType = type != null && type._g211 > 0;
		return isGenericType;
	}
}
