/// <summary>
/// Contract exposing a read-only numeric position together with its text.
/// </summary>
internal interface IPositionedText
{
    int Position { get; }
    string Text { get; }
}
