using System.Collections.Generic;
using System.Windows.Forms;
using InstantCSharp;

/// <summary>
/// The main window's snippet commands: Convert converts the Visual Basic code of the source pane
/// (ConversionRunner.Convert) and shows the C#, with the helper classes it needs appended, in the
/// converted pane; Cancel stops a running conversion; the Samples menu (SampleRunner) shows a
/// sample's Visual Basic code and its C#. Both panes are coloured with the Snippet Syntax
/// Coloring colours.
/// </summary>
internal partial class frmMain
{
	private void AddSnippetCommands()
	{
		btnConvert.Click += (s, e) => ConvertSnippet();
		// SampleRunner adds the samples to the main window (Instance), which is set once it is built.
		Load += (s, e) => SampleRunner.LoadSampleMenus();
	}

	/// <summary>The Visual Basic code the converted code came from: the source pane's text.</summary>
	public string SourcePath
	{
		get { return txtSource.Text; }
		set { HighlightSource(value); }
	}

	/// <summary>Converts the source pane's code; an empty pane gets a message instead.</summary>
	public void ConvertSnippet()
	{
		// A conversion already runs (the window keeps pumping messages while it does).
		if (App._g79)
			return;
		if (txtSource.Text.Trim().Length == 0)
		{
			_g2669._g2694("Enter some " + App._g75 + " code to convert.");
			txtSource.Focus();
			return;
		}
		HighlightSource(txtSource.Text);
		string convertedCode = RunSnippetConversion(() => ConversionRunner.Convert(txtSource.Text, false, ""));
		if (!App.Cancelled)
			ShowResult(convertedCode);
	}

	/// <summary>Shows the converted code in the converted pane.</summary>
	public void ShowResult(string convertedCode)
	{
		if (convertedCode.Length <= Module1.MaxConvertedHighlightLength)
			RichTextHelper.Highlight(txtConverted, convertedCode, Keywords.ConvertedKeywords, Keywords.ConvertedTypes, Language.Converted, App.ConvertedColors);
		else
			txtConverted.Text = convertedCode;
	}

	private void HighlightSource(string code)
	{
		if (code.Length <= Module1.MaxSourceHighlightLength)
			RichTextHelper.Highlight(txtSource, code, Keywords.SourceKeywords, Keywords.SourceTypes, Language.Source, App.SourceColors);
		else
			txtSource.Text = code;
	}

	/// <summary>Runs a snippet or sample conversion with Cancel enabled and the menus and Convert off.</summary>
	private string RunSnippetConversion(System.Func<string> convert)
	{
		App.Cancelled = false;
		btnConvert.Enabled = false;
		mainMenu.Enabled = false;
		btnCancel.Enabled = true;
		SetStatus("Converting...");
		UseWaitCursor = true;
		try
		{
			return convert();
		}
		finally
		{
			UseWaitCursor = false;
			btnCancel.Enabled = false;
			mainMenu.Enabled = true;
			btnConvert.Enabled = true;
			_SetStatusBarDefaultTextAndStyle();
			if (App.Cancelled)
				SetStatus("The conversion was cancelled.");
		}
	}

	#region Samples menu

	/// <summary>Adds a sample (its Sample name in key) to the Samples menu.</summary>
	public void AddSample(string caption, string key)
	{
		samplesMenu.DropDownItems.Add(SampleItem(caption, key));
	}

	/// <summary>Adds a submenu of samples (caption and Sample name of each) to the Samples menu.</summary>
	public void AddSampleMenu(string caption, Dictionary<string, string> samples)
	{
		ToolStripMenuItem menu = new ToolStripMenuItem(caption);
		foreach (KeyValuePair<string, string> sample in samples)
			menu.DropDownItems.Add(SampleItem(sample.Key, sample.Value));
		samplesMenu.DropDownItems.Add(menu);
	}

	private ToolStripMenuItem SampleItem(string caption, string key)
	{
		return new ToolStripMenuItem(caption, null, (s, e) => ShowSample(key));
	}

	/// <summary>Shows the sample's Visual Basic code and its C#.</summary>
	public void ShowSample(string key)
	{
		if (App._g79)
			return;
		RunSnippetConversion(() => { SampleRunner.ConvertSample(true, key); return ""; });
	}

	#endregion
}
