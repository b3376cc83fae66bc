/// <summary>Small questions about C# code that several conversion steps ask.</summary>
internal static class Converter
{
	/// <summary>
	/// The value a C# variable of the type gets where Visual Basic gives it its default: 0, false,
	/// '\0', null for reference types, and "new T()" (or "default(T)" with useDefaultKeyword) for
	/// other value types.
	/// </summary>
	public static string GetDefaultValue(string typeName, string typeArguments, bool useDefaultKeyword)
	{
		switch (TypeInference.GetTypeKind(typeName))
		{
			case PrimitiveType.Int:
			case PrimitiveType.Long:
			case PrimitiveType.Short:
			case PrimitiveType.Byte:
			case PrimitiveType.SByte:
			case PrimitiveType.Double:
			case PrimitiveType.Float:
			case PrimitiveType.UnsignedInt:
			case PrimitiveType.UnsignedLong:
			case PrimitiveType.UnsignedShort:
				return "0";
			case PrimitiveType.Decimal:
				return "0M";
			case PrimitiveType.Boolean:
				return "false";
			case PrimitiveType.Char:
				return "'\\0'";
			case PrimitiveType.String:
			case PrimitiveType.Object:
				return "null";
		}
		if (typeName.EndsWith("?") || typeName == "var" || typeName == "dynamic")
		{
			return "null";
		}
		int typeArgumentCount = typeArguments.Length > 0 ? TypeArguments.Count(typeArguments) : 0;
		if (KnownTypes.IsValueType(typeName, typeArgumentCount) && typeName != "Nullable" && typeName != "System.Nullable")
		{
			return useDefaultKeyword ? "default(" + typeName + typeArguments + ")" : "new " + typeName + typeArguments + "()";
		}
		// The Visual Basic library's enumerations, and the enumerations and structures the code declares, are value types too.
		string enumName;
		if (VisualBasicLibraryConversion.IsLibraryEnum(typeName, out enumName))
			return "0";
		_g2448 declared;
		if (DeclarationLookup._g971(typeName, typeArgumentCount, out declared))
		{
			if (declared._g1248 == _g1248.EnumType)
				return "0";
			if (declared._g1248 == _g1248.StructureType)
				return useDefaultKeyword ? "default(" + typeName + typeArguments + ")" : "new " + typeName + typeArguments + "()";
		}
		return "null";
	}

	/// <summary>True when the text before a word ends in a member access dot, so the word is a member name.</summary>
	public static bool IsMemberAccessBefore(string textBefore)
	{
		return StringFunctions.EndsWith(textBefore, '.');
	}

	/// <summary>The length of the longest run of double quotes in the text.</summary>
	public static int HighestNumberOfConsecutiveDoubleQuotes(string text)
	{
		int highest = 0;
		int run = 0;
		foreach (char c in text)
		{
			run = c == '"' ? run + 1 : 0;
			if (run > highest)
			{
				highest = run;
			}
		}
		return highest;
	}
}
