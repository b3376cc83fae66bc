/// <summary>
/// Declares two three-member enums; each one's first member is value 0.
/// </summary>
internal enum CollectionKind : int
{
    ListType,
    DictionaryType,
    ArrayType
}
internal enum CodeOrigin : int
{
    UserCode,
    CustomAssemblyCode,
    SystemAssemblyCode
}
