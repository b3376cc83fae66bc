/*
 * Drives the program's Windows Forms screens (About, the file comparison window with its Find
 * dialog, and the update prompt) and the keyword-prefix helper. Private controls are read through
 * reflection. The update tests start a local Python site script, then run a probe in a separate
 * application domain that is pointed at the address the script prints. The domain is unloaded and
 * the script killed in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class ScreensTests
{
	/// <summary>
	/// Reads a private instance field by name. A misspelt name makes GetField return null, and the
	/// test then fails with a NullReferenceException.
	/// </summary>
	private static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

	[Fact]
	public void AboutShowsProductBuildDateAndSiteAndCloses()
	{
		About about = new About();
		about.Show();
		Assert.StartsWith(App.ProductName, Field<Label>(about, "productLabel").Text);
		Assert.Contains(App.BuildDate, Field<TextBox>(about, "versionTextBox").Text);
		Assert.Equal(LatestReleases.Server, Field<LinkLabel>(about, "webLinkLabel").Text);
		// Clicking Close on a form opened with Show disposes it, and IsDisposed confirms that.
		Field<Button>(about, "closeButton").PerformClick();
		Assert.True(about.IsDisposed);
	}

	[Fact]
	public void CompareShowsColouredFilePairAndFinds()
	{
		// A new folder name for each run keeps concurrent runs from sharing files.
		string dir = Path.Combine(Path.GetTempPath(), "compare-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		string vb = Path.Combine(dir, "a.vb"), cs = Path.Combine(dir, "a.cs");
		// The Visual Basic file holds a comment, a keyword, and a string literal with doubled
		// quotes; the word "name" appears in each of them.
		File.WriteAllText(vb, "' names\ndim name As String = \"say \"\"hi\"\" name now\"\nname = name\n");
		File.WriteAllText(cs, "// note\nstring name = \"say \\\"hi\\\" name\";\n");
		using (CompareForm compare = new CompareForm(new List<string> { vb }, new List<string> { cs }))
		{
			compare.Show();
			RichTextBox source = Field<RichTextBox>(compare, "sourceTextBox"), converted = Field<RichTextBox>(compare, "convertedTextBox");
			// Lines[2] is the third line, which shows the text was split at each "\n".
			Assert.Equal("name = name", source.Lines[2]);
			Assert.Equal("string name = \"say \\\"hi\\\" name\";", converted.Lines[1]);
			Assert.Equal(App.SnippetColors[SnippetColorItem.CommentItems], ColourAt(source, 2));
			Assert.Equal(App.SnippetColors[SnippetColorItem.KeywordItems], ColourAt(source, source.Text.IndexOf("dim")));
			// "now" lies after the doubled quotes, so this checks that "" counts as a quote inside
			// the literal and does not end it.
			Assert.Equal(App.SnippetColors[SnippetColorItem.StringLiteralItems], ColourAt(source, source.Text.IndexOf("now\"\n")));
			Assert.Equal(App.SnippetColors[SnippetColorItem.KeywordItems], ColourAt(converted, converted.Text.IndexOf("string")));
			// "hi" follows an escaped \" in the C# text, so the literal must not be taken to end
			// there.
			Assert.Equal(App.SnippetColors[SnippetColorItem.StringLiteralItems], ColourAt(converted, converted.Text.IndexOf("hi")));

			// The Find dialog's Find Next searches the pane (whole words, going on from the selection).
			TextFinder finder = Field<TextFinder>(compare, "sourceFinder");
			// The caret is put at the start so the first Find Next searches from the top.
			source.Select(0, 0);
			using (csConvert.SearchDepthForm find = new csConvert.SearchDepthForm("Find", "", false, false, finder))
			{
				find.Show();
				Button findButton = Field<Button>(find, "findButton");
				Assert.False(findButton.Enabled);
				// Upper-case "NAME" with whole words on still matches "name" but not "names" in
				// the comment.
				Field<TextBox>(find, "findTextBox").Text = "NAME";
				Field<CheckBox>(find, "wholeWordCheckBox").Checked = true;
				Assert.True(findButton.Enabled);
				findButton.PerformClick();
			}
			Assert.True(TextFinder.CanFindNext);
			// The first match is the word after "dim ", four characters past where "dim" starts.
			Assert.Equal(source.Text.IndexOf("dim name") + 4, source.SelectionStart);
			finder.FindNext();
			// The next match is inside the string literal, so Find Next does not skip literals.
			Assert.Equal(source.Text.IndexOf("name now"), source.SelectionStart);
			finder.FindNext();
			Assert.Equal(source.Text.IndexOf("name = "), source.SelectionStart);
		}
		Directory.Delete(dir, true);
	}

	private static System.Drawing.Color ColourAt(RichTextBox box, int index)
	{
		// SelectionColor reports the colour of the one selected character.
		box.Select(index, 1);
		return box.SelectionColor;
	}

	[Fact]
	public void KeywordTablesKeepAtOnlyBeforeCSharpKeywordsOutsideLiterals()
	{
		string line = "var @class = @value + \"a@b\" + @x; // @y";
		KeywordTables.RemoveUnneededAtPrefixes(ref line);
		// "@class" keeps its @ because class is a C# keyword, while @value and @x lose theirs. The
		// @ signs in the literal and in the comment are left alone.
		Assert.Equal("var @class = value + \"a@b\" + x; // @y", line);
	}

	[Fact]
	public void UpdateCheckAgainstStandInShowsNewerBuildWithBothDates()
	{
		string[] labels = RunUpdatePrompt("2031-03-03");
		Assert.Equal("The date of the latest available version is " + new DateTime(2031, 3, 3).ToLongDateString() + ".", labels[0]);
		Assert.Equal("The date of the version you are using is " + App.BuildDate + ".", labels[1]);
		Assert.Equal("A newer version of the Free Edition is available:", labels[2]);
		// The labels come back in the probe's order: latest date, user's date, heading, link.
		Assert.EndsWith("/download-instant-csharp.html", labels[3]);
	}

	[Fact]
	public void UpdateCheckWithOlderLatestBuildOffersInstallNotNewer()
	{
		string[] labels = RunUpdatePrompt("2001-01-01");
		Assert.Contains(new DateTime(2001, 1, 1).ToLongDateString(), labels[0]);
		// An older latest build changes only the heading, which offers to install rather than
		// announcing a newer version.
		Assert.Equal("Install the latest version of the Free Edition:", labels[2]);
	}

	/// <summary>Starts the stand-in site and, in a fresh application domain (LatestReleases reads the
	/// site once), points the program at it and opens the Free Edition prompt from the main window.</summary>
	private static string[] RunUpdatePrompt(string latestBuildDate)
	{
		string dir = AppDomain.CurrentDomain.BaseDirectory;
		// Walks up from the test binaries until the script is found. If it never is,
		// GetDirectoryName eventually returns null and Path.Combine throws.
		while (!File.Exists(Path.Combine(dir, "stubs", "vendor_site.py")))
			dir = Path.GetDirectoryName(dir);
		ProcessStartInfo start = new ProcessStartInfo("python3", "\"" + Path.Combine(dir, "stubs", "vendor_site.py") + "\" --latest-build-date " + latestBuildDate) { UseShellExecute = false, RedirectStandardOutput = true };
		using (Process stub = Process.Start(start))
		{
			// ReadLine blocks until the script prints its address as its first line.
			string site = stub.StandardOutput.ReadLine();
			// Copying the current setup lets the new domain load the same test and program
			// assemblies.
			AppDomain domain = AppDomain.CreateDomain("update check", null, AppDomain.CurrentDomain.SetupInformation);
			try
			{
				// The probe derives from MarshalByRefObject, so the call runs inside the new
				// domain through a proxy and the string array is marshalled back.
				UpdatePromptProbe probe = (UpdatePromptProbe)domain.CreateInstanceAndUnwrap(typeof(UpdatePromptProbe).Assembly.FullName, typeof(UpdatePromptProbe).FullName);
				return probe.Run(site);
			}
			finally
			{
				AppDomain.Unload(domain);
				stub.Kill();
			}
		}
	}
}

/// <summary>Runs in its own application domain: opens the prompt through the main window's Help
/// command and reads its labels once it shows.</summary>
public class UpdatePromptProbe : MarshalByRefObject
{
	public string[] Run(string site)
	{
		// The address is set only in the probe's domain, so other tests keep their setting.
		App.SiteAddress = site;
		string[] labels = null;
		// The handler is declared first so that the lambda can unsubscribe itself.
		EventHandler read = null;
		read = (s, e) =>
		{
			foreach (Form form in Application.OpenForms)
			{
				if (form is frmFreeEditionUpdateOrPurchase)
				{
					// Unsubscribing before reading keeps later idle events from reading or closing
					// the form again.
					Application.Idle -= read;
					labels = new[] { Text(form, "lblLatestBuildDate"), Text(form, "lblBuildDateOfUserVersion"), Text(form, "lblFreeEdition"), Text(form, "linkUpdate") };
					form.Close();
					return;
				}
			}
		};
		Application.Idle += read;
		MainModule.frmMain = new frmMain();
		using (MainModule.frmMain)
			MainModule.frmMain.ShowFreeEditionPrompt();
		// Stays null if the prompt never opened.
		return labels;
	}

	private static string Text(Form form, string name) => form.Controls[name].Text;
}
