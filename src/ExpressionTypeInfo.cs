/*
 * Classifies a type named in source text and rewrites the code around an expression of that type.
 * The constructor resolves the name against user, framework and referenced type tables. It sets
 * kind flags (primitive, enum, interface, delegate, nullable) and collection traits found on the
 * type, its bases and its interfaces. It then builds nested instances for an array element, a
 * generic element or a default indexer's return type. AdjustExpression takes an expression's span
 * in code and, pass by pass, steps through each following index into those nested instances,
 * editing code in place and moving start and end. Two static fields, shared by all instances, cut
 * off indexer return types that lead back to a type already being built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

/// <summary>
/// Instances nest: constructing one may construct others for element and indexer types, and those
/// resolve their own in turn, so construction work grows with the depth of the type's element and
/// indexer chain.
/// </summary>
internal class ExpressionTypeInfo : TypeInfoBase {
    /// <summary>
    /// Built once per instance from the name, generic arguments and array suffix, and applied to
    /// the code on every pass of AdjustExpression that reaches this instance.
    /// </summary>
    private readonly TypeMemberAdjuster memberAdjuster;
    private readonly bool isVBCollection;
    private readonly bool isString;
    private readonly bool isChar;
    private readonly bool isDecimal;
    private readonly bool isIntegral;
    private readonly bool isUnsignedLong;
    private readonly bool isNullable;
    private readonly bool isInterface;
    /// <summary>
    /// Member list of the resolved user type, else of the framework type. It stays null when
    /// neither resolved, which turns off the member access conversion in AdjustExpression.
    /// </summary>
    private readonly List<MemberEntry> typeMembers;
    /// <summary>
    /// These trait flags are written by CheckTypeTraits after the readonly fields are settled. Each
    /// is only ever turned from false to true, so the calls for the type, its bases and its
    /// interfaces add up.
    /// </summary>
    private bool isQueryable;
    private bool isDictionary;
    private bool isDataTable;
    private bool isEnumerableSource;
    private bool isQueryableSource;
    /// <summary>
    /// The same type without its array suffix; returned when an index covering the full rank is
    /// stepped into.
    /// </summary>
    private ExpressionTypeInfo arrayElementType;
    /// <summary>
    /// Element type taken from a generic collection's element type argument; only
    /// ResolveElementType builds it.
    /// </summary>
    private ExpressionTypeInfo collectionElementType;
    /// <summary>
    /// Return type of the first default property, set only when one is found and the recursion
    /// guard does not cut it off.
    /// </summary>
    private ExpressionTypeInfo indexerType;
    public readonly bool IsObject;
    /// <summary>
    /// Generic parameter count of the base type; zero when there is no base type.
    /// </summary>
    public readonly int BaseTypeParameterCount;
    public readonly bool IsIndexable;
    public readonly bool IsDelegate;
    /// <summary>
    /// Cached members of System.Array, filled on first use of ArrayMembers.
    /// </summary>
    private static List<MemberEntry> arrayMembers;
    /// <summary>
    /// Set while building an indexer return type whose short name matches the type itself, so the
    /// nested instance skips resolving its own indexer.
    /// </summary>
    private static bool resolvingIndexerType;
    // Names of the types whose indexer return type is being built, so that indexers returning
    // each other end after one round.
    private static readonly HashSet<string> typesResolvingIndexer = new HashSet<string>();

    /// <summary>
    /// Besides plain enumerable types, set for dictionaries and queryable types, whose checks set
    /// it together with their own flags.
    /// </summary>
    public bool IsEnumerable {
        get;
        private set;
    }

    /// <summary>
    /// Stays empty when neither a user nor a framework base type is found.
    /// </summary>
    public readonly string BaseTypeName = "";

    /// <summary>
    /// Order matters here. Array data and ParameterCount must be set before ResolveType and the
    /// trait checks read them. All flags must be set before the element type is resolved and
    /// IsIndexable is computed at the end. Nested instances get an empty declaration.
    /// </summary>
    public ExpressionTypeInfo(string typeName, string genericArguments, string arraySuffix, bool isDelegate, DeclarationInfo declaration, bool includeReferences) {
        TypeName = typeName;
        GenericArguments = genericArguments;
        Declaration = declaration;
        if (GenericArguments.Length > 0) {
            // ParameterCount keeps its default when the name has no generic arguments.
            ParameterCount = TypeTextHelper.CountArguments(GenericArguments);
        }
        if (arraySuffix.Length > 0) {
            IsArray = true;
            ArraySuffix = arraySuffix;
            // Counts '[' characters, so "[]" and "[,]" both give 1 and "[][]" gives 2.
            ArrayRank = StringUtil.CountChar(ArraySuffix, '[');
        }
        UserTypeInfo userType;
        FrameworkTypeInfo frameworkType;
        string frameworkTypeName, referencedTypeName;
        // The two names are read with .Length below, so they must come back non-null even when
        // nothing resolves.
        ResolveType(includeReferences, out userType, out frameworkType, out frameworkTypeName, out referencedTypeName);
        TypeReference baseType = null;
        // The user type's base wins; the framework base is used only when no user type was found.
        if (userType != null) {
            baseType = userType.BaseType;
            if (baseType != null) {
                BaseTypeName = baseType.TypeName;
                BaseTypeParameterCount = baseType.ParameterCount;
            }
        } else if (frameworkType != null && frameworkType.BaseType != null) {
            BaseTypeName = frameworkType.BaseType.Name;
            BaseTypeParameterCount = frameworkType.BaseType.ParameterCount;
        }
        // A resolved System.Array without a written suffix is treated as a one-dimensional array,
        // giving ArraySuffix "[]" and ArrayRank 1.
        if (!IsArray && frameworkTypeName == "System.Array") {
            IsArray = true;
            ArraySuffix = "[]";
            ArrayRank = 1;
        }
        PrimitiveType primitiveType;
        // User types and generic types are never primitive. For the others the resolved framework
        // name is preferred for the lookup, with the raw name as fallback.
        if (userType != null) {
            primitiveType = PrimitiveType.None;
        } else {
            if (GenericArguments.Length > 0) {
                primitiveType = PrimitiveType.None;
            } else if (frameworkTypeName.Length > 0) {
                primitiveType = PrimitiveTypes.FromFrameworkName(frameworkTypeName);
            } else {
                primitiveType = PrimitiveTypes.FromName(TypeName);
            }
            // Nullable is recognized only by the resolved framework name System.Nullable, so an
            // unresolved name is never marked nullable.
            if (primitiveType == PrimitiveType.None) {
                if (frameworkTypeName.Length > 0 && frameworkTypeName == "System.Nullable") {
                    isNullable = true;
                }
            } else {
                // Among integral types only the unsigned long case gets a flag of its own, since
                // only it needs arithmetic adjustment later.
                isIntegral = PrimitiveTypes.IsIntegral(primitiveType);
                if (isIntegral) {
                    if (primitiveType == PrimitiveType.UnsignedLong) {
                        isUnsignedLong = true;
                    }
                } else {
                    // Primitives outside these four cases and the integral ones set no flag and
                    // fall through to the generic handling in AdjustExpression.
                    switch (primitiveType) {
                        case PrimitiveType.String: {
                                isString = true;
                                break;
                            }
                        case PrimitiveType.Char: {
                                isChar = true;
                                break;
                            }
                        case PrimitiveType.Decimal: {
                                isDecimal = true;
                                break;
                            }
                        case PrimitiveType.Object: {
                                IsObject = true;
                                break;
                            }
                    }
                }
            }
        }
        // Framework kinds win over user kinds. With neither resolved, the name is checked against
        // the known enums, then for the delegate suffix, then against the helper collection class
        // name. A caller's isDelegate flag marks any non-enum, non-interface type as a delegate.
        if (primitiveType == PrimitiveType.None) {
            if (frameworkType != null) {
                if (frameworkType.Kind == TypeKind.EnumType) {
                    IsEnum = true;
                } else if (frameworkType.Kind == TypeKind.InterfaceType) {
                    isInterface = true;
                } else if (isDelegate || frameworkType.Kind == TypeKind.DelegateType) {
                    IsDelegate = true;
                }
            } else if (userType != null) {
                if (userType.Kind == TypeKind.EnumType) {
                    IsEnum = true;
                } else if (userType.Kind == TypeKind.InterfaceType) {
                    isInterface = true;
                } else if (isDelegate || userType.Kind == TypeKind.DelegateType) {
                    IsDelegate = true;
                }
            } else {
                string enumName;
                IsEnum = KnownEnums.TryGet(TypeName, out enumName);
                if (!IsEnum) {
                    if (isDelegate || StringUtil.EndsWithAt(TypeName, -1, TypeNameSuffixes.Delegate, false, true, true)) {
                        IsDelegate = true;
                    } else if (GenericArguments.Length == 0 && TypeName == HelperClassesVBToCSharp.VBCollectionClassName) {
                        HasDefaultIndexer = true;
                        isVBCollection = true;
                    }
                }
            }
            // Lookup order is framework, referenced, user. HasDefaultIndexer is reassigned here,
            // so it ends true only when at least one default property is found.
            if (!IsEnum && !IsDelegate && !isVBCollection) {
                if (frameworkTypeName.Length > 0) {
                    DefaultProperties = FrameworkTypes.Instance.GetDefaultProperties(frameworkTypeName, ParameterCount);
                } else if (referencedTypeName.Length > 0) {
                    DefaultProperties = FrameworkTypes.Instance.GetReferencedDefaultProperties(referencedTypeName, ParameterCount);
                } else if (userType != null) {
                    DefaultProperties = UserTypes.Instance.GetDefaultProperties(userType.Name, ParameterCount);
                }
                HasDefaultIndexer = DefaultProperties != null && DefaultProperties.Count > 0;
            }
            // The type's own traits are checked against its resolved names. Base types and
            // interfaces are walked only for types that did not resolve to a framework name.
            if (!IsEnum) {
                CheckTypeTraits(TypeName, ParameterCount, true, userType != null ? userType.Name : "", frameworkTypeName, referencedTypeName);
                if (frameworkTypeName.Length == 0) {
                    CheckBaseTypes(baseType, TypeName, ParameterCount, userType != null);
                }
            }
        }
        if (userType != null) {
            typeMembers = userType.Members;
        } else if (frameworkType != null) {
            typeMembers = frameworkType.Members;
        }
        memberAdjuster = new TypeMemberAdjuster(TypeName, GenericArguments, ArraySuffix);
        // System.Array is excluded, so a resolved Array gets no element type and stepping into its
        // index returns null.
        if (ArraySuffix.Length > 0 && frameworkTypeName != "System.Array") {
            arrayElementType = new ExpressionTypeInfo(TypeName, GenericArguments, "", isDelegate, Declaration, includeReferences);
        } else if (primitiveType == PrimitiveType.None && !IsDelegate && !IsEnum && !isNullable) {
            ResolveElementType(includeReferences, isVBCollection);
        }
        // Computed last, after the element type step, because ResolveElementType can set
        // HasDefaultIndexer for generic collections.
        IsIndexable = IsArray || HasDefaultIndexer || isString || isQueryable || IsEnumerable || isDataTable || isQueryableSource || isEnumerableSource;
    }

    public bool SupportsIndexing {
        get {
            return IsIndexable;
        }
    }

    /// <summary>
    /// Walks the base type chain depth first, checking each base name and its interfaces as
    /// unresolved names. Bases in the System namespace are checked by name only. A user base is
    /// followed through its own base until BaseType is null, while a non-user base gets its
    /// framework interfaces checked. Then the interfaces of the type at this level are checked.
    /// </summary>
    private void CheckBaseTypes(TypeReference baseType, string typeName, int parameterCount, bool isUserType) {
        if (baseType != null) {
            string baseName = NameResolver.Qualify(baseType.TypeName);
            CheckTypeTraits(baseName, baseType.ParameterCount, false, "", "", "");
            if (!TextUtil.StartsWith(baseName, "System.")) {
                UserTypeInfo baseUserType;
                if (UserTypes.Instance.TryGetType(baseType.TypeName, baseType.ParameterCount, out baseUserType)) {
                    HashSet<TypeReference> baseInterfaces = new HashSet<TypeReference>();
                    UserTypes.Instance.CollectDeclaredInterfaces(baseUserType.Name, baseUserType.ParameterCount, baseInterfaces);
                    foreach (TypeReference baseInterface in baseInterfaces) {
                        string interfaceName = NameResolver.Qualify(baseInterface.TypeName);
                        CheckTypeTraits(interfaceName, baseInterface.ParameterCount, false, "", "", "");
                    }
                    // Stops before the next level when cancellation is requested; flags already
                    // set stay set.
                    if (App.CancelRequested) {
                        return;
                    }
                    CheckBaseTypes(baseUserType.BaseType, baseUserType.Name, baseUserType.ParameterCount, true);
                } else {
                    // Non-user bases have only their framework interfaces checked, and their own
                    // bases are not followed.
                    HashSet<FrameworkTypeReference> frameworkInterfaces = FrameworkTypes.Instance.GetInterfaces(baseType.TypeName, baseType.ParameterCount);
                    if (frameworkInterfaces != null) {
                        foreach (FrameworkTypeReference frameworkInterface in frameworkInterfaces) {
                            string interfaceName = NameResolver.Qualify(frameworkInterface.Name);
                            CheckTypeTraits(interfaceName, frameworkInterface.ParameterCount, false, "", "", "");
                        }
                    }
                }
            }
        }
        // For a user type every collected interface is checked. Interfaces outside System also
        // have their framework interfaces checked, which catches traits inherited through them.
        if (isUserType) {
            HashSet<TypeReference> interfaces = new HashSet<TypeReference>();
            UserTypes.Instance.CollectInterfaces(typeName, parameterCount, interfaces);
            foreach (TypeReference implemented in interfaces) {
                string implementedName = NameResolver.Qualify(implemented.TypeName);
                CheckTypeTraits(implementedName, implemented.ParameterCount, false, "", "", "");
                if (!TextUtil.StartsWith(implementedName, "System.")) {
                    HashSet<FrameworkTypeReference> inherited = FrameworkTypes.Instance.GetInterfaces(implementedName, implemented.ParameterCount);
                    if (inherited != null) {
                        foreach (FrameworkTypeReference inheritedInterface in inherited) {
                            string inheritedName = NameResolver.Qualify(inheritedInterface.Name);
                            CheckTypeTraits(inheritedName, inheritedInterface.ParameterCount, false, "", "", "");
                        }
                    }
                }
            }
        } else if (!TextUtil.StartsWith(typeName, "System.")) {
            HashSet<FrameworkTypeReference> frameworkInterfaces = FrameworkTypes.Instance.GetInterfaces(typeName, parameterCount);
            if (frameworkInterfaces != null) {
                foreach (FrameworkTypeReference frameworkInterface in frameworkInterfaces) {
                    string interfaceName = NameResolver.Qualify(frameworkInterface.Name);
                    CheckTypeTraits(interfaceName, frameworkInterface.ParameterCount, false, "", "", "");
                }
            }
        }
    }

    /// <summary>
    /// With resolved true, matches use the resolved framework, referenced or user name. With false,
    /// the qualified typeName is compared directly and the type tables are asked whether it
    /// implements each trait. The DataTable and dictionary checks return at once on a match,
    /// skipping the later checks in that call. Each flag is tested only while false, so repeated
    /// calls add traits and never clear any.
    /// </summary>
    private void CheckTypeTraits(string typeName, int parameterCount, bool resolved = false, string userTypeName = "", string frameworkTypeName = "", string referencedTypeName = "") {
        if (!isDataTable) {
            if (resolved) {
                if (frameworkTypeName == "System.Data.DataTable") {
                    isDataTable = true;
                    return;
                }
            } else if (typeName == "System.Data.DataTable") {
                isDataTable = true;
                return;
            }
        }
        // Needs exactly two generic parameters, so a non-generic Dictionary name does not match. A
        // match also marks the type enumerable.
        if (!isDictionary && parameterCount == 2) {
            if (resolved) {
                if (frameworkTypeName == "System.Collections.Generic.Dictionary" || frameworkTypeName == "System.Collections.Generic.IDictionary") {
                    isDictionary = true;
                    IsEnumerable = true;
                    return;
                }
            } else if (typeName == "System.Collections.Generic.Dictionary" || typeName == "System.Collections.Generic.IDictionary") {
                isDictionary = true;
                IsEnumerable = true;
                return;
            }
        }
        // Resolved names ask the tables directly; unresolved names ask whether the full or short
        // name implements a queryable source.
        if (!isQueryableSource) {
            if (resolved) {
                if (frameworkTypeName.Length > 0) {
                    isQueryableSource = FrameworkTypes.Instance.IsQueryableSource(frameworkTypeName, parameterCount);
                } else if (referencedTypeName.Length > 0) {
                    isQueryableSource = FrameworkTypes.Instance.IsReferencedQueryableSource(referencedTypeName, parameterCount);
                }
            } else if (FrameworkTypes.Instance.ImplementsQueryableSource(typeName, TypeNameParser.GetShortName(typeName), parameterCount) || FrameworkTypes.Instance.ImplementsQueryableSource(typeName, TypeNameParser.GetShortName(typeName), parameterCount)) {
                isQueryableSource = true;
            }
        }
        // Not tested once the type is a queryable source, so a queryable source found first keeps
        // this flag false.
        if (!isEnumerableSource && !isQueryableSource) {
            if (resolved) {
                if (frameworkTypeName.Length > 0) {
                    isEnumerableSource = FrameworkTypes.Instance.IsEnumerableSource(frameworkTypeName, parameterCount);
                } else if (referencedTypeName.Length > 0) {
                    isEnumerableSource = FrameworkTypes.Instance.IsReferencedEnumerableSource(referencedTypeName, parameterCount);
                }
            } else if (FrameworkTypes.Instance.ImplementsEnumerableSource(typeName, TypeNameParser.GetShortName(typeName), parameterCount) || FrameworkTypes.Instance.ImplementsEnumerableSource(typeName, TypeNameParser.GetShortName(typeName), parameterCount)) {
                isEnumerableSource = true;
            }
        }
        if (!isQueryable) {
            if (resolved) {
                if (userTypeName.Length > 0) {
                    if (UserTypes.Instance.Implements(userTypeName, parameterCount, "IQueryable")) {
                        isQueryable = true;
                        IsEnumerable = true;
                    }
                } else if (frameworkTypeName.Length > 0) {
                    // A count below two accepts both IQueryable and IQueryable with one argument.
                    if ((parameterCount < 2 && frameworkTypeName == "System.Linq.IQueryable") || FrameworkTypes.Instance.IsQueryable(frameworkTypeName)) {
                        isQueryable = true;
                        IsEnumerable = true;
                    }
                } else if (referencedTypeName.Length > 0) {
                    if (FrameworkTypes.Instance.IsReferencedQueryable(referencedTypeName)) {
                        isQueryable = true;
                        IsEnumerable = true;
                    }
                } else if (parameterCount < 2 && typeName == "IQueryable") {
                    isQueryable = true;
                    IsEnumerable = true;
                }
            } else if ((parameterCount < 2 && typeName == "System.Linq.IQueryable") || FrameworkTypes.Instance.ImplementsQueryable(typeName, parameterCount) || UserTypes.Instance.Implements(typeName, parameterCount, "IQueryable") || (parameterCount < 2 && typeName == "IQueryable")) {
                isQueryable = true;
                IsEnumerable = true;
            }
        }
        if (!IsEnumerable) {
            if (resolved) {
                if (userTypeName.Length > 0) {
                    IsEnumerable = UserTypes.Instance.Implements(userTypeName, parameterCount, "IEnumerable");
                } else if (frameworkTypeName.Length > 0) {
                    // The generic IEnumerable needs exactly one parameter and the non-generic one
                    // none. Any other count falls through to the table lookup.
                    IsEnumerable = (parameterCount == 1 && frameworkTypeName == "System.Collections.Generic.IEnumerable") || (parameterCount == 0 && frameworkTypeName == "System.Collections.IEnumerable") || FrameworkTypes.Instance.IsEnumerable(frameworkTypeName);
                } else if (referencedTypeName.Length > 0) {
                    IsEnumerable = FrameworkTypes.Instance.IsReferencedEnumerable(referencedTypeName);
                } else if (parameterCount < 2 && typeName == "IEnumerable") {
                    IsEnumerable = true;
                }
            } else if ((parameterCount == 1 && typeName == "System.Collections.Generic.IEnumerable") || (parameterCount == 0 && typeName == "System.Collections.IEnumerable") || FrameworkTypes.Instance.ImplementsEnumerable(typeName, parameterCount) || UserTypes.Instance.Implements(typeName, parameterCount, "IEnumerable") || (parameterCount < 2 && typeName == "IEnumerable")) {
                IsEnumerable = true;
            }
        }
    }

    /// <summary>
    /// When GetMembers leaves the field null, the lookup runs again on the next access.
    /// </summary>
    private static List<MemberEntry> ArrayMembers {
        get {
            if (arrayMembers == null) {
                FrameworkTypes.Instance.GetMembers("System.Array", 0, out arrayMembers);
            }
            return arrayMembers;
        }
    }

    /// <summary>
    /// True only for generic collections whose element type resolved to an enum.
    /// </summary>
    public bool HasEnumElementType {
        get {
            return collectionElementType != null && collectionElementType.IsEnum;
        }
    }

    /// <summary>
    /// With nested true, the indexer type of the indexer type is reported when it exists, and this
    /// type's own indexer type otherwise. The array suffix is reported empty in every case.
    /// </summary>
    public override bool TryGetIndexerType(bool nested, out string typeName, out string genericArguments, out string arraySuffix) {
        if (indexerType != null) {
            if (nested && indexerType.indexerType != null) {
                typeName = indexerType.indexerType.TypeName;
                genericArguments = indexerType.indexerType.GenericArguments;
                arraySuffix = "";
            } else {
                typeName = indexerType.TypeName;
                genericArguments = indexerType.GenericArguments;
                arraySuffix = "";
            }
            return true;
        }
        typeName = "";
        genericArguments = "";
        arraySuffix = "";
        return false;
    }

    /// <summary>
    /// A generic type becomes a collection when its name is a known generic collection and its
    /// element type argument is usable; it then gets a default indexer and an element instance. A
    /// non-generic type with a default indexer gets indexerType from the first default property's
    /// return type, except for the helper collection class.
    /// </summary>
    private void ResolveElementType(bool includeReferences, bool isCollectionClass) {
        if (GenericArguments.Length > 0) {
            IsGenericCollection = TypeNameParser.IsGenericCollection(TypeName);
            if (IsGenericCollection) {
                // Arguments naming nested Enumerator, KeyCollection or ValueCollection types, an
                // empty element argument, or one containing '(' leave the type as a plain
                // non-collection with no element type.
                if (TextUtil.EndsWith(GenericArguments, ".Enumerator") || TextUtil.EndsWith(GenericArguments, ".KeyCollection") || TextUtil.EndsWith(GenericArguments, ".ValueCollection")) {
                    IsGenericCollection = false;
                    return;
                }
                string elementType = TypeTextHelper.GetElementTypeArgument(GenericArguments);
                if (elementType.Length == 0) {
                    IsGenericCollection = false;
                    return;
                }
                if (TextUtil.Contains(elementType, '(')) {
                    IsGenericCollection = false;
                    return;
                }
                HasDefaultIndexer = true;
                string elementName, elementArguments, elementSuffix;
                TypeNameParser.Split(elementType, out elementName, out elementArguments, out elementSuffix);
                collectionElementType = new ExpressionTypeInfo(elementName, elementArguments, elementSuffix, false, new DeclarationInfo(), includeReferences);
            }
        } else if (HasDefaultIndexer && !isCollectionClass && !resolvingIndexerType && DefaultProperties != null && !typesResolvingIndexer.Contains(TypeName)) {
            string returnTypeName, returnArguments, returnSuffix;
            DefaultProperties[0].GetReturnType(out returnTypeName, out returnArguments, out returnSuffix);
            string shortName = TypeNameParser.GetShortName(returnTypeName);
            // Example: a type Ns.Row whose indexer returns Row gives true, since Ns.Row ends with
            // ".Row".
            resolvingIndexerType = TypeName == shortName || TextUtil.EndsWith(TypeName, "." + shortName);
            typesResolvingIndexer.Add(TypeName);
            try {
                TypeArguments.Normalize(ref returnArguments, ref returnSuffix);
                string qualifiedName = NameResolver.Qualify(returnTypeName);
                indexerType = new ExpressionTypeInfo(qualifiedName, returnArguments, returnSuffix, false, new DeclarationInfo(), includeReferences);
            } finally {
                typesResolvingIndexer.Remove(TypeName);
                resolvingIndexerType = false;
            }
        }
    }

    /// <summary>
    /// Reports the collection element only when it is itself indexable and its type text can be
    /// produced. Otherwise all outputs are empty and the result is false.
    /// </summary>
    public bool TryGetElementType(out string typeName, out string genericArguments, out string arraySuffix) {
        if (collectionElementType != null && collectionElementType.IsIndexable && collectionElementType.TryGetTypeText("", false, out typeName, out genericArguments, out arraySuffix, false)) {
            return true;
        }
        typeName = "";
        genericArguments = "";
        arraySuffix = "";
        return false;
    }

    /// <summary>
    /// Moves position past one index that follows it in code and returns the instance for the
    /// indexed value, or null when no index applies. expression grows by the index text so later
    /// conversions see the full access, and kind tells which of the three paths was taken.
    /// </summary>
    private ExpressionTypeInfo StepIntoIndex(ref string code, ref string expression, ref int position, out IndexKind kind) {
        kind = IndexKind.None;
        if (IsArray) {
            if (position < code.Length && StringUtil.NextNonSpaceChar(code, position) == '[') {
                int openIndex = code.IndexOf('[', position);
                char firstChar = StringUtil.NextNonSpaceChar(code, openIndex + 1);
                // Empty, comma-led or nested-bracket contents are not element accesses and are
                // skipped.
                if (firstChar != ']' && firstChar != ',' && firstChar != '[') {
                    int closeIndex, dimensions;
                    // FindArrayClose reports how many dimensions it saw, and only an access with
                    // all ArrayRank dimensions yields the element type. A partial access still has
                    // its index converted and position moved, but returns null.
                    closeIndex = Brackets.FindArrayClose(code, openIndex, ArrayRank, out dimensions);
                    if (closeIndex > -1) {
                        Conversions.ConvertArrayIndex(ref code, ArrayRank, openIndex, ref closeIndex);
                        position = closeIndex + 1;
                        if (dimensions == ArrayRank) {
                            expression = expression + code.Substring(openIndex, 1 + closeIndex - openIndex);
                            if (arrayElementType != null) {
                                kind = IndexKind.ArrayObjectType;
                                return arrayElementType;
                            }
                            return null;
                        }
                    }
                }
            }
        } else if (IsGenericCollection) {
            if (collectionElementType == null) {
                return null;
            }
            if (position < code.Length && StringUtil.NextNonSpaceChar(code, position) == '[') {
                int openIndex = code.IndexOf('[', position);
                int closeIndex = Brackets.FindClose(code, openIndex);
                if (closeIndex > -1) {
                    // Unlike the array path, the appended text starts at position, so any spaces
                    // before the bracket are kept in expression.
                    expression = expression + code.Substring(position, 1 + closeIndex - position);
                    position = closeIndex + 1;
                    kind = IndexKind.GenericCollection;
                    return collectionElementType;
                }
            }
        } else if (indexerType != null && position < code.Length && StringUtil.NextNonSpaceChar(code, position) == '[') {
            int openIndex = code.IndexOf('[', position);
            // Empty brackets are not an index and leave the position unchanged.
            if (StringUtil.NextNonSpaceChar(code, openIndex + 1) != ']') {
                int closeIndex = Brackets.FindClose(code, openIndex);
                if (closeIndex > -1) {
                    expression = expression + code.Substring(position, 1 + closeIndex - position);
                    position = closeIndex + 1;
                    kind = IndexKind.NonGenericTypeWithIndexer;
                    return indexerType;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Rewrites the code around one expression spanning start to end, and a cast text may replace
    /// this type with a freshly built one. The first pass handles the expression itself. Each later
    /// pass steps one index deeper and handles the indexed value, until no steppable type remains,
    /// an index is missing or a pass returns. handled is set only when a member access conversion
    /// succeeds.
    /// </summary>
    public void AdjustExpression(ref string code, string expression, ref int start, ref int end, string castText, out bool handled) {
        handled = false;
        string typeName = TypeName;
        string genericArguments = GenericArguments;
        string arraySuffix = ArraySuffix;
        ExpressionTypeInfo current;
        if (TypeTextHelper.TryGetCastType(castText, Declaration, expression, ref typeName, ref genericArguments, ref arraySuffix, false)) {
            current = new ExpressionTypeInfo(typeName, genericArguments, arraySuffix, false, new DeclarationInfo(), false);
        } else {
            current = this;
        }
        // A parenthesized expression has its span widened to take in the parentheses. The finally
        // shrinks it by one on each side, even when a pass has moved end or returned early.
        bool parenthesized = TypeNameParser.IsParenthesized(code, start, end);
        if (parenthesized) {
            end = end + 1;
            start = start - 1;
        }
        try {
            string currentExpression = code.Substring(start, end - start);
            bool first = true;
            // Only arrays, generic collections and types with an indexer type can be stepped into,
            // so for any other type the loop runs once.
            while (first || current.IsGenericCollection || current.indexerType != null || current.IsArray) {
                if (first) {
                    first = false;
                } else {
                    IndexKind kind;
                    current = current.StepIntoIndex(ref code, ref currentExpression, ref end, out kind);
                    // A missing or unconvertible index ends the adjustment; the finally still
                    // restores a parenthesized span.
                    if (current == null) {
                        return;
                    }
                }
                // Nullable values get their value access converted. Otherwise an enclosing call to
                // the temporary null-propagation marker is converted instead. start and end are
                // then shifted by however far the conversion moved the marker's start, so the span
                // still covers the same text.
                if (current.isNullable) {
                    NullableConversions.ConvertValueAccess(ref code, currentExpression, ref start, ref end, false);
                } else if (end < code.Length && StringUtil.NextNonSpaceChar(code, end) == ')') {
                    int closeParen = code.IndexOf(')', end);
                    int openParen = Brackets.FindOpen(code, closeParen);
                    // openParen > 0 leaves at least one character before the parenthesis for the
                    // marker to end at.
                    if (openParen > 0 && StringUtil.EndsWithAt(code, openParen - 1, "DorbevoTempNullPropagationOperator", false, true, true)) {
                        int operatorEnd = closeParen + 1;
                        int operatorStart = TextUtil.LastIndexOf(code, "DorbevoTempNullPropagationOperator", openParen);
                        int originalStart = operatorStart;
                        string operatorExpression = code.Substring(operatorStart, operatorEnd - operatorStart);
                        NullableConversions.ConvertValueAccess(ref code, operatorExpression, ref operatorStart, ref operatorEnd, true);
                        start = start + (operatorStart - originalStart);
                        end = end + (operatorStart - originalStart);
                    }
                }
                current.memberAdjuster.Apply(ref code, ref start, ref end);
                // After the array-specific conversion, a following member is converted against
                // System.Array's members. When no '.' follows, the loop moves on to the next
                // index, and a failed member conversion ends the loop.
                if (current.IsArray) {
                    AdjustArrayAccess(ref code, currentExpression, current.TypeName, current.GenericArguments, current.ArrayRank, ref start, ref end);
                    if (end >= code.Length || StringUtil.NextNonSpaceChar(code, end) != '.') {
                        continue;
                    }
                    if (!Conversions.ConvertMemberAccess(ref code, currentExpression, "System.Array", ArrayMembers, start, end)) {
                        break;
                    }
                    handled = true;
                    return;
                }
                // Turns an indexed Keys or Values call into an element call, e.g. d.Keys(0)
                // becomes d.Keys.ElementAtOrDefault(0). The insertion lies after end, so the span
                // is unchanged, and nothing is inserted when the parenthesis has no match.
                if (current.isDictionary && end < code.Length) {
                    string remainder = code.Substring(end);
                    if (TextUtil.StartsWith(remainder, ".Values(") || TextUtil.StartsWith(remainder, ".Keys(")) {
                        int argumentsOpen = code.IndexOf('(', end);
                        if (Brackets.FindClose(code, argumentsOpen) > -1) {
                            code = code.Insert(argumentsOpen, ".ElementAtOrDefault");
                        }
                    }
                }
                // These branches are exclusive. A type is handled as the helper collection, a
                // default-indexer type, a DataTable, a queryable or enumerable source, or, failing
                // all of these, by its scalar kind.
                if (current.isVBCollection) {
                    AdjustVBCollectionAccess(ref code, currentExpression, ref start, ref end);
                } else if (current.HasDefaultIndexer && current.DefaultProperties != null) {
                    foreach (DefaultPropertyInfo defaultProperty in current.DefaultProperties) {
                        defaultProperty.Apply(ref code, currentExpression, ref start, ref end);
                    }
                } else if (current.isDataTable) {
                    // Normalizes row access to .Rows[...] and any following column access to
                    // [...]. The column part is rewritten first because it lies after rowsClose,
                    // so rowsClose still points at the right character for the row rewrite.
                    // Example: t(0)(c) becomes t(0)[c], then t.Rows[0][c].
                    int rowsOpen = -1;
                    if (StringUtil.NextNonSpaceChar(code, end) == '(' || StringUtil.StartsWithAt(code, end, ".Rows(", false, true, true)) {
                        rowsOpen = code.IndexOf('(', end);
                    } else if (StringUtil.NextNonSpaceChar(code, end) == '[' || StringUtil.StartsWithAt(code, end, ".Rows[", false, true, true)) {
                        rowsOpen = code.IndexOf('[', end);
                    } else if (StringUtil.StartsWithAt(code, end, ".AsEnumerable().ElementAtOrDefault(", false, true, true)) {
                        // The search starts past the method name, so the '(' found is the one
                        // opening the row index.
                        rowsOpen = code.IndexOf('(', end + ".AsEnumerable().ElementAtOrDefault".Length);
                    }
                    if (rowsOpen > -1) {
                        int rowsClose = Brackets.FindClose(code, rowsOpen);
                        if (rowsClose > -1) {
                            string rowIndex;
                            if (rowsClose + 1 < code.Length) {
                                char following = StringUtil.NextNonSpaceChar(code, rowsClose + 1);
                                if (following == '(' || StringUtil.StartsWithAt(code, rowsClose + 1, ".Item(", false, true, true)) {
                                    int itemOpen = code.IndexOf('(', rowsClose + 1);
                                    int itemClose = Brackets.FindClose(code, itemOpen);
                                    if (itemClose > -1) {
                                        string itemIndex = Brackets.Inner(code, itemOpen, itemClose);
                                        code = StringUtil.ReplaceRange(code, rowsClose + 1, itemClose - rowsClose, "[" + itemIndex + "]");
                                    }
                                } else if (following == '[' || StringUtil.StartsWithAt(code, rowsClose + 1, ".Item[", false, true, true)) {
                                    int itemOpen = code.IndexOf('[', rowsClose + 1);
                                    int itemClose = Brackets.FindClose(code, itemOpen);
                                    if (itemClose > -1) {
                                        string itemIndex = Brackets.Inner(code, itemOpen, itemClose);
                                        code = StringUtil.ReplaceRange(code, rowsClose + 1, itemClose - rowsClose, "[" + itemIndex + "]");
                                    }
                                }
                            }
                            // The row index is read after the column rewrite, which leaves the row
                            // brackets untouched.
                            rowIndex = Brackets.Inner(code, rowsOpen, rowsClose);
                            code = StringUtil.ReplaceRange(code, end, 1 + rowsClose - end, ".Rows[" + rowIndex + "]");
                        }
                    }
                } else if (current.isQueryableSource || current.isEnumerableSource) {
                    if (end < code.Length) {
                        char next = StringUtil.NextNonSpaceChar(code, end);
                        if (next == '(') {
                            int callOpen = code.IndexOf('(', end);
                            int callClose = Brackets.FindClose(code, callOpen);
                            if (callClose > -1 && code.Trim().Length > 1 + callClose - start) {
                                if (current.isQueryable || current.IsEnumerable || TextUtil.EndsWith(currentExpression, ".AsQueryable()") || TextUtil.EndsWith(currentExpression, ".AsEnumerable()")) {
                                    code = code.Insert(end, ".ElementAtOrDefault");
                                } else if (current.isQueryableSource) {
                                    code = code.Insert(end, ".AsQueryable().ElementAtOrDefault");
                                } else if (current.isEnumerableSource) {
                                    code = code.Insert(end, ".AsEnumerable().ElementAtOrDefault");
                                }
                            }
                        } else if (next == '.' && current.GenericArguments.Length > 0) {
                            int dotIndex = code.IndexOf('.', end);
                            string methodName = Identifiers.ReadIdentifier(code, dotIndex + 1);
                            switch (methodName) {
                                case "ElementAt":
                                case "ElementAtOrDefault":
                                case "First":
                                case "FirstOrDefault":
                                case "Last":
                                case "LastOrDefault":
                                case "Max":
                                case "Min":
                                case "Single":
                                case "SingleOrDefault": {
                                        int afterName = dotIndex + 1 + methodName.Length;
                                        if (afterName < code.Length && StringUtil.NextNonSpaceChar(code, afterName) == '(') {
                                            // Searching from end finds the method's own
                                            // parenthesis, since the check above left only the dot
                                            // and the name between them.
                                            int methodOpen = code.IndexOf('(', end);
                                            int methodClose = Brackets.FindClose(code, methodOpen);
                                            if (methodClose > -1) {
                                                int elementEnd = methodClose + 1;
                                                string elementName, elementArguments, elementSuffix;
                                                TypeNameParser.Split(TypeTextHelper.GetElementTypeArgument(current.GenericArguments), out elementName, out elementArguments, out elementSuffix);
                                                ExpressionTypeInfo elementType = new ExpressionTypeInfo(elementName, elementArguments, elementSuffix, false, null, false);
                                                bool elementHandled;
                                                elementType.AdjustExpression(ref code, currentExpression, ref start, ref elementEnd, "", out elementHandled);
                                            }
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                } else {
                    // An exact "<bool>" argument marks a nullable boolean, whose tests are
                    // converted.
                    if (current.isNullable && current.GenericArguments == "<bool>") {
                        Conversions.ConvertNullableBooleanTest(ref code, start, end);
                    }
                    // Among integral types, only unsigned long values need arithmetic adjustment.
                    if (current.isIntegral) {
                        if (current.isUnsignedLong) {
                            AdjustUnsignedLongArithmetic(ref code, currentExpression, ref start, ref end);
                        }
                    } else if (current.isChar) {
                        Conversions.ConvertCharUsage(ref code, currentExpression, ref start, ref end);
                    } else if (current.isDecimal) {
                        AdjustDecimalArithmetic(ref code, currentExpression, ref start, ref end);
                    } else if (current.isString) {
                        Conversions.ConvertStringUsage(ref code, currentExpression, ref start, ref end);
                    } else if (current.IsObject) {
                        Conversions.ConvertObjectMemberAccess(ref code, start, end);
                        Conversions.ConvertObjectUsage(ref code, currentExpression, ref start, ref end);
                    }
                    // A successful member access conversion ends the whole adjustment, and the
                    // enum and interface conversions run only when it does not apply.
                    if (code.IndexOf('.') > -1 && current.typeMembers != null && Conversions.ConvertMemberAccess(ref code, currentExpression, current.TypeName, current.typeMembers, start, end)) {
                        handled = true;
                        return;
                    }
                    if (current.IsEnum) {
                        Conversions.ConvertEnumUsage(ref code, ref start, ref end);
                    } else if (current.isInterface) {
                        Conversions.ConvertInterfaceUsage(ref code, current.TypeName, currentExpression, ref start, ref end);
                    }
                }
                // Runs at the end of each pass that does not leave early, with end marking where a
                // member access on the base type would start.
                Conversions.ConvertBaseTypeMemberAccess(ref code, current.BaseTypeName, current.BaseTypeParameterCount, current.TypeName, end);
            }
        } finally {
            if (parenthesized) {
                start = start + 1;
                end = end - 1;
            }
        }
    }

    /// <summary>
    /// Converts an initializer first; when that changes the code, the span is found again as the
    /// first whole-word match of the expression. A parenthesized index of rank dimensions after the
    /// span then becomes bracket form. Empty parentheses return at once, skipping the method call
    /// conversion as well.
    /// </summary>
    private static void AdjustArrayAccess(ref string code, string expression, string typeName, string genericArguments, int rank, ref int start, ref int end) {
        if (Conversions.ConvertArrayInitializer(ref code, expression, start, typeName, genericArguments)) {
            start = StringUtil.IndexOfWord(code, expression, 0, true);
            end = start + expression.Length;
        }
        if (end < code.Length && StringUtil.NextNonSpaceChar(code, end) == '(') {
            int openIndex = code.IndexOf('(', end);
            if (StringUtil.NextNonSpaceChar(code, openIndex + 1) == ')') {
                return;
            }
            Conversions.ConvertArrayIndexParentheses(ref code, openIndex, rank);
        }
        ArrayConversions.ConvertMethodCalls(ref code, end);
    }

    /// <summary>
    /// Converts the Item default member access, then tidies the arguments of a following Add call.
    /// Each top-level argument is trimmed and any empty one after the first becomes null, e.g. (x,
    /// , k) becomes (x, null, k). The text is replaced only when the rebuilt list differs, which
    /// includes differences in spacing alone.
    /// </summary>
    private static void AdjustVBCollectionAccess(ref string code, string expression, ref int start, ref int end) {
        Conversions.ConvertDefaultMemberAccess(ref code, expression, ref start, ref end, 1, 1, "Item", false, false, true, false, false);
        if (end < code.Length && StringUtil.StartsWithAt(code, end, ".Add", false, false, false)) {
            int openIndex = code.IndexOf('(', end);
            if (openIndex > -1) {
                string arguments = Brackets.GetArguments(code, openIndex);
                string[] parts = StringUtil.SplitTopLevel(arguments, ',', false);
                string rebuilt = "";
                for (int i = 0; i < parts.Length; i++) {
                    if (i > 0) {
                        rebuilt += ", ";
                    }
                    if (i > 0 && parts[i].Trim().Length == 0) {
                        rebuilt += "null";
                    } else {
                        rebuilt += parts[i].Trim();
                    }
                }
                if (rebuilt != arguments) {
                    code = StringUtil.ReplaceRange(code, openIndex + 1, arguments.Length, rebuilt);
                }
            }
        }
    }

    /// <summary>
    /// C# has no predefined arithmetic operator for an unsigned long with a signed integer operand.
    /// So a short, int, long or sbyte operand next to the value is cast to decimal. The preceding
    /// operand is checked first and wins, so at most one operand is cast. An expression directly
    /// followed by '.' is a member access and is left alone.
    /// </summary>
    private static void AdjustUnsignedLongArithmetic(ref string code, string expression, ref int start, ref int end) {
        if (end < code.Length && code[end] == '.') {
            return;
        }
        if (start > 0) {
            char precedingOperator = StringUtil.PreviousNonSpaceChar(code, start - 1);
            if (precedingOperator == '*' || precedingOperator == '/' || precedingOperator == '+' || precedingOperator == '-') {
                int operatorIndex = code.LastIndexOf(precedingOperator, start - 1);
                string operand = TypeNameParser.GetPrecedingOperand(code, operatorIndex, OperandOptions.None).Trim();
                if (!TextChecks.IsBlank(operand)) {
                    PrimitiveType operandType = PrimitiveTypes.GetExpressionType(operand);
                    if (operandType == PrimitiveType.Short || operandType == PrimitiveType.Integer || operandType == PrimitiveType.Long || operandType == PrimitiveType.SByte) {
                        int operandIndex = TextUtil.LastIndexOf(code, operand, operatorIndex - 1);
                        // Example: n + u with n typed as Integer becomes (decimal)n + u. start
                        // moves nine characters right to stay on u, and end is recomputed from the
                        // expression length.
                        code = code.Insert(operandIndex, "(decimal)");
                        start = start + "(decimal)".Length;
                        end = start + expression.Length;
                        return;
                    }
                }
            }
        }
        if (end < code.Length) {
            char followingOperator = StringUtil.NextNonSpaceChar(code, end);
            if (followingOperator == '*' || followingOperator == '/' || followingOperator == '+' || followingOperator == '-') {
                int operatorIndex = code.IndexOf(followingOperator, end);
                // An operator followed by '=' starts a compound assignment such as u += n and is
                // left alone. The cast is inserted after end, so the span does not move.
                if (StringUtil.NextNonSpaceChar(code, operatorIndex + 1) != '=') {
                    string operand = TypeNameParser.GetFollowingOperand(code, operatorIndex, OperandOptions.None).Trim();
                    if (!TextChecks.IsBlank(operand)) {
                        PrimitiveType operandType = PrimitiveTypes.GetExpressionType(operand);
                        if (operandType == PrimitiveType.Short || operandType == PrimitiveType.Integer || operandType == PrimitiveType.Long || operandType == PrimitiveType.SByte) {
                            int operandIndex = TextUtil.IndexOf(code, operand, operatorIndex + 1);
                            code = code.Insert(operandIndex, "(decimal)");
                            return;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// C# has no implicit conversion between decimal and double or float. So when the neighbouring
    /// operand is a double or float, the decimal expression itself is cast to that type. Example: d
    /// * x with x a double becomes (double)d * x, with start and end moved right by eight
    /// characters. The preceding side is checked first, and a member access directly after the
    /// expression is skipped.
    /// </summary>
    private static void AdjustDecimalArithmetic(ref string code, string expression, ref int start, ref int end) {
        if (end < code.Length && code[end] == '.') {
            return;
        }
        if (start > 0) {
            char precedingOperator = StringUtil.PreviousNonSpaceChar(code, start - 1);
            if (precedingOperator == '*' || precedingOperator == '/' || precedingOperator == '+' || precedingOperator == '-') {
                int operatorIndex = code.LastIndexOf(precedingOperator, start - 1);
                string operand = TypeNameParser.GetPrecedingOperand(code, operatorIndex, OperandOptions.None).Trim();
                if (!TextChecks.IsBlank(operand)) {
                    PrimitiveType operandType = PrimitiveTypes.GetExpressionType(operand);
                    if (operandType == PrimitiveType.Double) {
                        code = code.Insert(start, "(double)");
                        start = start + "(double)".Length;
                        end = start + expression.Length;
                        return;
                    }
                    if (operandType == PrimitiveType.Float) {
                        code = code.Insert(start, "(float)");
                        start = start + "(float)".Length;
                        end = start + expression.Length;
                        return;
                    }
                }
            }
        }
        if (end < code.Length) {
            char followingOperator = StringUtil.NextNonSpaceChar(code, end);
            if (followingOperator == '*' || followingOperator == '/' || followingOperator == '+' || followingOperator == '-') {
                int operatorIndex = code.IndexOf(followingOperator, end);
                // As with unsigned longs, a following operator that starts a compound assignment
                // is skipped. The cast still goes at start, so both sides shift the span the same
                // way.
                if (StringUtil.NextNonSpaceChar(code, operatorIndex + 1) != '=') {
                    string operand = TypeNameParser.GetFollowingOperand(code, operatorIndex, OperandOptions.None).Trim();
                    if (!TextChecks.IsBlank(operand)) {
                        PrimitiveType operandType = PrimitiveTypes.GetExpressionType(operand);
                        if (operandType == PrimitiveType.Double) {
                            code = code.Insert(start, "(double)");
                            start = start + "(double)".Length;
                            end = start + expression.Length;
                            return;
                        }
                        if (operandType == PrimitiveType.Float) {
                            code = code.Insert(start, "(float)");
                            start = start + "(float)".Length;
                            end = start + expression.Length;
                            return;
                        }
                    }
                }
            }
        }
    }
}
