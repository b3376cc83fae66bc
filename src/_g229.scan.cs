/// <summary>Bracket matching of the numbered family, over the readable Brackets.</summary>
internal static partial class _g229
{
    /// <summary>The position of the '&gt;' closing the '&lt;' at start, or -1.</summary>
    public static int _g233(string text, int start)
    {
        return Brackets.FindClosing(text, start, BracketType.Angle);
    }
}
