/// <summary>Bracket matching of the numbered family, over the readable Brackets.</summary>
internal static partial class _g229
{
    /// <summary>The position of the '&gt;' closing the '&lt;' at start, or -1.</summary>
    public static int _g233(string text, int start)
    {
        return Brackets.FindClosing(text, start, BracketType.Angle);
    }

    /// <summary>The position of the bracket closing the one at start, or -1.</summary>
    public static int _g234(string text, int start, BracketType kind)
    {
        return Brackets.FindClosing(text, start, kind);
    }

    /// <summary>The text between the bracket at start and the one closing it; "" when it is not closed.</summary>
    public static string Copyright_LorriVik_g230(string text, int start, BracketType kind)
    {
        int close = Brackets.FindClosing(text, start, kind);
        return close == -1 ? "" : text.Substring(start + 1, close - start - 1);
    }
}
