using System.Text;

/// <summary>
/// The conversion comments of the file and project conversions and their running totals: the
/// C# code lines written, and the WARNING and TODO comments among them. A project conversion
/// reads the totals before and after its run to know what it wrote.
/// </summary>
internal static partial class _g1980
{
	private static int codeLines;
	private static int warningComments;
	private static int toDoComments;

	/// <summary>The totals so far: C# code lines written, WARNING comments and TODO comments among them.</summary>
	public static void _g1990(out int writtenCodeLines, out int warnings, out int toDos)
	{
		writtenCodeLines = codeLines;
		warnings = warningComments;
		toDos = toDoComments;
	}

	/// <summary>Adds the lines of a written C# file to the totals (blank lines are not counted).</summary>
	public static void CountWrittenCode(string code)
	{
		foreach (string line in StringFunctions.SplitLines(code))
		{
			string trimmed = line.Trim();
			if (trimmed.Length == 0)
				continue;
			codeLines++;
			if (trimmed.StartsWith(App._g8 + " WARNING:"))
				warningComments++;
			else if (trimmed.StartsWith(App._g8 + " TODO:"))
				toDoComments++;
		}
	}
}
