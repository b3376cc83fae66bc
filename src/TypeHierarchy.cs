using System;

/// <summary>
/// Follows base types: those the declaration scan recorded for types of the code, then those of
/// framework types loaded in the program.
/// </summary>
internal static partial class TypeHierarchy
{
    /// <summary>
    /// Whether typeName (with arity type parameters) is ancestorName or derives from it. The
    /// generic flags only say whether the names were written with type arguments; the names are
    /// compared without them.
    /// </summary>
    public static bool InheritsFrom(string typeName, int arity, bool hasTypeArguments, string ancestorName, bool ancestorHasTypeArguments)
    {
        string name = typeName;
        int nameArity = arity;
        // A chain longer than this can only be a cycle in broken code.
        for (int depth = 0; depth < 64 && name.Length > 0; depth++)
        {
            if (TypeNames.Matches(name, ancestorName))
                return true;

            TypeDetail detail = TypeRegistry.FindType(name, nameArity);
            if (detail == null)
                return FrameworkTypeInheritsFrom(name, ancestorName);
            if (detail.BaseType == null)
                return false;

            name = detail.BaseType.Name;
            nameArity = TypeParameters.Count(detail.BaseType.TypeArguments);
        }

        return false;
    }

    private static bool FrameworkTypeInheritsFrom(string typeName, string ancestorName)
    {
        Type type = null;
        foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            type = assembly.GetType(TypeNames.WithoutArity(typeName), false, true);
            if (type != null)
                break;
        }

        for (; type != null; type = type.BaseType)
        {
            if (TypeNames.Matches(type.FullName, ancestorName))
                return true;
        }

        return false;
    }
}
