/// <summary>
/// A member the declaration scan registered for a type: its header line with the facts the scan
/// knew when it read it.
/// </summary>
internal sealed class MemberDetail
{
    public MemberDetail(string name, string containerName, string access, string line, bool isConstructor, bool isModuleMember, bool isDeclare, bool isPartialMethod, bool isShorthandProperty, bool isExtension)
    {
        Name = name;
        ContainerName = containerName;
        Access = access;
        Line = line;
        IsConstructor = isConstructor;
        IsModuleMember = isModuleMember;
        IsDeclare = isDeclare;
        IsPartialMethod = isPartialMethod;
        IsShorthandProperty = isShorthandProperty;
        IsExtension = isExtension;
        // Module members are shared whether or not the header says so.
        IsShared = isModuleMember || VbText.FindKeyword(line, Keywords.Shared, 0, false, false) > -1;
    }

    public string Name { get; private set; }
    /// <summary>The short name of the type the member belongs to.</summary>
    public string ContainerName { get; private set; }
    public string Access { get; private set; }
    /// <summary>The header line (or field declarator) as the scan read it.</summary>
    public string Line { get; private set; }
    public bool IsConstructor { get; private set; }
    public bool IsModuleMember { get; private set; }
    public bool IsDeclare { get; private set; }
    public bool IsPartialMethod { get; private set; }
    public bool IsShorthandProperty { get; private set; }
    public bool IsExtension { get; private set; }
    public bool IsShared { get; private set; }

    /// <summary>A copy registered for another container, e.g. for a type that inherits the member.</summary>
    public MemberDetail CopyFor(string containerName)
    {
        return new MemberDetail(Name, containerName, Access, Line, IsConstructor, IsModuleMember, IsDeclare, IsPartialMethod, IsShorthandProperty, IsExtension);
    }
}
