/*
 * Runs Visual Basic snippets through the cleanup pass and checks the text helpers it relies on.
 * Run widens the line endings and calls ConvertFile.RunCleanupPass, then splits the result into
 * one array entry per output line. The other tests call the search, replace, bracket and
 * line-continuation helpers directly and check the character offsets they return.
 */
using System.Collections.Generic;
using Xunit;

public class PrePassTests
{
	private static string[] Run(string vb, bool snippet = true)
	{
		// App.Cancelled is static and is shared with the other test classes, so it is cleared
		// first and a flag left set elsewhere cannot change the result.
		App.Cancelled = false;
		int lineCount;
		return ConvertFile.RunCleanupPass(vb.Replace("\n", "\r\n"), out lineCount, snippet, false, "test").Split(new[] { "\r\n" }, System.StringSplitOptions.None);
	}

	[Fact]
	public void PrePassJoinsContinuationsRewritesLiteralsAndEscapesNames()
	{
		string[] lines = Run(
			"Public Sub Run(ByVal a As Integer, _\n" +
			"               ByVal b As Integer)\n" +
			"    Dim total = a +\n" +
			"        b\n" +
			"    Dim doc = <root>\n" +
			"                  <item id=\"1\">text</item>\n" +
			"              </root>\n" +
			"    Dim text = \"first line\n" +
			"second line\"\n" +
			"    Dim name = customer?.Name\n" +
			"    Dim [class] As Integer = 1\n" +
			"End Sub");

		Assert.Equal(new[]
		{
			"Public Sub Run(ByVal a As Integer, ByVal b As Integer)",
			"    Dim total = a + b",
			"    Dim doc = System.Xml.Linq.XElement.Parse(\"<root><item id=\"\"1\"\">text</item></root>\")",
			"    Dim text = \"DorbevoTempMultilineOpenTagfirst lineDorbevoTempMultilineStringLiteralLineJoinsecond lineDorbevoTempMultilineCloseTag\"",
			"    Dim name = DorbevoTempNullPropagationOperator(customer Is null, null, customer.Name)",
			"    Dim @class As Integer = 1",
			"End Sub"
		}, lines);

		// The multiline literal still carries its marker text after the pre-pass. This later call
		// turns the markers into a verbatim literal, with a real \r\n where the two source lines
		// were joined.
		string literal = lines[3];
		ConvertFile.ConvertMultilineStringLiterals(ref literal);
		Assert.Equal("    Dim text = @\"first line\r\nsecond line\"", literal);
	}

	[Fact]
	public void PrePassSplitsStatementsAndRewritesCommentsLiteralsAndOperators()
	{
		string[] lines = Run(
			"Imports System.IO, System.Linq\n" +
			"' note: it's here\n" +
			"REM old remark\n" +
			"If a Then b = 1 Else b = 2\n" +
			"x = 1 : y = \"a:b\" ' c:d\n" +
			"h = &HFF + &O17\n" +
			"s = \"unclosed");

		Assert.Equal(new[]
		{
			"Imports System.IO",
			"Imports System.Linq",
			"// note: it's here",
			"//old remark",
			"If a Then",
			"    b = 1",
			"Else",
			"    b = 2",
			"end if",
			"x = 1 // c:d",
			"y = \"a:b\"",
			"h = 0xFF + 0xF",
			"// TODO: The end of a string literal in the following statement was not found:",
			"//s = \"unclosed"
		}, lines);
	}

