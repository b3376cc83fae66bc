using System;
using System.Collections.Generic;

/// <summary>
/// The names of the members and types the code declares, and the forms among its types (short
/// name with full name).
/// </summary>
internal static partial class MemberNames
{
    private static readonly HashSet<string> _names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    private static readonly Dictionary<string, string> _forms = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    public static void Add(string name)
    {
        if (name.Length > 0)
            _names.Add(name);
    }

    public static void AddForm(string shortName, string fullName)
    {
        _forms[shortName] = fullName;
    }

    /// <summary>
    /// Writes out the full name of a form where the line uses it by its short name; with
    /// memberAccessOnly only where a member is reached through it ("Form2.Show()").
    /// </summary>
    public static void QualifyMembers(ref string line, bool memberAccessOnly)
    {
        foreach (KeyValuePair<string, string> form in _forms)
        {
            if (VbText.EqualsIgnoreCase(form.Key, form.Value))
                continue;

            int position = -1;
            while ((position = VbText.FindKeyword(line, form.Key, position + 1, false, false)) > -1)
            {
                if (memberAccessOnly && VbText.CharAt(line, position + form.Key.Length) != '.')
                    continue;

                line = line.Substring(0, position) + form.Value + line.Substring(position + form.Key.Length);
                position += form.Value.Length - 1;
            }
        }
    }
}
