using System.Collections.Generic;

/// <summary>
/// Leading attribute blocks and the order and spelling of the modifiers of a declaration line.
/// </summary>
internal static partial class LineModifiers
{
    /// <summary>Whether the line starts with a closed "&lt;...&gt;" attribute block.</summary>
    public static bool StartsWithAttribute(string line)
    {
        string trimmed = line.TrimStart();
        return TextUtil.StartsWith(trimmed, '<') && Brackets.FindClosing(trimmed, 0, BracketType.Angle) > -1;
    }

    /// <summary>
    /// Puts the access words first, in the usual capitals and order ("Shared friend Protected Sub"
    /// becomes "Protected Friend Shared Sub"), and sets access to them. A Dim member of a structure
    /// is public, so there Dim becomes Public.
    /// </summary>
    public static void Normalize(ref string line, ref string access, bool inStructure)
    {
        List<string> modifiers;
        string rest = LineParser.SkipModifiers(line, out modifiers);
        List<string> accessWords = new List<string>();
        List<string> otherWords = new List<string>();
        foreach (string modifier in modifiers)
        {
            if (VbText.EqualsIgnoreCase(modifier, Keywords.Public) || VbText.EqualsIgnoreCase(modifier, Keywords.Private) ||
                VbText.EqualsIgnoreCase(modifier, Keywords.Protected) || VbText.EqualsIgnoreCase(modifier, Keywords.Friend))
                accessWords.Add(LineParser.Capitalize(modifier));
            else
                otherWords.Add(modifier);
        }

        if (inStructure && accessWords.Count == 0 && VbText.StartsWithKeyword(rest, Keywords.Dim, false, false))
        {
            accessWords.Add("Public");
            rest = rest.Substring(Keywords.Dim.Length).TrimStart();
        }

        if (accessWords.Count == 0)
            return;

        // Visual Basic accepts the two-word forms either way round; the usual order is kept.
        if (accessWords.Count == 2 && (accessWords[0] == "Friend" || accessWords[0] == "Protected" && accessWords[1] == "Private"))
            accessWords.Reverse();

        access = string.Join(" ", accessWords.ToArray());
        string indent = line.Substring(0, line.Length - line.TrimStart().Length);
        otherWords.Add(rest);
        line = indent + access + " " + string.Join(" ", otherWords.ToArray());
    }
}
