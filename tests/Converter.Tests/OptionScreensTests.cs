/*
 * Opens each option page through OptionPages, sets its private controls by reflection, and then
 * presses OK or Cancel. Each test first sets an option in code and checks that the page shows it.
 * After Cancel the stored value must stay unchanged, and after OK it must match the controls.
 * Several tests cover parent boxes whose clearing also clears their children, text that is trimmed
 * on OK, and snippet colours that survive a reload of the store. Every test instance gets its own
 * temporary settings folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using InstantCSharp;
using Xunit;

// The settings store and the forms are shared by every test, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each option page as the Options menu opens it: it shows the stored values, OK stores the
/// controls and Cancel leaves the store as it was.
/// </summary>
public class OptionScreensTests : IDisposable
{
	/// <summary>
	/// A new folder for each test instance, so options that one test stores are never read by the
	/// next.
	/// </summary>
	private readonly string folder = Path.Combine(Path.GetTempPath(), "ConverterOptionScreensTests-" + Guid.NewGuid().ToString("N"));

	public OptionScreensTests()
	{
		// Options that OK stores are written under this folder, which Dispose deletes.
		UserSettingsV2.SettingsFolder = folder;
	}

	public void Dispose()
	{
		if (Directory.Exists(folder))
			Directory.Delete(folder, true);
		// The options stored here go with the folder: the next tests read the defaults.
		UserSettingsV2.Reload();
	}

	/// <summary>
	/// Reads a private control field of the form by its name. A misspelled name makes GetField
	/// return null, and the call then throws.
	/// </summary>
	private static T Get<T>(Form form, string field) => (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

	/// <summary>Opens the page, lets check inspect and change its controls, then clicks the button.</summary>
	private static void Edit(string page, Action<Form> check, string button)
	{
		using (Form form = OptionPages._GetFormFromRequestor(page, FormStartPosition.Manual))
		{
			form.Show();
			check(form);
			Get<Button>(form, button).PerformClick();
			// The page must hide itself on both OK and Cancel. The using block then disposes it.
			Assert.False(form.Visible);
		}
	}

	[Fact]
	public void OptionsMenuListsEveryPageAndThePanesShowTheStoredFonts()
	{
		// The stored target font is set before the window is built, so the converted pane shows it
		// at 13 points.
		global::SnippetFonts.SnippetTargetFont = new Font(FontFamily.GenericMonospace, 13f);
		using (frmMain window = new frmMain())
		{
			string[] items = window.optionsMenu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
			// The menu must list each page name from Requestors followed by an ellipsis, in the
			// same order, seven in all.
			Assert.Equal(OptionPages.Requestors.Select(p => p + "..."), items);
			Assert.Equal(7, items.Length);
			Assert.Equal(13f, window.txtConverted.Font.Size);
		}
	}

	[Fact]
	public void MiscellaneousOptions()
	{
		// The box must show the stored false. Checking it and then pressing Cancel must leave the
		// option false.
		Options.ConversionOptions.SuppressCaseAdjustments = false;
		Edit(OptionPages.MiscOptionsHeaderText, f =>
		{
			Assert.False(Get<CheckBox>(f, "chkSuppressCaseAdjustments").Checked);
			Get<CheckBox>(f, "chkSuppressCaseAdjustments").Checked = true;
		}, "cmdCancel");
		Assert.False(Options.ConversionOptions.SuppressCaseAdjustments);

		Edit(OptionPages.MiscOptionsHeaderText, f =>
		{
			Get<CheckBox>(f, "chkSuppressCaseAdjustments").Checked = true;
			Get<RadioButton>(f, "optRawStringLiterals").Checked = true;
			// The spaces around the tag are trimmed when OK stores it as the renaming token.
			Get<TextBox>(f, "txtConflictRenamingTag").Text = " _Renamed ";
		}, "cmdOK");
		Assert.True(Options.ConversionOptions.SuppressCaseAdjustments);
		Assert.Equal(MultilineStringStyle.RawStringLiteral, Options.ConversionOptions.MultilineStringConversion);
		Assert.Equal("_Renamed", Settings.RenamingToken);
	}

	[Fact]
	public void MiscellaneousOptionsClearTheStrictHandlesDependentsWhenTheParentIsOff()
	{
		Options.ConversionOptions.ConvertHandlesStrictly = true;
		Options.ConversionOptions.ApplyConvertHandlesStrictlyToDesignerFiles = true;
		Edit(OptionPages.MiscOptionsHeaderText, f =>
		{
			Assert.True(Get<CheckBox>(f, "chkApplyStrictHandlesConversionToDesignerFiles").Checked);
			// Unchecking the parent disables the designer-files box at once. OK then stores both
			// options as false, even though the child box was still checked.
			Get<CheckBox>(f, "chkConvertHandlesStrictly").Checked = false;
			Assert.False(Get<CheckBox>(f, "chkApplyStrictHandlesConversionToDesignerFiles").Enabled);
		}, "cmdOK");
		Assert.False(Options.ConversionOptions.ConvertHandlesStrictly);
		Assert.False(Options.ConversionOptions.ApplyConvertHandlesStrictlyToDesignerFiles);
	}

	[Fact]
	public void AdditionsAndOmissions()
	{
		// The stored tag must show in the box, and the vb typed before Cancel must be dropped.
		ConversionSettings.CodeInCommentsTag = "code";
		Edit(OptionPages.AdditionOmissionHeaderText, f =>
		{
			Assert.Equal("code", Get<TextBox>(f, "txtCodeInCommentsTag").Text);
			Get<TextBox>(f, "txtCodeInCommentsTag").Text = "vb";
		}, "cmdCancel");
		Assert.Equal("code", ConversionSettings.CodeInCommentsTag);

		Edit(OptionPages.AdditionOmissionHeaderText, f =>
		{
			// OK trims the tag to vb. For the header, only the start of the stored value is
			// checked.
			Get<TextBox>(f, "txtCodeInCommentsTag").Text = " vb ";
			Get<TextBox>(f, "txtAddToTopOfFiles").Text = "// header";
		}, "cmdOK");
		Assert.Equal("vb", ConversionSettings.CodeInCommentsTag);
		Assert.StartsWith("// header", ConversionSettings.AddToTopOfFiles);
	}

	[Fact]
	public void EnhancementOptions()
	{
		// Both options are set on in code, so the page must open with the box checked and the
		// remove radio selected.
		Options.ConversionOptions.ChangeBitwiseOperatorsToLogicalOperators = true;
		Options.ConversionOptions.RemoveUnusedLocalVariables = true;
		Edit(OptionPages.EnhancementOptionsHeaderText, f =>
		{
			Assert.True(Get<CheckBox>(f, "chkChangeBitwiseToLogicalOperators").Checked);
			Assert.True(Get<RadioButton>(f, "optRemoveUnusedLocalVariables").Checked);
			Get<CheckBox>(f, "chkChangeBitwiseToLogicalOperators").Checked = false;
		}, "cmdCancel");
		Assert.True(Options.ConversionOptions.ChangeBitwiseOperatorsToLogicalOperators);

		// Unchecking the detect box clears both unused-variable modes, whatever the radios show.
		Edit(OptionPages.EnhancementOptionsHeaderText, f =>
		{
			Get<CheckBox>(f, "chkChangeBitwiseToLogicalOperators").Checked = false;
			Get<CheckBox>(f, "chkDetectUnusedLocalVariables").Checked = false;
			Get<CheckBox>(f, "chkConvertLocalObjectVarToInitializerType").Checked = true;
		}, "cmdOK");
		Assert.False(Options.ConversionOptions.ChangeBitwiseOperatorsToLogicalOperators);
		Assert.False(Options.ConversionOptions.RemoveUnusedLocalVariables);
		Assert.False(Options.ConversionOptions.CommentUnusedLocalVariables);
		Assert.True(Options.ConversionOptions.ConvertInitializedLocalObjectVariablesToActualType);
	}

	[Fact]
	public void VisualBasicNamespaceOptions()
	{
		// The helper-method child starts checked because the store says so, and Cancel keeps it
		// that way.
		Options.ConversionOptions.ConvertLeft = true;
		Options.ConversionOptions.ConvertLeftUsingHelperMethod = true;
		Edit(OptionPages.VBVisualBasicNamespaceOptionsHeaderText_VBToCS, f =>
		{
			Assert.True(Get<CheckBox>(f, "chkLeftHelperMethod").Checked);
			Get<CheckBox>(f, "chkLeft").Checked = false;
		}, "cmdCancel");
		Assert.True(Options.ConversionOptions.ConvertLeftUsingHelperMethod);

		// Clearing a parent box clears its child box too.
		Edit(OptionPages.VBVisualBasicNamespaceOptionsHeaderText_VBToCS, f =>
		{
			Get<CheckBox>(f, "chkLeft").Checked = false;
			Get<RadioButton>(f, "optSlashRSlashN").Checked = true;
		}, "cmdOK");
		Assert.False(Options.ConversionOptions.ConvertLeft);
		Assert.False(Options.ConversionOptions.ConvertLeftUsingHelperMethod);
		Assert.Equal(VbCrLfConversionKind.CrLfToBackslashRBackslashN, Options.ConversionOptions.VbCrLfConversion);
	}

	[Fact]
	public void ProjectConversionOptions()
	{
		// The spinner must show the stored 3. A 1 entered before Cancel is dropped, while a 1
		// entered before OK is kept.
		Options.ConversionOptions.WarningLevel = 3;
		Edit(OptionPages.ProjectConversionOptionsHeaderText, f =>
		{
			Assert.Equal(3, Get<NumericUpDown>(f, "numWarningLevel").Value);
			Get<NumericUpDown>(f, "numWarningLevel").Value = 1;
		}, "cmdCancel");
		Assert.Equal(3, Options.ConversionOptions.WarningLevel);

		Edit(OptionPages.ProjectConversionOptionsHeaderText, f =>
		{
			Get<NumericUpDown>(f, "numWarningLevel").Value = 1;
			Get<RadioButton>(f, "optIgnoreProjectLevelImports").Checked = true;
			// This box is stored in ProjectSettings rather than in the conversion options.
			Get<CheckBox>(f, "chkBypassAssemblyResolutionDialogs").Checked = true;
		}, "cmdOK");
		Assert.Equal(1, Options.ConversionOptions.WarningLevel);
		Assert.Equal(ProjectImportsConversionKind.Ignore, Options.ConversionOptions.ProjectLevelImportsConversion);
		Assert.True(ProjectSettings.BypassAssemblyResolutionDialogs);
	}

	[Fact]
	public void SnippetColorsAreStoredForAllSixTabsAndShowAgainAfterTheStoreReloads()
	{
		Edit(OptionPages.SnippetSyntaxColorHeaderText, f =>
		{
			// The sixth tab opens on Default. A plain choice followed by Cancel leaves the
			// module-name item at its default colour.
			Assert.True(Get<RadioButton>(f, "sixthDefaultRadioButton").Checked);
			Get<RadioButton>(f, "sixthPlainRadioButton").Checked = true;
		}, "cancelButton");
		Assert.True(_g2669.HasDefaultColor(SnippetColorItem.IncludeFilesOrModuleNames));

		Edit(OptionPages.SnippetSyntaxColorHeaderText, f =>
		{
			// OK stores custom orange for the sixth item and plain for keywords. Reload then reads
			// both back from the folder.
			Get<RadioButton>(f, "sixthCustomRadioButton").Checked = true;
			Get<ComboBox>(f, "sixthColorComboBox").SelectedItem = Color.Orange;
			Get<RadioButton>(f, "keywordsPlainRadioButton").Checked = true;
		}, "okButton");
		UserSettingsV2.Reload();

		// A colour read back from the store may not equal the named Color.Orange, so the check
		// compares ARGB values. The plain keyword choice reads back as an empty colour, and the
		// untouched type item reads back as Teal.
		Assert.Equal(Color.Orange.ToArgb(), _g2669._g2703(SnippetColorItem.IncludeFilesOrModuleNames).ToArgb());
		Assert.True(_g2669._g2703(SnippetColorItem.KeywordItems).IsEmpty);
		Assert.Equal(Color.Teal, _g2669._g2703(SnippetColorItem.TypeItems));
		Edit(OptionPages.SnippetSyntaxColorHeaderText, f =>
		{
			// After the reload, the page must show the stored custom orange and plain keywords
			// again.
			Assert.True(Get<RadioButton>(f, "sixthCustomRadioButton").Checked);
			Assert.Equal(Color.Orange.ToArgb(), ((Color)Get<ComboBox>(f, "sixthColorComboBox").SelectedItem).ToArgb());
			Assert.True(Get<RadioButton>(f, "keywordsPlainRadioButton").Checked);
			// Custom over a stored plain colour keeps a colour of the list selected.
			Get<RadioButton>(f, "keywordsCustomRadioButton").Checked = true;
			Assert.NotNull(Get<ComboBox>(f, "keywordsColorComboBox").SelectedItem);
			// Switching keywords back to Default and pressing OK returns that item to its default
			// colour.
			Get<RadioButton>(f, "keywordsDefaultRadioButton").Checked = true;
		}, "okButton");
		Assert.True(_g2669.HasDefaultColor(SnippetColorItem.KeywordItems));
	}

	[Fact]
	public void SnippetFonts()
	{
		// A 14-point source font set in code must show on the sample label, with Reset enabled.
		global::SnippetFonts.SnippetSourceFont = new Font(FontFamily.GenericMonospace, 14f);
		Edit(OptionPages.SnippetFontsHeaderText, f =>
		{
			Assert.Equal(14f, Get<Label>(f, "lblTextCode").Font.Size);
			Assert.True(Get<Button>(f, "btnFontReset").Enabled);
			// Reset followed by Cancel must keep 14 points. The next edit shows that Reset
			// followed by OK stores the default size.
			Get<Button>(f, "btnFontReset").PerformClick();
		}, "btnCancel");
		Assert.Equal(14f, global::SnippetFonts.SnippetSourceFont.Size);

		Edit(OptionPages.SnippetFontsHeaderText, f => Get<Button>(f, "btnFontReset").PerformClick(), "btnOk");
		Assert.Equal(global::SnippetFonts.DefaultFont.Size, global::SnippetFonts.SnippetSourceFont.Size);
	}
}
