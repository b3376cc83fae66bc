/// <summary>
/// Two-way choice between OriginalCode, the zero default, and ConvertedCode.
/// </summary>
internal enum CodeSide : int
{
    OriginalCode,
    ConvertedCode
}
