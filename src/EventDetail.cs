/// <summary>
/// An event declared in the code: its name, the short name of the type that declares it
/// (ContainerName), that type's full name (TypeName) and its delegate type, with any "(Of ...)"
/// arguments kept apart in DelegateTypeSuffix.
/// </summary>
internal sealed class EventDetail
{
    public EventDetail(string name, string containerName, string typeName, string delegateType, string delegateTypeSuffix, bool isCustom, bool isPrivate, bool isProtected, bool isExplicit)
    {
        Name = name;
        ContainerName = containerName;
        TypeName = typeName;
        DelegateType = delegateType;
        DelegateTypeSuffix = delegateTypeSuffix;
        IsCustom = isCustom;
        IsPrivate = isPrivate;
        IsProtected = isProtected;
        IsExplicit = isExplicit;
    }

    public string Name { get; private set; }
    public string ContainerName { get; private set; }
    public string TypeName { get; private set; }
    public string DelegateType { get; private set; }
    public string DelegateTypeSuffix { get; private set; }
    /// <summary>Declared with "Custom Event" and its own AddHandler/RemoveHandler/RaiseEvent.</summary>
    public bool IsCustom { get; private set; }
    public bool IsPrivate { get; private set; }
    public bool IsProtected { get; private set; }
    /// <summary>Declared in the code being converted (not taken over from a base type).</summary>
    public bool IsExplicit { get; private set; }
}
