/*
 * Indexes one loaded assembly's types, type contexts, member lists and filter entries, and answers
 * name-and-arity lookups against them. One constructor only stores a name and the other loads the
 * assembly from a path; _g198 can later reload it by name when _g184 is set. Type contexts are
 * built by _g212 into two indexes: a per-namespace list that is searched with a matcher, and an
 * exact name-plus-arity table. Members and filter entries are added through the protected adders
 * and read back by the public query methods.
 */
using System;
using System.Collections.Generic;
using Mono.Cecil;
namespace gdeh._g30 {
    internal abstract partial class _g172 {
        /// <summary>
        /// Set once in each constructor from a Module1 comparison; when false, _g198 does nothing.
        /// </summary>
        protected readonly bool _g184;
        /// <summary>
        /// Copy of the mapNames argument, set only when the path constructor loads the assembly;
        /// _g218 remaps names only when it is true.
        /// </summary>
        protected readonly bool _g185;
        public bool Copyright_LorriVik_g186 { get; private set; }
        /// <summary>
        /// Null after a failed load in the path constructor, and replaced whenever _g198 runs.
        /// </summary>
        protected AssemblyDefinition _g187 { get; private set; }
        /// <summary>
        /// Filled by _g212 and searched by FindTypeContext; a namespace's list can hold several
        /// contexts with the same name.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<_g272>> typeContextsByNamespace = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<_g272>>();
        /// <summary>
        /// Keyed by full name followed by the arity digits; only the first context stored under a
        /// key is kept.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<string, _g272> typeContextsByNameAndArity = new System.Collections.Generic.Dictionary<string, _g272>();
        /// <summary>
        /// Lists may repeat a name, while groupedNames keeps each name once for fast membership
        /// checks.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> namesByGroup = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
        readonly System.Collections.Generic.HashSet<string> groupedNames = new System.Collections.Generic.HashSet<string>();
        readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> otherNamesByGroup = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
        readonly System.Collections.Generic.HashSet<string> otherGroupedNames = new System.Collections.Generic.HashSet<string>();
        /// <summary>
        /// Read by _g123, _g124 and _g220; nothing in this class adds to it.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Copyright_LorriVik_g701>> filterItemsByKey = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Copyright_LorriVik_g701>>();
        readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, Copyright_LorriVik_g696>> extensionStepsByKey = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, Copyright_LorriVik_g696>>();
        /// <summary>
        /// Set only by _g198 and exposed through _g199.
        /// </summary>
        bool isLoaded;
        bool isFlagged;
        string assemblyName;
        /// <summary>
        /// Members grouped by their own _g149 value; filled by _g205.
        /// </summary>
        protected readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<_g4434>> _g188 = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<_g4434>>();
        /// <summary>
        /// Filled by _g228 and searched by namespace in _g230.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Copyright_LorriVik_g3136>> filterEntriesByNamespace = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Copyright_LorriVik_g3136>>();
        readonly System.Collections.Generic.HashSet<string> filterEntryNames = new System.Collections.Generic.HashSet<string>();
        /// <summary>
        /// Built in both constructors, with case-insensitive keys when App._g20 is true and ordinal
        /// keys otherwise.
        /// </summary>
        protected readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<_g4434>> Copyright_LorriVik_g191;
        protected readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<_g4434>> _g192;
        readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<_g4434>> registeredMembers = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<_g4434>>();
        readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<_g4434>> filteredMembers = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<_g4434>>();
        protected readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<_g4434>> _g195 = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<_g4434>>();
        /// <summary>
        /// Abstract hook that subclasses implement; nothing in this class calls it.
        /// </summary>
        protected abstract void Copyright_LorriVik_g196(TypeDefinition type, string fullName, string namespaceName, int arity);

        /// <summary>
        /// Second abstract hook, taking the type context and the type's generic parameters; nothing
        /// in this class calls it.
        /// </summary>
        protected abstract void _g197(TypeDefinition type, _g272 context, string fullName, string namespaceName, Mono.Collections.Generic.Collection<Mono.Cecil.GenericParameter> genericParameters, int arity, bool flag);

