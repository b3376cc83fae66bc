using System;
using System.Globalization;

/// <summary>
/// Numeric literals of the statement rewriters: tests, the type a literal has, and the index
/// arithmetic that turns Visual Basic upper bounds and dimension numbers into C# ones.
/// </summary>
internal static partial class _g808
{
	private static bool IsHexOrOctal(string text)
	{
		return text.Length > 2 && text[0] == '&' && "HhOoBb".IndexOf(text[1]) > -1;
	}

	/// <summary>True for a numeric literal, with an optional type suffix or type character.</summary>
	public static bool _g809(string text)
	{
		string value = text.Trim();
		if (value.Length == 0)
			return false;
		if (IsHexOrOctal(value) || (value.Length > 2 && value[0] == '0' && (value[1] == 'x' || value[1] == 'X')))
			return true;
		if (!char.IsDigit(value[0]) && !(value[0] == '.' && value.Length > 1 && char.IsDigit(value[1])))
			return false;
		string number = StripSuffix(value);
		double parsed;
		return number.Length > 0 && double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed);
	}

	private static string StripSuffix(string value)
	{
		string[] suffixes = { "UL", "US", "UI", "ul", "us", "ui", "L", "l", "S", "s", "I", "i", "D", "d", "F", "f", "R", "r", "M", "m", "U", "u", "%", "&", "@", "!", "#" };
		foreach (string suffix in suffixes)
		{
			if (value.Length > suffix.Length && value.EndsWith(suffix, StringComparison.Ordinal) && char.IsDigit(value[value.Length - suffix.Length - 1]))
				return value.Substring(0, value.Length - suffix.Length);
		}
		return value;
	}

	/// <summary>True for a whole number written in digits, with an optional sign.</summary>
	public static bool Copyright_LorriVik_g810(string text)
	{
		string value = text.Trim();
		if (value.StartsWith("-", StringComparison.Ordinal) || value.StartsWith("+", StringComparison.Ordinal))
			value = value.Substring(1).TrimStart();
		return Numbers.IsLineNumber(value);
	}

	/// <summary>True for a whole number (digits only) that fits an int.</summary>
	public static bool _g812(string text)
	{
		int value;
		return Copyright_LorriVik_g810(text) && int.TryParse(text.Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value);
	}

	/// <summary>
	/// True for a numeric literal; type is its type, and needsCast tells a literal that an int
	/// cannot take without a cast (a wider or non-integer literal).
	/// </summary>
	public static bool _g812(string text, out PrimitiveType type, out bool needsCast)
	{
		bool isLiteral;
		type = Copyright_LorriVik_g845(text, App._g42, out isLiteral);
		needsCast = isLiteral && type != PrimitiveType.Int && type != PrimitiveType.Short && type != PrimitiveType.Byte && type != PrimitiveType.SByte && type != PrimitiveType.UnsignedShort;
		return isLiteral;
	}

	/// <summary>True for a numeric literal, with an optional leading minus sign.</summary>
	public static bool _g841(string text)
	{
		string value = text.Trim();
		if (value.StartsWith("-", StringComparison.Ordinal))
			value = value.Substring(1).TrimStart();
		return _g809(value);
	}

	/// <summary>
	/// The built-in type of a numeric literal written in the language: its suffix or type
	/// character, or else Integer (Long when it does not fit) or Double (with a decimal point
	/// or exponent).
	/// </summary>
	public static PrimitiveType Copyright_LorriVik_g845(string text, SourceLanguage language, out bool isLiteral)
	{
		string value = text.Trim();
		if (value.StartsWith("-", StringComparison.Ordinal))
			value = value.Substring(1).TrimStart();
		isLiteral = _g809(value);
		if (!isLiteral)
			return PrimitiveType.None;
		string upper = value.ToUpperInvariant();
		if (upper.EndsWith("UL", StringComparison.Ordinal))
			return PrimitiveType.UnsignedLong;
		if (upper.EndsWith("US", StringComparison.Ordinal))
			return PrimitiveType.UnsignedShort;
		if (upper.EndsWith("UI", StringComparison.Ordinal) || (language != SourceLanguage.VBCode && upper.EndsWith("U", StringComparison.Ordinal)))
			return PrimitiveType.UnsignedInt;
		if (IsHexOrOctal(value) || upper.StartsWith("0X", StringComparison.Ordinal))
			return upper.EndsWith("L", StringComparison.Ordinal) || upper.EndsWith("&", StringComparison.Ordinal) ? PrimitiveType.Long : PrimitiveType.Int;
		char last = upper[upper.Length - 1];
		switch (last)
		{
			case 'L':
			case '&':
				return PrimitiveType.Long;
			case 'S':
				return PrimitiveType.Short;
			case 'I':
			case '%':
				return PrimitiveType.Int;
			case 'D':
				return language == SourceLanguage.VBCode ? PrimitiveType.Decimal : PrimitiveType.Double;
			case 'M':
			case '@':
				return PrimitiveType.Decimal;
			case 'F':
			case '!':
				return PrimitiveType.Float;
			case 'R':
			case '#':
				return PrimitiveType.Double;
		}
		if (value.IndexOf('.') > -1 || upper.IndexOf('E') > -1)
			return PrimitiveType.Double;
		long number;
		if (long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) && (number > int.MaxValue))
			return PrimitiveType.Long;
		return PrimitiveType.Int;
	}

	/// <summary>A Visual Basic dimension number (from 1) as a C# one (from 0).</summary>
	public static string _g824(string dimension)
	{
		int value;
		if (int.TryParse(dimension.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
			return (value - 1).ToString(CultureInfo.InvariantCulture);
		return (_g1036._g1084(dimension) ? "(" + dimension.Trim() + ")" : dimension.Trim()) + " - 1";
	}

	/// <summary>
	/// A Visual Basic upper bound as a C# array length (one more), worked out for a number and
	/// written as "+ 1" otherwise ("n - 1" becomes "n").
	/// </summary>
	public static string Copyright_LorriVik_g825(string upperBound)
	{
		string value = upperBound.Trim();
		long number;
		if (long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
			return (number + 1).ToString(CultureInfo.InvariantCulture);
		if (value.EndsWith("- 1", StringComparison.Ordinal) && _g1036._g1076(value, value.Length - 3, OperatorPrecedence.AdditiveOrHigher).Length > 0)
			return value.Substring(0, value.Length - 3).TrimEnd();
		if (value.EndsWith("-1", StringComparison.Ordinal))
			return value.Substring(0, value.Length - 2).TrimEnd();
		return value + " + 1";
	}
}
