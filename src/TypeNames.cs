using System;
using System.Collections.Generic;

/// <summary>
/// Comparison and lookup of type names that may be written with or without their qualifier.
/// </summary>
internal static partial class TypeNames
{
    /// <summary>
    /// Two names match when they are equal ignoring case, or when one is the other with a
    /// qualifier in front: "Form" matches "System.Windows.Forms.Form". A "Global." prefix is
    /// ignored.
    /// </summary>
    public static bool Matches(string first, string second)
    {
        first = RemoveGlobal(first);
        second = RemoveGlobal(second);
        if (string.Equals(first, second, StringComparison.OrdinalIgnoreCase))
            return true;

        if (first.Length > second.Length)
            return first.EndsWith("." + second, StringComparison.OrdinalIgnoreCase);

        return second.EndsWith("." + first, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>The first item whose name matches name and whose arity is arity, or null.</summary>
    public static T Find<T>(string name, int arity, List<T> items) where T : class, IGenericName
    {
        foreach (T item in items)
        {
            if (item.Arity == arity && Matches(name, item.Name))
                return item;
        }

        return null;
    }

    /// <summary>The value under the key name, else under the first key that matches it, or null.</summary>
    public static T Find<T>(string name, Dictionary<string, T> items) where T : class
    {
        T found;
        if (items.TryGetValue(name, out found))
            return found;

        foreach (KeyValuePair<string, T> item in items)
        {
            if (Matches(name, item.Key))
                return item.Value;
        }

        return null;
    }

    /// <summary>The name with its type-parameter count in the CLR form: "List`1"; unchanged for 0.</summary>
    public static string WithArity(string name, int arity)
    {
        return arity > 0 ? name + "`" + arity : name;
    }

    /// <summary>The name without the CLR type-parameter count: "List`1" gives "List".</summary>
    public static string WithoutArity(string name)
    {
        int tick = name.IndexOf('`');
        return tick > -1 ? name.Substring(0, tick) : name;
    }

    private static string RemoveGlobal(string name)
    {
        return name.StartsWith("Global.", StringComparison.OrdinalIgnoreCase) ? name.Substring("Global.".Length) : name;
    }
}

/// <summary>A declared item that TypeNames.Find can look up by name and type-parameter count.</summary>
internal interface IGenericName
{
    string Name { get; }
    int Arity { get; }
}
