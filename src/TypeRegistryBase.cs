/// <summary>
/// Answers type and member questions about names by passing lookups to _g2432 helpers. It keeps
/// per-scope member lists and per-file import lists, which ResetScopeData clears together. Several
/// queries return a Module1 flag value instead of a lookup result when a name is rejected,
/// ambiguous or incomplete, or when its scope is unknown.
/// </summary>
internal abstract class TypeRegistryBase : _g2432 {
    // These two flush when we "complete" the class (we want to save this information while the class is instantianted)
    private readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Copyright_LorriVik_g701>> membersByScope = [];
    /// <summary>
    /// Keyed by the current file reported through _g4255._g3910._g2400.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> importsByFile = [];

    protected void ResetScopeData() {
        membersByScope.Clear();
        importsByFile.Clear();

        _g2447();
    }

    public bool IsStructType(string typeName) {
        // Names that _g2112._g2117 rejects skip the lookup and yield whether Module1.jf is
        // nonzero.
        if (!_g2112._g2117(typeName)) {
            return Module1.jf is not 0;
        }

        _g4337 typeInfo;
        if (_g2452(typeName, out typeInfo)) {
            return typeInfo.Copyright_LorriVik_g276 is _g367.DotNetStructType;
        }

        return false;
    }

    public void AddImport(string importName) {
        string fileKey = _g4255._g3910!._g2400!;

        if (!importsByFile.ContainsKey(fileKey)) {
            importsByFile.Add(fileKey, new System.Collections.Generic.List<string>());
        }

        // Imports are appended without a duplicate check, so adding one twice stores it twice.
        importsByFile[fileKey].Add(importName);
    }

    public bool TryGetImports(string name, out System.Collections.Generic.List<string>? imports) {
        imports = _g2794._g2908<System.Collections.Generic.List<string>>(name, importsByFile);
        return imports is not null;
    }

    public bool HasTypeAttribute(string typeName) {
        var typeInfo = _g2515(typeName, out var isAmbiguous, out var isIncomplete);
        // An ambiguous or incomplete match answers with the Module1.jg flag rather than the type's
        // _g850 value.
        if (isAmbiguous || isIncomplete) {
            return Module1.jg is not 0;
        }

        return typeInfo is not null && typeInfo._g850;
    }

    public bool IsKnownType(string typeName) {
        var typeInfo = Copyright_LorriVik_g2486(typeName);
        // An unknown name answers with the Module1.jh flag; a known one answers with its _g382
        // value.
        return typeInfo is not null ? typeInfo._g382 : Module1.jh is not 0;
    }

    public bool IsKnownType(string typeName, out _g4315? foundType) {
        var typeInfo = Copyright_LorriVik_g2486(typeName);
        // Succeeds only when the type exists and _g382 is set; foundType is null otherwise.
        if (typeInfo is not null && typeInfo._g382) {
            foundType = typeInfo;
            return Module1.ji is not 0;
        }

        foundType = null;
        return false;
    }

    public bool IsResolvedType(string typeName) {
        var typeInfo = _g2514(typeName, Module1.jj is not 0, out var isAmbiguous, out var isIncomplete);
        if (isAmbiguous || isIncomplete) {
            return false;
        }

        return typeInfo is not null && typeInfo._g382;
    }

    public bool IsResolvedType(string typeName, out bool isValueType) {
        // isValueType keeps this Module1.jk default on every false return and is replaced by
        // _g3848 only on success.
        isValueType = Module1.jk is not 0;

        var typeInfo = _g2514(typeName, true, out var isAmbiguous, out var isIncomplete);
        if (isAmbiguous || isIncomplete) {
            return false;
        }

        if (typeInfo is null || !typeInfo._g382) {
            return false;
        }

        isValueType = typeInfo._g3848;
        return true;

    }

    public bool HasMember(string name, string scope, int argumentCount) {
        System.Collections.Generic.List<Copyright_LorriVik_g701>? members;
        if (membersByScope.TryGetValue(scope, out members)) {
            return _g2794._g2908<Copyright_LorriVik_g701>(name, argumentCount, members) is not null;
        }

        // A scope with no recorded members answers with the Module1.jn flag.
        return Module1.jn is not 0;
    }

    public System.Collections.Generic.List<Copyright_LorriVik_g686> GetMemberParameters(string name, string scope, int argumentCount) {
        if (membersByScope.TryGetValue(scope, out var members)) {
            var member = _g2794._g2908<Copyright_LorriVik_g701>(name, argumentCount, members);

            // Null when _g2908 finds no member matching the name and argument count.
            return member?._g702!;
        }

        return null;
    }

    public System.Collections.Generic.List<Copyright_LorriVik_g686> GetQualifiedMemberParameters(string qualifiedName, int argumentCount) {
        // The scope key is derived from the qualified name by _g2112._g2118, but the member search
        // uses the full qualified name.
        var scope = _g2112._g2118(qualifiedName, Module1.jo);
        if (membersByScope.TryGetValue(scope, out var members)) {
            var member = _g2794._g2908<Copyright_LorriVik_g701>(qualifiedName, argumentCount, members);
            return member is not null ? member._g702! : null;
        }
        return null;
    }
}
