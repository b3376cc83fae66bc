/*
 * Runs the converter's statement rewriters directly on single Visual Basic lines or small line
 * lists and compares the exact text they produce. Each test builds its input, calls one rewriter
 * or a short chain of them in the order the main conversion pass uses, and asserts on the string.
 * Several rewriters read or write shared static conversion state, so the constructor clears it
 * before every test. Multi-line output uses "\r\n", and expected strings must keep those breaks.
 * ConvertStatement hides the long parameter list of the ending and control-flow converter, so a
 * test passes only a line and a block-state object.
 */
using System.Collections.Generic;
using System.Text;
using Xunit;

/// <summary>The statement rewriters (the _g1323 / VBSyntaxConverter family) on Visual Basic lines.</summary>
public class RewriterTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this reset runs before every test and keeps
	/// state left by earlier conversions out of the next test's output.
	/// </summary>
	public RewriterTests()
	{
		ConversionState.Reset();
	}

	/// <summary>
	/// Joining with "|" lets a whole list of lines be compared as one string. None of the Visual
	/// Basic inputs here contain "|", so every separator marks a line boundary.
	/// </summary>
	private static string Lines(IEnumerable<string> lines) => string.Join("|", lines);

	[Fact]
	public void OnErrorGoToBecomesTryCatchJumpingToTheHandler()
	{
		var lines = new List<string> { "Sub Run()", "    On Error GoTo Failed", "    Work()", "    Exit Sub", "Failed:", "    Log()", "End Sub" };
		int insertIndex = 0;
		// With a single handler, the call inserts an indented "try" line just before the On Error
		// statement at index 1. The list grows by one and every later line shifts down.
		_g1777._g1778(lines, 1, ref insertIndex, "    ", false);
		Assert.Equal("Sub Run()|    try|    On Error GoTo Failed|    Work()|    Exit Sub|Failed:|    Log()|End Sub", Lines(lines));

		// After the insert, index 2 holds the On Error statement. It is rewritten to an empty
		// string because the inserted try already does its job.
		string onError = lines[2];
		_g1777.ElvaLin_g1780(ref onError);
		Assert.Equal("", onError);
		string body = lines[3];
		// Statements inside the new try block get one more level of indent, so four spaces become
		// eight.
		_g1777._g1784(ref body);
		Assert.Equal("        Work()", body);

		var output = new StringBuilder();
		// The catch text closes the try brace and jumps to the handler label with goto. It starts
		// with "\r\n" so it follows straight on from the line written before it, and catchWritten
		// reports that it was appended.
		_g1777._g1783(output, "Failed", out bool catchWritten);
		Assert.True(catchWritten);
		Assert.Equal("\r\n    }\r\n    catch\r\n    {\r\n        goto Failed;\r\n    }", output.ToString());
	}

	[Fact]
	public void TwoOnErrorHandlersSwitchOnTheActiveOne()
	{
		var lines = new List<string> { "    On Error GoTo First", "    A()", "    On Error GoTo 0", "First:", "    B()", "End Sub" };
		int insertIndex = -1;
		// With two On Error statements, the call puts a string variable declaration at index 0
		// instead of a try line. This variable later tells the catch block which handler is
		// active.
		_g1777._g1778(lines, 0, ref insertIndex, "    ", false);
		Assert.Equal("    Dim ActiveErrorHandler As String", lines[0]);
		string line = "    On Error GoTo First";
		_g1777.ElvaLin_g1780(ref line);
		// Each On Error GoTo label turns into an assignment of the label's name to that variable.
		Assert.Equal("    ActiveErrorHandler = \"First\";", line);
		line = "    On Error GoTo First";
		// The same handler is set a second time so the switch below can show it is listed only
		// once.
		_g1777.ElvaLin_g1780(ref line);
		line = "    On Error GoTo 0";
		_g1777.ElvaLin_g1780(ref line);
		// On Error GoTo 0 switches handling off by setting the variable to null.
		Assert.Equal("    ActiveErrorHandler = null;", line);
		var output = new StringBuilder();
		_g1777._g1783(output, "First", out bool catchWritten);
		Assert.Contains("switch (ActiveErrorHandler)", output.ToString());
		Assert.Contains("case \"First\":\r\n                goto First;", output.ToString());
		// A handler set twice is one case of the switch.
		Assert.DoesNotContain("goto First;\r\n            case \"First\":", output.ToString());
		// A null or unknown value reaches default and rethrows, so an error raised while no
		// handler is active still propagates.
		Assert.Contains("default:\r\n                throw;", output.ToString());
	}

	[Fact]
	public void WithBlockStatementsGetTheSubjectBeforeEachMemberAccess()
	{
		// The string literal holds a dot, which lets the test check that dots inside literals are
		// not treated as member accesses.
		var lines = new List<string> { "With customer", "    .Name = \"a.b\"", "    .Save()", "End With" };
		string line = lines[0];
		// For a plain name after With, the subject comes back as that name and the variable as
		// empty, so members are prefixed with the name itself.
		VBSyntaxConverter._g1761(ref line, lines, 0, new StringBuilder(), out string subject, out string variable, out string declaration);
		Assert.Equal("customer", subject);
		Assert.Equal("", variable);

		string statement = "    .Name = .Prefix & \"a.b\" & Format(.Total, \"0.0\")";
		// Every leading-dot member, including one inside a call argument, gets the subject in
		// front. Dots inside the literals "a.b" and "0.0" are left as they are.
		_g1323._g1361(ref statement, subject);
		Assert.Equal("    customer.Name = customer.Prefix & \"a.b\" & Format(customer.Total, \"0.0\")", statement);
	}

	/// <summary>Converts one ending or control-flow statement as the main pass does (_g1323._g1397).</summary>
	private static string ConvertStatement(string line, _g2133 state)
	{
		// The converter receives a one-line list and index 0 so it can insert lines around the
		// statement.
		var lines = new List<string> { line };
		int insertIndex = 0;
		bool needsTerminator = true, opensBlock = false, continuesBlock = false, closedSelect = false;
		VbBlockType closedBlock = VbBlockType.None;
		_g1323._g1397(ref line, state, out bool handled, out bool skipLine, new StringBuilder(), lines, 0, ref insertIndex, out bool endOfMethod, out bool endOfClass, out bool endOfStructure, out bool endOfInterface, ref needsTerminator, ref opensBlock, ref continuesBlock, ref closedBlock, ref closedSelect);
		// The helper is only meant for ending and control-flow statements; handled being false
		// means the line was not one of them.
		Assert.True(handled);
		return line;
	}

	[Fact]
	public void ExitAndContinueBecomeBreakContinueOrGotoLabels()
	{
		var state = new _g2133();
		state._g2137.Add(new BlockInfo(VbBlockType.ForBlock));
		// With only a For block open, Exit For leaves the innermost block, so a plain break is
		// enough.
		Assert.Equal("        break", ConvertStatement("        Exit For", state));

		state._g2137.Add(new BlockInfo(VbBlockType.DoBlock));
		// Once a Do block is nested inside the For, break would only leave the Do. The converter
		// emits a goto to a numbered exit label instead and keeps the line's indent.
		Assert.Equal("        goto ExitLabel1", ConvertStatement("        Exit For", state));
		// A second Exit For reuses ExitLabel1, which is why the counter below is still 1 after two
		// exits. The unindented input gives an unindented goto.
		Assert.Equal("goto ExitLabel1", ConvertStatement("Exit For", state));
		// The outer For block, the first entry in the list, is flagged so its exit label gets
		// written when that block ends.
		Assert.True(state._g2137[0]._g1816);
		Assert.Equal(1, state._g2149);
		Assert.Contains(ConversionNote.ExitStatementNotMatchingImmediatelyEnclosingBlock, _g716.Notes);
		// Continue For crosses the inner Do block as well, so it also becomes a goto to a numbered
		// label. Continue Do targets the innermost block and stays a plain continue.
		Assert.Equal("goto ContinueLabel1", ConvertStatement("Continue For", state));
		Assert.Equal("continue", ConvertStatement("Continue Do", state));
	}

	[Fact]
	public void ConversionFunctionsBecomeConvertCallsAndCasts()
	{
		string line = "x = CInt(a + b) + CDbl(c)";
		VBSyntaxConverter.Copyright_LorriVik_g1740(ref line);
		// CInt and CDbl become System.Convert calls, and their argument expression is kept whole.
		Assert.Equal("x = System.Convert.ToInt32(a + b) + System.Convert.ToDouble(c)", line);
		line = "s = CStr(n)";
		VBSyntaxConverter.Copyright_LorriVik_g1740(ref line);
		// CStr only reaches its final Convert form after this pass and the one before it have both
		// run.
		VBSyntaxConverter._g1741(ref line);
		Assert.Equal("s = System.Convert.ToString(n)", line);
		line = "n = CType(o, Integer) : f = CType(o, Form)";
		VBSyntaxConverter._g1742(ref line);
		// A CType to a primitive type becomes a Convert call, while a CType to a class becomes a
		// C# cast. Both statements on one ":"-joined line are handled.
		Assert.Equal("n = System.Convert.ToInt32(o) : f = (Form)o", line);
		line = "f = DirectCast(sender, Button).Text";
		VBSyntaxConverter._g1743(ref line);
		// The cast is wrapped in an extra pair of parentheses so that .Text applies to the cast
		// result, not to sender.
		Assert.Equal("f = ((Button)sender).Text", line);
	}

	[Fact]
	public void IIfIsQualifiedThenBecomesTheConditionalOperator()
	{
		string line = "y = IIf(a > b, a, b)";
		VisualBasicLibraryConversion.QualifyMembers(ref line, false);
		// IIf must be fully qualified first, because the conditional rewrite after it works on the
		// qualified call.
		Assert.Equal("y = Microsoft.VisualBasic.Interaction.IIf(a > b, a, b)", line);
		VBSyntaxConverter._g1748(ref line);
		Assert.Equal("y = (a > b) ? a : b", line);
		line = "y = x >= If(c, 1, 5)";
		VBSyntaxConverter._g1748(ref line);
		// The If operator sits on the right of >=, and ?: binds more loosely than >=, so the whole
		// conditional is parenthesised.
		Assert.Equal("y = x >= (c ? 1 : 5)", line);
	}

	[Fact]
	public void SelectCaseWithConstantsIsASwitchAndWithRangesAnIfChain()
	{
		var lines = new List<string> { "Select Case n", "Case 1", "Case 2, 3", "Case Else", "End Select" };
		var selects = new Stack<SelectInfo>();
		bool resetFlag = false, isSwitch = false, hasSelect = false;
		string line = lines[0];
		VBSyntaxConverter._g1762(ref line, lines, 0, "", new Stack<string>(), ref resetFlag, ref isSwitch, selects, ref hasSelect, out bool ifChain);
		// Every Case value here is a constant, so the Select becomes a switch.
		Assert.Equal("switch (n)", line);
		// The label converter reads the select stack that the switch conversion above filled.
		var state = new _g2133 { _g2136 = selects };
		string labels = "Case 2, 3";
		VBSyntaxConverter.ConvertCaseLabels(ref labels, state, out bool isDefault);
		// Each comma-separated value becomes its own case label. The labels sit on consecutive
		// lines and share one section.
		Assert.Equal("case 2:\r\ncase 3:", labels);
		string caseElse = "Case Else";
		VBSyntaxConverter.ConvertCaseLabels(ref caseElse, state, out isDefault);
		Assert.Equal("default:", caseElse);

		lines = new List<string> { "Select Case n", "Case 1 To 5", "Case Is > 10, 20", "End Select" };
		line = lines[0];
		isSwitch = false;
		// A range and an Is comparison cannot be switch labels, so this Select becomes an if chain
		// and isSwitch stays false.
		VBSyntaxConverter._g1762(ref line, lines, 0, "", new Stack<string>(), ref resetFlag, ref isSwitch, selects, ref hasSelect, out ifChain);
		Assert.True(ifChain);
		Assert.False(isSwitch);
		string first = "Case 1 To 5";
		// Passing true marks the first Case, which opens with "if". A range becomes two
		// comparisons: n >= 1 && n <= 5.
		VBSyntaxConverter._g1767(ref first, "n", true, "", out bool isElse);
		Assert.Equal("if (n >= 1 && n <= 5)", first);
		string second = "Case Is > 10, 20";
		VBSyntaxConverter._g1767(ref second, "n", false, "", out isElse);
		// With false the branch is "else if". Each comma item becomes its own parenthesised test,
		// and the tests are joined with ||: an Is clause keeps its operator and a bare value uses
		// ==.
		Assert.Equal("else if ((n > 10) || (n == 20))", second);
	}

	[Fact]
	public void AddHandlerAndRemoveHandlerBecomeEventOperators()
	{
		var state = new _g2133();
		string line = "AddHandler Button1.Click, AddressOf OnClick";
		VBSyntaxConverter._g1766(ref line, state);
		// AddressOf is dropped and the handler name goes on the right of +=. RemoveHandler gives
		// -=, and "Me" is left untouched at this stage.
		Assert.Equal("Button1.Click += OnClick", line);
		line = "RemoveHandler Me.Load, AddressOf OnLoad";
		VBSyntaxConverter._g1766(ref line, state);
		Assert.Equal("Me.Load -= OnLoad", line);
	}

	[Fact]
	public void StringFunctionsAreQualifiedAndLenOfAStringBecomesLength()
	{
		string line = "t = Left(s, 2) & Mid(s, 3, 1)";
		VisualBasicLibraryConversion.QualifyMembers(ref line, false);
		Assert.Equal("t = Microsoft.VisualBasic.Strings.Left(s, 2) & Microsoft.VisualBasic.Strings.Mid(s, 3, 1)", line);

		// Records s with type string, which is what lets Len(s) below become s.Length.
		_g2478._g2509("s", "", false, "", "string", "", "", false, false, false, false, false, false, false, false, false, false);
		line = "n = Len(s) + Len(a & b)";
		VisualBasicLibraryConversion.QualifyMembers(ref line, false);
		VisualBasicLibraryConversion.ConvertToMemberAccess(ref line, "Len", "Strings", "Length", PrimitiveType.String, "");
		// A compound argument is parenthesised before .Length so that the member applies to the
		// whole expression.
		Assert.Equal("n = s.Length + (a & b).Length", line);
		// The name of a user method is not taken for the library function.
		line = "n = obj.Len(s)";
		VisualBasicLibraryConversion.QualifyMembers(ref line, false);
		Assert.Equal("n = obj.Len(s)", line);
	}

	[Fact]
	public void HandlesClauseIsWrittenAsSubscriptionsInTheConstructorAndClass()
	{
		_g854._g904 = "Form1";
		int eventNumber = 0;
		_g2086._g2087("Button1", "Button1_Click", false, "Button1.Click, Button2.Click", null, ref eventNumber, "Button1_Click", "Form1", "", new _g914());

		string constructorLine = "        InitializeComponent() //DorbevoTempFlag_" + _g2086._g2088 + "Form1";
		var output = new StringBuilder();
		_g2086.Copyright_LorriVik_g2095("        InitializeComponent()", output, ref constructorLine);
		Assert.Equal("        InitializeComponent()", constructorLine);
		Assert.Equal("\r\n            SubscribeToEvents();", output.ToString());

		output = new StringBuilder();
		_g2086._g2096("Form1", output, "    ");
		string members = output.ToString();
		Assert.Contains("        private void SubscribeToEvents()", members);
		Assert.Contains("            Button1.Click += Button1_Click;\r\n            Button2.Click += Button1_Click;", members);
		// The methods are written once per class.
		output = new StringBuilder();
		_g2086._g2096("Form1", output, "    ");
		Assert.Equal("", output.ToString());
	}

	[Fact]
	public void TextSearchesPassOverStringsAndCommentsAndMatchWholeWords()
	{
		// The "As" inside the string literal and the "As" that begins "As1" are passed over, so
		// the match is the final As, at index 15.
		Assert.Equal(15, _g1454._g1491("x = \"As\" & As1 As", "As", 0, false, false));
		Assert.Equal(-1, _g1454._g1491("x = 1 ' As y", "As", 0, false, false));
		Assert.Equal(-1, _g1454._g1491("Dim Ask", "as", 0, false, true));
		// "as" matches "As" here, so the search ignores case. The line before finds nothing in
		// "Ask" because only whole words count.
		Assert.Equal(4, _g1454._g1491("Dim As", "as", 0, false, false));

		string line = "If a Or b Then s = \"Or\"";
		// Only the Or outside the string literal is replaced.
		_g1454._g1486(ref line, "Or", "||", true, false, false);
		Assert.Equal("If a || b Then s = \"Or\"", line);
		string[] parts = _g1454._g1489("f(a, b), \"c,d\", e", ',', true);
		// Only top-level commas split the text. The commas inside f(...) and inside the string
		// literal stay in their parts.
		Assert.Equal(new[] { "f(a, b)", "\"c,d\"", "e" }, parts);
	}

	[Fact]
	public void BracketsAndOperandsFollowNestingAndPrecedence()
	{
		string text = "f(a(\")\"), [b])";
		// Starting at index 1, the first "(", the matching ")" is the last character. The ")"
		// inside the string literal and the inner bracket pairs do not count.
		Assert.Equal(text.Length - 1, _g229._g234(text, 1, BracketType.Round));
		// The reverse search from the last character finds the same pair and returns index 1.
		Assert.Equal(1, _g229.Copyright_LorriVik_g235(text, text.Length - 1, BracketType.Round));

		string line = "x = a + b * c - d";
		int times = line.IndexOf('*');
		// At multiplicative precedence, the left operand of * is only b. At additive precedence it
		// extends across + to "a + b".
		Assert.Equal("b", _g1036._g1076(line, times, OperatorPrecedence.MultiplicativeOrHigher));
		Assert.Equal("a + b", _g1036._g1076(line, times, OperatorPrecedence.AdditiveOrHigher));
		// With no precedence limit, the right operand runs to the end of the line. At
		// multiplicative precedence it stops before "-" and is only c.
		Assert.Equal("c - d", _g1036._g1077(line, times, OperatorPrecedence.None));
		Assert.Equal("c", _g1036._g1077(line, times, OperatorPrecedence.MultiplicativeOrHigher));
		Assert.True(_g1036._g1084("a + b"));
		Assert.False(_g1036._g1084("obj.Items(i).Name"));
	}
}
