/*
 * Gathers facts about the declarations in Visual Basic source lines into static tables, which
 * later conversion steps query. AcquireCodeDetails walks the lines once per AcquisitionPass. It
 * tracks namespace and type nesting through TypeContext and a local stack of TypeBlock entries,
 * sorts each declaration line by LineKind, and lets the pass value decide which tables that line
 * feeds. The tables stay filled across passes and files until Reset clears them and the registries
 * they depend on. Some passes read what earlier passes stored: AcquireEventDetails looks up
 * delegates that the Types pass recorded, and the BaseClasses pass resolves base types in the
 * TypeRegistry that the Types pass filled. The query methods (IsDelegate, IsCustomEvent,
 * GetEventDelegateType, RemoveEventSuffix and others) first check the entries of the type
 * TypeContext is currently in, then fall back to the tables shared across all types.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Collects details about the declarations in the source code (types, delegates, events, enums,
/// module members, constructors and event handlers) during the acquisition passes.
/// </summary>
internal static partial class CodeDetails
{
    /// <summary>
    /// Fallback constructor flags for constructors found while TypeContext.CurrentTypeName is
    /// empty, that is, outside any type. AcquireMethodTypeDetails sets them; the matching
    /// properties read them only when TypeRegistry.CurrentType is null.
    /// </summary>
    private static bool _hasParameterlessConstructor;
    /// <summary>
    /// Set when a top-level "Sub New" line also contains the text Shared.
    /// </summary>
    private static bool _hasSharedConstructor;
    /// <summary>
    /// Counts the non-shared top-level "Sub New" lines seen since the last Reset.
    /// </summary>
    private static int _constructorCount;

    /// <summary>
    /// Handler entries from RegisterHandles, grouped by the full name of the type that declares the
    /// handler method.
    /// </summary>
    private static Dictionary<string, List<HandlesEntry>> _handles = new Dictionary<string, List<HandlesEntry>>();
    /// <summary>
    /// Maps an enclosing type's full name to the short names of the classes, structures, interfaces
    /// and enums declared inside it. Only the Types pass fills it.
    /// </summary>
    private static Dictionary<string, List<string>> _nestedTypes = new Dictionary<string, List<string>>();
    /// <summary>
    /// Maps an interface's full name to its inherited interface name with arity. Only the first
    /// Inherits line seen for each interface is kept, because of the ContainsKey check in the
    /// BaseClasses pass.
    /// </summary>
    private static Dictionary<string, string> _inheritedInterfaces = new Dictionary<string, string>();
    /// <summary>
    /// Names of non-private methods and fields declared in a module whose short name is Resources.
    /// </summary>
    private static HashSet<string> _resourceMembers = new HashSet<string>();
    /// <summary>
    /// The six module lists hold non-private declarations found directly inside modules.
    /// QualifyModuleTypes and QualifyModuleMembers hand them to ModuleMemberQualifier to rewrite
    /// references in other lines.
    /// </summary>
    private static List<ModuleMember> _moduleDelegates = new List<ModuleMember>();
    private static List<ModuleMember> _moduleEnums = new List<ModuleMember>();
    private static List<ModuleMember> _moduleStructures = new List<ModuleMember>();
    private static List<ModuleMember> _moduleClasses = new List<ModuleMember>();
    private static List<ModuleMember> _moduleMethods = new List<ModuleMember>();
    private static List<ModuleMember> _moduleFields = new List<ModuleMember>();
    /// <summary>
    /// Non-private delegates, grouped by the delegate name as parsed; implicit event delegates are
    /// added under their generated name. A name can hold several entries, one per declaration, and
    /// TypeNames.Find chooses among them by name and arity.
    /// </summary>
    private static Dictionary<string, List<DelegateDetail>> _delegates = new Dictionary<string, List<DelegateDetail>>();
    /// <summary>
    /// Private delegates, plus the implicit delegates of events, grouped by the full name of the
    /// type that declares them. FindDelegate only looks here for the current type.
    /// </summary>
    private static Dictionary<string, List<DelegateDetail>> _privateDelegates = new Dictionary<string, List<DelegateDetail>>();
    /// <summary>
    /// Full names of types that declare at least one non-private delegate or a non-private event
    /// with an implicit delegate.
    /// </summary>
    private static HashSet<string> _typesWithDelegates = new HashSet<string>();
    /// <summary>
    /// Every event, private ones included, grouped by the full name of its declaring type. It also
    /// receives members copied in from inherited interfaces and base classes.
    /// </summary>
    private static Dictionary<string, List<EventDetail>> _eventsByType = new Dictionary<string, List<EventDetail>>();
    /// <summary>
    /// Non-private events from all types, searched when a lookup in the current type finds nothing.
    /// </summary>
    private static List<EventDetail> _events = new List<EventDetail>();
    /// <summary>
    /// Qualified names of non-private enums, for example Outer.Colors for an enum Colors inside
    /// type Outer.
    /// </summary>
    private static HashSet<string> _enums = new HashSet<string>();
    /// <summary>
    /// Short names of private enums, grouped by the full name of the declaring type.
    /// </summary>
    private static Dictionary<string, List<string>> _privateEnums = new Dictionary<string, List<string>>();

    /// <summary>
    /// Clears every table before a new run. The lists and groups only grow through Add, so repeated
    /// passes without a Reset would duplicate entries such as module members and handler entries.
    /// </summary>
    public static void Reset()
    {
        // The member, type and symbol registries are reset together with the local tables because
        // later passes combine data from all of them.
        MemberRegistry.ResetTables();
        TypeRegistry.ResetTables();
        SymbolTable.ResetTables();
        _handles.Clear();
        _hasSharedConstructor = false;
        _hasParameterlessConstructor = false;
        _constructorCount = 0;
        _nestedTypes.Clear();
        _inheritedInterfaces.Clear();
        _delegates.Clear();
        _typesWithDelegates.Clear();
        _privateDelegates.Clear();
        _resourceMembers.Clear();
        _moduleDelegates.Clear();
        _moduleEnums.Clear();
        _moduleStructures.Clear();
        _moduleClasses.Clear();
        _moduleMethods.Clear();
        _moduleFields.Clear();
        _events.Clear();
        _eventsByType.Clear();
        _enums.Clear();
        _privateEnums.Clear();
    }

    /// <summary>
    /// Exposes the live dictionary rather than a copy, so callers see later additions and any
    /// change they make changes the shared table.
    /// </summary>
    public static Dictionary<string, List<HandlesEntry>> HandlesEntries
    {
        get { return _handles; }
    }

    /// <summary>
    /// Answers in three steps: private delegates count only when typeName is the type TypeContext
    /// is currently in, then an exact hit in _typesWithDelegates, then a linear TypeNames.Matches
    /// scan that lets a differently qualified spelling of the name still match.
    /// </summary>
    public static bool TypeHasDelegates(string typeName)
    {
        // The Count check skips reading TypeContext when no private delegates exist at all.
        if (_privateDelegates.Count > 0)
        {
            string currentType = TypeContext.CurrentTypeName;
            if (currentType == typeName && _privateDelegates.ContainsKey(currentType))
                return true;
        }

        if (_typesWithDelegates.Contains(typeName))
            return true;

        // Every recorded type is compared here, so this costs time in proportion to the number of
        // types that declare delegates.
        foreach (string name in _typesWithDelegates)
        {
            if (TypeNames.Matches(typeName, name))
                return true;
        }

        return false;
    }

    /// <summary>
    /// Checks the current type's private delegates first, so a private delegate shadows a public
    /// one with the same name and arity. Returns null when neither table has a match.
    /// </summary>
    private static DelegateDetail FindDelegate(string name, int arity)
    {
        if (_privateDelegates.Count > 0)
        {
            string currentType = TypeContext.CurrentTypeName;
            if (_privateDelegates.ContainsKey(currentType))
            {
                DelegateDetail privateDelegate = TypeNames.Find<DelegateDetail>(name, arity, _privateDelegates[currentType]);
                if (privateDelegate != null)
                    return privateDelegate;
            }
        }

        // Public delegates are stored under the parsed delegate name, so the lookup uses the short
        // form of the possibly qualified name and TypeNames.Find then checks the full name and
        // arity against the entries in that group.
        string shortName = Names.GetShortName(name);
        if (_delegates.ContainsKey(shortName))
        {
            DelegateDetail found = TypeNames.Find<DelegateDetail>(name, arity, _delegates[shortName]);
            if (found != null)
                return found;
        }

        return null;
    }

    /// <summary>
    /// Returns the parameter list of the delegate FindDelegate resolves, or null when no delegate
    /// matches, so callers must check for null.
    /// </summary>
    public static List<ParameterDetail> GetDelegateParameters(string name, int arity)
    {
        DelegateDetail found = FindDelegate(name, arity);
        if (found != null)
            return found.Parameters;

        return null;
    }

    public static bool IsDelegate(string name, int arity)
    {
        string delegateName;
        return IsDelegate(name, arity, out delegateName);
    }

    /// <summary>
    /// On success delegateName receives the name as stored in the DelegateDetail, which can differ
    /// from the spelling that was asked for. On failure it is set to an empty string.
    /// </summary>
    public static bool IsDelegate(string name, int arity, out string delegateName)
    {
        DelegateDetail found = FindDelegate(name, arity);
        if (found != null)
        {
            delegateName = found.Name;
            return true;
        }

        delegateName = "";
        return false;
    }

    public static DelegateDetail GetDelegate(string name, int arity)
    {
        return FindDelegate(name, arity);
    }

    /// <summary>
    /// Removes the Inherits keyword and splits at the first "(Of ". For "Inherits Base(Of T)" the
    /// method returns Base and typeArguments receives "(Of T)". Without a type argument list,
    /// typeArguments is empty and the whole remaining name is returned.
    /// </summary>
    public static string ParseInheritedType(string line, out string typeArguments)
    {
        string typeName = VbText.ReplaceKeyword(line.Trim(), Keywords.Inherits + " ", "", false, false, false).Trim();
        int ofPosition = VbText.Find(typeName, "(Of ", 0, false, true);
        if (ofPosition > -1)
        {
            typeArguments = typeName.Substring(ofPosition);
            return typeName.Substring(0, ofPosition).TrimEnd();
        }

        typeArguments = "";
        return typeName;
    }

    /// <summary>
    /// Works out the declared return type of a function line and stores it in ReturnTypes together
    /// with the parameter span and the ParamArray flag that Signatures.Parse finds.
    /// </summary>
    private static void RegisterReturnType(string line, string methodName, string enclosingTypeName)
    {
        // The first round bracket on the line is taken as the start of the parameter list, and its
        // matching closing bracket marks where the return clause can begin.
        int openParen = line.IndexOf('(');
        int closeParen = Brackets.FindClosing(line, openParen, BracketType.Round);

        bool isFunction;
        string returnType;
        int parameterStart, parameterEnd;
        List<ParameterDetail> parameters;
        bool hasParamArray;
        Signatures.Parse(line, true, out isFunction, out returnType, out parameterStart, out parameterEnd, out parameters, out hasParamArray);

        string declaredType;
        // A line that ends right at the closing bracket has no As clause, so the type is Object.
        if (closeParen == line.Length - 1)
        {
            declaredType = "Object";
        }
        else
        {
            // Only text after the parameter list is searched, so an As inside a parameter such as
            // "x As Integer" is not taken for the return type.
            int asPosition = VbText.FindKeyword(line, "As", closeParen + 1, false, false);
            if (asPosition > -1)
            {
                string afterAs = line.Substring(asPosition + "As".Length).Trim();
                int implementsPosition = VbText.FindKeyword(afterAs, Keywords.Implements, 0, false, false);
                // Cuts off an Implements clause. For "Function F(x As Integer) As String
                // Implements I.F" the declared type becomes String.
                declaredType = implementsPosition > -1 ? afterAs.Substring(0, implementsPosition).Trim() : afterAs;
            }
            else
            {
                declaredType = "Object";
            }
        }

        ReturnTypes.Add(parameterStart, parameterEnd, methodName, declaredType, hasParamArray);
    }

    /// <summary>
    /// Public events always go in with isPrivate set to false; private events reach only the
    /// per-type table through AddTypeEvent.
    /// </summary>
    public static void AddPublicEvent(string name, string containerName, string typeName, string delegateType, string delegateTypeSuffix, bool isCustom, bool isProtected, bool isExplicit)
    {
        _events.Add(new EventDetail(name, containerName, typeName, delegateType, delegateTypeSuffix, isCustom, false, isProtected, isExplicit));
    }

    /// <summary>
    /// Files the event under the full name of the type TypeContext is currently in.
    /// </summary>
    public static void AddTypeEvent(string name, string containerName, string typeName, string delegateType, string delegateTypeSuffix, bool isCustom, bool isPrivate, bool isProtected, bool isExplicit)
    {
        AddToGroup(_eventsByType, TypeContext.CurrentTypeName,
            new EventDetail(name, containerName, typeName, delegateType, delegateTypeSuffix, isCustom, isPrivate, isProtected, isExplicit));
    }

    /// <summary>
    /// Qualifies the enum with the current type's full name, so an enum Colors inside NS.Form1 is
    /// stored as NS.Form1.Colors and a top-level one as Colors.
    /// </summary>
    private static void AddEnum(string enumName)
    {
        string currentType = TypeContext.CurrentTypeName;
        string fullName = currentType.Length > 0 ? currentType + "." + enumName : enumName;

        if (!_enums.Contains(fullName))
            _enums.Add(fullName);
    }

    /// <summary>
    /// Private enums keep their short name and are only reachable through the type that declares
    /// them.
    /// </summary>
    private static void AddPrivateEnum(string enumName)
    {
        AddToGroup(_privateEnums, TypeContext.CurrentTypeName, enumName);
    }

    /// <summary>
    /// Splits at the last dot, so "Me.Changed" gives qualifier Me and event Changed, while
    /// "Changed" gives an empty qualifier.
    /// </summary>
    public static bool IsCustomEvent(string qualifiedName)
    {
        string qualifier, eventName;
        int lastDot = qualifiedName.LastIndexOf('.');
        if (lastDot > -1)
        {
            qualifier = qualifiedName.Substring(0, lastDot);
            eventName = qualifiedName.Substring(lastDot + 1);
        }
        else
        {
            qualifier = "";
            eventName = qualifiedName;
        }

        EventDetail found;
        // Only unqualified and Me-qualified names look in the current type's events first; those
        // include private events. Otherwise, or when that search finds nothing, the public list is
        // used, and the first event with that name wins whatever type declared it.
        if (_eventsByType.Count > 0 && (qualifier.Length == 0 || qualifier == Keywords.Me))
        {
            string currentType = TypeContext.CurrentTypeName;
            if (_eventsByType.ContainsKey(currentType) && FindEvent(eventName, _eventsByType[currentType], out found))
                return found.IsCustom;
        }

        return FindEvent(eventName, _events, out found) && found.IsCustom;
    }

    /// <summary>
    /// True only when the type TypeContext is currently in declares an event with that exact name.
    /// </summary>
    public static bool IsEventOfCurrentType(string eventName)
    {
        if (_eventsByType.Count > 0)
        {
            string currentType = TypeContext.CurrentTypeName;
            if (_eventsByType.ContainsKey(currentType) && FindEvent(eventName, _eventsByType[currentType]))
                return true;
        }

        return false;
    }

    /// <summary>
    /// Walks the type names TypeContext returns for the enclosing types and reports whether any of
    /// them declares the event.
    /// </summary>
    public static bool IsEventOfEnclosingTypes(string eventName)
    {
        if (_eventsByType.Count > 0)
        {
            foreach (string typeName in TypeContext.GetEnclosingTypeNames())
            {
                if (_eventsByType.ContainsKey(typeName) && FindEvent(eventName, _eventsByType[typeName]))
                    return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Exact, case-sensitive name comparison; the first match ends the search.
    /// </summary>
    private static bool FindEvent(string eventName, List<EventDetail> events)
    {
        foreach (EventDetail detail in events)
        {
            if (detail.Name == eventName)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Same search as the overload above, but also returns the matching EventDetail, or null when
    /// nothing matches.
    /// </summary>
    private static bool FindEvent(string eventName, List<EventDetail> events, out EventDetail found)
    {
        foreach (EventDetail detail in events)
        {
            if (detail.Name == eventName)
            {
                found = detail;
                return true;
            }
        }

        found = null;
        return false;
    }

    /// <summary>
    /// Resolves the delegate type behind an event and returns it with its stored suffix, or an
    /// empty string when nothing matches or eventName is empty.
    /// </summary>
    public static string GetEventDelegateType(string qualifier, int arity, string eventName)
    {
        if (eventName.Length == 0)
            return "";

        // For a qualified name, the current type's own events are tried first, but only when the
        // qualifier's short name is the current type's short name and TypeNames.Matches agrees
        // with the full name.
        if (qualifier.Length > 0)
        {
            string shortName = Names.GetShortName(qualifier);
            if (_eventsByType.Count > 0 && shortName == TypeContext.GetCurrentTypeShortName())
            {
                string currentType = TypeContext.CurrentTypeName;
                if (TypeNames.Matches(qualifier, currentType) && _eventsByType.ContainsKey(currentType))
                {
                    foreach (EventDetail detail in _eventsByType[currentType])
                    {
                        if (detail.Name == eventName)
                        {
                            // When the event's delegate type is itself a known delegate, the
                            // result is prefixed with the qualifier, so Outer with delegate type
                            // ChangedHandler and an empty suffix gives Outer.ChangedHandler.
                            if (IsDelegate(detail.DelegateType, arity))
                                return qualifier + "." + detail.DelegateType + detail.DelegateTypeSuffix;

                            return detail.DelegateType + detail.DelegateTypeSuffix;
                        }
                    }
                }
            }

            // The public events are searched twice, first for events marked explicit and then for
            // the others, so an explicit declaration wins over an implicit one with the same name.
            string delegateType = FindEventDelegateType(qualifier, shortName, arity, eventName, true);
            if (delegateType == null)
                delegateType = FindEventDelegateType(qualifier, shortName, arity, eventName, false);

            if (delegateType != null)
                return delegateType;
        }
        else if (_eventsByType.Count > 0)
        {
            string currentType = TypeContext.CurrentTypeName;
            if (_eventsByType.ContainsKey(currentType))
            {
                foreach (EventDetail detail in _eventsByType[currentType])
                {
                    if (detail.Name == eventName)
                        return detail.DelegateType + detail.DelegateTypeSuffix;
                }
            }
        }

        return "";
    }

    /// <summary>
    /// A public event matches only when its explicit flag, its name, its container's short name and
    /// its recorded type name all agree with the arguments.
    /// </summary>
    private static string FindEventDelegateType(string qualifier, string shortName, int arity, string eventName, bool isExplicit)
    {
        foreach (EventDetail detail in _events)
        {
            if (detail.IsExplicit == isExplicit && detail.Name == eventName && detail.ContainerName == shortName &&
                TypeNames.Matches(qualifier, detail.TypeName))
            {
                // The qualified delegate name is tested so the qualifier is added only when that
                // qualified form resolves to a delegate.
                if (IsDelegate(qualifier + "." + detail.DelegateType, arity))
                    return qualifier + "." + detail.DelegateType + detail.DelegateTypeSuffix;

                return detail.DelegateType + detail.DelegateTypeSuffix;
            }
        }

        return null;
    }

    /// <summary>
    /// Rewrites the word XEvent to X in the line for each non-custom event X of the current type.
    /// An event Clicked turns ClickedEvent into Clicked. The line is changed in place.
    /// </summary>
    public static void RemoveEventSuffixForCurrentType(ref string line)
    {
        if (_eventsByType.Count == 0)
            return;

        string currentType = TypeContext.CurrentTypeName;
        if (!_eventsByType.ContainsKey(currentType))
            return;

        List<EventDetail> typeEvents = _eventsByType[currentType];
        foreach (EventDetail detail in typeEvents)
        {
            // The case-sensitive substring test on the event name is a quick filter that avoids
            // calling ReplaceWord for events the line cannot mention.
            if (line.Contains(detail.Name) && !detail.IsCustom)
            {
                string backingField = detail.Name + "Event";
                // When some event really is named XEvent, for example an event ClickedEvent, the
                // word is left alone so that event's references survive.
                if (!FindEvent(backingField, _events) && !FindEvent(backingField, typeEvents))
                    VbText.ReplaceWord(ref line, backingField, detail.Name, true, false, false);
            }
        }
    }

    /// <summary>
    /// Same rewrite as above, but driven by the public event list, and the current type's own
    /// events are also checked for a real XEvent event.
    /// </summary>
    public static void RemoveEventSuffix(ref string line)
    {
        if (_events.Count == 0)
            return;

        string currentType = TypeContext.CurrentTypeName;
        bool hasTypeEvents = _eventsByType.ContainsKey(currentType);
        foreach (EventDetail detail in _events)
        {
            if (line.Contains(detail.Name) && !detail.IsCustom)
            {
                string backingField = detail.Name + "Event";
                if (!FindEvent(backingField, _events) && (!hasTypeEvents || !FindEvent(backingField, _eventsByType[currentType])))
                    VbText.ReplaceWord(ref line, backingField, detail.Name, true, false, false);
            }
        }
    }

    /// <summary>
    /// Names that are not plain identifiers are rejected before any registry lookup. Otherwise the
    /// name must be registered with kind StructType.
    /// </summary>
    public static bool IsStructure(string name)
    {
        if (!Identifiers.IsIdentifier(name))
            return false;

        TypeDetail type;
        return TypeRegistry.TryGetType(name, out type) && type.Kind == TypeKind.StructType;
    }

    /// <summary>
    /// Records typeName under the current type, so it must be called before TypeContext.EnterType
    /// moves into the nested type.
    /// </summary>
    private static void AddNestedType(string typeName)
    {
        AddToGroup(_nestedTypes, TypeContext.CurrentTypeName, typeName);
    }

    /// <summary>
    /// Finds the group through TypeNames.Find, so the key does not need to be spelled exactly as
    /// stored. The out list is the stored list itself.
    /// </summary>
    public static bool TryGetNestedTypes(string typeName, out List<string> nestedTypes)
    {
        nestedTypes = TypeNames.Find<List<string>>(typeName, _nestedTypes);
        return nestedTypes != null;
    }

    /// <summary>
    /// Returns the live set of qualified non-private enum names, not a copy.
    /// </summary>
    public static HashSet<string> EnumNames
    {
        get { return _enums; }
    }

    /// <summary>
    /// Returns the live per-type map of private enum names, not a copy.
    /// </summary>
    public static Dictionary<string, List<string>> PrivateEnums
    {
        get { return _privateEnums; }
    }

    /// <summary>
    /// Looks only at the current type's entries in the given table. Name and signature are both
    /// compared case-insensitively, and the first method that matches is returned, or null.
    /// </summary>
    public static MethodSignature FindMethod(string name, string signature, Dictionary<string, List<MethodSignature>> methodsByType)
    {
        if (methodsByType.Count > 0)
        {
            string currentType = TypeContext.CurrentTypeName;
            if (methodsByType.ContainsKey(currentType))
            {
                foreach (MethodSignature method in methodsByType[currentType])
                {
                    if (VbText.EqualsIgnoreCase(signature, method.Signature) && VbText.EqualsIgnoreCase(method.Name, name))
                        return method;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Removes every "ByRef " from both signatures before comparing, so "ByRef x As Integer"
    /// matches "x As Integer". The method name is still compared case-insensitively.
    /// </summary>
    public static MethodSignature FindMethodIgnoringByRef(string name, string signature, Dictionary<string, List<MethodSignature>> methodsByType)
    {
        if (methodsByType.Count > 0)
        {
            string currentType = TypeContext.CurrentTypeName;
            if (methodsByType.ContainsKey(currentType))
            {
                foreach (MethodSignature method in methodsByType[currentType])
                {
                    if (VbText.EqualsIgnoreCase(method.Name, name))
                    {
                        // The signature parameter is a local copy, so stripping it inside the loop
                        // does not change the caller's string.
                        VbText.ReplaceKeywordIn(ref signature, Keywords.ByRef + " ", "", true, false, false);
                        string candidate = method.Signature;
                        VbText.ReplaceKeywordIn(ref candidate, Keywords.ByRef + " ", "", true, false, false);
                        if (VbText.EqualsIgnoreCase(signature, candidate))
                            return method;
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Removes only the first member whose name matches case-insensitively; later duplicates stay
    /// in the list.
    /// </summary>
    public static void RemoveMember(string name, List<MemberDetail> members)
    {
        for (int index = 0; index < members.Count; index++)
        {
            if (VbText.EqualsIgnoreCase(members[index].Name, name))
            {
                members.RemoveAt(index);
                return;
            }
        }
    }

    /// <summary>
    /// The Contains check before Add does not change the outcome, since a HashSet ignores
    /// duplicates anyway.
    /// </summary>
    private static void AddResourceMember(string memberName)
    {
        if (!_resourceMembers.Contains(memberName))
            _resourceMembers.Add(memberName);
    }

    public static HashSet<string> ResourceMembers
    {
        get { return _resourceMembers; }
    }

    /// <summary>
    /// Uses the current TypeDetail when there is one, otherwise the count gathered for constructors
    /// outside any type.
    /// </summary>
    public static int ConstructorCount
    {
        get
        {
            TypeDetail currentType = TypeRegistry.CurrentType;
            return currentType != null ? currentType.ConstructorCount : _constructorCount;
        }
    }

    /// <summary>
    /// Same fallback rule as ConstructorCount: the current TypeDetail first, otherwise the
    /// top-level flag.
    /// </summary>
    public static bool HasParameterlessConstructor
    {
        get
        {
            TypeDetail currentType = TypeRegistry.CurrentType;
            return currentType != null ? currentType.HasParameterlessConstructor : _hasParameterlessConstructor;
        }
    }

    /// <summary>
    /// Does nothing when there is no current type; the top-level fallback flag is not touched.
    /// </summary>
    public static void MarkParameterlessConstructor()
    {
        TypeDetail currentType = TypeRegistry.CurrentType;
        if (currentType != null)
            currentType.MarkParameterlessConstructor();
    }

    public static bool HasSharedConstructor
    {
        get
        {
            TypeDetail currentType = TypeRegistry.CurrentType;
            return currentType != null ? currentType.HasSharedConstructor : _hasSharedConstructor;
        }
    }

    /// <summary>
    /// Like MarkParameterlessConstructor, this only affects the current TypeDetail and has no
    /// effect outside a type.
    /// </summary>
    public static void MarkSharedConstructor()
    {
        TypeDetail currentType = TypeRegistry.CurrentType;
        if (currentType != null)
            currentType.MarkSharedConstructor();
    }

    /// <summary>
    /// Runs one acquisition pass over the source lines.
    /// </summary>
    public static void AcquireCodeDetails(List<string> lines, AcquisitionPass pass, bool startInsideMember, string fileName)
    {
        // The start time is read so the finally block can log how long this pass took.
        int startTicks = Environment.TickCount;
        // Clears namespace and type nesting so every pass starts at file scope, whatever state the
        // previous pass left behind.
        TypeContext.Reset();
        TypeContext.IsAcquiring = true;

        // Innermost type on top. The bottom entry is the outermost type, which the code reads
        // further down for qualification.
        Stack<TypeBlock> typeBlocks = new Stack<TypeBlock>();
        bool inEnum = false;
        string enumName = "";
        // Alias map filled by Imports lines as the pass reaches them, so an alias applies only to
        // lines below its Imports statement.
        Dictionary<string, string> aliases = new Dictionary<string, string>();
        // While true, lines are treated as member body. They are skipped apart from lambda
        // tracking and designer-field capture, until an End line closes the member.
        bool inMember = startInsideMember;
        // These two flags drive designer-field capture: the first is set inside
        // InitializeComponent, the second once the list of field creations has been passed.
        bool inInitializeComponent = false;
        bool pastDesignerFields = false;
        // Null while no multiline lambda is open. TrackMultilineLambdas creates or clears it as
        // lambdas open and close.
        Stack<string> lambdaBlocks = null;
        // Marks that inMember was switched on by a field whose initializer opened a lambda, so
        // member mode can end as soon as the lambda closes.
        bool memberOpenedByField = false;

        ConversionState.IsAcquiringDetails = true;
        TypeLocator.Reset();
        if (TypeContext.CollectsTypeNames)
            NameIndex.Clear();
        // Entering the root namespace first means the full type names recorded in this pass are
        // prefixed with it. A Global namespace statement leaves it again.
        if (ProjectSettings.RootNamespace.Length > 0)
            TypeContext.EnterNamespace(ProjectSettings.RootNamespace);

        // Keeps preprocessor directive state across lines; field processing in the Fields pass
        // receives it.
        PreprocessorState directives = new PreprocessorState();
        try
        {
            for (int index = 0; index < lines.Count; index++)
            {
                // Cancelling returns at once; the finally block still clears the acquiring flags.
                if (App.CancelRequested)
                    return;

                // Removes a trailing carriage return left over when the text was split on line
                // feeds only.
                string line = lines[index].TrimEnd('\r');
                try
                {
                    ConversionLog.Trace(line, "AcquireCodeDetailsPass(" + pass.ToString() + ")", fileName, false);
                    if (line.Trim().Length == 0 || TextUtil.StartsWith(line.TrimStart(), App.CommentMarker))
                        continue;
                    if (line == "ignore")
                        continue;

                    // The order of preparation matters: the line is analysed first, then its
                    // comment is removed, then TypeLocator prepares it, and only then are aliases
                    // expanded. Later checks look only at code text.
                    VbText.CurrentLineInfo = VbText.AnalyzeLine(line);
                    LineState.Reset();
                    string comment;
                    Names.ExtractComment(ref line, out comment);
                    ConversionState.CurrentLine = line;
                    TypeLocator.PrepareLine(ref line);
                    TypeRegistry.ApplyAliases(ref line, aliases);

                    string trimmed = line.Trim();
                    // Option statements carry no declarations, so they are skipped.
                    if (VbText.StartsWithKeyword(trimmed, "OPTION", false, false))
                        continue;

                    List<string> attributes = null;
                    // Attributes are stripped and kept, because the Members pass later checks them
                    // for an extension attribute. A line that held only attributes is skipped.
                    if (LineModifiers.StartsWithAttribute(line))
                    {
                        AttributeHelper.RemoveAttributes(ref line, out attributes);
                        trimmed = line.Trim();
                        if (trimmed.Length == 0)
                            continue;
                    }
                    else if (TextUtil.StartsWith(trimmed, '#'))
                    {
                        directives.Process(line);
                        continue;
                    }

                    // End lines are tested in order: end of member first, then end of type, enum
                    // and namespace. An End line that matches none of these is skipped, unless a
                    // lambda is open; then it falls through to the member-body code so the lambda
                    // tracker sees it.
                    if (VbText.StartsWithKeyword(trimmed, Keywords.End, false, false))
                    {
                        if (BlockScanner.IsEndOfMember(trimmed, lambdaBlocks != null))
                        {
                            inMember = false;
                            inInitializeComponent = false;
                            continue;
                        }

                        // Leaving a class, structure or module also clears member mode, in case
                        // the member's own End line was never recognised.
                        if (VbText.EqualsIgnoreCase(trimmed, Keywords.EndClass) ||
                            VbText.EqualsIgnoreCase(trimmed, Keywords.EndStructure) ||
                            VbText.EqualsIgnoreCase(trimmed, Keywords.EndModule))
                        {
                            TypeContext.ExitType();
                            if (typeBlocks.Count > 0)
                                typeBlocks.Pop();
                            if (inMember)
                            {
                                inMember = false;
                                inInitializeComponent = false;
                            }
                            continue;
                        }

                        // Ending an interface pops its block and leaves member mode, but the
                        // InitializeComponent flag is not touched here.
                        if (VbText.EqualsIgnoreCase(trimmed, Keywords.EndInterface))
                        {
                            TypeContext.ExitType();
                            if (typeBlocks.Count > 0)
                                typeBlocks.Pop();
                            inMember = false;
                            continue;
                        }

                        // Ending an enum clears its name, so the enum member collection below
                        // stops.
                        if (VbText.EqualsIgnoreCase(trimmed, Keywords.EndEnum))
                        {
                            inEnum = false;
                            enumName = "";
                            continue;
                        }

                        if (VbText.EqualsIgnoreCase(trimmed, Keywords.EndNamespace))
                        {
                            TypeContext.ExitNamespace();
                            continue;
                        }

                        if (lambdaBlocks == null)
                            continue;
                    }

                    // Recomputed for every line, because the stack changes as types open and
                    // close.
                    bool inInterface = typeBlocks.Count > 0 && typeBlocks.Peek().IsInterface;

                    // Inside an interface, Inherits lists base interfaces, so it is handled here
                    // together with Implements rather than as class inheritance.
                    if (VbText.StartsWithKeyword(trimmed, Keywords.Implements, false, false) ||
                        inInterface && VbText.StartsWithKeyword(trimmed, Keywords.Inherits, false, false))
                    {
                        inMember = false;
                        // Each comma-separated type is stored on the current TypeDetail with its
                        // short name, base name, name with arity and type argument text. Inside an
                        // interface the base interface's members are also copied into the event
                        // tables.
                        if (pass == AcquisitionPass.UserBaseClassMembers)
                        {
                            string keyword = inInterface ? Keywords.Inherits : Keywords.Implements;
                            string typeList = VbText.ReplaceKeyword(line.Trim(), keyword + " ", "", false, false, false);
                            TypeDetail currentType = TypeRegistry.CurrentType;
                            List<string> implementedTypes = new List<string>();
                            foreach (string part in VbText.Split(typeList, ',', false))
                            {
                                string implementedType = part.Trim();
                                implementedTypes.Add(implementedType);
                                string shortName = Names.GetShortName(implementedType);
                                string baseName, typeArguments;
                                TypeParameters.Split(implementedType, out baseName, out typeArguments);
                                string arityName = TypeNames.WithArity(baseName, TypeParameters.Count(typeArguments));
                                if (currentType != null)
                                    currentType.AddImplementedType(new BaseTypeReference(shortName, baseName, arityName, typeArguments));
                                if (TypeContext.CollectsTypeNames)
                                    DeclaredTypeNames.Add(shortName);
                                if (inInterface)
                                {
                                    // Errors while copying members of a type that cannot be
                                    // resolved are swallowed, so the remaining types in the list
                                    // are still processed.
                                    try
                                    {
                                        MemberRegistry.AddInterfaceMembers(baseName, shortName, typeArguments, _eventsByType, _events);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            TypeContext.AddImplementedTypes(implementedTypes);
                        }
                        else if (pass == AcquisitionPass.BaseClasses && inInterface)
                        {
                            string interfaceName = TypeContext.CurrentTypeName;
                            if (!_inheritedInterfaces.ContainsKey(interfaceName))
                            {
                                string typeArguments;
                                string inheritedType = ParseInheritedType(line, out typeArguments);
                                _inheritedInterfaces.Add(interfaceName, TypeNames.WithArity(inheritedType, TypeParameters.Count(typeArguments)));
                            }
                        }
                        continue;
                    }

                    // Class inheritance updates TypeContext in every pass, so later lines in the
                    // same type see the base class. Page_Init handling depends on this.
                    if (VbText.StartsWithKeyword(trimmed, Keywords.Inherits, false, false))
                    {
                        inMember = false;
                        string typeArguments;
                        string baseClass = ParseInheritedType(line, out typeArguments);
                        TypeContext.CurrentBaseClass = baseClass;
                        int arity = TypeParameters.Count(typeArguments);
                        TypeContext.SetBaseClass(baseClass, arity);
                        string shortBaseClass = Names.GetShortName(baseClass);
                        string currentShortName = TypeContext.GetCurrentTypeShortName();

                        // The inherited members are copied into the shared event tables. Errors
                        // are swallowed, as with interfaces above.
                        if (pass == AcquisitionPass.UserBaseClassMembers)
                        {
                            try
                            {
                                MemberRegistry.AddBaseClassMembers(baseClass, shortBaseClass, typeArguments, _eventsByType, _events);
                            }
                            catch
                            {
                            }
                        }
                        else if (pass == AcquisitionPass.Types)
                        {
                            if (TypeContext.CollectsTypeNames)
                                DeclaredTypeNames.Add(shortBaseClass);
                            try
                            {
                                TypeContext.CurrentTypeParameters = TypeParameters.GetTypeParameters(line);
                                TypeUsage.Imported.Add(baseClass, shortBaseClass, currentShortName, arity);
                                TypeUsage.Local.Add(baseClass, shortBaseClass, currentShortName, arity);
                                // In a WebForms project, a type whose base class is unknown is
                                // also linked to System.Web.UI.Page, so that Page members resolve.
                                if (TypeUsage.IsProjectKind(ProjectInfo.WebForms) && !TypeUsage.IsKnownType(baseClass))
                                    TypeUsage.Imported.Add("System.Web.UI.Page", "Page", currentShortName, 0);
                            }
                            catch
                            {
                            }
                        }
                        else if (pass == AcquisitionPass.BaseClasses)
                        {
                            // The base type is looked up by name with arity, which the Types pass
                            // must have registered first. Only classes keep the base type
                            // reference and the symbol-table link.
                            if (baseClass.Length > 0)
                            {
                                string typeName = TypeContext.CurrentTypeName;
                                TypeDetail currentType = TypeRegistry.CurrentType;
                                if (currentType != null)
                                {
                                    string arityName = TypeNames.WithArity(baseClass, arity);
                                    TypeDetail baseType = TypeRegistry.FindType(arityName, arity);
                                    if (baseType != null)
                                        currentType.SetBaseTypeDetail(baseType);
                                    if (currentType.Kind == TypeKind.ClassType)
                                    {
                                        currentType.SetBaseType(new BaseTypeReference(Names.GetShortName(baseClass), baseClass, arityName, typeArguments));
                                        TypeUsage.AddBaseType(baseClass, typeArguments, arity);
                                        SymbolTable.AddBaseClass(typeName, baseClass);
                                    }
                                }
                            }
                        }
                        else if (pass == AcquisitionPass.Members && baseClass.Length > 0)
                        {
                            string typeName = TypeContext.CurrentTypeName;
                            if (TypeNames.Matches(baseClass, "System.Windows.Forms.Form") ||
                                TypeHierarchy.InheritsFrom(baseClass, arity, typeArguments.Length > 0, "System.Windows.Forms.Form", false))
                            {
                                MemberNames.AddForm(currentShortName, typeName);
                            }
                        }
                        continue;
                    }

                    // While inside an enum body, every line is consumed here, whichever pass is
                    // running.
                    if (inEnum)
                    {
                        if (enumName.Length > 0 && (pass == AcquisitionPass.Types || pass == AcquisitionPass.Members))
                        {
                            // Only the text before '=' names members, so "Red = 1" yields Red,
                            // while "A, B" yields the two members A and B.
                            int equalsPosition = VbText.Find(line, '=', 0);
                            string memberList = equalsPosition > -1
                                ? line.Substring(0, equalsPosition).Trim()
                                : line.Trim().TrimEnd(';').TrimEnd();
                            if (memberList.Length > 0)
                            {
                                string qualifiedEnum = TypeContext.CurrentTypeName.Length > 0
                                    ? TypeContext.CurrentTypeName + "." + enumName
                                    : enumName;
                                foreach (string enumMember in VbText.Split(memberList, ',', false))
                                {
                                    // The Types pass puts members in the symbol table and the
                                    // Members pass in the member registry, both under the enum's
                                    // qualified name.
                                    if (pass == AcquisitionPass.Types)
                                        SymbolTable.AddMember(enumMember.Trim(), qualifiedEnum, true, false, false, 0, 0, false, false);
                                    else
                                        MemberRegistry.AddEnumMember(enumMember.Trim(), qualifiedEnum);
                                }
                            }
                        }
                        continue;
                    }

                    if (inMember)
                    {
                        bool lambdaOpened;
                        // Lambda tracking runs even inside bodies, so an End Sub that belongs to a
                        // lambda is not taken as the end of the member.
                        BlockScanner.TrackMultilineLambdas(line, ref lambdaBlocks, out lambdaOpened);
                        // A member started by a field initializer lasts only while its lambda is
                        // open, so member mode ends as soon as the tracker clears the stack.
                        if (memberOpenedByField && lambdaBlocks == null)
                        {
                            inMember = false;
                            memberOpenedByField = false;
                        }

                        if (pass == AcquisitionPass.UserBaseClassMembers)
                            MemberNames.QualifyMembers(ref line, true);

                        // Captures designer fields in InitializeComponent during the Types pass:
                        // each line creating an object before the first Point, Size, Font or SizeF
                        // creation, or before Me.SuspendLayout(), names a field.
                        if (pass == AcquisitionPass.Types && inInitializeComponent && !pastDesignerFields)
                        {
                            if (line.IndexOf('=') > -1)
                            {
                                int newPosition = VbText.Find(line, "= new", 0, false, false);
                                if (newPosition > -1)
                                {
                                    int typeStart = newPosition + "= new".Length;
                                    if (line.IndexOf('.') > -1)
                                    {
                                        string createdType = Identifiers.GetLeadingTypeName(line.Substring(typeStart));
                                        // The first System.Drawing Point, Size, Font or SizeF
                                        // creation ends the field list, so no later assignment is
                                        // stored as a designer field.
                                        if (TextUtil.StartsWith(createdType, "System.Drawing") &&
                                            (createdType == "System.Drawing.Point" || createdType == "System.Drawing.Size" ||
                                             createdType == "System.Drawing.Font" || createdType == "System.Drawing.SizeF"))
                                        {
                                            pastDesignerFields = true;
                                        }
                                    }

                                    if (!pastDesignerFields)
                                    {
                                        string target = line.Substring(0, newPosition).Trim();
                                        // A Me. prefix is removed before the identifier test, so
                                        // Me.Button1 is accepted and stored lowercased as button1.
                                        if (Identifiers.IsIdentifier(TextUtil.StartsWith(target, Keywords.Me + ".") ? target.Substring(Keywords.Me.Length + 1) : target))
                                        {
                                            TypeDetail currentType = TypeRegistry.CurrentType;
                                            if (currentType != null)
                                            {
                                                if (TextUtil.StartsWith(target, Keywords.Me + "."))
                                                    target = target.Substring(Keywords.Me.Length + 1);
                                                currentType.AddDesignerField(target.ToLower());
                                            }
                                        }
                                    }
                                }
                            }
                            else if (line.IndexOf('.') > -1 && trimmed == Keywords.Me + ".SuspendLayout()")
                            {
                                pastDesignerFields = true;
                            }
                        }
                        continue;
                    }

                    // The access modifier is read before Normalize can change the line, and
                    // Normalize may then adjust both.
                    string access = LineParser.GetAccessModifier(line);
                    string outermostTypeName;
                    if (typeBlocks.Count > 0)
                    {
                        // Stack.ToArray lists entries from top to bottom, so the last element is
                        // the outermost type.
                        TypeBlock[] blocks = typeBlocks.ToArray();
                        outermostTypeName = blocks[blocks.Length - 1].Name;
                    }
                    else
                    {
                        outermostTypeName = "";
                    }

                    // Types are qualified before the line is classified, so the names stored from
                    // it are already qualified.
                    QualifyModuleTypes(ref line, outermostTypeName, inMember);
                    TypeUsage.Imported.Qualify(ref line, outermostTypeName, inMember);
                    TypeUsage.Local.Qualify(ref line, outermostTypeName, inMember);
                    // Modifier normalisation is skipped inside interfaces. Structures are flagged
                    // because Dim there means a public field.
                    if (!inInterface)
                    {
                        bool inStructure = typeBlocks.Count > 0 && typeBlocks.Peek().IsStructure;
                        LineModifiers.Normalize(ref line, ref access, inStructure);
                    }

                    // Classification also receives the whole list and the index, so it can look at
                    // following lines.
                    LineKind kind = LineParser.Classify(line, access, lines, index, inInterface);
                    bool inModule = typeBlocks.Count > 0 && typeBlocks.Peek().IsModule;
                    bool isPrivateAccess = VbText.EqualsIgnoreCase(access, Keywords.Private);

                    switch (kind)
                    {
                        // An abstract header has no body, so member context is entered only to
                        // read the name and arity and is left at once, without setting inMember.
                        case LineKind.AbstractMethodHeader:
                        {
                            TypeContext.EnterMember(line);
                            string methodName = LineParser.GetMethodName(line);
                            if (methodName.Length > 0)
                            {
                                if (pass == AcquisitionPass.Members)
                                    MemberRegistry.AddMember(access, methodName, TypeContext.GetCurrentTypeShortName(), line, false, false, false, false, false, false);
                                else if (pass == AcquisitionPass.Types && LineParser.IsFunction(line))
                                    RegisterReturnType(line, methodName, "");
                            }
                            TypeContext.ExitMember();
                            continue;
                        }

                        // The Members pass records only the delegate name. The Types pass builds
                        // the full DelegateDetail, files it as private or public, registers it as
                        // a type and lists non-private module delegates for qualification.
                        case LineKind.DelegateDeclaration:
                        {
                            TypeContext.EnterMember(line);
                            string delegateName = LineParser.GetDelegateName(line);
                            if (delegateName.Length > 0)
                            {
                                if (pass == AcquisitionPass.Members)
                                {
                                    MemberNames.Add(delegateName);
                                }
                                else if (pass == AcquisitionPass.Types)
                                {
                                    KnownNames.Add(delegateName);
                                    if (TypeContext.CollectsTypeNames)
                                        DeclaredTypeNames.Add(delegateName);

                                    bool isFunction;
                                    string returnType;
                                    int parameterStart, parameterEnd;
                                    List<ParameterDetail> parameters;
                                    bool hasParamArray;
                                    Signatures.Parse(line, false, out isFunction, out returnType, out parameterStart, out parameterEnd, out parameters, out hasParamArray);
                                    bool isFunctionDelegate = VbText.FindKeyword(line, Keywords.Function, 0, false, false) > -1;
                                    DelegateDetail detail = new DelegateDetail(delegateName, TypeContext.CurrentMemberArity, isFunctionDelegate, returnType, parameterStart, parameterEnd, parameters);
                                    string containerShortName = TypeContext.GetCurrentTypeShortName();

                                    // Private delegates are grouped under their declaring type, so
                                    // FindDelegate sees them only from inside that type.
                                    if (isPrivateAccess)
                                    {
                                        AddToGroup(_privateDelegates, TypeContext.CurrentTypeName, detail);
                                    }
                                    else
                                    {
                                        string typeName = TypeContext.CurrentTypeName;
                                        if (typeName.Length > 0 && !_typesWithDelegates.Contains(typeName))
                                            _typesWithDelegates.Add(typeName);
                                        AddToGroup(_delegates, delegateName, detail);
                                    }

                                    string containingType = TypeContext.CurrentTypeName;
                                    string fullName = containingType.Length == 0 ? delegateName : containingType + "." + delegateName;
                                    TypeRegistry.Add(delegateName, new TypeDetail(delegateName, fullName, TypeKind.DelegateType, false, access, null));

                                    // A delegate named New is not listed as a module delegate.
                                    if (inModule && !isPrivateAccess && !VbText.EqualsIgnoreCase(delegateName, Keywords.New))
                                        _moduleDelegates.Add(new ModuleMember(delegateName, containerShortName, TypeContext.CurrentNamespace));
                                }
                            }
                            TypeContext.ExitMember();
                            continue;
                        }

                        // Declare statements are handled only in the Members pass; all other
                        // passes skip them.
                        case LineKind.OlderStyleAPIDeclaration:
                        {
                            if (pass != AcquisitionPass.Members)
                                continue;

                            string apiName = LineParser.GetDeclareName(line);
                            if (apiName.Length == 0)
                                continue;

                            MemberNames.Add(apiName);
                            string containerShortName = TypeContext.GetCurrentTypeShortName();
                            // A non-private Declare inside a module is also listed as a module
                            // method, with its parameter span and whether it is a Function.
                            if (inModule && !isPrivateAccess)
                            {
                                bool isFunction;
                                string returnType;
                                int parameterStart, parameterEnd;
                                List<ParameterDetail> parameters;
                                bool hasParamArray;
                                Signatures.Parse(line, false, out isFunction, out returnType, out parameterStart, out parameterEnd, out parameters, out hasParamArray);
                                bool isFunctionDeclaration = VbText.FindKeyword(line, Keywords.Function, 0, false, false) > -1;
                                _moduleMethods.Add(new ModuleMember(apiName, containerShortName, TypeContext.CurrentNamespace, parameterStart, parameterEnd, isFunctionDeclaration, false));
                            }
                            MemberRegistry.AddMember(access, apiName, containerShortName, line, false, inModule, true, false, false, false);
                            continue;
                        }

                        // Headers with a body switch member mode on. Interface members and
                        // shorthand properties have no body, so they leave it off.
                        case LineKind.MethodHeader:
                        case LineKind.ShorthandProperty:
                        {
                            TypeContext.EnterMember(line);
                            if (!inInterface && kind != LineKind.ShorthandProperty)
                                inMember = true;

                            // Operators are registered nowhere else. In the BaseClasses pass a
                            // Widening CType operator records its parameter list as a widening
                            // conversion on the current type.
                            if (LineParser.IsOperator(line))
                            {
                                if (pass == AcquisitionPass.BaseClasses)
                                {
                                    TypeDetail currentType = TypeRegistry.CurrentType;
                                    if (currentType != null)
                                    {
                                        string operatorName = LineParser.GetMethodName(line);
                                        if (operatorName == "CType")
                                        {
                                            bool hasTypeArguments, hasNoParameters;
                                            string parameterList = LineParser.ExtractParameters(line, operatorName, out hasTypeArguments, out hasNoParameters);
                                            if (VbText.FindKeyword(line, Keywords.Widening, 0, false, false) > -1)
                                                currentType.AddWideningConversion(parameterList);
                                        }
                                    }
                                }
                                TypeContext.ExitMember();
                                continue;
                            }

                            // The Types pass handles constructors, InitializeComponent, shared
                            // member symbols and return types; the Members pass below registers
                            // the member itself.
                            if (pass == AcquisitionPass.Types)
                            {
                                AcquireMethodTypeDetails(line, access, typeBlocks, ref inInitializeComponent);
                            }
                            else if (pass == AcquisitionPass.Members)
                            {
                                string memberName = LineParser.GetMethodName(line);
                                string typeShortName = TypeContext.GetCurrentTypeShortName();
                                // A constructor is registered under its type's short name, or
                                // under Me when it is outside any type.
                                bool isConstructor = VbText.EqualsIgnoreCase(memberName, Keywords.New);
                                if (isConstructor)
                                    memberName = typeShortName.Length == 0 ? Keywords.Me : typeShortName;

                                // Shared methods, other than constructors, are also added to
                                // MemberNames.
                                if (!isConstructor && VbText.FindKeyword(line, Keywords.Shared, 0, false, false) > -1)
                                    MemberNames.Add(memberName);

                                if (memberName.Length > 0)
                                {
                                    bool isExtension = !inInterface && attributes != null && AttributeHelper.HasExtensionAttribute(attributes, false);
                                    if (inInterface)
                                    {
                                        string interfaceName = typeBlocks.Count > 0 ? typeBlocks.Peek().Name : "";
                                        MemberRegistry.AddMember(access, memberName, interfaceName, line, isConstructor, false, false, false, false, false);
                                        MemberRegistry.AddInterfaceMember(memberName);
                                    }
                                    else
                                    {
                                        bool isPartialMethod = VbText.FindKeyword(line, Keywords.Partial, 0, false, false) > -1 &&
                                                               !VbText.EqualsIgnoreCase(memberName, Keywords.Partial);
                                        // With the option on, ByRef is removed from parameters the
                                        // body never changes. Partial, Implements, Overrides and
                                        // Overridable members are left alone, so their signatures
                                        // keep ByRef.
                                        if (ConversionOptions.RemoveUnneededByRef && !isPartialMethod &&
                                            VbText.FindKeyword(line, Keywords.Implements, 0, false, false) == -1 &&
                                            VbText.FindKeyword(line, Keywords.Overrides, 0, false, false) == -1 &&
                                            VbText.FindKeyword(line, Keywords.Overridable, 0, false, false) == -1)
                                        {
                                            // RemoveUnmodifiedByRef returns false only on
                                            // cancellation, and then the whole pass stops.
                                            if (!RemoveUnmodifiedByRef(ref line, lines, index))
                                                return;
                                        }
                                        MemberRegistry.AddMember(access, memberName, typeShortName, line, isConstructor, inModule, false, isPartialMethod, kind == LineKind.ShorthandProperty, isExtension);
                                    }

                                    // Non-private module methods are listed for qualification with
                                    // their parameter span and their Function and Iterator flags.
                                    if (inModule && !isPrivateAccess)
                                    {
                                        if (typeShortName == "Resources")
                                            AddResourceMember(memberName);

                                        bool isFunction;
                                        string returnType;
                                        int parameterStart, parameterEnd;
                                        List<ParameterDetail> parameters;
                                        bool hasParamArray;
                                        Signatures.Parse(line, false, out isFunction, out returnType, out parameterStart, out parameterEnd, out parameters, out hasParamArray);
                                        bool isFunctionMember = VbText.FindKeyword(line, Keywords.Function, 0, false, false) > -1;
                                        bool isIterator = VbText.FindKeyword(line, Keywords.Iterator, 0, false, false) > -1;
                                        _moduleMethods.Add(new ModuleMember(memberName, typeShortName, TypeContext.CurrentNamespace, parameterStart, parameterEnd, isFunctionMember, isIterator));
                                    }

                                    // Handles clauses are read only for members of classes,
                                    // structures and modules, not for interface members.
                                    RegisterHandles(line, memberName, typeShortName);
                                }
                            }
                            TypeContext.ExitMember();
                            continue;
                        }

                        case LineKind.ClassHeader:
                        case LineKind.ModuleHeader:
                        {
                            // A class nested in an interface is skipped entirely by jumping to its
                            // end line; the loop's increment then moves past it. When no end is
                            // found, the header is processed normally.
                            if (inInterface && kind == LineKind.ClassHeader)
                            {
                                int classEnd = BlockScanner.FindEndOfClass(lines, index);
                                if (classEnd > -1)
                                {
                                    index = classEnd;
                                    continue;
                                }
                            }

                            string typeName = kind == LineKind.ClassHeader ? LineParser.GetClassName(line) : LineParser.GetModuleName(line);
                            if (typeName.Length > 0)
                            {
                                List<string> typeParameterNames;
                                Dictionary<string, List<string>> constraints;
                                TypeParameters.Parse(line, out typeParameterNames, out constraints);
                                if (pass == AcquisitionPass.Types)
                                {
                                    KnownNames.Add(typeName);
                                    if (TypeContext.CollectsTypeNames)
                                        DeclaredTypeNames.Add(typeName);
                                    string containerShortName = TypeContext.GetCurrentTypeShortName();
                                    // The nested-type entry is added before EnterType, while the
                                    // current type is still the container.
                                    if (TypeContext.ContainingTypePath.Length > 0)
                                        AddNestedType(typeName);
                                    TypeContext.EnterType(typeName, typeParameterNames, constraints);

                                    string fullName = TypeContext.CurrentTypeName;
                                    SymbolTable.AddType(fullName, isPrivateAccess);
                                    bool isPartial = VbText.FindKeyword(line, Keywords.Partial, 0, false, false) > -1;
                                    bool hasPartialInfo = false;
                                    string partialAccess, partialBaseType;
                                    // Partial information from the project marks the type as
                                    // partial and can supply access and a base type when this
                                    // declaration states none.
                                    if (ProjectInfo.TryGetPartialInfo(fullName, out partialAccess, out partialBaseType))
                                    {
                                        isPartial = true;
                                        if (access.Length == 0 && partialAccess.Length > 0)
                                            access = partialAccess;
                                        hasPartialInfo = true;
                                    }

                                    // Once EnterType has run, CurrentType returns any detail that
                                    // is already registered, so every part of a partial type
                                    // updates one shared TypeDetail.
                                    TypeDetail detail = TypeRegistry.CurrentType;
                                    if (detail != null)
                                    {
                                        if (isPartial)
                                            detail.MarkPartial();
                                        if (access.Length > 0)
                                            detail.SetAccess(access);
                                    }
                                    else
                                    {
                                        detail = new TypeDetail(typeName, fullName, TypeKind.ClassType, isPartial, access, TypeParameters.GetTypeParameters(line));
                                        TypeRegistry.Add(typeName, detail);
                                    }

                                    if (hasPartialInfo && partialBaseType.Length > 0)
                                    {
                                        string shortBaseType = Names.GetShortName(partialBaseType);
                                        detail.SetBaseType(new BaseTypeReference(shortBaseType, partialBaseType, partialBaseType, ""));
                                        TypeUsage.Imported.Add(partialBaseType, shortBaseType, typeName, 0);
                                    }

                                    if (inModule && !isPrivateAccess && !VbText.EqualsIgnoreCase(typeName, Keywords.New))
                                        _moduleClasses.Add(new ModuleMember(typeName, containerShortName, TypeContext.CurrentNamespace));

                                    // TypeLocator gets the namespace and the containing type path
                                    // for this type.
                                    TypeLocator.Register(TypeContext.CurrentNamespace, TypeContext.ContainingTypePath, "");
                                }
                                else
                                {
                                    if (pass == AcquisitionPass.Members)
                                        MemberNames.Add(typeName);
                                    TypeContext.EnterType(typeName, typeParameterNames, constraints);
                                }
                            }
                            // The block is pushed even when no name was parsed, so the later End
                            // Class still has an entry to pop.
                            typeBlocks.Push(new TypeBlock(typeName, false, kind == LineKind.ModuleHeader, false));
                            continue;
                        }

                        case LineKind.StructureHeader:
                        {
                            // A structure nested in an interface is skipped the same way as a
                            // nested class.
                            if (inInterface)
                            {
                                int structureEnd = BlockScanner.FindEndOfStructure(lines, index);
                                if (structureEnd > -1)
                                {
                                    index = structureEnd;
                                    continue;
                                }
                            }

                            // A structure header with no parsable name is skipped, and no block is
                            // pushed for it.
                            string structureName = LineParser.GetStructureName(line);
                            if (structureName.Length == 0)
                                continue;

                            List<string> typeParameterNames;
                            Dictionary<string, List<string>> constraints;
                            TypeParameters.Parse(line, out typeParameterNames, out constraints);
                            if (pass == AcquisitionPass.Types)
                            {
                                KnownNames.Add(structureName);
                                if (TypeContext.CollectsTypeNames)
                                    DeclaredTypeNames.Add(structureName);
                                string containerShortName = TypeContext.GetCurrentTypeShortName();
                                if (TypeContext.ContainingTypePath.Length > 0)
                                    AddNestedType(structureName);
                                TypeContext.EnterType(structureName, typeParameterNames, constraints);

                                string fullName = TypeContext.CurrentTypeName;
                                SymbolTable.AddType(fullName, isPrivateAccess);
                                bool isPartial = VbText.FindKeyword(line, Keywords.Partial, 0, false, false) > -1;
                                TypeDetail detail = TypeRegistry.CurrentType;
                                if (detail != null)
                                {
                                    if (isPartial)
                                        detail.MarkPartial();
                                    if (access.Length > 0)
                                        detail.SetAccess(access);
                                }
                                else
                                {
                                    detail = new TypeDetail(structureName, fullName, TypeKind.StructType, isPartial, access, TypeParameters.GetTypeParameters(line));
                                    TypeRegistry.Add(structureName, detail);
                                }

                                if (inModule && !isPrivateAccess && !VbText.EqualsIgnoreCase(structureName, Keywords.New))
                                    _moduleStructures.Add(new ModuleMember(structureName, containerShortName, TypeContext.CurrentNamespace));

                                TypeLocator.Register(TypeContext.CurrentNamespace, TypeContext.ContainingTypePath, "");
                            }
                            else
                            {
                                if (pass == AcquisitionPass.Members)
                                    MemberNames.Add(structureName);
                                TypeContext.EnterType(structureName, typeParameterNames, constraints);
                            }
                            // Structure blocks carry the IsStructure flag, which later changes how
                            // Dim fields and modifiers are treated.
                            typeBlocks.Push(new TypeBlock(structureName, true, false, false));
                            continue;
                        }

                        case LineKind.InterfaceHeader:
                        {
                            // An interface nested in an interface is skipped by jumping to its
                            // end.
                            if (inInterface)
                            {
                                int interfaceEnd = BlockScanner.FindEndOfInterface(lines, index);
                                if (interfaceEnd > -1)
                                {
                                    index = interfaceEnd;
                                    continue;
                                }
                            }

                            string interfaceName = LineParser.GetInterfaceName(line);
                            if (interfaceName.Length > 0)
                            {
                                List<string> typeParameterNames;
                                Dictionary<string, List<string>> constraints;
                                TypeParameters.Parse(line, out typeParameterNames, out constraints);
                                if (pass == AcquisitionPass.Types)
                                {
                                    KnownNames.Add(interfaceName);
                                    if (TypeContext.CollectsTypeNames)
                                        DeclaredTypeNames.Add(interfaceName);

                                    string containingType = TypeContext.CurrentTypeName;
                                    string fullName = (containingType.Length > 0 ? containingType + "." : "") + interfaceName;
                                    // The arity is the number of type parameters, so the existing
                                    // detail of IFoo(Of T) is looked up with arity 1.
                                    int arity = typeParameterNames != null ? typeParameterNames.Count : 0;
                                    bool isPartial = VbText.FindKeyword(line, Keywords.Partial, 0, false, false) > -1;
                                    TypeDetail detail = TypeRegistry.FindType(fullName, arity);
                                    if (detail != null)
                                    {
                                        if (isPartial)
                                            detail.MarkPartial();
                                        if (access.Length > 0)
                                            detail.SetAccess(access);
                                    }
                                    else
                                    {
                                        detail = new TypeDetail(interfaceName, fullName, TypeKind.InterfaceType, isPartial, access, TypeParameters.GetTypeParameters(line));
                                        TypeRegistry.Add(interfaceName, detail);
                                    }

                                    string containingPath = TypeContext.ContainingTypePath;
                                    if (containingPath.Length > 0)
                                        AddNestedType(interfaceName);
                                    // Unlike classes, interfaces are registered with TypeLocator
                                    // under the containing path joined with the interface name.
                                    TypeLocator.Register(TypeContext.CurrentNamespace, containingPath.Length > 0 ? containingPath + "." + interfaceName : interfaceName, "");
                                }
                                else if (pass == AcquisitionPass.Members)
                                {
                                    MemberNames.Add(interfaceName);
                                }
                                // The interface is entered in every pass, so its members are
                                // recorded under its name.
                                TypeContext.EnterType(interfaceName, typeParameterNames, constraints);
                            }
                            typeBlocks.Push(new TypeBlock(interfaceName, false, false, true));
                            continue;
                        }

                        case LineKind.EnumHeader:
                        {
                            // An enum nested in an interface is skipped by jumping to its end.
                            if (inInterface)
                            {
                                int enumEnd = BlockScanner.FindEndOfEnum(lines, index);
                                if (enumEnd > -1)
                                {
                                    index = enumEnd;
                                    continue;
                                }
                            }

                            // inEnum is set before the name check, so the body lines are consumed
                            // even when the name is empty.
                            inEnum = true;
                            enumName = LineParser.GetEnumName(line);
                            string containingType = TypeContext.CurrentTypeName;
                            string fullName = containingType.Length > 0 ? containingType + "." + enumName : enumName;
                            if (pass == AcquisitionPass.Types)
                                SymbolTable.AddType(fullName, isPrivateAccess);

                            if (enumName.Length == 0)
                                continue;

                            if (pass == AcquisitionPass.Types)
                            {
                                KnownNames.Add(enumName);
                                if (TypeContext.CollectsTypeNames)
                                    DeclaredTypeNames.Add(enumName);

                                // Private enums are grouped under their declaring type. Public
                                // ones go into the qualified enum set, and into the module enum
                                // list when declared in a module.
                                if (isPrivateAccess)
                                {
                                    AddPrivateEnum(enumName);
                                }
                                else
                                {
                                    AddEnum(enumName);
                                    if (inModule)
                                        _moduleEnums.Add(new ModuleMember(enumName, TypeContext.GetCurrentTypeShortName(), TypeContext.CurrentNamespace));
                                }

                                TypeRegistry.Add(enumName, new TypeDetail(enumName, fullName, TypeKind.EnumType, false, access, null));

                                string containingPath = TypeContext.ContainingTypePath;
                                if (containingPath.Length > 0)
                                    AddNestedType(enumName);
                                TypeLocator.Register(TypeContext.CurrentNamespace, containingPath.Length > 0 ? containingPath + "." + enumName : enumName, "");
                            }
                            else if (pass == AcquisitionPass.Members)
                            {
                                MemberNames.Add(enumName);
                            }
                            continue;
                        }

                        // Custom and ordinary event declarations are both handled only in the
                        // Members pass.
                        case LineKind.CustomEvent:
                        case LineKind.EventDeclaration:
                        {
                            if (pass == AcquisitionPass.Members)
                                AcquireEventDetails(line, access, kind, typeBlocks);
                            continue;
                        }

                        case LineKind.FieldDeclaration:
                        {
                            bool inStructure = typeBlocks.Count > 0 && typeBlocks.Peek().IsStructure;
                            // A field is private when declared Private, or when declared with Dim
                            // outside a structure. Dim inside a structure counts as public.
                            bool isPrivateField = isPrivateAccess || !inStructure && VbText.EqualsIgnoreCase(access, Keywords.Dim);

                            if (pass == AcquisitionPass.Types)
                            {
                                // The Types pass records only shared fields in the symbol table.
                                // Declarators are split off one at a time, so "Shared a, b As
                                // Integer" adds a and b separately.
                                if (VbText.FindKeyword(line, Keywords.Shared, 0, false, false) > -1)
                                {
                                    string remaining = line;
                                    do
                                    {
                                        string rest;
                                        Declarators.SplitFirst(access, ref remaining, out rest);
                                        string fieldName = LineParser.GetFieldName(remaining);
                                        bool isArray = LineParser.IsArrayDeclaration(remaining);
                                        SymbolTable.AddMember(fieldName, TypeContext.CurrentTypeName, true, false, false, 0, 0, isPrivateField, isArray);
                                        remaining = rest;
                                        if (App.CancelRequested)
                                            return;
                                    } while (remaining.Length > 0);
                                }
                            }
                            else if (pass == AcquisitionPass.Members)
                            {
                                // The Members pass adds the names of shared and Const fields to
                                // MemberNames, splitting declarators the same way.
                                if (VbText.FindKeyword(line, Keywords.Shared, 0, false, false) > -1 ||
                                    VbText.FindKeyword(line, Keywords.Const, 0, false, false) > -1)
                                {
                                    string remaining = line;
                                    do
                                    {
                                        string rest;
                                        Declarators.SplitFirst(access, ref remaining, out rest);
                                        MemberNames.Add(LineParser.GetFieldName(remaining));
                                        remaining = rest;
                                        if (App.CancelRequested)
                                            return;
                                    } while (remaining.Length > 0);
                                }
                            }

                            // The Fields pass hands each declarator to ProcessField and lists
                            // non-private module fields for qualification, with fields of a
                            // Resources module also kept as resource members.
                            if (pass == AcquisitionPass.Fields)
                            {
                                string remaining = line;
                                do
                                {
                                    string rest;
                                    Declarators.SplitFirst(access, ref remaining, out rest);
                                    string containerShortName = TypeContext.GetCurrentTypeShortName();
                                    string fieldName, fieldType;
                                    bool isNew;
                                    DeclarationProcessor.ProcessField(access, ref remaining, true, inStructure, inModule, out fieldName, containerShortName, false, true, out fieldType, out isNew, lines, index, directives, false, "");
                                    if (inModule && !isPrivateField && fieldName.Length > 0)
                                    {
                                        if (containerShortName == "Resources")
                                            AddResourceMember(fieldName);
                                        _moduleFields.Add(new ModuleMember(fieldName, containerShortName, TypeContext.CurrentNamespace));
                                    }
                                    remaining = rest;
                                    if (App.CancelRequested)
                                        return;
                                } while (remaining.Length > 0);
                            }

                            // A field initializer that opens a multiline lambda switches member
                            // mode on, so the lambda body is not read as declarations.
                            bool lambdaOpened;
                            BlockScanner.TrackMultilineLambdas(line, ref lambdaBlocks, out lambdaOpened);
                            if (lambdaOpened)
                            {
                                inMember = true;
                                memberOpenedByField = true;
                            }
                            continue;
                        }

                        case LineKind.ImportsStatement:
                        {
                            bool isAlias;
                            string importedName, aliasName;
                            // Imports statements fill the alias map used by ApplyAliases on the
                            // lines that follow.
                            DeclarationProcessor.ProcessImports(ref line, out isAlias, out importedName, aliases, out aliasName);
                            continue;
                        }

                        case LineKind.NamespaceStatement:
                        {
                            string namespaceName = LineParser.GetNamespaceName(line);
                            // "Global.Foo" leaves the root namespace and enters Foo. A bare
                            // "Global" only leaves the root namespace.
                            if (TextUtil.StartsWith(namespaceName, "Global.") || namespaceName == "Global")
                            {
                                if (ProjectSettings.RootNamespace.Length > 0)
                                    TypeContext.ExitNamespace();

                                if (namespaceName == "Global")
                                    continue;

                                namespaceName = namespaceName.Substring("Global.".Length);
                            }
                            TypeContext.EnterNamespace(namespaceName);
                            continue;
                        }
                    }

                    // Any other line not starting with a string continuation switches member mode
                    // on, so the lines after it are skipped until an End of member is recognised.
                    if (!TextUtil.StartsWith(trimmed, '"') && !TextUtil.StartsWith(trimmed, "+ \"") && !TextUtil.StartsWith(trimmed, "& \""))
                        inMember = true;
                }
                catch
                {
                }
            }
        }
        finally
        {
            // Resetting these flags in finally keeps them from staying set after a cancel or an
            // error.
            ConversionState.IsAcquiringDetails = false;
            TypeContext.IsAcquiring = false;
            ConversionLog.Timing(fileName, Environment.TickCount - startTicks, "ACD");
        }
    }

    /// <summary>
    /// Handles a method header in the Types pass: records constructors and the InitializeComponent
    /// and page-init markers, adds shared members to the symbol table, and registers the return
    /// types of non-private functions.
    /// </summary>
    private static void AcquireMethodTypeDetails(string line, string access, Stack<TypeBlock> typeBlocks, ref bool inInitializeComponent)
    {
        string methodName = LineParser.GetMethodName(line);
        bool isConstructor = false;

        if (VbText.FindKeyword(line, Keywords.Sub, 0, false, false) > -1)
        {
            if (VbText.EqualsIgnoreCase(methodName, "New"))
            {
                isConstructor = true;
                // Constructors outside any type update the static fallback fields; inside a type
                // they are added to the current TypeDetail.
                if (TypeContext.CurrentTypeName.Length == 0)
                {
                    if (VbText.Find(line, "Shared", 0, false, false) > -1)
                    {
                        _hasSharedConstructor = true;
                    }
                    else
                    {
                        _constructorCount++;
                        // The parameterless test is a plain text match, so only the exact text
                        // "Sub New()" counts as parameterless.
                        if (VbText.Find(line, "Sub New()", 0, false, false) > -1)
                            _hasParameterlessConstructor = true;
                    }
                }
                else
                {
                    TypeDetail currentType = TypeRegistry.CurrentType;
                    if (currentType != null)
                        currentType.AddConstructor(line);
                }
            }
            else if (VbText.EqualsIgnoreCase(methodName, "InitializeComponent") && VbText.Find(line, "Sub InitializeComponent()", 0, false, false) > -1)
            {
                inInitializeComponent = true;
                TypeDetail currentType = TypeRegistry.CurrentType;
                if (currentType != null)
                    currentType.MarkInitializeComponent();
            }
            else if (VbText.EqualsIgnoreCase(methodName, "Page_Init") || VbText.EqualsIgnoreCase(methodName, "OnInit"))
            {
                // Page_Init and OnInit are marked only when the base class that the current type's
                // Inherits line set is a page base class.
                if (ConversionRules.IsPageBaseClass(TypeContext.CurrentBaseClass))
                {
                    TypeDetail currentType = TypeRegistry.CurrentType;
                    if (currentType != null)
                        currentType.MarkPageInit();
                }
            }
        }

        bool isPrivate = VbText.EqualsIgnoreCase(access, Keywords.Private);
        if (!isConstructor && VbText.FindKeyword(line, Keywords.Shared, 0, false, false) > -1)
        {
            bool isFunction;
            string returnType;
            int parameterStart, parameterEnd;
            List<ParameterDetail> parameters;
            bool hasParamArray;
            Signatures.Parse(line, false, out isFunction, out returnType, out parameterStart, out parameterEnd, out parameters, out hasParamArray);
            bool isReadOnly = LineParser.IsReadOnly(line);
            bool isWriteOnly = !isReadOnly && LineParser.IsWriteOnly(line);
            bool hasTypeArguments, hasNoParameters;
            string parameterList = LineParser.ExtractParameters(line, methodName, out hasTypeArguments, out hasNoParameters);
            // Shared members with no parameter list are not added. The last flag is true when the
            // extracted parameter list ends with ')'.
            if (!hasNoParameters)
            {
                bool endsWithParenthesis = TextUtil.EndsWith(parameterList, ')');
                SymbolTable.AddMember(methodName, TypeContext.CurrentTypeName, false, isReadOnly, isWriteOnly, parameterStart, parameterEnd, isPrivate, endsWithParenthesis);
            }
        }

        if (!isPrivate && LineParser.IsFunction(line))
        {
            string enclosingTypeName = typeBlocks.Count > 0 ? typeBlocks.Peek().Name : "";
            RegisterReturnType(line, methodName, enclosingTypeName);
        }
    }

    /// <summary>
    /// Removes ByRef from each parameter the member body never changes. Returns false only when
    /// cancelled. Take "Sub S(ByRef n As Integer)" whose body reads "t = n + 1": n is unchanged, so
    /// "ByRef n" becomes "n".
    /// </summary>
    private static bool RemoveUnmodifiedByRef(ref string line, List<string> lines, int index)
    {
        int byRefPosition = -1;
        // Each search resumes one character after the previous hit, so each ByRef keyword on the
        // line is visited in turn, including after a rewrite.
        while ((byRefPosition = VbText.FindKeyword(line, Keywords.ByRef, byRefPosition + 1, false, false)) > -1)
        {
            if (App.CancelRequested)
                return false;

            string parameterName = Identifiers.GetLeadingIdentifier(line.Substring(byRefPosition + Keywords.ByRef.Length));
            if (parameterName.Length == 0)
                continue;

            int namePosition = TextUtil.IndexOf(line, parameterName, byRefPosition + Keywords.ByRef.Length);
            int afterName = namePosition + parameterName.Length;
            // Parameters whose declared type is a structure keep ByRef.
            if (VbText.StartsWithKeyword(line.Substring(afterName).TrimStart(), Keywords.As, false, false))
            {
                int asPosition = VbText.FindKeyword(line, Keywords.As, afterName, false, false);
                string parameterType = Identifiers.GetLeadingTypeName(line.Substring(asPosition + Keywords.As.Length));
                if (TypeUsage.IsStructure(parameterType))
                    continue;
            }

            // When the end of the member cannot be found, the parameter is left as ByRef.
            int memberEnd = BlockScanner.FindEndOfMember(lines, index);
            if (memberEnd == -1)
                continue;

            bool isModified = false;
            for (int bodyIndex = index + 1; bodyIndex < memberEnd && !isModified; bodyIndex++)
            {
                string bodyLine = lines[bodyIndex].Trim();
                // A body line that starts with the name counts as a change unless the next
                // character is '.' or '('. So "n += 1" changes n, while "n.Value = 3" and "n(0) =
                // 1" do not.
                if (VbText.StartsWithKeyword(bodyLine, parameterName, false, false))
                {
                    char next = VbText.CharAt(bodyLine, parameterName.Length);
                    if (next != '.' && next != '(')
                    {
                        isModified = true;
                        break;
                    }
                }

                // ReDim and Erase of the parameter also count as changes.
                if (VbText.StartsWithKeyword(bodyLine, Keywords.ReDim + " " + parameterName, false, false) ||
                    VbText.StartsWithKeyword(bodyLine, Keywords.Erase + " " + parameterName, false, false))
                {
                    isModified = true;
                    break;
                }

                int usePosition = -1;
                while ((usePosition = VbText.FindKeyword(bodyLine, parameterName, usePosition + 1, false, false)) > -1)
                {
                    if (App.CancelRequested)
                        return false;

                    // A use that stands alone as an argument, such as "Foo(a, n)", counts as a
                    // change, because it can be passed on ByRef.
                    if (Brackets.IsInside(bodyLine, usePosition, BracketType.Round))
                    {
                        char after = VbText.CharAt(bodyLine, usePosition + parameterName.Length);
                        char before = VbText.CharBefore(bodyLine, usePosition - 1);
                        if ((after == ',' || after == ')') && (before == ',' || before == '('))
                        {
                            isModified = true;
                            break;
                        }
                    }
                }
            }

            if (!isModified)
                VbText.ReplaceKeywordIn(ref line, Keywords.ByRef + " " + parameterName, parameterName, false, false, false);
        }

        return true;
    }

    /// <summary>
    /// Handles an event declaration in the Members pass: records the event per type and publicly,
    /// records its implicit delegate, and registers it with MemberRegistry.
    /// </summary>
    private static void AcquireEventDetails(string line, string access, LineKind kind, Stack<TypeBlock> typeBlocks)
    {
        string eventName, implicitDelegateName, declaredType, delegateTypeSuffix;
        LineParser.ParseEvent(line, out eventName, out implicitDelegateName, out declaredType, out delegateTypeSuffix);
        MemberNames.Add(eventName);

        string enclosingTypeName = typeBlocks.Count > 0 ? typeBlocks.Peek().Name : "";
        string containerName = enclosingTypeName.Length > 0 ? enclosingTypeName : TypeContext.GetCurrentTypeShortName();

        string delegateType;
        // An explicit "As Type" is normalised and, when a registered delegate group under that
        // name has a TypeNames match, replaced by the stored delegate name.
        if (declaredType.Length > 0)
        {
            DeclarationProcessor.NormalizeTypeName(ref declaredType);
            List<DelegateDetail> candidates;
            if (_delegates.TryGetValue(declaredType, out candidates))
            {
                foreach (DelegateDetail candidate in candidates)
                {
                    if (TypeNames.Matches(declaredType, candidate.Name))
                    {
                        declaredType = candidate.Name;
                        break;
                    }
                }
            }
            delegateType = declaredType;
        }
        else
        {
            // Without an As clause the event uses the implicit delegate name that ParseEvent
            // returned.
            delegateType = implicitDelegateName;
        }

        bool isPrivate = VbText.EqualsIgnoreCase(access, Keywords.Private);
        bool isProtected = !isPrivate && access == "Protected";
        bool isCustom = kind == LineKind.CustomEvent;
        // The event always goes into the per-type table, with the explicit flag set; private
        // events are stored only there.
        AddTypeEvent(eventName, containerName, TypeContext.CurrentTypeName, delegateType, delegateTypeSuffix, isCustom, isPrivate, isProtected, true);

        // An implicit delegate gets a DelegateDetail with arity 0 built from the event's
        // parameters. It is stored with the current type's delegates and, when the event is not
        // private, in the public delegate table.
        if (implicitDelegateName.Length > 0)
        {
            bool isFunction;
            string returnType;
            int parameterStart, parameterEnd;
            List<ParameterDetail> parameters;
            bool hasParamArray;
            Signatures.Parse(line, false, out isFunction, out returnType, out parameterStart, out parameterEnd, out parameters, out hasParamArray);
            DelegateDetail detail = new DelegateDetail(delegateType, 0, false, returnType, parameterStart, parameterEnd, parameters);

            if (containerName.Length > 0)
                AddToGroup(_privateDelegates, TypeContext.CurrentTypeName, detail);

            if (!isPrivate)
            {
                string typeName = TypeContext.CurrentTypeName;
                if (typeName.Length > 0 && !_typesWithDelegates.Contains(typeName))
                    _typesWithDelegates.Add(typeName);
                AddToGroup(_delegates, delegateType, detail);
            }
        }

        if (!isPrivate)
            AddPublicEvent(eventName, containerName, TypeContext.CurrentTypeName, delegateType, delegateTypeSuffix, isCustom, isProtected, true);

        // The member registry receives the C# access and flags taken from the line, such as Shared
        // and Protected.
        MemberRegistry.AddEvent(eventName, containerName, true, ConversionRules.ToCSharpAccess(access, false), delegateType, "", "", false,
            VbText.FindKeyword(line, Keywords.Shared, 0, false, false) > -1, false, false, access == "Protected", false, true, false, false, false);
    }

    /// <summary>
    /// Creates the list the first time a key appears, then appends. Duplicate items are kept.
    /// </summary>
    private static void AddToGroup<T>(Dictionary<string, List<T>> groups, string key, T item)
    {
        if (!groups.ContainsKey(key))
            groups.Add(key, new List<T>());

        groups[key].Add(item);
    }

    /// <summary>
    /// Tries an exact key first, then a TypeNames.Matches scan over all keys. Returns an empty
    /// string when the interface inherits nothing recorded.
    /// </summary>
    public static string GetInheritedInterface(string interfaceName)
    {
        if (_inheritedInterfaces.ContainsKey(interfaceName))
            return _inheritedInterfaces[interfaceName];

        foreach (string name in _inheritedInterfaces.Keys)
        {
            if (TypeNames.Matches(interfaceName, name))
                return _inheritedInterfaces[name];
        }

        return "";
    }

    public static void QualifyModuleMembers(ref string line, string outermostTypeName, bool insideMember, bool isDeclaration)
    {
        // The qualifier is not called at all while both module lists are empty.
        if (_moduleMethods.Count > 0 || _moduleFields.Count > 0)
            ModuleMemberQualifier.QualifyMembers(_moduleMethods, _moduleFields, ref line, outermostTypeName, isDeclaration, insideMember);
    }

    public static void QualifyModuleTypes(ref string line, string outermostTypeName, bool insideMember)
    {
        // Same shortcut as QualifyModuleMembers: the call is skipped while all four type lists are
        // empty.
        if (_moduleClasses.Count > 0 || _moduleStructures.Count > 0 || _moduleEnums.Count > 0 || _moduleDelegates.Count > 0)
            ModuleMemberQualifier.QualifyTypes(_moduleClasses, _moduleStructures, _moduleEnums, _moduleDelegates, ref line, outermostTypeName, insideMember);
    }

    /// <summary>
    /// Parses the text after " Handles " and stores one entry for each event raised by another
    /// object. "Handles Button1.Click, Me.Load" stores Button1.Click with source Button1, and skips
    /// Me.Load.
    /// </summary>
    private static void RegisterHandles(string line, string methodName, string typeName)
    {
        string handledEvents = "";
        int handlesPosition = VbText.Find(line, " " + Keywords.Handles + " ", 0, false, false);
        // The clause must follow a space, so the keyword cannot start the line, and the text after
        // it is the comma-separated event list.
        if (handlesPosition > 0)
            handledEvents = line.Substring(handlesPosition + Keywords.Handles.Length + 2).Trim();

        if (handledEvents.Length > 0)
        {
            foreach (string part in VbText.Split(handledEvents, ',', false))
            {
                string handledEvent = part.Trim();
                if (handledEvent.Length == 0)
                    continue;

                string handlerSignature = LineParser.GetHandlerSignature(false, line, methodName, handledEvent);
                if (handlerSignature.Length == 0)
                    continue;

                string currentType = TypeContext.CurrentTypeName;
                // The list for the type is created before the object-event test, so it can end up
                // empty when only Me or MyBase events are handled.
                if (!_handles.ContainsKey(currentType))
                    _handles.Add(currentType, new List<HandlesEntry>());

                bool isObjectEvent;
                // MyBase events, and Me events with a single dot, belong to the type itself and
                // are not stored. "Me.Button1.Click" has two dots and is stored with source
                // Me.Button1.
                if (TextUtil.StartsWith(handledEvent, Keywords.MyBase + "."))
                    isObjectEvent = false;
                else if (TextUtil.StartsWith(handledEvent, Keywords.Me + ".") && VbText.Count(handledEvent, '.', false) == 1)
                    isObjectEvent = false;
                else
                    isObjectEvent = true;

                if (isObjectEvent)
                {
                    int lastDot = handledEvent.LastIndexOf('.');
                    // The source is everything before the last dot, passed through
                    // Identifiers.Normalize, or empty when the event name has no dot.
                    string eventSource = lastDot == -1 ? "" : Identifiers.Normalize(handledEvent.Substring(0, lastDot));
                    _handles[currentType].Add(new HandlesEntry(methodName, typeName, handlerSignature, eventSource, handledEvent));
                }
            }
            return;
        }

        // Without a Handles clause, a line containing the ImplicitHandles keyword gets one entry
        // with empty source and event.
        if (VbText.Find(line, Keywords.ImplicitHandles, 0, true, false) > 0)
        {
            string handlerSignature = LineParser.GetHandlerSignature(false, line, methodName, "");
            if (handlerSignature.Length > 0)
            {
                string currentType = TypeContext.CurrentTypeName;
                if (!_handles.ContainsKey(currentType))
                    _handles.Add(currentType, new List<HandlesEntry>());
                _handles[currentType].Add(new HandlesEntry(methodName, typeName, handlerSignature, "", ""));
            }
        }
    }

    /// <summary>
    /// One entry on the nesting stack of AcquireCodeDetails. The flags are fixed when the entry is
    /// pushed and decide how Dim, modifiers, module members and nested declarations are handled.
    /// </summary>
    private class TypeBlock
    {
        public string Name;
        public bool IsStructure;
        public bool IsModule;
        public bool IsInterface;

        public TypeBlock(string name, bool isStructure, bool isModule, bool isInterface)
        {
            Name = name;
            IsStructure = isStructure;
            IsModule = isModule;
            IsInterface = isInterface;
        }
    }
}
