using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

/// <summary>
/// The project base of the file, folder and project conversions: reading a Visual Basic project
/// file (its kind, root namespace, code files and other files), resolving its referenced
/// assemblies, the target names of converted files, and the settings of the project being
/// converted. Project (Project.cs) is the project conversion built on it; file and folder
/// conversions use it as FileService and PathMapping. The flags and lists keep their obfuscated
/// names, which Project.cs reads.
/// </summary>
internal class _g2973
{
	private static _g2973 current;

	/// <summary>
	/// The project base the conversions use: the project conversion once it exists, else a plain
	/// one for files and folders.
	/// </summary>
	public static _g2973 Current => current ?? new _g2973();

	/// <summary>The name file and folder conversions reach the project base by.</summary>
	public static _g2973 Instance => Current;

	protected _g2973()
	{
		current = this;
	}

	#region Project kind and settings

	/// <summary>The root namespace of the project being converted ("" for files and folders).</summary>
	public string _g2975 { get { return ProjectSettings.RootNamespace; } set { ProjectSettings.RootNamespace = value; } }

	/// <summary>An SDK-style project (&lt;Project Sdk="..."&gt;).</summary>
	public bool Copyright_LorriVik_g2976;
	/// <summary>The project targets .NET Core or .NET 5 and later.</summary>
	public bool _g2978;
	/// <summary>The project targets .NET Standard.</summary>
	public bool _g2979;
	/// <summary>A WPF project.</summary>
	public bool _g2980;
	/// <summary>A Windows Forms project.</summary>
	public bool Copyright_LorriVik_g2981;
	/// <summary>A web project.</summary>
	public bool _g2982;

	/// <summary>The file being converted is a C# file (its name ends in Copyright_LorriVik_g126).</summary>
	public bool IsCSharpFile => CurrentFile.Instance.FileName.EndsWith(App.Copyright_LorriVik_g126, StringComparison.OrdinalIgnoreCase);
	/// <summary>A setting of the project being converted that SettingsState reads outside the console;
	/// no project file here sets it.</summary>
	public bool ElvaLin_g511;

	/// <summary>True while a whole project (not a snippet, file or folder) is converted.</summary>
	public bool _g2983 { get { return ProjectContext.Instance.IsProjectConversion; } set { ProjectContext.Instance.IsProjectConversion = value; } }

	/// <summary>The names of the settings a converted project's .NET flavour is read by.</summary>
	public bool _g515 => _g2983;
	public bool _g508 => _g2978 || _g2979;

	/// <summary>The namespaces an SDK-style Visual Basic project imports in every file.</summary>
	public readonly List<string> _g2984 = new List<string> { "Microsoft.VisualBasic", "System", "System.Collections", "System.Collections.Generic", "System.Diagnostics", "System.Linq", "System.Xml.Linq", "System.Threading.Tasks" };
	/// <summary>The namespaces a Windows Forms project adds.</summary>
	public readonly List<string> _g2985 = new List<string> { "System.Drawing", "System.Windows.Forms" };
	/// <summary>The namespaces a WPF project adds.</summary>
	public readonly List<string> Copyright_LorriVik_g2986 = new List<string> { "System.Windows", "System.Windows.Controls", "System.Windows.Data", "System.Windows.Documents", "System.Windows.Input", "System.Windows.Media", "System.Windows.Media.Imaging", "System.Windows.Navigation", "System.Windows.Shapes" };
	/// <summary>The namespaces a web project adds.</summary>
	public readonly List<string> _g2987 = new List<string> { "System.Net.Http", "Microsoft.AspNetCore.Builder", "Microsoft.AspNetCore.Hosting", "Microsoft.AspNetCore.Http", "Microsoft.Extensions.Hosting" };

	/// <summary>Forgets the project: its kind, root namespace, Option defaults and folders.</summary>
	public void _g2994()
	{
		Copyright_LorriVik_g2976 = _g2978 = _g2979 = _g2980 = Copyright_LorriVik_g2981 = _g2982 = false;
		_g2983 = false;
		_g2975 = "";
		_g1323._g1334();
		_g1914.Reset();
		Copyright_LorriVik_g681.Copyright_LorriVik_g691 = "";
		Copyright_LorriVik_g681._g693 = "";
		CurrentFile.Instance.FileName = "";
	}