	[Fact]
	public void SearchAndReplaceSkipLiteralsAndComments()
	{
		// Puts this static field back to the value that the project tests' Dispose also restores,
		// so the offsets below do not depend on which test ran before.
		App.Copyright_LorriVik_g1 = App._g7;
		string line = "x = \"a:b\" : y = 1 ' z:w";
		// The colon at 6 lies inside the literal, so the separator at 10 is found. The z at 20
		// lies in the comment, which gives -1 on the next line.
		Assert.Equal(10, StringAndCharUtilities.FindNonComment(line, ':', 0));
		Assert.Equal(-1, StringAndCharUtilities.FindNonComment(line, "z", 0, true, false));
		// The class inside classic at 4 is part of a longer word and is passed over. The match at
		// 13 is Class, with a capital C.
		Assert.Equal(13, StringAndCharUtilities.IndexOfKeyword("Dim classic, Class", "class", 0, false, false));
		// &h matches &H at 4, so this search ignores case.
		Assert.Equal(4, StringAndCharUtilities.FindNonComment("x = &HFF", "&h", 0, true, false));

		string concatenation = "a & \"x & y\" & b ' p & q";
		// Only the two & outside the literal and outside the comment become +.
		StringAndCharUtilities.Replace(ref concatenation, "&", "+", true, false, true);
		Assert.Equal("a + \"x & y\" + b ' p & q", concatenation);

		string comment = "' it's";
		StringAndCharUtilities.Replace(ref comment, "'", "//", false, false, true);
		Assert.Equal("// it's", comment);

		string escaped = "Dim int, Integer, @int";
		// Only the bare int at 4 is escaped. Integer is a longer word, and the @int that is
		// already escaped is left as it is.
		StringAndCharUtilities.Replace(ref escaped, "int", "@int", true, false, true);
		Assert.Equal("Dim @int, Integer, @int", escaped);

		// The doubled quote at 2 and 3 is an escaped quote, so the literal ends at 5. A search
		// from the quote at 9 finds no closing quote and returns -1.
		Assert.Equal(5, StringAndCharUtilities.FindStringLiteralEnd("\"a\"\"b\" & \"c", 0));
		Assert.Equal(-1, StringAndCharUtilities.FindStringLiteralEnd("\"a\"\"b\" & \"c", 9));
	}

	[Fact]
	public void BracketsMatchNestingOutsideLiterals()
	{
		string line = "f(a(b), \")\") + g";
		// The ) at 5 closes the nested a(, and the ) at 9 lies inside the literal, so the bracket
		// that closes f( is the one at 11.
		Assert.Equal(11, Brackets.FindClosing(line, 1, BracketType.Round));
		Assert.Equal(1, Brackets.FindOpening(line, 11, BracketType.Round));
		Assert.Equal(-1, Brackets.FindClosing("f(a(b)", 1, BracketType.Round));
		Assert.Equal("a(b), \")\"", Brackets.GetContents(line, 1, BracketType.Round));

		string condition = "If a < b Then x : y";
		// In a < b the < is a comparison, not an opening angle bracket, so the colon is not
		// counted as inside one.
		Assert.False(Brackets.IsInside(condition, condition.IndexOf(':'), BracketType.Angle));
		Assert.True(Brackets.IsInside("<Assembly: X>", 9, BracketType.Angle));
	}

	[Fact]
	public void ImplicitContinuationNeedsAnOpenStatement()
	{
		bool startsWithQuote = false, endsWithQuote = false;
		List<string> lines = new List<string> { "", "next", "", ")" };
		// A trailing operator or an unclosed bracket continues the statement, but a complete XML
		// literal does not. The same x = a + gives false at index 1, where the entry that follows
		// is empty. At index 2 the following entry is the ) that closes f(a.
		Assert.True(LineContinuation.CommonLineContinuationCheck("x = a +", lines, 0, ref startsWithQuote, ref endsWithQuote));
		Assert.True(LineContinuation.CommonLineContinuationCheck("If a >", lines, 0, ref startsWithQuote, ref endsWithQuote));
		Assert.False(LineContinuation.CommonLineContinuationCheck("d = <a></a>", lines, 0, ref startsWithQuote, ref endsWithQuote));
		Assert.False(LineContinuation.CommonLineContinuationCheck("x = a +", lines, 1, ref startsWithQuote, ref endsWithQuote));
		Assert.True(LineContinuation.CommonLineContinuationCheck("f(a", lines, 2, ref startsWithQuote, ref endsWithQuote));
	}
}
