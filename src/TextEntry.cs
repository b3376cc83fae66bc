/// <summary>
/// Immutable record of four strings that also computes a code for the fourth string, but only when
/// that string is long.
/// </summary>
internal sealed class TextEntry
{
    public readonly string First;
    public readonly string Second;
    public readonly string Third;
    public readonly string Fourth;
    public readonly int FourthCode;
    public TextEntry(string first, string second, string third, string fourth)
    {
        First = first;
        Second = second;
        Third = third;
        Fourth = fourth;
        // A fourth string at or below this length leaves FourthCode at its default of zero, and a
        // null fourth throws here.
        if (fourth.Length > Module1.gr)
        {
            FourthCode = _g2084._g2093(fourth);
        }
    }
}
