using System;
using System.Collections.Generic;

/// <summary>
/// The members of the types of the code, by the short name of the type, as the declaration scan
/// registers them: methods, properties, Declare statements, events, enum members and the names
/// of interface members. A type that inherits from a type of the code gets copies of its members
/// and events.
/// </summary>
internal partial class MemberRegistry
{
    private static readonly Dictionary<string, List<MemberDetail>> _members = new Dictionary<string, List<MemberDetail>>(StringComparer.OrdinalIgnoreCase);
    private static readonly Dictionary<string, List<string>> _enumMembers = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
    private static readonly HashSet<string> _interfaceMembers = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    private static readonly List<EventMember> _events = new List<EventMember>();

    public static void AddMember(string access, string name, string containerName, string line, bool isConstructor, bool isModuleMember, bool isDeclare, bool isPartialMethod, bool isShorthandProperty, bool isExtension)
    {
        AddToGroup(_members, containerName, new MemberDetail(name, containerName, access, line, isConstructor, isModuleMember, isDeclare, isPartialMethod, isShorthandProperty, isExtension));
    }

    /// <summary>Whether the type with this short name has a member of that name registered.</summary>
    public static bool HasMember(string containerName, string name)
    {
        List<MemberDetail> members;
        return _members.TryGetValue(containerName, out members) && members.Exists(m => VbText.EqualsIgnoreCase(m.Name, name));
    }

    /// <summary>Whether the type with this short name has a member of that name that is not shared.</summary>
    public static bool IsInstanceMember(string containerName, string name)
    {
        List<MemberDetail> members;
        return _members.TryGetValue(containerName, out members) && members.Exists(m => VbText.EqualsIgnoreCase(m.Name, name) && !m.IsShared);
    }

    /// <summary>Records the name of a member declared in an interface.</summary>
    public static void AddInterfaceMember(string name)
    {
        _interfaceMembers.Add(name);
    }

    public static void AddEnumMember(string name, string enumName)
    {
        AddToGroup(_enumMembers, enumName, name);
    }

    /// <summary>
    /// Records an event as a member of its type. The flags describe it the way a member
    /// declaration does; the scan passes isEvent and isExplicit set.
    /// </summary>
    public static void AddEvent(string name, string containerName, bool isEvent, string csAccess, string delegateType, string typeArguments, string initialValue,
        bool isReadOnly, bool isShared, bool isOverride, bool isVirtual, bool isProtected, bool isAbstract, bool isExplicit, bool isPartial, bool isIterator, bool isExtension)
    {
        _events.Add(new EventMember(name, containerName, csAccess, delegateType, isShared, isProtected));
    }

    /// <summary>
    /// Gives the current type the members and events of a base class declared in the code: its
    /// registered members other than constructors and private ones (under the current type's
    /// short name) and its events that are not private, both in the
    /// per-type lists and in the list of public events. Type arguments of a generic base are not
    /// substituted.
    /// </summary>
    public static void AddBaseClassMembers(string baseClass, string baseShortName, string typeArguments, Dictionary<string, List<EventDetail>> eventsByType, List<EventDetail> publicEvents)
    {
        InheritFrom(baseClass, baseShortName, eventsByType, publicEvents);
    }

    /// <summary>The same as AddBaseClassMembers, for an interface that inherits another interface.</summary>
    public static void AddInterfaceMembers(string interfaceName, string interfaceShortName, string typeArguments, Dictionary<string, List<EventDetail>> eventsByType, List<EventDetail> publicEvents)
    {
        InheritFrom(interfaceName, interfaceShortName, eventsByType, publicEvents);
    }

    private static void InheritFrom(string baseName, string baseShortName, Dictionary<string, List<EventDetail>> eventsByType, List<EventDetail> publicEvents)
    {
        string currentShortName = TypeContext.GetCurrentTypeShortName();
        string currentType = TypeContext.CurrentTypeName;
        if (currentShortName.Length == 0)
            return;

        List<MemberDetail> baseMembers;
        if (_members.TryGetValue(baseShortName, out baseMembers) && !VbText.EqualsIgnoreCase(baseShortName, currentShortName))
        {
            foreach (MemberDetail member in baseMembers.ToArray())
            {
                if (!member.IsConstructor && !VbText.EqualsIgnoreCase(member.Access, Keywords.Private))
                    AddToGroup(_members, currentShortName, member.CopyFor(currentShortName));
            }
        }

        List<EventDetail> inherited = new List<EventDetail>();
        foreach (KeyValuePair<string, List<EventDetail>> typeEvents in eventsByType)
        {
            if (TypeNames.Matches(baseName, typeEvents.Key) && !VbText.EqualsIgnoreCase(typeEvents.Key, currentType))
                inherited.AddRange(typeEvents.Value);
        }

        foreach (EventDetail detail in inherited)
        {
            if (detail.IsPrivate)
                continue;

            EventDetail copy = new EventDetail(detail.Name, currentShortName, currentType, detail.DelegateType, detail.DelegateTypeSuffix, detail.IsCustom, false, detail.IsProtected, false);
            AddToGroup(eventsByType, currentType, copy);
            publicEvents.Add(copy);
        }
    }

    /// <summary>Adds item to the group under key, creating the group when needed.</summary>
    internal static void AddToGroup<T>(Dictionary<string, List<T>> groups, string key, T item)
    {
        List<T> group;
        if (!groups.TryGetValue(key, out group))
        {
            group = new List<T>();
            groups.Add(key, group);
        }

        group.Add(item);
    }

    private sealed class EventMember
    {
        public readonly string Name;
        public readonly string ContainerName;
        public readonly string CSharpAccess;
        public readonly string DelegateType;
        public readonly bool IsShared;
        public readonly bool IsProtected;

        public EventMember(string name, string containerName, string csAccess, string delegateType, bool isShared, bool isProtected)
        {
            Name = name;
            ContainerName = containerName;
            CSharpAccess = csAccess;
            DelegateType = delegateType;
            IsShared = isShared;
            IsProtected = isProtected;
        }
    }
}
