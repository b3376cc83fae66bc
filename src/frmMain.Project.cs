using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The File menu's project command: converts a Visual Basic project (.vbproj) into a C# project
/// (.csproj) in the folder the user picks, with its code files converted, its other files copied
/// and the helper-class files the converted code needs.
/// </summary>
internal partial class frmMain
{
	private ToolStripMenuItem convertProjectMenuItem;

	partial void AddProjectCommand()
	{
		convertProjectMenuItem = new ToolStripMenuItem("Convert &Project...", null, (s, e) => ConvertProjectCommand());
		fileMenu.DropDownItems.Insert(2, convertProjectMenuItem);
	}

	private void ConvertProjectCommand()
	{
		string projectFile = OpenFileSelected("Select the Visual Basic project to convert", "Visual Basic projects (*" + App._g127 + ")|*" + App._g127, App._g127, "", "", this);
		if (projectFile.Length == 0)
			return;
		string sourceFolder = Path.GetDirectoryName(projectFile);
		string destinationFolder = SelectFolder("Select the folder for the converted " + App.CS + " project", Path.GetDirectoryName(sourceFolder));
		if (destinationFolder.Length == 0)
			return;
		string destinationProject = Path.Combine(destinationFolder, Path.GetFileNameWithoutExtension(projectFile) + App.CSharpProjectExtension);
		App.Cancelled = false;
		DateTime started = DateTime.Now.AddSeconds(-2);
		Project.Instance.ConvertProject(sourceFolder, projectFile, destinationFolder, destinationProject, false, true, out int totalConversions, out string saveMessage, true, out int startTickCount, out bool aborted);
		_SetStatusBarDefaultTextAndStyle();
		if (aborted)
			return;
		if (App.Cancelled)
			Messages.Information(this, "The conversion was cancelled; the " + App.CS + " project was not written.");
		else if (File.Exists(destinationProject) && File.GetLastWriteTime(destinationProject) >= started)
			Messages.Information(this, "Converted " + projectFile + " to " + destinationProject + " in " + (Environment.TickCount - startTickCount) / 1000 + " seconds.\r\n\r\n" + ConvertedFilesText(ConvertedTargetFiles, destinationFolder) + HelperClassFilesText(HelperClassManager.NeededFileNames) + (saveMessage.Length > 0 ? "\r\n\r\n" + saveMessage : ""));
	}
}
