/// <summary>The state of the conversion run that the declaration scan sets.</summary>
internal static partial class ConversionState
{
    /// <summary>Set while a declaration scan pass runs.</summary>
    public static bool IsAcquiringDetails;

    /// <summary>The code line being worked on, without its comment.</summary>
    public static string CurrentLine = "";
}
