using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// The project's files other than its code: copying them to the destination, the project type
/// GUIDs of the project file, the default language of web.config, and the directives of web
/// pages, which name their code-behind language and file.
/// </summary>
internal static class _g3777
{
	private const string VisualBasicProjectGuid = "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";
	private const string CSharpProjectGuid = "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";

	/// <summary>The extensions of web pages, user controls, master pages, services and application files.</summary>
	public static readonly string[] WebPageExtensions = { ".aspx", ".ascx", ".master", ".asax", ".asmx", ".ashx", ".svc" };

	/// <summary>
	/// Copies each file into the destination folder (into its sub-folder from folders, at the same
	/// index; "" for the folder itself); a project's .user file takes the C# project's name.
	/// message says which files could not be copied, or is "".
	/// </summary>
	public static void _g3778(List<string> files, string destinationFolder, string sourceFolder, List<string> folders, out string message)
	{
		StringBuilder failed = new StringBuilder();
		for (int i = 0; i < files.Count; i++)
		{
			string name = Path.GetFileName(files[i]);
			if (name.EndsWith(App._g127 + ".user", StringComparison.OrdinalIgnoreCase))
				name = name.Substring(0, name.Length - (App._g127 + ".user").Length) + App.CSharpProjectExtension + ".user";
			string target = Path.Combine(_g2973.TargetFolder(destinationFolder, folders[i]), name);
			if (string.Equals(Path.GetFullPath(target), Path.GetFullPath(files[i]), StringComparison.OrdinalIgnoreCase))
				continue;
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Copy(files[i], target, true);
			}
			catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
			{
				failed.Append("\r\n" + files[i] + ": " + ex.Message);
			}
		}
		message = failed.Length == 0 ? "" : "These files could not be copied:" + failed;
	}

	/// <summary>Gives the project file's ProjectTypeGuids line the C# project type in place of the Visual Basic one.</summary>
	public static void _g3782(ref string line)
	{
		int pos = _g659._g667(line, VisualBasicProjectGuid);
		if (pos > -1)
			line = StringFunctions.ReplaceAt(line, pos, VisualBasicProjectGuid.Length, CSharpProjectGuid);
	}

	/// <summary>Makes C# the default language of web.config's pages.</summary>
	public static void _g3783(ref string contents)
	{
		contents = StringTools.ReplaceText(contents, "defaultLanguage=\"vb\"", "defaultLanguage=\"c#\"", true, true, false);
	}

	/// <summary>True for a web page, control or application file.</summary>
	public static bool IsWebPage(string fileName)
	{
		foreach (string extension in WebPageExtensions)
			if (fileName.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
				return true;
		return false;
	}

	/// <summary>
	/// The page with C# as its directives' language and the converted code-behind files: in each
	/// &lt;%@ ... %&gt; directive Language="VB" becomes Language="C#" and a file name ending in .vb"
	/// ends in .cs".
	/// </summary>
	public static string ConvertPageDirectives(string page)
	{
		int start = -1;
		while ((start = page.IndexOf("<%@", start + 1, StringComparison.Ordinal)) > -1)
		{
			int end = page.IndexOf("%>", start, StringComparison.Ordinal);
			if (end == -1)
				break;
			string directive = page.Substring(start, end - start);
			directive = StringTools.ReplaceText(directive, "Language=\"VB\"", "Language=\"C#\"", true, true, false);
			int pos;
			while ((pos = _g659._g667(directive, App._g125 + "\"")) > -1)
				directive = StringFunctions.ReplaceAt(directive, pos, App._g125.Length, App.Copyright_LorriVik_g126);
			page = StringFunctions.ReplaceAt(page, start, end - start, directive);
		}
		return page;
	}
}
