using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using InstantCSharp;
using Xunit;

/// <summary>
/// The Additions and Omissions and the Enhancement options, set through their screens' OK, in the
/// conversion of a file (File > Convert File) and of a snippet (the main window's Convert).
/// </summary>
public class AdditionsEnhancementOptionsTests : IDisposable
{
	private readonly string settingsFolder = UserSettingsV2.SettingsFolder;
	private readonly string folder = Path.Combine(Path.GetTempPath(), "AdditionsEnhancementOptionsTests-" + Guid.NewGuid().ToString("N"));

	public AdditionsEnhancementOptionsTests()
	{
		// The options set here are stored in this test's own store, which goes at the end.
		UserSettingsV2.SettingsFolder = Directory.CreateDirectory(folder).FullName;
		App.IsSilent = true;
		App.Cancelled = false;
		System.Threading.SynchronizationContext.SetSynchronizationContext(new System.Threading.SynchronizationContext());
	}

	public void Dispose()
	{
		App.IsSilent = false;
		App.Copyright_LorriVik_g1 = App._g7;
		UserSettingsV2.SettingsFolder = settingsFolder;
		Directory.Delete(folder, true);
	}

	private static T Get<T>(Form form, string field) => (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

	/// <summary>Opens the option page, lets set change its controls and clicks its OK.</summary>
	private static void SetThroughScreen(string page, Action<Form> set)
	{
		using (Form form = OptionPages._GetFormFromRequestor(page, FormStartPosition.Manual))
		{
			form.Show();
			set(form);
			Get<Button>(form, "cmdOK").PerformClick();
		}
	}

	private const string Tools = @"Module Tools
    Sub Main()
#If DEBUG Then
        Console.WriteLine(""debug"")
#End If
#If DEBUG Then
        Console.WriteLine(""debug only"")
#ElseIf TRACE Then
        Console.WriteLine(""trace"")
#Else
        Console.WriteLine(""release"")
#End If
#If VBONLY Then
        Dim s As String = Mid(""abc"", 2)
#End If
        ' <code>
        ' Dim y As Integer = 3
        ' </code>
    End Sub
End Module
";

	private string ConvertFile()
	{
		string source = Path.Combine(folder, "Tools.vb"), target = Path.Combine(folder, "cs");
		File.WriteAllText(source, Tools);
		using (MainModule.frmMain = new frmMain())
			Assert.Null(ConversionRunner.ConvertVbFile(source, target).Failure);
		return File.ReadAllText(Path.Combine(target, "Tools.cs"));
	}

	[Fact]
	public void AdditionsAndOmissionsShapeTheConvertedFile()
	{
		SetThroughScreen(OptionPages.AdditionOmissionHeaderText, f =>
		{
			Get<TextBox>(f, "txtAddToTopOfFiles").Text = "// header";
			Get<TextBox>(f, "txtOmitFromConversionTokens").Text = "debug";
			Get<TextBox>(f, "txtCopyUnconvertedTokens").Text = "Other; VBONLY";
			Get<TextBox>(f, "txtCodeInCommentsTag").Text = "code";
		});
		string converted = ConvertFile();
		// The DEBUG branches go with their directives (the next branch opens the block), the
		// VBONLY branch stands as it was, and the tagged code is converted and stays commented.
		Assert.Equal("// header\ninternal static class Tools\n{\npublic static void Main()\n{\n#if TRACE\nConsole.WriteLine(\"trace\");\n#else\n"
			+ "Console.WriteLine(\"release\");\n#endif\n#if VBONLY\nDim s As String = Mid(\"abc\", 2)\n#endif\n// <code>\n// int y = 3;\n// </code>\n}\n}", Chain.Compact(converted.Replace("\r", "")));
		Assert.Contains("\r\n        Dim s As String = Mid(\"abc\", 2)\r\n", converted);

		SetThroughScreen(OptionPages.AdditionOmissionHeaderText, f =>
		{
			foreach (string box in new[] { "txtAddToTopOfFiles", "txtOmitFromConversionTokens", "txtCopyUnconvertedTokens", "txtCodeInCommentsTag" })
				Get<TextBox>(f, box).Text = "";
		});
		converted = Chain.Compact(ConvertFile().Replace("\r", ""));
		Assert.StartsWith("internal static class Tools", converted);
		Assert.Contains("#if DEBUG\nConsole.WriteLine(\"debug\");\n#endif\n#if DEBUG\nConsole.WriteLine(\"debug only\");\n#elif TRACE", converted);
		Assert.Contains("#if VBONLY\nstring s = ", converted);
		Assert.Contains("// Dim y As Integer = 3", converted);
	}

	private const string Check = @"Module Checks
    Sub Check(ByVal b As Integer)
        Dim x As Integer
        x = 5
        If b > 1 And b < 5 Then b = x
        If Not Ready() Or Not Ready() Then b = 0
        Dim o As Object = New System.Text.StringBuilder()
        Dim unused As Integer
    End Sub
End Module
";

	[Fact]
	public void EnhancementOptionsShapeTheConvertedSnippet()
	{
		using (frmMain window = new frmMain())
		{
			MainModule.frmMain = window;
			window.Show();
			window.txtSource.Text = Check;
			SetThroughScreen(OptionPages.EnhancementOptionsHeaderText, f =>
			{
				Get<CheckBox>(f, "chkChangeBitwiseToLogicalOperators").Checked = true;
				Get<CheckBox>(f, "chkMoveInitializationToVariableDeclaration").Checked = true;
				Get<CheckBox>(f, "chkDetectUnusedLocalVariables").Checked = true;
				Get<RadioButton>(f, "optRemoveUnusedLocalVariables").Checked = true;
				Get<CheckBox>(f, "chkConvertLocalObjectVarToInitializerType").Checked = true;
			});
			window.btnConvert.PerformClick();
			string converted = Chain.Compact(window.txtConverted.Text.Replace("\r", ""));
			// A comparison is Boolean, and so is Not of an operand of unknown type: And and Or
			// between them are && and ||.
			Assert.Contains("{\nint x = 5;\nif (b > 1 && b < 5)\n", converted);
			Assert.Contains("if (!Ready() || !Ready())", converted);
			Assert.Contains("System.Text.StringBuilder o = new System.Text.StringBuilder();\n}", converted);

			// The module's name takes the Module Names colour, in both panes.
			window.txtConverted.Select(window.txtConverted.Text.IndexOf("Checks"), "Checks".Length);
			Assert.Equal(_g2669._g2703(SnippetColorItem.IncludeFilesOrModuleNames).ToArgb(), window.txtConverted.SelectionColor.ToArgb());
			window.txtSource.Select(window.txtSource.Text.IndexOf("Checks"), "Checks".Length);
			Assert.Equal(_g2669._g2703(SnippetColorItem.IncludeFilesOrModuleNames).ToArgb(), window.txtSource.SelectionColor.ToArgb());

			SetThroughScreen(OptionPages.EnhancementOptionsHeaderText, f =>
			{
				foreach (string box in new[] { "chkChangeBitwiseToLogicalOperators", "chkMoveInitializationToVariableDeclaration", "chkDetectUnusedLocalVariables", "chkConvertLocalObjectVarToInitializerType" })
					Get<CheckBox>(f, box).Checked = false;
			});
			window.btnConvert.PerformClick();
			converted = Chain.Compact(window.txtConverted.Text.Replace("\r", ""));
			Assert.Contains("{\nint x;\nx = 5;\nif (b > 1 & b < 5)\n", converted);
			Assert.Contains("if (!Ready() | !Ready())", converted);
			Assert.Contains("object o = new System.Text.StringBuilder();\nint unused = 0;\n}", converted);
		}
	}
}
