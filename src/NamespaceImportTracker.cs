using System.Collections.Generic;

/// <summary>
/// The namespaces the Visual Basic project imported for every file (its project-level Imports).
/// The project conversion fills the list; the cleanup pass writes them into each file.
/// </summary>
internal static partial class NamespaceImportTracker
{
	public static readonly List<string> FormerlyVBImports = new List<string>();
}

/// <summary>The namespaces a Visual Basic web site imported in its web.config file, filled by the project conversion.</summary>
internal static partial class ImportsFormerlyInVBWebConfigFile
{
	public static readonly List<string> Imports = new List<string>();
}

/// <summary>Options of the project being converted.</summary>
internal partial class ProjectOptions
{
	/// <summary>
	/// Whether the project-level imports are written into each converted file: the project
	/// conversion option says so (its other choices write them into the C# project file as Using
	/// items, or drop them).
	/// </summary>
	public static bool AddFormerProjectImports => Options.Copyright_LorriVik_g3986._g4007 == ProjectImportsConversionKind.CodeFileUsingStatements;
}
