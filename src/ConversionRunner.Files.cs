using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Converting a Visual Basic file or a folder of them: the job is built for the files (each with
/// the sub-folder of the target folder it goes to) and run with the main window's progress.
/// </summary>
internal static partial class ConversionRunner
{
	/// <summary>Converts the file into the target folder.</summary>
	public static ConversionJob ConvertVbFile(string sourceFile, string targetFolder)
	{
		return ConvertFiles(new List<string> { sourceFile }, new List<string> { "" }, targetFolder);
	}

	/// <summary>Converts every Visual Basic file under the folder (bin and obj left out) into the same sub-folders of the target folder.</summary>
	public static ConversionJob ConvertFolder(string sourceFolder, string targetFolder)
	{
		List<string> files = new List<string>();
		List<string> folders = new List<string>();
		string root = Path.GetFullPath(sourceFolder).TrimEnd(Path.DirectorySeparatorChar);
		foreach (string file in Directory.GetFiles(root, "*" + App._g125, SearchOption.AllDirectories))
		{
			string folder = Path.GetDirectoryName(file.Substring(root.Length + 1));
			string firstFolder = folder.Split(Path.DirectorySeparatorChar)[0];
			if (firstFolder.Equals("bin", StringComparison.OrdinalIgnoreCase) || firstFolder.Equals("obj", StringComparison.OrdinalIgnoreCase))
				continue;
			files.Add(file);
			folders.Add(folder);
		}
		return ConvertFiles(files, folders, targetFolder);
	}

	/// <summary>Converts the files (each into its sub-folder of the target folder, at the same index) and writes the C# files.</summary>
	public static ConversionJob ConvertFiles(List<string> files, List<string> folders, string targetFolder)
	{
		ConversionJob job = new ConversionJob(true, files, targetFolder, folders);
		Run(job);
		return job;
	}
}
