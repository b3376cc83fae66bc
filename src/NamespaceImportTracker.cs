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
	/// Whether the project-level imports are written into each converted file ("include
	/// project-level imports", on unless the user turns it off).
	/// </summary>
	public static bool AddFormerProjectImports = true;
}
