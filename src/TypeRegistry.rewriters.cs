/// <summary>The type tests of TypeRegistry that MemberReferenceMatcher calls, over the types registered with _g963.</summary>
internal partial class TypeRegistry
{
	/// <summary>True for a type name known from the code being converted.</summary>
	public static bool IsKnownType(string name) => _g963._g971(name);

	/// <summary>True for a qualified type name known from the code being converted.</summary>
	public static bool IsKnownQualifiedType(string qualifiedName) => _g963.Copyright_LorriVik_g970(qualifiedName) != null;

	/// <summary>True for the name of a generic type known from the code being converted.</summary>
	public static bool IsKnownGenericType(string name, out bool isGenericType)
	{
		_g2448 type = _g963._g119(name, -1);
		isGenericType = type != null && type._g211 > 0;
		return isGenericType;
	}
}
