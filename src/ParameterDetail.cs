/// <summary>
/// One parameter of a declaration header: "Optional ByRef x As Integer = 0" gives name x, type
/// Integer, ByRef, optional with default 0.
/// </summary>
internal sealed class ParameterDetail
{
    public ParameterDetail(string name, string typeName, bool isByRef, bool isOptional, bool isParamArray, string defaultValue)
    {
        Name = name;
        TypeName = typeName;
        IsByRef = isByRef;
        IsOptional = isOptional;
        IsParamArray = isParamArray;
        DefaultValue = defaultValue;
    }

    public string Name { get; private set; }
    public string TypeName { get; private set; }
    public bool IsByRef { get; private set; }
    public bool IsOptional { get; private set; }
    public bool IsParamArray { get; private set; }
    public string DefaultValue { get; private set; }
}
