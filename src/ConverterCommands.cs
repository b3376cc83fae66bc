using System.Collections.Generic;
using System.Text;

/// <summary>
/// The converter's own record of a conversion: how long each pass took for each source, and,
/// while tracing is on, every line each pass read.
/// </summary>
internal static partial class ConverterCommands
{
	/// <summary>While set, every line a pass reads is written to TraceLog.</summary>
	public static bool TraceEnabled;

	/// <summary>"pass name, source name: line" for each line read while TraceEnabled was set.</summary>
	public static readonly StringBuilder TraceLog = new StringBuilder();

	/// <summary>Milliseconds the pass with the given code ("CP" for the cleanup pass) last took, by "code:source".</summary>
	public static readonly Dictionary<string, int> PassTimes = new Dictionary<string, int>();

	/// <summary>Records a line read by a pass in the trace log while tracing is on.</summary>
	public static void CheckCommandComments(string line, string passName, string sourceName, bool isFragment)
	{
		if (!TraceEnabled)
			return;
		TraceLog.Append(passName + (isFragment ? " (fragment)" : "") + ", " + sourceName + ": " + line + StringAndCharUtilities.LineBreak);
	}

	/// <summary>Records how long a pass took over one source.</summary>
	public static void RecordPassTime(string sourceName, int milliseconds, string passCode)
	{
		PassTimes[passCode + ":" + sourceName] = milliseconds;
		if (TraceEnabled)
			TraceLog.Append(passCode + ", " + sourceName + ": " + milliseconds + " ms" + StringAndCharUtilities.LineBreak);
	}
}