        /// <summary>
        /// Name-only constructor: no assembly is loaded, so _g187 stays null until _g198 loads it
        /// by this name.
        /// </summary>
        protected _g172(string name)
        {
            // Unlike the path constructor, this compares a different Module1 field, so the two
            // constructors can differ in whether _g198 reloads.
            _g184 = 0 != Module1.dg;
            assemblyName = name;
            // The case rule chosen here fixes, for the object's lifetime, how names are compared
            // in the two dictionaries.
            if (App._g20)
            {
                Copyright_LorriVik_g191 = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<_g4434>>(System.StringComparer.OrdinalIgnoreCase);
                _g192 = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<_g4434>>(System.StringComparer.OrdinalIgnoreCase);
            }
            else
            {
                Copyright_LorriVik_g191 = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<_g4434>>();
                _g192 = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<_g4434>>();
            }
        }

        /// <summary>
        /// Loads the assembly at path; loaded reports success, and error receives any message from
        /// the loader.
        /// </summary>
        protected _g172(string path, bool mapNames, out bool loaded, ref string error)
        {
            _g184 = 0 != Module1.dh;
            if (App._g20)
            {
                Copyright_LorriVik_g191 = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<_g4434>>(System.StringComparer.OrdinalIgnoreCase);
                _g192 = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<_g4434>>(System.StringComparer.OrdinalIgnoreCase);
            }
            else
            {
                Copyright_LorriVik_g191 = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<_g4434>>();
                _g192 = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<_g4434>>();
            }

            // On failure the loader returns null; assemblyName then stays null, so _g202 returns
            // null.
            _g187 = _g410._g467(path, ref error);
            if (_g187 != null)
            {
                // The simple assembly name is kept so _g198 can reload by name later.
                assemblyName = _g187.Name.Name;
                _g185 = mapNames;
                loaded = true;
                return;
            }

            loaded = false;
        }
        public void _g198(ref string error)
        {
            bool flag;
            if (_g184)
            {
                _g187 = _g410.Copyright_LorriVik_g466(assemblyName, out flag, ref error);
                Copyright_LorriVik_g186 = flag;
                // isLoaded comes from a Module1 value, not from whether _g187 is non-null, so
                // _g199 can be true even if the reload returned null.
                isLoaded = 0 != Module1.di;
            }
        }

        public bool _g199 {
            get {
                return isLoaded;
            }
        }

        public bool _g200 {
            get {
                return _g184;
            }
        }

        public bool Copyright_LorriVik_g201 {
            get {
                return isFlagged;
            }
        }