	#endregion

	#region Reading the project file

	/// <summary>The item types that are no files of the project.</summary>
	private static readonly string[] NonFileItems = { "Reference", "ProjectReference", "PackageReference", "COMReference", "Import", "Folder", "BootstrapperPackage", "WebReferences", "WCFMetadata", "Service", "Using", "InternalsVisibleTo" };

	/// <summary>
	/// Reads the project file: its text (and the text without XML comments) and encoding, its
	/// kind, and its files with the sub-folder each goes to: the Visual Basic code files to
	/// convert, the other files to copy, and the web pages whose directives are converted.
	/// aborted is set (after a message) when the file can't be read.
	/// </summary>
	public void _g3013(string sourceFolder, string projectFilename, out string contents, out string contentsWithoutComments, out Encoding encoding, List<string> filesToConvert, List<string> filesToConvertFolders, List<string> filesToSave, List<string> filesToSaveFolders, List<string> rootFilesToConvert, List<string> rootFilesToConvertFolders, out bool aborted)
	{
		XElement project = ReadProjectFile(projectFilename, out contents, out contentsWithoutComments, out encoding);
		aborted = project == null;
		if (aborted)
			return;

		SetProjectKind(project);

		foreach (ProjectItem item in GetFileItems(project, sourceFolder))
		{
			if (item.Type == "Compile" && item.Path.EndsWith(App._g125, StringComparison.OrdinalIgnoreCase))
			{
				filesToConvert.Add(item.Path);
				filesToConvertFolders.Add(item.Folder);
			}
			else if (_g3777.IsWebPage(item.Path))
			{
				rootFilesToConvert.Add(item.Path);
				rootFilesToConvertFolders.Add(item.Folder);
			}
			else
			{
				filesToSave.Add(item.Path);
				filesToSaveFolders.Add(item.Folder);
			}
		}
	}

	/// <summary>
	/// Reads the project file the way the readable version lists a project: the project file's
	/// full path, text and encoding, the code files with their sub-folders (at the same index),
	/// the references, the project-level imports, the embedded resources and the other files.
	/// success is false (after a message) when the file can't be read.
	/// </summary>
	public void LoadProject(string sourcePath, string projectPath, out string filePath, out string code, out Encoding encoding, List<string> sourceFiles, List<string> folders, List<string> references, List<string> imports, List<string> resources, List<string> otherFiles, out bool success)
	{
		filePath = Path.GetFullPath(projectPath);
		XElement project = ReadProjectFile(filePath, out code, out string withoutComments, out encoding);
		success = project != null;
		if (!success)
			return;

		SetProjectKind(project);
		foreach (XElement item in Items(project, "Reference"))
			references.Add(AssemblyReferences.TrimAtMarker((string)item.Attribute("Include")));
		foreach (XElement item in Items(project, "Import"))
			imports.Add(((string)item.Attribute("Include")).Trim());
		foreach (ProjectItem item in GetFileItems(project, sourcePath))
		{
			if (item.Type == "Compile" && item.Path.EndsWith(App._g125, StringComparison.OrdinalIgnoreCase))
			{
				sourceFiles.Add(item.Path);
				folders.Add(item.Folder);
			}
			else if (item.Type == "EmbeddedResource")
				resources.Add(item.Path);
			else
				otherFiles.Add(item.Path);
		}
	}

