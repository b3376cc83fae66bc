using System;
using System.Collections.Generic;

/// <summary>
/// The type names a declaration scan collects when TypeContext.CollectsTypeNames is set: the
/// types the code declares, inherits or implements.
/// </summary>
internal static partial class NameIndex
{
    private static readonly HashSet<string> _names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

    public static void Clear()
    {
        _names.Clear();
    }

    public static void Add(string name)
    {
        _names.Add(name);
    }
}
