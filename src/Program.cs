/// <summary>
/// Carries a parsed element's name, position, flag, index range and tokens, all set once in the
/// constructor.
/// </summary>
internal sealed class ParsedElement : ParsedNode
{
    public string Name { get; private set; }
    public int Position { get; private set; }
    public readonly bool Flag;
    public readonly int StartIndex;
    public readonly int EndIndex;
    public readonly System.Collections.Generic.List<ParsedToken> Tokens;

    /// <summary>
    /// Arguments are stored unchecked; Tokens shares the caller's list rather than a copy, so later
    /// changes to that list show here.
    /// </summary>
    public ParsedElement(string name, int position, System.Collections.Generic.List<ParsedToken> tokens, bool flag, int startIndex, int endIndex)
    {
        Name = name;
        Position = position;
        Flag = flag;
        StartIndex = startIndex;
        EndIndex = endIndex;
        Tokens = tokens;
    }
}
