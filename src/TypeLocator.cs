using System;
using System.Collections.Generic;

/// <summary>
/// Where the types of a file are declared: for each type path, the namespace it is declared in.
/// Each scan pass starts afresh.
/// </summary>
internal static partial class TypeLocator
{
    private static readonly Dictionary<string, List<string>> _namespacesByTypePath = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

    public static void Reset()
    {
        _namespacesByTypePath.Clear();
    }

    /// <summary>
    /// Readies a line for reading declarations: tabs become spaces and runs of spaces in code
    /// become one, so that texts such as "Sub New()" are found however the line was spaced.
    /// </summary>
    public static void PrepareLine(ref string line)
    {
        StringAndCharUtilities.Layout info = VbText.AnalyzeLine(line);
        System.Text.StringBuilder prepared = new System.Text.StringBuilder(line.Length);
        for (int position = 0; position < line.Length; position++)
        {
            char c = line[position];
            bool isCode = !info.InComment[position] && !info.InLiteral[position];
            if (isCode && c == '\t')
                c = ' ';
            if (isCode && c == ' ' && prepared.Length > 0 && prepared[prepared.Length - 1] == ' ')
                continue;
            prepared.Append(c);
        }

        line = prepared.ToString();
    }

    /// <summary>Records that the type at typePath ("Outer.Inner") is declared in namespaceName.</summary>
    public static void Register(string namespaceName, string typePath, string fileName)
    {
        List<string> namespaces;
        if (!_namespacesByTypePath.TryGetValue(typePath, out namespaces))
        {
            namespaces = new List<string>();
            _namespacesByTypePath.Add(typePath, namespaces);
        }

        if (!namespaces.Contains(namespaceName))
            namespaces.Add(namespaceName);
    }
}
