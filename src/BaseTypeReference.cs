/// <summary>
/// A base class or implemented interface as written in the code: its short name, its name as
/// written, the name with its type-parameter count ("List`1") and its "(Of ...)" arguments.
/// </summary>
internal sealed class BaseTypeReference
{
    public BaseTypeReference(string shortName, string name, string arityName, string typeArguments)
    {
        ShortName = shortName;
        Name = name;
        ArityName = arityName;
        TypeArguments = typeArguments;
    }

    public string ShortName { get; private set; }
    public string Name { get; private set; }
    public string ArityName { get; private set; }
    public string TypeArguments { get; private set; }
}
