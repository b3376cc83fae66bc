using System.Collections.Generic;
using System.Linq;
using System.Text;

/// <summary>
/// The names the snippet runner and the project conversion use for the helper-class manager's
/// members, and the one tracker the conversion stages register the helper classes they call
/// into (Require, HelperClassUsage.Register, HelperClassManager.MarkNeeded).
/// </summary>
internal static partial class HelperClassManager
{
	/// <summary>
	/// Set while a file or folder job converts its files: the helper classes the files need are
	/// gathered over all of them (and written as files beside them) instead of appended to each.
	/// </summary>
	public static bool GatherForFiles;

	/// <summary>A conversion starts: no helper class is needed yet (unless gathered for files).</summary>
	public static void _g4193()
	{
		if (!GatherForFiles)
			ClearAll();
	}

	/// <summary>Appends the helper classes the converted code needs to it (unless gathered for files).</summary>
	public static void _g4194(ref string text)
	{
		if (!GatherForFiles)
			AppendHelperClasses(ref text);
	}

	/// <summary>The file names of the helper classes needed.</summary>
	public static List<string> NeededFileNames => helperClasses.Values.Where(helper => helper.IsNeeded).Select(helper => helper.FileName).ToList();
}

/// <summary>
/// The classes of the converted code to compile with it (the helper classes it calls). This
/// program does not compile the converted code (App._g4 stays false), so nothing is added.
/// </summary>
internal static class _g2712
{
	/// <summary>The names of the classes added.</summary>
	public static readonly System.Collections.Generic.List<string> ClassNames = new System.Collections.Generic.List<string>();

	/// <summary>Adds the class to the classes compiled with the converted code.</summary>
	public static void _g2719(string className)
	{
		if (!ClassNames.Contains(className))
			ClassNames.Add(className);
	}
}

/// <summary>The Visual Basic application base classes.</summary>
internal static class _g4780
{
	/// <summary>The class My.Application derives from for the project's application base.</summary>
	public static string _g4789(ProjectBaseKind applicationBase)
	{
		switch (applicationBase)
		{
			case ProjectBaseKind.WindowsFormBase:
				return "Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase";
			case ProjectBaseKind.ConsoleBase:
				return "Microsoft.VisualBasic.ApplicationServices.ConsoleApplicationBase";
			default:
				return "Microsoft.VisualBasic.ApplicationServices.ApplicationBase";
		}
	}
}
