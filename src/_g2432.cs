/*
 * Keeps per-name and per-path indexes of parsed type, object and form records, and answers lookup
 * and inheritance questions against them. Types are registered through _g2449 into a name-bucket
 * map and a name-plus-kind key map. Lookups then go either through _g2450 or through the exact
 * name-and-kind lookup, and the inheritance walks follow base entries through those lookups,
 * guarding against cycles with per-walk visiting sets. Object and form queries scan the per-path
 * lists stored under the path in _g4255._g3910._g2400, or under each path in _g4255._g3910._g2399,
 * comparing names with any leading '@' stripped. _g2447, _g105 and the parameterless clear of the
 * _g2442 cache each reset only their own group of fields.
 */
using System;
using System.Collections.Generic;

internal abstract partial class _g2432
{
    /// <summary>
    /// Object records grouped by path. Every per-file object query looks its list up here by the
    /// path string, so the constructor's choice of comparer decides whether path keys match
    /// case-insensitively.
    /// </summary>
    protected readonly Dictionary<string, List<Copyright_LorriVik_g4356>> _g2435;

    /// <summary>
    /// A second path-keyed map of object lists, built with the same comparer as _g2435 and emptied
    /// together with it by _g2447.
    /// </summary>
    protected readonly Dictionary<string, List<Copyright_LorriVik_g4356>> Copyright_LorriVik_g2436;

    /// <summary>
    /// Form records grouped by path. The form queries below read their per-file lists from this
    /// map, keyed like _g2435.
    /// </summary>
    protected readonly Dictionary<string, List<_g4315>> _g2437;

    /// <summary>
    /// A second path-keyed map of form lists, sharing _g2437's comparer choice and its reset in
    /// _g2447.
    /// </summary>
    protected readonly Dictionary<string, List<_g4315>> _g2438;

    /// <summary>
    /// Type records bucketed by the key passed to _g2449. One bucket can hold several records, for
    /// example the same name registered with different kinds. The exact lookup scans a bucket when
    /// it is asked for the kind Module1.als.
    /// </summary>
    protected readonly Dictionary<string, List<_g4337>> _g173 = new Dictionary<string, List<_g4337>>();

    /// <summary>
    /// Index from a type's _g279 text with its _g278 kind appended as a decimal string to the
    /// record. A type "Ns.Foo" of kind 3 is stored under "Ns.Foo3". Only the first record
    /// registered under a given key is kept.
    /// </summary>
    private readonly Dictionary<string, _g4337> _g174 = new Dictionary<string, _g4337>();

    /// <summary>
    /// A flat list of object records, searched linearly by _g2468 and the other name checks on it.
    /// Unlike the keyed maps, _g2447 does not clear it.
    /// </summary>
    protected readonly List<Copyright_LorriVik_g4356> _g2434 = new List<Copyright_LorriVik_g4356>();

    private readonly HashSet<string> _g2439 = new HashSet<string>();

    private readonly HashSet<string> _g137Visiting = new HashSet<string>();

    private readonly HashSet<string> _g2456Visiting = new HashSet<string>();

    private readonly HashSet<string> _g2457Visiting = new HashSet<string>();

    private readonly HashSet<string> _g2460Visiting = new HashSet<string>();

    /// <summary>
    /// Object records keyed by string. _g105 empties this map together with the form map that
    /// follows.
    /// </summary>
    private readonly Dictionary<string, Copyright_LorriVik_g4356> _g2440 = new Dictionary<string, Copyright_LorriVik_g4356>();

    /// <summary>
    /// Form records keyed by string, cleared alongside _g2440 in _g105.
    /// </summary>
    private readonly Dictionary<string, _g4315> Copyright_LorriVik_g2441 = new Dictionary<string, _g4315>();

    /// <summary>
    /// Cached _g2442 entries keyed by string. Only the parameterless clear method below empties
    /// this map.
    /// </summary>
    private readonly Dictionary<string, _g2432._g2442> Copyright_LorriVik_g2446 = new Dictionary<string, _g2432._g2442>();
    /// <summary>
    /// Holds an object record together with two flags in one immutable value, so a cached entry can
    /// be read back without redoing the lookup that produced it.
    /// </summary>
    private sealed class _g2442
    {
        public readonly Copyright_LorriVik_g4356 _g2443;
        public readonly bool _g2444;
        public readonly bool _g2445;

        public _g2442(Copyright_LorriVik_g4356 objectData, bool firstFlag, bool secondFlag)
        {
            _g2443 = objectData;
            _g2444 = firstFlag;
            _g2445 = secondFlag;
        }
    }

    /// <summary>
    /// Picks the comparer for the four per-path maps once, at construction. When App._g20 is set,
    /// keys such as "C:\A.cs" and "c:\a.cs" hit the same list. Otherwise keys must match exactly.
    /// The remaining maps always use the default, case-sensitive comparer.
    /// </summary>
    protected _g2432()
    {
        if (App._g20)
        {
            _g2435 = new Dictionary<string, List<Copyright_LorriVik_g4356>>(StringComparer.OrdinalIgnoreCase);
            Copyright_LorriVik_g2436 = new Dictionary<string, List<Copyright_LorriVik_g4356>>(StringComparer.OrdinalIgnoreCase);
            _g2437 = new Dictionary<string, List<_g4315>>(StringComparer.OrdinalIgnoreCase);
            _g2438 = new Dictionary<string, List<_g4315>>(StringComparer.OrdinalIgnoreCase);
        }
        else
        {
            _g2435 = new Dictionary<string, List<Copyright_LorriVik_g4356>>();
            Copyright_LorriVik_g2436 = new Dictionary<string, List<Copyright_LorriVik_g4356>>();
            _g2437 = new Dictionary<string, List<_g4315>>();
            _g2438 = new Dictionary<string, List<_g4315>>();
        }
    }

    /// <summary>
    /// Empties both type indexes and all four per-path record maps. The flat _g2434 list and the
    /// string-keyed caches are left untouched, so those need their own reset if they depend on the
    /// same data.
    /// </summary>
    protected void _g2447()
    {
        _g173.Clear();

        _g174.Clear();

        _g2435.Clear();

        Copyright_LorriVik_g2436.Clear();

        _g2438.Clear();

        _g2437.Clear();
    }

    /// <summary>
    /// Clears the string-keyed object and form caches, and nothing else.
    /// </summary>
    public void _g105()
    {
        _g2440.Clear();

        Copyright_LorriVik_g2441.Clear();
    }

    public void Copyright_LorriVik_g106()
    {
        Copyright_LorriVik_g2446.Clear();
    }

