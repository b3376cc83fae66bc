/// <summary>
/// Bracket kinds, with None for no bracket at all.
/// </summary>
internal enum BracketType
{
    Round,
    Square,
    Curly,
    Angle,
    None
}
