using System;

/// <summary>
/// Whether the project being converted is an ASP.NET web project (it has a web.config, an
/// App_Code folder or .aspx pages); its pages' code-behind files then convert as web code.
/// </summary>
internal static class _g1914
{
	private static bool isWebProject;

	/// <summary>Marks the project being converted as a web project.</summary>
	public static void _g1923()
	{
		isWebProject = true;
	}

	/// <summary>True for the code file of a page, control, master page or application file of a web project.</summary>
	public static bool _g1915(string fileName)
	{
		if (!isWebProject)
			return false;
		foreach (string pageExtension in _g3777.WebPageExtensions)
			if (fileName.IndexOf(pageExtension + ".", StringComparison.OrdinalIgnoreCase) > -1)
				return true;
		return false;
	}

	/// <summary>Forgets the mark when the project conversion ends.</summary>
	public static void Reset()
	{
		isWebProject = false;
	}
}
