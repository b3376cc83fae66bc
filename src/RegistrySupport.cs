/// <summary>
/// The kinds of the type names the declaration scan found in the code being converted, for
/// QualifiedTypeSimplifier's check that removing a namespace qualifier cannot make a name refer to
/// a type of the code instead.
/// </summary>
internal static partial class TypeNameRegistry
{
	public static bool IsClassName(string name) => TypeRegistry.DeclaresType(name, TypeKind.ClassType, false);
	public static bool IsStructName(string name) => TypeRegistry.DeclaresType(name, TypeKind.StructType, false);
	public static bool IsInterfaceName(string name) => TypeRegistry.DeclaresType(name, TypeKind.InterfaceType, false);
	public static bool IsDelegateName(string name) => TypeRegistry.DeclaresType(name, TypeKind.DelegateType, false);
	public static bool IsEnumName(string name) => TypeRegistry.DeclaresType(name, TypeKind.EnumType, false);
	public static bool IsGenericClassName(string name) => TypeRegistry.DeclaresType(name, TypeKind.ClassType, true);
	public static bool IsGenericInterfaceName(string name) => TypeRegistry.DeclaresType(name, TypeKind.InterfaceType, true);
}

/// <summary>Code searches of QualifiedTypeSimplifier's version, over the text search of the rewriters.</summary>
internal static partial class CodeSearch
{
	/// <summary>The first match of find at or after start outside string literals and comments, or -1.</summary>
	public static int FindWord(string text, string find, int start, bool partialWord, bool matchCase) => _g1454._g1491(text, find, start, partialWord, matchCase);
}

internal static partial class StringUtility
{
	/// <summary>True when text, without its trailing white space, ends with find.</summary>
	public static bool TrimmedEndsWith(string text, string find) => text.TrimEnd().EndsWith(find, System.StringComparison.Ordinal);
}

/// <summary>Lists kept in a dictionary by key.</summary>
internal static partial class Copyright_LorriVik_g255
{
	/// <summary>A copy of the list, each element copied by copier (or kept when copier is null).</summary>
	public static System.Collections.Generic.List<T> _g257<T>(System.Collections.Generic.List<T> list, System.Func<T, T> copier) => CollectionCopy.Copy(list, copier);
}
