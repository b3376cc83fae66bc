using System.Collections.Generic;

/// <summary>
/// Where the declaration scan is in the code: the open namespaces, the open types (outermost
/// first) and the member whose header is being read. Each pass starts with Reset and rebuilds it
/// from the lines.
/// </summary>
internal partial class TypeContext
{
    private static readonly List<string> _namespaces = new List<string>();
    private static readonly List<OpenType> _types = new List<OpenType>();
    private static int _memberArity;

    /// <summary>Set while a declaration scan pass runs.</summary>
    public static bool IsAcquiring;

    /// <summary>
    /// Set by a caller that wants the names of declared and inherited types collected into
    /// NameIndex; the scan then clears NameIndex at the start of each pass.
    /// </summary>
    public static bool CollectsTypeNames;

    public static void Reset()
    {
        _namespaces.Clear();
        _types.Clear();
        _memberArity = 0;
    }

    public static string CurrentNamespace
    {
        get { return string.Join(".", _namespaces.ToArray()); }
    }

    /// <summary>The dotted names of the open types without the namespace, e.g. "Outer.Inner".</summary>
    public static string ContainingTypePath
    {
        get
        {
            List<string> names = new List<string>();
            foreach (OpenType type in _types)
                names.Add(type.Name);
            return string.Join(".", names.ToArray());
        }
    }

    /// <summary>The full name of the innermost open type with its namespace, or "" outside types.</summary>
    public static string CurrentTypeName
    {
        get { return FullName(_types.Count); }
    }

    /// <summary>The number of type parameters of the innermost open type.</summary>
    public static int CurrentTypeArity
    {
        get { return _types.Count > 0 ? _types[_types.Count - 1].Arity : 0; }
    }

    public static string GetCurrentTypeShortName()
    {
        return _types.Count > 0 ? _types[_types.Count - 1].Name : "";
    }

    /// <summary>The full names of the open types, innermost first.</summary>
    public static List<string> GetEnclosingTypeNames()
    {
        List<string> names = new List<string>();
        for (int count = _types.Count; count > 0; count--)
            names.Add(FullName(count));
        return names;
    }

    public static void EnterType(string name, List<string> typeParameterNames, Dictionary<string, List<string>> constraints)
    {
        _types.Add(new OpenType(name, typeParameterNames, constraints));
    }

    public static void ExitType()
    {
        if (_types.Count > 0)
            _types.RemoveAt(_types.Count - 1);
    }

    /// <summary>Enters a namespace; a dotted name is one entry that ExitNamespace leaves at once.</summary>
    public static void EnterNamespace(string name)
    {
        _namespaces.Add(name);
    }

    public static void ExitNamespace()
    {
        if (_namespaces.Count > 0)
            _namespaces.RemoveAt(_namespaces.Count - 1);
    }

    /// <summary>Enters the member declared by the header line, taking its type-parameter count.</summary>
    public static void EnterMember(string line)
    {
        List<string> typeParameterNames;
        Dictionary<string, List<string>> constraints;
        TypeParameters.Parse(line, out typeParameterNames, out constraints);
        _memberArity = typeParameterNames != null ? typeParameterNames.Count : 0;
    }

    public static void ExitMember()
    {
        _memberArity = 0;
    }

    /// <summary>The number of type parameters of the member entered last.</summary>
    public static int CurrentMemberArity
    {
        get { return _memberArity; }
    }

    /// <summary>The base class named by the Inherits line of the innermost open type.</summary>
    public static string CurrentBaseClass
    {
        get { return _types.Count > 0 ? _types[_types.Count - 1].BaseClass : ""; }
        set
        {
            if (_types.Count > 0)
                _types[_types.Count - 1].BaseClass = value;
        }
    }

    public static void SetBaseClass(string baseClass, int arity)
    {
        if (_types.Count > 0)
        {
            _types[_types.Count - 1].BaseClass = baseClass;
            _types[_types.Count - 1].BaseArity = arity;
        }
    }

    /// <summary>The type parameters (or base type arguments) last read for the innermost type.</summary>
    public static List<string> CurrentTypeParameters
    {
        get { return _types.Count > 0 ? _types[_types.Count - 1].TypeParameters : null; }
        set
        {
            if (_types.Count > 0)
                _types[_types.Count - 1].TypeParameters = value;
        }
    }

    public static void AddImplementedTypes(List<string> implementedTypes)
    {
        if (_types.Count > 0)
            _types[_types.Count - 1].ImplementedTypes.AddRange(implementedTypes);
    }

    private static string FullName(int typeCount)
    {
        if (typeCount == 0)
            return "";

        List<string> names = new List<string>(_namespaces);
        for (int index = 0; index < typeCount; index++)
            names.Add(_types[index].Name);
        return string.Join(".", names.ToArray());
    }

    /// <summary>One open type block.</summary>
    private sealed class OpenType
    {
        public readonly string Name;
        public readonly int Arity;
        public readonly Dictionary<string, List<string>> Constraints;
        public readonly List<string> ImplementedTypes = new List<string>();
        public List<string> TypeParameters;
        public string BaseClass = "";
        public int BaseArity;

        public OpenType(string name, List<string> typeParameterNames, Dictionary<string, List<string>> constraints)
        {
            Name = name;
            TypeParameters = typeParameterNames;
            Arity = typeParameterNames != null ? typeParameterNames.Count : 0;
            Constraints = constraints;
        }
    }
}
