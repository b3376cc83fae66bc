/*
 * Returns built text after passing it through TextHelper.Normalize, hidden from the debugger.
 */
using System.Diagnostics;

public static partial class GeneratedText
{
    [DebuggerHidden]
    public static string GetFirstText()
    {
        return TextHelper.Normalize(BuildFirstText());
    }

    [DebuggerHidden]
    public static string GetSecondText()
    {
        return TextHelper.Normalize(BuildSecondText());
    }
}
