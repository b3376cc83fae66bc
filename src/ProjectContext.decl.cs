using System.Collections.Generic;

/// <summary>The project whose files are being converted.</summary>
internal sealed partial class ProjectContext
{
	/// <summary>The project of the conversion that runs.</summary>
	public static readonly ProjectContext Instance = new ProjectContext();

	/// <summary>True while a whole project (not a snippet, file or folder) is converted.</summary>
	public bool IsProjectConversion;

	/// <summary>The namespaces the Visual Basic project imports for all its files.</summary>
	public readonly List<string> ProjectImports = NamespaceImportTracker.FormerlyVBImports;

	/// <summary>Converted code uses dynamic, so the C# project needs the Microsoft.CSharp reference.</summary>
	public void SetRequiresCSharpReference(bool value)
	{
		Project.Instance.SetMustAddCSharpReference(value);
	}
}
