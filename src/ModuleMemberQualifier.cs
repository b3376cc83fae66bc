using System.Collections.Generic;

/// <summary>
/// Qualifies references to the types and members of Visual Basic modules with the module name.
/// A module becomes a static class in C#, where its members are no longer in scope everywhere:
/// "Total(3)" outside module Tools becomes "Tools.Total(3)".
/// </summary>
internal static partial class ModuleMemberQualifier
{
    /// <summary>Words after which a name is being declared, not referenced.</summary>
    private static readonly string[] DeclaringWords =
    {
        Keywords.Sub, Keywords.Function, Keywords.Property, Keywords.Operator, Keywords.Event, Keywords.Delegate,
        Keywords.Class, Keywords.Structure, Keywords.Enum, Keywords.Interface, Keywords.Module, Keywords.Dim, Keywords.Const,
        Keywords.ByVal, Keywords.ByRef, Keywords.Optional, Keywords.ParamArray, Keywords.WithEvents, Keywords.Shared,
        Keywords.Public, Keywords.Private, Keywords.Protected, Keywords.Friend, Keywords.ReadOnly, Keywords.Static
    };

    public static void QualifyMembers(List<ModuleMember> methods, List<ModuleMember> fields, ref string line, string outermostTypeName, bool isDeclaration, bool insideMember)
    {
        Qualify(methods, ref line, outermostTypeName, isDeclaration);
        Qualify(fields, ref line, outermostTypeName, isDeclaration);
    }

    public static void QualifyTypes(List<ModuleMember> classes, List<ModuleMember> structures, List<ModuleMember> enums, List<ModuleMember> delegates, ref string line, string outermostTypeName, bool insideMember)
    {
        Qualify(classes, ref line, outermostTypeName, true);
        Qualify(structures, ref line, outermostTypeName, true);
        Qualify(enums, ref line, outermostTypeName, true);
        Qualify(delegates, ref line, outermostTypeName, true);
    }

    /// <summary>
    /// Puts "Module." before each reference to a member of another module than the one the line is
    /// in. A name already qualified, a name being declared (followed by As, or in a declaration
    /// line after a declaring word), a named argument ("name:=") and a name the type around the
    /// line declares itself are left alone.
    /// </summary>
    private static void Qualify(List<ModuleMember> members, ref string line, string outermostTypeName, bool isDeclaration)
    {
        foreach (ModuleMember member in members)
        {
            if (VbText.EqualsIgnoreCase(member.ModuleName, outermostTypeName) || MemberRegistry.HasMember(outermostTypeName, member.Name))
                continue;

            int position = -1;
            while ((position = VbText.FindKeyword(line, member.Name, position + 1, false, false)) > -1)
            {
                if (App.CancelRequested)
                    return;

                if (position > 0 && line[position - 1] == '.')
                    continue;
                string after = line.Substring(position + member.Name.Length).TrimStart();
                if (VbText.StartsWithKeyword(after, Keywords.As, false, false) || after.StartsWith(":="))
                    continue;
                if (isDeclaration && LineParser.IsOneOf(PreviousWord(line, position), DeclaringWords))
                    continue;

                line = line.Substring(0, position) + member.ModuleName + "." + line.Substring(position);
                position += member.ModuleName.Length + 1;
            }
        }
    }

    private static string PreviousWord(string line, int position)
    {
        string before = line.Substring(0, position).TrimEnd();
        int start = before.Length;
        while (start > 0 && char.IsLetter(before[start - 1]))
            start--;
        return before.Substring(start);
    }
}
