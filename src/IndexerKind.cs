/// <summary>
/// How a type supports indexing, with None for no indexer.
/// </summary>
internal enum IndexerKind
{
    ArrayTypeTraits,
    GenericTypeWithIndexer,
    NonGenericTypeWithIndexer,
    None
}
