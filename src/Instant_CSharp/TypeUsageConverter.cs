/*
 * Classifies one type reference (a root name, optional type-argument text and optional array
 * brackets) and then uses that classification to rewrite expression text whose leading part has
 * that type. The constructor resolves the name into a project-local type, a framework type name or
 * a Visual Basic type name. It then derives keyword flags, enum/known status, member replacements,
 * collection-shape flags (through HasConvertedTypeDeclarationChanges) and a member list, and folds
 * them into MustConvert. ConvertExpressionType edits the caller's string in place. It walks from
 * this type into the types of chained subexpressions and hands each kind of type to one of the
 * private static Process helpers. The System.Array member list is loaded once into a static cache
 * that all instances share.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Instant_CSharp
{
    /// <summary>
    /// - A type has a name and possibly type arguments.
    /// </summary>
    class TypeUsageConverter : TypeConverterBase
    {
        /// <summary>
        /// Built at the end of the constructor from the resolved root name, the type-argument text
        /// and the brackets, and handed to TypeChangeLookup.ProcessStatementStart on every loop
        /// pass; it stays null when the constructor returns early on an empty name.
        /// </summary>
        private TypeNameParts _typeNameParts;
        /// <summary>
        /// Set only from a local type's translation, so for framework, Visual Basic or unresolved
        /// types it stays 0 whatever type arguments were counted in the constructor.
        /// </summary>
        private int _typeParameterCount;
        /// <summary>
        /// Computed once, as the last step of the constructor; later calls to
        /// HasConvertedTypeDeclarationChanges do not recompute it.
        /// </summary>
        private bool _mustConvert;
        /// <summary>
        /// The flags below start false and are only ever set true: each block in
        /// HasConvertedTypeDeclarationChanges is guarded by its own flag being false, so assigning
        /// a lookup result there can never clear a flag already set.
        /// </summary>
        private bool _isEnum;
        private bool _isEnumerable;
        private bool _isQueryable;
        private bool _isKnownType;
        private bool _isDictionary;
        private bool _isVBCollection;
        private bool _isString;
        private bool _isObject;
        private bool _isChar;
        private bool _isDecimal;
        private bool _isUnsignedType;
        private bool _isUnsignedLong;
        private bool _isNullable;
        private bool _isInterface;
        private bool _isDataTable;
        private bool _isEnumerableSource;
        private bool _isQueryableSource;
        /// <summary>
        /// Filled by reference from the project, framework or Visual Basic member tables in the
        /// constructor; null when none of them ran, which ConvertExpressionType tests before
        /// attempting a member-access conversion.
        /// </summary>
        private List<MemberTranslation> _members;
        /// <summary>
        /// Static cache of System.Array members shared by every instance, filled lazily through
        /// ArrayMembers.
        /// </summary>
        private static List<MemberTranslation> _arrayMembers;
        /// <summary>
        /// Stays empty unless the name resolves to a local type that has a translation, in which
        /// case it holds the translated name.
        /// </summary>
        private string _typeName = "";

        /// <summary>
        /// treatAsKnown forces the known-type flag for non-enum, non-keyword types. useNameAsIs
        /// keeps the given root name instead of the resolved or rewritten one. An empty typeInRoot
        /// returns before anything is set, leaving every flag false, TypeName empty and
        /// _typeNameParts null.
        /// </summary>
        public TypeUsageConverter(string typeInRoot, string typeArguments, string arrayBrackets, bool treatAsKnown, ConversionContext context, bool useNameAsIs)
        {
            if (typeInRoot.Length == 0)
            {
                return;
            }

            // The property is assigned from the original argument text here, so a later rewrite of
            // the local typeArguments by LocallyDefinedTypes reaches only the element converter
            // built for arrays.
            TypeArguments = typeArguments;
            // Used only to keep a generic reference from being taken for the Visual Basic
            // collection helper class.
            bool typeArgumentsProvided = TypeArguments.Length > 0;
            int typeParameterCount = TypeArgumentHelper.Count(TypeArguments);

            LocalTypeInfo localType;
            string frameworkTypeName; string visualBasicTypeName;
            // Resolution yields three outcomes checked by the branches below: a local type object,
            // a framework type name, or a Visual Basic type name, with an empty string or null
            // meaning that kind was not found.
            GetTypeCircumstances(useNameAsIs, typeInRoot, typeParameterCount, out localType, out frameworkTypeName, out visualBasicTypeName);

            TypeTranslation typeInRootTranslation = null;
            // With useNameAsIs the raw name is kept, but a resolved local type still affects the
            // keyword and flag decisions further down.
            if (useNameAsIs)
            {
                TypeInRoot = typeInRoot;
            }
            else if (localType != null)
            {
                // A local type is recorded under its full name, and its translation, if any,
                // supplies the translated name and parameter count exposed by TypeName and
                // TypeParameterCount.
                TypeInRoot = localType.FullName;
                typeInRootTranslation = localType.Translation;
                if (typeInRootTranslation != null)
                {
                    _typeName = typeInRootTranslation.TranslatedName;
                    _typeParameterCount = typeInRootTranslation.TypeParameterCount;
                }
            }
            else
            {
                // Only names that resolved to nothing are rewritten: first by name substitution,
                // then by local type definitions, which may also change the type-argument text;
                // both edits act on the locals that the array element converter reuses.
                if ((frameworkTypeName.Length == 0) && (visualBasicTypeName.Length == 0))
                {
                    TypeConversion.ChangeTypesIfContainedInName(ref typeInRoot);
                }
                if ((frameworkTypeName.Length == 0) && (visualBasicTypeName.Length == 0))
                {
                    LocallyDefinedTypes(ref typeInRoot, ref typeArguments);
                }

                TypeInRoot = typeInRoot;
            }

            Context = context;

            // Rank is the count of opening brackets: "[]" gives 1 and "[][]" gives 2.
            if (arrayBrackets.Length > 0)
            {
                IsArray = true; ArrayBrackets = arrayBrackets; ArrayRank = CharacterParsing.CountOccurrences(arrayBrackets, '[', false);
            }
            else if ((frameworkTypeName.Length > 0) && (frameworkTypeName == "System.Array"))
            {
                IsArray = true; ArrayBrackets = "[]"; ArrayRank = 1;
            }

            TypeKeyword cSTypeKeyword;
            string enumBaseType;
            // Local types never map to a language keyword, so none of the keyword flags can be set
            // for them.
            if (localType != null)
            {
                cSTypeKeyword = TypeKeyword.None;
            }
            else
            {
                // The keyword is looked up from the resolved framework name when there is one,
                // otherwise from the root name text.
                if (frameworkTypeName.Length > 0)
                {
                    cSTypeKeyword = TypeKeywords.FromFrameworkType(frameworkTypeName);
                }
                else
                {
                    cSTypeKeyword = TypeKeywords.FromTypeName(TypeInRoot);
                }

                // Nullable is recognised only for non-keyword types resolved to the framework name
                // System.Nullable.
                if (cSTypeKeyword == TypeKeyword.None)
                {
                    if ((frameworkTypeName.Length > 0) && (frameworkTypeName == "System.Nullable"))
                    {
                        _isNullable = true;
                    }
                }
                else
                {
                    // Unsigned is tested first, so the other keyword flags are mutually exclusive
                    // with it; among the unsigned types only ulong gets a further flag of its own.
                    _isUnsignedType = TypeKeywords.IsUnsigned(cSTypeKeyword);

                    if (_isUnsignedType)
                    {
                        if (cSTypeKeyword == TypeKeyword.UnsignedLong)
                        {
                            _isUnsignedLong = true;
                        }
                    }
                    else if (cSTypeKeyword == TypeKeyword.String)
                    {
                        _isString = true;
                    }
                    else if (cSTypeKeyword == TypeKeyword.Char)
                    {
                        _isChar = true;
                    }
                    else if (cSTypeKeyword == TypeKeyword.Decimal)
                    {
                        _isDecimal = true;
                    }
                    else if (cSTypeKeyword == TypeKeyword.Object)
                    {
                        _isObject = true;
                    }
                }
            }

            // Everything in this block applies only to types without a keyword mapping; keyword
            // types skip enum, known-type, member-replacement and collection-shape detection.
            if (cSTypeKeyword == TypeKeyword.None)
            {
                if (frameworkTypeName.Length > 0)
                {
                    // Enums are never marked known; otherwise a framework type is known when
                    // forced or listed for this type-parameter count.
                    _isEnum = KnownTypes.FrameworkTypes.IsEnum(frameworkTypeName);
                    if (!_isEnum && (treatAsKnown || KnownTypes.FrameworkTypes.Contains(frameworkTypeName, typeParameterCount)))
                    {
                        _isKnownType = true;
                    }
                }
                else if (visualBasicTypeName.Length > 0)
                {
                    _isEnum = KnownTypes.VisualBasicTypes.IsEnum(visualBasicTypeName);
                    if (!_isEnum && (treatAsKnown || KnownTypes.VisualBasicTypes.Contains(visualBasicTypeName, typeParameterCount)))
                    {
                        _isKnownType = true;
                    }
                }
                else if (localType != null)
                {
                    // The local type's kind decides enum or interface; an enum is never marked
                    // known, while an interface can be.
                    if (localType.Kind == TypeKind.EnumType)
                    {
                        _isEnum = true;
                    }
                    else if (localType.Kind == TypeKind.InterfaceType)
                    {
                        _isInterface = true;
                    }

                    if (!_isEnum && (treatAsKnown || ProjectTypes.IsKnown(TypeInRoot, typeParameterCount)))
                    {
                        _isKnownType = true;
                    }
                }
                else
                {
                    // With nothing resolved, enum detection falls back to a lookup on the name
                    // text, and the base type it reports is not used here.
                    _isEnum = TypeConversion.IsEnumType(TypeInRoot, out enumBaseType);
                    if (!_isEnum)
                    {
                        // Forced names, and names under the temporary project namespace prefix,
                        // count as known.
                        if (treatAsKnown || CharacterParsing.StartsWithNamespace(TypeInRoot, TempNames.ProjectNamespacePrefix, true, false))
                        {
                            _isKnownType = true;
                        }
                        else if (!typeArgumentsProvided && TypeInRoot == HelperClasses.VBCollectionClassName)
                        {
                            HasMemberChanges = true;
                            _isVBCollection = true;
                        }
                    }
                }

                // Replacement tables are consulted only for types that are neither enum, known nor
                // the helper collection. Unresolved names have no table to consult, so
                // HasMemberChanges is reset to false for them.
                if (!_isEnum && !_isKnownType && !_isVBCollection)
                {
                    if (frameworkTypeName.Length > 0)
                    {
                        MemberReplacements = KnownTypes.FrameworkTypes.GetMemberReplacements(frameworkTypeName, typeParameterCount);
                    }
                    else if (visualBasicTypeName.Length > 0)
                    {
                        MemberReplacements = KnownTypes.VisualBasicTypes.GetMemberReplacements(visualBasicTypeName, typeParameterCount);
                    }
                    else if (localType != null)
                    {
                        MemberReplacements = CustomTypeTable.GetMemberReplacements(localType.FullName, typeParameterCount);
                    }

                    HasMemberChanges = MemberReplacements != null && MemberReplacements.Count > 0;
                }

                if (!_isEnum)
                {
                    // Called with resolved set to true, so the collection-shape checks compare the
                    // resolved framework, Visual Basic or local names rather than the raw text.
                    HasConvertedTypeDeclarationChanges(TypeInRoot, typeParameterCount, true, localType != null ? localType.FullName : "", frameworkTypeName, visualBasicTypeName);
                    // The type-change lookup runs only when no framework name was resolved.
                    if (frameworkTypeName.Length == 0)
                    {
                        TypeChangeLookup.LookUpTypeChanges(typeInRootTranslation, TypeInRoot, this, typeParameterCount, localType != null);
                    }
                }
            }

            _typeNameParts = new TypeNameParts(TypeInRoot, TypeArguments, ArrayBrackets);
            // Member lists come from one source, chosen in this order: local type, then framework,
            // then Visual Basic.
            if (localType != null)
            {
                ProjectMembers.GetMembers(localType.FullName, ref _members);
            }
            else if (frameworkTypeName.Length > 0)
            {
                KnownTypes.FrameworkTypes.GetMembers(frameworkTypeName, typeParameterCount, ref _members);
            }
            else if (visualBasicTypeName.Length > 0)
            {
                KnownTypes.VisualBasicTypes.GetMembers(visualBasicTypeName, typeParameterCount, ref _members);
            }

            // For arrays an element converter is built from the same root and arguments with empty
            // brackets, so the recursion goes exactly one level deep.
            if (arrayBrackets.Length > 0)
            {
                ElementTypeConverter = new TypeUsageConverter(typeInRoot, typeArguments, "", treatAsKnown, context, useNameAsIs);
            }
            else if ((cSTypeKeyword == TypeKeyword.None) && !_isKnownType && !_isEnum && !_isNullable)
            {
                DetermineIfClass(_isVBCollection, useNameAsIs);
            }

            // For example, a string reference sets this from _isString alone, while an int with no
            // member changes leaves it false; any array always sets it.
            _mustConvert = IsArray || HasMemberChanges || _isString || _isQueryable || _isEnumerable || _isDataTable || _isQueryableSource || _isEnumerableSource;
        }

        /// <summary>
        /// Runs its checks in a fixed order: DataTable, Dictionary, queryable source, enumerable
        /// source, queryable, enumerable. A DataTable or Dictionary match returns at once and skips
        /// the rest. With resolved false the raw typeInRoot text is tested against both framework
        /// and Visual Basic tables; with resolved true only the supplied resolved names are tested.
        /// </summary>
        public void HasConvertedTypeDeclarationChanges(string typeInRoot, int typeParameterCount, bool resolved = false, string localTypeName = "", string frameworkTypeName = "", string visualBasicTypeName = "")
        {
            if (!_isDataTable)
            {
                if (resolved)
                {
                    if (frameworkTypeName == "System.Data.DataTable")
                    {
                        _isDataTable = true;
                        return;
                    }
                }
                else if (typeInRoot == "System.Data.DataTable")
                {
                    _isDataTable = true;
                    return;
                }
            }

            // A Dictionary match needs exactly two type parameters, as in Dictionary<string, int>,
            // and also marks the type enumerable.
            if (!_isDictionary && typeParameterCount == 2)
            {
                if (resolved)
                {
                    if ((frameworkTypeName == "System.Collections.Generic.Dictionary") || (frameworkTypeName == "System.Collections.Generic.IDictionary"))
                    {
                        _isDictionary = true; _isEnumerable = true;
                        return;
                    }
                }
                else if ((typeInRoot == "System.Collections.Generic.Dictionary") || (typeInRoot == "System.Collections.Generic.IDictionary"))
                {
                    _isDictionary = true; _isEnumerable = true;
                    return;
                }
            }

            if (!_isQueryableSource)
            {
                if (resolved)
                {
                    if (frameworkTypeName.Length > 0)
                    {
                        // The element type passed to the source lookup is derived from the root
                        // name, not from the resolved framework name.
                        _isQueryableSource = KnownTypes.FrameworkTypes.IsQueryableSource(frameworkTypeName, LanguageGeneralMethods.GetElementType(typeInRoot), typeParameterCount);
                    }
                    else if (visualBasicTypeName.Length > 0)
                    {
                        _isQueryableSource = KnownTypes.VisualBasicTypes.IsQueryableSource(visualBasicTypeName, LanguageGeneralMethods.GetElementType(typeInRoot), typeParameterCount);
                    }
                }
                else if (KnownTypes.VisualBasicTypes.IsQueryableSource(typeInRoot, LanguageGeneralMethods.GetElementType(typeInRoot), typeParameterCount) || KnownTypes.FrameworkTypes.IsQueryableSource(typeInRoot, LanguageGeneralMethods.GetElementType(typeInRoot), typeParameterCount))
                {
                    _isQueryableSource = true;
                }
            }

            // A queryable source is never also recorded as an enumerable source, because this
            // block is skipped once the queryable-source flag is set.
            if (!_isEnumerableSource && !_isQueryableSource)
            {
                if (resolved)
                {
                    if (frameworkTypeName.Length > 0)
                    {
                        _isEnumerableSource = KnownTypes.FrameworkTypes.IsEnumerableSource(frameworkTypeName, LanguageGeneralMethods.GetElementType(typeInRoot), typeParameterCount);
                    }
                    else if (visualBasicTypeName.Length > 0)
                    {
                        _isEnumerableSource = KnownTypes.VisualBasicTypes.IsEnumerableSource(visualBasicTypeName, LanguageGeneralMethods.GetElementType(typeInRoot), typeParameterCount);
                    }
                }
                else if (KnownTypes.VisualBasicTypes.IsEnumerableSource(typeInRoot, LanguageGeneralMethods.GetElementType(typeInRoot), typeParameterCount) || KnownTypes.FrameworkTypes.IsEnumerableSource(typeInRoot, LanguageGeneralMethods.GetElementType(typeInRoot), typeParameterCount))
                {
                    _isEnumerableSource = true;
                }
            }

            if (!_isQueryable)
            {
                if (resolved)
                {
                    // A local type counts as queryable when it implements IQueryable, looked up by
                    // its full name and parameter count; queryable always implies enumerable.
                    if (localTypeName.Length > 0)
                    {
                        if (InterfaceLookup.Implements(localTypeName, typeParameterCount, "IQueryable"))
                        {
                            _isQueryable = true; _isEnumerable = true;
                        }
                    }
                    else if (frameworkTypeName.Length > 0)
                    {
                        // IQueryable itself matches with zero or one type parameter; other
                        // framework types need a table entry.
                        if ((typeParameterCount < 2 && frameworkTypeName == "System.Linq.IQueryable") || KnownTypes.FrameworkTypes.IsQueryable(frameworkTypeName, typeParameterCount))
                        {
                            _isQueryable = true; _isEnumerable = true;
                        }
                    }
                    else if (visualBasicTypeName.Length > 0)
                    {
                        if (KnownTypes.VisualBasicTypes.IsQueryable(visualBasicTypeName, typeParameterCount))
                        {
                            _isQueryable = true; _isEnumerable = true;
                        }
                    }
                    else if (typeParameterCount < 2 && typeInRoot == "IQueryable")
                    {
                        _isQueryable = true; _isEnumerable = true;
                    }
                }
                else if ((typeParameterCount < 2 && typeInRoot == "System.Linq.IQueryable") || KnownTypes.FrameworkTypes.IsQueryable(typeInRoot, typeParameterCount) || KnownTypes.VisualBasicTypes.IsQueryable(typeInRoot, typeParameterCount) || InterfaceLookup.Implements(typeInRoot, typeParameterCount, "IQueryable") || (typeParameterCount < 2 && typeInRoot == "IQueryable"))
                {
                    _isQueryable = true; _isEnumerable = true;
                }
            }

            if (!_isEnumerable)
            {
                if (resolved)
                {
                    if (localTypeName.Length > 0)
                    {
                        _isEnumerable = InterfaceLookup.Implements(localTypeName, typeParameterCount, "IEnumerable");
                    }
                    else if (frameworkTypeName.Length > 0)
                    {
                        // The generic IEnumerable needs exactly one parameter and the non-generic
                        // one exactly zero, so IEnumerable<T> with no arguments counted does not
                        // match here.
                        _isEnumerable = (typeParameterCount == 1 && frameworkTypeName == "System.Collections.Generic.IEnumerable") || (typeParameterCount == 0 && frameworkTypeName == "System.Collections.IEnumerable") || KnownTypes.FrameworkTypes.IsEnumerable(frameworkTypeName, typeParameterCount);
                    }
                    else if (visualBasicTypeName.Length > 0)
                    {
                        _isEnumerable = KnownTypes.VisualBasicTypes.IsEnumerable(visualBasicTypeName, typeParameterCount);
                    }
                    else if (typeParameterCount < 2 && typeInRoot == "IEnumerable")
                    {
                        _isEnumerable = true;
                    }
                }
                else if ((typeParameterCount == 1 && typeInRoot == "System.Collections.Generic.IEnumerable") || (typeParameterCount == 0 && typeInRoot == "System.Collections.IEnumerable") || KnownTypes.FrameworkTypes.IsEnumerable(typeInRoot, typeParameterCount) || KnownTypes.VisualBasicTypes.IsEnumerable(typeInRoot, typeParameterCount) || InterfaceLookup.Implements(typeInRoot, typeParameterCount, "IEnumerable") || (typeParameterCount < 2 && typeInRoot == "IEnumerable"))
                {
                    _isEnumerable = true;
                }
            }
        }

        public bool MustConvert
        {
            get
            {
                return _mustConvert;
            }
        }

        public bool IsKnownType
        {
            get
            {
                return _isKnownType;
            }
        }

        public int TypeParameterCount
        {
            get
            {
                return _typeParameterCount;
            }
        }

        public string TypeName
        {
            get
            {
                return _typeName;
            }
        }

        public bool IsEnumerable
        {
            get
            {
                return _isEnumerable;
            }
        }

        /// <summary>
        /// Returns the same value as MustConvert.
        /// </summary>
        public bool HasConversions
        {
            get
            {
                return _mustConvert;
            }
        }

        public bool IsEnum
        {
            get
            {
                return _isEnum;
            }
        }

        /// <summary>
        /// Loaded on first access; if the lookup yields null, the next access tries again.
        /// </summary>
        private static List<MemberTranslation> ArrayMembers
        {
            get
            {
                if (_arrayMembers == null)
                {
                    KnownTypes.FrameworkTypes.FindMembers("System.Array", 0, out _arrayMembers);
                }

                return _arrayMembers;
            }
        }

        /// <summary>
        /// Rewrites expression in place around the span from extendedStart to extendedEnd, which
        /// holds the text whose type this converter describes. Processing continues along chained
        /// subexpressions, and the span bounds are updated by reference as text is inserted.
        /// convertedArrayAccessExpression is set true when a member access on an array or a known
        /// member list was converted, and the method returns at that point.
        /// </summary>
        public void ConvertExpressionType(ref string expression, string variableName, ref int extendedStart, ref int extendedEnd, string scopeName, out bool convertedArrayAccessExpression)
        {
            convertedArrayAccessExpression = false;

            string typeInRoot = this.TypeInRoot;
            string typeArguments = this.TypeArguments;
            string arrayBrackets = this.ArrayBrackets;
            TypeUsageConverter converter;
            // When an alias for the variable in this scope changes the type text, a fresh
            // converter is built for the replaced type with a new context and without
            // treatAsKnown; otherwise this instance is used.
            if (TypeArgumentHelper.ReplaceTypeAlias(scopeName, Context, variableName, ref typeInRoot, ref typeArguments, ref arrayBrackets))
            {
                converter = new TypeUsageConverter(typeInRoot, typeArguments, arrayBrackets, false, new ConversionContext(), false);
            }
            else
            {
                converter = this;
            }

            // If the span is wrapped in parentheses, it is widened by one character on each side
            // to include them; the finally block narrows it back by the same amount after all
            // edits.
            bool ending = LanguageGeneralMethods.IsEnclosedInParentheses(expression, extendedStart, extendedEnd);
            if (ending)
            {
                extendedEnd = extendedEnd + 1; extendedStart = extendedStart - 1;
            }
            try
            {
                // The span text is taken once here; the subexpression step updates it by
                // reference, and helpers use its length to recompute extendedEnd after shifting
                // the start.
                string moreProperties = expression.Substring(extendedStart, extendedEnd - extendedStart);
                bool processingHasNotBeenDone = true;
                // The first pass always handles the current converter. Later passes continue only
                // while the current type is indexable, has an indexed type or is an array, each
                // time stepping to the type of the following subexpression and stopping when none
                // is found.
                while (processingHasNotBeenDone || (converter.IsIndexable || (converter.IndexedType != null || converter.IsArray)))
                {
                    if (processingHasNotBeenDone)
                    {
                        processingHasNotBeenDone = false;
                    }
                    else
                    {
                        AccessInfo access;
                        converter = converter.GetSubexpressionTypeConversion(ref expression, ref moreProperties, ref extendedEnd, out access);
                        if (converter == null)
                        {
                            break;
                        }
                    }

                    // Nullable types get their access converted. Otherwise, if a ')' follows the
                    // span, the code checks whether the enclosing call is the temporary
                    // null-propagation placeholder and converts that call instead.
                    if (converter._isNullable)
                    {
                        StatementStart.ConvertNullableAccess(ref expression, moreProperties, ref extendedStart, ref extendedEnd, false);
                    }
                    else if (extendedEnd < expression.Length && CharacterParsing.GetCharacterAtIndex(expression, extendedEnd) == ')')
                    {
                        // Finds the next ')' and its matching '('; only when the text before that
                        // '(' ends with the placeholder word is the range from that word through
                        // the ')' converted.
                        int nextCloseParenIndex = expression.IndexOf(')', extendedEnd);
                        int nextOpenParenIndex = BracketParsing.FindOpeningBracket(expression, nextCloseParenIndex, BracketType.Round);
                        if ((nextOpenParenIndex > 0) && WordSearch.EndsWith(expression.Substring(0, nextOpenParenIndex), "DorbevoTempNullPropagationOperator"))
                        {
                            int nextCloseParenEnd = nextCloseParenIndex + 1;
                            int roundKeywordIndex = WordSearch.LastIndexOfWord(expression, "DorbevoTempNullPropagationOperator", nextOpenParenIndex);
                            int originalRoundKeywordIndex = roundKeywordIndex;
                            string nullPropagationExpression = expression.Substring(roundKeywordIndex, nextCloseParenEnd - roundKeywordIndex);
                            StatementStart.ConvertNullableAccess(ref expression, nullPropagationExpression, ref roundKeywordIndex, ref nextCloseParenEnd, true);

                            // The conversion may move the placeholder's start, and the span is
                            // shifted by the same amount; for example, if the word moves from 10
                            // to 4, both bounds drop by 6.
                            extendedStart = extendedStart + (roundKeywordIndex - originalRoundKeywordIndex); extendedEnd = extendedEnd + (roundKeywordIndex - originalRoundKeywordIndex);
                        }
                    }

                    // Type-change rewrites run on every pass, before any kind-specific handling.
                    TypeChangeLookup.ProcessStatementStart(ref expression, converter._typeNameParts, scopeName, ref extendedStart, ref extendedEnd);

                    // After array handling, a span not followed by '.' continues to the next pass,
                    // which may step into the element type. A following '.' is tried against the
                    // System.Array member list: failure ends the loop, and success sets the out
                    // flag and returns.
                    if (converter.IsArray)
                    {
                        ProcessArrayStatementStart(ref expression, moreProperties, converter.TypeInRoot, converter.TypeArguments, converter.ArrayBrackets, converter.ArrayRank, ref extendedStart, ref extendedEnd);

                        if (extendedEnd >= expression.Length || (CharacterParsing.GetCharacterAtIndex(expression, extendedEnd) != '.'))
                        {
                            continue;
                        }

                        if (!StatementStart.ConvertMemberAccess(ref expression, moreProperties, "System.Array", ArrayMembers, extendedStart, extendedEnd))
                        {
                            break;
                        }

                        convertedArrayAccessExpression = true;
                        return;
                    }

                    // Call-style indexing of a dictionary's Values or Keys gets ElementAtOrDefault
                    // inserted before the '(', so "d.Keys(0)" becomes
                    // "d.Keys.ElementAtOrDefault(0)". The span is unchanged because the insertion
                    // lies after it.
                    if (converter._isDictionary && extendedEnd < expression.Length)
                    {
                        string followingExpression = expression.Substring(extendedEnd);
                        if (WordSearch.StartsWith(followingExpression, ".Values(") || WordSearch.StartsWith(followingExpression, ".Keys("))
                        {
                            int openParenStart = expression.IndexOf('(', extendedEnd);
                            int openParenEnd = BracketParsing.FindClosingBracket(expression, openParenStart, BracketType.Round);
                            if (openParenEnd > -1)
                            {
                                expression = expression.Insert(openParenStart, ".ElementAtOrDefault");
                            }
                        }
                    }

                    // Order of precedence: helper collection, then member replacements, then
                    // DataTable, then sequence sources, then the keyword, enum and interface
                    // handling in the final branch.
                    if (converter._isVBCollection)
                    {
                        ProcessVBCollectionStatementStart(ref expression, moreProperties, ref extendedStart, ref extendedEnd);
                    }
                    else if (converter.HasMemberChanges && converter.MemberReplacements != null)
                    {
                        ProcessMemberReplacements(ref expression, moreProperties, converter.MemberReplacements, ref extendedStart, ref extendedEnd);
                    }
                    else if (converter._isDataTable)
                    {
                        // Row access written as t(0), t.Rows(0) or
                        // t.AsEnumerable().ElementAtOrDefault(0) becomes t.Rows[0], and a
                        // following ("col") or .Item("col") becomes ["col"].
                        int parentheticalStart = -1;

                        if (CharacterParsing.GetCharacterAtIndex(expression, extendedEnd) == '(' || WordSearch.StartsWith(expression.Substring(extendedEnd), ".Rows("))
                        {
                            parentheticalStart = expression.IndexOf('(', extendedEnd);
                        }
                        else if (WordSearch.StartsWith(expression.Substring(extendedEnd), ".AsEnumerable().ElementAtOrDefault("))
                        {
                            parentheticalStart = expression.IndexOf('(', extendedEnd + ".AsEnumerable().ElementAtOrDefault".Length);
                        }

                        if (parentheticalStart > -1)
                        {
                            int parentheticalEnd = BracketParsing.FindClosingBracket(expression, parentheticalStart, BracketType.Round);
                            if (parentheticalEnd > -1)
                            {
                                // The column part is replaced before the row part, so that
                                // parentheticalStart and parentheticalEnd still point at the right
                                // text. For "t(0)("Name")" with extendedEnd 1, characters 4 to 11
                                // become ["Name"] and then characters 1 to 3 become .Rows[0],
                                // giving t.Rows[0]["Name"].
                                if ((parentheticalEnd + 1) < expression.Length)
                                {
                                    if (CharacterParsing.GetCharacterAtIndex(expression, parentheticalEnd + 1) == '(' || WordSearch.StartsWith(expression.Substring(parentheticalEnd + 1), ".Item("))
                                    {
                                        int openParenStart = expression.IndexOf('(', parentheticalEnd + 1);
                                        int openParenEnd = BracketParsing.FindClosingBracket(expression, openParenStart, BracketType.Round);
                                        if (openParenEnd > -1)
                                        {
                                            string valueExpression = BracketParsing.GetSubstring(expression, openParenStart, openParenEnd).Trim();
                                            CharacterParsing.ReplaceSubstring(ref expression, parentheticalEnd + 1, openParenEnd - parentheticalEnd, "[" + valueExpression + "]");
                                        }
                                    }
                                }

                                string argumentExpression = BracketParsing.GetSubstring(expression, parentheticalStart, parentheticalEnd).Trim();
                                CharacterParsing.ReplaceSubstring(ref expression, extendedEnd, (1 + parentheticalEnd) - extendedEnd, ".Rows[" + argumentExpression + "]");
                            }
                        }
                    }
                    else if (converter._isQueryableSource || converter._isEnumerableSource)
                    {
                        // A call-style index on a sequence source gets an element-access call
                        // inserted at the span end. When the type is already queryable or
                        // enumerable, or the span ends in AsQueryable() or AsEnumerable(), plain
                        // ElementAtOrDefault suffices; otherwise the matching As-conversion is
                        // inserted first. For example, "src(2)" becomes
                        // "src.AsQueryable().ElementAtOrDefault(2)".
                        if (extendedEnd < expression.Length && CharacterParsing.GetCharacterAtIndex(expression, extendedEnd) == '(')
                        {
                            int openParenStart = expression.IndexOf('(', extendedEnd);
                            int openParenEnd = BracketParsing.FindClosingBracket(expression, openParenStart, BracketType.Round);
                            // Insertion happens only when a closing parenthesis is found and the
                            // trimmed expression is longer than the text from extendedStart
                            // through that parenthesis.
                            if (openParenEnd > -1 && expression.Trim().Length > (1 + openParenEnd) - extendedStart)
                            {
                                if (converter._isQueryable || converter._isEnumerable || WordSearch.EndsWith(moreProperties, ".AsQueryable()") || WordSearch.EndsWith(moreProperties, ".AsEnumerable()"))
                                {
                                    expression = expression.Insert(extendedEnd, ".ElementAtOrDefault");
                                }
                                else if (converter._isQueryableSource)
                                {
                                    expression = expression.Insert(extendedEnd, ".AsQueryable().ElementAtOrDefault");
                                }
                                else if (converter._isEnumerableSource)
                                {
                                    expression = expression.Insert(extendedEnd, ".AsEnumerable().ElementAtOrDefault");
                                }
                            }
                        }
                    }
                    else
                    {
                        // Nullable of bool gets its own boolean conversion, in addition to
                        // whichever keyword branch below applies.
                        if (converter._isNullable && converter.TypeArguments == "<bool>")
                        {
                            StatementEnd.ConvertNullableBoolean(ref expression, extendedStart, extendedEnd);
                        }

                        // Among unsigned types only ulong has arithmetic handling; the other
                        // unsigned types fall through with no keyword-specific change.
                        if (converter._isUnsignedType)
                        {
                            if (converter._isUnsignedLong)
                            {
                                ProcessUnsignedLongStatementStart(ref expression, moreProperties, ref extendedStart, ref extendedEnd);
                            }
                        }
                        else if (converter._isChar)
                        {
                            StatementStart.ConvertCharUsage(ref expression, moreProperties, ref extendedStart, ref extendedEnd);
                        }
                        else if (converter._isDecimal)
                        {
                            ProcessDecimalStatementStart(ref expression, moreProperties, ref extendedStart, ref extendedEnd);
                        }
                        else if (converter._isString)
                        {
                            // Newline handling for strings depends on the global NewLineStyle
                            // setting.
                            StatementStart.ConvertNewLineCharacters(ref expression, moreProperties, ref extendedStart, ref extendedEnd, ConversionSettings.NewLineStyle == NewLineOption.CrLfToNewLine);
                        }
                        else if (converter._isObject)
                        {
                            StatementStart.ConvertObjectComparison(ref expression, extendedStart, extendedEnd);
                            StatementStart.ConvertLateBoundCall(ref expression, moreProperties, ref extendedStart, ref extendedEnd);
                        }

                        // A member access is attempted only if the expression contains a '.' and a
                        // member list exists. Success returns at once with the out flag set, so
                        // the enum and interface handling below is skipped.
                        if (expression.IndexOf('.') > -1 && converter._members != null && StatementStart.ConvertMemberAccess(ref expression, moreProperties, converter.TypeInRoot, converter._members, extendedStart, extendedEnd))
                        {
                            convertedArrayAccessExpression = true;
                            return;
                        }

                        if (converter._isEnum)
                        {
                            StatementStart.ConvertEnumUsage(ref expression, ref extendedStart, ref extendedEnd);
                        }
                        else if (converter._isInterface)
                        {
                            StatementStart.ConvertInterfaceUsage(ref expression, converter.TypeInRoot, moreProperties, ref extendedStart, ref extendedEnd);
                        }
                    }

                    // The transformation table is applied on every pass, for whichever converter
                    // is current.
                    StatementStart.AddChangesUsingTransformationTable(ref expression, converter, extendedEnd);
                }
            }
            finally
            {
                if (ending)
                {
                    extendedStart = extendedStart + 1; extendedEnd = extendedEnd - 1;
                }
            }
        }

        /// <summary>
        /// Replacements are applied in list order, and each may change the expression and the span
        /// that later replacements see.
        /// </summary>
        private static void ProcessMemberReplacements(ref string expression, string moreProperties, List<MemberReplacement> memberReplacements, ref int extendedStart, ref int extendedEnd)
        {
            foreach (MemberReplacement replacement in memberReplacements)
            {
                StatementStart.ReplaceMemberCall(ref expression, moreProperties, ref extendedStart, ref extendedEnd, replacement.MinimumArguments, replacement.MaximumArguments, replacement.Replacement, false, false, replacement.CastAsString, replacement.CastAsBool, replacement.ReplaceParameter);
            }
        }

        /// <summary>
        /// Array creation is converted first. If it changed the text, the span is located again by
        /// searching for the span text from the start of the expression, and its end is recomputed
        /// from that text's length.
        /// </summary>
        private static void ProcessArrayStatementStart(ref string expression, string moreProperties, string typeName, string typeArguments, string arrayBrackets, int arrayRank, ref int extendedStart, ref int extendedEnd)
        {
            if (StatementStart.ConvertArrayCreation(ref expression, moreProperties, extendedStart, typeName, typeArguments))
            {
                extendedStart = CharacterParsing.FindNextCharacter(expression, moreProperties, 0, false, true);
                extendedEnd = extendedStart + moreProperties.Length;
            }

            // An empty "()" after the span is left as is, and the method returns before the array
            // method-call conversion; any other '(' is converted as an indexer using the array
            // rank.
            if (extendedEnd < expression.Length && CharacterParsing.GetCharacterAtIndex(expression, extendedEnd) == '(')
            {
                int openParenStart = expression.IndexOf('(', extendedEnd);
                if (CharacterParsing.GetCharacterAtIndex(expression, openParenStart + 1) == ')')
                {
                    return;
                }

                StatementEnd.ConvertArrayIndexer(ref expression, openParenStart, arrayRank);
            }

            ArrayConversion.ConvertArrayMethodCall(ref expression, extendedEnd);
        }

        /// <summary>
        /// Single-argument item access is replaced by the collection item placeholder, with the
        /// string-cast option on. Arguments of a following Add call are then trimmed, and each
        /// empty argument after the first is filled with null, so "c.Add(x, , k)" gets the argument
        /// text "x, null, k". The text is written back only when it differs from the original.
        /// </summary>
        private static void ProcessVBCollectionStatementStart(ref string expression, string moreProperties, ref int extendedStart, ref int extendedEnd)
        {
            StatementStart.ReplaceMemberCall(ref expression, moreProperties, ref extendedStart, ref extendedEnd, 1, 1, TempNames.CollectionItemPlaceholder, false, false, true, false, false);
            if (extendedEnd < expression.Length && CharacterParsing.StartsWithWord(expression.Substring(extendedEnd), ".Add", false, false))
            {
                int openParenStart = expression.IndexOf('(', extendedEnd);
                if (openParenStart > -1)
                {
                    string argString = BracketParsing.GetSubstring(expression, openParenStart, BracketType.Round);
                    string[] arguments = CharacterParsing.SplitOutsideBrackets(argString, ',', false);
                    string newArgString = "";
                    for (int i = 0; i < arguments.Length; i++)
                    {
                        if (i > 0)
                        {
                            newArgString += ", ";
                        }

                        if (i > 0 && arguments[i].Trim().Length == 0)
                        {
                            newArgString += "null";
                        }
                        else
                        {
                            newArgString += arguments[i].Trim();
                        }
                    }

                    if (newArgString != argString)
                    {
                        CharacterParsing.ReplaceSubstring(ref expression, openParenStart + 1, argString.Length, newArgString);
                    }
                }
            }
        }

        private static void ProcessUnsignedLongStatementStart(ref string expression, string moreProperties, ref int extendedStart, ref int extendedEnd)
        {
            // A span followed by '.' is a member access, so no arithmetic cast applies.
            if (extendedEnd < expression.Length && expression[extendedEnd] == '.')
            {
                return;
            }

            // For an arithmetic operator before the span, a non-literal left operand whose keyword
            // is int, long, short or sbyte is prefixed with (decimal). For example, "n * u"
            // becomes "(decimal)n * u", and extendedStart moves from 4 to 13. Only one cast is
            // inserted, because this case returns.
            if (extendedStart > 0)
            {
                char op1 = CharacterParsing.GetCharacterBeforeIndex(expression, extendedStart - 1);
                if (op1 == '*' || op1 == '/' || op1 == '+' || op1 == '-')
                {
                    int op1Start = expression.LastIndexOf(op1, extendedStart - 1);
                    string operand1 = LanguageGeneralMethods.GetPreviousWord(expression, op1Start, WordType.None).Trim();
                    if (!NumericLiterals.IsNumericLiteral(operand1))
                    {
                        TypeKeyword operand1Type = TypeKeywords.GetKeyword(operand1);
                        if (operand1Type == TypeKeyword.Int || operand1Type == TypeKeyword.Long || operand1Type == TypeKeyword.Short || operand1Type == TypeKeyword.SByte)
                        {
                            int operand1Start = WordSearch.LastIndexOfWord(expression, operand1, op1Start - 1);
                            expression = expression.Insert(operand1Start, "(decimal)");
                            extendedStart = extendedStart + "(decimal)".Length;
                            extendedEnd = extendedStart + moreProperties.Length;
                            return;
                        }
                    }
                }
            }

            // For an operator after the span, compound assignments such as "+=" are skipped
            // because of the '=' check. A matching integral right operand gets (decimal) in front
            // of it; the span bounds stay as they are, since the insertion follows the span.
            if (extendedEnd < expression.Length)
            {
                char op2 = CharacterParsing.GetCharacterAtIndex(expression, extendedEnd);
                if (op2 == '*' || op2 == '/' || op2 == '+' || op2 == '-')
                {
                    int op2Start = expression.IndexOf(op2, extendedEnd);
                    if (CharacterParsing.GetCharacterAtIndex(expression, op2Start + 1) != '=')
                    {
                        string operand2 = LanguageGeneralMethods.GetFollowingWord(expression, op2Start, WordType.None).Trim();
                        if (!NumericLiterals.IsNumericLiteral(operand2))
                        {
                            TypeKeyword operand2Type = TypeKeywords.GetKeyword(operand2);
                            if (operand2Type == TypeKeyword.Int || operand2Type == TypeKeyword.Long || operand2Type == TypeKeyword.Short || operand2Type == TypeKeyword.SByte)
                            {
                                int operand2Start = WordSearch.IndexOfWord(expression, operand2, op2Start + 1);
                                expression = expression.Insert(operand2Start, "(decimal)");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the ulong handling, the cast goes on the decimal span itself, not on the
        /// neighbouring operand. A double or float operand on either side turns "d * f" into
        /// "(float)d * f", shifting extendedStart by the cast's length and recomputing extendedEnd
        /// from the span text. The left side is checked first, and a match there returns.
        /// </summary>
        private static void ProcessDecimalStatementStart(ref string expression, string moreProperties, ref int extendedStart, ref int extendedEnd)
        {
            if (extendedEnd < expression.Length && expression[extendedEnd] == '.')
            {
                return;
            }

            if (extendedStart > 0)
            {
                char op1 = CharacterParsing.GetCharacterBeforeIndex(expression, extendedStart - 1);
                if (op1 == '*' || op1 == '/' || op1 == '+' || op1 == '-')
                {
                    int op1Start = expression.LastIndexOf(op1, extendedStart - 1);
                    string operand1 = LanguageGeneralMethods.GetPreviousWord(expression, op1Start, WordType.None).Trim();
                    if (!NumericLiterals.IsNumericLiteral(operand1))
                    {
                        TypeKeyword operand1Type = TypeKeywords.GetKeyword(operand1);
                        if (operand1Type == TypeKeyword.Double)
                        {
                            expression = expression.Insert(extendedStart, "(double)");
                            extendedStart = extendedStart + "(double)".Length;
                            extendedEnd = extendedStart + moreProperties.Length;
                            return;
                        }
                        if (operand1Type == TypeKeyword.Float)
                        {
                            expression = expression.Insert(extendedStart, "(float)");
                            extendedStart = extendedStart + "(float)".Length;
                            extendedEnd = extendedStart + moreProperties.Length;
                            return;
                        }
                    }
                }
            }

            if (extendedEnd < expression.Length)
            {
                char op2 = CharacterParsing.GetCharacterAtIndex(expression, extendedEnd);
                if (op2 == '*' || op2 == '/' || op2 == '+' || op2 == '-')
                {
                    int op2Start = expression.IndexOf(op2, extendedEnd);
                    // The right operand is examined only when the operator is not part of a
                    // compound assignment; a double match returns, and a float match is the last
                    // step anyway.
                    if (CharacterParsing.GetCharacterAtIndex(expression, op2Start + 1) != '=')
                    {
                        string operand2 = LanguageGeneralMethods.GetFollowingWord(expression, op2Start, WordType.None).Trim();
                        if (!NumericLiterals.IsNumericLiteral(operand2))
                        {
                            TypeKeyword operand2Type = TypeKeywords.GetKeyword(operand2);
                            if (operand2Type == TypeKeyword.Double)
                            {
                                expression = expression.Insert(extendedStart, "(double)");
                                extendedStart = extendedStart + "(double)".Length;
                                extendedEnd = extendedStart + moreProperties.Length;
                                return;
                            }
                            if (operand2Type == TypeKeyword.Float)
                            {
                                expression = expression.Insert(extendedStart, "(float)");
                                extendedStart = extendedStart + "(float)".Length;
                                extendedEnd = extendedStart + moreProperties.Length;
                            }
                        }
                    }
                }
            }
        }
    }
}
