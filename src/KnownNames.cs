using System;
using System.Collections.Generic;

/// <summary>The names of the types (and delegates) declared in the code.</summary>
internal static partial class KnownNames
{
    private static readonly HashSet<string> _names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

    public static void Add(string name)
    {
        _names.Add(name);
    }
}
