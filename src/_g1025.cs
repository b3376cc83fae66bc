using System.IO;

/// <summary>Folder tests of the project conversion.</summary>
internal static class _g1025
{
	/// <summary>True when the folder holds an ASP.NET web site: a web.config file or an App_Code folder.</summary>
	public static bool _g1028(string folder)
	{
		return File.Exists(Path.Combine(folder, "web.config")) || Directory.Exists(Path.Combine(folder, "App_Code"));
	}
}
