/// <summary>
/// Keeps a class's name, base types, modifiers and namespace; Copy returns a shallow member-wise
/// clone.
/// </summary>
internal sealed class ClassRecord
{
    private readonly string name;
    private readonly string baseTypes;
    private readonly string modifiers;
    private readonly string namespaceName;

    public ClassRecord Copy
    {
        get
        {
            return (ClassRecord)MemberwiseClone();
        }
    }
}
