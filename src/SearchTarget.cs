/// <summary>
/// Whether a search looks at original code or converted code.
/// </summary>
internal enum SearchTarget
{
    OriginalCode,
    ConvertedCode
}
