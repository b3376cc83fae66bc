/// <summary>
/// Helper kinds, with None as value 0 and eight named kinds after it.
/// </summary>
internal enum HelperKind : int
{
    None,
    Collection,
    MyComputer,
    ThreadSafeObjectProvider,
    ConversionHelper,
    NumericHelper,
    DateHelper,
    VBStrings,
    VBCasting
}
