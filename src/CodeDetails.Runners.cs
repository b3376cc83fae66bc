using System.Collections.Generic;

/// <summary>
/// The declaration scan as the snippet and project runners call it: on the whole code text, under
/// the numbered names of other versions.
/// </summary>
internal static partial class CodeDetails
{
    /// <summary>
    /// Runs one acquisition pass over code. The runners pass "" as the last argument in every
    /// call; the scan has no use for it.
    /// </summary>
    public static void _g3715(string code, AcquisitionPass pass, bool startInsideMember, string fileName, string unused)
    {
        AcquireCodeDetails(new List<string>(code.Split('\n')), pass, startInsideMember, fileName);
    }

    public static void _g3660(string code, AcquisitionPass pass, bool startInsideMember, string fileName)
    {
        AcquireCodeDetails(new List<string>(code.Split('\n')), pass, startInsideMember, fileName);
    }

    /// <summary>
    /// Whether a snippet starts inside a member, that is, it is a run of statements: no line at
    /// its outer level declares a type, a member, a namespace or a field with a modifier other
    /// than Dim or Const (which statements use too).
    /// </summary>
    public static bool Copyright_LorriVik_g3696(string code)
    {
        foreach (string text in code.Split('\n'))
        {
            string line = text.Trim();
            if (line.Length == 0 || TextUtil.StartsWith(line, App.CommentMarker) || TextUtil.StartsWith(line, '#') ||
                VbText.StartsWithKeyword(line, "Option", false, false))
                continue;
            if (LineModifiers.StartsWithAttribute(line))
                return false;

            string access = LineParser.GetAccessModifier(line);
            LineKind kind = LineParser.Classify(line, access, null, 0, false);
            if (kind == LineKind.ImportsStatement)
                continue;
            if (kind == LineKind.FieldDeclaration && (access.Length == 0 || access == Keywords.Dim))
                continue;
            if (kind != LineKind.Other)
                return false;
        }

        return true;
    }

    public static bool _g3658(string code)
    {
        return Copyright_LorriVik_g3696(code);
    }
}
