/// <summary>
/// Holds a single public marker string constant.
/// </summary>
internal static class LoopMarkers
{
    public const string WithinLoop = "WithinLoop";
}
