/*
 * Holds metadata for a C# method: return type, kind flags, an overload counter, a set of access
 * modifiers and a set of parameter names. Both sets are hash sets, so repeated modifiers or names
 * collapse. Name lookups lowercase the query with the current culture when IgnoreCase is set.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

internal sealed class MemberCS : MethodDeclaration
{
    #region Constructor

    /// <summary>
    /// Names are stored exactly as given. Under IgnoreCase, HasParameterName lowercases only the
    /// query, so a name added with capitals cannot match then.
    /// </summary>
    private readonly HashSet<string> parameterNames = new HashSet<string>();
    private readonly HashSet<Modifier> modifiers = new HashSet<Modifier>();

    public bool IsOverloaded { get; private set; }

    public int OverloadCount { get; private set; } = 0;

    public string ReturnType;
    public bool IsExtension = false, IsAsync = false, IsIterator = false, IsOperator = false, IgnoreCase = false;

    public MemberCS(string name, string text, MemberKind kind, bool isExtension, string returnType, List<string> lines)
        : base(name, text, kind, lines)
    {
        IsExtension = isExtension;
        ReturnType = returnType;
    }
    #endregion

    /// <summary>
    /// Each call adds one, so after two calls IsOverloaded is true and OverloadCount is 2.
    /// </summary>
    public void AddOverload()
    {
        IsOverloaded = true;

        OverloadCount = OverloadCount + 1;
    }

    public void AddModifier(string text)
    {
        var accessModifier = ModifierParser.GetModifier(text);

        // Text that parses to Modifier.None is dropped and leaves ModifierCount unchanged.
        if (accessModifier != Modifier.None)
            modifiers.Add(accessModifier);
    }

    public bool HasModifier(Modifier modifier)
    {
        return modifiers.Contains(modifier);
    }

    public int ModifierCount
    {
        get { return modifiers.Count; }
    }

    public void AddParameterName(string name)
    {
        if (!parameterNames.Contains(name))
            parameterNames.Add(name);
    }

    /// <summary>
    /// Adds the other member's names to this set, leaving other unchanged.
    /// </summary>
    public void MergeParameterNames(MemberCS other)
    {
        foreach (var paramName in other.parameterNames)
        {
            if (!parameterNames.Contains(paramName))
                parameterNames.Add(paramName);
        }
    }

    public bool HasParameterName(string name)
    {
        if (IgnoreCase)
            return parameterNames.Contains(name.ToLower(System.Globalization.CultureInfo.CurrentCulture));

        return parameterNames.Contains(name);
    }
}