        public string _g202 {
            get {
                return assemblyName;
            }
        }
        /// <summary>
        /// Runs the shared member lookup in one fixed mode and reports whether a member was found;
        /// a rejected lookup returns false even if a member came back.
        /// </summary>
        public bool _g140(string name, string containerName, ref string first, ref string second, ref string third, string extra)
        {
            bool rejected;
            _g4434 member;
            // Because the ref strings are passed straight through, the caller sees whatever the
            // lookup wrote into them, even when the result is false.
            member = Copyright_LorriVik_g226(name, (_g365)Module1.dl, containerName, ref first, ref second, ref third, extra, false, out rejected);

            if (rejected)
            {
                return false;
            }

            if (member != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same as _g140, except the lookup mode depends on a Module1 flag and memberFlag returns
        /// the found member's _g164 value.
        /// </summary>
        public bool Copyright_LorriVik_g141(string name, string containerName, ref string first, ref string second, ref string third, string extra, out bool memberFlag)
        {
            bool rejected;
            _g4434 member;
            // memberFlag is given a default first, because an out parameter must be assigned on
            // every path, including the early false returns.
            memberFlag = 0 != Module1.dm;
            member = Copyright_LorriVik_g226(name, 0 != Module1.dj ? (_g365)Module1.dm : (_g365)Module1.dl, containerName, ref first, ref second, ref third, extra, false, out rejected);

            if (rejected)
            {
                return false;
            }

            if (member != null)
            {
                memberFlag = member._g164;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Succeeds only for a found member whose _g148 is true; strict is also forwarded to the
        /// lookup.
        /// </summary>
        public bool _g127(string name, string containerName, string extra, ref string first, ref string second, ref string third, bool strict)
        {
            bool rejected;
            _g4434 member;
            member = Copyright_LorriVik_g226(name, (_g365)Module1.dn, containerName, ref first, ref second, ref third, extra, strict, out rejected);

            if (member != null && member._g148)
            {
                // In strict mode a set flag on the member's descriptor is enough to return true;
                // otherwise the result is the descriptor's _g2933 flag.
                if (strict && member.Copyright_LorriVik_g166.Copyright_LorriVik_g4611)
                {
                    return true;
                }

                return member.Copyright_LorriVik_g166._g2933;
            }

            return false;
        }

        /// <summary>
        /// Groups member under its own _g149 key, creating the list the first time that key
        /// appears.
        /// </summary>
        protected void _g205(_g4434 member)
        {
            System.Collections.Generic.List<_g4434> members;
            if (_g188.TryGetValue(member._g149, out members))
            {
                members.Add(member);
                return;
            }

            _g188.Add(member._g149, new System.Collections.Generic.List<_g4434>() { member });
        }

        /// <summary>
        /// Adds member under a key chosen by the caller, so one member can appear under several
        /// keys.
        /// </summary>
        protected void Copyright_LorriVik_g206(string key, _g4434 member)
        {
            System.Collections.Generic.List<_g4434> members;
            if (registeredMembers.TryGetValue(key, out members))
            {
                members.Add(member);
                return;
            }

            registeredMembers.Add(key, new System.Collections.Generic.List<_g4434>() { member });
        }

        /// <summary>
        /// When skip is true nothing is recorded; otherwise member is appended to the list for key
        /// in filteredMembers, which _g227 searches.
        /// </summary>
        protected void _g207(string key, _g4434 member, bool skip)
        {
            if (!skip)
            {
                System.Collections.Generic.List<_g4434> members;
                if (filteredMembers.TryGetValue(key, out members))
                {
                    members.Add(member);
                    return;
                }

                filteredMembers.Add(key, new System.Collections.Generic.List<_g4434>() { member });
                return;
            }
        }

        /// <summary>
        /// Same pattern as _g207, but writes to the protected _g195 so that subclasses can read it.
        /// </summary>
        protected void _g208(string key, _g4434 member, bool skip)
        {
            if (!skip)
            {
                System.Collections.Generic.List<_g4434> members;
                if (_g195.TryGetValue(key, out members))
                {
                    members.Add(member);
                    return;
                }

                _g195.Add(key, new System.Collections.Generic.List<_g4434>() { member });
                return;
            }
        }

        /// <summary>
        /// Exact lookup by name plus arity through _g214; result gets the context's _g274 list,
        /// which is shared, not copied into a new list.
        /// </summary>
        public bool _g209(string name, int arity, out System.Collections.Generic.List<string> result)
        {
            _g272 context = _g214(name, arity);
            if (context != null)
            {
                result = context._g274;
                return 0 != Module1.dp;
            }

            result = null;
            return false;
        }

        /// <summary>
        /// Same exact lookup as _g209, but returns the context's _g273 list instead.
        /// </summary>
        public bool _g210(string name, int arity, out System.Collections.Generic.List<_g2422> result)
        {
            _g272 context = _g214(name, arity);
            if (context != null)
            {
                result = context._g273;
                return 0 != Module1.dq;
            }

            result = null;
            return false;
        }

        /// <summary>
        /// Adds step under key unless a step with the same _g687 is already there, so the first
        /// step for each _g687 wins.
        /// </summary>
        public void Copyright_LorriVik_g211(string key, Copyright_LorriVik_g696 step)
        {
            if (!extensionStepsByKey.ContainsKey(key))
            {
                extensionStepsByKey.Add(key, new System.Collections.Generic.Dictionary<string, Copyright_LorriVik_g696>());
                // The step added here makes the next check find it, so it is not added twice.
                extensionStepsByKey[key].Add(step._g687, step);
            }

            if (!extensionStepsByKey[key].ContainsKey(step._g687))
            {
                extensionStepsByKey[key].Add(step._g687, step);
            }
        }

        /// <summary>
        /// Builds a type context for type, files it under its namespace, records its interfaces and
        /// base type, and indexes it by name plus arity.
        /// </summary>
        protected void _g212(TypeDefinition type, string fullName, string namespaceName, int arity, TypeReference baseType, System.Collections.Generic.List<InterfaceImplementation> interfaces)
        {
            // The namespace list is created first so the context can be appended below even when
            // the namespace is new.
            if (!typeContextsByNamespace.ContainsKey(namespaceName))
            {
                typeContextsByNamespace.Add(namespaceName, new System.Collections.Generic.List<_g272>());
            }

            _g367 modifier;
            // Order matters: enums are value types and must be caught before the value-type
            // branch, and the helper test runs before IsClass so a class it matches is not given
            // ClassType.
            if (type.IsEnum)
            {
                modifier = (_g367)Module1.dr;
            }
            else if (type.IsValueType)
            {
                // Primitive value types get None, and other value types are treated as structs.
                if (type.IsPrimitive)
                {
                    modifier = _g367.None;
                }
                else
                {
                    modifier = _g367.DotNetStructType;
                }
            }
            else if (type.IsInterface)
            {
                modifier = _g367.InterfaceType;
            }
            else if (_g410.Copyright_LorriVik_g471(type, namespaceName))
            {
                modifier = _g367.Copyright_LorriVik_g471;
            }
            else if (type.IsClass)
            {
                modifier = _g367.ClassType;
            }
            else
            {
                modifier = _g367.None;
            }
            _g272 context = new _g272(fullName, arity, modifier);
            typeContextsByNamespace[namespaceName].Add(context);
            // The generic count uses the arguments of a closed generic (IEnumerable<int> gives 1),
            // the parameters of an open generic, and 0 otherwise.
            if (interfaces != null && interfaces.Count > 0)
            {
                foreach (InterfaceImplementation implementation in interfaces)
                {
                    int argumentCount;
                    if (implementation.InterfaceType.IsGenericInstance)
                    {
                        argumentCount = ((GenericInstanceType)implementation.InterfaceType).GenericArguments.Count;
                    }
                    else if (implementation.InterfaceType.HasGenericParameters)
                    {
                        argumentCount = implementation.InterfaceType.GenericParameters.Count;
                    }
                    else
                    {
                        argumentCount = 0;
                    }

                    string interfaceNamespace;
                    string interfaceName;
                    _g410._g479(implementation.InterfaceType, out interfaceNamespace, out interfaceName);
                    // Interfaces whose name comes back empty from the helper are skipped.
                    if (interfaceName.Length > 0)
                    {
                        context.Copyright_LorriVik_g281(interfaceName, argumentCount);
                    }
                }
            }

            if (baseType != null)
            {
                int argumentCount;
                if (baseType.IsGenericInstance)
                {
                    argumentCount = ((GenericInstanceType)baseType).GenericArguments.Count;
                }
                else if (baseType.HasGenericParameters)
                {
                    argumentCount = baseType.GenericParameters.Count;
                }
                else
                {
                    argumentCount = 0;
                }

                string baseNamespace;
                string baseName;
                _g410._g479(baseType, out baseNamespace, out baseName);
                // An empty base name returns here, before the name-and-arity index step below.
                if (baseName.Length == 0)
                {
                    return;
                }

                context._g280(baseName, argumentCount);
            }

            string key;
            // For example, full name "List" with arity 1 gives the key "List1"; a later context
            // with the same key is not stored.
            key = fullName + arity.ToString();
            if (!typeContextsByNameAndArity.ContainsKey(key))
            {
                typeContextsByNameAndArity.Add(key, context);
            }
        }

        /// <summary>
        /// Unlike _g214, this searches by the namespace derived from name with the shared matcher,
        /// then returns that context's _g275 set, or null when nothing matches.
        /// </summary>
        public System.Collections.Generic.HashSet<_g704> _g213(string name, int arity)
        {
            _g272 context = FindTypeContext(name, arity);
            if (context != null)
            {
                return context._g275;
            }

            return null;
        }

        /// <summary>
        /// Exact-key lookup using the same name-plus-arity key that _g212 builds.
        /// </summary>
        public _g272 _g214(string name, int arity)
        {
            _g272 context;
            string key;
            key = name + arity.ToString();
            if (typeContextsByNameAndArity.TryGetValue(key, out context))
            {
                return context;
            }

            return null;
        }

        /// <summary>
        /// Derives a namespace from name, then lets the generic matcher choose among the contexts
        /// in that namespace; returns null if the namespace has no list.
        /// </summary>
        private _g272 FindTypeContext(string name, int arity)
        {
            System.Collections.Generic.List<_g272> contexts;
            string namespaceName;
            namespaceName = _g2519.Copyright_LorriVik_g2566(name);
            if (typeContextsByNamespace.TryGetValue(namespaceName, out contexts))
            {
                return _g2794._g2908<_g272>(name, arity, contexts);
            }

            return null;
        }

        public _g272 Copyright_LorriVik_g216(string name, int arity)
        {
            return FindTypeContext(name, arity);
        }

        /// <summary>
        /// True when the namespace-based search finds any context.
        /// </summary>
        public bool _g217(string name, int arity)
        {
            return FindTypeContext(name, arity) != null;
        }

        /// <summary>
        /// True when the found context has a _g275 set and any member context's _g279 matches
        /// memberName under _g2912.
        /// </summary>
        public bool _g137(string name, int arity, string memberName)
        {
            _g272 context = FindTypeContext(name, arity);
            if (context != null && context._g275 != null)
            {
                foreach (_g704 memberContext in context._g275)
                {
                    if (_g2794._g2912(memberName, memberContext._g279))
                    {
                        return 0 != Module1.dt;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Optionally remaps the names first, processes the type itself, and for an interface also
        /// processes each interface it implements under the same names.
        /// </summary>
        public void _g218(TypeDefinition type, string fullName, string namespaceName)
        {
            string mappedName;
            string mappedNamespace;
            // The remapping is tried only when the path constructor was given mapNames; on success
            // the mapped names replace both the full name and the namespace.
            if (_g185 && _g410._g472(type, fullName, namespaceName, out mappedName, out mappedNamespace))
            {
                fullName = mappedName;
                namespaceName = mappedNamespace;
            }

            _g219(type, fullName, namespaceName);
            if (!type.IsInterface)
            {
                return;
            }

            // Each implemented interface is resolved to its definition, and ones that resolve to
            // null are skipped.
            foreach (InterfaceImplementation implementation in _g410._g490(type))
            {
                try
                {
                    TypeDefinition definition = _g410._g485(implementation.InterfaceType);
                    if (definition != null)
                    {
                        _g219(definition, fullName, namespaceName);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// With a known key, reports whether the matcher finds an item for name and arity; with an
        /// unknown key, returns a Module1-derived value instead of doing a lookup.
        /// </summary>
        public bool _g123(string name, string key, int arity)
        {
            System.Collections.Generic.List<Copyright_LorriVik_g701> items;
            if (filterItemsByKey.TryGetValue(key, out items))
            {
                return _g2794._g2908<Copyright_LorriVik_g701>(name, arity, items) != null;
            }

            return 0 != Module1.dv;
        }

        /// <summary>
        /// Returns the matched item's _g702 list, or null when the key or the match is missing.
        /// </summary>
        public System.Collections.Generic.List<Copyright_LorriVik_g686> _g124(string name, string key, int arity)
        {
            System.Collections.Generic.List<Copyright_LorriVik_g701> items;
            if (filterItemsByKey.TryGetValue(key, out items))
            {
                Copyright_LorriVik_g701 item = _g2794._g2908<Copyright_LorriVik_g701>(name, arity, items);
                if (item != null)
                {
                    return item._g702;
                }
            }

            return null;
        }

        /// <summary>
        /// Same as _g124, but the key is derived from name by a helper instead of being passed in.
        /// </summary>
        public System.Collections.Generic.List<Copyright_LorriVik_g686> _g220(string name, int arity)
        {
            System.Collections.Generic.List<Copyright_LorriVik_g701> items;
            string key = _g2112._g2118(name, Module1.dw);
            if (filterItemsByKey.TryGetValue(key, out items))
            {
                Copyright_LorriVik_g701 item = _g2794._g2908<Copyright_LorriVik_g701>(name, arity, items);
                if (item != null)
                {
                    return item._g702;
                }
            }

            return null;
        }

        /// <summary>
        /// The group list keeps duplicates, while the name set records each name once for _g222.
        /// </summary>
        public void Copyright_LorriVik_g221(string name, string group)
        {
            System.Collections.Generic.List<string> names;
            if (namesByGroup.TryGetValue(group, out names))
            {
                names.Add(name);
            }
            else
            {
                namesByGroup.Add(group, new System.Collections.Generic.List<string>() { name });
            }

            groupedNames.Add(name);
        }

        public bool _g222(string name)
        {
            return groupedNames.Contains(name);
        }

        public void _g223(string name, string group)
        {
            System.Collections.Generic.List<string> names;
            if (otherNamesByGroup.TryGetValue(group, out names))
            {
                names.Add(name);
            }
            else
            {
                otherNamesByGroup.Add(group, new System.Collections.Generic.List<string>() { name });
            }

            otherGroupedNames.Add(name);
        }

        public bool _g224(string name)
        {
            return otherGroupedNames.Contains(name);
        }

        /// <summary>
        /// True only when text is longer than a Module1 limit and its first character code is above
        /// 122; for example "é..." (233) passes that test while "a..." (97) does not.
        /// </summary>
        public static bool _g225(string text)
        {
            if (text.Length > Module1.dz)
            {
                if (Convert.ToInt32(text[0]) > 122)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Linear search of the list filtered under key for a member whose _g149 equals memberName
        /// using ordinal comparison.
        /// </summary>
        public bool _g227(string memberName, string key)
        {
            System.Collections.Generic.List<_g4434> members;
            if (filteredMembers.TryGetValue(key, out members))
            {
                foreach (_g4434 member in members)
                {
                    if (member._g149 == memberName)
                    {
                        return 0 != Module1.ec;
                    }
                }
            }

            return false;
        }

        protected void _g228(string namespaceName, Copyright_LorriVik_g3136 entry)
        {
            System.Collections.Generic.List<Copyright_LorriVik_g3136> entries;
            if (filterEntriesByNamespace.TryGetValue(namespaceName, out entries))
            {
                filterEntriesByNamespace[namespaceName].Add(entry);
            }
            else
            {
                filterEntriesByNamespace.Add(namespaceName, new System.Collections.Generic.List<Copyright_LorriVik_g3136>());
                filterEntriesByNamespace[namespaceName].Add(entry);
            }

            filterEntryNames.Add(entry._g279);
        }

        /// <summary>
        /// Scans the namespace's entries in insertion order and returns the first with the same
        /// arity whose name is equal or accepted by _g2912.
        /// </summary>
        public Copyright_LorriVik_g3136 _g230(string name, int arity)
        {
            System.Collections.Generic.List<Copyright_LorriVik_g3136> entries;
            string namespaceName = _g2519.Copyright_LorriVik_g2566(name);
            if (filterEntriesByNamespace.TryGetValue(namespaceName, out entries))
            {
                foreach (Copyright_LorriVik_g3136 entry in entries)
                {
                    if (entry._g278 == arity)
                    {
                        // The exact-name check is done before the matcher so that an identical
                        // name is accepted without calling it.
                        if (entry._g279 == name)
                        {
                            return entry;
                        }

                        if (_g2794._g2912(name, entry._g279))
                        {
                            return entry;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Exact check against the names recorded by _g228, ignoring namespace and arity.
        /// </summary>
        public bool Copyright_LorriVik_g231(string name)
        {
            return filterEntryNames.Contains(name);
        }

        /// <summary>
        /// Convenience overload that calls the three-argument form and drops its out value.
        /// </summary>
        public bool _g232(string name, int arity)
        {
            string result;
            return _g232(name, arity, out result);
        }
    }
}
