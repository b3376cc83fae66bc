/// <summary>The type table the declaration scan fills, emptied when a conversion starts.</summary>
internal partial class TypeRegistry
{
	/// <summary>A new conversion starts: the types the scan found before go.</summary>
	public static void ResetTables()
	{
		_types.Clear();
	}
}
