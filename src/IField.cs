/// <summary>
/// A named field together with the line index where it appears.
/// </summary>
internal interface IField
{
    int LineIndex { get; }
    string Name { get; }
}
