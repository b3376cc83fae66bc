using System.Text;

/// <summary>
/// Global state shared by every part of the converter. The program converts Visual Basic to C#
/// and is the Free Edition: the converted output is cut off after a fixed number of lines.
/// Several versions of the code reach the same state under different names; each real thing is
/// one field here and the other names are properties over it.
/// </summary>
internal static partial class App
{
	public const string ProductName = "VB to C# Converter";
	public const string CompanyName = "Converter Software";

	/// <summary>The Free Edition stops the converted output after this many code lines.</summary>
	public const int FreeEditionLineLimit = 100;

	#region Cancel flag

	private static volatile bool cancelled;

	/// <summary>Set by the Cancel command; every conversion stage checks it and returns early.</summary>
	public static bool Cancelled { get { return cancelled; } set { cancelled = value; } }
	public static bool _g21 { get { return cancelled; } set { cancelled = value; } }
	public static bool _g53 { get { return cancelled; } set { cancelled = value; } }
	public static bool _g84 { get { return cancelled; } set { cancelled = value; } }
	public static bool CancelRequested => cancelled;
	public static bool Cancel => cancelled;
	public static bool IsCancelled => cancelled;
	public static bool Aborted => cancelled;
	public static bool ProgramCanceled => cancelled;

	#endregion

	#region Languages

	/// <summary>The language of the input: always Visual Basic.</summary>
	public static readonly CodeLanguage _g42 = CodeLanguage.VBCode;
	/// <summary>The language of the output: always C#.</summary>
	public static readonly CodeLanguage _g43 = CodeLanguage.CSharpCode;
	public static CodeLanguage InputLanguage => _g42;
	public static CodeLanguage OutputLanguage => _g43;
	public static bool SourceIsVB => _g42 == CodeLanguage.VBCode;

	#endregion

	#region Comment markers

	/// <summary>The comment marker of the source (Visual Basic) code.</summary>
	public const string _g7 = "'";
	/// <summary>The comment marker of the converted (C#) code.</summary>
	public const string _g8 = "//";
	/// <summary>The comment marker of the code being worked on: the source marker during the
	/// pre-pass, the converted one after it.</summary>
	public static string Copyright_LorriVik_g1 = _g7;
	/// <summary>The comment marker written into the converted (C#) code.</summary>
	public static string _g16 => _g8;
	/// <summary>The comment marker of the code being worked on (see Copyright_LorriVik_g1).</summary>
	public static string _g17 => Copyright_LorriVik_g1;

	#endregion

	#region Conversion in progress

	/// <summary>Set while a snippet or project conversion runs.</summary>
	public static bool _g79;
	/// <summary>Set while the program closes; no new conversion starts then.</summary>
	public static bool IsExiting;

	#endregion

	#region Free Edition line limit

	/// <summary>The Free Edition always limits the output.</summary>
	public static bool HasLineLimit => true;

	/// <summary>
	/// True once lineCount passes the Free Edition limit; the note saying so is then appended to
	/// the output, which the caller stops writing.
	/// </summary>
	public static bool LineLimitReached(int lineCount, StringBuilder output)
	{
		if (lineCount <= FreeEditionLineLimit)
			return false;
		output.Append("\r\n" + _g8 + " The Free Edition converts only the first " + FreeEditionLineLimit + " lines of code.");
		return true;
	}

	#endregion

	#region Fatal errors

	/// <summary>Set with strFatalErrorMessage when an error leaves the program unable to go on.</summary>
	public static bool bFatalError;
	public static string strFatalErrorMessage = "";

	public static void ExitProgram()
	{
		IsExiting = true;
		System.Windows.Forms.Application.Exit();
	}

	#endregion
}
