using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;

internal static class HelperClassesVBToCSharp
{
	static string ClassCommentWithInsert(string specificComment)
	{
		// Verbatim pieces keep their tabs and line breaks exactly as typed, so these lines must
		// stay at column zero to keep the emitted header unindented.
		return @"//----------------------------------------------------------------------------------------
//	Copyright © " + CopyrightInfo.CopyrightYearRange(App.ProductName) + " " + App.CompanyName + @", Inc.
//	This class can be used by anyone provided that the copyright notice remains intact.
//
//	" + specificComment + @"
//----------------------------------------------------------------------------------------";
	}

	/// <summary>
	/// Spliced into the class declaration of ConversionHelperClassText, so changing this value
	/// renames the generated class; the other name properties below work the same way for their own
	/// texts.
	/// </summary>
	public static string ConversionHelperClassName
	{
		get
		{
			return "ConversionHelper";
		}
	}

	/// <summary>
	/// Returns a static class with three MidStatement overloads that overwrite characters of a ref
	/// string in place without changing its length, plus StrReverse, RSet, LSet and
	/// CommandLineArgs. oneBasedStart counts from 1, so each overload subtracts 1 before Remove and
	/// Insert, and a null target (or insert) leaves target untouched.
	/// </summary>
	public static string ConversionHelperClassText
	{
		// CommandLineArgs copies Environment.GetCommandLineArgs from index 1 on, dropping element
		// 0 (the program name), so a run with one argument yields a one-item read-only collection.
		// StrReverse returns an empty string for both null and empty input.
		get
		{
			// Traced: target "abcde", start 4, insert "XYZ" pads to "abcde   ", removes three
			// chars at index 3 to get "abc  ", inserts to get "abcXYZ  ", then cuts to the old
			// length 5, giving "abcXY". The padding lets an insert run past the end without Remove
			// failing, and target.Length inside Substring is still the old length because the
			// assignment happens last. RSet("ab", 4) gives "  ab", LSet gives "ab  ", and both cut
			// "abcdef" to "abc" for length 3.
			return
		ClassCommentWithInsert("The methods in this class replicate the behavior of miscellaneous VB features.") + @"
using System;

public static class " + ConversionHelperClassName + @"
{
	public static void MidStatement(ref string target, int oneBasedStart, char insert)
	{
		//These 'MidStatement' method overloads replicate the behavior of the VB 'Mid' statement (which is unrelated to the VB 'Mid' function)

		if (target == null)
			return;

		target = target.Remove(oneBasedStart - 1, 1).Insert(oneBasedStart - 1, insert.ToString());
	}

	public static void MidStatement(ref string target, int oneBasedStart, string insert)
	{
		//These 'MidStatement' method overloads replicate the behavior of the VB 'Mid' statement (which is unrelated to the VB 'Mid' function)

		if (target == null || insert == null)
			return;

		target = target.PadRight(target.Length + insert.Length).Remove(oneBasedStart - 1, insert.Length).Insert(oneBasedStart - 1, insert).Substring(0, target.Length);
	}

	public static void MidStatement(ref string target, int oneBasedStart, string insert, int length)
	{
		//These 'MidStatement' method overloads replicate the behavior of the VB 'Mid' statement (which is unrelated to the VB 'Mid' function)

		if (target == null || insert == null)
			return;

		int minLength = Math.Min(insert.Length, length);
		target = target.PadRight(target.Length + insert.Length).Remove(oneBasedStart - 1, minLength).Insert(oneBasedStart - 1, insert.Substring(0, minLength)).Substring(0, target.Length);
	}

	public static string StrReverse(string expression)
	{
		if (string.IsNullOrEmpty(expression))
			return string.Empty;

		System.Text.StringBuilder reversedString = new System.Text.StringBuilder(expression.Length);
		for (int charIndex = expression.Length - 1; charIndex >= 0; charIndex--)
		{
			reversedString.Append(expression[charIndex]);
		}
		return reversedString.ToString();
	}

	public static string RSet(string source, int length)
	{
		if (source == null)
			return string.Empty.PadLeft(length);
		else if (length < source.Length)
			return source.Substring(0, length);
		else
			return source.PadLeft(length);
	}

	public static string LSet(string source, int length)
	{
		if (source == null)
			return string.Empty.PadRight(length);
		else if (length < source.Length)
			return source.Substring(0, length);
		else
			return source.PadRight(length);
	}

	public static System.Collections.ObjectModel.ReadOnlyCollection<string> CommandLineArgs
	{
		get
		{
			var args = Environment.GetCommandLineArgs();
			string[] argsWithoutProgramName = new string[args.Length - 1];
			for (int arg = 1; arg < args.Length; arg++)
			{
				argsWithoutProgramName[arg - 1] = args[arg];
			}
			return Array.AsReadOnly(argsWithoutProgramName);
		}
	}
}";
		}
	}

