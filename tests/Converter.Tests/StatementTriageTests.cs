/*
 * Converts small Visual Basic programs end to end with Chain.Convert and checks fragments of the
 * C#. Most checks run on Chain.Compact output, whose lines are joined by "\n" without indentation,
 * and the expected fragments are written in that form. One test also compiles the result, and
 * another changes two static line-breaking settings and restores them in finally.
 */
using System;
using Xunit;

/// <summary>The first-commit statement converters the main pass calls (strings functions, For loops, operators, My namespace...).</summary>
public class StatementTriageTests
{
	[Fact]
	public void StringsFunctionsBecomeStringMembers()
	{
		// Visual Basic string positions start at 1 and C# positions at 0: Left(s, 2) becomes
		// Substring(0, 2), Mid(s, 3, 1) becomes Substring(2, 1), and GetChar(s, 2) becomes s[1].
		string cs = Chain.Compact(Chain.Convert("Sub Go(ByVal s As String)\n    Dim n As Integer = Len(s)\n    Dim t As String = Left(s, 2) & Mid(s, 3, 1) & Right(s, 1)\n    Dim i As Integer = InStr(s, \"a\")\n    i = 10 - InStr(s, \"a\")\n    t = Replace(s, \"a\", \"b\") & UCase(t) & Space(3)\n    n = AscW(\"A\") + GetChar(s, 2)\nEnd Sub\n"));
		Assert.Contains("int n = s.Length;", cs);
		Assert.Contains("string t = s.Substring(0, 2) + s.Substring(2, 1) + s.Substring(s.Length - 1);", cs);
		// InStr returns a 1-based position or 0 when nothing is found. IndexOf returns -1 when
		// nothing is found, so adding 1 gives 0, matching InStr.
		Assert.Contains("int i = s.IndexOf(\"a\") + 1;", cs);
		// The added 1 is parenthesised inside the subtraction; without that, 10 - IndexOf + 1
		// would compute 11 - IndexOf.
		Assert.Contains("i = 10 - (s.IndexOf(\"a\") + 1);", cs);
		Assert.Contains("t = s.Replace(\"a\", \"b\") + t.ToUpper() + new string(' ', 3);", cs);
		Assert.Contains("n = System.Convert.ToInt32('A') + s[1];", cs);
		Assert.DoesNotContain("Microsoft.VisualBasic", cs);
	}

	[Fact]
	public void DivisionsAndReDimPreserveFollowVisualBasic()
	{
		// Visual Basic "/" always divides as floating point, so 7 / 2 is 3.5. Writing 2.0 keeps C#
		// from doing integer division, which would give 3.
		string cs = Chain.Convert("Sub Go()\n    Dim grid(2, 3) As String\n    ReDim Preserve grid(5, 6)\n    Dim d As Double = 7 / 2\n    Dim r As Integer = 7.5 \\ 2\n    Console.WriteLine(r / 4)\nEnd Sub\n");
		string compact = Chain.Compact(cs);
		Assert.Contains("double d = 7 / 2.0;", compact);
		// "\" converts the left operand to an integer first: Convert.ToInt32(7.5) rounds half to
		// even, giving 8, and 8 / 2 gives 4.
		Assert.Contains("int r = System.Convert.ToInt32(7.5) / 2;", compact);
		Assert.Contains("Console.WriteLine(r / 4.0);", compact);
		// Visual Basic bounds are inclusive upper bounds, so grid(5, 6) needs a 6 by 7 array.
		Assert.Contains("string[,] tempVar = new string[6, 7];", compact);
		// The old elements are copied in nested loops before the new array replaces grid.
		Assert.Contains("tempVar[Dimension0, Dimension1] = grid[Dimension0, Dimension1];\n}\n}\n}\ngrid = tempVar;", compact);
		// The converted method must compile without errors inside a class, referencing only
		// System.dll.
		Assert.Empty(Chain.CompileErrors("using System;\nnamespace Converted\n{\npublic class C\n{\n" + cs + "\n}\n}\n", "System.dll"));
	}

	[Fact]
	public void ForLoopsIndexersAndCTypeDynamicComeFromBasicStatementConverter()
	{
		string cs = Chain.Compact(Chain.Convert("Sub Go(ByVal n As Integer, ByVal s As Integer, ByVal o As Object)\n    For k = n - 1 To 0 Step -1\n    Next\n    For j As Integer = 1 To n - 1\n    Next\n    For i As Integer = 10 To 0 Step s\n    Next\n    For i As Integer = 0 To n Step s\n    Next\n    For m As Integer = 1 To -1\n    Next\n    Dim t As String = CTypeDynamic(o, GetType(String))\n    t = System.Configuration.ConfigurationManager.AppSettings(\"key\")\nEnd Sub\n"));
		Assert.Contains("for (var k = n - 1; k >= 0; k--)", cs);
		// The inclusive bound n - 1 becomes the exclusive test j < n.
		Assert.Contains("for (int j = 1; j < n; j++)", cs);
		// Literal bounds decide the direction of a step whose sign is unknown; other bounds get a warning.
		Assert.Contains("}\nfor (int i = 10; i >= 0; i += s)", cs);
		Assert.Contains("confirm that the stopping condition is appropriate:\nfor (int i = 0; i <= n; i += s)", cs);
		// With no Step the loop counts up, so 1 To -1 runs zero times, just as in Visual Basic.
		Assert.Contains("for (int m = 1; m <= -1; m++)", cs);
		Assert.Contains("string t = (String)o;", cs);
		// The AppSettings call uses its indexer, so the parentheses become brackets.
		Assert.Contains("t = System.Configuration.ConfigurationManager.AppSettings[\"key\"];", cs);
	}

