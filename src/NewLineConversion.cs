/// <summary>
/// The two ways a CR-LF line break can be converted.
/// </summary>
internal enum NewLineConversion
{
    CrLfToBackslashRBackslashN,
    CrLfToNewLine
}