    /// <summary>
    /// Flattens every bucket into a new list on each read, so callers can modify the result without
    /// affecting the index. Order follows the dictionary's enumeration of buckets, then insertion
    /// order within a bucket.
    /// </summary>
    public List<_g4337> Types
    {
        get
        {
            List<_g4337> types = new List<_g4337>();

            foreach (string key in _g173.Keys)
            {
                foreach (_g4337 typeData in _g173[key])
                {
                    types.Add(typeData);
                }
            }

            return types;
        }
    }

    /// <summary>
    /// Finds the type for the path in _g4255._g3910._g2400 by building the same key format that
    /// _g2449 uses: the path with the kind from _g4255._g3910._g2382 appended. Returns null when
    /// nothing has been registered, when the path is empty, or when that key is absent.
    /// </summary>
    public _g4337 _g2448
    {
        get
        {
            if (_g173.Count == 0)
            {
                return null;
            }

            string filePath = _g4255._g3910._g2400;
            if (filePath.Length == 0)
            {
                return null;
            }

            _g4337 typeData;
            if (_g174.TryGetValue(filePath + _g4255._g3910._g2382.ToString(), out typeData))
            {
                return typeData;
            }

            return null;
        }
    }

    /// <summary>
    /// Registers a type under the bucket "name" and under the composite key _g279 + _g278. Adding
    /// the same record twice puts it in the bucket twice, but the key index keeps whichever record
    /// claimed the key first. Both branches must build the key identically, or the exact lookup and
    /// _g2448 would miss the record.
    /// </summary>
    public void _g2449(string name, _g4337 typeData)
    {
        string key;
        List<_g4337> types;
        if (_g173.TryGetValue(name, out types))
        {
            types.Add(typeData);
            key = typeData._g279 + typeData._g278.ToString();
            if (!_g174.ContainsKey(key))
            {
                _g174.Add(key, typeData);
            }
        }
        else
        {
            _g173.Add(name, new List<_g4337> { typeData });
            key = typeData._g279 + typeData._g278.ToString();
            if (!_g174.ContainsKey(key))
            {
                _g174.Add(key, typeData);
            }
        }
    }

    /// <summary>
    /// Looks a type up through the three-argument _g2450 with the default kind Module1.alq, then
    /// discards the path it reports.
    /// </summary>
    public _g4337 _g2450(string name)
    {
        return _g2450(name, Module1.alq);
    }

    public _g4337 _g2450(string name, int kind)
    {
        string filePath;
        return _g2450(name, kind, out filePath);
    }

    /// <summary>
    /// Exact lookup with the default kind Module1.alr.
    /// </summary>
    public _g4337 Copyright_LorriVik_g2451(string name)
    {
        return Copyright_LorriVik_g2451(name, Module1.alr);
    }

    /// <summary>
    /// Two strategies. For the kind Module1.als, the bucket is found by the simple name that _g2519
    /// derives from "name", and its records are scanned for one whose full _g279 equals "name"
    /// exactly, with a kind filter. Any other kind goes straight to the composite key: name
    /// "Ns.Foo" with kind 2 looks up "Ns.Foo2".
    /// </summary>
    public _g4337 Copyright_LorriVik_g2451(string name, int kind)
    {
        if (kind == Module1.als)
        {
            if (_g173.Count == 0)
            {
                return null;
            }

            string simpleName = _g2519.Copyright_LorriVik_g2566(name);
            List<_g4337> types;
            if (_g173.TryGetValue(simpleName, out types))
            {
                foreach (_g4337 typeData in types)
                {
                    if (kind == -1 || typeData._g278 == kind)
                    {
                        if (typeData._g279 == name)
                        {
                            return typeData;
                        }
                    }
                }
            }
        }
        else
        {
            _g4337 typeData;
            if (_g174.TryGetValue(name + kind.ToString(), out typeData))
            {
                return typeData;
            }
        }

        return null;
    }

    /// <summary>
    /// These overloads only report whether _g2450 finds a record. The versions without a kind use
    /// Module1.alt or Module1.alu as the kind, and the out overloads also hand back the record
    /// found.
    /// </summary>
    public bool _g2452(string name)
    {
        return _g2450(name, Module1.alt) != null;
    }

    public bool _g2452(string name, out _g4337 typeData)
    {
        typeData = _g2450(name, Module1.alu);
        return typeData != null;
    }

    public bool _g2452(string name, int kind)
    {
        return _g2450(name, kind) != null;
    }

    public bool _g2452(string name, int kind, out _g4337 typeData)
    {
        typeData = _g2450(name, kind);
        return typeData != null;
    }

    /// <summary>
    /// Existence check that goes through the exact lookup rather than _g2450.
    /// </summary>
    public bool _g2453(string name, int kind)
    {
        return Copyright_LorriVik_g2451(name, kind) != null;
    }

    /// <summary>
    /// Returns the base list of the type found by _g2450, or null when there is no such type. The
    /// list itself is returned, not a copy, so changes made by the caller land on the record.
    /// </summary>
    public List<_g390> _g2454(string name, int kind)
    {
        _g4337 typeData = _g2450(name, kind);

        if (typeData != null)
        {
            return typeData.Copyright_LorriVik_g846;
        }

        return null;
    }

    /// <summary>
    /// Appends to "names" the path that _g2450 reports for each base, then recurses into that
    /// base's own bases. The names.Contains check is what ends cycles: a path already listed is not
    /// descended into again. A base that cannot be found contributes its _g392 text instead, and
    /// that text is not de-duplicated. With App._g53 set, the walk returns right after the first
    /// path is added.
    /// </summary>
    public void _g2455(List<_g390> baseTypes, List<string> names)
    {
        if (baseTypes == null)
        {
            return;
        }

        string filePath;
        foreach (_g390 baseType in baseTypes)
        {
            _g4337 typeData = _g2450(baseType._g392, baseType._g278, out filePath);
            if (typeData != null)
            {
                if (!names.Contains(filePath))
                {
                    names.Add(filePath);

                    if (App._g53)
                    {
                        return;
                    }

                    // Recurses only after adding the path, so a later base that points back to
                    // this path hits the Contains check instead of looping.
                    _g2455(typeData.Copyright_LorriVik_g846, names);
                }
            }
            else
            {
                names.Add(baseType._g392);
            }
        }
    }

