/// <summary>
/// Six snippet item categories; KeywordItems is the zero default.
/// </summary>
public enum SnippetColorItem : int
{
    KeywordItems,
    TypeItems,
    CommentItems,
    PreprocessorTermItems,
    StringLiteralItems,
    IncludeFilesOrModuleNames
}
