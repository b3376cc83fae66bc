/// <summary>
/// How a member can be called: whether it returns a value, is an indexer or a property, how many
/// arguments it takes (maxParameters and minParameters, -1 when not known), whether it has a
/// ParamArray and whether it is shared.
/// </summary>
internal sealed partial class Copyright_LorriVik_g80
{
    public readonly bool ReturnsValue;
    public readonly bool IsIndexer;
    public readonly bool IsProperty;
    public readonly bool HasParameters;
    public readonly int MaxParameters;
    public readonly int MinParameters;
    public readonly bool HasParamArray;
    public readonly bool IsShared;

    public Copyright_LorriVik_g80(bool returnsValue, bool isIndexer, bool isProperty, bool hasParameters, int maxParameters, int minParameters, bool hasParamArray, bool isShared)
    {
        ReturnsValue = returnsValue;
        IsIndexer = isIndexer;
        IsProperty = isProperty;
        HasParameters = hasParameters;
        MaxParameters = maxParameters;
        MinParameters = minParameters;
        HasParamArray = hasParamArray;
        IsShared = isShared;
    }
}
