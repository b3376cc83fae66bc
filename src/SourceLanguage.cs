/// <summary>
/// Languages that code can be converted from.
/// </summary>
internal enum SourceLanguage
{
    VBCode,
    CPlusCode,
    JavaCode,
    CSharpCode
}
