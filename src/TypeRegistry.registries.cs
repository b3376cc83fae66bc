/// <summary>The kind test of the types the declaration scan found, for TypeNameRegistry.</summary>
internal partial class TypeRegistry
{
	/// <summary>True when the scan found a type of that short name and kind, generic or not as asked.</summary>
	public static bool DeclaresType(string name, TypeKind kind, bool generic)
	{
		System.Collections.Generic.List<_g2448> group;
		if (!_types.TryGetValue(name, out group))
			return false;
		return group.Exists(type => ((TypeDetail)type).Kind == kind && ((TypeDetail)type).Arity > 0 == generic);
	}
}
