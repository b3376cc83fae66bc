using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The main window's File menu commands that convert code on disk: a Visual Basic file, a folder
/// of them, and (frmMain.Project.cs) a Visual Basic project. Each asks for the source and the
/// destination, shows its progress in the status bar (Cancel stops it), writes the C# files and
/// says at the end what was converted. Also the message, question and file dialogs other screens
/// reach through the main window (AppUI), and the progress calls of the project conversion.
/// </summary>
internal partial class frmMain
{
	private ToolStripMenuItem convertFileMenuItem;
	private ToolStripMenuItem convertFolderMenuItem;

	/// <summary>The most files the message at the end of a conversion names.</summary>
	private const int ListedFiles = 10;

	private void AddFileCommands()
	{
		convertFileMenuItem = new ToolStripMenuItem("Convert &File...", null, (s, e) => ConvertFileCommand());
		convertFolderMenuItem = new ToolStripMenuItem("Convert F&older...", null, (s, e) => ConvertFolderCommand());
		fileMenu.DropDownItems.Insert(0, convertFileMenuItem);
		fileMenu.DropDownItems.Insert(1, convertFolderMenuItem);
		fileMenu.DropDownItems.Insert(2, new ToolStripSeparator());
		AddProjectCommand();
	}

	/// <summary>Adds the project command (frmMain.Project.cs) after the folder command.</summary>
	partial void AddProjectCommand();

	private void ConvertFileCommand()
	{
		string sourceFile = OpenFileSelected("Select the Visual Basic file to convert", "Visual Basic files (*" + App._g125 + ")|*" + App._g125, App._g125, "", "", this);
		if (sourceFile.Length == 0)
			return;
		string targetFolder = SelectFolder("Select the folder for the converted " + App.CS + " file", Path.GetDirectoryName(sourceFile));
		if (targetFolder.Length == 0)
			return;
		ShowJobResult(ConversionRunner.ConvertVbFile(sourceFile, targetFolder), targetFolder);
	}

	private void ConvertFolderCommand()
	{
		string sourceFolder = SelectFolder("Select the folder of Visual Basic files to convert", "");
		if (sourceFolder.Length == 0)
			return;
		string targetFolder = SelectFolder("Select the folder for the converted " + App.CS + " files", sourceFolder);
		if (targetFolder.Length == 0)
			return;
		ShowJobResult(ConversionRunner.ConvertFolder(sourceFolder, targetFolder), targetFolder);
	}

	/// <summary>Says how the file or folder conversion ended: what was written where, that it was cancelled, or what stopped it.</summary>
	private void ShowJobResult(ConversionJob job, string targetFolder)
	{
		_SetStatusBarDefaultTextAndStyle();
		if (job.Failure != null)
			Messages.Error(this, "The conversion stopped: " + job.Failure.Message);
		else if (App.Cancelled)
			Messages.Information(this, "The conversion was cancelled; no file was written.");
		else if (job.ConvertedFiles.Count == 0)
			Messages.Information(this, "No " + App._g125 + " files were found to convert.");
		else
			Messages.Information(this, ConvertedFilesText(job.ConvertedFiles.Select(file => file.TargetPath).ToList(), targetFolder) + HelperClassFilesText(job.HelperClassFiles.Select(Path.GetFileName)));
	}

	/// <summary>"Converted N Visual Basic files to C# in folder:" with the first files' names.</summary>
	internal static string ConvertedFilesText(List<string> targetFiles, string targetFolder)
	{
		string text = "Converted " + targetFiles.Count + " Visual Basic " + (targetFiles.Count == 1 ? "file" : "files") + " to " + App.CS + " in " + targetFolder + ":";
		foreach (string file in targetFiles.Take(ListedFiles))
			text += "\r\n" + file.Substring(Math.Min(targetFolder.Length + 1, file.Length));
		if (targetFiles.Count > ListedFiles)
			text += "\r\n... and " + (targetFiles.Count - ListedFiles) + " more.";
		return text;
	}

	/// <summary>The line that names the helper-class files written beside the converted files ("" for none).</summary>
	internal static string HelperClassFilesText(IEnumerable<string> fileNames)
	{
		string names = string.Join(", ", fileNames);
		return names.Length == 0 ? "" : "\r\n\r\nHelper classes the converted code calls: " + names;
	}

	/// <summary>The folder the user picks (starting at startFolder), or "" when cancelled.</summary>
	private string SelectFolder(string description, string startFolder)
	{
		using (FolderBrowserDialog dialog = new FolderBrowserDialog())
		{
			dialog.Description = description;
			dialog.SelectedPath = startFolder;
			return dialog.ShowDialog(this) == DialogResult.OK ? dialog.SelectedPath : "";
		}
	}

	/// <summary>Disables the menus and the Convert command while a project converts.</summary>
	public void SetBusy(bool busy)
	{
		mainMenu.Enabled = !busy;
		btnConvert.Enabled = !busy;
		UseWaitCursor = busy;
	}

	#region The project conversion's progress

	/// <summary>Shows the progress of converting the project's code files.</summary>
	public void _g1537(int fileCount)
	{
		ShowProgress("Converting the project's code files...");
		SetProgressMaximum(fileCount);
	}

	/// <summary>Shows the file the pass is at and how many files it has done.</summary>
	public void Copyright_LorriVik_g1541(string file, int filesDone)
	{
		SetCurrentFile(file);
		SetProgressValue(filesDone);
	}

	#endregion

	#region Dialogs other screens show through the main window (AppUI)

	public static void DisplayMessageBox(Form owner, string message) => Messages.Information(owner, message);

	/// <summary>Asks a yes/no question (yes/no/cancel with yesNoCancel); true for Yes.</summary>
	public static bool confirmDialog(Form owner, string message, bool yesNoCancel) => Messages.Question(owner, message, yesNoCancel);

	/// <summary>The file the user picks to open (starting in initialFolder with fileName), or "" when cancelled.</summary>
	public static string OpenFileSelected(string title, string filter, string defaultExtension, string initialFolder, string fileName, Form owner)
	{
		using (OpenFileDialog dialog = new OpenFileDialog())
		{
			dialog.Title = title;
			dialog.Filter = filter;
			dialog.DefaultExt = defaultExtension;
			dialog.InitialDirectory = initialFolder;
			dialog.FileName = fileName;
			dialog.CheckFileExists = true;
			return dialog.ShowDialog(owner) == DialogResult.OK ? dialog.FileName : "";
		}
	}

	#endregion
}
