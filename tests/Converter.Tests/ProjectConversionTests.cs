/*
 * Converts projects and folders end to end, using files written into a fresh temporary folder for
 * each test. The constructor points the user settings folder there and sets the static App flags,
 * and Dispose resets those flags and deletes the folder. The tests read old-style and SDK project
 * files through _g2973 and resolve references with Mono.Cecil. They also convert folders and a
 * whole demo project, then check the C# files, the project text and the helper class files that
 * were written. Several tests swap static members such as frmMain and ConvertCode, so they rely on
 * the setup and teardown around each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using InstantCSharp;
using Mono.Cecil;
using Xunit;

public class ProjectConversionTests : IDisposable
{
	/// <summary>
	/// The Guid suffix gives each test its own folder. xUnit creates a new instance for each test,
	/// so no test sees another test's files.
	/// </summary>
	private readonly string folder = Path.Combine(Path.GetTempPath(), "ProjectConversionTests-" + Guid.NewGuid().ToString("N"));
	/// <summary>
	/// This value is captured before the constructor redirects the shared settings folder, so
	/// Dispose can restore it.
	/// </summary>
	private readonly string settingsFolder = UserSettingsV2.SettingsFolder;

	public ProjectConversionTests()
	{
		Directory.CreateDirectory(folder);
		UserSettingsV2.SettingsFolder = folder;
		// IsSilent and Cancelled are static. They are set here and reset in Dispose, so each test
		// starts from the same values.
		App.IsSilent = true;
		App.Cancelled = false;
	}

	public void Dispose()
	{
		App.IsSilent = false;
		App.Cancelled = false;
		App.Copyright_LorriVik_g1 = App._g7;
		UserSettingsV2.SettingsFolder = settingsFolder;
		// The recursive delete also removes any converted output the test wrote under the folder.
		Directory.Delete(folder, true);
	}

	private string Write(string relativePath, string text, Encoding encoding = null)
	{
		// Relative paths are written with backslashes and changed to the platform separator, so
		// the same paths work on any OS. Any missing parent folders are created first.
		string path = Path.Combine(folder, relativePath.Replace('\\', Path.DirectorySeparatorChar));
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		// Files are written as UTF-8 without a byte order mark unless another encoding is passed.
		// The folder test passes ISO-8859-1 to check that the encoding carries over.
		File.WriteAllText(path, text, encoding ?? new UTF8Encoding(false));
		return path;
	}

	/// <summary>
	/// Several tests share this project text. The Compile inside the XML comment must be ignored,
	/// and Missing.vb is never written to disk. Common.vb sits outside the project and is given a
	/// Link folder. Default.aspx is Content and App.config is a None item. Not.There.Anywhere
	/// cannot be resolved.
	/// </summary>
	private const string OldStyleProject = @"<?xml version=""1.0"" encoding=""utf-8""?>
<Project ToolsVersion=""15.0"" xmlns=""http://schemas.microsoft.com/developer/msbuild/2003"">
  <PropertyGroup>
    <RootNamespace>Sample</RootNamespace>
    <MyType>WindowsForms</MyType>
  </PropertyGroup>
  <ItemGroup>
    <Reference Include=""System.Xml, Version=4.0.0.0, Culture=neutral"" />
    <Reference Include=""Mono.Cecil""><HintPath>lib\Mono.Cecil.dll</HintPath></Reference>
    <Reference Include=""Not.There.Anywhere"" />
    <Import Include=""System.Windows.Forms"" />
  </ItemGroup>
  <ItemGroup>
    <!-- <Compile Include=""Commented.vb"" /> -->
    <Compile Include=""Form1.vb"" />
    <Compile Include=""My Project\AssemblyInfo.vb"" />
    <Compile Include=""Missing.vb"" />
    <Compile Include=""..\Shared\Common.vb""><Link>Shared\Common.vb</Link></Compile>
    <Content Include=""Default.aspx"" />
    <None Include=""App.config"" />
  </ItemGroup>
</Project>";

	[Fact]
	public void ProjectBaseReadsTheProjectsKindFilesReferencesAndImports()
	{
		string projectFolder = Path.Combine(folder, "Sample");
		string project = Write(@"Sample\Sample.vbproj", OldStyleProject);
		string form = Write(@"Sample\Form1.vb", "Public Class Form1\r\nEnd Class\r\n");
		string assemblyInfo = Write(@"Sample\My Project\AssemblyInfo.vb", "");
		string common = Write(@"Shared\Common.vb", "");
		string page = Write(@"Sample\Default.aspx", "");
		string config = Write(@"Sample\App.config", "");
		// Commented.vb exists on disk, so its absence from the results can only come from the XML
		// comment.
		Write(@"Sample\Commented.vb", "");

		var files = new List<string>(); var folders = new List<string>(); var save = new List<string>(); var saveFolders = new List<string>(); var pages = new List<string>(); var pageFolders = new List<string>();
		_g2973 projectBase = _g2973.Current;
		// _g3013 fills the six lists from the project. The files stay in project order, and
		// Missing.vb, which has no file, is not among them.
		projectBase._g3013(projectFolder, project, out string contents, out string withoutComments, out Encoding encoding, files, folders, save, saveFolders, pages, pageFolders, out bool aborted);

		Assert.False(aborted);
		Assert.DoesNotContain("Commented.vb", withoutComments);
		// Common.vb is reached through ..\, so it is compared after GetFullPath. Its folder entry
		// is the Link folder Shared rather than a path outside the project.
		Assert.Equal(new[] { form, assemblyInfo, Path.GetFullPath(common) }, files);
		Assert.Equal(new[] { "", "My Project", "Shared" }, folders);
		// The None item App.config goes to the save list, and the Content item Default.aspx goes
		// to the pages list.
		Assert.Equal(new[] { config }, save);
		Assert.Equal(new[] { page }, pages);
		Assert.True(projectBase.Copyright_LorriVik_g2981);
		Assert.False(projectBase.Copyright_LorriVik_g2976);
		// _g3005 maps AssemblyInfo.vb in My Project to Properties under the output folder and
		// changes the extension to .cs.
		Assert.Equal(Path.Combine("out", "Properties", "AssemblyInfo.cs"), projectBase._g3005("AssemblyInfo.vb", "out", folders[1], false));

		var references = new List<string>(); var imports = new List<string>();
		// LoadProject returns references by assembly name, with the version and culture of
		// System.Xml stripped, and keeps the reference that cannot be found. The project-level
		// Import items come back as imports.
		_g2973.Instance.LoadProject(projectFolder, project, out string filePath, out string code, out encoding, new List<string>(), new List<string>(), references, imports, new List<string>(), new List<string>(), out bool success);
		Assert.True(success);
		Assert.Equal(new[] { "System.Xml", "Mono.Cecil", "Not.There.Anywhere" }, references);
		Assert.Equal(new[] { "System.Windows.Forms" }, imports);
	}

	[Fact]
	public void SdkProjectTakesItsCodeFilesButNotBinObjOrRemovedOnes()
	{
		// The SDK project lists no Compile Include items, so its code files come from scanning the
		// folder. Old.vb is dropped by Compile Remove, and files under bin and obj are skipped.
		string project = Write("App.vbproj", "<Project Sdk=\"Microsoft.NET.Sdk\"><PropertyGroup><TargetFramework>net6.0-windows</TargetFramework><UseWindowsForms>true</UseWindowsForms></PropertyGroup><ItemGroup><Compile Remove=\"Old.vb\" /></ItemGroup></Project>");
		string first = Write("A.vb", "");
		string second = Write(@"Sub\B.vb", "");
		Write(@"bin\C.vb", "");
		Write(@"obj\D.vb", "");
		Write("Old.vb", "");

		var files = new List<string>(); var folders = new List<string>();
		_g2973 projectBase = _g2973.Current;
		projectBase._g3013(folder, project, out _, out _, out _, files, folders, new List<string>(), new List<string>(), new List<string>(), new List<string>(), out bool aborted);

		// The files are sorted before comparing, so the test does not depend on the order the
		// folder scan returns.
		Assert.Equal(new[] { first, second }, files.OrderBy(f => f));
		Assert.True(projectBase.Copyright_LorriVik_g2976 && projectBase._g2978 && projectBase.Copyright_LorriVik_g2981);
		Assert.False(projectBase._g2979);
	}

	[Fact]
	public void UnreadableProjectFileAborts()
	{
		// The XML is unclosed and cannot be parsed, so _g3013 reports aborted rather than
		// throwing.
		string project = Write("Broken.vbproj", "<Project><ItemGroup>");
		_g2973.Current._g3013(folder, project, out _, out _, out _, new List<string>(), new List<string>(), new List<string>(), new List<string>(), new List<string>(), new List<string>(), out bool aborted);
		Assert.True(aborted);
	}

	[Fact]
	public void ReferencesResolveByNameAndHintPathThroughCecil()
	{
		// This copies the loaded Mono.Cecil assembly into lib, so the project's HintPath
		// lib\Mono.Cecil.dll resolves from the test folder.
		File.Copy(typeof(AssemblyDefinition).Assembly.Location, Path.Combine(Directory.CreateDirectory(Path.Combine(folder, "lib")).FullName, "Mono.Cecil.dll"));
		string withoutComments = _g2973.RemoveXmlComments(OldStyleProject);

		_g2973.Current._g3014(folder, Path.Combine(folder, "out"), "Sample", withoutComments, false, "", true, Path.Combine(folder, "Sample.vbproj"), out bool stop);

		Assert.False(stop);
		// System.Xml resolves by name and Mono.Cecil by hint path, and the unknown name is left
		// out. Looking it up in lower case shows that assembly names match without regard to case.
		Assert.Contains("System.Xml", _g3909._g3910.Names);
		Assert.Contains("Mono.Cecil", _g3909._g3910.Names);
		Assert.DoesNotContain("Not.There.Anywhere", _g3909._g3910.Names);
		Assert.NotNull(_g3909._g3910.GetAssembly("mono.cecil").MainModule.GetType("Mono.Cecil.TypeDefinition"));
	}

	[Fact]
	public void WithTheWindowTheProgressShowsAndTheBypassOptionSkipsTheQuestion()
	{
		// With BypassDialogs set and IsSilent off, resolution runs with the main window shown and
		// does not stop on the reference that cannot be resolved.
		Options.AssemblyResolution.BypassDialogs = true;
		App.IsSilent = false;
		MainModule.frmMain = new frmMain();
		using (MainModule.frmMain)
		{
			MainModule.frmMain.Show();
			_g2973.Current._g3014(folder, Path.Combine(folder, "out"), "Sample", _g2973.RemoveXmlComments(OldStyleProject), false, "", true, Path.Combine(folder, "Sample.vbproj"), out bool stop);
			Assert.False(stop);
			Assert.Contains("System.Xml", _g3909._g3910.Names);
		}

		bool continueConversion = true;
		// This marks the unknown assembly as ignored in user settings, which now live in the test
		// folder, so the resolution dialog leaves continueConversion true.
		UserSettingsV2.SetUserValue("Ignored assemblies", ":Not.There.Anywhere:");
		using (new frmAssemblyResolution(null, "Sample.vbproj", "Sample", new List<clsCSharpAssemblyList> { new clsCSharpAssemblyList("Not.There.Anywhere", "Not.There.Anywhere", false) }, ref continueConversion))
			Assert.True(continueConversion);
	}

	[Fact]
	public void IndexFindsAFrameworkTypeAndItsMembers()
	{
		string error = "";
		AssemblyDefinition xml = AssemblyReferences.Copyright_LorriVik_g466("System.Xml", out bool isFramework, ref error);
		Assert.True(isFramework);
		Assert.Same(xml, AssemblyReferences.GetLoadedAssembly("System.Xml"));

		TypeDefinition document = xml.GetPublicTypes().Single(t => t.FullName == "System.Xml.XmlDocument");
		AssemblyReferences.GetPropertyAccessor(document.Properties.Single(p => p.Name == "InnerXml"), out bool hasGetter, out bool hasSetter);
		Assert.True(hasGetter && hasSetter);
		Assert.Contains(document.Methods, m => m.Name == "LoadXml");
		Assert.Equal("XmlNode", AssemblyReferences.ResolveType(document.BaseType).Name);

		TypeDefinition list = AssemblyReferences.Copyright_LorriVik_g466("mscorlib", out _, ref error).MainModule.GetType("System.Collections.Generic.List`1");
		AssemblyReferences.GetTypeNames(list, out string name, out string fullName);
		Assert.Equal("List", name);
		Assert.Equal("System.Collections.Generic.List", fullName);

		Assert.Null(AssemblyReferences.Copyright_LorriVik_g466("Not.There.Anywhere", out isFramework, ref error));
		Assert.Contains("Not.There.Anywhere", error);
	}

	[Fact]
	public void FolderJobWritesEachFileIntoItsSubfolderInItsEncoding()
	{
		// A stand-in for the snippet chain (ConversionRunner.Convert), put back at the end.
		Func<string, string, string> chain = Instant_CSharp.ConversionResults.ConvertCode;
		// ConvertCode becomes a lambda that puts a comment with the file name ahead of the code.
		// Each output then shows which source file it came from, without running the real
		// conversion.
		Instant_CSharp.ConversionResults.ConvertCode = (code, fileName) => "// " + fileName + "\r\n" + code;
		string source = Path.Combine(folder, "src"), target = Path.Combine(folder, "out");
		Write(@"src\A.vb", "Module A\r\nEnd Module\r\n");
		// In ISO-8859-1 the é is the single byte 0xE9, and the converted file has to keep that
		// encoding.
		Write(@"src\Sub\B.vb", "' caf\u00e9\r\n", Encoding.GetEncoding("iso-8859-1"));
		Write(@"src\bin\C.vb", "");
		MainModule.frmMain = new frmMain();
		using (MainModule.frmMain)
		{
			// The texts of the first menu's items show that the main window offers both file
			// conversion and folder conversion.
			string[] commands = ((ToolStripMenuItem)MainModule.frmMain.MainMenuStrip.Items[0]).DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
			Assert.Contains("Convert &File...", commands);
			Assert.Contains("Convert F&older...", commands);

			// With the static cancel flag set, nothing is converted and no file is written.
			// Directory.GetFiles would throw on a missing folder, so its success shows that the
			// target folder is still created.
			App.Cancelled = true;
			Instant_CSharp.ConversionResults cancelled = ConversionRunner.ConvertFolder(source, target);
			Assert.Empty(cancelled.ConvertedFiles);
			Assert.Empty(Directory.GetFiles(target, "*", SearchOption.AllDirectories));

			App.Cancelled = false;
			Instant_CSharp.ConversionResults job = ConversionRunner.ConvertFolder(source, target);
			Assert.Null(job.Failure);
			Assert.Equal(2, job.ConvertedFiles.Count);
			Assert.Equal("// A.vb\r\nModule A\r\nEnd Module\r\n", File.ReadAllText(Path.Combine(target, "A.cs")));
			// Reverse, Skip(2) and First take the byte just before the final \r\n, which is the é.
			// In UTF-8 the é would take two bytes, so 0xE9 shows the file kept ISO-8859-1.
			Assert.Equal(0xE9, File.ReadAllBytes(Path.Combine(target, "Sub", "B.cs")).Reverse().Skip(2).First());
			Assert.False(Directory.Exists(Path.Combine(target, "bin")));
			// The main window also records each target path that the folder job wrote.
			Assert.Equal(new[] { Path.Combine(target, "A.cs"), Path.Combine(target, "Sub", "B.cs") }, MainModule.frmMain.ConvertedTargetFiles.OrderBy(f => f));
		}
		Instant_CSharp.ConversionResults.ConvertCode = chain;
	}

	[Fact]
	public void FolderOfVbFilesConvertsThroughTheChainWithOneHelperClassFile()
	{
		string source = Path.Combine(folder, "vb"), target = Path.Combine(folder, "cs");
		// Both files call Val, so both need the NumericHelper class.
		Write(@"vb\Tools.vb", "Module Tools\r\n    Public Function Twice(ByVal s As String) As Double\r\n        Return Val(s) * 2\r\n    End Function\r\nEnd Module\r\n");
		Write(@"vb\Sub\Person.vb", "Public Class Person\r\n    Public Function Initial(ByVal name As String) As Double\r\n        Return Val(name)\r\n    End Function\r\nEnd Class\r\n");

		Instant_CSharp.ConversionResults job;
		// The job reports its progress to the main window.
		using (MainModule.frmMain = new frmMain())
			job = ConversionRunner.ConvertFolder(source, target);

		Assert.Null(job.Failure);
		// The module becomes a static class and Val becomes a call on NumericHelper. The output is
		// tab-indented, uses \r\n and has no trailing newline.
		Assert.Equal("internal static class Tools\r\n{\r\n\tpublic static double Twice(string s)\r\n\t{\r\n\t\treturn NumericHelper.Val(s) * 2;\r\n\t}\r\n}", File.ReadAllText(Path.Combine(target, "Tools.cs")));
		string person = File.ReadAllText(Path.Combine(target, "Sub", "Person.cs"));
		Assert.Contains("return NumericHelper.Val(name);", person);
		// The helper class is written once, as its own file in the target root, and not into each
		// converted file.
		Assert.DoesNotContain("class NumericHelper", person);
		Assert.Equal(new[] { Path.Combine(target, "NumericHelper.cs") }, job.HelperClassFiles);
		Assert.Contains("public static class NumericHelper", File.ReadAllText(job.HelperClassFiles[0]));
		// Convert also handles a snippet that has no file name.
		Assert.Contains("int i = 1;", ConversionRunner.Convert("Dim i As Integer = 1", false, ""));
	}

	/// <summary>
	/// This builds a Windows Forms project with four code files. The designer part depends on
	/// Form1.vb, Module1 uses Val and makes a late-bound call on an Object created by CreateObject,
	/// and Customer sets an auto property from its constructor.
	/// </summary>
	private void WriteDemoProject()
	{
		Write(@"Demo\Demo.vbproj", @"<?xml version=""1.0"" encoding=""utf-8""?>
<Project ToolsVersion=""15.0"" xmlns=""http://schemas.microsoft.com/developer/msbuild/2003"">
  <PropertyGroup>
    <OutputType>WinExe</OutputType>
    <RootNamespace>Demo</RootNamespace>
    <MyType>WindowsForms</MyType>
    <TargetFrameworkVersion>v4.8</TargetFrameworkVersion>
  </PropertyGroup>
  <ItemGroup>
    <Reference Include=""System"" />
    <Reference Include=""System.Windows.Forms"" />
    <Reference Include=""System.Xml"" />
  </ItemGroup>
  <ItemGroup>
    <Import Include=""System"" />
    <Import Include=""System.Windows.Forms"" />
  </ItemGroup>
  <ItemGroup>
    <Compile Include=""Form1.vb""><SubType>Form</SubType></Compile>
    <Compile Include=""Form1.Designer.vb""><DependentUpon>Form1.vb</DependentUpon></Compile>
    <Compile Include=""Module1.vb"" />
    <Compile Include=""Customer.vb"" />
  </ItemGroup>
  <Import Project=""$(MSBuildToolsPath)\Microsoft.VisualBasic.targets"" />
</Project>");
		Write(@"Demo\Form1.vb", "Public Class Form1\r\n    Private Sub Button1_Click(ByVal sender As Object, ByVal e As EventArgs) Handles Button1.Click\r\n        MessageBox.Show(Greeting(New Customer(\"Ann\").Name))\r\n    End Sub\r\nEnd Class\r\n");
		Write(@"Demo\Form1.Designer.vb", "Partial Class Form1\r\n    Inherits System.Windows.Forms.Form\r\n    Friend WithEvents Button1 As System.Windows.Forms.Button\r\nEnd Class\r\n");
		Write(@"Demo\Module1.vb", "Module Module1\r\n    Public Function Greeting(ByVal name As String) As String\r\n        Return \"Hello \" & name & Val(\"3\")\r\n    End Function\r\n    Public Sub Speak()\r\n        Dim voice As Object = CreateObject(\"SAPI.SpVoice\")\r\n        voice.Speak(\"Hi\")\r\n    End Sub\r\nEnd Module\r\n");
		Write(@"Demo\Customer.vb", "Public Class Customer\r\n    Public Property Name As String\r\n    Public Sub New(ByVal name As String)\r\n        Me.Name = name\r\n    End Sub\r\nEnd Class\r\n");
	}

	[Fact]
	public void ProjectConvertsToACSharpProjectWithItsHelperClassFile()
	{
		WriteDemoProject();
		string source = Path.Combine(folder, "Demo"), target = Path.Combine(folder, "DemoCS");
		// Converting twice into the same target tests repeated runs, and the single using and
		// single Microsoft.CSharp reference checked below require that the second run adds nothing
		// twice.
		for (int run = 0; run < 2; run++)
		{
			Project.Instance.ConvertProject(source, Path.Combine(source, "Demo.vbproj"), target, Path.Combine(target, "Demo.csproj"), false, true, out int conversions, out string saveMessage, true, out int started, out bool aborted);
			Assert.False(aborted);
		}

		string project = File.ReadAllText(Path.Combine(target, "Demo.csproj"));
		// The helper file is added to the project, DependentUpon follows the renamed form file,
		// and the Visual Basic targets import is replaced by the C# one.
		Assert.Contains("<Compile Include=\"NumericHelper.cs\" />", project);
		Assert.Contains("<Compile Include=\"Form1.Designer.cs\"><DependentUpon>Form1.cs</DependentUpon></Compile>", project);
		Assert.Contains("<Reference Include=\"System.Xml\" />", project);
		Assert.Contains("Microsoft.CSharp.targets", project);
		// The late-bound call makes dynamic code, which needs the Microsoft.CSharp reference: once, before the first reference.
		Assert.Single(project.Split('\n'), line => line.Trim() == "<Reference Include=\"Microsoft.CSharp\" />");
		Assert.Contains("public static class NumericHelper", File.ReadAllText(Path.Combine(target, "NumericHelper.cs")));

		string module = File.ReadAllText(Path.Combine(target, "Module1.cs"));
		// The project's imports are written once, however often the project is converted.
		Assert.Equal(1, module.Split('\n').Count(line => line.Trim() == "using System.Windows.Forms;"));
		Assert.Contains("namespace Demo", module);
		Assert.Contains("return \"Hello \" + name + NumericHelper.Val(\"3\");", module);
		// The parts of the form are both partial and public, as the Visual Basic part says.
		Assert.Contains("public partial class Form1\r\n", File.ReadAllText(Path.Combine(target, "Form1.cs")));
		Assert.Contains("public partial class Form1 : System.Windows.Forms.Form", File.ReadAllText(Path.Combine(target, "Form1.Designer.cs")));
		// The constructor parameter comes out as Name rather than the name used in the Visual
		// Basic source.
		Assert.Contains("public Customer(string Name)", File.ReadAllText(Path.Combine(target, "Customer.cs")));
		// RootNamespace is static and reads empty once the conversion has finished.
		Assert.Equal("", ProjectSettings.RootNamespace);
	}

	[Fact]
	public void PageDirectivesAndProjectTypeTakeCSharp()
	{
		// Only the Page directive changes: the language becomes C# and the CodeFile extension
		// becomes .cs. The quoted .vb in the page body is left as it is.
		string page = _g3777.ConvertPageDirectives("<%@ Page Language=\"VB\" CodeFile=\"Default.aspx.vb\" Inherits=\"_Default\" %>\r\n<p>\"x.vb\"</p>");
		Assert.Equal("<%@ Page Language=\"C#\" CodeFile=\"Default.aspx.cs\" Inherits=\"_Default\" %>\r\n<p>\"x.vb\"</p>", page);

		string line = "<ProjectTypeGuids>{349c5851-65df-11da-9384-00065b846f21};{F184B08F-C81C-45F6-A57F-5ABD9991F28F}</ProjectTypeGuids>";
		// _g3782 replaces the second GUID in the list and keeps the first.
		_g3777._g3782(ref line);
		Assert.Equal("<ProjectTypeGuids>{349c5851-65df-11da-9384-00065b846f21};{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}</ProjectTypeGuids>", line);
	}

	[Fact]
	public void DestinationMustNotBeTheProjectFolder()
	{
		// _g3002 returns false when the destination is the project folder itself, even with a
		// trailing separator, and true for a subfolder of it.
		Assert.False(_g2973.Current._g3002(folder + Path.DirectorySeparatorChar, new List<string>(), folder, new List<string>()));
		Assert.True(_g2973.Current._g3002(Path.Combine(folder, "out"), new List<string>(), folder, new List<string>()));
	}
}
