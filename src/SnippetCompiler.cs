using System.Collections.Generic;

/// <summary>
/// The namespaces a converted snippet is taken to import (the "Assumed Imported Namespaces for
/// Snippets" options); Settings.AddSnippetNamespaces fills them from the stored options.
/// </summary>
internal static class SnippetCompiler
{
	public static readonly List<string> Namespaces = new List<string>();

	/// <summary>Adds a namespace once; a repeated name is ignored.</summary>
	public static void AddNamespace(string name)
	{
		if (!Namespaces.Contains(name))
			Namespaces.Add(name);
	}
}
