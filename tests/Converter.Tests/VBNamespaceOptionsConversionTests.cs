/*
 * Sets the Visual Basic namespace options page's boxes through reflection on its non-public
 * fields, clicks OK, then converts a generated VB Sub and checks the C# line by line. SetBoxes
 * must run before Convert in each pass, because the conversion is expected to reflect what the OK
 * just saved. Each test makes two passes with alternating boxes, so every box is checked both
 * ticked and unticked.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The Microsoft.VisualBasic Namespace Options as a user sets them (the page's OK), then a snippet
/// converted as the main window's Convert does: each box changes the C# of its own function.
/// </summary>
public class VBNamespaceOptionsConversionTests : SilentRunnerTests
{
	/// <summary>
	/// A field name that doesn't exist makes GetField return null, so GetValue throws
	/// NullReferenceException; a field of another type fails the cast with InvalidCastException.
	/// </summary>
	private static T Get<T>(Form form, string field) => (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

	/// <summary>Opens the page, ticks the boxes named with true and unticks the others named, and clicks OK.</summary>
	private static void SetBoxes(Action<Form> more, params Tuple<string, bool>[] boxes)
	{
		// The using block disposes the form once OK has been clicked.
		using (Form form = OptionPages._GetFormFromRequestor(OptionPages.VBVisualBasicNamespaceOptionsHeaderText_VBToCS, FormStartPosition.Manual))
		{
			// Showing the form raises its Load event before any box is set, so any values loaded
			// there are replaced by the ones set below.
			form.Show();
			foreach (Tuple<string, bool> box in boxes)
				Get<CheckBox>(form, box.Item1).Checked = box.Item2;
			// more runs after the boxes, so it can set controls the tuples cannot, such as a radio
			// button; f => { } leaves everything as the boxes set it.
			more(form);
			// OK is clicked last, after every box and the more callback have been applied.
			Get<Button>(form, "cmdOK").PerformClick();
		}
	}

	/// <summary>The snippet's C# (trimmed lines), one "Dim vN = expression" line per expression.</summary>
	private static string[] Convert(string[] expressions)
	{
		// The parameters give the calls their types: s, d, n, c and parts. For example, {"Len(s)",
		// "Now"} becomes "    Dim v0 = Len(s)\n    Dim v1 = Now\n" between the Sub and End Sub
		// lines.
		string vb = "Sub Test(ByVal s As String, ByVal d As Date, ByVal n As Integer, ByVal c As Char, ByVal parts As String())\n" + string.Concat(expressions.Select((e, i) => "    Dim v" + i + " = " + e + "\n")) + "End Sub\n";
		// The input gets CRLF line ends; the output is turned back to LF, split and trimmed, so
		// whole lines can be compared without their indentation.
		return ConversionRunner.Convert(vb.Replace("\n", "\r\n"), false, "").Replace("\r\n", "\n").Split('\n').Select(l => l.Trim()).ToArray();
	}

	// Each function's box, its module and a call of it.
	private static readonly string[][] Functions =
	{
		new[] { "chkAscW", "Strings", "AscW(s)" }, new[] { "chkChrW", "Strings", "ChrW(n)" }, new[] { "chkFormat", "Strings", "Format(n, \"0.00\")" },
		new[] { "chkFormatCurrency", "Strings", "FormatCurrency(n)" }, new[] { "chkFormatDateTime", "Strings", "FormatDateTime(d)" },
		new[] { "chkFormatNumber", "Strings", "FormatNumber(n, 2)" }, new[] { "chkGetChar", "Strings", "GetChar(s, 2)" }, new[] { "chkInStr", "Strings", "InStr(s, \"x\")" },
		new[] { "chkInStrRev", "Strings", "InStrRev(s, \"x\")" }, new[] { "chkJoin", "Strings", "Join(parts, \",\")" }, new[] { "chkLCase", "Strings", "LCase(s)" },
		new[] { "chkLeft", "Strings", "Left(s, 2)" }, new[] { "chkLen", "Strings", "Len(s)" }, new[] { "chkLTrim", "Strings", "LTrim(s)" },
		new[] { "chkMid", "Strings", "Mid(s, 2, 3)" }, new[] { "chkReplace", "Strings", "Replace(s, \"a\", \"b\")" }, new[] { "chkRight", "Strings", "Right(s, 2)" },
		new[] { "chkRTrim", "Strings", "RTrim(s)" }, new[] { "chkSpace", "Strings", "Space(n)" }, new[] { "chkSplit", "Strings", "Split(s, \",\")" },
		new[] { "chkStrComp", "Strings", "StrComp(s, \"a\")" }, new[] { "chkStrDup", "Strings", "StrDup(n, c)" }, new[] { "chkTrim", "Strings", "Trim(s)" },
		new[] { "chkUCase", "Strings", "UCase(s)" },
		new[] { "chkDateAdd", "DateAndTime", "DateAdd(\"d\", 1, d)" }, new[] { "chkDateDiff", "DateAndTime", "DateDiff(\"d\", d, d)" },
		new[] { "chkDatePart", "DateAndTime", "DatePart(\"d\", d)" }, new[] { "chkDateValue", "DateAndTime", "DateValue(s)" }, new[] { "chkDay", "DateAndTime", "Day(d)" },
		new[] { "chkHour", "DateAndTime", "Hour(d)" }, new[] { "chkMinute", "DateAndTime", "Minute(d)" }, new[] { "chkMonth", "DateAndTime", "Month(d)" },
		new[] { "chkNow", "DateAndTime", "Now" }, new[] { "chkSecond", "DateAndTime", "Second(d)" }, new[] { "chkToday", "DateAndTime", "Today" },
		new[] { "chkYear", "DateAndTime", "Year(d)" },
		new[] { "chkConvertIsNumeric", "Information", "IsNumeric(s)" }, new[] { "chkConvertIsDate", "Information", "IsDate(s)" }, new[] { "chkConvertVal", "Conversion", "Val(s)" },
	};

	/// <summary>
	/// Functions has 39 rows, so the vbCrLf line is v39.
	/// </summary>
	[Fact]
	public void AnUntickedFunctionStaysALibraryCallAndTheCrLfChoiceIsUsed()
	{
		string[] expressions = Functions.Select(f => f[2]).Concat(new[] { "\"a\" & vbCrLf" }).ToArray();
		// Every other box unticked, then the others: each function follows its own box.
		for (int unticked = 0; unticked < 2; unticked++)
		{
			// Pass 0 chooses Environment.NewLine and pass 1 chooses "\r\n", matching the text
			// expected for the last line.
			SetBoxes(f => Get<RadioButton>(f, unticked == 0 ? "optEnvironmentNewLine" : "optSlashRSlashN").Checked = true,
				Functions.Select((fn, i) => Tuple.Create(fn[0], i % 2 != unticked)).ToArray());
			string[] csharp = Convert(expressions);
			for (int i = 0; i < Functions.Length; i++)
			{
				// Single throws unless exactly one line matches, and the trailing " = " keeps v1
				// from matching v10.
				string line = csharp.Single(l => l.StartsWith("var v" + i + " = "));
				// An unticked row must be the exact library call: for example, row 12 in pass 0
				// gives "var v12 = Microsoft.VisualBasic.Strings.Len(s);". A ticked row only has
				// to lose the namespace.
				if (i % 2 == unticked)
					Assert.Equal("var v" + i + " = Microsoft.VisualBasic." + Functions[i][1] + "." + Functions[i][2] + ";", line);
				else
					Assert.DoesNotContain("Microsoft.VisualBasic.", line);
			}
			// Contains on a string array needs one whole line to be equal, not a substring.
			Assert.Contains("var v" + Functions.Length + " = \"a\" + " + (unticked == 0 ? "Environment.NewLine;" : "\"\\r\\n\";"), csharp);
		}
	}

	// Each strict-equivalence box, its function's box, the call, and its C# with the box ticked and unticked.
	private static readonly string[][] StrictForms =
	{
		new[] { "chkInStrNullCoalescing", "chkInStr", "InStr(s, \"x\")", "(s ?? string.Empty).IndexOf(\"x\") + 1", "s.IndexOf(\"x\") + 1" },
		new[] { "chkInStrRevNullCoalescing", "chkInStrRev", "InStrRev(s, \"x\")", "(s ?? string.Empty).LastIndexOf(\"x\") + 1", "s.LastIndexOf(\"x\") + 1" },
		new[] { "chkLCaseNullCoalescing", "chkLCase", "LCase(s)", "(s == null ? null : s.ToLower())", "s.ToLower()" },
		new[] { "chkLenNullCoalescing", "chkLen", "Len(s)", "(s ?? string.Empty).Length", "s.Length" },
		new[] { "chkLTrimNullCoalescing", "chkLTrim", "LTrim(s)", "(s ?? \"\").TrimStart(' ')", "s.TrimStart(' ')" },
		new[] { "chkRTrimNullCoalescing", "chkRTrim", "RTrim(s)", "(s ?? \"\").TrimEnd(' ')", "s.TrimEnd(' ')" },
		new[] { "chkSplitNullCoalescing", "chkSplit", "Split(s, \",\")", "(s ?? string.Empty).Split(',')", "s.Split(',')" },
		new[] { "chkTrimNullCoalescing", "chkTrim", "Trim(s)", "(s ?? \"\").Trim(' ')", "s.Trim(' ')" },
		new[] { "chkUCaseNullCoalescing", "chkUCase", "UCase(s)", "(s ?? string.Empty).ToUpper()", "s.ToUpper()" },
		new[] { "chkLeftHelperMethod", "chkLeft", "Left(s, 2)", "VBStrings.Left(s, 2)", "s.Substring(0, 2)" },
		new[] { "chkMidHelperMethod", "chkMid", "Mid(s, 2, 3)", "VBStrings.Mid(s, 2, 3)", "s.Substring(1, 3)" },
		new[] { "chkReplaceHelperMethod", "chkReplace", "Replace(s, \"a\", \"b\")", "VBStrings.Replace(s, \"a\", \"b\")", "s.Replace(\"a\", \"b\")" },
		new[] { "chkRightHelperMethod", "chkRight", "Right(s, 2)", "VBStrings.Right(s, 2)", "s.Substring(s.Length - 2)" },
	};

	/// <summary>
	/// Each row gives the strict box, its function's box, the call, and the C# expected with the
	/// strict box ticked (index 3) and unticked (index 4).
	/// </summary>
	[Fact]
	public void EachStrictEquivalenceBoxAppliesToItsOwnFunction()
	{
		string[] expressions = StrictForms.Select(f => f[2]).ToArray();
		for (int ticked = 0; ticked < 2; ticked++)
		{
			// Every function box is ticked first, so each call is converted; then strict box i is
			// ticked when i % 2 == ticked, so pass 0 ticks the even rows.
			SetBoxes(f => { }, StrictForms.Select(fn => Tuple.Create(fn[1], true)).Concat(StrictForms.Select((fn, i) => Tuple.Create(fn[0], i % 2 == ticked))).ToArray());
			string[] csharp = Convert(expressions);
			for (int i = 0; i < StrictForms.Length; i++)
				Assert.Contains("var v" + i + " = " + StrictForms[i][i % 2 == ticked ? 3 : 4] + ";", csharp);
			// The helper methods come with their class.
			Assert.Contains("public static class VBStrings", csharp);
		}
	}
}
