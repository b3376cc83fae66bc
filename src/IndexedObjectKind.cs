/// <summary>
/// Kinds of indexable object; None is last, value 3, so it is not the default.
/// </summary>
internal enum IndexedObjectKind : int
{
    ArrayObjectType,
    ListOrDictionaryObjectType,
    NonGenericTypeWithIndexer,
    None
}