	/// <summary>The project file's root element, or null (after a message) when it can't be read as XML.</summary>
	private static XElement ReadProjectFile(string projectFilename, out string contents, out string contentsWithoutComments, out Encoding encoding)
	{
		contents = contentsWithoutComments = "";
		encoding = Encoding.UTF8;
		try
		{
			_g994._g1004(projectFilename, out contents, out encoding);
			contentsWithoutComments = RemoveXmlComments(contents);
			return XDocument.Parse(contentsWithoutComments).Root;
		}
		catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is XmlException)
		{
			_g2669._g2694("The project file " + projectFilename + " could not be read: " + ex.Message);
			return null;
		}
	}

	/// <summary>The text without its XML comments (&lt;!-- ... --&gt;).</summary>
	public static string RemoveXmlComments(string text)
	{
		StringBuilder result = new StringBuilder(text.Length);
		int position = 0;
		int commentStart;
		while ((commentStart = text.IndexOf("<!--", position, StringComparison.Ordinal)) > -1)
		{
			int commentEnd = text.IndexOf("-->", commentStart + 4, StringComparison.Ordinal);
			result.Append(text, position, commentStart - position);
			if (commentEnd == -1)
				return result.ToString();
			position = commentEnd + 3;
		}
		result.Append(text, position, text.Length - position);
		return result.ToString();
	}

	/// <summary>Sets the project kind flags from the project's SDK, target framework, properties and references.</summary>
	private void SetProjectKind(XElement project)
	{
		string sdk = (string)project.Attribute("Sdk") ?? "";
		Copyright_LorriVik_g2976 = sdk.Length > 0;
		string targetFrameworks = (Property(project, "TargetFramework") + ";" + Property(project, "TargetFrameworks")).ToLowerInvariant();
		foreach (string targetFramework in targetFrameworks.Split(';'))
		{
			if (targetFramework.StartsWith("netstandard"))
				_g2979 = true;
			else if (targetFramework.StartsWith("netcoreapp") || targetFramework.StartsWith("net") && targetFramework.Contains("."))
				_g2978 = true;
		}

		List<string> references = Items(project, "Reference").Select(item => AssemblyReferences.TrimAtMarker((string)item.Attribute("Include"))).ToList();
		string myType = Property(project, "MyType");
		Copyright_LorriVik_g2981 = IsTrue(Property(project, "UseWindowsForms")) || myType.StartsWith("WindowsForms", StringComparison.OrdinalIgnoreCase) || references.Contains("System.Windows.Forms", StringComparer.OrdinalIgnoreCase);
		_g2980 = IsTrue(Property(project, "UseWPF")) || references.Contains("PresentationFramework", StringComparer.OrdinalIgnoreCase);
		_g2982 = sdk.EndsWith(".Web", StringComparison.OrdinalIgnoreCase) || references.Contains("System.Web", StringComparer.OrdinalIgnoreCase) || Property(project, "ProjectTypeGuids").IndexOf("{349C5851-65DF-11DA-9384-00065B846F21}", StringComparison.OrdinalIgnoreCase) > -1;
	}

	private static bool IsTrue(string value) => string.Equals(value.Trim(), "true", StringComparison.OrdinalIgnoreCase);

	/// <summary>The value of the project's first property of the name, or "".</summary>
	private static string Property(XElement project, string name)
	{
		XElement property = project.Elements().Where(e => e.Name.LocalName == "PropertyGroup").Elements().FirstOrDefault(e => e.Name.LocalName == name);
		return property == null ? "" : property.Value.Trim();
	}

	/// <summary>The project's items of the type that have an Include.</summary>
	private static IEnumerable<XElement> Items(XElement project, string type)
	{
		return project.Elements().Where(e => e.Name.LocalName == "ItemGroup").Elements().Where(e => e.Name.LocalName == type && e.Attribute("Include") != null);
	}

	/// <summary>A file of the project: its item type, full path and the sub-folder it goes to.</summary>
	private sealed class ProjectItem
	{
		public readonly string Type;
		public readonly string Path;
		public readonly string Folder;

		public ProjectItem(string type, string path, string folder)
		{
			Type = type;
			Path = path;
			Folder = folder;
		}
	}

	/// <summary>
	/// The project's files that exist: its items (a file outside the project folder goes to the
	/// folder of its Link, else to the destination folder itself) and, for an SDK-style project,
	/// the code files under its folder (bin and obj left out) that it doesn't remove.
	/// </summary>
	private IEnumerable<ProjectItem> GetFileItems(XElement project, string sourceFolder)
	{
		string projectFolder = Path.GetFullPath(sourceFolder);
		HashSet<string> listed = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		List<ProjectItem> items = new List<ProjectItem>();
		foreach (XElement item in project.Elements().Where(e => e.Name.LocalName == "ItemGroup").Elements())
		{
			string include = (string)item.Attribute("Include");
			if (include == null || NonFileItems.Contains(item.Name.LocalName) || include.IndexOf('*') > -1)
				continue;
			string path = Path.GetFullPath(Path.Combine(projectFolder, ProjectPath(include)));
			if (!File.Exists(path) || !listed.Add(path))
				continue;
			string folder;
			if (path.StartsWith(projectFolder + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
				folder = Path.GetDirectoryName(path.Substring(projectFolder.Length + 1));
			else
			{
				XElement link = item.Elements().FirstOrDefault(e => e.Name.LocalName == "Link");
				folder = link == null ? "" : Path.GetDirectoryName(ProjectPath(link.Value.Trim()));
			}
			items.Add(new ProjectItem(item.Name.LocalName, path, folder));
		}

		if (Copyright_LorriVik_g2976)
		{
			HashSet<string> removed = new HashSet<string>(project.Elements().Where(e => e.Name.LocalName == "ItemGroup").Elements().Where(e => e.Name.LocalName == "Compile" && e.Attribute("Remove") != null).Select(e => Path.GetFullPath(Path.Combine(projectFolder, ProjectPath((string)e.Attribute("Remove"))))), StringComparer.OrdinalIgnoreCase);
			foreach (string path in Directory.GetFiles(projectFolder, "*" + App._g125, SearchOption.AllDirectories))
			{
				string relative = path.Substring(projectFolder.Length + 1);
				string firstFolder = relative.Split(Path.DirectorySeparatorChar)[0];
				if (relative.Contains(Path.DirectorySeparatorChar.ToString()) && (firstFolder.Equals("bin", StringComparison.OrdinalIgnoreCase) || firstFolder.Equals("obj", StringComparison.OrdinalIgnoreCase)))
					continue;
				if (removed.Contains(path) || !listed.Add(path))
					continue;
				items.Add(new ProjectItem("Compile", path, Path.GetDirectoryName(relative)));
			}
		}
		return items;
	}

	/// <summary>A path as the project file writes it (backslashes, %20...) in the form of this system.</summary>
	private static string ProjectPath(string include)
	{
		return Uri.UnescapeDataString(include.Trim()).Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
	}

	#endregion

	#region Referenced assemblies

	private const string IgnoredAssembliesKey = "Ignored assemblies";

	/// <summary>
	/// Resolves the project's referenced assemblies into the reference index (_g3909): by their
	/// hint path, where the user pointed to them before, in the reference paths of the project's
	/// .user file (with useReferencePaths), in the project's bin folder, or among the framework's
	/// assemblies. The user is asked about the ones left (not with the option to bypass the
	/// dialogs, nor when silent); stop is set when the user then chooses not to go on.
	/// </summary>
	public void _g3014(string sourceFolder, string destinationFolder, string projectName, string contentsWithoutComments, bool userFileExists, string userFilename, bool useReferencePaths, string projectFilename, out bool stop)
	{
		stop = false;
		List<string> searchFolders = new List<string>();
		if (userFileExists && useReferencePaths)
			searchFolders.AddRange(ReferencePaths(userFilename));
		searchFolders.Add(Path.Combine(sourceFolder, "bin"));

		List<clsCSharpAssemblyList> unresolved = new List<clsCSharpAssemblyList>();
		_g3909._g3910.Clear();
		XElement project;
		try
		{
			project = XDocument.Parse(contentsWithoutComments).Root;
		}
		catch (XmlException)
		{
			return;
		}

		System.Threading.Tasks.Task resolving = System.Threading.Tasks.Task.Run(() =>
		{
			foreach (XElement reference in Items(project, "Reference"))
			{
				string include = (string)reference.Attribute("Include");
				string name = AssemblyReferences.TrimAtMarker(include).Trim();
				XElement hintPath = reference.Elements().FirstOrDefault(e => e.Name.LocalName == "HintPath");
				string hint = hintPath == null ? "" : Path.GetFullPath(Path.Combine(sourceFolder, ProjectPath(hintPath.Value)));
				if (!ResolveReference(name, hint, projectFilename, searchFolders))
					unresolved.Add(new clsCSharpAssemblyList(name, include, hint.Length > 0 && hint.IndexOf(Path.DirectorySeparatorChar + "bin" + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase) > -1));
			}
		});
		if (!App.IsSilent)
			using (frmProg progress = new frmProg(App.ProductName, "Resolving the referenced assemblies of " + projectName + "...", () => resolving.IsCompleted))
			{
				// The window polls until the work is done once it is activated; where no window
				// manager activates it, the wait below keeps it painted.
				progress.Show(MainModule.frmMain);
				while (!resolving.IsCompleted)
				{
					System.Windows.Forms.Application.DoEvents();
					System.Threading.Thread.Sleep(10);
				}
			}
		resolving.Wait();

		string ignored = DorbevoSettings.GetUserValue(IgnoredAssembliesKey, "");
		if (ignored.Length == 0)
			ignored = DorbevoSettings.GetOptionValue(IgnoredAssembliesKey, "");
		unresolved.RemoveAll(reference => ignored.IndexOf(":" + reference.Name + ":", StringComparison.Ordinal) > -1);
		if (unresolved.Count == 0 || Options.AssemblyResolution.BypassDialogs || App.IsSilent)
			return;

		bool continueConversion = true;
		using (frmAssemblyResolution resolution = new frmAssemblyResolution(MainModule.frmMain, projectFilename, projectName, unresolved, ref continueConversion))
			stop = !continueConversion;
	}

	/// <summary>Finds and loads the referenced assembly; false when it is found nowhere.</summary>
	private static bool ResolveReference(string name, string hintPath, string projectFilename, List<string> searchFolders)
	{
		List<string> candidates = new List<string> { hintPath, DorbevoSettings.GetResolvedAssembly(projectFilename, name), DorbevoSettings.GetResolvedAssembly("lastused", name) };
		foreach (string folder in searchFolders)
		{
			candidates.Add(Path.Combine(folder, name + ".dll"));
			candidates.Add(Path.Combine(folder, name + ".exe"));
		}
		foreach (string candidate in candidates)
			if (candidate.Length > 0 && File.Exists(candidate) && clsAssemblyUtil.Loader.GetAssembly(candidate, false))
				return true;

		string error = "";
		Mono.Cecil.AssemblyDefinition framework = AssemblyReferences.Copyright_LorriVik_g466(name, out bool isFramework, ref error);
		if (framework == null)
			return false;
		_g3909._g3910.Add(name, "", framework, true);
		return true;
	}

	/// <summary>The folders a project's .user file names in its ReferencePath (separated by ';').</summary>
	private static IEnumerable<string> ReferencePaths(string userFilename)
	{
		try
		{
			_g994._g1004(userFilename, out string text);
			XElement user = XDocument.Parse(RemoveXmlComments(text)).Root;
			return user.Descendants().Where(e => e.Name.LocalName == "ReferencePath").SelectMany(e => e.Value.Split(';')).Select(folder => ProjectPath(folder)).Where(folder => folder.Length > 0).ToList();
		}
		catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is XmlException)
		{
			return new string[0];
		}
	}

	#endregion

	#region Destination

	/// <summary>
	/// Checks the destination before anything is written: it must not be the project's own
	/// folder, where the converted files would stand among (and over) the originals.
	/// </summary>
	public bool _g3002(string destinationFolder, List<string> filesToConvert, string sourceFolder, List<string> filesToConvertFolders)
	{
		if (string.Equals(Path.GetFullPath(destinationFolder).TrimEnd(Path.DirectorySeparatorChar), Path.GetFullPath(sourceFolder).TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
		{
			_g2669._g2694("The destination folder must not be the project's folder (" + sourceFolder + ").");
			return false;
		}
		return true;
	}

	/// <summary>
	/// The converted file's path: the file name with the C# extension, in the sub-folder of the
	/// destination folder ("My Project" becomes "Properties", as in the converted project file);
	/// with createFolder the folder is created.
	/// </summary>
	public string _g3005(string fileName, string destinationFolder, string folder, bool createFolder)
	{
		string targetFolder = TargetFolder(destinationFolder, folder);
		if (createFolder)
			Directory.CreateDirectory(targetFolder);
		if (fileName.EndsWith(App._g125, StringComparison.OrdinalIgnoreCase))
			fileName = fileName.Substring(0, fileName.Length - App._g125.Length) + App.Copyright_LorriVik_g126;
		return Path.Combine(targetFolder, fileName);
	}

	/// <summary>The names the file and folder conversions use for the converted file's path.</summary>
	public string GetTargetFileName(string fileName, string destinationFolder, string folder, bool createFolder) => _g3005(fileName, destinationFolder, folder, createFolder);
	public string GetOutputFilePath(string fileName, string destinationFolder, string folder, bool createFolder) => _g3005(fileName, destinationFolder, folder, createFolder);

	/// <summary>The destination's sub-folder for a file of the project's sub-folder ("My Project" becomes "Properties").</summary>
	public static string TargetFolder(string destinationFolder, string folder)
	{
		if (string.IsNullOrEmpty(folder))
			return destinationFolder;
		if (folder.Equals("My Project", StringComparison.OrdinalIgnoreCase) || folder.StartsWith("My Project" + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
			folder = "Properties" + folder.Substring("My Project".Length);
		return Path.Combine(destinationFolder, folder);
	}

	/// <summary>Creates the destination folder with the project folder's sub-folders (bin, obj and hidden ones left out).</summary>
	public void _g3008(string sourceFolder, string destinationFolder)
	{
		Directory.CreateDirectory(destinationFolder);
		foreach (string folder in Directory.GetDirectories(sourceFolder, "*", SearchOption.AllDirectories))
		{
			string relative = folder.Substring(Path.GetFullPath(sourceFolder).TrimEnd(Path.DirectorySeparatorChar).Length + 1);
			string firstFolder = relative.Split(Path.DirectorySeparatorChar)[0];
			if (firstFolder.Equals("bin", StringComparison.OrdinalIgnoreCase) || firstFolder.Equals("obj", StringComparison.OrdinalIgnoreCase) || firstFolder.StartsWith("."))
				continue;
			Directory.CreateDirectory(TargetFolder(destinationFolder, relative));
		}
	}

	/// <summary>Writes the web pages with their directives converted to C# into their sub-folders of the destination.</summary>
	public void Copyright_LorriVik_g3006(List<string> pages, string destinationFolder, List<string> folders)
	{
		for (int i = 0; i < pages.Count; i++)
		{
			_g994._g1004(pages[i], out string page, out Encoding encoding);
			string target = Path.Combine(TargetFolder(destinationFolder, folders[i]), Path.GetFileName(pages[i]));
			FileUtilities.WriteAllText(target, _g3777.ConvertPageDirectives(page), encoding);
		}
	}

	#endregion

	#region Source and converted files

	/// <summary>The source files of the last file, folder or project conversion and, at the same index, the files converted from them.</summary>
	public static readonly List<string> ConvertedSourceFiles = new List<string>();
	public static readonly List<string> ConvertedTargetFiles = new List<string>();

	/// <summary>Records that the source file was converted into the target file (a file only copied is not recorded).</summary>
	public void RegisterMapping(string sourceFile, string targetFile, bool converted)
	{
		if (converted)
		{
			ConvertedSourceFiles.Add(sourceFile);
			ConvertedTargetFiles.Add(targetFile);
		}
	}

	/// <summary>
	/// Records the code files and web pages of the project conversion that just ended with the
	/// files converted from them (the files only copied are not recorded).
	/// </summary>
	public static void _g3007(string sourceFolder, string destinationFolder, List<string> filesToConvert, List<string> filesToSave, List<string> rootFilesToConvert)
	{
		ConvertedSourceFiles.Clear();
		ConvertedTargetFiles.Clear();
		string projectFolder = Path.GetFullPath(sourceFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
		foreach (string file in filesToConvert.Concat(rootFilesToConvert))
		{
			if (!file.StartsWith(projectFolder, StringComparison.OrdinalIgnoreCase))
				continue;
			string target = Current._g3005(Path.GetFileName(file), destinationFolder, Path.GetDirectoryName(file.Substring(projectFolder.Length)), false);
			if (File.Exists(target))
				Current.RegisterMapping(file, target, true);
		}
	}

	#endregion
}
