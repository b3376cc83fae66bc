/// <summary>
/// Collection shapes: list, dictionary or array.
/// </summary>
internal enum CollectionKind
{
    ListType,
    DictionaryType,
    ArrayType
}
