/*
 * Base classes for symbol-table entries. Symbol holds identity, source location and analysis
 * flags, and records the current container id when it is constructed. TypedSymbol adds array,
 * nullability and parameter data, plus a define/tentative-define state. TypeSymbol and
 * InheritableTypeSymbol keep a type's member list and can copy non-private members from a base
 * type found in TypeTable. Each Clone property starts from MemberwiseClone and then reassigns the
 * list fields it lists, so a clone does not reuse those list objects.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace InstantCSharp {
// This class makes it easier to process the major (non-type) symbols in the symbol table.
internal abstract class Symbol
{
    protected Symbol(string name, bool isFromAssembly, bool isAnalyzed, bool isIncomplete, string fileName, string namespaceName)
    {
        // Outside the .NET app mode the check is skipped. Inside it, a symbol must name a source
        // file unless it came from an assembly.
        if (App.IsDotNetApp)
            Debug.Assert(fileName.Length > 0 || isFromAssembly);
        Name = name;
        IsAnalyzed = isAnalyzed;
        IsIncomplete = isIncomplete;
        IsFromAssembly = isFromAssembly;
        // The container is read from the shared SymbolTable at construction time, so a symbol must
        // be created while its intended container is current.
        ContainerId = SymbolTable.Instance.CurrentContainerId;
        FileName = fileName;
        NamespaceName = namespaceName;
    }

    public Symbol Clone
    {
        get
        {
            // MemberwiseClone keeps the runtime subtype and shares reference fields.
            // UsingNamespaces would otherwise be the same list object in both symbols, so it is
            // reassigned from CollectionUtil.Copy.
            var clone = (Symbol)MemberwiseClone();
            clone.UsingNamespaces = CollectionUtil.Copy(UsingNamespaces);
            return clone;
        }
    }

    public SymbolScope Scope { get; protected set; }
    public bool IsAnalyzed { get; protected set; }
    public bool IsIncomplete { get; protected set; }
    public string FileName { get; protected set; }
    public string NamespaceName { get; protected set; }
    public int ContainerId { get; protected set; }
    public List<string> UsingNamespaces { get; private set; } = new List<string>();

    public readonly string Name;
    public readonly bool IsFromAssembly;
}

internal abstract class TypedSymbol : Symbol
{
    protected TypedSymbol(string name, bool isFromAssembly, bool isAnalyzed, bool isIncomplete, string fileName, string namespaceName, bool isNullable, bool isReadOnly, bool isByReference, int arraySpecifierCount, int arrayRank, List<ParameterSymbol> parameters, bool isGeneric, bool isExtension)
        : base(name, isFromAssembly, isAnalyzed, isIncomplete, fileName, namespaceName)
    {
        // The descriptor's array flag is derived from the specifier count, so any count above zero
        // marks the type as an array.
        Type = new TypeDescriptor(isNullable, isReadOnly, isByReference, arraySpecifierCount > 0, arraySpecifierCount, arrayRank, isGeneric, isFromAssembly, isExtension);
        if (!App.IsDotNetApp)
            IsByReference = isByReference;
        ArraySpecifierCount = arraySpecifierCount;
        ArrayRank = arrayRank;
        Parameters = parameters;
        IsNullable = isNullable;
        IsReadOnly = isReadOnly;
    }

    public new TypedSymbol Clone
    {
        get
        {
            // The base getter uses MemberwiseClone, so the object keeps its concrete type and this
            // cast succeeds. Parameters is then rebuilt from each parameter's own Clone instead of
            // keeping the shared list.
            var clone = (TypedSymbol)base.Clone;
            clone.Parameters = CollectionUtil.Copy(Parameters, parameter => parameter.Clone);
            return clone;
        }
    }

    public readonly int ArraySpecifierCount;
    public readonly int ArrayRank;
    public readonly bool IsNullable;
    public readonly bool IsReadOnly;
    public readonly bool IsByReference;
    public readonly TypeDescriptor Type;

    public bool IsDefined { get; private set; }
    public bool IsTentativelyDefined { get; private set; }
    public List<ParameterSymbol> Parameters { get; protected set; }

    public bool HasScope
    {
        get { return Scope != null; }
    }

    public void MarkDefined(bool tentative = false)
    {
        // A tentative mark never clears a definite one. MarkDefined(true) followed by
        // MarkDefined() leaves IsDefined true and IsTentativelyDefined false, while the reverse
        // order leaves both true.
        if (tentative)
            IsTentativelyDefined = true;
        else
        {
            IsDefined = true;
            IsTentativelyDefined = false;
        }
    }
}

internal abstract class TypeSymbol : SymbolTableEntry
{
    public readonly string Namespace;
    public readonly TypeKind Kind;
    public readonly List<string> TypeParameters;
    /// <summary>
    /// Mirrors TypeParameters.Count, or stays 0 when no list was supplied.
    /// </summary>
    public int TypeParameterCount { get; private set; }
    public string FullName { get; private set; }
    public readonly List<MemberSymbol> MemberList = new List<MemberSymbol>();

    protected TypeSymbol(string namespaceName, string fullName, TypeKind kind, List<string> typeParameters)
    {
        Namespace = namespaceName;
        FullName = fullName;
        Kind = kind;
        TypeParameters = typeParameters;
        if (TypeParameters != null)
        {
            TypeParameterCount = TypeParameters.Count;
            return;
        }
        TypeParameterCount = 0;
    }

    public List<MemberSymbol> Members
    {
        // Returns the live list and not a copy, so callers that add to it change the type
        // directly.
        get { return MemberList; }
    }

    public bool HasMember(string name)
    {
        foreach (MemberSymbol member in MemberList)
        {
            // Uses a case-sensitive linear search, and the first member with a matching name is
            // enough.
            if (member.Name == name)
                return true;
        }
        return false;
    }

    public void AddMember(string name, bool isShared, int arraySpecifierCount, int arrayRank, bool isReadOnly, AccessLevel access, bool isOverridable, bool isExtension)
    {
        MemberList.Add(new MemberSymbol(name, true, false, isShared, arraySpecifierCount, arrayRank, isOverridable, isReadOnly, access, isExtension));
    }

    public void AddProperty(string name, bool isReadOnly, AccessLevel access, bool isOverridable)
    {
        // Differs from AddField only in the third MemberSymbol argument. Both create non-shared,
        // non-array entries with no extension flag.
        MemberList.Add(new MemberSymbol(name, true, true, false, 0, 0, isOverridable, isReadOnly, access, false));
    }

    public void AddField(string name, bool isReadOnly, AccessLevel access, bool isOverridable)
    {
        MemberList.Add(new MemberSymbol(name, true, false, false, 0, 0, isOverridable, isReadOnly, access, false));
    }
}

internal abstract class InheritableTypeSymbol : TypeSymbol
{
    public TypeReference BaseType;
    /// <summary>
    /// Stays null until the first AddInterface call, so readers must allow for a null list on types
    /// without interfaces.
    /// </summary>
    public List<TypeReference> Interfaces { get; private set; }

    protected InheritableTypeSymbol(string namespaceName, string fullName, TypeKind kind, List<string> typeParameters)
        : base(namespaceName, fullName, kind, typeParameters)
    {
    }

    public void AddInterface(TypeReference interfaceType)
    {
        if (Interfaces == null)
            Interfaces = new List<TypeReference>();
        Interfaces.Add(interfaceType);
    }

    public void InheritBaseTypeMembers()
    {
        if (BaseType != null)
        {
            // The base type is looked up by name and arity. If it is not found in TypeTable,
            // nothing is inherited and no error is raised.
            ClassSymbol baseTypeSymbol = TypeTable.Instance.FindDeclaredType(BaseType.Name, BaseType.TypeArgumentCount);
            if (baseTypeSymbol != null)
            {
                foreach (MemberSymbol member in baseTypeSymbol.MemberList)
                {
                    // Only the direct base's current MemberList is copied. Grandparent members
                    // arrive only if the base type ran this step first. Every call appends, with
                    // no check against members that are already present.
                    if (!member.IsPrivate)
                        MemberList.Add(member.InheritedCopy);
                }
            }
        }
    }
}

internal abstract class ValueSymbol : Symbol
{
    public readonly bool IsConstant;
    /// <summary>
    /// Stored as given. This layer reads it nowhere.
    /// </summary>
    public readonly int Position;
    public readonly bool IsImplicit;

    protected ValueSymbol(string name, bool isImplicit, bool isConstant, bool isFromAssembly, bool isAnalyzed, bool isIncomplete, string fileName, string namespaceName, int position)
        : base(name, isFromAssembly, isAnalyzed, isIncomplete, fileName, namespaceName)
    {
        IsConstant = isConstant;
        Position = position;
        IsImplicit = isImplicit;
    }

    public new ValueSymbol Clone
    {
        get { return (ValueSymbol)base.Clone; }
    }
}
}
