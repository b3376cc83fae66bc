/// <summary>The type the conversion is in, as the main pass keeps it for the file being converted.</summary>
internal partial class TypeContext
{
	/// <summary>The type context of the file being converted.</summary>
	public static readonly TypeContext Instance = new TypeContext();

	/// <summary>The name of the file being converted.</summary>
	public string CurrentFileName = "";

	/// <summary>The name of the innermost type being converted ("" outside types).</summary>
	public string TypeName = "";

	/// <summary>The kind of the innermost type being converted.</summary>
	public TypeKind CurrentTypeKind = TypeKind.None;

	/// <summary>True while the type declared next stands inside another type.</summary>
	public bool IsNested;

	public string GetCurrentTypeName()
	{
		return TypeName;
	}
}
