using System.Windows.Forms;

/// <summary>
/// The main window's Options menu: one command for each option page that OptionPages has a screen
/// for. After OK the code panes take the stored snippet fonts.
/// </summary>
internal partial class frmMain
{
	private void AddOptionCommands()
	{
		foreach (string requestor in OptionPages.Requestors)
		{
			string page = requestor;
			optionsMenu.DropDownItems.Add(new ToolStripMenuItem(page + "...", null, (s, e) => ShowOptionPage(page)));
		}
		RefreshSettings();
	}

	/// <summary>Shows the page's screen over the main window.</summary>
	public void ShowOptionPage(string requestor)
	{
		using (Form page = OptionPages._GetFormFromRequestor(requestor, FormStartPosition.CenterParent))
			if (page.ShowDialog(this) == DialogResult.OK)
				RefreshSettings();
	}

	/// <summary>Shows the code panes in the stored snippet fonts and colours.</summary>
	public void RefreshSettings()
	{
		txtSource.Font = SnippetFonts.SnippetSourceFont;
		txtConverted.Font = SnippetFonts.SnippetTargetFont;
		HighlightSource(txtSource.Text);
		ShowResult(txtConverted.Text);
	}
}
