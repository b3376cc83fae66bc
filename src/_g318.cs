/// <summary>Default values of types, and the test for "new" occurrences that are no object creation.</summary>
internal static partial class _g318
{
	/// <summary>
	/// True when the text before a "new" shows it is not an object creation to convert: a member
	/// access (".New") or a constructor declaration ("Sub New").
	/// </summary>
	public static bool Copyright_LorriVik_g320(string textBefore)
	{
		string text = textBefore.TrimEnd();
		return text.EndsWith(".", System.StringComparison.Ordinal) || _g1454._g1467(text, "Sub", false, false);
	}

	/// <summary>The C# default value of a built-in type.</summary>
	public static string _g321(PrimitiveType type)
	{
		switch (type)
		{
			case PrimitiveType.Boolean:
				return "false";
			case PrimitiveType.Char:
				return "'\\0'";
			case PrimitiveType.Double:
				return "0.0";
			case PrimitiveType.Float:
				return "0.0F";
			case PrimitiveType.Decimal:
				return "0M";
			case PrimitiveType.Date:
				return "DateTime.MinValue";
			case PrimitiveType.IntPtr:
				return "IntPtr.Zero";
			case PrimitiveType.UIntPtr:
				return "UIntPtr.Zero";
			case PrimitiveType.String:
			case PrimitiveType.Object:
			case PrimitiveType.None:
				return _g2229.Copyright_LorriVik_g2415;
			default:
				return "0";
		}
	}

	/// <summary>
	/// The C# value of Nothing for a type: the default literal of a built-in value type,
	/// default(T) for another value type (an enumeration or structure) and null for a reference
	/// type; asConversion writes null as (T)null, as a conversion of Nothing to T needs.
	/// </summary>
	public static string _g321(string typeName, string genericArguments, bool asConversion)
	{
		PrimitiveType type = _g1101._g1141(typeName);
		if (type != PrimitiveType.None && type != PrimitiveType.Object && type != PrimitiveType.String && genericArguments.Length == 0)
			return _g321(type);
		string fullType = _g2102.Copyright_LorriVik_g2105(typeName) + (genericArguments.Length > 0 ? _g596._g612(genericArguments) : "");
		if (_g2102._g139(typeName) || IsStructure(typeName, genericArguments) || _g1101._g1119(typeName))
			return "default(" + fullType + ")";
		if (asConversion && type == PrimitiveType.None)
			return "(" + fullType + ")" + _g2229.Copyright_LorriVik_g2415;
		return _g2229.Copyright_LorriVik_g2415;
	}

	private static bool IsStructure(string typeName, string genericArguments)
	{
		_g2448 type = DeclarationLookup._g119(typeName, _g596._g606(genericArguments));
		if (type != null)
			return type._g1248 == _g1248.StructureType;
		_g204 frameworkType = _g372._g374.Copyright_LorriVik_g120(typeName, _g596._g606(genericArguments));
		return frameworkType != null && frameworkType._g213;
	}
}
