using System;
using System.Globalization;

/// <summary>Reads numeric literals of the code being converted.</summary>
internal static partial class NumericLiterals
{
	private const string TypeSuffixChars = "uUlLsSiI";

	/// <summary>The length of the hexadecimal literal ("0x", digits, type suffix) that starts the text.</summary>
	public static int HexLiteralLength(string text)
	{
		int i = 2;
		while (i < text.Length && Uri.IsHexDigit(text[i]))
		{
			i++;
		}
		while (i < text.Length && TypeSuffixChars.IndexOf(text[i]) > -1)
		{
			i++;
		}
		return i;
	}

	/// <summary>
	/// The type C# gives the hexadecimal literal: int, uint, long or ulong by its value (the first
	/// that holds it); hasTypeSuffix tells whether a type suffix follows the digits.
	/// </summary>
	public static PrimitiveType GetHexLiteralType(string literal, out bool hasTypeSuffix)
	{
		int end = 2;
		while (end < literal.Length && Uri.IsHexDigit(literal[end]))
		{
			end++;
		}
		hasTypeSuffix = end < literal.Length;
		ulong value;
		if (!ulong.TryParse(literal.Substring(2, end - 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value))
		{
			return PrimitiveType.UnsignedLong;
		}
		if (value <= int.MaxValue)
		{
			return PrimitiveType.Int;
		}
		if (value <= uint.MaxValue)
		{
			return PrimitiveType.UnsignedInt;
		}
		return value <= long.MaxValue ? PrimitiveType.Long : PrimitiveType.UnsignedLong;
	}

	/// <summary>True for an integer literal: an optional sign, decimal digits and an optional integer type suffix.</summary>
	public static bool IsIntegerLiteral(string text)
	{
		text = text.Trim();
		int i = 0;
		if (i < text.Length && (text[i] == '-' || text[i] == '+'))
		{
			i++;
		}
		int digitsStart = i;
		while (i < text.Length && char.IsDigit(text[i]))
		{
			i++;
		}
		if (i == digitsStart)
		{
			return false;
		}
		while (i < text.Length && TypeSuffixChars.IndexOf(text[i]) > -1)
		{
			i++;
		}
		return i == text.Length;
	}
}
