/// <summary>Adds the names of declared, inherited and implemented types to NameIndex.</summary>
internal static partial class DeclaredTypeNames
{
    public static void Add(string name)
    {
        NameIndex.Add(name);
    }
}