	[Fact]
	public void MyNamespaceReferencesBecomeFrameworkCalls()
	{
		string cs = Chain.Compact(Chain.Convert("Class A\n    Sub Go()\n        Dim n As String = My.Computer.Name & My.User.Name\n        Dim s As String = My.Settings.UserName\n        My.Computer.Audio.PlaySystemSound(System.Media.SystemSounds.Beep)\n        Console.WriteLine(\"My.Computer.Name\")\n    End Sub\nEnd Class\n"));
		// My.Computer.Name becomes the machine name and My.User.Name the current principal's
		// identity name.
		Assert.Contains("string n = System.Environment.MachineName + System.Threading.Thread.CurrentPrincipal.Identity.Name;", cs);
		// A settings reference gets the Properties prefix once.
		Assert.Contains("string s = Properties.Settings.@Default.UserName;", cs);
		Assert.Contains("System.Media.SystemSounds.Beep.Play();", cs);
		// The same text inside a string literal is not converted.
		Assert.Contains("Console.WriteLine(\"My.Computer.Name\");", cs);
	}

	[Fact]
	public void LongConditionsAndArgumentListsAreBrokenWhenTheOptionsSaySo()
	{
		const string vb = "Sub Go(ByVal a As Boolean, ByVal b As Boolean, ByVal c As Boolean)\n    If a AndAlso (b OrElse c) AndAlso Check(a, b) Then\n        Console.WriteLine(\"x\", 1, 2)\n    End If\nEnd Sub\n";
		Assert.Contains("if (a && (b || c) && Check(a, b))", Chain.Compact(Chain.Convert(vb)));
		// These settings are static, so they are saved here and restored in finally for the other
		// tests.
		bool conditions = Settings.BreakControlStructures, methods = Settings.BreakMethods;
		try
		{
			Settings.BreakControlStructures = true;
			Settings.BreakMethods = true;
			string cs = Chain.Compact(Chain.Convert(vb));
			// The condition breaks only at its own operators (not inside the parentheses), operators first.
			Assert.Contains("if (a\n&& (b || c)\n&& Check(a,\nb))", cs);
			// Argument lists break after each top-level comma.
			Assert.Contains("Console.WriteLine(\"x\",\n1,\n2);", cs);
		}
		finally
		{
			Settings.BreakControlStructures = conditions;
			Settings.BreakMethods = methods;
		}
	}

	[Fact]
	public void BranchesOfAConditionalAreFittedToTheDeclaredType()
	{
		string cs = Chain.Compact(Chain.Convert("Function Go(ByVal c As Boolean, ByVal s As String) As Integer\n    Return If(c, Nothing, 3)\nEnd Function\n"));
		// Nothing in an Integer function becomes 0, the default value of int.
		Assert.Contains("return (c ? 0 : 3);", cs);
		// The Visual Basic form: a value branch of an Object conditional is cast so both branches have one type.
		string value = "If(c, 5, \"a\")";
		// Fix returns true when it changed the text. Only the value branch 5 gets the object cast.
		Assert.True(new DeclaredTypeFixer("object", "", "").Fix(ref value, "", false));
		Assert.Equal("If(c, (object)5, \"a\")", value);
	}

	[Fact]
	public void StringsFunctionsFollowTheirVisualBasicRules()
	{
		string cs = Chain.Compact(Chain.Convert("Sub Go(ByVal s As String, ByVal n As Integer)\n    Dim c As Char = Chr(200)\n    c = Chr(65)\n    Dim parts() As String\n    parts = Split(s, \",\")\n    Dim m As String = Mid(s, n + 1, 2)\n    Dim k As Integer = StrComp(s, \"a\", CompareMethod.Text)\n    Dim r As String = Replace(s, \"a\", \"b\", 2)\n    k = Len(n)\nEnd Sub\n"));
		// Chr above 127 depends on the code page: only lower codes become casts.
		Assert.Contains("char c = Microsoft.VisualBasic.Strings.Chr(200);", cs);
		// Chr(65) is below 128, so it becomes a plain char cast.
		Assert.Contains("c = (char)65;", cs);
		Assert.Contains("parts = s.Split(',');", cs);
		// Mid(s, n + 1, 2) becomes Substring(n, 2): the + 1 cancels the shift from 1-based to
		// 0-based.
		Assert.Contains("string m = s.Substring(n, 2);", cs);
		// A Text comparison ignores case, and Math.Sign turns the result into -1, 0 or 1, like
		// StrComp.
		Assert.Contains("int k = System.Math.Sign(string.Compare(s, \"a\", System.StringComparison.OrdinalIgnoreCase));", cs);
		// A Replace that starts after the first character has no String.Replace: a note, and the call stays.
		Assert.Contains("has a 1-based 'Start' parameter greater than 1, while the closest System.String.Replace method has no 'Start' parameter:\nstring r = Microsoft.VisualBasic.Strings.Replace(s, \"a\", \"b\", 2);", cs);
		// Len of an Integer variable gives its size in bytes, so it becomes sizeof(int).
		Assert.Contains("k = sizeof(int);", cs);
	}
}
