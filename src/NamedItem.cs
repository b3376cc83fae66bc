/// <summary>
/// Immutable record holding a private name plus a public kind and flag, all set once at
/// construction.
/// </summary>
public sealed class NamedItem
{
    private readonly string _name;
    public readonly _g2209 Kind;
    public readonly bool Flag;
    public NamedItem(string name, _g2209 kind, bool flag)
    {
        _name = name;
        Kind = kind;
        Flag = flag;
    }
}
