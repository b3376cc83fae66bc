/*
 * Classifies one type name once in the constructor and then rewrites the text of expressions of
 * that type inside a statement string. The constructor resolves the name against project source
 * types and known library types, sets flags for the kinds of type it recognizes, and builds nested
 * converters for array elements, generic element types or indexer results. ConvertAccess then
 * rewrites the expression between StartPos and EndPos and whatever follows it, walking one
 * bracketed index at a time through NextIndexedConverter. Two static fields are shared by every
 * instance: a lazily loaded System.Array member list, and a guard that stops indexer converters
 * from being built recursively.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LorriVik
{
    internal sealed class TypeConverter : BaseConverter
    {
        /// <summary>
        /// Built at the end of the constructor from the type name, constraint and array suffix;
        /// ConvertAccess runs it on every converter in the indexing chain.
        /// </summary>
        private readonly IndexerWatcher _thisIndexerWatcher;

        /// <summary>
        /// Set for the VB Collection type, or for the helper class that replaces it when that
        /// option is on. Such types skip indexer lookup and element converters, and are rewritten
        /// by ConvertVBCollectionAccess.
        /// </summary>
        private readonly bool _isVBCollectionType;

        /// <summary>
        /// Set only when the type was not found among project source types and its primitive kind
        /// is String.
        /// </summary>
        private readonly bool _isStringType;

        /// <summary>
        /// Set only for the primitive Char kind; selects the char access rewrite in ConvertAccess.
        /// </summary>
        private readonly bool _isCharType;

        /// <summary>
        /// Set only for the primitive Decimal kind; selects ConvertDecimalArithmetic.
        /// </summary>
        private readonly bool _isDecimalType;

        /// <summary>
        /// Set for every primitive integer kind. In ConvertAccess it also keeps the later char,
        /// decimal, string and object branches from running.
        /// </summary>
        private readonly bool _isIntegerType;

        /// <summary>
        /// Set only for the UnsignedLong kind, and always together with _isIntegerType.
        /// </summary>
        private readonly bool _isUnsignedLongType;

        /// <summary>
        /// Set only when the known full name is exactly "System.Nullable" and no primitive kind
        /// matched.
        /// </summary>
        private readonly bool _isNullableType;

        /// <summary>
        /// Taken from the kind of the known type, or of the source type when there is no known
        /// type.
        /// </summary>
        private readonly bool _isInterfaceType;

        /// <summary>
        /// Member list of the source type, or of the known type when no source type was found. It
        /// stays null when neither was found, and ConvertAccess then skips member-access
        /// conversion.
        /// </summary>
        private readonly List<KnownMemberElement> _typeMembers;

        /// <summary>
        /// Computed once at the end of the constructor from the array, indexer, string, queryable,
        /// enumerable and DataTable flags.
        /// </summary>
        private readonly bool _needsConversion;

        /// <summary>
        /// This and the next four flags are set by AnalyzeType. Each check is skipped once its flag
        /// is true, so analysing base types and interfaces can only add flags, never clear them.
        /// </summary>
        private bool _isQueryableType;

        /// <summary>
        /// Requires exactly two type parameters. It also sets IsEnumerable.
        /// </summary>
        private bool _isDictionaryType;

        /// <summary>
        /// Matched by the exact name "System.Data.DataTable". ConvertAccess then rewrites row and
        /// column access to ".Rows[i][c]" form.
        /// </summary>
        private bool _isDataTableType;

        /// <summary>
        /// True when the known-type tables say the type supports AsEnumerable. It is only tested
        /// while _knownQueryableObject is still false.
        /// </summary>
        private bool _knownEnumerableObject;

        /// <summary>
        /// True when the known-type tables say the type supports AsQueryable.
        /// </summary>
        private bool _knownQueryableObject;

        //--------------------
        private TypeConverter _thisArrayElementTypeConverter;

        /// <summary>
        /// Converter for the element type argument of an indexable generic type, for example the
        /// "int" in a generic list of int. NextIndexedConverter returns it after a bracketed index.
        /// </summary>
        private TypeConverter _otherArrayElementTypeConverter;

        /// <summary>
        /// Converter for the type returned by the first indexer in _indexers. It is built only for
        /// non-generic types.
        /// </summary>
        private TypeConverter _otherIndexerTypeConverter;

        /// <summary>
        /// Set only when the type's primitive kind is Object; selects the object cast and access
        /// rewrites.
        /// </summary>
        public readonly bool _thisObjectType;

        /// <summary>
        /// Type parameter count of the base type; it stays 0 when there is no base type.
        /// </summary>
        public readonly int _baseTypeParameterCount;

        /// <summary>
        /// Set from the caller's isDelegate argument, from a declared delegate kind, or from the
        /// delegate keyword at the end of the type name.
        /// </summary>
        public readonly bool _isDelegateType;

        /// <summary>
        /// Shared by all instances and filled on first use by ArrayKnownTypeElements.
        /// </summary>
        private static List<KnownMemberElement> _arrayKnownTypeElements;

        /// <summary>
        /// Static guard read by CreateElementConverters. While it is true, any converter
        /// constructed in the meantime skips building its own indexer converter.
        /// </summary>
        private static bool _creatingIndexerTypeConverter;

        /// <summary>
        /// Set by AnalyzeType for enumerable, queryable and dictionary types, including matches
        /// found through base types and interfaces.
        /// </summary>
        public bool IsEnumerable { get; private set; }

        /// <summary>
        /// Empty when there is no base type. For a source type it holds the base's FullName; for a
        /// known type it holds the base's Name.
        /// </summary>
        public readonly string _baseTypeFullName = "";
        //--------

        public TypeConverter(string thisType, string typeConstraint, string changeArrayTo,
            bool isDelegate, StatementConverter statementConverter, bool avoidAsQueryable)
        {
            // The constructor runs its steps in a fixed order: resolve the name, take base-type
            // info, classify primitives, classify non-primitives and analyse the type hierarchy,
            // pick the member list, and build nested converters. The nested converters depend on
            // flags set by the earlier steps.
            _thisType = thisType;
            _typeConstraint = typeConstraint;
            _statementConverter = statementConverter;

            // The type parameter count is derived only from a non-empty constraint. Without a
            // constraint it keeps the value the base class gives it.
            if (_typeConstraint.Length > 0)
                _typeParameterCount = GenericConstraintHelper.TypeParameterCount(_typeConstraint);

            // _thisIndexCount counts the '[' characters in the suffix. "[]" and "[,]" both give 1,
            // and "[][]" gives 2.
            if (changeArrayTo.Length > 0)
            {
                ArrayChange = true;
                ArrayChangeType = changeArrayTo;
                _thisIndexCount = StringHelper.CharCount(ArrayChangeType, '[');
            }

            // Resolves the name to a project source type, a known library type, and a known or
            // guessed full name. The steps below prefer the source type, then the known type, then
            // the names.
            FindTypeElements(avoidAsQueryable, out SourceTypeElement sourceType, out KnownTypeElement knownType, out string knownFullName, out string guessedFullName);

            BaseTypeReference baseType = null;

            // A source type's base wins over a known type's base. Only one of the two supplies the
            // base name and parameter count.
            if (sourceType != null)
            {
                baseType = sourceType.BaseType;

                if (baseType != null)
                {
                    _baseTypeFullName = baseType.FullName;

                    _baseTypeParameterCount = baseType.TypeParameterCount;
                }
            }
            else if (knownType != null && knownType.BaseType != null)
            {
                _baseTypeFullName = knownType.BaseType.Name;

                _baseTypeParameterCount = knownType.BaseType.TypeParameterCount;
            }

            // A plain System.Array with no explicit suffix is treated as a one-dimensional array
            // with one index.
            if (!ArrayChange && knownFullName == "System.Array")
            {
                ArrayChange = true;
                ArrayChangeType = "[]";
                _thisIndexCount = 1;
            }

            PrimitiveType primitiveType = PrimitiveType.None;

            // Primitive classification happens only for types that are not project source types. A
            // type with a generic constraint is never primitive, and a known full name takes
            // precedence over the bare type name.
            if (sourceType == null)
            {
                if (_typeConstraint.Length > 0)
                    primitiveType = PrimitiveType.None;
                else if (knownFullName.Length > 0)
                    primitiveType = PrimitiveTypes.FromFullName(knownFullName);
                else
                    primitiveType = PrimitiveTypes.FromTypeName(_thisType);

                // Nullable is recognized here only when no primitive kind matched.
                if (primitiveType == PrimitiveType.None)
                {
                    if (knownFullName == "System.Nullable")
                        _isNullableType = true;
                }
                else
                {
                    _isIntegerType = PrimitiveTypes.IsIntegerType(primitiveType);

                    if (_isIntegerType)
                    {
                        // Among the integer kinds only ulong gets an extra flag. It later routes
                        // access through ConvertUnsignedLongArithmetic.
                        if (primitiveType == PrimitiveType.UnsignedLong)
                            _isUnsignedLongType = true;
                    }
                    else
                    {
                        switch (primitiveType)
                        {
                            case PrimitiveType.String:
                                _isStringType = true;
                                break;
                            case PrimitiveType.Char:
                                _isCharType = true;
                                break;
                            case PrimitiveType.Decimal:
                                _isDecimalType = true;
                                break;
                            case PrimitiveType.Object:
                                _thisObjectType = true;
                                break;
                        }
                    }
                }
            }

            // Non-primitive kinds come from the known type first, then the source type, and
            // otherwise from the name alone. Enum is tested before interface, and interface before
            // delegate.
            if (primitiveType == PrimitiveType.None)
            {
                if (knownType != null)
                {
                    if (knownType.Kind == DeclaredTypeKind.EnumType)
                        _isEnumType = true;
                    else if (knownType.Kind == DeclaredTypeKind.InterfaceType)
                        _isInterfaceType = true;
                    else if (isDelegate || knownType.Kind == DeclaredTypeKind.DelegateType)
                        _isDelegateType = true;
                }
                else if (sourceType != null)
                {
                    if (sourceType.Kind == DeclaredTypeKind.EnumType)
                        _isEnumType = true;
                    else if (sourceType.Kind == DeclaredTypeKind.InterfaceType)
                        _isInterfaceType = true;
                    else if (isDelegate || sourceType.Kind == DeclaredTypeKind.DelegateType)
                        _isDelegateType = true;
                }
                else
                {
                    // The name-only enum lookup is used only when neither table found the type.
                    _isEnumType = EnumFinder.IsEnum(_thisType, out string enumFullName);

                    if (!_isEnumType)
                    {
                        // Only non-generic names can be taken as the VB Collection.
                        if (isDelegate || StringHelper.WordEndsAt(_thisType, -1, ConversionConstants.DelegateKeyword, false, true, true))
                            _isDelegateType = true;
                        else if (_typeConstraint.Length == 0)
                        {
                            // With the helper-class option on, only the helper class name matches.
                            // With it off, "Collection" or "Microsoft.VisualBasic.Collection"
                            // matches. In both cases _hasIndexer is set without filling _indexers.
                            if (Options.Instance.ReplaceVBCollectionWithHelperClass)
                            {
                                if (_thisType == HelperClasses.VBCollectionClassName)
                                {
                                    _hasIndexer = true;
                                    _isVBCollectionType = true;
                                }
                            }
                            else if (_thisType == "Collection" || _thisType == "Microsoft.VisualBasic.Collection")
                            {
                                _hasIndexer = true;
                                _isVBCollectionType = true;
                            }
                        }
                    }
                }

                // Indexers are looked up by known full name, then guessed full name, then source
                // type name. _hasIndexer ends up true only when the returned list is non-empty.
                if (!_isEnumType && !_isDelegateType && !_isVBCollectionType)
                {
                    if (knownFullName.Length > 0)
                        _indexers = KnownTypes.Instance.GetIndexers(knownFullName, _typeParameterCount);
                    else if (guessedFullName.Length > 0)
                        _indexers = KnownTypes.Instance.GetIndexersByGuessedName(guessedFullName, _typeParameterCount);
                    else if (sourceType != null)
                        _indexers = ProjectTypes.Instance.GetIndexers(sourceType.Name, _typeParameterCount);

                    _hasIndexer = _indexers != null && _indexers.Count > 0;
                }

                // Enums skip hierarchy analysis. Base types are walked only when the type has no
                // known full name, so known library types rely on their own table entries.
                if (!_isEnumType)
                {
                    AnalyzeType(_thisType, _typeParameterCount, true, sourceType != null ? sourceType.Name : "", knownFullName, guessedFullName);

                    if (knownFullName.Length == 0)
                        AnalyzeBaseTypes(baseType, _thisType, _typeParameterCount, sourceType != null);
                }
            }

            // With neither a source type nor a known type, _typeMembers stays null.
            if (sourceType != null)
                _typeMembers = sourceType.Members;
            else if (knownType != null)
                _typeMembers = knownType.Members;

            // Built for every instance, including nested element and indexer converters.
            _thisIndexerWatcher = new IndexerWatcher(_thisType, _typeConstraint, ArrayChangeType);

            // An array (other than System.Array) gets an element converter for the same name and
            // constraint with no suffix. For example, "int" with "[]" yields a converter for
            // "int". Otherwise element converters are built only for types that are not primitive,
            // delegate, enum or nullable.
            if (ArrayChangeType.Length > 0 && knownFullName != "System.Array")
                _thisArrayElementTypeConverter = new TypeConverter(_thisType, _typeConstraint, "", isDelegate, _statementConverter, avoidAsQueryable);
            else if (primitiveType == PrimitiveType.None && !_isDelegateType && !_isEnumType && !_isNullableType)
                CreateElementConverters(avoidAsQueryable, _isVBCollectionType);

            // The enum, char, decimal, integer, interface and delegate flags do not count toward
            // this value.
            _needsConversion = ArrayChange || _hasIndexer || _isStringType || _isQueryableType || IsEnumerable || _isDataTableType || _knownQueryableObject || _knownEnumerableObject;
        }

        /// <summary>
        /// Exposes the value fixed in the constructor; TryGetElementIndexedType also checks it on
        /// the element converter.
        /// </summary>
        public bool NeedsConversion
        {
            get
            {
                return _needsConversion;
            }
        }

        /// <summary>
        /// Feeds each base type, and the interfaces found along the way, to AnalyzeType. Project
        /// base types recurse into their own base until BaseType is null. Bases outside the project
        /// use the known-type interface list and are not walked further. The type's own interfaces
        /// are added last.
        /// </summary>
        private void AnalyzeBaseTypes(BaseTypeReference baseType, string typeName, int typeParameterCount, bool isSourceType)
        {
            if (baseType != null)
            {
                // The name without its type arguments is what gets matched, while the parameter
                // count is passed separately.
                string baseTypeName = GenericTypeNames.RemoveTypeArguments(baseType.FullName);

                AnalyzeType(baseTypeName, baseType.TypeParameterCount);

                // A base type in the "System." namespace is analysed by name only; its interfaces
                // and further bases are not expanded.
                if (!StringFunctions.StartsWithOrdinal(baseTypeName, "System."))
                {
                    if (ProjectTypes.Instance.TryGetType(baseType.FullName, baseType.TypeParameterCount, out SourceTypeElement baseSourceType))
                    {
                        HashSet<BaseTypeReference> interfaces = new HashSet<BaseTypeReference>();

                        ProjectTypes.Instance.CollectInterfaces(baseSourceType.Name, baseSourceType.TypeParameterCount, interfaces);

                        foreach (BaseTypeReference implemented in interfaces)
                        {
                            string interfaceName = GenericTypeNames.RemoveTypeArguments(implemented.FullName);

                            AnalyzeType(interfaceName, implemented.TypeParameterCount);
                        }

                        // Checked before each recursive step so that a cancelled run stops walking
                        // long inheritance chains.
                        if (App.Cancelled)
                            return;

                        // The base itself is now the source type, so its own implemented
                        // interfaces are collected in the recursive call.
                        AnalyzeBaseTypes(baseSourceType.BaseType, baseSourceType.Name, baseSourceType.TypeParameterCount, true);
                    }
                    else
                    {
                        HashSet<TypeReference> interfaces = KnownTypes.Instance.GetInterfaces(baseType.FullName, baseType.TypeParameterCount);

                        if (interfaces != null)
                        {
                            foreach (TypeReference implemented in interfaces)
                            {
                                string interfaceName = GenericTypeNames.RemoveTypeArguments(implemented.Name);

                                AnalyzeType(interfaceName, implemented.TypeParameterCount);
                            }
                        }
                    }
                }
            }

            // For a source type, its implemented interfaces are collected from the project.
            // Interfaces outside "System." also contribute the interfaces they inherit according
            // to the known-type tables.
            if (isSourceType)
            {
                HashSet<BaseTypeReference> ownInterfaces = new HashSet<BaseTypeReference>();

                ProjectTypes.Instance.CollectImplementedInterfaces(typeName, typeParameterCount, ownInterfaces);

                foreach (BaseTypeReference implemented in ownInterfaces)
                {
                    string interfaceName = GenericTypeNames.RemoveTypeArguments(implemented.FullName);

                    AnalyzeType(interfaceName, implemented.TypeParameterCount);

                    if (!StringFunctions.StartsWithOrdinal(interfaceName, "System."))
                    {
                        HashSet<TypeReference> inherited = KnownTypes.Instance.GetInterfaces(interfaceName, implemented.TypeParameterCount);

                        if (inherited != null)
                        {
                            foreach (TypeReference inheritedInterface in inherited)
                            {
                                string inheritedName = GenericTypeNames.RemoveTypeArguments(inheritedInterface.Name);

                                AnalyzeType(inheritedName, inheritedInterface.TypeParameterCount);
                            }
                        }
                    }
                }
            }
            else if (!StringFunctions.StartsWithOrdinal(typeName, "System."))
            {
                // For a non-source, non-System type, only the known-type interface list is used.
                HashSet<TypeReference> knownInterfaces = KnownTypes.Instance.GetInterfaces(typeName, typeParameterCount);

                if (knownInterfaces != null)
                {
                    foreach (TypeReference implemented in knownInterfaces)
                    {
                        string interfaceName = GenericTypeNames.RemoveTypeArguments(implemented.Name);

                        AnalyzeType(interfaceName, implemented.TypeParameterCount);
                    }
                }
            }
        }

        /// <summary>
        /// Tests one name against each category in a fixed order: DataTable, Dictionary, queryable
        /// support, enumerable support, IQueryable, IEnumerable. For the type itself (isOwnType)
        /// the match uses the resolved source, known or guessed names; for bases and interfaces it
        /// uses typeName. A DataTable or Dictionary match returns at once, skipping the later
        /// checks for that name.
        /// </summary>
        private void AnalyzeType(string typeName, int typeParameterCount, bool isOwnType = false, string sourceTypeName = "", string knownFullName = "", string guessedFullName = "")
        {
            // A DataTable match returns before the enumerable checks, so IsEnumerable is not
            // derived from this name.
            if (!_isDataTableType)
            {
                if (isOwnType)
                {
                    if (knownFullName == "System.Data.DataTable")
                    {
                        _isDataTableType = true;
                        return;
                    }
                }
                else if (typeName == "System.Data.DataTable")
                {
                    _isDataTableType = true;
                    return;
                }
            }

            // Both Dictionary and IDictionary need exactly two type parameters, and both also mark
            // the type as enumerable.
            if (!_isDictionaryType && typeParameterCount == 2)
            {
                if (isOwnType)
                {
                    if (knownFullName == "System.Collections.Generic.Dictionary" || knownFullName == "System.Collections.Generic.IDictionary")
                    {
                        _isDictionaryType = true;
                        IsEnumerable = true;
                        return;
                    }
                }
                else if (typeName == "System.Collections.Generic.Dictionary" || typeName == "System.Collections.Generic.IDictionary")
                {
                    _isDictionaryType = true;
                    IsEnumerable = true;
                    return;
                }
            }

            // For the type itself, support is decided by the known or guessed full name. For other
            // names, by a lookup that takes both the full name and the name without its namespace.
            if (!_knownQueryableObject)
            {
                if (isOwnType)
                {
                    if (knownFullName.Length > 0)
                        _knownQueryableObject = KnownTypes.Instance.SupportsAsQueryable(knownFullName, typeParameterCount);
                    else if (guessedFullName.Length > 0)
                        _knownQueryableObject = KnownTypes.Instance.SupportsAsQueryableByGuessedName(guessedFullName, typeParameterCount);
                }
                else if (KnownTypes.Instance.SupportsAsQueryableType(typeName, ExpressionParser.StripNamespace(typeName), typeParameterCount) || KnownTypes.Instance.SupportsAsQueryableType(typeName, ExpressionParser.StripNamespace(typeName), typeParameterCount))
                    _knownQueryableObject = true;
            }

            // Enumerable support is only considered while queryable support is unset.
            // ConvertAccess prefers AsQueryable when both end up set.
            if (!_knownEnumerableObject && !_knownQueryableObject)
            {
                if (isOwnType)
                {
                    if (knownFullName.Length > 0)
                        _knownEnumerableObject = KnownTypes.Instance.SupportsAsEnumerable(knownFullName, typeParameterCount);
                    else if (guessedFullName.Length > 0)
                        _knownEnumerableObject = KnownTypes.Instance.SupportsAsEnumerableByGuessedName(guessedFullName, typeParameterCount);
                }
                else if (KnownTypes.Instance.SupportsAsEnumerableType(typeName, ExpressionParser.StripNamespace(typeName), typeParameterCount) || KnownTypes.Instance.SupportsAsEnumerableType(typeName, ExpressionParser.StripNamespace(typeName), typeParameterCount))
                    _knownEnumerableObject = true;
            }

            // Every way of matching IQueryable here also sets IsEnumerable. For the type itself,
            // the source type's implemented interfaces are checked first, then the known name,
            // then the guessed name, then the bare name "IQueryable".
            if (!_isQueryableType)
            {
                if (isOwnType)
                {
                    if (sourceTypeName.Length > 0)
                    {
                        if (ProjectTypes.Instance.Implements(sourceTypeName, typeParameterCount, "IQueryable"))
                        {
                            _isQueryableType = true;
                            IsEnumerable = true;
                        }
                    }
                    else if (knownFullName.Length > 0)
                    {
                        // Since && binds tighter than ||, this reads as (fewer than 2 parameters
                        // and the name is System.Linq.IQueryable) or the known-type table marks
                        // the name as queryable.
                        if (typeParameterCount < 2 && knownFullName == "System.Linq.IQueryable" || KnownTypes.Instance.IsQueryable(knownFullName))
                        {
                            _isQueryableType = true;
                            IsEnumerable = true;
                        }
                    }
                    else if (guessedFullName.Length > 0)
                    {
                        if (KnownTypes.Instance.IsQueryableByGuessedName(guessedFullName))
                        {
                            _isQueryableType = true;
                            IsEnumerable = true;
                        }
                    }
                    else if (typeParameterCount < 2 && typeName == "IQueryable")
                    {
                        _isQueryableType = true;
                        IsEnumerable = true;
                    }
                }
                else if (typeParameterCount < 2 && typeName == "System.Linq.IQueryable" || KnownTypes.Instance.ImplementsIQueryable(typeName, typeParameterCount) || ProjectTypes.Instance.Implements(typeName, typeParameterCount, "IQueryable") || typeParameterCount < 2 && typeName == "IQueryable")
                {
                    _isQueryableType = true;
                    IsEnumerable = true;
                }
            }

            // The generic IEnumerable needs exactly 1 type parameter and the non-generic one
            // exactly 0. The bare name "IEnumerable" accepts either.
            if (!IsEnumerable)
            {
                if (isOwnType)
                {
                    if (sourceTypeName.Length > 0)
                        IsEnumerable = ProjectTypes.Instance.Implements(sourceTypeName, typeParameterCount, "IEnumerable");
                    else if (knownFullName.Length > 0)
                        IsEnumerable = typeParameterCount == 1 && knownFullName == "System.Collections.Generic.IEnumerable" || typeParameterCount == 0 && knownFullName == "System.Collections.IEnumerable" || KnownTypes.Instance.IsEnumerable(knownFullName);
                    else if (guessedFullName.Length > 0)
                        IsEnumerable = KnownTypes.Instance.IsEnumerableByGuessedName(guessedFullName);
                    else if (typeParameterCount < 2 && typeName == "IEnumerable")
                        IsEnumerable = true;
                }
                else if (typeParameterCount == 1 && typeName == "System.Collections.Generic.IEnumerable" || typeParameterCount == 0 && typeName == "System.Collections.IEnumerable" || KnownTypes.Instance.ImplementsIEnumerable(typeName, typeParameterCount) || ProjectTypes.Instance.Implements(typeName, typeParameterCount, "IEnumerable") || typeParameterCount < 2 && typeName == "IEnumerable")
                    IsEnumerable = true;
            }
        }

        /// <summary>
        /// Looked up on first use. If the lookup leaves the field null, it is tried again on each
        /// later use.
        /// </summary>
        private static List<KnownMemberElement> ArrayKnownTypeElements
        {
            get
            {
                if (_arrayKnownTypeElements == null)
                    KnownTypes.Instance.TryGetMembers("System.Array", 0, out _arrayKnownTypeElements);

                return _arrayKnownTypeElements;
            }
        }

        /// <summary>
        /// True only when an element converter for an indexable generic type exists and that
        /// element type is an enum.
        /// </summary>
        public bool IsElementEnumType
        {
            get
            {
                return _otherArrayElementTypeConverter != null && _otherArrayElementTypeConverter._isEnumType;
            }
        }

        /// <summary>
        /// Reports the type produced by indexing. With useNestedIndexer it reports the result of
        /// indexing twice, falling back to one level when there is no second converter. The array
        /// change is always empty. Without an indexer converter it returns false with empty
        /// outputs.
        /// </summary>
        protected override bool TryGetIndexerType(bool useNestedIndexer, out string indexerType, out string indexerConstraint, out string indexerArrayChange)
        {
            if (_otherIndexerTypeConverter != null)
            {
                if (useNestedIndexer && _otherIndexerTypeConverter._otherIndexerTypeConverter != null)
                {
                    indexerType = _otherIndexerTypeConverter._otherIndexerTypeConverter._thisType;
                    indexerConstraint = _otherIndexerTypeConverter._otherIndexerTypeConverter._typeConstraint;
                    indexerArrayChange = "";
                }
                else
                {
                    indexerType = _otherIndexerTypeConverter._thisType;
                    indexerConstraint = _otherIndexerTypeConverter._typeConstraint;
                    indexerArrayChange = "";
                }

                return true;
            }

            indexerType = "";
            indexerConstraint = "";
            indexerArrayChange = "";

            return false;
        }

        /// <summary>
        /// The generic branch gives an indexable generic type a converter for its element type
        /// argument. The non-generic branch gives a type with indexers a converter for its first
        /// indexer's return type. Either branch can leave no converter at all.
        /// </summary>
        private void CreateElementConverters(bool avoidAsQueryable, bool isVBCollection)
        {
            if (_typeConstraint.Length > 0)
            {
                _isIndexableGenericType = ExpressionParser.IsIndexableGenericType(_thisType);

                if (_isIndexableGenericType)
                {
                    // Constraints ending in ".Enumerator", ".KeyCollection" or ".ValueCollection"
                    // are treated as non-indexable.
                    if (StringFunctions.EndsWithOrdinal(_typeConstraint, ".Enumerator") || StringFunctions.EndsWithOrdinal(_typeConstraint, ".KeyCollection") || StringFunctions.EndsWithOrdinal(_typeConstraint, ".ValueCollection"))
                    {
                        _isIndexableGenericType = false;
                        return;
                    }

                    string elementType = GenericConstraintHelper.ElementTypeArgument(_typeConstraint);

                    // An empty element type argument, or one containing '(', also makes the type
                    // non-indexable.
                    if (elementType.Length == 0 || StringFunctions.ContainsChar(elementType, '('))
                    {
                        _isIndexableGenericType = false;
                        return;
                    }

                    // Marks the generic type as indexable, so ConvertAccess keeps walking into the
                    // element converter.
                    _hasIndexer = true;

                    ExpressionParser.SplitTypeName(elementType, out string elementTypeName, out string elementConstraint, out string elementArrayChange);

                    // Each nested converter gets its own new StatementConverter.
                    _otherArrayElementTypeConverter = new TypeConverter(elementTypeName, elementConstraint, elementArrayChange, false, new StatementConverter(), avoidAsQueryable);
                }
            }
            else if (_hasIndexer && !isVBCollection && !_creatingIndexerTypeConverter && _indexers != null)
            {
                // Only the first indexer's return type is used, even when _indexers holds several.
                _indexers[0].GetIndexerType(out string indexerTypeName, out string indexerConstraint, out string indexerArrayChange);

                string shortName = ExpressionParser.StripNamespace(indexerTypeName);

                // The guard is set when the indexer returns this same type, matched by short name
                // or by a name ending in "." plus it; for example, a "Node" whose indexer returns
                // "Node". The nested constructor then sees the flag and skips building its own
                // indexer converter, which ends the recursion. The finally block clears the flag
                // even if construction throws.
                _creatingIndexerTypeConverter = _thisType == shortName || StringFunctions.EndsWithOrdinal(_thisType, "." + shortName);

                try
                {
                    // The constraint and array suffix are adjusted before the converter is built
                    // from them.
                    TypeNameAdjuster.Adjust(ref indexerConstraint, ref indexerArrayChange);

                    string indexerType = GenericTypeNames.RemoveTypeArguments(indexerTypeName);

                    _otherIndexerTypeConverter = new TypeConverter(indexerType, indexerConstraint, indexerArrayChange, false, new StatementConverter(), avoidAsQueryable);
                }
                finally
                {
                    _creatingIndexerTypeConverter = false;
                }
            }
        }

        /// <summary>
        /// Succeeds only when an element converter exists, needs conversion, and its own
        /// TryGetIndexedType succeeds. Otherwise all outputs are empty and it returns false.
        /// </summary>
        public bool TryGetElementIndexedType(out string typeName, out string typeConstraint, out string arrayChange)
        {
            if (_otherArrayElementTypeConverter != null && _otherArrayElementTypeConverter._needsConversion && _otherArrayElementTypeConverter.TryGetIndexedType("", false, out typeName, out typeConstraint, out arrayChange, false))
                return true;

            typeName = "";
            typeConstraint = "";
            arrayChange = "";

            return false;
        }

        /// <summary>
        /// Steps past one bracketed index after EndPos and returns the converter for the indexed
        /// result. It appends the bracket text to expression and moves EndPos past it. It returns
        /// null when no usable index follows. Arrays are tried first, then indexable generics, then
        /// types with an indexer converter.
        /// </summary>
        private TypeConverter NextIndexedConverter(ref string s, ref string expression, ref int EndPos, out IndexedAccessKind accessKind)
        {
            accessKind = IndexedAccessKind.None;

            if (ArrayChange)
            {
                if (EndPos < s.Length && StringHelper.NextNonWhitespaceChar(s, EndPos) == '[')
                {
                    int openBracket = s.IndexOf('[', EndPos);

                    char next = StringHelper.NextNonWhitespaceChar(s, openBracket + 1);

                    // "[]", "[," and "[[" right after the bracket are not index accesses, so they
                    // are left alone.
                    if (next != ']' && next != ',' && next != '[')
                    {
                        // The indexes are rewritten in place, and closeBracket is updated by
                        // reference, before EndPos moves past it.
                        int closeBracket = Parentheses.FindArrayIndexEnd(s, openBracket, _thisIndexCount, out int foundIndexCount);

                        if (closeBracket > -1)
                        {
                            ConversionHelpers.ConvertArrayIndexes(ref s, _thisIndexCount, openBracket, ref closeBracket);

                            EndPos = closeBracket + 1;

                            // Only a full index yields the element converter. For example, with
                            // _thisIndexCount 1, "a[i]" finds 1 index and returns the element
                            // converter. On a mismatch EndPos has still moved, but null is
                            // returned.
                            if (foundIndexCount == _thisIndexCount)
                            {
                                expression = expression + s.Substring(openBracket, 1 + closeBracket - openBracket);

                                if (_thisArrayElementTypeConverter != null)
                                {
                                    accessKind = IndexedAccessKind.ArrayObjectType;

                                    return _thisArrayElementTypeConverter;
                                }

                                // An array whose element converter was not built ends the chain
                                // here.
                                return null;
                            }
                        }
                    }
                }
            }
            else if (_isIndexableGenericType)
            {
                if (_otherArrayElementTypeConverter == null)
                    return null;

                if (EndPos < s.Length && StringHelper.NextNonWhitespaceChar(s, EndPos) == '[')
                {
                    int openBracket = s.IndexOf('[', EndPos);

                    int closeBracket = Parentheses.FindClosing(s, openBracket);

                    if (closeBracket > -1)
                    {
                        // This copy starts at EndPos, so any whitespace before the bracket is
                        // included, unlike the array case, which starts at the bracket.
                        expression = expression + s.Substring(EndPos, 1 + closeBracket - EndPos);

                        EndPos = closeBracket + 1;

                        accessKind = IndexedAccessKind.GenericCollectionType;

                        return _otherArrayElementTypeConverter;
                    }
                }
            }
            else if (_otherIndexerTypeConverter != null && EndPos < s.Length && StringHelper.NextNonWhitespaceChar(s, EndPos) == '[')
            {
                int openBracket = s.IndexOf('[', EndPos);

                // An empty "[]" is not treated as an indexer call.
                if (StringHelper.NextNonWhitespaceChar(s, openBracket + 1) != ']')
                {
                    int closeBracket = Parentheses.FindClosing(s, openBracket);

                    if (closeBracket > -1)
                    {
                        expression = expression + s.Substring(EndPos, 1 + closeBracket - EndPos);

                        EndPos = closeBracket + 1;

                        accessKind = IndexedAccessKind.NonGenericTypeWithIndexer;

                        return _otherIndexerTypeConverter;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Rewrites the expression at StartPos..EndPos and the text after it. The first pass uses
        /// this converter. Each later pass uses the converter returned by NextIndexedConverter and
        /// stops when that is null. The loop continues while the current converter can be indexed
        /// further. Callers learn through memberAccessConverted whether a member access was
        /// rewritten.
        /// </summary>
        public void ConvertAccess(ref string s, ref int StartPos, ref int EndPos, out bool memberAccessConverted)
        {
            memberAccessConverted = false;

            TypeConverter thisTypeConverter = this;

            // When the expression is wrapped in parentheses, the range is widened by one on each
            // side so that insertions land after the closing parenthesis. The finally block
            // narrows it back, even on an early return.
            bool parenthesized = ExpressionParser.IsParenthesized(s, StartPos, EndPos);

            if (parenthesized)
            {
                EndPos = EndPos + 1;
                StartPos = StartPos - 1;
            }

            try
            {
                // Holds the original expression text; NextIndexedConverter appends each index to
                // it.
                string expression = s.Substring(StartPos, EndPos - StartPos);

                bool first = true;

                while (first || thisTypeConverter._isIndexableGenericType || thisTypeConverter._otherIndexerTypeConverter != null || thisTypeConverter.ArrayChange)
                {
                    if (first)
                        first = false;
                    else
                    {
                        thisTypeConverter = thisTypeConverter.NextIndexedConverter(ref s, ref expression, ref EndPos, out IndexedAccessKind _);

                        if (thisTypeConverter == null)
                            return;
                    }

                    // Nullable types get null-propagation conversion. Otherwise, when a ')'
                    // follows and the enclosing call is the temporary null-propagation operator,
                    // that whole call is converted. StartPos and EndPos then shift by however far
                    // the call's start moved; for example, if it moves from 40 to 38, both shift
                    // by -2.
                    if (thisTypeConverter._isNullableType)
                        NullPropagationConverter.Convert(ref s, expression, ref StartPos, ref EndPos, false);
                    else if (EndPos < s.Length && StringHelper.NextNonWhitespaceChar(s, EndPos) == ')')
                    {
                        int closeParen = s.IndexOf(')', EndPos);

                        int openParen = Parentheses.FindOpening(s, closeParen);

                        if (openParen > 0 && StringHelper.WordEndsAt(s, openParen - 1, "DorbevoTempNullPropagationOperator", false, true, true))
                        {
                            int operatorEnd = closeParen + 1;

                            int operatorStart = StringFunctions.LastIndexOfOrdinal(s, "DorbevoTempNullPropagationOperator", openParen);

                            int originalStart = operatorStart;

                            string operatorExpression = s.Substring(operatorStart, operatorEnd - operatorStart);

                            NullPropagationConverter.Convert(ref s, operatorExpression, ref operatorStart, ref operatorEnd, true);

                            StartPos = StartPos + (operatorStart - originalStart);
                            EndPos = EndPos + (operatorStart - originalStart);
                        }
                    }

                    // Runs on every converter in the chain, before any type-specific rewrite.
                    thisTypeConverter._thisIndexerWatcher.ConvertAccess(ref s, ref StartPos, ref EndPos);

                    // Array access is converted first. With no '.' after it, the loop moves to the
                    // next index. A member access is matched against System.Array members: success
                    // ends the whole conversion, failure leaves the loop. The continue skips the
                    // base-type rewrite at the end of the loop.
                    if (thisTypeConverter.ArrayChange)
                    {
                        ConvertArrayTypeAccess(ref s, expression, thisTypeConverter._thisType, thisTypeConverter._typeConstraint, thisTypeConverter._thisIndexCount, ref StartPos, ref EndPos);

                        if (EndPos >= s.Length || StringHelper.NextNonWhitespaceChar(s, EndPos) != '.')
                            continue;

                        if (!ConversionHelpers.ConvertMemberAccess(ref s, expression, "System.Array", ArrayKnownTypeElements, StartPos, EndPos))
                            break;

                        memberAccessConverted = true;

                        return;
                    }

                    // A call-style ".Values(i)" or ".Keys(i)" with a matching close parenthesis
                    // becomes ".Values.ElementAtOrDefault(i)". For example, "d.Keys(0)" becomes
                    // "d.Keys.ElementAtOrDefault(0)".
                    if (thisTypeConverter._isDictionaryType && EndPos < s.Length)
                    {
                        string rest = s.Substring(EndPos);

                        if (StringFunctions.StartsWithOrdinal(rest, ".Values(") || StringFunctions.StartsWithOrdinal(rest, ".Keys("))
                        {
                            int openParen = s.IndexOf('(', EndPos);

                            if (Parentheses.FindClosing(s, openParen) > -1)
                                s = s.Insert(openParen, ".ElementAtOrDefault");
                        }
                    }

                    // Only one of the following rewrites applies per converter in the chain, in
                    // this order of precedence.
                    if (thisTypeConverter._isVBCollectionType)
                        ConvertVBCollectionAccess(ref s, expression, ref StartPos, ref EndPos);
                    else if (thisTypeConverter._hasIndexer && thisTypeConverter._indexers != null)
                    {
                        // Every indexer in the list gets a chance to rewrite the access, in list
                        // order.
                        foreach (IndexerElement indexer in thisTypeConverter._indexers)
                            indexer.ConvertIndexerAccess(ref s, expression, ref StartPos, ref EndPos);
                    }
                    else if (thisTypeConverter._isDataTableType)
                    {
                        // Row access as "(i)", "[i]", ".Rows(i)", ".Rows[i]" or
                        // ".AsEnumerable().ElementAtOrDefault(i)" becomes ".Rows[i]". A column
                        // access right after it, "(c)", "[c]", ".Item(c)" or ".Item[c]", becomes
                        // "[c]". The column is rewritten first because it lies after the row and
                        // so does not move the row's positions. For example, t(0)("Name") becomes
                        // t.Rows[0]["Name"].
                        int openPos = -1;

                        if (StringHelper.NextNonWhitespaceChar(s, EndPos) == '(' || StringHelper.WordStartsAt(s, EndPos, ".Rows(", false, true, true))
                            openPos = s.IndexOf('(', EndPos);
                        else if (StringHelper.NextNonWhitespaceChar(s, EndPos) == '[' || StringHelper.WordStartsAt(s, EndPos, ".Rows[", false, true, true))
                            openPos = s.IndexOf('[', EndPos);
                        else if (StringHelper.WordStartsAt(s, EndPos, ".AsEnumerable().ElementAtOrDefault(", false, true, true))
                            openPos = s.IndexOf('(', EndPos + ".AsEnumerable().ElementAtOrDefault".Length);

                        if (openPos > -1)
                        {
                            int closePos = Parentheses.FindClosing(s, openPos);

                            if (closePos > -1)
                            {
                                if (closePos + 1 < s.Length)
                                {
                                    char following = StringHelper.NextNonWhitespaceChar(s, closePos + 1);

                                    if (following == '(' || StringHelper.WordStartsAt(s, closePos + 1, ".Item(", false, true, true))
                                    {
                                        int itemOpen = s.IndexOf('(', closePos + 1);

                                        int itemClose = Parentheses.FindClosing(s, itemOpen);

                                        if (itemClose > -1)
                                        {
                                            string column = Parentheses.Between(s, itemOpen, itemClose);

                                            s = StringFunctions.ReplaceRange(s, closePos + 1, itemClose - closePos, "[" + column + "]");
                                        }
                                    }
                                    else if (following == '[' || StringHelper.WordStartsAt(s, closePos + 1, ".Item[", false, true, true))
                                    {
                                        int itemOpen = s.IndexOf('[', closePos + 1);

                                        int itemClose = Parentheses.FindClosing(s, itemOpen);

                                        if (itemClose > -1)
                                        {
                                            string column = Parentheses.Between(s, itemOpen, itemClose);

                                            s = StringFunctions.ReplaceRange(s, closePos + 1, itemClose - closePos, "[" + column + "]");
                                        }
                                    }
                                }

                                string row = Parentheses.Between(s, openPos, closePos);

                                s = StringFunctions.ReplaceRange(s, EndPos, 1 + closePos - EndPos, ".Rows[" + row + "]");
                            }
                        }
                    }
                    else if (thisTypeConverter._knownQueryableObject || thisTypeConverter._knownEnumerableObject)
                    {
                        // A call-style index "x(i)" gets ".ElementAtOrDefault" inserted. An
                        // AsQueryable() or AsEnumerable() step is added when the type or
                        // expression is not already queryable or enumerable. For example, "c(2)"
                        // on a type that only supports AsEnumerable becomes
                        // "c.AsEnumerable().ElementAtOrDefault(2)".
                        if (EndPos < s.Length)
                        {
                            char next = StringHelper.NextNonWhitespaceChar(s, EndPos);

                            if (next == '(')
                            {
                                int openParen = s.IndexOf('(', EndPos);

                                int closeParen = Parentheses.FindClosing(s, openParen);

                                // The insertion happens only when the trimmed statement is longer
                                // than the text from StartPos through the closing parenthesis.
                                if (closeParen > -1 && s.Trim().Length > 1 + closeParen - StartPos)
                                {
                                    if (thisTypeConverter._isQueryableType || thisTypeConverter.IsEnumerable || StringFunctions.EndsWithOrdinal(expression, ".AsQueryable()") || StringFunctions.EndsWithOrdinal(expression, ".AsEnumerable()"))
                                        s = s.Insert(EndPos, ".ElementAtOrDefault");
                                    else if (thisTypeConverter._knownQueryableObject)
                                        s = s.Insert(EndPos, ".AsQueryable().ElementAtOrDefault");
                                    else if (thisTypeConverter._knownEnumerableObject)
                                        s = s.Insert(EndPos, ".AsEnumerable().ElementAtOrDefault");
                                }
                            }
                            else if (next == '.' && thisTypeConverter._typeConstraint.Length > 0)
                            {
                                // For a generic type, a call to one of the listed
                                // element-returning methods yields an element. A new converter for
                                // the element type argument then converts the access from StartPos
                                // to the end of that call.
                                int dotPos = s.IndexOf('.', EndPos);

                                string memberName = Identifiers.ReadIdentifier(s, dotPos + 1);

                                switch (memberName)
                                {
                                    case "ElementAt":
                                    case "ElementAtOrDefault":
                                    case "First":
                                    case "FirstOrDefault":
                                    case "Last":
                                    case "LastOrDefault":
                                    case "Max":
                                    case "Min":
                                    case "Single":
                                    case "SingleOrDefault":
                                        int afterName = dotPos + 1 + memberName.Length;

                                        if (afterName < s.Length && StringHelper.NextNonWhitespaceChar(s, afterName) == '(')
                                        {
                                            int methodOpen = s.IndexOf('(', EndPos);

                                            int methodClose = Parentheses.FindClosing(s, methodOpen);

                                            if (methodClose > -1)
                                            {
                                                int elementEnd = methodClose + 1;

                                                ExpressionParser.SplitTypeName(GenericConstraintHelper.ElementTypeArgument(thisTypeConverter._typeConstraint), out string elementTypeName, out string elementConstraint, out string elementArrayChange);

                                                // This converter is built without a
                                                // StatementConverter.
                                                TypeConverter elementConverter = new TypeConverter(elementTypeName, elementConstraint, elementArrayChange, false, null, false);

                                                elementConverter.ConvertAccess(ref s, ref StartPos, ref elementEnd, out bool _);
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A nullable bool constraint gets its own rewrite before the primitive
                        // checks.
                        if (thisTypeConverter._isNullableType && thisTypeConverter._typeConstraint == "<bool>")
                            ConversionHelpers.ConvertNullableBooleanAccess(ref s, StartPos, EndPos);

                        // Integer types other than ulong get no arithmetic rewrite; because this
                        // is an if/else chain, they also skip the char, decimal, string and object
                        // rewrites.
                        if (thisTypeConverter._isIntegerType)
                        {
                            if (thisTypeConverter._isUnsignedLongType)
                                ConvertUnsignedLongArithmetic(ref s, expression, ref StartPos, ref EndPos);
                        }
                        else if (thisTypeConverter._isCharType)
                            ConversionHelpers.ConvertCharAccess(ref s, expression, ref StartPos, ref EndPos);
                        else if (thisTypeConverter._isDecimalType)
                            ConvertDecimalArithmetic(ref s, expression, ref StartPos, ref EndPos);
                        else if (thisTypeConverter._isStringType)
                            ConversionHelpers.ConvertStringAccess(ref s, expression, ref StartPos, ref EndPos);
                        else if (thisTypeConverter._thisObjectType)
                        {
                            // The object cast rewrite runs before the object access rewrite, on
                            // the same range.
                            ConversionHelpers.ConvertObjectCast(ref s, StartPos, EndPos);

                            ConversionHelpers.ConvertObjectAccess(ref s, expression, ref StartPos, ref EndPos);
                        }

                        // Member access is attempted only when the statement contains a '.' and
                        // the member list is known. Success ends the whole conversion without the
                        // enum, interface or base-type rewrites.
                        if (s.IndexOf('.') > -1 && thisTypeConverter._typeMembers != null && ConversionHelpers.ConvertMemberAccess(ref s, expression, thisTypeConverter._thisType, thisTypeConverter._typeMembers, StartPos, EndPos))
                        {
                            memberAccessConverted = true;

                            return;
                        }

                        // The enum and interface rewrites run only when member-access conversion
                        // did not apply.
                        if (thisTypeConverter._isEnumType)
                            ConversionHelpers.ConvertEnumAccess(ref s, ref StartPos, ref EndPos);
                        else if (thisTypeConverter._isInterfaceType)
                            ConversionHelpers.ConvertInterfaceAccess(ref s, thisTypeConverter._thisType, thisTypeConverter._typeConstraint, expression, ref StartPos, ref EndPos);
                    }

                    // Runs for every converter in the chain whose pass did not end earlier with
                    // return, continue or break.
                    ConversionHelpers.ConvertBaseTypeMemberAccess(ref s, thisTypeConverter._baseTypeFullName, thisTypeConverter._baseTypeParameterCount, thisTypeConverter._thisType, EndPos);
                }
            }
            finally
            {
                // Undoes the widening made for a parenthesized expression, so the caller gets
                // positions in its own frame.
                if (parenthesized)
                {
                    StartPos = StartPos + 1;
                    EndPos = EndPos - 1;
                }
            }
        }

        /// <summary>
        /// After an array method call is converted, the expression is found again as a whole word
        /// from the start of s, and StartPos and EndPos are reset around it because the rewrite may
        /// have moved it. Invocation-style indexing and the following member are converted after
        /// that.
        /// </summary>
        private static void ConvertArrayTypeAccess(ref string s, string expression, string typeName, string typeConstraint, int indexCount, ref int StartPos, ref int EndPos)
        {
            if (ConversionHelpers.ConvertArrayMethodCall(ref s, expression, StartPos, typeName, typeConstraint))
            {
                StartPos = StringHelper.IndexOfWhole(s, expression, 0, true);

                EndPos = StartPos + expression.Length;
            }

            if (EndPos < s.Length && StringHelper.NextNonWhitespaceChar(s, EndPos) == '(')
            {
                int openParen = s.IndexOf('(', EndPos);

                // An empty argument list "()" is left as it is.
                if (StringHelper.NextNonWhitespaceChar(s, openParen + 1) == ')')
                    return;

                ConversionHelpers.ConvertArrayInvocation(ref s, openParen, indexCount);
            }

            ArrayAccessConverter.ConvertFollowingMember(ref s, EndPos);
        }

        /// <summary>
        /// Rewrites the Item default-property access. In a following ".Add(" call, each argument is
        /// trimmed and every blank argument after the first becomes "null"; for example, Add(x, ,
        /// "k") becomes Add(x, null, "k"). The text is replaced only if it changed.
        /// </summary>
        private static void ConvertVBCollectionAccess(ref string s, string expression, ref int StartPos, ref int EndPos)
        {
            ConversionHelpers.ConvertDefaultPropertyAccess(ref s, expression, ref StartPos, ref EndPos, 1, 1, "Item", false, false, true, false, false);

            if (EndPos < s.Length && StringHelper.WordStartsAt(s, EndPos, ".Add", false, false, false))
            {
                int openParen = s.IndexOf('(', EndPos);

                if (openParen > -1)
                {
                    string arguments = Parentheses.Contents(s, openParen);

                    string[] args = StringHelper.SplitOutsideBrackets(arguments, ',', false);

                    string converted = "";

                    for (int i = 0; i < args.Length; i++)
                    {
                        if (i > 0)
                            converted += ", ";

                        // A blank first argument is kept blank; only later positions are filled
                        // with "null".
                        if (i > 0 && args[i].Trim().Length == 0)
                            converted += "null";
                        else
                            converted += args[i].Trim();
                    }

                    if (converted != arguments)
                        s = StringFunctions.ReplaceRange(s, openParen + 1, arguments.Length, converted);
                }
            }
        }

        /// <summary>
        /// The signed integer kinds that get a (decimal) cast when combined with a ulong.
        /// </summary>
        private static bool IsSignedIntegerType(PrimitiveType type)
        {
            return type == PrimitiveType.Short || type == PrimitiveType.Integer || type == PrimitiveType.Long || type == PrimitiveType.SByte;
        }

        /// <summary>
        /// Only these four operators are recognized; '%' and bitwise operators are not.
        /// </summary>
        private static bool IsArithmeticOperator(char c)
        {
            return c == '*' || c == '/' || c == '+' || c == '-';
        }

        /// <summary>
        /// When a ulong expression is combined by * / + - with an operand whose type is a signed
        /// integer, "(decimal)" is inserted before that operand. The left operand is checked before
        /// the right, and at most one cast is added. Nothing happens when a member access follows
        /// directly at EndPos.
        /// </summary>
        private static void ConvertUnsignedLongArithmetic(ref string s, string expression, ref int StartPos, ref int EndPos)
        {
            if (EndPos < s.Length && s[EndPos] == '.')
                return;

            if (StartPos > 0)
            {
                char previous = StringHelper.PreviousNonWhitespaceChar(s, StartPos - 1);

                if (IsArithmeticOperator(previous))
                {
                    int operatorPos = s.LastIndexOf(previous, StartPos - 1);

                    string operand = ExpressionParser.OperandBefore(s, operatorPos, OperandOptions.None).Trim();

                    if (!ExpressionHelper.IsEmptyExpression(operand))
                    {
                        PrimitiveType operandType = PrimitiveTypes.FromExpression(operand);

                        if (IsSignedIntegerType(operandType))
                        {
                            int operandPos = StringFunctions.LastIndexOfOrdinal(s, operand, operatorPos - 1);

                            // The cast lies before StartPos, so both positions shift by its
                            // length, 9. For example, in "n + u" with u at 4, the text becomes
                            // "(decimal)n + u" and u is now at 13.
                            s = s.Insert(operandPos, "(decimal)");

                            StartPos = StartPos + "(decimal)".Length;

                            EndPos = StartPos + expression.Length;

                            return;
                        }
                    }
                }
            }

            if (EndPos < s.Length)
            {
                char following = StringHelper.NextNonWhitespaceChar(s, EndPos);

                if (IsArithmeticOperator(following))
                {
                    int operatorPos = s.IndexOf(following, EndPos);

                    // An operator followed by '=' is a compound assignment and is left alone.
                    if (StringHelper.NextNonWhitespaceChar(s, operatorPos + 1) != '=')
                    {
                        string operand = ExpressionParser.OperandAfter(s, operatorPos, OperandOptions.None).Trim();

                        if (!ExpressionHelper.IsEmptyExpression(operand))
                        {
                            PrimitiveType operandType = PrimitiveTypes.FromExpression(operand);

                            if (IsSignedIntegerType(operandType))
                            {
                                int operandPos = StringFunctions.IndexOfOrdinal(s, operand, operatorPos + 1);

                                // The cast lies after the expression, so StartPos and EndPos do
                                // not change.
                                s = s.Insert(operandPos, "(decimal)");

                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When a decimal expression is combined by * / + - with a double or float operand, the
        /// decimal expression itself is cast to (double) or (float), with double checked first. The
        /// left operand is checked before the right, and at most one cast is added. Nothing happens
        /// when a member access follows directly at EndPos.
        /// </summary>
        private static void ConvertDecimalArithmetic(ref string s, string expression, ref int StartPos, ref int EndPos)
        {
            if (EndPos < s.Length && s[EndPos] == '.')
                return;

            if (StartPos > 0)
            {
                char previous = StringHelper.PreviousNonWhitespaceChar(s, StartPos - 1);

                if (IsArithmeticOperator(previous))
                {
                    int operatorPos = s.LastIndexOf(previous, StartPos - 1);

                    string operand = ExpressionParser.OperandBefore(s, operatorPos, OperandOptions.None).Trim();

                    if (!ExpressionHelper.IsEmptyExpression(operand))
                    {
                        PrimitiveType operandType = PrimitiveTypes.FromExpression(operand);

                        if (operandType == PrimitiveType.Double)
                        {
                            // The cast goes before the decimal expression, so StartPos moves by 8.
                            // For example, in "x * d" with x a double and d at 4, the text becomes
                            // "x * (double)d" and d is now at 12.
                            s = s.Insert(StartPos, "(double)");

                            StartPos = StartPos + "(double)".Length;

                            EndPos = StartPos + expression.Length;

                            return;
                        }

                        if (operandType == PrimitiveType.Float)
                        {
                            // "(float)" is 7 characters long, so StartPos moves by 7 and EndPos is
                            // rebuilt from the expression length.
                            s = s.Insert(StartPos, "(float)");

                            StartPos = StartPos + "(float)".Length;

                            EndPos = StartPos + expression.Length;

                            return;
                        }
                    }
                }
            }

            if (EndPos < s.Length)
            {
                char following = StringHelper.NextNonWhitespaceChar(s, EndPos);

                if (IsArithmeticOperator(following))
                {
                    int operatorPos = s.IndexOf(following, EndPos);

                    if (StringHelper.NextNonWhitespaceChar(s, operatorPos + 1) != '=')
                    {
                        string operand = ExpressionParser.OperandAfter(s, operatorPos, OperandOptions.None).Trim();

                        if (!ExpressionHelper.IsEmptyExpression(operand))
                        {
                            PrimitiveType operandType = PrimitiveTypes.FromExpression(operand);

                            if (operandType == PrimitiveType.Double)
                            {
                                // For a right-hand double or float operand the cast is still
                                // placed before the decimal expression at StartPos, not before the
                                // operand.
                                s = s.Insert(StartPos, "(double)");

                                StartPos = StartPos + "(double)".Length;

                                EndPos = StartPos + expression.Length;

                                return;
                            }

                            if (operandType == PrimitiveType.Float)
                            {
                                s = s.Insert(StartPos, "(float)");

                                StartPos = StartPos + "(float)".Length;

                                EndPos = StartPos + expression.Length;

                                return;
                            }
                        }
                    }
                }
            }
        }
    }
}
