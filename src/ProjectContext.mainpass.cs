using System.Collections.Generic;
using System.Text;

/// <summary>What the main pass records about the project: its root namespace, imports, forms and startup method.</summary>
internal sealed partial class ProjectContext
{
	/// <summary>The root namespace of the project ("" for a snippet or a file without a project).</summary>
	public string RootNamespace { get { return ProjectSettings.RootNamespace; } set { ProjectSettings.RootNamespace = value; } }

	/// <summary>The namespaces the files of the project import, with the files that import them.</summary>
	public readonly Dictionary<string, List<string>> Imports = new Dictionary<string, List<string>>();

	/// <summary>The forms of the project (types designed in a designer file).</summary>
	public readonly List<string> Forms = new List<string>();

	/// <summary>The startup object of the project is a Main method to be found in the code.</summary>
	public bool TracksMainMethod;

	/// <summary>A shared Main method was found.</summary>
	public bool HasMainMethod { get; private set; }

	/// <summary>Records that the file imports the namespace (a static import for a type or module).</summary>
	public void AddImport(string importedNamespace, string fileName, bool isStatic)
	{
		string key = (isStatic ? "static " : "") + importedNamespace;
		List<string> files;
		if (!Imports.TryGetValue(key, out files))
		{
			files = new List<string>();
			Imports.Add(key, files);
		}
		if (!files.Contains(fileName))
			files.Add(fileName);
	}

	public void RegisterForm(string className)
	{
		if (!Forms.Contains(className))
			Forms.Add(className);
	}

	public void RegisterMainMethod()
	{
		HasMainMethod = true;
	}

	/// <summary>
	/// The startup code of a form project without a Main method: the Main method that runs the
	/// startup form, written into the form's class.
	/// </summary>
	public void AppendStartupCode(StringBuilder output, string indent)
	{
		if (HasMainMethod || Forms.Count == 0 || !Forms.Contains(TypeContext.Instance.GetCurrentTypeName()) || Forms[0] != TypeContext.Instance.GetCurrentTypeName())
			return;
		output.Append("\r\n\r\n" + indent + Format.Indent + "[System.STAThread]");
		output.Append("\r\n" + indent + Format.Indent + "public static void Main()");
		output.Append("\r\n" + indent + Format.Indent + "{");
		output.Append("\r\n" + indent + Format.Indent + Format.Indent + "System.Windows.Forms.Application.EnableVisualStyles();");
		output.Append("\r\n" + indent + Format.Indent + Format.Indent + "System.Windows.Forms.Application.Run(new " + Forms[0] + "());");
		output.Append("\r\n" + indent + Format.Indent + "}");
		HasMainMethod = true;
	}
}
