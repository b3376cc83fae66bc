using System.Collections.Generic;

/// <summary>
/// Splits a declaration with several declarators ("Private a, b As Integer") into one declaration
/// per declarator.
/// </summary>
internal static partial class Declarators
{
    /// <summary>
    /// Leaves the first declarator, with the declaration's modifiers in front, in declaration and
    /// puts the others, with the same modifiers, in rest ("" when there are none):
    /// "Private a, b As T" gives "Private a" and "Private b As T".
    /// </summary>
    public static void SplitFirst(string access, ref string declaration, out string rest)
    {
        List<string> modifiers;
        string declarators = LineParser.SkipModifiers(declaration, out modifiers);
        string word = declarators.Split(' ')[0];
        if (VbText.EqualsIgnoreCase(word, Keywords.Dim) || VbText.EqualsIgnoreCase(word, Keywords.Const))
        {
            modifiers.Add(word);
            declarators = declarators.Substring(word.Length).TrimStart();
        }

        string[] parts = VbText.Split(declarators, ',', false);
        if (parts.Length < 2)
        {
            rest = "";
            return;
        }

        string prefix = modifiers.Count > 0 ? string.Join(" ", modifiers.ToArray()) + " " : access.Length > 0 ? access + " " : "";
        declaration = prefix + parts[0].Trim();
        rest = prefix + declarators.Substring(parts[0].Length + 1).Trim();
    }
}
