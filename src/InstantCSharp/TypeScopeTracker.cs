/*
 * Tracks the stack of type scopes entered while one source file is processed. Callers run
 * Initialize per file, then push type scopes with EnterType. On the top scope they record base
 * types, implemented interfaces and generic constraints, and queries such as IsCurrentTypePartial
 * read it back. Method-level type parameters and their first constraints are held beside the stack
 * and cleared separately. Nearly every member works only on Scopes.Peek() and casts it to
 * TypeScope.
 */
using System.Collections.Generic;

namespace InstantCSharp {
internal abstract partial class TypeScopeTracker : ScopeTracker
{
    /// <summary>
    /// Maps each method type parameter to its first parsed constraint only.
    /// </summary>
    private Dictionary<string, string> methodTypeParameterConstraints;

    public string FileName { get; private set; }

    public new TypeScopeTracker Clone
    {
        get
        {
            var clone = (TypeScopeTracker)base.Clone;
            clone.methodTypeParameterConstraints = CollectionUtil.Copy(methodTypeParameterConstraints);
            return clone;
        }
    }

    public void Initialize(string fileName)
    {
        // Clears the scope stack and the method constraints before the new file name is recorded.
        // Leftover scopes from an earlier file would otherwise skew every top-of-stack query.
        ResetScopes();
        methodTypeParameterConstraints = null;
        FileName = fileName;
    }

    public void ClearMethodTypeParameters()
    {
        MethodTypeParameters = null;
        methodTypeParameterConstraints = null;
    }

    public bool IsCurrentTypePartial
    {
        // Reports false on an empty stack. Otherwise the top scope must be a TypeScope, or the
        // cast throws.
        get { return Scopes.Count > 0 && ((TypeScope)Scopes.Peek()).IsPartial; }
    }

    public virtual void SetBaseType(string baseTypeName, string typeArguments)
    {
        if (Scopes != null && Scopes.Count > 0)
            ((TypeScope)Scopes.Peek()).SetBaseType(baseTypeName, typeArguments);
    }

    public List<string> CurrentBaseTypeArguments
    {
        get
        {
            if (Scopes != null && Scopes.Count > 0)
                return ((TypeScope)Scopes.Peek()).BaseTypeArguments;
            return null;
        }
    }

    public int CurrentBaseTypeArgumentCount
    {
        get
        {
            if (Scopes != null && Scopes.Count > 0 && ((TypeScope)Scopes.Peek()).BaseTypeArguments != null)
                return ((TypeScope)Scopes.Peek()).BaseTypeArguments.Count;
            return 0;
        }
    }

    public bool TypeParameterHasConstraint(string typeParameter, string constraint)
    {
        List<string> constraints;
        // Only the current type's constraints are searched. Method constraints held in
        // methodTypeParameterConstraints are not consulted.
        if (Scopes.Count > 0 && ((TypeScope)Scopes.Peek()).Constraints != null && ((TypeScope)Scopes.Peek()).Constraints.TryGetValue(typeParameter, out constraints))
        {
            foreach (string existing in constraints)
            {
                // A cheap exact string match is tried before the IdentifierUtil comparison.
                if (existing == constraint)
                    return true;
                if (IdentifierUtil.AreEqual(existing, constraint))
                    return true;
            }
        }
        return false;
    }

    public void AddImplementedTypes(List<string> typeNames)
    {
        if (Scopes.Count > 0 && typeNames != null && typeNames.Count > 0)
        {
            foreach (string typeName in typeNames)
            {
                string name, typeArguments;
                TypeNameUtil.SplitGenericName(typeName, out name, out typeArguments);
                // The arguments are counted only when argument text exists, so a non-generic name
                // is looked up with arity 0.
                int typeArgumentCount = typeArguments.Length > 0 ? GenericsUtil.CountTypeArguments(typeArguments) : 0;
                string resolvedName;
                ClassSymbol type = TypeTable.Instance.FindType(name, typeArgumentCount, out resolvedName);
                if (type != null)
                {
                    // A resolved type adds its resolved name and its interfaces. An unresolved one
                    // adds only the bare name, without the argument text.
                    Scopes.Peek().BaseTypeNames.Add(resolvedName);
                    TypeTable.Instance.AddInterfaceNames(type.Interfaces, Scopes.Peek().BaseTypeNames);
                }
                else
                    Scopes.Peek().BaseTypeNames.Add(name);
            }
        }
    }

