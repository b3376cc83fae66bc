using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using InstantCSharp;
using Xunit;

/// <summary>The main window's Convert, Cancel and Samples commands, through the snippet runner (ConversionRunner).</summary>
public class SnippetTests : IDisposable
{
	private readonly frmMain window;
	private readonly string settingsFolder = UserSettingsV2.SettingsFolder;
	private readonly string folder = Path.Combine(Path.GetTempPath(), "SnippetTests-" + Guid.NewGuid().ToString("N"));

	public SnippetTests()
	{
		// The stored options (fonts, colours) are this test's own.
		UserSettingsV2.SettingsFolder = Directory.CreateDirectory(folder).FullName;
		App.Cancelled = false;
		MainModule.frmMain = window = new frmMain();
		window.Show();
		// Mono hands a Windows Forms context's posts to the thread that made the first one, and tests run
		// on several threads: conversions run on the calling thread (silent), and the one test of the
		// runner's worker has it report its end through the thread pool.
		App.IsSilent = true;
		System.Threading.SynchronizationContext.SetSynchronizationContext(new System.Threading.SynchronizationContext());
	}

	public void Dispose()
	{
		App.IsSilent = false;
		window.Dispose();
		App.Cancelled = false;
		// The runner leaves the converted code's comment marker current; other tests read Visual Basic.
		App.Copyright_LorriVik_g1 = App._g7;
		UserSettingsV2.SettingsFolder = settingsFolder;
		Directory.Delete(folder, true);
	}

	private const string UsesVal = "Dim s As String = \"12\"\r\nDim n As Double = Val(s)\r\n";

	[Fact]
	public void ConvertShowsTheCSharpWithTheHelperClassItNeeds()
	{
		window.txtSource.Text = UsesVal;
		window.btnConvert.PerformClick();

		string converted = window.txtConverted.Text.Replace("\r\n", "\n");
		Assert.StartsWith("string s = \"12\";\ndouble n = NumericHelper.Val(s);", converted);
		Assert.Contains("//Helper class added by VB to C# Converter:", converted);
		Assert.Contains("public static class NumericHelper", converted);
		Assert.True(window.btnConvert.Enabled);
		Assert.False(window.btnCancel.Enabled);
		Assert.False(App._g79);

		// Keywords take the Snippet Syntax Coloring colour, and a newly stored colour once the options are applied.
		window.txtConverted.Select(0, "string".Length);
		Assert.Equal(Color.Blue.ToArgb(), window.txtConverted.SelectionColor.ToArgb());
		_g2669.Copyright_LorriVik_g2706(SnippetColorItem.KeywordItems, Color.DarkRed);
		window.RefreshSettings();
		window.txtConverted.Select(0, "string".Length);
		Assert.Equal(Color.DarkRed.ToArgb(), window.txtConverted.SelectionColor.ToArgb());
	}

	[Fact]
	public void HelperClassesGoOnlyWithTheConversionThatCallsThem()
	{
		Assert.Contains("class NumericHelper", ConversionRunner.Convert(UsesVal, false, ""));
		string next = ConversionRunner.Convert("Dim i As Integer = 1\r\n", false, "");
		Assert.Equal("int i = 1;", next);
	}

	[Fact]
	public void EmptySourceGivesTheMessageAndConvertsNothing()
	{
		TextWriter console = Console.Out;
		StringWriter messages = new StringWriter();
		Console.SetOut(messages);
		try
		{
			window.txtConverted.Text = "before";
			window.txtSource.Text = "  \r\n ";
			window.btnConvert.PerformClick();
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Equal("Enter some Visual Basic code to convert.", messages.ToString().Trim());
		Assert.Equal("before", window.txtConverted.Text);
	}

	[Fact]
	public void CancelStopsARunningConversion()
	{
		App.IsSilent = false;
		window.txtSource.Text = string.Concat(Enumerable.Repeat(UsesVal, 3000));
		window.txtConverted.Text = "before";
		// Cancel is clicked from the window's message loop while the conversion runs (the menus are off then).
		bool menusOn = true;
		window.BeginInvoke(new Action(() => { menusOn = window.MainMenuStrip.Enabled; window.btnCancel.PerformClick(); }));
		window.btnConvert.PerformClick();

		Assert.False(menusOn);
		Assert.True(window.MainMenuStrip.Enabled);
		Assert.True(App.Cancelled);
		Assert.Equal("before", window.txtConverted.Text);
		Assert.True(window.btnConvert.Enabled);
		// The next conversion starts with the flag cleared.
		Assert.Contains("NumericHelper.Val(s)", ConversionRunner.Convert(UsesVal, false, ""));
	}

	private static IEnumerable<ToolStripMenuItem> SampleItems(ToolStripItemCollection items)
	{
		foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
			if (item.DropDownItems.Count > 0)
				foreach (ToolStripMenuItem inner in SampleItems(item.DropDownItems))
					yield return inner;
			else
				yield return item;
	}

	[Fact]
	public void EverySampleIsInTheMenuAndShowsItsCodeAndItsCSharp()
	{
		List<ToolStripMenuItem> items = SampleItems(window.samplesMenu.DropDownItems).ToList();
		Assert.Equal(44, items.Select(item => item.Text).Distinct().Count());

		foreach (ToolStripMenuItem item in items)
		{
			window.txtConverted.Text = "";
			item.PerformClick();
			Assert.True(window.txtSource.Text.Length > 0, item.Text);
			Assert.True(window.txtConverted.Text.Length > 0, item.Text);
		}

		window.ShowSample(Sample.ForLoops.ToString());
		Assert.StartsWith("Friend Sub LoopTest()", window.txtSource.Text);
		Assert.Contains("for (i = 1; i <= 9; i++)", window.txtConverted.Text);
	}
}
