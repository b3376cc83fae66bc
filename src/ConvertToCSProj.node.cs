/*
 * Holds singleton state for converting types: imports without duplicates, extra references,
 * upper-cased registered type names and per-file entries keyed by bare file name. UpdateDetection
 * latches _declarationFound once the innermost MethodScope block matches the current type name.
 * SetFileHeader uses MethodScope.Instance._g804 to choose which tracked file gets a header.
 */
using System.Collections.Generic;
using System.IO;

public sealed class TypeConversionState : ElvaLin_g506
{
    private readonly List<string> _imports;
    private readonly List<string> _extraReferences;
    private readonly List<string> _registeredTypes;
    public bool IsDirty;
    private readonly List<_g3808> _pendingMembers;
    private string _template;
    private string _currentTypeName;
    private bool _templateApplied;
    private bool _declarationForced;
    private bool _declarationFound;
    private readonly Dictionary<string, TypeConversionState.FileEntry> _fileEntries;

    public void RegisterType(string typeName, string filePath, bool trackFile)
    {
        if (trackFile)
        {
            // Only the file name is kept, so two paths that end in the same file name share one
            // entry.
            string fileName = Path.GetFileName(filePath);
            if (!_fileEntries.ContainsKey(fileName))
                _fileEntries.Add(fileName, new TypeConversionState.FileEntry());
        }
        
        // Names are stored upper-cased so that IsRegisteredType matches "Foo" against "FOO"; a
        // duplicate name is added again.
        _registeredTypes.Add(typeName.ToUpper());
    }

    public bool IsRegisteredType(string typeName)
    {
        return _registeredTypes.Contains(typeName.ToUpper());
    }

    public void ClearRegisteredTypes()
    {
        _registeredTypes.Clear();
    }

    public List<string> ExtraReferences
    {
        get
        {
            return _extraReferences;
        }
    }

    public void AddImport(string import)
    {
        // This check is case-sensitive, unlike type registration.
        if (!_imports.Contains(import))
            _imports.Add(import);
    }

    public void AddDefaultImports()
    {
        foreach (string import in _g3789._g3795)
            AddImport(import);
    }

    public void SetFileHeader(string header)
    {
        string fileName = MethodScope.Instance._g804;
        // Ignored when no file name is current or when that file was never registered with
        // trackFile set.
        if (fileName.Length > 0 && _fileEntries.ContainsKey(fileName))
            _fileEntries[fileName].SetHeader(header);
    }

    public void UpdateDetection()
    {
        if (_g512)
        {
            // Once found, the flag stays set, because nothing here clears it.
            if (_declarationFound)
                return ;
            if (_declarationForced)
            {
                _declarationFound = true;
                return ;
            }
            
            // Found when the type name is set, MethodScope has open blocks (_g2383 > 0),
            // ElvaLin_g2391() returns the same name, and _g2384 is not DotNetStructType.
            if (_currentTypeName.Length > 0 && MethodScope.Instance._g2383 > 0 && _currentTypeName == MethodScope.Instance.ElvaLin_g2391() && MethodScope.Instance._g2384 != _g367.DotNetStructType)
                _declarationFound = true;
        }
    }

    public static readonly TypeConversionState Instance = new TypeConversionState();

    private sealed class FileEntry
    {
        public string Header { get; private set; }
        public bool Written { get; private set; }

        public void SetHeader(string header)
        {
            Header = header;
            // Setting a new header resets Written to false.
            Written = false;
        }

        public List<string> Lines { get; private set; } = new List<string>();
    }
}
