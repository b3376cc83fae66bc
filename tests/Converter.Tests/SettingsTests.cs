/*
 * Checks how user options are stored. Each test points the settings folder at a new temporary
 * folder, sets values through option classes, and calls Reload so that later reads come from the
 * file and not from memory. Dispose deletes the folder and reloads, so the next test starts from
 * defaults.
 */
using System;
using System.Drawing;
using System.IO;
using InstantCSharp;
using Xunit;

public class SettingsTests : IDisposable
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test gets its own folder.
	/// </summary>
	private readonly string folder = Path.Combine(Path.GetTempPath(), "ConverterSettingsTests-" + Guid.NewGuid().ToString("N"));

	public SettingsTests()
	{
		// Set before any option is touched, so every write goes to this folder.
		UserSettingsV2.SettingsFolder = folder;
	}

	public void Dispose()
	{
		if (Directory.Exists(folder))
			Directory.Delete(folder, true);
		// The options stored here go with the folder: the next tests read the defaults.
		UserSettingsV2.Reload();
	}

	[Fact]
	public void OptionSetThroughItsClassSurvivesReloadAndUnsetOptionReadsDefault()
	{
		Options.ConversionOptions.WarningLevel = 3;
		Options.ConversionOptions.VbCrLfConversion = VbCrLfConversionKind.CrLfToNewLine;
		UserSettingsV2.Reload();

		Assert.True(File.Exists(Path.Combine(folder, "UserSettings.usr")));
		// The file exists and the values survive Reload, so setting an option stores it.
		Assert.Equal(3, Options.ConversionOptions.WarningLevel);
		Assert.Equal(VbCrLfConversionKind.CrLfToNewLine, Options.ConversionOptions.VbCrLfConversion);
		// These two were never set and read their defaults.
		Assert.True(Options.ConversionOptions.ConvertHandlesStrictly);
		Assert.Equal("_Conflict", Settings.RenamingToken);
	}

	[Fact]
	public void OmittedTokensAreNormalisedBeforeTheyAreStored()
	{
		ConversionSettings.OmitFromConversionTokens = " a; ;.;b c;";
		UserSettingsV2.Reload();
		// Spaces are removed and empty or "." entries are dropped: " a; ;.;b c;" becomes "a;bc".
		Assert.Equal("a;bc", ConversionSettings.OmitFromConversionTokens);
	}

	[Fact]
	public void ValueUnderTheFormerKeyIsMovedToTheCurrentKey()
	{
		UserSettingsV2.SetOptionValue("Short Circuit Logical Operators", "false");
		// A value stored under the former key is already read by the current option.
		Assert.False(ConversionSettings.ChangeBitwiseToLogicalOperators);
		UserSettingsV2.Reload();
		Assert.Equal("missing", UserSettingsV2.GetOptionValue("Short Circuit Logical Operators", "missing"));
		// After Reload the former key is gone and the value lives on under the current key.
		Assert.False(ConversionSettings.ChangeBitwiseToLogicalOperators);
	}

	[Fact]
	public void ImportsDefaultFollowsTheOlderSwitchAndResetKeepsStoredOptions()
	{
		UserSettingsV2.SetBoolean("include_project_level_imports", false);
		// With the older switch off, the imports option defaults to Ignore.
		Assert.Equal(ProjectImportsConversionKind.Ignore, Options.ConversionOptions.ProjectLevelImportsConversion);
		Options.ConversionOptions.SuppressCaseAdjustments = true;
		// Two option names read the same stored value.
		Assert.True(Options.ConversionOptions.KeepOriginalCase);

		ProjectSettings.RootNamespace = "EarlierProject";
		Options.ConversionOptions.Reset();
		Assert.Equal("", ProjectSettings.RootNamespace);
		// Reset clears the project's settings but keeps the stored user options.
		Assert.True(Options.ConversionOptions.SuppressCaseAdjustments);
	}

	[Fact]
	public void DamagedSettingsFileReadsAsDefaults()
	{
		Directory.CreateDirectory(folder);
		File.WriteAllText(Path.Combine(folder, "UserSettings.usr"), "{ not json");
		UserSettingsV2.Reload();
		// A file that cannot be parsed gives the default warning level of 1.
		Assert.Equal(1, Options.ConversionOptions.WarningLevel);
		Options.ConversionOptions.WarningLevel = 2;
		UserSettingsV2.Reload();
		// A later write replaces the damaged file, so Reload then reads 2.
		Assert.Equal(2, Options.ConversionOptions.WarningLevel);
	}

	[Fact]
	public void GroupNamesOfOtherVersionsShareOneStoredValue()
	{
		Options.ProjectConversion.ProjectLevelImportsHandling = ProjectImportsConversionKind.ProjectFileUsingIncludes;
		Options._g4028._g4102 = true;
		UserSettingsV2.Reload();
		// A value set through one group name reads back through another.
		Assert.Equal(ProjectImportsConversionKind.ProjectFileUsingIncludes, Options.Copyright_LorriVik_g3986._g4007);
		Assert.True(Options.Current.InStrNullCoalescing);
		// Only the matching options share a value; the LCase option keeps its own setting.
		Assert.False(Options.VisualBasicNamespace.convertLCaseNullCoalescing);
	}

	[Fact]
	public void SavedCodeFontIsReadBackAndUnsavedOneIsNull()
	{
		using (Font font = new Font(FontFamily.GenericMonospace, 12f, FontStyle.Bold | FontStyle.Italic))
		{
			SnippetFonts.SaveSourceFont(font);
			UserSettingsV2.Reload();
			Font loaded = SnippetFonts.SourceFont;
			Assert.Equal(font.FontFamily.Name, loaded.FontFamily.Name);
			Assert.Equal(12f, loaded.Size);
			Assert.Equal(FontStyle.Bold | FontStyle.Italic, loaded.Style);
			// No code font was saved for the converted pane, so it reads null.
			Assert.Null(SnippetFonts.ConvertedFont);
		}
	}
}
