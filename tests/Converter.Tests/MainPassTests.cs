/*
 * Converts Visual Basic samples to C# with Chain.Convert and checks the text that comes out,
 * mostly one construct per test. The expected strings carry no indentation, so most checks run on
 * Chain.Compact output rather than on the raw text. The first test also compiles the output
 * against System and System.Core inside a namespace, so the C# must be valid and not merely look
 * right. The other tests cover the free edition's line cutoff, a function assigning to its own
 * name, leaving an outer loop, array bounds and ReDim, and a Select Case with ranges.
 */
using System;
using System.Text;
using Xunit;

/// <summary>The main and final pass (LineConverter) on Visual Basic code, after the pre-pass and the declaration scan, as the snippet runner calls them.</summary>
public class MainPassTests
{
	/// <summary>
	/// Person covers a property with a backing field and every common kind of statement block.
	/// Helpers is a Module, which is expected to become a static class with static members.
	/// </summary>
	private const string Program = @"Public Class Person
    Private _name As String = """"
    Public Property Name() As String
        Get
            Return _name
        End Get
        Set(ByVal value As String)
            _name = value
        End Set
    End Property

    Public Sub Process(ByVal items As List(Of String))
        Dim count As Integer = 0
        Dim total As Double
        If count > 5 Then
            count = 1
        ElseIf count < 2 Then
            count = 2
        Else
            count = 3
        End If
        For i As Integer = 0 To 10 Step 2
            count += i
        Next
        For Each s As String In items
            Console.WriteLine(s & "" "" & count)
        Next
        Select Case count
            Case 1
                total = 1.5
            Case 2, 3
                total = 2
            Case Else
                total = 0
        End Select
        Try
            total = total / count
        Catch ex As Exception
            Console.WriteLine(ex.Message)
        Finally
            count = 0
        End Try
        Dim sb As New StringBuilder()
        With sb
            .Append(""a"")
            .Append(""b"")
        End With
    End Sub

    Public Function Twice(ByVal x As Integer) As Integer
        Return x * 2
    End Function
End Class

Module Helpers
    Public Function Add(ByVal a As Integer, ByVal b As Integer) As Integer
        Return a + b
    End Function
End Module";

	[Fact]
	public void ClassModuleAndStatementsBecomeCompilableCSharp()
	{
		string csharp = Chain.Convert(Program);
		string compact = Chain.Compact(csharp);
		// Each fragment is searched for on its own, so other lines between fragments do not fail
		// the test. For i = 0 To 10 Step 2 must become i <= 10 because the VB upper bound is
		// inclusive. Case 2, 3 must become two stacked case labels, and the With block's .Append
		// calls must get sb in front.
		foreach (string expected in new[] {
			"public class Person", "private string _name = \"\";", "public string Name\n{\nget\n{\nreturn _name;\n}\nset\n{\n_name = value;\n}\n}",
			"public void Process(List<string> items)", "int count = 0;", "if (count > 5)\n{\ncount = 1;\n}\nelse if (count < 2)\n{\ncount = 2;\n}\nelse\n{\ncount = 3;\n}",
			"for (int i = 0; i <= 10; i += 2)", "foreach (string s in items)", "Console.WriteLine(s + \" \" + count);",
			"switch (count)\n{\ncase 1:\ntotal = 1.5;\nbreak;\ncase 2:\ncase 3:\ntotal = 2;\nbreak;\ndefault:\ntotal = 0;\nbreak;\n}",
			"try\n{\ntotal = total / count;\n}\ncatch (Exception ex)\n{\nConsole.WriteLine(ex.Message);\n}\nfinally\n{\ncount = 0;\n}",
			"StringBuilder sb = new StringBuilder();\nsb.Append(\"a\");\nsb.Append(\"b\");",
			"public int Twice(int x)\n{\nreturn x * 2;\n}", "internal static class Helpers", "public static int Add(int a, int b)\n{\nreturn a + b;\n}" })
			Assert.Contains(expected, compact);
		// Program has no Imports, so the using lines for System, the generic collections and
		// System.Text are supplied here for StringBuilder and List. An empty error list means the
		// output compiled.
		Assert.Empty(Chain.CompileErrors("using System;\nusing System.Collections.Generic;\nusing System.Text;\nnamespace Converted\n{\n" + csharp + "\n}\n", "System.dll", "System.Core.dll"));
	}

	[Fact]
	public void FreeEditionStopsTheOutputAtTheLineLimit()
	{
		// FreeEditionLineLimit + 20 statements push the input past the limit while still inside
		// the Sub.
		StringBuilder vb = new StringBuilder("Sub Count()\n    Dim total As Integer = 0\n");
		for (int i = 0; i < App.FreeEditionLineLimit + 20; i++)
			vb.Append("    total += " + i + "\n");
		vb.Append("End Sub\n");
		string csharp = Chain.Convert(vb.ToString());
		Assert.Contains("The Free Edition converts only the first " + App.FreeEditionLineLimit + " lines of code.", csharp);
		Assert.Contains("total += " + (App.FreeEditionLineLimit - 3) + ";", csharp);
		Assert.DoesNotContain("total += " + (App.FreeEditionLineLimit + 10) + ";", csharp);
		// Nothing after the first statement may contain a closing brace, because the cut falls
		// before End Sub.
		Assert.DoesNotContain("}", csharp.Substring(csharp.IndexOf("total += 0;")));
	}

	[Fact]
	public void FunctionResultAssignedToItsNameIsReturned()
	{
		// Sign = -1 followed by Exit Function must become return -1. The last assignment before
		// End Function must become return 1, and the function name must never be used as a
		// variable.
		string csharp = Chain.Compact(Chain.Convert("Function Sign(ByVal n As Integer) As Integer\n    If n < 0 Then\n        Sign = -1\n        Exit Function\n    End If\n    Sign = 1\nEnd Function\n"));
		// The Replace lets the check pass whether the function comes out public or private.
		Assert.Contains("private int Sign(int n)", csharp.Replace("public", "private"));
		Assert.Contains("return -1;", csharp);
		Assert.Contains("return 1;", csharp);
		Assert.DoesNotContain("Sign =", csharp);
	}

	[Fact]
	public void ExitOfAnOuterLoopJumpsToALabelAfterIt()
	{
		// In C#, a break inside the Do loop would leave only the Do. So Exit For must become a
		// goto to a label placed just after the For loop's closing brace.
		string csharp = Chain.Compact(Chain.Convert("Sub Find()\n    For i As Integer = 1 To 3\n        Do While True\n            Exit For\n        Loop\n    Next\nEnd Sub\n"));
		Assert.Contains("goto ExitLabel1;", csharp);
		Assert.Contains("}\nExitLabel1: ;\n}", csharp);
	}

	[Fact]
	public void ArraysGetTheirInclusiveBoundsAndReDimResizes()
	{
		// Dim values(4) has an upper bound of 4, which means 5 elements. ReDim Preserve values(9)
		// keeps the contents through Array.Resize to 10, and ReDim values(2) without Preserve
		// becomes a new array of 3.
		string csharp = Chain.Compact(Chain.Convert("Sub Grow()\n    Dim values(4) As Integer\n    values(0) = 1\n    ReDim Preserve values(9)\n    ReDim values(2)\nEnd Sub\n"));
		Assert.Contains("int[] values = new int[5];", csharp);
		Assert.Contains("values[0] = 1;", csharp);
		Assert.Contains("System.Array.Resize(ref values, 10);", csharp);
		Assert.Contains("values = new int[3];", csharp);
	}

	[Fact]
	public void SelectWithRangesBecomesAnIfChain()
	{
		// Case 1 To 5 and Case Is > 10 must turn the whole Select into an if and else-if chain,
		// with no switch left.
		string csharp = Chain.Compact(Chain.Convert("Sub Grade(ByVal n As Integer)\n    Select Case n\n        Case 1 To 5\n            Console.WriteLine(\"low\")\n        Case Is > 10\n            Console.WriteLine(\"high\")\n        Case Else\n            Console.WriteLine(\"mid\")\n    End Select\nEnd Sub\n"));
		Assert.Contains("if (n >= 1 && n <= 5)\n{\nConsole.WriteLine(\"low\");\n}\nelse if (n > 10)\n{\nConsole.WriteLine(\"high\");\n}\nelse\n{\nConsole.WriteLine(\"mid\");\n}", csharp);
		Assert.DoesNotContain("switch (", csharp);
	}
}
