using System;
using System.Linq;
using Xunit;

/// <summary>Visual Basic snippets through the whole chain (ConversionRunner.Convert, as the main window's Convert calls it), asserting on the C#.</summary>
public class ChainTests : IDisposable
{
	public ChainTests()
	{
		App.IsSilent = true;
	}

	public void Dispose()
	{
		App.IsSilent = false;
		// The runner leaves the converted code's comment marker current; other tests read Visual Basic.
		App.Copyright_LorriVik_g1 = App._g7;
	}

	private static string Convert(string vb)
	{
		string csharp = ConversionRunner.Convert(vb.Replace("\r\n", "\n").Replace("\n", "\r\n"), false, "");
		return string.Join("\n", csharp.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0));
	}

	[Fact]
	public void UsingDeclaresItsResourcesWithTheirTypes()
	{
		string csharp = Convert("Sub Save(ByVal path As String, ByVal append As Boolean)\n    Using writer As New StreamWriter(path, append)\n        writer.WriteLine(1)\n    End Using\n    Using a As New System.IO.StringWriter(), b As New System.IO.StringWriter()\n    End Using\nEnd Sub\n");
		Assert.Contains("using (StreamWriter writer = new StreamWriter(path, append))", csharp);
		Assert.Contains("using (System.IO.StringWriter a = new System.IO.StringWriter(), b = new System.IO.StringWriter())", csharp);
	}

	[Fact]
	public void ArrayDeclaredWithoutBoundsKeepsItsInitializer()
	{
		string csharp = Convert("Sub Words(ByVal text As String)\n    Dim parts() As String = Split(text, \" \")\n    Dim values() As Integer = New Integer() {1, 2}\n    Dim names() As String\nEnd Sub\n");
		Assert.Contains("string[] parts = text.Split(' ');", csharp);
		Assert.Contains("int[] values = new int[] {1, 2};", csharp);
		Assert.Contains("string[] names = null;", csharp);
	}

	[Fact]
	public void LibraryPropertiesBecomeDateTimeMembers()
	{
		string csharp = Convert("Sub Stamp()\n    Dim started As Date = Now\n    Console.WriteLine(Today.AddDays(1))\nEnd Sub\n");
		Assert.Contains("DateTime started = System.DateTime.Now;", csharp);
		Assert.Contains("Console.WriteLine(System.DateTime.Today.AddDays(1));", csharp);
	}

	[Fact]
	public void StaticLocalBecomesAFieldOfItsClass()
	{
		string csharp = Convert("Class Counter\n    Sub Click()\n        Static count As Integer\n        count += 1\n    End Sub\nEnd Class\n");
		Assert.Contains("Click_count += 1;", csharp);
		Assert.Contains("private int Click_count;\n}", csharp);
	}
}
