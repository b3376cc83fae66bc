using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

/// <summary>
/// The main window's Help menu (help topics, the Free Edition update and purchase prompt, About),
/// the command that compares the files of the last conversion, and the update check at start.
/// Other versions reach the window's hub as AppUI.
/// </summary>
internal partial class frmMain
{
	private ToolStripMenuItem helpTopicsMenuItem;
	private ToolStripMenuItem freeEditionMenuItem;
	private ToolStripMenuItem aboutMenuItem;
	private ToolStripMenuItem compareMenuItem;

	/// <summary>The source files of the last file, folder or project conversion and, at the same
	/// index, the files converted from them; the file commands fill them.</summary>
	internal readonly List<string> ConvertedSourceFiles = PathMapping.ConvertedSourceFiles;
	internal readonly List<string> ConvertedTargetFiles = PathMapping.ConvertedTargetFiles;

	public static frmMain MainForm => MainModule.frmMain;

	/// <summary>Closes the program (after the update link opened the download page).</summary>
	public static void Shutdown() => App.ExitProgram();

	private void AddScreenCommands()
	{
		helpTopicsMenuItem = new ToolStripMenuItem("&Help Topics", null, (s, e) => SiteLinks.Open(SiteLinks.HelpPageUrl));
		helpTopicsMenuItem.ShortcutKeys = Keys.F1;
		freeEditionMenuItem = new ToolStripMenuItem("&Free Edition Updates and Premium Edition...", null, (s, e) => ShowFreeEditionPrompt());
		aboutMenuItem = new ToolStripMenuItem("&About " + App.ProductName, null, (s, e) => ShowAbout());
		helpMenu.DropDownItems.AddRange(new ToolStripItem[] { helpTopicsMenuItem, freeEditionMenuItem, new ToolStripSeparator(), aboutMenuItem });

		compareMenuItem = new ToolStripMenuItem("Co&mpare Source and Converted Files...", null, (s, e) => ShowCompare());
		fileMenu.DropDownItems.Insert(0, compareMenuItem);
		fileMenu.DropDownItems.Insert(1, new ToolStripSeparator());
		fileMenu.DropDownOpening += (s, e) => compareMenuItem.Enabled = ConvertedSourceFiles.Count > 0;

		Shown += (s, e) => CheckForNewerBuild();
	}

	public void ShowAbout()
	{
		using (About about = new About())
			about.ShowDialog(this);
	}

	/// <summary>Shows the source and converted files of the last conversion side by side.</summary>
	public void ShowCompare()
	{
		using (CompareForm compare = new CompareForm(ConvertedSourceFiles, ConvertedTargetFiles))
			compare.ShowDialog(this);
	}

	/// <summary>The Free Edition prompt with the latest build's date beside this build's; the
	/// first call waits for the vendor's pages.</summary>
	public void ShowFreeEditionPrompt()
	{
		MainModule.WaitCursor();
		bool newer = App.NewerBuildAvailable;
		MainModule.RestoreCursor();
		new frmFreeEditionUpdateOrPurchase(newer).Dispose();
	}

	/// <summary>Reads the vendor's pages in the background at start and shows the Free Edition
	/// prompt when a newer build exists.</summary>
	private void CheckForNewerBuild()
	{
		Task.Run(() => App.NewerBuildAvailable).ContinueWith(check =>
		{
			if (check.Result && !IsDisposed)
				new frmFreeEditionUpdateOrPurchase(true).Dispose();
		}, TaskScheduler.FromCurrentSynchronizationContext());
	}
}
