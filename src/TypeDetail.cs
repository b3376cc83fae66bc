using System.Collections.Generic;

/// <summary>
/// What the declaration scan learned about one type declared in the code. Partial parts of a type
/// share one detail.
/// </summary>
internal sealed class TypeDetail : _g2448
{
    private readonly List<BaseTypeReference> _implementedTypes = new List<BaseTypeReference>();
    private readonly List<string> _wideningConversions = new List<string>();
    private readonly HashSet<string> _designerFields = new HashSet<string>();

    public TypeDetail(string name, string fullName, TypeKind kind, bool isPartial, string access, List<string> typeParameters)
    {
        Name = name;
        FullName = fullName;
        Kind = kind;
        IsPartial = isPartial;
        Access = access;
        TypeParameters = typeParameters;
    }

    public string Name { get; private set; }
    public string FullName { get; private set; }
    public TypeKind Kind { get; private set; }
    public bool IsPartial { get; private set; }
    public string Access { get; private set; }
    public List<string> TypeParameters { get; private set; }

    public int Arity
    {
        get { return TypeParameters != null ? TypeParameters.Count : 0; }
    }

    public int ConstructorCount { get; private set; }
    public bool HasParameterlessConstructor { get; private set; }
    public bool HasSharedConstructor { get; private set; }
    public bool HasInitializeComponent { get; private set; }
    public bool HasPageInit { get; private set; }
    public TypeDetail BaseTypeDetail { get; private set; }
    public BaseTypeReference BaseType { get; private set; }

    public List<BaseTypeReference> ImplementedTypes
    {
        get { return _implementedTypes; }
    }

    /// <summary>The parameter lists of the type's Widening CType operators.</summary>
    public List<string> WideningConversions
    {
        get { return _wideningConversions; }
    }

    /// <summary>The lower-case names of the fields InitializeComponent creates.</summary>
    public HashSet<string> DesignerFields
    {
        get { return _designerFields; }
    }

    /// <summary>
    /// Counts a "Sub New" header. A Shared constructor only sets its flag; the others are counted
    /// and "Sub New()" also marks a parameterless one.
    /// </summary>
    public void AddConstructor(string line)
    {
        if (VbText.FindKeyword(line, Keywords.Shared, 0, false, false) > -1)
        {
            HasSharedConstructor = true;
            return;
        }

        ConstructorCount++;
        if (VbText.Find(line, "Sub New()", 0, false, false) > -1)
            HasParameterlessConstructor = true;
    }

    public void MarkParameterlessConstructor()
    {
        HasParameterlessConstructor = true;
    }

    public void MarkSharedConstructor()
    {
        HasSharedConstructor = true;
    }

    public void MarkInitializeComponent()
    {
        HasInitializeComponent = true;
    }

    public void MarkPageInit()
    {
        HasPageInit = true;
    }

    public void MarkPartial()
    {
        IsPartial = true;
    }

    public void SetAccess(string access)
    {
        Access = access;
    }

    public void SetBaseTypeDetail(TypeDetail baseType)
    {
        BaseTypeDetail = baseType;
    }

    public void SetBaseType(BaseTypeReference baseType)
    {
        BaseType = baseType;
    }

    public void AddImplementedType(BaseTypeReference implementedType)
    {
        _implementedTypes.Add(implementedType);
    }

    public void AddWideningConversion(string parameterList)
    {
        _wideningConversions.Add(parameterList);
    }

    public void AddDesignerField(string name)
    {
        _designerFields.Add(name);
    }

    // The type as the statement rewriters read it (_g2448).
    public override int _g211 => Arity;
    public override string _g212 => FullName;
    public override string _g1258 => Name;
    public override List<string> _g1256 => TypeParameters ?? new List<string>();
    public override _g1248 _g1248 => Kind == TypeKind.DotNetStructType ? _g1248.StructureType : Kind == TypeKind.InterfaceType ? _g1248.InterfaceType : Kind == TypeKind.EnumType ? _g1248.EnumType : Kind == TypeKind.ModuleType ? _g1248.ModuleType : Kind == TypeKind.DelegateType ? _g1248.DelegateType : _g1248.ClassType;
    public override Copyright_LorriVik_g1255 Copyright_LorriVik_g1255 => BaseType == null ? null : Reference(BaseType, BaseTypeDetail);
    public override List<Copyright_LorriVik_g1255> _g972 => _implementedTypes.ConvertAll(reference => Reference(reference, null));

    /// <summary>A base type or interface written in this type, as the rewriters take it (resolved when the scan found its type).</summary>
    private Copyright_LorriVik_g1255 Reference(BaseTypeReference reference, TypeDetail resolved)
    {
        return new Copyright_LorriVik_g1255 { _g206 = global::TypeParameters.Count(reference.TypeArguments), _g1531 = reference.ShortName, _g1532 = reference.Name, _g1533 = resolved != null ? resolved.FullName : reference.Name, _g1537 = FullName };
    }
}
