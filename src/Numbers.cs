using System;

/// <summary>Visual Basic numeric literals: hexadecimal, octal, line numbers and the literal test.</summary>
internal static partial class Numbers
{
	private static bool IsHexDigit(char c)
	{
		return char.IsDigit(c) || c >= 'a' && c <= 'f' || c >= 'A' && c <= 'F';
	}

	/// <summary>
	/// The length of the hexadecimal literal text starts with: its "0x" (or "&amp;H") prefix, when
	/// there is one, and the hex digits after it.
	/// </summary>
	public static int CountHexDigits(string text)
	{
		int position = 0;
		if (text.Length >= 2 && (text[0] == '0' && (text[1] == 'x' || text[1] == 'X') || text[0] == '&' && (text[1] == 'H' || text[1] == 'h')))
			position = 2;
		while (position < text.Length && IsHexDigit(text[position]))
			position++;
		return position;
	}

	/// <summary>The octal digits (0 to 7) in text from start on.</summary>
	public static string GetOctalDigits(string text, int start)
	{
		int end = start;
		while (end < text.Length && text[end] >= '0' && text[end] <= '7')
			end++;
		return start < text.Length ? text.Substring(start, end - start) : "";
	}

	/// <summary>The hexadecimal digits of an octal number, or "" for no digits.</summary>
	public static string OctalToHex(string octalDigits)
	{
		if (octalDigits.Length == 0)
			return "";
		return Convert.ToUInt64(octalDigits, 8).ToString("X");
	}

	/// <summary>True for a line number label: digits only.</summary>
	public static bool IsLineNumber(string text)
	{
		if (text.Length == 0)
			return false;
		foreach (char c in text)
		{
			if (!char.IsDigit(c))
				return false;
		}
		return true;
	}

	/// <summary>
	/// True for a Visual Basic numeric literal: digits with an optional fraction and exponent, or a
	/// hexadecimal, octal or binary literal, each with an optional type character or suffix.
	/// </summary>
	public static bool IsNumericLiteral(string text)
	{
		text = text.Trim();
		if (text.Length == 0)
			return false;
		int position = 0;
		if (text.Length > 2 && (text[0] == '&' || text[0] == '0' && (text[1] == 'x' || text[1] == 'X' || text[1] == 'b' || text[1] == 'B')))
		{
			char kind = char.ToUpperInvariant(text[1]);
			position = 2;
			int digitsStart = position;
			while (position < text.Length && (kind == 'H' || kind == 'X' ? IsHexDigit(text[position]) : kind == 'O' ? text[position] >= '0' && text[position] <= '7' : text[position] == '0' || text[position] == '1'))
				position++;
			if (position == digitsStart)
				return false;
		}
		else
		{
			int digits = 0;
			while (position < text.Length && char.IsDigit(text[position])) { position++; digits++; }
			if (position < text.Length && text[position] == '.')
			{
				position++;
				while (position < text.Length && char.IsDigit(text[position])) { position++; digits++; }
			}
			if (digits == 0)
				return false;
			if (position < text.Length && (text[position] == 'E' || text[position] == 'e'))
			{
				position++;
				if (position < text.Length && (text[position] == '+' || text[position] == '-'))
					position++;
				int exponentStart = position;
				while (position < text.Length && char.IsDigit(text[position]))
					position++;
				if (position == exponentStart)
					return false;
			}
		}
		string suffix = text.Substring(position).ToUpperInvariant();
		switch (suffix)
		{
			case "": case "S": case "I": case "L": case "US": case "UI": case "UL": case "D": case "F": case "R": case "C":
			case "%": case "&": case "@": case "!": case "#":
				return true;
			default:
				return false;
		}
	}
}
