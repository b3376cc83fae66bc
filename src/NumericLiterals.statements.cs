using System;
using System.Globalization;

/// <summary>
/// Numeric literals and 1-based indexes, as the statement converters of other versions ask about
/// them (they call this class Literals and VBConversions).
/// </summary>
internal static partial class NumericLiterals
{
	/// <summary>The type characters and suffixes a numeric literal can end with (Visual Basic and C#).</summary>
	private const string LiteralSuffixChars = "sSiIlLuUfFrRdDmM%&@!#";

	/// <summary>The end of the digits of the numeric literal that is the text (without a sign), or -1 when it is none.</summary>
	private static int DigitsEnd(string text)
	{
		int end = 0;
		if (text.StartsWith("&H", StringComparison.OrdinalIgnoreCase) || text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
		{
			end = 2;
			while (end < text.Length && Uri.IsHexDigit(text[end]))
				end++;
			return end > 2 ? end : -1;
		}
		bool digits = false;
		while (end < text.Length && (char.IsDigit(text[end]) || text[end] == '.'))
		{
			digits |= char.IsDigit(text[end]);
			end++;
		}
		if (!digits)
			return -1;
		if (end + 1 < text.Length && (text[end] == 'E' || text[end] == 'e') && (char.IsDigit(text[end + 1]) || text[end + 1] == '+' || text[end + 1] == '-'))
		{
			end += 2;
			while (end < text.Length && char.IsDigit(text[end]))
				end++;
		}
		return end;
	}

	private static string Unsigned(string text)
	{
		string trimmed = text.Trim();
		return trimmed.Length > 0 && (trimmed[0] == '-' || trimmed[0] == '+') ? trimmed.Substring(1).TrimStart() : trimmed;
	}

	/// <summary>True for a numeric literal, signed or not, with or without a type character.</summary>
	public static bool IsNumeric(string text)
	{
		string literal = Unsigned(text);
		int end = DigitsEnd(literal);
		if (end == -1)
			return false;
		for (int i = end; i < literal.Length; i++)
		{
			if (LiteralSuffixChars.IndexOf(literal[i]) == -1)
				return false;
		}
		return true;
	}

	/// <summary>True for a numeric literal; kind receives its built-in type.</summary>
	public static bool IsNumeric(string text, out PrimitiveType kind)
	{
		kind = PrimitiveType.None;
		if (!IsNumeric(text))
			return false;
		kind = TypeInference.InferTypeKind(Unsigned(text));
		return true;
	}

	/// <summary>True when the numeric literal ends with a type character or suffix ("2L", "1.5F", "3@").</summary>
	public static bool HasTypeCharacter(string text)
	{
		string literal = Unsigned(text);
		int end = DigitsEnd(literal);
		return end > -1 && end < literal.Length;
	}

	/// <summary>The value of the numeric literal (0 when it is none).</summary>
	public static double GetValue(string text)
	{
		string trimmed = text.Trim();
		bool negative = trimmed.StartsWith("-");
		string literal = Unsigned(trimmed);
		int end = DigitsEnd(literal);
		if (end == -1)
			return 0;
		string digits = literal.Substring(0, end);
		double value;
		if (digits.Length > 2 && (digits[1] == 'H' || digits[1] == 'h' || digits[1] == 'x' || digits[1] == 'X'))
			value = ulong.Parse(digits.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
		else if (!double.TryParse(digits, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
			return 0;
		return negative ? -value : value;
	}

	/// <summary>The value of the integer literal (IsIntegerLiteral), or UInt64.MaxValue when it holds no unsigned value.</summary>
	public static ulong ParseIntegerLiteral(string text)
	{
		string literal = text.Trim().TrimEnd(TypeSuffixChars.ToCharArray());
		ulong value;
		return ulong.TryParse(literal, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value) ? value : ulong.MaxValue;
	}

	/// <summary>
	/// A 1-based index as the 0-based one C# uses: a literal is decremented, "n + 1" gives "n",
	/// anything else gets " - 1".
	/// </summary>
	public static string DecrementIndex(string index)
	{
		string text = index.Trim();
		if (IsIntegerLiteral(text) && !HasTypeCharacter(text))
			return (long.Parse(text, CultureInfo.InvariantCulture) - 1).ToString(CultureInfo.InvariantCulture);
		if (text.EndsWith("+ 1", StringComparison.Ordinal) && text.Length > 3)
			return text.Substring(0, text.Length - 3).TrimEnd();
		return text + " - 1";
	}
}
