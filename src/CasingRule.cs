/// <summary>
/// Describes a casing replacement: a name, its replacement text and a context, with an optional
/// line range, case sensitivity, partial matching and a shared flag.
/// </summary>
internal sealed class CasingRule
{
    public readonly string Name;

    public readonly string Replacement;
    public readonly string Context;

    public readonly bool IsShared = false;

    public readonly int StartLine = 0;

    public readonly int EndLine = 0;

    public readonly bool CaseSensitive = false;

    public readonly bool AllowPartial = false;


    public readonly MemberDescriptor ParseSettings;

    public CasingRule(string name, string replacement, string context)
    {
        Name = name;
        Replacement = replacement;
        Context = context;
    }


    public CasingRule(string name, string replacement, string context, bool isShared)
    {
        Name = name;
        Replacement = replacement;
        Context = context;
        IsShared = isShared;
    }

    public CasingRule(string name, string replacement, string context, int startLine, int endLine, bool caseSensitive, bool allowPartial, bool isShared, bool matchWholeWord)
    {
        Name = name;
        Replacement = replacement;
        Context = context;
        IsShared = isShared;
        StartLine = startLine;
        EndLine = endLine;
        CaseSensitive = caseSensitive;
        AllowPartial = allowPartial;
        // Must follow the assignments, since it reads the fields. A StartLine above zero turns on
        // the range argument; e.g. startLine 5 and endLine 9 pass true, 5, 9, while startLine 0
        // passes false.
        ParseSettings = new MemberDescriptor(CaseSensitive, Module1.CasingFlag != 0, AllowPartial, StartLine > 0, StartLine, EndLine, false, true, matchWholeWord);
    }
}
