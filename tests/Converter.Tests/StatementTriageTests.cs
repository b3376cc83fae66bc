using System;
using System.Linq;
using Xunit;

/// <summary>The first-commit statement converters the main pass calls (strings functions, For loops, operators, My namespace...).</summary>
public class StatementTriageTests
{
	/// <summary>The chain of the snippet runner: pre-pass, declaration scan, main pass, final pass.</summary>
	private static string Convert(string vb)
	{
		ConversionState.Reset();
		CodeDetails.Reset();
		App.Copyright_LorriVik_g1 = App._g7;
		string code = ConvertFile.RunCleanupPass(vb, out int errorPos, true, false, "");
		App.Copyright_LorriVik_g1 = App._g8;
		try
		{
			bool inMember = CodeDetails.Copyright_LorriVik_g3696(code);
			foreach (AnalysisPass pass in new[] { AnalysisPass.TypesIndexersStaticsAndAssemblyBaseClassMembers, AnalysisPass.BaseClasses, AnalysisPass.Members, AnalysisPass.Fields, AnalysisPass.UserBaseClassMembers })
				CodeDetails._g3715(code, pass, inMember, "", "");
			code = LineConverter.MainPass(code, false, false, null, inMember, "");
			return LineConverter.FinalPass(code, out int bodyStart, "", false).TrimStart('\n', '\r').TrimEnd();
		}
		finally
		{
			App.Copyright_LorriVik_g1 = App._g7;
		}
	}

	private static string Compact(string text) => string.Join("\n", text.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0));

	[Fact]
	public void StringsFunctionsBecomeStringMembers()
	{
		string cs = Compact(Convert("Sub Go(ByVal s As String)\n    Dim n As Integer = Len(s)\n    Dim t As String = Left(s, 2) & Mid(s, 3, 1) & Right(s, 1)\n    Dim i As Integer = InStr(s, \"a\")\n    t = Replace(s, \"a\", \"b\") & UCase(t) & Space(3)\n    n = AscW(\"A\") + GetChar(s, 2)\nEnd Sub\n"));
		Assert.Contains("int n = s.Length;", cs);
		Assert.Contains("string t = s.Substring(0, 2) + s.Substring(2, 1) + s.Substring(s.Length - 1);", cs);
		Assert.Contains("int i = s.IndexOf(\"a\") + 1;", cs);
		Assert.Contains("t = s.Replace(\"a\", \"b\") + t.ToUpper() + new string(' ', 3);", cs);
		Assert.Contains("n = System.Convert.ToInt32('A') + s[1];", cs);
		Assert.DoesNotContain("Microsoft.VisualBasic", cs);
	}
}
