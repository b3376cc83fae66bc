/*
 * Collects per-file declaration text from a shared ProjectEntry list and tracks which helper files
 * a run needs. TakeEntriesForFile hands out each entry at most once, so repeated calls for one
 * file return only entries not yet taken. HelperFiles fills its dictionary in the static
 * constructor, and Use sets flags that IsUsed and AnyUsed read and ResetUsage clears.
 */
using System.Collections.Generic;

internal sealed class ProjectEntry
{
    private readonly string _text;
    private readonly string _kind;
    private readonly string _scope;
    private readonly string _fileName;
    private readonly string _qualifiedName;
    /// <summary>
    /// Set by TakeEntriesForFile once the entry has been handed out, so a later call never returns
    /// it again; nothing here sets it back to false.
    /// </summary>
    private bool _taken;

    public ProjectEntry(string text, string kind, string scope, string fileName, string qualifiedName)
    {
        _text = text;
        _kind = kind;
        _scope = scope;
        _fileName = fileName;
        _qualifiedName = qualifiedName;
        _taken = false;
    }

    /// <summary>
    /// Returns null when the shared list is null; otherwise returns a list, possibly empty, of the
    /// untaken entries for which _g3173._g3203 accepts the file name.
    /// </summary>
    public static void TakeEntriesForFile(string fileName, out List<DeclarationText> entries)
    {
        List<ProjectEntry> allEntries = _g4627._g3910._g4715;
        if (allEntries != null)
        {
            entries = new List<DeclarationText>();
            int index = 0;
            while (index < allEntries.Count)
            {
                if (!allEntries[index]._taken && _g3173._g3203(allEntries[index]._fileName, fileName))
                {
                    // Keeps only the part after the last '.', so "A.B.Run" becomes "Run"; a name
                    // with no '.' is used whole.
                    string name = allEntries[index]._qualifiedName.LastIndexOf('.') >= 0 ? allEntries[index]._qualifiedName.Substring(allEntries[index]._qualifiedName.LastIndexOf('.') + 1) : allEntries[index]._qualifiedName;
                    entries.Add(new DeclarationText(name, allEntries[index]._text));
                    allEntries[index]._taken = true;
                }
                
                index++;
            }
        }
        else
            entries = null;
    }
}

internal sealed class SourceReference
{
    private readonly string _name;
    private readonly string _value;

    public SourceReference(string name, _g2410 source)
    {
        _name = name;
        _value = source._g2420;
    }
}

internal sealed class DeclarationText
{
    private readonly string _name;
    private readonly string _text;

    public DeclarationText(string name, string text)
    {
        _name = name;
        _text = text;
    }
}

public static partial class HelperFiles
{
    /// <summary>
    /// Keyed by _g4218; for a kind with no entry, Use does nothing and IsUsed returns false.
    /// </summary>
    private static readonly Dictionary<_g4218, HelperFiles.HelperFile> _files;

    static HelperFiles()
    {
        _files = new Dictionary<_g4218, HelperFiles.HelperFile>();
        ElvaLin_g4226();
    }

    internal static void Use(_g4218 kind)
    {
        // Marks only registered kinds other than MultiTargeting, and only while
        // Options._g4028._g4072 is true.
        if (_files.ContainsKey(kind) && kind != _g4218.MultiTargeting && Options._g4028._g4072)
            _files[kind].MarkUsed();
    }

    internal static bool IsUsed(_g4218 kind)
    {
        if (_files.ContainsKey(kind))
            return _files[kind].Used;
        return false;
    }

    internal static void ResetUsage()
    {
        foreach (_g4218 kind in _files.Keys)
            _files[kind].Used = false;
    }

    public static bool AnyUsed
    {
        get
        {
            foreach (_g4218 kind in _files.Keys)
            {
                if (_files[kind].Used)
                    return true;
            }
            
            return false;
        }
    }

    private sealed class HelperFile
    {
        private readonly string _notice;
        public readonly string FileName;
        public readonly string Contents;
        public readonly string CompileItem;
        public bool Used;

        public HelperFile(string notice, string fileName, string contents)
        {
            _notice = notice;
            FileName = fileName;
            Contents = contents;
            // For FileName "Util.cs" this gives <Compile Include="Util.cs" />, an MSBuild project
            // item.
            CompileItem = "<Compile Include=\"" + FileName + "\" />";
        }

        public void MarkUsed()
        {
            Used = true;
            // The notice goes to _g295._g298 only when App._g3 is true and the notice is
            // non-empty, and it is sent on every call rather than only the first.
            if (App._g3 && _notice.Length > 0)
                _g295._g298(_notice);
        }
    }
}
