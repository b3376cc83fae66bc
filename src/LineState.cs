/// <summary>
/// What the conversion passes note about the line being read; cleared before each line.
/// </summary>
internal static partial class LineState
{
    /// <summary>The comment Names.ExtractComment took off the line.</summary>
    public static string Comment = "";

    public static void Reset()
    {
        Comment = "";
    }
}
