/// <summary>
/// Two multiline string output styles; VerbatimString is the zero default.
/// </summary>
public enum MultilineStringStyle : int
{
    VerbatimString,
    RawStringLiteral
}
