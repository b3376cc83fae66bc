using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using InstantCSharp;
using Xunit;

/// <summary>
/// The Miscellaneous Options as the screen's OK stores them, and a snippet converted as the main
/// window's Convert does (Chain.Convert): each option changes the C# as its text says.
/// </summary>
public class MiscOptionsConversionTests : IDisposable
{
	private readonly string settingsFolder = UserSettingsV2.SettingsFolder;
	private readonly string folder = Path.Combine(Path.GetTempPath(), "MiscOptionsConversionTests-" + Guid.NewGuid().ToString("N"));

	public MiscOptionsConversionTests()
	{
		// Every option starts at its default, and the options stored before come back in Dispose.
		UserSettingsV2.SettingsFolder = folder;
	}

	public void Dispose()
	{
		UserSettingsV2.SettingsFolder = settingsFolder;
		if (Directory.Exists(folder))
			Directory.Delete(folder, true);
	}

	private const string Snippet =
		"Class Widget\r\n" +
		"    Inherits System.Windows.Forms.Form\r\n" +
		"    Implements System.ICloneable\r\n" +
		"    Private Sub InitializeComponent()\r\n" +
		"        Me.Button1 = New System.Windows.Forms.Button()\r\n" +
		"    End Sub\r\n" +
		"    Friend WithEvents Button1 As System.Windows.Forms.Button\r\n" +
		"    Public Property Widget As String\r\n" +
		"    Private count As Integer? = Nothing\r\n" +
		"    Private names As List(Of String) = New List(Of String)()\r\n" +
		"    Sub Run(ByVal items As List(Of Integer), ByVal a As String, ByVal b As String, ByVal o As Object)\r\n" +
		"        Dim x As Integer = CInt(a)\r\n" +
		"        x = x + 1\r\n" +
		"        items.Add(X)\r\n" +
		"        Dim n As Integer = o\r\n" +
		"        For i As Integer = 0 To items.Count - 1\r\n" +
		"            items.RemoveAt(0)\r\n" +
		"        Next\r\n" +
		"        If a = b Then Widget = a\r\n" +
		"    End Sub\r\n" +
		"    Public Function Clone() As Object Implements System.ICloneable.Clone\r\n" +
		"        Return Me\r\n" +
		"    End Function\r\n" +
		"    Private Sub Button1_Click(ByVal sender As Object, ByVal e As EventArgs) Handles Button1.Click\r\n" +
		"    End Sub\r\n" +
		"End Class\r\n";

	/// <summary>Opens the screen as the Options menu does, sets the boxes (and the renaming tag, when given) and clicks OK.</summary>
	private static void SetThroughScreen(Dictionary<string, bool> boxes, string tag = null)
	{
		using (Form form = OptionPages._GetFormFromRequestor(OptionPages.MiscOptionsHeaderText, FormStartPosition.Manual))
		{
			form.Show();
			foreach (KeyValuePair<string, bool> box in boxes)
			{
				object control = form.GetType().GetField(box.Key, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
				if (control is CheckBox)
					((CheckBox)control).Checked = box.Value;
				else
					((RadioButton)control).Checked = box.Value;
			}
			if (tag != null)
				((TextBox)form.GetType().GetField("txtConflictRenamingTag", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Text = tag;
			((Button)form.GetType().GetField("cmdOK", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).PerformClick();
		}
	}

	[Fact]
	public void EachMiscellaneousOptionChangesTheConversionItNames()
	{
		string defaults = Chain.Compact(Chain.Convert(Snippet));
		// The temporary names start afresh at each conversion, so a snippet converts the same twice.
		Assert.Equal(defaults, Chain.Compact(Chain.Convert(Snippet)));
		Assert.Contains("int tempVar = items.Count;\nfor (int i = 0; i < tempVar; i++)", defaults);
		Assert.Contains("x = x + 1;", defaults);
		Assert.Contains("int x = int.Parse(a);", defaults);
		Assert.Contains("int n = System.Convert.ToInt32(o);", defaults);
		Assert.Contains("if (a == b)", defaults);
		Assert.Contains("private int? count = null;", defaults);
		Assert.Contains("private List<string> names = new List<string>();", defaults);
		// A member named as its type gets the default tag as a suffix; a field InitializeComponent creates stays a field.
		Assert.Contains("public string Widget_Conflict { get; set; }", defaults);
		Assert.Contains("Widget_Conflict = a;", defaults);
		Assert.Contains("internal System.Windows.Forms.Button Button1;", defaults);
		Assert.Contains("\nButton1.Click += Button1_Click;", defaults);
		// A local is written as declared; a member implementing an interface member keeps its name.
		Assert.Contains("items.Add(x);", defaults);
		Assert.Contains("\npublic object Clone()", defaults);

		SetThroughScreen(new Dictionary<string, bool>
		{
			{ "chkPostfixSelfIncrement", true }, { "chkInsertForLoopEndingConditionVariable", false }, { "chkAssumeOptionStrictOn", true },
			{ "optNumericCastHelperClass", true }, { "chkStrictConversionOfVBStringComparisons", true }, { "optNullableTypeLongSyntax", true },
			{ "chkUseTargetTypedNew", true }, { "optConflictRenamingPrefix", true }, { "chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent", true },
			{ "chkSuppressCaseAdjustments", true }, { "chkExplicitInterfaceImplementation", true }
		}, "Renamed_");
		string options = Chain.Compact(Chain.Convert(Snippet));
		Assert.Contains("\nfor (int i = 0; i < items.Count; i++)", options);
		Assert.DoesNotContain("tempVar", options);
		Assert.Contains("x++;", options);
		Assert.Contains("int x = VBCasting.CInt(a);", options);
		Assert.Contains("int n = o;", options);
		Assert.Contains("if ((a ?? \"\") == (b ?? \"\"))", options);
		Assert.Contains("private Nullable<int> count = null;", options);
		Assert.Contains("private List<string> names = new();", options);
		Assert.Contains("public string Renamed_Widget { get; set; }", options);
		Assert.Contains("Renamed_Widget = a;", options);
		Assert.Contains("internal System.Windows.Forms.Button Button1\n{", options);
		Assert.Contains("_Button1.Click += Button1_Click;", options);
		Assert.Contains("items.Add(X);", options);
		Assert.Contains("\nobject System.ICloneable.Clone()", options);

		// Without Option Strict assumed, suppressing the casts leaves the implicit conversion as it is.
		SetThroughScreen(new Dictionary<string, bool> { { "chkAssumeOptionStrictOn", false }, { "chkSuppressTypeCasts", true } });
		Assert.Contains("int n = o;", Chain.Compact(Chain.Convert(Snippet)));
	}

	[Fact]
	public void OptionStrictIsAssumedForSnippetsButNotForFiles()
	{
		SetThroughScreen(new Dictionary<string, bool> { { "chkAssumeOptionStrictOn", true } });
		const string code = "Module M\r\n    Sub F(ByVal o As Object)\r\n        Dim n As Integer = o\r\n    End Sub\r\nEnd Module\r\n";
		App.IsSilent = true;
		try
		{
			Assert.Contains("int n = o;", ConversionRunner.Convert(code, false, ""));
			File.WriteAllText(Path.Combine(folder, "M.vb"), code);
			ConversionRunner.ConvertVbFile(Path.Combine(folder, "M.vb"), Path.Combine(folder, "cs"));
			Assert.Contains("int n = System.Convert.ToInt32(o);", File.ReadAllText(Path.Combine(folder, "cs", "M.cs")));
		}
		finally
		{
			App.IsSilent = false;
		}
	}
}
