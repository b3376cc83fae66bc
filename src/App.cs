using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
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
	/// <summary>The title and text of the start-up notice (StartupNoticeForm): this program holds
	/// no such notice, so both are empty.</summary>
	public const string StartupTitle = "";
	public const string StartupText = "";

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
	public static bool appAborted => cancelled;
	public static bool ConversionCancelled => cancelled;

	#endregion

	#region Languages

	/// <summary>The language of the input: always Visual Basic.</summary>
	public static readonly CodeLanguage _g42 = CodeLanguage.VBCode;
	/// <summary>The language of the output: always C#.</summary>
	public static readonly CodeLanguage _g43 = CodeLanguage.CSharpCode;
	public static CodeLanguage InputLanguage => _g42;
	public static CodeLanguage OutputLanguage => _g43;
	public static bool SourceIsVB => _g42 == CodeLanguage.VBCode;
	/// <summary>The name of the output language, e.g. in the suffix of converted linked folders.</summary>
	public static string TargetLanguageName => "C#";
	public static bool SourceIsVb => SourceIsVB;
	/// <summary>The keyword tables' names: language A is C#; B to D are languages of other converters.</summary>
	public static bool SourceIsLanguageA => _g42 == CodeLanguage.CSharpCode;
	public static bool SourceIsLanguageB => false;
	public static bool SourceIsLanguageC => false;
	public static bool TargetIsVb => _g43 == CodeLanguage.VBCode;
	public static bool TargetIsLanguageA => _g43 == CodeLanguage.CSharpCode;
	public static bool TargetIsLanguageB => false;
	public static bool TargetIsLanguageC => false;
	public static bool TargetIsLanguageD => false;
	public static CodeLanguage TargetLanguage => _g43;
	/// <summary>The name of the output language in messages.</summary>
	public const string CS = "C#";
	/// <summary>The name of the input language in messages.</summary>
	public const string _g75 = "Visual Basic";
	/// <summary>The C++ scope operators "::" and "-&gt;" count as member access only in C++ code.</summary>
	public static bool CheckScopeOperators => _g43 == CodeLanguage.CPlusCode;

	#endregion

	#region Comment markers

	/// <summary>The comment marker of the source (Visual Basic) code.</summary>
	public const string _g7 = "'";
	/// <summary>The comment marker of the converted (C#) code.</summary>
	public const string _g8 = "//";
	/// <summary>The comment marker of the code being worked on: the source marker during the
	/// pre-pass, the converted one after it.</summary>
	public static string Copyright_LorriVik_g1 = _g7;
	public static string SourceCommentMarker => _g7;
	public static string TargetCommentMarker => _g8;
	public static string CommentMarker => Copyright_LorriVik_g1;
	/// <summary>The comment marker written into the converted (C#) code.</summary>
	public static string _g16 => _g8;
	/// <summary>The comment marker of the code being worked on (see Copyright_LorriVik_g1).</summary>
	public static string _g17 => Copyright_LorriVik_g1;
	/// <summary>The comment marker of the converted code, which comments written into it start with.</summary>
	public static string SingleLineComment => _g8;
	public static string CommentPrefix => _g8;

	#endregion

	#region Conversion in progress

	/// <summary>Set while a snippet or project conversion runs.</summary>
	public static bool _g79;
	public static bool IsConverting { get { return _g79; } set { _g79 = value; } }
	/// <summary>Set when the converted code is to be compiled with the helper classes it calls; this
	/// program does not compile the converted code.</summary>
	public const bool _g4 = false;
	/// <summary>Set while the program closes; no new conversion starts then.</summary>
	public static bool IsExiting;
	/// <summary>Set while a snippet (not a file or project) is converted.</summary>
	public static bool IsSnippetMode;
	public static bool IsSnippet { get { return IsSnippetMode; } set { IsSnippetMode = value; } }
	/// <summary>Set when a conversion ran out of time; each conversion starts with it cleared.</summary>
	public static bool TimedOut;
	/// <summary>Set while a file, folder or project conversion runs; the main window takes no other command then.</summary>
	public static bool IsBusy;
	/// <summary>Set when the program runs without its window (from the console or a test): a file or
	/// project conversion then runs on the calling thread and its messages go to the console.</summary>
	public static bool IsSilent;
	/// <summary>Set while the program loads, before there is a current file: ConversionSettings then
	/// takes the stored C# options (Options.CS). Nothing here sets it.</summary>
	public static bool isLoading;
	/// <summary>The main window, which shows the progress of file, folder and project conversions.</summary>
	public static frmMain MainForm => MainModule.frmMain;

	#endregion

	#region File names

	/// <summary>The extension of Visual Basic code files; converted files take Copyright_LorriVik_g126.</summary>
	public const string _g125 = ".vb";
	/// <summary>The extension of C# code files.</summary>
	public const string Copyright_LorriVik_g126 = ".cs";
	/// <summary>The extension of Visual Basic project files.</summary>
	public const string _g127 = ".vbproj";
	/// <summary>The extension of C# project files.</summary>
	public const string CSharpProjectExtension = ".csproj";
	/// <summary>The code line being converted, without its comment (as the main pass last set it).</summary>
	public static string CurrentLine { get { return ConversionState.CurrentLine; } set { ConversionState.CurrentLine = value; } }
	/// <summary>The source line being converted, as it stood before the main pass changed it.</summary>
	public static string CurrentRawLine = "";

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

	#region Conversion modes

	/// <summary>Set during the type-inference pre-pass, which records the types the code names.</summary>
	public static bool InferTypes;
	/// <summary>Set when attribute arguments are kept as written, not converted.</summary>
	public static bool KeepAttributes;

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

	#region Build dates, the vendor's site and help

	/// <summary>The vendor's web site. The CONVERTER_SITE environment variable (or a start-up
	/// assignment before the first update check) points it at another address, e.g. the stand-in
	/// in stubs/; LatestReleases reads it once.</summary>
	public static string SiteAddress = Environment.GetEnvironmentVariable("CONVERTER_SITE") ?? "https://www.converter-vendor.example";

	/// <summary>The day this build was made: the date of the program file.</summary>
	public static DateTime BuildDay => File.GetLastWriteTime(typeof(App).Assembly.Location).Date;

	/// <summary>This build's date, in the form LatestBuildDate has.</summary>
	public static string BuildDate => BuildDay.ToLongDateString();

	/// <summary>The date of the latest build on the vendor's site, "" when the site can't be read.</summary>
	public static string LatestBuildDate => LatestReleases.LatestBuildDate;

	/// <summary>True when the vendor's site names a build made after this one.</summary>
	public static bool NewerBuildAvailable => DateTime.TryParse(LatestBuildDate, out DateTime latest) && latest.Date > BuildDay;

	/// <summary>Opens a topic (an anchor of the help page) through the one link opener.</summary>
	public static void ShowHelp(string topic) => SiteLinks.Open(SiteLinks.HelpPageUrl + "#" + topic);

	#endregion

	#region Snippet colours

	/// <summary>The colours of keywords, types, comments, preprocessor lines and string literals in
	/// the code panes, as stored by the Snippet Syntax Coloring options.</summary>
	public static Dictionary<SnippetColorItem, Color> SnippetColors
	{
		get
		{
			Dictionary<SnippetColorItem, Color> colors = new Dictionary<SnippetColorItem, Color>();
			foreach (SnippetColorItem item in Enum.GetValues(typeof(SnippetColorItem)))
				colors[item] = _g2669._g2703(item);
			return colors;
		}
	}
	public static Dictionary<SnippetColorItem, Color> SourceColors => SnippetColors;
	public static Dictionary<SnippetColorItem, Color> ConvertedColors => SnippetColors;

	/// <summary>Keeps "@" before converted identifiers that are no C# keyword (off: they are removed).</summary>
	public static bool KeepAtPrefixes;

	#endregion
}