	public static string NumericHelperClassName
	{
		get
		{
			return "NumericHelper";
		}
	}

	/// <summary>
	/// Returns a static class with IsNumeric and three Val overloads (string, object, char). Inside
	/// the verbatim text each doubled quote becomes one quote, so ""0x"" is emitted as the literal
	/// "0x".
	/// </summary>
	public static string NumericHelperClassText
	{
		// In the emitted IsNumeric, null is false. A string is tried with double.TryParse using
		// NumberStyles.Any in the current culture, and then as a hex body after a case-insensitive
		// 0x or &H prefix. Other objects go through ToString and a default double.TryParse.
		// Anything still unmatched that parses as a bool also counts, so IsNumeric("false") is
		// true and IsNumeric("abc") is false.
		get
		{
			// Val(string) returns 0 for null and the hex value for a valid 0x or &H body.
			// Otherwise it tries ever shorter prefixes, from the full length down to one
			// character, and returns the first that double.TryParse accepts: "12abc" tries
			// "12abc", "12ab", "12a", then "12" and returns 12. Val(object) maps true to -1, false
			// to 0 and a parseable date to its day of the month. Val(char) gives a digit's value,
			// so '7' gives 7 and 'x' gives 0.
			return
		ClassCommentWithInsert("The methods in this class replicate the behavior of IsNumeric and Val.") + @"
using System;
using System.Globalization;

public static class " + NumericHelperClassName + @"
{
	public static bool IsNumeric(object expression)
	{
		if (expression == null)
			return false;

		if (expression is string)
		{
			string expressionAsString = (string)expression;

			double testDouble;
			if (double.TryParse(expressionAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testDouble))
				return true;
			else if (expressionAsString.StartsWith(""0x"", StringComparison.OrdinalIgnoreCase))
			{
				long testLong;
				if (long.TryParse(expressionAsString.Substring(""0x"".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testLong))
					return true;
			}
			else if (expressionAsString.StartsWith(""&H"", StringComparison.OrdinalIgnoreCase))
			{
				long testLong;
				if (long.TryParse(expressionAsString.Substring(""&H"".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testLong))
					return true;
			}
		}
		else
		{
			double testDouble;
			if (double.TryParse(expression.ToString(), out testDouble))
				return true;
		}

		//VB's 'IsNumeric' returns true for any boolean value:
		bool testBool;
		if (bool.TryParse(expression.ToString(), out testBool))
			return true;

		return false;
	}

	public static double Val(string expression)
	{
		if (expression == null)
			return 0;

		if (expression.StartsWith(""0x"", StringComparison.OrdinalIgnoreCase))
		{
			long testLong;
			if (long.TryParse(expression.Substring(""0x"".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testLong))
				return testLong;
		}
		else if (expression.StartsWith(""&H"", StringComparison.OrdinalIgnoreCase))
		{
			long testLong;
			if (long.TryParse(expression.Substring(""&H"".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testLong))
				return testLong;
		}

		//try the entire string, then progressively smaller substrings to replicate the behavior of VB's 'Val', which ignores trailing characters after a recognizable value:
		for (int size = expression.Length; size > 0; size--)
		{
			double testDouble;
			if (double.TryParse(expression.Substring(0, size), out testDouble))
				return testDouble;
		}

		//no value is recognized, so return 0:
		return 0;
	}

	public static double Val(object expression)
	{
		if (expression == null)
			return 0;

		double testDouble;
		if (double.TryParse(expression.ToString(), out testDouble))
			return testDouble;

		//VB's 'Val' function returns -1 for 'true':
		bool testBool;
		if (bool.TryParse(expression.ToString(), out testBool))
			return testBool ? -1 : 0;

		//VB's 'Val' function returns the day of the month for dates:
		DateTime testDate;
		if (DateTime.TryParse(expression.ToString(), out testDate))
			return testDate.Day;

		//no value is recognized, so return 0:
		return 0;
	}

	public static int Val(char expression)
	{
		int testInt;
		if (int.TryParse(expression.ToString(), out testInt))
			return testInt;
		else
			return 0;
	}

}";
		}
	}

	public static string DateHelperClassName
	{
		get
		{
			return "DateHelper";
		}
	}

	/// <summary>
	/// Returns a static class with IsDate, a DateInterval enum and DateDiff. IsDate is false for
	/// null and otherwise true only when DateTime.TryParse accepts the object's ToString text in
	/// the current culture.
	/// </summary>
	public static string DateHelperClassText
	{
		get
		{
			// DateDiff measures from dateOne to dateTwo, so it is negative when dateTwo is
			// earlier. Day, DayOfYear, Hour, Minute and Second cast the TimeSpan total to long,
			// dropping the fraction: 36 hours gives 1 day. Month and Year ignore day and time, so
			// the last day of one month to the first of the next counts 1 month. Quarter maps
			// month 5 to Math.Ceiling(5 / 3.0) = 2. Weekday counts whole 7-day spans (20 days
			// gives 2), and WeekOfYear first moves both dates back to the current culture's first
			// day of week.
			return
					ClassCommentWithInsert("The methods in this class replicate the behavior of IsDate and DateDiff.") + @"
using System;
using System.Globalization;

public static class " + DateHelperClassName + @"
{
	public static bool IsDate(object expression)
	{
		if (expression == null)
			return false;

		DateTime testDate;
		return DateTime.TryParse(expression.ToString(), out testDate);
	}

	public enum DateInterval
	{
		Day,
		DayOfYear,
		Hour,
		Minute,
		Month,
		Quarter,
		Second,
		Weekday,
		WeekOfYear,
		Year
	}

	public static long DateDiff(DateInterval intervalType, DateTime dateOne, DateTime dateTwo)
	{
		switch (intervalType)
		{
			case DateInterval.Day:
			case DateInterval.DayOfYear:
				TimeSpan spanForDays = dateTwo - dateOne;
				return (long)spanForDays.TotalDays;
			case DateInterval.Hour:
				TimeSpan spanForHours = dateTwo - dateOne;
				return (long)spanForHours.TotalHours;
			case DateInterval.Minute:
				TimeSpan spanForMinutes = dateTwo - dateOne;
				return (long)spanForMinutes.TotalMinutes;
			case DateInterval.Month:
				return ((dateTwo.Year - dateOne.Year) * 12) + (dateTwo.Month - dateOne.Month);
			case DateInterval.Quarter:
				long dateOneQuarter = (long)Math.Ceiling(dateOne.Month / 3.0);
				long dateTwoQuarter = (long)Math.Ceiling(dateTwo.Month / 3.0);
				return (4 * (dateTwo.Year - dateOne.Year)) + dateTwoQuarter - dateOneQuarter;
			case DateInterval.Second:
				TimeSpan spanForSeconds = dateTwo - dateOne;
				return (long)spanForSeconds.TotalSeconds;
			case DateInterval.Weekday:
				TimeSpan spanForWeekdays = dateTwo - dateOne;
				return (long)(spanForWeekdays.TotalDays / 7.0);
			case DateInterval.WeekOfYear:
				DateTime dateOneModified = dateOne;
				DateTime dateTwoModified = dateTwo;
				while (dateTwoModified.DayOfWeek != DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek)
				{
					dateTwoModified = dateTwoModified.AddDays(-1);
				}
				while (dateOneModified.DayOfWeek != DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek)
				{
					dateOneModified = dateOneModified.AddDays(-1);
				}
				TimeSpan spanForWeekOfYear = dateTwoModified - dateOneModified;
				return (long)(spanForWeekOfYear.TotalDays / 7.0);
			case DateInterval.Year:
				return dateTwo.Year - dateOne.Year;
			default:
				return 0;
		}
	}
}";
		}
	}

	public static string VBStringsClassName
	{
		get
		{
			return "VBStrings";
		}
	}

	/// <summary>
	/// Returns a static class with Left, Right, Mid and two Replace overloads, with no using
	/// directives since it uses only string members. Left and Right return an empty string for null
	/// or empty input and the whole string when length is at least its length: Right("hello", 3)
	/// gives "llo" and Left gives "hel".
	/// </summary>
	public static string VBStringsClassText
	{
		// Mid takes a 1-based start and treats length 0 as "to the end": Mid("hello", 2, 3) gives
		// "ell", Mid("hello", 4, 10) is clamped to "lo", a start past the end gives an empty
		// string, and null stays null.
		get
		{
			// The string Replace returns expression unchanged when oldValue or newValue is null,
			// and both overloads pass a null expression through as null.
			return
				ClassCommentWithInsert("The methods in this class replicate the behavior of some VB string functions.") + @"
public static class " + VBStringsClassName + @"
{
	public static string Right(string expression, int length)
	{
		if (string.IsNullOrEmpty(expression))
			return string.Empty;
		else if (length >= expression.Length)
			return expression;
		else
			return expression.Substring(expression.Length - length);
	}

	public static string Left(string expression, int length)
	{
		if (string.IsNullOrEmpty(expression))
			return string.Empty;
		else if (length >= expression.Length)
			return expression;
		else
			return expression.Substring(0, length);
	}

	/// <param name=""expression""> The source expression. </param>
	/// <param name=""start""> The 1-based starting index (as in VB) of the string to extract. </param>
	/// <param name=""length""> The length of the string to extract. </param>
	public static string Mid(string expression, int start, int length = 0)
	{
		if (expression == null)
			return null;
		else if (start > expression.Length)
			return string.Empty;
		else if (length == 0)
			return expression.Substring(start - 1);
		else if (start - 1 + length > expression.Length)
			return expression.Substring(start - 1);
		else
			return expression.Substring(start - 1, length);
	}

	public static string Replace(string expression, string oldValue, string newValue)
	{
		if (expression == null)
			return null;
		else if (oldValue == null || newValue == null)
			return expression;
		else
			return expression.Replace(oldValue, newValue);
	}

	public static string Replace(string expression, char oldChar, char newChar)
	{
		if (expression == null)
			return null;
		else
			return expression.Replace(oldChar, newChar);
	}
}";
		}
	}

	public static string VBCastingClassName
	{
		get
		{
			return "VBCasting";
		}
	}

	/// <summary>
	/// Returns a static class with one VB-style cast per numeric type. A string is first parsed
	/// with NumberStyles.Any in the current culture. The integer casts then try a hex body after 0x
	/// or &amp;H, and after that parse as double and convert. Any other object goes to the matching
	/// Convert method, which throws OverflowException for out-of-range values.
	/// </summary>
	public static string VBCastingClassText
	{
		// The integer parse rejects a nonzero fraction, so "2.5" falls through to the double path.
		// Convert then rounds halves to the even neighbour: CInt("2.5") is 2 and CInt("3.5") is 4.
		// A hex body fills the type's bits, so CShort("&HFFFF") gives -1.
		get
		{
			// For a bool, true becomes -1 in the signed casts and the type's MaxValue (all bits
			// set) in the unsigned casts and CByte; false is 0 everywhere. CDbl and CSng have no
			// hex branch.
			return
				ClassCommentWithInsert("The methods in this class replicate the behavior of the VB numeric casts (such as CInt).") + @"
using System;
using System.Globalization;

public static class " + VBCastingClassName + @"
{
	public static double CDbl(object subject)
	{
		if (subject is string)
		{
			string subjectAsString = (string)subject;

			double testForDouble;
			if (double.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForDouble))
				return testForDouble;
		}
		else if (subject is bool)
			return (bool)subject ? -1.0 : 0.0;

		return Convert.ToDouble(subject);
	}

	public static float CSng(object subject)
	{
		if (subject is string)
		{
			string subjectAsString = (string)subject;

			float testForFloat;
			if (float.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForFloat))
				return testForFloat;
		}
		else if (subject is bool)
			return (bool)subject ? -1.0F : 0.0F;

		return Convert.ToSingle(subject);
	}

	public static short CShort(object subject)
	{
		if (subject is string)
		{
			string subjectAsString = (string)subject;

			short testForShort;
			if (short.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForShort))
				return testForShort;
			else if (subjectAsString.StartsWith(""0x"", StringComparison.OrdinalIgnoreCase))
			{
				if (short.TryParse(subjectAsString.Substring(""0x"".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForShort))
					return testForShort;
			}
			else if (subjectAsString.StartsWith(""&H"", StringComparison.OrdinalIgnoreCase))
			{
				if (short.TryParse(subjectAsString.Substring(""&H"".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForShort))
					return testForShort;
			}

			double testForDouble;
			if (double.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForDouble))
				return Convert.ToInt16(testForDouble);
		}
		else if (subject is bool)
			return (bool)subject ? (short)-1 : (short)0;

		return Convert.ToInt16(subject);
	}

	public static int CInt(object subject)
	{
		if (subject is string)
		{
			string subjectAsString = (string)subject;

			int testForInt;
			if (int.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForInt))
				return testForInt;
			else if (subjectAsString.StartsWith(""0x"", StringComparison.OrdinalIgnoreCase))
			{
				if (int.TryParse(subjectAsString.Substring(""0x"".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForInt))
					return testForInt;
			}
			else if (subjectAsString.StartsWith(""&H"", StringComparison.OrdinalIgnoreCase))
			{
				if (int.TryParse(subjectAsString.Substring(""&H"".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForInt))
					return testForInt;
			}

			double testForDouble;
			if (double.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForDouble))
				return Convert.ToInt32(testForDouble);
		}
		else if (subject is bool)
			return (bool)subject ? -1 : 0;

		return Convert.ToInt32(subject);
	}

	public static long CLng(object subject)
	{
		if (subject is string)
		{
			string subjectAsString = (string)subject;

			long testForLong;
			if (long.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForLong))
				return testForLong;
			else if (subjectAsString.StartsWith(""0x"", StringComparison.OrdinalIgnoreCase))
			{
				if (long.TryParse(subjectAsString.Substring(""0x"".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForLong))
					return testForLong;
			}
			else if (subjectAsString.StartsWith(""&H"", StringComparison.OrdinalIgnoreCase))
			{
				if (long.TryParse(subjectAsString.Substring(""&H"".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForLong))
					return testForLong;
			}

			double testForDouble;
			if (double.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForDouble))
				return Convert.ToInt64(testForDouble);
		}
		else if (subject is bool)
			return (bool)subject ? -1 : 0;

		return Convert.ToInt64(subject);
	}

	[CLSCompliant(false)]
	public static ushort CUShort(object subject)
	{
		if (subject is string)
		{
			string subjectAsString = (string)subject;

			ushort testForUShort;
			if (ushort.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForUShort))
				return testForUShort;
			else if (subjectAsString.StartsWith(""0x"", StringComparison.OrdinalIgnoreCase))
			{
				if (ushort.TryParse(subjectAsString.Substring(""0x"".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForUShort))
					return testForUShort;
			}
			else if (subjectAsString.StartsWith(""&H"", StringComparison.OrdinalIgnoreCase))
			{
				if (ushort.TryParse(subjectAsString.Substring(""&H"".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForUShort))
					return testForUShort;
			}

			double testForDouble;
			if (double.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForDouble))
				return Convert.ToUInt16(testForDouble);
		}
		else if (subject is bool)
			return (bool)subject ? ushort.MaxValue : (ushort)0;

		return Convert.ToUInt16(subject);
	}

	[CLSCompliant(false)]
	public static uint CUInt(object subject)
	{
		if (subject is string)
		{
			string subjectAsString = (string)subject;

			uint testForUInt;
			if (uint.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForUInt))
				return testForUInt;
			else if (subjectAsString.StartsWith(""0x"", StringComparison.OrdinalIgnoreCase))
			{
				if (uint.TryParse(subjectAsString.Substring(""0x"".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForUInt))
					return testForUInt;
			}
			else if (subjectAsString.StartsWith(""&H"", StringComparison.OrdinalIgnoreCase))
			{
				if (uint.TryParse(subjectAsString.Substring(""&H"".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForUInt))
					return testForUInt;
			}

			double testForDouble;
			if (double.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForDouble))
				return Convert.ToUInt32(testForDouble);
		}
		else if (subject is bool)
			return (bool)subject ? uint.MaxValue : 0;

		return Convert.ToUInt32(subject);
	}

	[CLSCompliant(false)]
	public static ulong CULng(object subject)
	{
		if (subject is string)
		{
			string subjectAsString = (string)subject;

			ulong testForULong;
			if (ulong.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForULong))
				return testForULong;
			else if (subjectAsString.StartsWith(""0x"", StringComparison.OrdinalIgnoreCase))
			{
				if (ulong.TryParse(subjectAsString.Substring(""0x"".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForULong))
					return testForULong;
			}
			else if (subjectAsString.StartsWith(""&H"", StringComparison.OrdinalIgnoreCase))
			{
				if (ulong.TryParse(subjectAsString.Substring(""&H"".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForULong))
					return testForULong;
			}

			double testForDouble;
			if (double.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForDouble))
				return Convert.ToUInt64(testForDouble);
		}
		else if (subject is bool)
			return (bool)subject ? ulong.MaxValue : 0;

		return Convert.ToUInt64(subject);
	}

	[CLSCompliant(false)]
	public static byte CByte(object subject)
	{
		if (subject is string)
		{
			string subjectAsString = (string)subject;

			byte testForByte;
			if (byte.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForByte))
				return testForByte;
			else if (subjectAsString.StartsWith(""0x"", StringComparison.OrdinalIgnoreCase))
			{
				if (byte.TryParse(subjectAsString.Substring(""0x"".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForByte))
					return testForByte;
			}
			else if (subjectAsString.StartsWith(""&H"", StringComparison.OrdinalIgnoreCase))
			{
				if (byte.TryParse(subjectAsString.Substring(""&H"".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForByte))
					return testForByte;
			}

			double testForDouble;
			if (double.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForDouble))
				return Convert.ToByte(testForDouble);
		}
		else if (subject is bool)
			return (bool)subject ? byte.MaxValue : (byte)0;

		return Convert.ToByte(subject);
	}

	public static sbyte CSByte(object subject)
	{
		if (subject is string)
		{
			string subjectAsString = (string)subject;

			sbyte testForSByte;
			if (sbyte.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForSByte))
				return testForSByte;
			else if (subjectAsString.StartsWith(""0x"", StringComparison.OrdinalIgnoreCase))
			{
				if (sbyte.TryParse(subjectAsString.Substring(""0x"".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForSByte))
					return testForSByte;
			}
			else if (subjectAsString.StartsWith(""&H"", StringComparison.OrdinalIgnoreCase))
			{
				if (sbyte.TryParse(subjectAsString.Substring(""&H"".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForSByte))
					return testForSByte;
			}

			double testForDouble;
			if (double.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForDouble))
				return Convert.ToSByte(testForDouble);
		}
		else if (subject is bool)
			return (bool)subject ? (sbyte)-1 : (sbyte)0;

		return Convert.ToSByte(subject);
	}

}";
		}
	}

	/// <summary>
	/// Spliced inside namespace My, so generated code reaches the fields as My.Computer.Audio and
	/// so on.
	/// </summary>
	public static string MyComputerClassName
	{
		get
		{
			return "Computer";
		}
	}

	/// <summary>
	/// Returns a static class in namespace My whose static readonly fields each hold one instance
	/// of a Microsoft.VisualBasic.Devices type, created once during type initialization. It writes
	/// its header inline instead of calling ClassCommentWithInsert, so any change to the shared
	/// header has to be copied here by hand.
	/// </summary>
	public static string MyComputerClassText
	{
		get
		{
			// The header lists which My.Computer members go through this class and which are
			// converted inline, so keep that list matching the fields declared below it.
			return
@"//----------------------------------------------------------------------------------------
//	Copyright © " + CopyrightInfo.CopyrightYearRange(App.ProductName) + " " + App.CompanyName + @", Inc.
//	This class can be used by anyone provided that the copyright notice remains intact.
//
//	This class allows the following VB My.Computer properties to be called from C#:
//	My.Computer.Audio
//	My.Computer.Clock
//	My.Computer.Info
//	My.Computer.Keyboard
//	My.Computer.Mouse
//	My.Computer.Network
//	My.Computer.Ports
//
//	Notes:
//	1. A reference to the Microsoft.VisualBasic assembly is required.
//	2. Calls to My.Computer.Clipboard, My.Computer.FileSystem, My.Computer.Name,
//	My.Computer.Registry, and My.Computer.Screen are converted inline.
//----------------------------------------------------------------------------------------

using Microsoft.VisualBasic.Devices;

namespace My
{
	public static class " + MyComputerClassName + @"
	{
		public static readonly Audio Audio = new Audio();
		public static readonly Clock Clock = new Clock();
		public static readonly ComputerInfo Info = new ComputerInfo();
		public static readonly Keyboard Keyboard = new Keyboard();
		public static readonly Mouse Mouse = new Mouse();
		public static readonly Network Network = new Network();
		public static readonly Ports Ports = new Ports();
	}
}";
		}
	}

	/// <summary>
	/// Used by both MyApplicationClassText and MyApplicationPartialClassText, so the two generated
	/// forms stay in step when it changes.
	/// </summary>
	public static string MyApplicationClassName
	{
		get
		{
			return "MyApplication";
		}
	}

	/// <summary>
	/// Returns a sealed singleton in namespace My deriving from baseClass, which is pasted verbatim
	/// after the colon and must be a type name valid in the generated code. A private constructor
	/// blocks other instances, and Application hands out the one static readonly instance. The
	/// explicit empty static constructor keeps the type from being marked beforefieldinit, so the
	/// instance is created at first use of the class.
	/// </summary>
	public static string MyApplicationClassText(string baseClass)
	{
		// This declaration and the partial one from MyApplicationPartialClassText both declare
		// instance, the static constructor and Application, so only one of them can go into a
		// given generated class.
		return
@"//----------------------------------------------------------------------------------------
//	Copyright © " + CopyrightInfo.CopyrightYearRange(App.ProductName) + " " + App.CompanyName + @", Inc.
//	This class can be used by anyone provided that the copyright notice remains intact.
//
//	This file replicates the behavior of VB's My.Application when the original VB project
//	did not include an autogenerated My.Application class.
//
//	Note: A reference to the Microsoft.VisualBasic assembly is required.
//----------------------------------------------------------------------------------------

namespace My
{
	internal sealed class " + MyApplicationClassName + @" : " + baseClass + @"
	{
		private static readonly " + MyApplicationClassName + @" instance = new " + MyApplicationClassName + @"();

		static " + MyApplicationClassName + @"()
		{
		}

		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		private " + MyApplicationClassName + @"() : base()
		{
		}

		public static " + MyApplicationClassName + @" Application
		{
			get
			{
				return instance;
			}
		}
	}
}";
	}

	/// <summary>
	/// Returns a partial declaration that adds only the singleton members, with no base class or
	/// constructor. It compiles together with other partial MyApplication parts in namespace My,
	/// and like MyComputerClassText it writes its header inline.
	/// </summary>
	public static string MyApplicationPartialClassText
	{
		get
		{
			return
@"//----------------------------------------------------------------------------------------
//	Copyright © " + CopyrightInfo.CopyrightYearRange(App.ProductName) + " " + App.CompanyName + @", Inc.
//	This class can be used by anyone provided that the copyright notice remains intact.
//
//	This file replicates the behavior of VB's My.Application 'Application' property.
//----------------------------------------------------------------------------------------

namespace My
{
	internal partial class " + MyApplicationClassName + @"
	{
		private static readonly " + MyApplicationClassName + @" instance = new " + MyApplicationClassName + @"();

		static " + MyApplicationClassName + @"()
		{
		}

		public static " + MyApplicationClassName + @" Application
		{
			get
			{
				return instance;
			}
		}
	}
}";
		}
	}
	
	public static string ThreadSafeObjectProviderClassName
	{
		get
		{
			return "ThreadSafeObjectProvider";
		}
	}

	/// <summary>
	/// Returns a generic class that gives each thread its own lazily created T. The field is
	/// [ThreadStatic], so GetInstance on a new thread sees null, creates a T through
	/// Activator.CreateInstance&lt;T&gt;() and keeps it for that thread only. Static fields are per
	/// closed generic type, so all providers of the same T on one thread share one instance.
	/// </summary>
	public static string ThreadSafeObjectProviderClassText
	{
		get
		{
			// The static constructor's name must match the class name, so the header, the
			// declaration and the constructor all take ThreadSafeObjectProviderClassName.
			return
				ClassCommentWithInsert("This class replicates the VB compiler-generated " + ThreadSafeObjectProviderClassName + " class.") + @"
internal sealed class " + ThreadSafeObjectProviderClassName + @"<T> where T : new()
{
	[System.ThreadStaticAttribute]
	private static T instance;

	static " + ThreadSafeObjectProviderClassName + @"()
	{
	}

	public T GetInstance()
	{
		if (instance == null)
			instance = System.Activator.CreateInstance<T>();
		return instance;
	}
}";
		}
	}

	public static string VBCollectionClassName
	{
		get
		{
			return "VBCollection";
		}
	}

	/// <summary>
	/// Returns a collection kept as two parallel lists, objects and keys, where index i of keys
	/// holds the key for index i of objects (null when added without one). Insert and RemoveAt
	/// change both lists together, and any new member must do the same to keep them aligned.
	/// Callers use 1-based positions, which are converted to 0-based inside.
	/// </summary>
	public static string VBCollectionClassText
	{
		// Add gives after priority over before. A string is looked up as a key, and any other
		// value is cast to int as a 1-based position. With three items, after 2 inserts at index 2
		// (new position 3), before 2 inserts at index 1 (new position 2), and neither appends at
		// the end.
		get
		{
			// Key lookups use List.IndexOf, so with duplicate keys only the first match is read or
			// removed. A missing key yields -1, which the list indexer and RemoveAt reject with
			// ArgumentOutOfRangeException. Enumeration yields the stored objects only, not the
			// keys.
			return
				ClassCommentWithInsert("This class replicates the behavior of the VB Collection class.") + @"
using System.Collections.Generic;
using System.Collections;
using System;

public class " + VBCollectionClassName + @" : IEnumerable
{
	private List<object> objects = new List<object>();
	private List<string> keys = new List<string>();

	public void Add(object newObject, string key = null, object before = null, object after = null)
	{
		if (after != null)
		{
			if (after as string != null)
				Insert(newObject, keys.IndexOf(after as string) + 1, key);
			else
				Insert(newObject, (int)after, key);
		}
		else if (before != null)
		{
			if (before as string != null)
				Insert(newObject, keys.IndexOf(before as string), key);
			else
				Insert(newObject, (int)before - 1, key);
		}
		else
			Insert(newObject, objects.Count, key);
	}

	private void Insert(object newObject, int index, string key)
	{
		objects.Insert(index, newObject);
		keys.Insert(index, key);
	}

	public void Clear()
	{
		objects.Clear();
		keys.Clear();
	}

	public bool Contains(string key)
	{
		return keys.Contains(key);
	}

	public int Count
	{
		get
		{
			return objects.Count;
		}
	}

	public void Remove(string key)
	{
		RemoveAt(keys.IndexOf(key));
	}

	public void Remove(int positionOneBased)
	{
		RemoveAt(positionOneBased - 1);
	}

	private void RemoveAt(int index)
	{
		objects.RemoveAt(index);
		keys.RemoveAt(index);
	}

	public object this[int positionOneBased]
	{
		get
		{
			return objects[positionOneBased - 1];
		}
	}

	public object this[string key]
	{
		get
		{
			return objects[keys.IndexOf(key)];
		}
	}

	public IEnumerator GetEnumerator()
	{
		return objects.GetEnumerator();
	}
}";
		}
	}
}
