using System;
using System.Collections.Generic;

/// <summary>
/// The types the declaration scan found in the code, grouped by short name. The scan reaches them
/// through these static members; the instance part of TypeRegistry (TypeRegistry.cs and .2.cs)
/// belongs to the main conversion pass.
/// </summary>
internal partial class TypeRegistry
{
    private static readonly Dictionary<string, List<_g2448>> _types = new Dictionary<string, List<_g2448>>(StringComparer.OrdinalIgnoreCase);

    /// <summary>The same types by short name, as the statement rewriters' registry (DeclarationLookup) reads them.</summary>
    public static Dictionary<string, List<_g2448>> RewriterTypes => _types;

    public static void Add(string name, TypeDetail detail)
    {
        List<_g2448> group;
        if (!_types.TryGetValue(name, out group))
        {
            group = new List<_g2448>();
            _types.Add(name, group);
        }

        group.Add(detail);
    }

    /// <summary>
    /// The type with this name (short, partly or fully qualified, with or without a "`n" count)
    /// and this many type parameters, or null. An exact full name wins over a partial match.
    /// </summary>
    public static TypeDetail FindType(string name, int arity)
    {
        name = TypeNames.WithoutArity(name);
        List<_g2448> group;
        if (!_types.TryGetValue(Names.GetShortName(name), out group))
            return null;

        TypeDetail partialMatch = null;
        foreach (TypeDetail detail in group)
        {
            if (detail.Arity != arity)
                continue;
            if (VbText.EqualsIgnoreCase(detail.FullName, name))
                return detail;
            if (partialMatch == null && TypeNames.Matches(name, detail.FullName))
                partialMatch = detail;
        }

        return partialMatch;
    }

    /// <summary>Looks up a type name that may carry its "(Of ...)" arguments.</summary>
    public static bool TryGetType(string name, out TypeDetail detail)
    {
        string baseName, typeArguments;
        TypeParameters.Split(name, out baseName, out typeArguments);
        detail = FindType(baseName, TypeParameters.Count(typeArguments));
        return detail != null;
    }

    /// <summary>The detail of the innermost type the scan is in, or null outside types.</summary>
    public static TypeDetail CurrentType
    {
        get { return FindType(TypeContext.CurrentTypeName, TypeContext.CurrentTypeArity); }
    }

    /// <summary>
    /// Writes out the Imports aliases used in the line: "F.Form" becomes
    /// "System.Windows.Forms.Form" after "Imports F = System.Windows.Forms".
    /// </summary>
    public static void ApplyAliases(ref string line, Dictionary<string, string> aliases)
    {
        foreach (KeyValuePair<string, string> alias in aliases)
            VbText.ReplaceWord(ref line, alias.Key + ".", alias.Value + ".", true, false, false);
    }
}