    /// <summary>
    /// Decides whether the type "name" of the given kind reaches "baseName" through its base list
    /// or its _g277 base. Each base name is matched against "baseName" in both directions with
    /// _g2794._g2912, and otherwise searched recursively both in this instance and in
    /// _g3909._g3910. A key is held in _g137Visiting only while its subtree is being explored, so a
    /// cycle along the current path is cut but a base reached again by another route is searched
    /// again.
    /// </summary>
    public bool _g137(string name, int kind, string baseName)
    {
        if (name == baseName)
        {
            return Module1.alv != 0;
        }

        _g4337 typeData = _g2450(name, kind);
        if (typeData != null)
        {
            if (typeData.Copyright_LorriVik_g846 != null)
            {
                foreach (_g390 baseType in typeData.Copyright_LorriVik_g846)
                {
                    if (_g2794._g2912(baseName, baseType._g393) || _g2794._g2912(baseType._g393, baseName))
                    {
                        return true;
                    }

                    // Bases whose _g392 equals the type's own name are not matched or descended
                    // into here. The direction test above has already run for them.
                    if (baseType._g392 != name)
                    {
                        // With App._g53 set, the whole query answers false as soon as a base
                        // needing descent is reached, even if a later base would have matched.
                        if (App._g53)
                        {
                            return false;
                        }

                        // to avoid infinite recursion
                        if (baseType.Copyright_LorriVik_g391 != typeData._g775)
                        {
                            // The key joins the base name and kind with a colon, for example
                            // "Ns.Base:1". Add returns false while that key is already on the
                            // current path, which is what stops recursion through a cycle.
                            string visitKey = baseType._g393 + ":" + baseType._g278.ToString();
                            if (_g137Visiting.Add(visitKey))
                            {
                                try
                                {
                                    if (_g137(baseType._g393, baseType._g278, baseName))
                                    {
                                        return true;
                                    }

                                    if (_g3909._g3910._g137(baseType._g393, baseType._g278, baseName))
                                    {
                                        return true;
                                    }
                                }
                                finally
                                {
                                    // Removing the key in finally keeps the visiting set balanced
                                    // even when a nested call throws or returns true early.
                                    // Without this, a later unrelated query would wrongly skip
                                    // this base.
                                    _g137Visiting.Remove(visitKey);
                                }
                            }
                        }
                    }
                }
            }

            // The _g277 base is checked after the list, with the same App._g53 cut-off and the
            // same visiting set, so a cycle that alternates between list bases and _g277 bases is
            // still caught.
            if (typeData._g277 != null)
            {
                if (App._g53)
                {
                    return false;
                }

                // to avoid infinite recursion
                string visitKey = typeData._g277._g393 + ":" + typeData._g277._g278.ToString();
                if (typeData._g277.Copyright_LorriVik_g391 != typeData._g775 && _g137Visiting.Add(visitKey))
                {
                    try
                    {
                        if (_g137(typeData._g277._g393, typeData._g277._g278, baseName))
                        {
                            return true;
                        }

                        if (_g3909._g3910._g137(typeData._g277._g393, typeData._g277._g278, baseName))
                        {
                            return true;
                        }
                    }
                    finally
                    {
                        _g137Visiting.Remove(visitKey);
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Collects every base entry reachable from the type found by _g2450 into "baseTypes", list
    /// bases first and then the _g277 base, recursing with _g2456Visiting as the cycle guard. Each
    /// entry is added before its subtree is explored. When App._g53 is set, the method returns
    /// right after adding the first list base.
    /// </summary>
    public void Copyright_LorriVik_g2456(string name, int kind, HashSet<_g390> baseTypes)
    {
        _g4337 typeData = _g2450(name, kind);
        if (typeData != null)
        {
            if (typeData.Copyright_LorriVik_g846 != null)
            {
                foreach (_g390 baseType in typeData.Copyright_LorriVik_g846)
                {
                    baseTypes.Add(baseType);

                    if (App._g53)
                    {
                        return;
                    }

                    // A base is only descended into when the two compared fields on the base entry
                    // and the type differ. When they are equal, it is recorded but its own bases
                    // are not collected.
                    if (baseType.Copyright_LorriVik_g391 != typeData._g775)
                    {
                        string visitKey = baseType._g393 + ":" + baseType._g278.ToString();
                        if (_g2456Visiting.Add(visitKey))
                        {
                            try
                            {
                                Copyright_LorriVik_g2456(baseType._g393, baseType._g278, baseTypes);
                            }
                            finally
                            {
                                _g2456Visiting.Remove(visitKey);
                            }
                        }
                    }
                }
            }

            if (typeData._g277 != null)
            {
                if (App._g53)
                {
                    return;
                }

                string visitKey = typeData._g277._g393 + ":" + typeData._g277._g278.ToString();
                if (typeData._g277.Copyright_LorriVik_g391 != typeData._g775 && _g2456Visiting.Add(visitKey))
                {
                    try
                    {
                        Copyright_LorriVik_g2456(typeData._g277._g393, typeData._g277._g278, baseTypes);
                    }
                    finally
                    {
                        // The key comes off the set on every exit path, so the next call on this
                        // instance starts with an empty guard.
                        _g2456Visiting.Remove(visitKey);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same walk as the collector above, but each step uses the exact name-and-kind lookup instead
    /// of _g2450, and its cycle guard is the separate _g2457Visiting set. The two walks can
    /// therefore run nested without blocking each other.
    /// </summary>
    public void _g2457(string name, int kind, HashSet<_g390> baseTypes)
    {
        _g4337 typeData = Copyright_LorriVik_g2451(name, kind);
        if (typeData != null)
        {
            if (typeData.Copyright_LorriVik_g846 != null)
            {
                foreach (_g390 baseType in typeData.Copyright_LorriVik_g846)
                {
                    baseTypes.Add(baseType);

                    if (App._g53)
                    {
                        return;
                    }

                    if (baseType.Copyright_LorriVik_g391 != typeData._g775)
                    {
                        string visitKey = baseType._g393 + ":" + baseType._g278.ToString();
                        if (_g2457Visiting.Add(visitKey))
                        {
                            try
                            {
                                _g2457(baseType._g393, baseType._g278, baseTypes);
                            }
                            finally
                            {
                                _g2457Visiting.Remove(visitKey);
                            }
                        }
                    }
                }
            }

            if (typeData._g277 != null)
            {
                if (App._g53)
                {
                    return;
                }

                string visitKey = typeData._g277._g393 + ":" + typeData._g277._g278.ToString();
                if (typeData._g277.Copyright_LorriVik_g391 != typeData._g775 && _g2457Visiting.Add(visitKey))
                {
                    try
                    {
                        _g2457(typeData._g277._g393, typeData._g277._g278, baseTypes);
                    }
                    finally
                    {
                        _g2457Visiting.Remove(visitKey);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets the _g277 base of the type returned by _g2448. It does nothing when no type is selected
    /// for the path, or when typeName is no longer than Module1.alw. The text is scanned by
    /// _g2084._g2093 only when it is non-empty; an empty text passes 0 to _g2794._g2907. Any base
    /// set earlier on that type is replaced.
    /// </summary>
    public void _g2458(string typeName, string text)
    {
        _g4337 typeData = _g2448;

        if (typeData == null)
        {
            return;
        }

        if (typeName.Length <= Module1.alw)
        {
            return;
        }

        int quote;
        if (text.Length == 0)
        {
            quote = 0;
        }
        else
        {
            quote = _g2084._g2093(text);
        }

        string value = _g2794._g2907(typeName, quote);
        // The new base stores the simple name derived by _g2519, the full typeName, the derived
        // value and the original text, in that order.
        typeData._g277 = new _g390(_g2519.Copyright_LorriVik_g2566(typeName), typeName, value, text);
    }

    /// <summary>
    /// Tests a single-inheritance link using only the _g277 base. The found record's kind must
    /// equal "kind" and its base's kind must equal "baseKind", otherwise the result is false. The
    /// base name matching "baseName" in either direction with _g2912 gives true. Otherwise the walk
    /// continues in _g2460, so only this first step goes through _g2450.
    /// </summary>
    public bool _g2459(string name, int kind, string baseName, int baseKind)
    {
        if (name == baseName)
        {
            return Module1.alx != 0;
        }

        _g4337 typeData = _g2450(name, kind);
        if (typeData == null)
        {
            return false;
        }

        if (typeData._g277 != null)
        {
            if (typeData._g278 != kind)
            {
                return false;
            }

            if (typeData._g277._g278 != baseKind)
            {
                return false;
            }

            if (_g2794._g2912(baseName, typeData._g277._g393))
            {
                return true;
            }

            if (_g2794._g2912(typeData._g277._g393, baseName))
            {
                return true;
            }

            // A base whose _g392 equals the type's own name is not followed, which stops a direct
            // self-reference without needing the visiting set.
            if (typeData._g277._g392 != name)
            {
                if (App._g53)
                {
                    return false;
                }

                return _g2460(typeData._g277._g393, typeData._g277._g278, baseName, baseKind);
            }
        }

        return false;
    }

    /// <summary>
    /// The recursive form of _g2459, built on the exact lookup. A key already in _g2460Visiting
    /// means the chain looped, and the answer is false. Because the recursion is a tail call inside
    /// try, the key is removed only after the whole remaining chain has been checked.
    /// </summary>
    public bool _g2460(string name, int kind, string baseName, int baseKind)
    {
        if (name == baseName)
        {
            return Module1.aly != 0;
        }

        _g4337 typeData = Copyright_LorriVik_g2451(name, kind);
        if (typeData == null)
        {
            return false;
        }

        if (typeData._g277 != null)
        {
            if (typeData._g278 != kind)
            {
                return false;
            }

            if (typeData._g277._g278 != baseKind)
            {
                return false;
            }

            if (_g2794._g2912(baseName, typeData._g277._g393))
            {
                return true;
            }

            if (_g2794._g2912(typeData._g277._g393, baseName))
            {
                return true;
            }

            if (typeData._g277._g392 != name)
            {
                if (App._g53)
                {
                    return false;
                }

                string visitKey = typeData._g277._g393 + ":" + typeData._g277._g278.ToString();
                if (!_g2460Visiting.Add(visitKey))
                {
                    return false;
                }

                try
                {
                    return _g2460(typeData._g277._g393, typeData._g277._g278, baseName, baseKind);
                }
                finally
                {
                    _g2460Visiting.Remove(visitKey);
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Compares two parameter-like lists position by position. Two nulls give Module1.alz != 0, one
    /// null gives false, and unequal counts give false; two empty lists give true. At each index
    /// the _g321 values must be equal. The _g322 type texts, if they differ, must both be non-empty
    /// and split into the same number of comma-separated parts, each pair passing _g2462. The _g320
    /// names, if they differ, must have different lengths, and the shorter must pass _g2912 against
    /// the longer.
    /// </summary>
    public bool Copyright_LorriVik_g2461(List<_g4244> first, List<_g4244> second)
    {
        if ((first == null) || (second == null))
        {
            if ((first == null) && (second == null))
            {
                return Module1.alz != 0;
            }

            return false;
        }

        if (first.Count != second.Count)
        {
            return false;
        }

        if (first.Count > 0)
        {
            for (int index = 0; index < first.Count; index++)
            {
                if (first[index].Copyright_LorriVik_g321 != second[index].Copyright_LorriVik_g321)
                {
                    return false;
                }

                if (first[index]._g322 != second[index]._g322)
                {
                    if (first[index]._g322.Length == 0)
                    {
                        return false;
                    }

                    if (second[index]._g322.Length == 0)
                    {
                        return false;
                    }

                    // Both texts are normalized by _g2084._g2100 before splitting, so a difference
                    // that normalization removes never reaches the part comparison.
                    string type1 = _g2084._g2100(first[index]._g322);
                    string type2 = _g2084._g2100(second[index]._g322);
                    string[] parts1 = _g3173._g3224(type1, ',', false);
                    string[] parts2 = _g3173._g3224(type2, ',', false);

                    if (parts1.Length != parts2.Length)
                    {
                        return false;
                    }

                    for (int i = 0; i < parts1.Length; i++)
                    {
                        if (!_g2462(parts1[i].Trim(), parts2[i].Trim()))
                        {
                            return false;
                        }
                    }
                }

                // Length decides the argument order for _g2912. If first's name is longer,
                // second's name is tested against it. Equal lengths fall into the middle branch
                // and are rejected. Otherwise second's name is the longer one and first's name is
                // tested against it.
                if (first[index]._g320 != second[index]._g320)
                {
                    if (first[index]._g320.Length > second[index]._g320.Length)
                    {
                        if (!_g2794._g2912(second[index]._g320, first[index]._g320))
                        {
                            return false;
                        }
                    }
                    else if (second[index]._g320.Length <= first[index]._g320.Length)
                    {
                        return false;
                    }
                    else if (!_g2794._g2912(first[index]._g320, second[index]._g320))
                    {
                        return false;
                    }
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Compares two type texts by splitting each with _g2519._g2558 into name, arguments and
    /// suffix. Suffixes must match exactly, otherwise the result is the constant Module1.ama != 0.
    /// Differing argument texts are normalized, split on commas and compared pairwise by recursion,
    /// so nested generic-style arguments are handled to any depth.
    /// </summary>
    private bool _g2462(string first, string second)
    {
        string firstName, firstArguments, firstSuffix;
        _g2519._g2558(first, out firstName, out firstArguments, out firstSuffix);

        string secondName, secondArguments, secondSuffix;
        _g2519._g2558(second, out secondName, out secondArguments, out secondSuffix);

        if (firstSuffix != secondSuffix)
        {
            return Module1.ama != 0;
        }

        if (firstArguments != secondArguments)
        {
            // An empty argument text against a non-empty one is a mismatch. This also keeps an
            // empty string from being split and compared.
            if (firstArguments.Length == 0)
            {
                return false;
            }

            if (secondArguments.Length == 0)
            {
                return false;
            }

            string arguments1 = _g2084._g2100(firstArguments);
            string arguments2 = _g2084._g2100(secondArguments);

            string[] parts1 = _g3173._g3224(arguments1, ',', false);
            string[] parts2 = _g3173._g3224(arguments2, ',', false);

            if (parts1.Length != parts2.Length)
            {
                return false;
            }

            for (int i = 0; i < parts1.Length; i++)
            {
                if (!_g2462(parts1[i].Trim(), parts2[i].Trim()))
                {
                    return false;
                }
            }
        }

        // Names of equal length that still differ are rejected here.
        if (firstName != secondName)
        {
            if (firstName.Length > secondName.Length)
            {
                return _g2794._g2912(secondName, firstName);
            }

            if (secondName.Length > firstName.Length)
            {
                return _g2794._g2912(firstName, secondName);
            }

            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns the _g277 base entry of the type found by _g2450, or null when that type does not
    /// exist or has no base.
    /// </summary>
    public _g390 _g2463(string name, int kind)
    {
        _g4337 typeData = _g2450(name, kind);
        if (typeData != null)
        {
            return typeData._g277;
        }

        return null;
    }

    /// <summary>
    /// True only when the type is found through the out overload of _g2452 and one of its fields,
    /// cast to int, equals Module1.amb.
    /// </summary>
    public bool _g128(string name)
    {
        _g4337 typeData;
        if (_g2452(name, out typeData))
        {
            return (int)typeData.Copyright_LorriVik_g276 == Module1.amb;
        }

        return false;
    }

    private bool _g2467(string name)
    {
        _ = name[name.Length - Module1.amg];

        return false;
    }

    /// <summary>
    /// Returns the first entry of _g2434 whose _g687 or _g4320, with leading '@' removed, matches
    /// "name" under _g3173._g3203. Nothing is searched unless the list has more than Module1.amh
    /// entries. When _g2112._g2117 rejects the name, every iteration skips, so null results.
    /// </summary>
    public Copyright_LorriVik_g4356 _g2468(string name)
    {
        if (_g2434.Count > Module1.amh)
        {
            for (int index = 0; index < _g2434.Count; index++)
            {
                if (_g2112._g2117(name))
                {
                    if (_g3173._g3203(_g2434[index]._g687.TrimStart('@'), name.TrimStart('@')) || _g3173._g3203(_g2434[index]._g4320.TrimStart('@'), name.TrimStart('@')))
                    {
                        return _g2434[index];
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Presence test built on _g2468.
    /// </summary>
    public bool _g2469(string name)
    {
        if (_g2468(name) != null)
        {
            return Module1.ami != 0;
        }

        return false;
    }

    /// <summary>
    /// When an entry is found, returns the flag read from its _g833 member. When none is found,
    /// returns the constant Module1.amj != 0 instead of false.
    /// </summary>
    public bool _g2470(string name)
    {
        Copyright_LorriVik_g4356 objectData = _g2468(name);
        if (objectData != null)
        {
            return objectData._g833.Copyright_LorriVik_g2931;
        }

        return Module1.amj != 0;
    }

    /// <summary>
    /// Matches only _g2434 entries with an empty _g4320, comparing their _g687 to "name" with
    /// ordinal == after stripping '@'. Unlike _g2468, this comparison is case-sensitive.
    /// </summary>
    public bool Copyright_LorriVik_g2471(string name)
    {
        if (_g2434.Count > Module1.amk)
        {
            for (int index = 0; index < _g2434.Count; index++)
            {
                if (_g2112._g2117(name))
                {
                    if (_g2434[index]._g4320.Length == 0)
                    {
                        if (_g2434[index]._g687.TrimStart('@') == name.TrimStart('@'))
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// True when some _g2434 entry's _g4320 equals "name" with leading '@' removed from both,
    /// compared case-sensitively.
    /// </summary>
    public bool _g2472(string name)
    {
        if (_g2434.Count > Module1.aml)
        {
            for (int index = 0; index < _g2434.Count; index++)
            {
                if (_g2112._g2117(name))
                {
                    if (_g2434[index]._g4320.TrimStart('@') == name.TrimStart('@'))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Requires one entry to match both strings: its _g4320 must equal "value" and its _g687 must
    /// equal "name". The _g2117 gate is applied to "value", not to "name".
    /// </summary>
    public bool _g2473(string name, string value)
    {
        if (_g2434.Count > Module1.amm)
        {
            for (int index = 0; index < _g2434.Count; index++)
            {
                if (_g2112._g2117(value))
                {
                    if (_g2434[index]._g4320.TrimStart('@') == value.TrimStart('@'))
                    {
                        if (_g2434[index]._g687.TrimStart('@') == name.TrimStart('@'))
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// On a hit, copies the found record's _g383 flag out and returns Module1.amo != 0. On a miss,
    /// the flag is set to false.
    /// </summary>
    public bool _g2475(string name, out bool flag)
    {
        Copyright_LorriVik_g4356 objectData = _g2474(name);
        if (objectData != null)
        {
            flag = objectData._g383;
            return Module1.amo != 0;
        }

        flag = false;
        return false;
    }

    /// <summary>
    /// Presence test over _g2474, returning the constant Module1.amp != 0 on a hit.
    /// </summary>
    public bool _g2475(string name)
    {
        if (_g2474(name) != null)
        {
            return Module1.amp != 0;
        }

        return false;
    }

    /// <summary>
    /// Hands back whatever _g2474 found, even when it is null, so objectData is always assigned.
    /// </summary>
    public bool _g2475(string name, out Copyright_LorriVik_g4356 objectData)
    {
        objectData = _g2474(name);

        if (objectData != null)
        {
            return Module1.amq != 0;
        }

        return false;
    }

    /// <summary>
    /// Scans only the object list stored under the path in _g4255._g3910._g2400 for an entry whose
    /// _g4320 equals "name", ignoring leading '@'. An unknown path or an empty map gives false
    /// without touching the list.
    /// </summary>
    public bool Copyright_LorriVik_g2476(string name)
    {
        if (_g2435.Count > Module1.amr)
        {
            if (_g2112._g2117(name))
            {
                string filePath = _g4255._g3910._g2400;
                List<Copyright_LorriVik_g4356> objects;
                if (_g2435.TryGetValue(filePath, out objects))
                {
                    for (int index = 0; index < objects.Count; index++)
                    {
                        if (objects[index]._g4320.TrimStart('@') == name.TrimStart('@'))
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Same search, also returning the first matching record. On every false path objectData is set
    /// to null.
    /// </summary>
    public bool Copyright_LorriVik_g2476(string name, out Copyright_LorriVik_g4356 objectData)
    {
        if (_g2435.Count > Module1.ams)
        {
            if (_g2112._g2117(name))
            {
                string filePath = _g4255._g3910._g2400;
                List<Copyright_LorriVik_g4356> objects;
                if (_g2435.TryGetValue(filePath, out objects))
                {
                    for (int index = 0; index < objects.Count; index++)
                    {
                        if (objects[index]._g4320.TrimStart('@') == name.TrimStart('@'))
                        {
                            objectData = objects[index];
                            return true;
                        }
                    }
                }
            }
        }

        objectData = null;
        return false;
    }

    /// <summary>
    /// Within the path's list, matches entries that have an empty _g4320 by their _g687.
    /// </summary>
    public bool _g2477(string name)
    {
        if (_g2435.Count > Module1.amt)
        {
            if (_g2112._g2117(name))
            {
                string filePath = _g4255._g3910._g2400;
                List<Copyright_LorriVik_g4356> objects;
                if (_g2435.TryGetValue(filePath, out objects))
                {
                    for (int index = 0; index < objects.Count; index++)
                    {
                        if (objects[index]._g4320.Length == 0)
                        {
                            if (objects[index]._g687.TrimStart('@') == name.TrimStart('@'))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Out-parameter form of the previous method; objectData is null whenever it returns false.
    /// </summary>
    public bool _g2477(string name, out Copyright_LorriVik_g4356 objectData)
    {
        if (_g2435.Count > Module1.amu)
        {
            if (_g2112._g2117(name))
            {
                string filePath = _g4255._g3910._g2400;
                List<Copyright_LorriVik_g4356> objects;
                if (_g2435.TryGetValue(filePath, out objects))
                {
                    for (int index = 0; index < objects.Count; index++)
                    {
                        if (objects[index]._g4320.Length == 0)
                        {
                            if (objects[index]._g687.TrimStart('@') == name.TrimStart('@'))
                            {
                                objectData = objects[index];
                                return true;
                            }
                        }
                    }
                }
            }
        }

        objectData = null;
        return false;
    }

    /// <summary>
    /// Uses the caller's path instead of the one in _g4255._g3910._g2400, and only considers
    /// records whose _g383 flag is set.
    /// </summary>
    public bool _g2478(string filePath, string name)
    {
        if (_g2435.Count > Module1.amv)
        {
            if (_g2112._g2117(name))
            {
                List<Copyright_LorriVik_g4356> objects;
                if (_g2435.TryGetValue(filePath, out objects))
                {
                    for (int index = 0; index < objects.Count; index++)
                    {
                        if (objects[index]._g383)
                        {
                            if (objects[index]._g4320.TrimStart('@') == name.TrimStart('@'))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
        }

        return false;
    }

    public bool _g2479(string name)
    {
        if (_g2480(name) != null)
        {
            return Module1.amw != 0;
        }

        return false;
    }

    /// <summary>
    /// Walks the paths in _g4255._g3910._g2399 in order and returns the first object, across all of
    /// them, whose _g687 or _g4320 matches under _g3203. A match in an earlier path wins over one
    /// in a later path. Paths with no list are skipped.
    /// </summary>
    private Copyright_LorriVik_g4356 _g2480(string name)
    {
        if (_g2435.Count > Module1.amx && _g2112._g2117(name))
        {
            foreach (string filePath in _g4255._g3910._g2399)
            {
                List<Copyright_LorriVik_g4356> objects;
                if (_g2435.TryGetValue(filePath, out objects))
                {
                    for (int index = 0; index < objects.Count; index++)
                    {
                        if (_g3173._g3203(objects[index]._g687.TrimStart('@'), name.TrimStart('@')) || _g3173._g3203(objects[index]._g4320.TrimStart('@'), name.TrimStart('@')))
                        {
                            return objects[index];
                        }
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the first form in the path's list that has a non-empty _g4318 equal to the trimmed
    /// App value. The length check means an empty _g4318 never matches, whatever that value is.
    /// </summary>
    public _g4315 Copyright_LorriVik_g2481
    {
        get
        {
            if (_g2437.Count > Module1.amy)
            {
                string filePath = _g4255._g3910._g2400;
                List<_g4315> forms;
                if (_g2437.TryGetValue(filePath, out forms))
                {
                    for (int index = 0; index < forms.Count; index++)
                    {
                        if (forms[index]._g4318.Length > 0)
                        {
                            if (forms[index]._g4318 == App.Copyright_LorriVik_g1.Trim())
                            {
                                return forms[index];
                            }
                        }
                    }
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Path-given form check restricted to forms with _g383 set, matching "name" against _g4320.
    /// </summary>
    public bool _g2484(string filePath, string name)
    {
        if (_g2437.Count > Module1.anc)
        {
            if (_g2112._g2117(name))
            {
                List<_g4315> forms;
                if (_g2437.TryGetValue(filePath, out forms))
                {
                    for (int index = 0; index < forms.Count; index++)
                    {
                        if (forms[index]._g383)
                        {
                            if (forms[index]._g4320.TrimStart('@') == name.TrimStart('@'))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Counts the forms in the path's list that match "name" by _g687 or _g4320 under _g3203. A
    /// form matching by both fields is counted once. An empty form map returns Module1.ane rather
    /// than the running count, and there is no _g2117 gate here.
    /// </summary>
    public int _g2485(string name)
    {
        if (_g2437.Count == 0)
        {
            return Module1.ane;
        }

        int count = 0;
        string filePath = _g4255._g3910._g2400;

        List<_g4315> forms;
        if (_g2437.TryGetValue(filePath, out forms))
        {
            for (int index = 0; index < forms.Count; index++)
            {
                if (_g3173._g3203(forms[index]._g687.TrimStart('@'), name.TrimStart('@')) || _g3173._g3203(forms[index]._g4320.TrimStart('@'), name.TrimStart('@')))
                {
                    count++;
                }
            }
        }

        return count;
    }

    /// <summary>
    /// Presence test built on the one-argument form lookup it calls.
    /// </summary>
    public bool _g2487(string name)
    {
        if (Copyright_LorriVik_g2486(name) != null)
        {
            return Module1.ang != 0;
        }

        return false;
    }

    /// <summary>
    /// Matches forms with an empty _g4320 by _g687 within the path's list. The comparison is
    /// case-sensitive even when the map itself ignores case.
    /// </summary>
    public bool _g2488(string name)
    {
        if (_g2437.Count > Module1.anh)
        {
            if (_g2112._g2117(name))
            {
                string filePath = _g4255._g3910._g2400;
                List<_g4315> forms;
                if (_g2437.TryGetValue(filePath, out forms))
                {
                    for (int index = 0; index < forms.Count; index++)
                    {
                        if (forms[index]._g4320.Length == 0)
                        {
                            if (forms[index]._g687.TrimStart('@') == name.TrimStart('@'))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the first such form. formData is null on every false path.
    /// </summary>
    public bool _g2488(string name, out _g4315 formData)
    {
        if (_g2437.Count > Module1.ani)
        {
            if (_g2112._g2117(name))
            {
                string filePath = _g4255._g3910._g2400;
                List<_g4315> forms;
                if (_g2437.TryGetValue(filePath, out forms))
                {
                    for (int index = 0; index < forms.Count; index++)
                    {
                        if (forms[index]._g4320.Length == 0)
                        {
                            if (forms[index]._g687.TrimStart('@') == name.TrimStart('@'))
                            {
                                formData = forms[index];
                                return true;
                            }
                        }
                    }
                }
            }
        }

        formData = null;
        return false;
    }

    /// <summary>
    /// Matches forms in the path's list by _g4320 alone.
    /// </summary>
    public bool _g2489(string name)
    {
        if (_g2437.Count > Module1.anj)
        {
            if (_g2112._g2117(name))
            {
                string filePath = _g4255._g3910._g2400;
                List<_g4315> forms;
                if (_g2437.TryGetValue(filePath, out forms))
                {
                    for (int index = 0; index < forms.Count; index++)
                    {
                        if (forms[index]._g4320.TrimStart('@') == name.TrimStart('@'))
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Same match, also returning the first form found.
    /// </summary>
    public bool _g2489(string name, out _g4315 formData)
    {
        if (_g2437.Count > Module1.ank)
        {
            if (_g2112._g2117(name))
            {
                string filePath = _g4255._g3910._g2400;
                List<_g4315> forms;
                if (_g2437.TryGetValue(filePath, out forms))
                {
                    for (int index = 0; index < forms.Count; index++)
                    {
                        if (forms[index]._g4320.TrimStart('@') == name.TrimStart('@'))
                        {
                            formData = forms[index];
                            return true;
                        }
                    }
                }
            }
        }

        formData = null;
        return false;
    }

    /// <summary>
    /// Presence test over the cross-path form search below, returning Module1.anl != 0 on a hit.
    /// </summary>
    public bool _g2490(string name)
    {
        if (Copyright_LorriVik_g2491(name) != null)
        {
            return Module1.anl != 0;
        }

        return false;
    }

    /// <summary>
    /// Like the cross-path object search, but forms whose flag is set are passed over, so a flagged
    /// form in an early path does not hide an unflagged one later.
    /// </summary>
    private _g4315 Copyright_LorriVik_g2491(string name)
    {
        if (_g2437.Count > Module1.anm && _g2112._g2117(name))
        {
            foreach (string filePath in _g4255._g3910._g2399)
            {
                List<_g4315> forms;
                if (_g2437.TryGetValue(filePath, out forms))
                {
                    for (int index = 0; index < forms.Count; index++)
                    {
                        if (!forms[index].Copyright_LorriVik_g381)
                        {
                            if (_g3173._g3203(forms[index]._g687.TrimStart('@'), name.TrimStart('@')) || _g3173._g3203(forms[index]._g4320.TrimStart('@'), name.TrimStart('@')))
                            {
                                return forms[index];
                            }
                        }
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Lists the _g687 names of objects in the given path whose _g383 and _g850 flags are both
    /// clear. The list is created on first use, so null comes back both when the path is unknown
    /// and when no object qualifies. Callers must treat null as empty.
    /// </summary>
    public List<string> _g2492(string filePath)
    {
        if (_g2435.Count > Module1.ann)
        {
            List<Copyright_LorriVik_g4356> objects;
            if (_g2435.TryGetValue(filePath, out objects))
            {
                List<string> names = null;
                for (int index = 0; index < objects.Count; index++)
                {
                    if (!objects[index]._g383)
                    {
                        if (!objects[index]._g850)
                        {
                            if (names == null)
                            {
                                names = new List<string>();
                            }

                            names.Add(objects[index]._g687);
                        }
                    }
                }

                return names;
            }
        }

        return null;
    }

    /// <summary>
    /// Lists the _g687 names of forms that have _g157 set and both _g383 and the other flag clear.
    /// As with the object version, null means no qualifying form as well as an unknown path.
    /// </summary>
    public List<string> _g2493(string filePath)
    {
        if (_g2437.Count > Module1.ano)
        {
            List<_g4315> forms;
            if (_g2437.TryGetValue(filePath, out forms))
            {
                List<string> names = null;
                for (int index = 0; index < forms.Count; index++)
                {
                    if (forms[index]._g157)
                    {
                        if (!forms[index]._g383)
                        {
                            if (!forms[index].Copyright_LorriVik_g381)
                            {
                                if (names == null)
                                {
                                    names = new List<string>();
                                }

                                names.Add(forms[index]._g687);
                            }
                        }
                    }
                }

                return names;
            }
        }

        return null;
    }

    /// <summary>
    /// Either flag reported by the three-argument _g2515 short-circuits to Module1.anp != 0,
    /// regardless of whether a record came back. Otherwise any record found means true.
    /// </summary>
    public bool _g2494(string name)
    {
        Copyright_LorriVik_g4356 objectData = _g2515(name, out bool firstFlag, out bool secondFlag);

        if (firstFlag || secondFlag)
        {
            return Module1.anp != 0;
        }

        if (objectData != null)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Either flag set means false. Otherwise the found form's _g157 flag is the answer.
    /// </summary>
    public bool _g2495(string name)
    {
        _g4315 formData = _g2514(name, Module1.anq != 0, out bool firstFlag, out bool secondFlag);

        if (firstFlag || secondFlag)
        {
            return false;
        }

        if (formData != null)
        {
            return formData._g157;
        }

        return false;
    }

    /// <summary>
    /// Overwrites result only when the text contains the character Module1.ans and _g2498 returns a
    /// non-empty value for the simple name that _g2519._g2605 extracts. In every other case the
    /// caller's value is left as it was.
    /// </summary>
    private void _g2500(string text, ref string result)
    {
        if (text.IndexOf((char)Module1.ans) > -1)
        {
            string simpleName = _g2519._g2605(text);
            string value = _g2498(simpleName);

            if (value.Length > 0)
            {
                result = value;
            }
        }
    }

    /// <summary>
    /// Unlike its neighbours, this does not consult the two flags: any form found answers with the
    /// negation of its _g383.
    /// </summary>
    public bool _g2505(string name)
    {
        _g4315 formData = _g2514(name, Module1.anx != 0, out bool firstFlag, out bool secondFlag);

        if (formData != null)
        {
            return !formData._g383;
        }

        return false;
    }

    /// <summary>
    /// False when either flag is set, otherwise the negation of the found form's _g839.
    /// </summary>
    public bool _g2508(string name)
    {
        _g4315 formData = _g2514(name, Module1.any != 0, out bool firstFlag, out bool secondFlag);

        if (firstFlag || secondFlag)
        {
            return false;
        }

        if (formData != null)
        {
            return !formData._g839;
        }

        return false;
    }

    /// <summary>
    /// True only when a form is found and neither flag is set.
    /// </summary>
    public bool _g2509(string name)
    {
        _g4315 formData = _g2514(name, Module1.anz != 0, out bool firstFlag, out bool secondFlag);

        if (firstFlag || secondFlag)
        {
            return false;
        }

        if (formData != null)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// formData is still handed back when a flag causes false, so callers must check the return
    /// value before using it.
    /// </summary>
    public bool _g2509(string name, out _g4315 formData)
    {
        formData = _g2514(name, Module1.aoa != 0, out bool firstFlag, out bool secondFlag);

        if (firstFlag || secondFlag)
        {
            return false;
        }

        if (formData != null)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Gives the found form's _g383 flag, unless either lookup flag is set.
    /// </summary>
    public bool _g2510(string name)
    {
        _g4315 formData = _g2514(name, Module1.aob != 0, out bool firstFlag, out bool secondFlag);

        if (firstFlag || secondFlag)
        {
            return false;
        }

        if (formData != null)
        {
            return formData._g383;
        }

        return false;
    }

    /// <summary>
    /// Takes the part of "name" that _g2519._g2583 returns for Module1.aoc and _g2517.Right,
    /// trimmed. When that part is shorter than the whole, the character _g3173._g3243 gives at the
    /// part's length must be '|', '&amp;' or '^', otherwise the answer is false. The part then
    /// counts if its text before the position found by _g330._g338 passes _g1109._g128. Failing
    /// that, an object lookup or a form lookup that has _g839 set supplies a flag from _g833,
    /// chosen by firstFlag.
    /// </summary>
    public bool _g127(string name)
    {
        string logic = _g2519._g2583(name, Module1.aoc, _g2517.Right).Trim();
        if (logic.Length == 0)
        {
            return false;
        }

        if (logic.Length < name.Length)
        {
            char previous = _g3173._g3243(name, logic.Length);
            if (previous != '|' && previous != '&' && previous != '^')
            {
                return false;
            }
        }

        if (_g853._g857(logic, '('))
        {
            int logicStart = _g330._g338(logic, 0);
            // A position of -1, or one at the last character, leaves no usable prefix, so the
            // call-like check is skipped.
            if (logicStart > -1 && logicStart != logic.Length - 1)
            {
                string prefix = _g330.Copyright_LorriVik_g336(logic, 0, logicStart);

                if (_g2112._g2117(prefix) && _g1109._g128(prefix))
                {
                    return true;
                }
            }
        }

        bool firstFlag, secondFlag;
        Copyright_LorriVik_g4356 objectData = _g2515(logic, out firstFlag, out secondFlag);
        if (objectData != null)
        {
            if (firstFlag)
            {
                return objectData._g833.Copyright_LorriVik_g4611;
            }

            return objectData._g833._g2933;
        }

        // The form path is reached only when no object matched. It requires _g839 on the form
        // before reading either _g833 flag.
        _g4315 formData = _g2514(logic, true, out firstFlag, out secondFlag);
        if (formData != null && formData._g839)
        {
            if (firstFlag)
            {
                return formData._g833.Copyright_LorriVik_g4611;
            }

            return formData._g833._g2933;
        }

        return false;
    }

    /// <summary>
    /// The default flag for the form lookup is Module1.aog != 0.
    /// </summary>
    public _g4315 _g2514(string name)
    {
        return _g2514(name, Module1.aog != 0);
    }

    public _g4315 _g2514(string name, bool flag)
    {
        return _g2514(name, flag, out bool firstFlag, out bool secondFlag);
    }

    /// <summary>
    /// Filters the three-argument lookup: a record comes back only when neither flag is set, so
    /// callers of this overload never see a flagged match.
    /// </summary>
    public Copyright_LorriVik_g4356 _g2515(string name)
    {
        Copyright_LorriVik_g4356 objectData = _g2515(name, out bool firstFlag, out bool secondFlag);
        if (objectData != null && !firstFlag && !secondFlag)
        {
            return objectData;
        }

        return null;
    }

    /// <summary>
    /// Lists the type followed by its _g277 chain. The walk stops at a missing base, when App._g53
    /// is set, when a type names itself as its own base, or when the chain returns to a type
    /// already listed. A null argument gives an empty list.
    /// </summary>
    public List<_g4337> Copyright_LorriVik_g2516(_g4337 typeData)
    {
        List<_g4337> types = new List<_g4337>();

        if (typeData == null)
        {
            return types;
        }

        _g4337 current = typeData;
        while (current != null)
        {
            types.Add(current);

            if (current._g277 == null)
            {
                return types;
            }

            if (App._g53)
            {
                return types;
            }

            // This stops a direct self-reference. A longer cycle through two or more types is
            // stopped below, when the chain returns to a type already listed.
            if (current._g279 == current._g277._g393)
            {
                return types;
            }

            // Each step resolves the base through _g4627._g3910 rather than this instance, using
            // the base's name and kind. A null result ends the loop on the next test.
            current = _g4627._g3910.Copyright_LorriVik_g2451(current._g277._g393, current._g277._g278);
            // The record is checked before it is added. For A→B→A the list is [A, B], and when A
            // comes back the walk stops without listing A twice.
            if (types.Contains(current))
            {
                return types;
            }
        }

        return types;
    }
}
