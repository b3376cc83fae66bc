using System;
using System.Collections.Generic;

/// <summary>
/// Which type names the code uses and how it spells them. Imported holds names of types the code
/// takes from outside (framework base classes), Local names written in the code; each maps a
/// short name to the full name within the type that uses it, so that Qualify can write out the
/// full name there.
/// </summary>
internal static partial class TypeUsage
{
    /// <summary>Namespaces a Visual Basic project imports by default, tried for unqualified framework names.</summary>
    private static readonly string[] DefaultNamespaces = { "", "System.", "System.Drawing.", "System.Windows.Forms.", "System.Collections.Generic." };

    private static readonly Map _imported = new Map();
    private static readonly Map _local = new Map();
    private static readonly List<BaseTypeReference> _baseTypes = new List<BaseTypeReference>();

    public static Map Imported
    {
        get { return _imported; }
    }

    public static Map Local
    {
        get { return _local; }
    }

    /// <summary>Records a type the code derives from, with its type arguments.</summary>
    public static void AddBaseType(string baseClass, string typeArguments, int arity)
    {
        _baseTypes.Add(new BaseTypeReference(Names.GetShortName(baseClass), baseClass, TypeNames.WithArity(baseClass, arity), typeArguments));
    }

    public static bool IsProjectKind(string kind)
    {
        return ProjectInfo.Kind == kind;
    }

    /// <summary>Whether the type is declared in the code, recorded here, or found among the framework types.</summary>
    public static bool IsKnownType(string typeName)
    {
        TypeDetail detail;
        return TypeRegistry.TryGetType(typeName, out detail) || _imported.Knows(typeName) || _local.Knows(typeName) || FindFrameworkType(typeName) != null;
    }

    /// <summary>
    /// Whether the type is a structure: one declared in the code, or a framework value type that
    /// is neither primitive nor an enum (such as Point).
    /// </summary>
    public static bool IsStructure(string typeName)
    {
        TypeDetail detail;
        if (TypeRegistry.TryGetType(typeName, out detail))
            return detail.Kind == TypeKind.StructType;

        Type type = FindFrameworkType(typeName);
        return type != null && type.IsValueType && !type.IsPrimitive && !type.IsEnum;
    }

    private static Type FindFrameworkType(string typeName)
    {
        string baseName, typeArguments;
        TypeParameters.Split(typeName, out baseName, out typeArguments);
        string clrName = TypeNames.WithArity(baseName, TypeParameters.Count(typeArguments));
        foreach (string namespacePrefix in DefaultNamespaces)
        {
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(namespacePrefix + clrName, false, true);
                if (type != null && type.IsPublic)
                    return type;
            }
        }

        return null;
    }

    /// <summary>Short type names and their full names within the types that use them.</summary>
    internal sealed class Map
    {
        private readonly Dictionary<string, Dictionary<string, string>> _byUser = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Records that within userTypeName the type shortName stands for fullName.</summary>
        public void Add(string fullName, string shortName, string userTypeName, int arity)
        {
            Dictionary<string, string> names;
            if (!_byUser.TryGetValue(userTypeName, out names))
            {
                names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                _byUser.Add(userTypeName, names);
            }

            names[shortName] = fullName;
        }

        /// <summary>
        /// Writes out the full names recorded for the outermost type around the line, in
        /// declarations (not inside member bodies) and only where the short name is not already
        /// qualified.
        /// </summary>
        public void Qualify(ref string line, string outermostTypeName, bool insideMember)
        {
            Dictionary<string, string> names;
            if (insideMember || !_byUser.TryGetValue(outermostTypeName, out names))
                return;

            foreach (KeyValuePair<string, string> name in names)
            {
                if (!VbText.EqualsIgnoreCase(name.Key, name.Value))
                    VbText.ReplaceWord(ref line, name.Key, name.Value, true, false, false);
            }
        }

        public bool Knows(string typeName)
        {
            foreach (Dictionary<string, string> names in _byUser.Values)
            {
                foreach (KeyValuePair<string, string> name in names)
                {
                    if (TypeNames.Matches(typeName, name.Value))
                        return true;
                }
            }

            return false;
        }
    }
}