    public void SetMethodTypeParameters(string typeParameterList)
    {
        Dictionary<string, List<string>> constraints;
        // Parsing follows the source language. For any other language MethodTypeParameters is left
        // as it was and the constraint map is cleared.
        if (App.SourceIsVB)
            GenericsUtil.ParseVBTypeParameterList(typeParameterList, out MethodTypeParameters, out constraints);
        else if (App.SourceIsCSharp)
            GenericsUtil.ParseCSharpTypeParameterList(typeParameterList, out MethodTypeParameters, out constraints);
        else
            constraints = null;

        if (constraints == null)
            methodTypeParameterConstraints = null;
        else
        {
            methodTypeParameterConstraints = new Dictionary<string, string>();
            foreach (string typeParameter in constraints.Keys)
                methodTypeParameterConstraints.Add(typeParameter, constraints[typeParameter][0]);
        }

        if (App.RegisterTypeParameterNames && MethodTypeParameters != null)
        {
            foreach (string typeParameter in MethodTypeParameters)
                NameRegistry.Register(typeParameter);
        }
    }

    public void EnterType(string name, List<string> typeParameters, Dictionary<string, List<string>> constraints, TypeKind kind, bool isPartial)
    {
        // Entering a type whose name matches the top scope pushes nothing. A matching exit must
        // therefore not assume a push happened.
        if (Scopes.Count > 0 && Scopes.Peek().Name == name)
            return;

        var scope = new TypeScope(name, typeParameters, kind, isPartial);
        scope.Constraints = constraints;
        Scopes.Push(scope);
        // The update methods run after the push, so they see the new scope as current.
        UpdateTypeParameters();
        UpdateBaseTypes();
    }

    public void AddBaseTypeNames(string typeName, int typeArgumentCount)
    {
        if (Scopes.Count > 0 && typeName.Length > 0)
        {
            ClassSymbol lastBaseType = null;
            var names = new List<string>();
            // The collected names run from the type itself to its interfaces, then to each base
            // type and that base's interfaces, in the order GetBaseTypes yields them.
            ClassSymbol type = TypeTable.Instance.FindType(typeName, typeArgumentCount);
            if (type != null)
            {
                names.Add(type.FullName);
                TypeTable.Instance.AddInterfaceNames(type.Interfaces, names);
                foreach (ClassSymbol baseType in TypeTable.Instance.GetBaseTypes(type))
                {
                    names.Add(baseType.FullName);
                    TypeTable.Instance.AddInterfaceNames(baseType.Interfaces, names);
                    lastBaseType = baseType;
                }
            }
            // When the type is unresolved or has no base types, external names are sought for the
            // original name. Otherwise the search starts from the last found base's own base
            // reference.
            if (lastBaseType == null)
                AddExternalBaseTypeNames(typeName, typeArgumentCount, names);
            else if (lastBaseType.BaseType != null)
                AddExternalBaseTypeNames(lastBaseType.BaseType.Name, lastBaseType.BaseType.TypeArgumentCount, names);
            // Nothing is added to the scope when the lookups yield no names.
            if (names.Count > 0)
                Scopes.Peek().BaseTypeNames.AddRange(names);
        }
    }

    protected TypeScopeTracker()
    {
    }

    protected class TypeScope : Scope
    {
        public readonly bool IsPartial;
        public Dictionary<string, List<string>> Constraints;
        public List<string> BaseTypeArguments { get; private set; }
        /// <summary>
        /// Empty strings rather than null mean that no base type has been set, so callers can test
        /// lengths without null checks.
        /// </summary>
        public string BaseTypeNamespace { get; private set; } = "";
        public string BaseTypeName { get; private set; } = "";
        public string BaseTypeFullName { get; private set; } = "";

        public TypeScope(string name, List<string> typeParameters, TypeKind kind, bool isPartial)
            : base(name, typeParameters, kind)
        {
            BaseTypeNamespace = "";
            BaseTypeName = "";
            BaseTypeFullName = "";
            BaseTypeArguments = null;
            IsPartial = isPartial;
        }

        public new TypeScope Clone
        {
            get
            {
                var clone = (TypeScope)base.Clone;
                // Constraints and BaseTypeArguments are reassigned from CollectionUtil.Copy, so
                // the clone does not keep the original's objects.
                clone.Constraints = CollectionUtil.Copy(Constraints);
                clone.BaseTypeArguments = CollectionUtil.Copy(BaseTypeArguments);
                return clone;
            }
        }

        public void SetBaseType(string baseTypeName, string typeArguments)
        {
            BaseTypeName = baseTypeName;
            // Empty argument text gives null arguments and an arity of 0 for the lookup below.
            BaseTypeArguments = typeArguments.Length == 0 ? null : GenericsUtil.SplitTypeArguments(typeArguments);
            int typeArgumentCount = BaseTypeArguments == null ? 0 : BaseTypeArguments.Count;
            ClassSymbol baseType = TypeTable.Instance.FindType(baseTypeName, typeArgumentCount);
            if (baseType != null)
            {
                BaseTypeNamespace = baseType.Namespace;
                BaseTypeFullName = baseType.FullName;
            }
            else
            {
                // For an unresolved base, the namespace comes from the qualifier of the name as
                // written, and the full name is that written name unchanged.
                BaseTypeNamespace = TypeNameUtil.GetQualifier(baseTypeName);
                BaseTypeFullName = baseTypeName;
            }
        }
    }
}
}
