/// <summary>
/// Four bracket shapes plus None, which is last with value 4.
/// </summary>
internal enum BracketType : int
{
    Round,
    Square,
    Curly,
    Angle,
    None
}
