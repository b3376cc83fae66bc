/// <summary>
/// A trace of the conversion passes for finding conversion faults: each line a pass reads and the
/// time each pass took, written to System.Diagnostics.Trace while TraceEnabled is set.
/// </summary>
internal static partial class ConversionLog
{
    public static bool TraceEnabled;

    public static void Trace(string line, string pass, string fileName, bool isFragment)
    {
        if (TraceEnabled)
            System.Diagnostics.Trace.WriteLine(pass + (isFragment ? " (fragment) " : " ") + fileName + ": " + line);
    }

    public static void Timing(string fileName, int milliseconds, string pass)
    {
        if (TraceEnabled)
            System.Diagnostics.Trace.WriteLine(pass + " " + fileName + ": " + milliseconds + " ms");
    }
}
