/// <summary>How casts are written.</summary>
internal sealed class CastOptions
{
	/// <summary>
	/// Numeric casts go through the Convert methods, which round as Visual Basic does, and not
	/// through C# casts, which truncate (the option to convert numeric casts strictly).
	/// </summary>
	public readonly bool UseConvertMethods = Options.Conversion.TrackVBCasting;
}

/// <summary>A cast to one type, written over a CType or DirectCast call or a cast marker call.</summary>
internal sealed class CastConversion
{
	public readonly string TypeName;
	public readonly string TypeArguments;
	public readonly string ArrayBrackets;
	public readonly bool IsTryCast;
	public readonly CastOptions Options;
	public readonly bool KeepTypeParentheses;

	public CastConversion(string typeName, string typeArguments, string arrayBrackets, bool isTryCast, CastOptions options, bool keepTypeParentheses)
	{
		TypeName = typeName;
		TypeArguments = global::TypeArguments.Convert(typeArguments);
		ArrayBrackets = Expressions.ConvertArrayRank(arrayBrackets);
		IsTryCast = isTryCast;
		Options = options;
		KeepTypeParentheses = keepTypeParentheses;
	}

	/// <summary>
	/// Writes the cast over the call from start to afterCast (exclusive): its first argument cast
	/// to the type. afterCast follows the new text; convertedToArray tells a cast to an array type.
	/// </summary>
	public static void Apply(CastConversion cast, ref string text, ref int start, ref int afterCast, out bool convertedToArray)
	{
		convertedToArray = cast.ArrayBrackets.Length > 0;
		int open = StringTools.IndexOfText(text, '(', start);
		int close = Brackets.IndexOfClosingParenthesis(text, open);
		if (open == -1 || close == -1 || close >= afterCast)
		{
			return;
		}
		string expression = StringTools.Split(Brackets.GetEnclosedText(text, open, close), ',', false)[0].Trim();
		string type = cast.TypeName + cast.TypeArguments + cast.ArrayBrackets;
		int oldLength = text.Length;
		if (cast.IsTryCast)
		{
			text = StringFunctions.ReplaceAt(text, start, afterCast - start, "(" + expression + " as " + type + ")");
		}
		else if (cast.Options.UseConvertMethods && !convertedToArray && ConvertMethodName(cast.TypeName).Length > 0)
		{
			text = StringFunctions.ReplaceAt(text, start, afterCast - start, "System.Convert." + ConvertMethodName(cast.TypeName) + "(" + expression + ")");
		}
		else
		{
			VB2CSharpConvertOperators.ConvertCast(ref text, type, expression, start, afterCast - 1, cast.KeepTypeParentheses);
		}
		afterCast += text.Length - oldLength;
	}

	/// <summary>The Convert method for a numeric type ("ToInt32" for int), or "".</summary>
	private static string ConvertMethodName(string typeName)
	{
		switch (TypeInference.GetTypeKind(typeName))
		{
			case PrimitiveType.Int: return "ToInt32";
			case PrimitiveType.Long: return "ToInt64";
			case PrimitiveType.Short: return "ToInt16";
			case PrimitiveType.Byte: return "ToByte";
			case PrimitiveType.SByte: return "ToSByte";
			case PrimitiveType.UnsignedInt: return "ToUInt32";
			case PrimitiveType.UnsignedLong: return "ToUInt64";
			case PrimitiveType.UnsignedShort: return "ToUInt16";
			case PrimitiveType.Decimal: return "ToDecimal";
			default: return "";
		}
	}
}
