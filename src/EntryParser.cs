internal static partial class EntryParser
{
    /// <summary>
    /// Scans entries in order and stops at the first hit. With empty aliases, name must equal an
    /// entry exactly and nameIndex is set. Otherwise name is ignored, and an entry equal to any
    /// alias sets aliasIndex. The index that is not set stays -1, and a null list returns false.
    /// aliases must not be null because its Length is read for every entry.
    /// </summary>
    public static bool FindEntry(System.Collections.Generic.List<string> entries, string name, string aliases, out int nameIndex, out int aliasIndex)
    {
        nameIndex = -1;
        aliasIndex = -1;
        if (entries != null)
        {
            for (int i = 0; i < entries.Count; i++)
            {
                if (aliases.Length == 0 && name == entries[i])
                {
                    nameIndex = i;
                    return true;
                }
                if (aliases.Length > 0)
                {
                    // The aliases are split again for every entry; the lowest matching entry index
                    // wins, whatever the alias order.
                    foreach (string alias in SplitAliases(aliases))
                    {
                        if (alias == entries[i])
                        {
                            aliasIndex = i;
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    public static void StripComment(ref string line)
    {
        // Text from the first comment character onward is dropped and trailing whitespace trimmed,
        // so a line that starts with it becomes empty.
        int index = line.IndexOf((char)Module1.CommentChar);
        if (index > -1)
        {
            line = line.Substring(0, index).TrimEnd();
        }
    }

    /// <summary>
    /// Shares the signature of ParseSections and ParseKeys but ignores text and yields null for
    /// both outputs.
    /// </summary>
    public static void ParseEmpty(string text, out System.Collections.Generic.List<string> names, out System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> values)
    {
        names = null;
        values = null;
    }

    public static void ParseSections(string text, out System.Collections.Generic.List<string> names, out System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> values)
    {
        names = ReadSectionNames(text);
        // When no names are read, values stays null as well, so callers get both results or
        // neither.
        if (names == null)
        {
            values = null;
            return;
        }
        // values starts empty and FillValues adds entries for the names just read.
        values = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
        FillValues(text, names, values);
    }

    public static void ParseKeys(string text, out System.Collections.Generic.List<string> names, out System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> values)
    {
        names = ReadKeyNames(text);
        if (names == null)
        {
            values = null;
            return;
        }
        values = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
        FillValues(text, names, values);
    }
}
