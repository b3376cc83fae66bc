/*
 * Records where proxy classes, function programs and screens appear in the COBOL source, and
 * queues enums, constants, fields, delegates, methods and properties so they can be written out
 * later. Each registration fills two maps: one keyed by data item or variable that holds every
 * entry with its position, and one keyed by name that keeps only the first entry seen. The Is...
 * queries read those maps. The Write... methods look up candidate implementations by key and stop
 * at the first one that reports it wrote output. RemoveDiscardedMethods drops implementations
 * flagged as removed and then replays the methods left for each affected type, in order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Mono.Cecil;

internal sealed partial class ProjectTranslator : TranslatorBase {
    /// <summary>
    /// Pairs a proxy class name with the position it was registered at. Both properties are set
    /// only by the constructor, so an entry never changes once it sits in the lookup lists.
    /// </summary>
    private sealed class ProxyClassEntry : CBLContextInfo {
        public int PositionInLine {
            get;
            private set;
        }

        public string Name {
            get;
            private set;
        }

        /// <summary>
        /// The position comes from the lineNumberDiff argument of AddProxyClass, so it is whatever
        /// offset the caller passes, not necessarily a column.
        /// </summary>
        public ProxyClassEntry(string proxyClassName, int positionInLine) {
            Name = proxyClassName;
            PositionInLine = positionInLine;
        }
    }

    /// <summary>
    /// Same shape as ProxyClassEntry, but for function program IDs. It is kept as a separate type
    /// so the two registries cannot be mixed up in the generic BinarySearch calls.
    /// </summary>
    private sealed class FunctionProgramEntry : CBLContextInfo {
        public int PositionInLine {
            get;
            private set;
        }

        public string Name {
            get;
            private set;
        }

        public FunctionProgramEntry(string functionProgramID, int positionInLine) {
            Name = functionProgramID;
            PositionInLine = positionInLine;
        }
    }

    /// <summary>
    /// Every proxy class registered for a data item, in the order AddProxyClass was called; the
    /// same name may appear several times at different positions.
    /// </summary>
    private readonly Dictionary<string, List<ProjectTranslator.ProxyClassEntry>> proxyClassesByDataItem = new Dictionary<string, List<ProjectTranslator.ProxyClassEntry>>();
    /// <summary>
    /// Holds only the first entry registered under each proxy class name; later duplicates go into
    /// the per-data-item list but never reach this map.
    /// </summary>
    private readonly Dictionary<string, ProjectTranslator.ProxyClassEntry> proxyClassesByName = new Dictionary<string, ProjectTranslator.ProxyClassEntry>();
    /// <summary>
    /// Function program counterpart of proxyClassesByDataItem, filled by AddFunctionProgram.
    /// </summary>
    private readonly Dictionary<string, List<ProjectTranslator.FunctionProgramEntry>> functionProgramsByDataItem = new Dictionary<string, List<ProjectTranslator.FunctionProgramEntry>>();
    private readonly Dictionary<string, ProjectTranslator.FunctionProgramEntry> functionProgramsByName = new Dictionary<string, ProjectTranslator.FunctionProgramEntry>();
    /// <summary>
    /// The four pending lists are passed together to TranslationWriter.WriteMembers and are only
    /// read when at least one of them is non-empty.
    /// </summary>
    private readonly List<TranslationItem> pendingEnums = new List<TranslationItem>();
    private readonly List<TranslationItem> pendingConstants = new List<TranslationItem>();
    private readonly List<TranslationItem> pendingFields = new List<TranslationItem>();
    private readonly List<TranslationItem> pendingDelegates = new List<TranslationItem>();
    /// <summary>
    /// Methods and properties queued by AddMethodToTranslate and AddPropertyToTranslate and
    /// consumed by WriteMethodsAndProperties.
    /// </summary>
    private readonly List<TranslationItem> methodsToTranslate = new List<TranslationItem>();
    private readonly List<TranslationItem> propertiesToTranslate = new List<TranslationItem>();
    /// <summary>
    /// Keyed by file path with a case-insensitive comparer, so paths that differ only in letter
    /// case share one list of classes.
    /// </summary>
    private readonly Dictionary<string, List<FileClass>> classesByFile = new Dictionary<string, List<FileClass>>(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// These three implementation maps also ignore case in their keys, unlike the screen, proxy and
    /// function program maps, which use the default case-sensitive comparison.
    /// </summary>
    private readonly Dictionary<string, List<MethodImplementation>> interfaceImplementations = new Dictionary<string, List<MethodImplementation>>(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, List<MethodImplementation>> propertyImplementations = new Dictionary<string, List<MethodImplementation>>(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Proxy property constructors are also scanned by RemoveDiscardedMethods, so removed entries
    /// disappear from here as well as from methodsByType.
    /// </summary>
    private readonly Dictionary<string, List<MethodImplementation>> proxyPropertyConstructors = new Dictionary<string, List<MethodImplementation>>(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, List<CBScreenDeclaration>> declaredScreensByVariable = new Dictionary<string, List<CBScreenDeclaration>>();
    private readonly Dictionary<string, List<CBScreenDeclaration>> referencedScreensByVariable = new Dictionary<string, List<CBScreenDeclaration>>();
    /// <summary>
    /// First declaration seen for each screen name; IsDeclaredScreenAt compares positions against
    /// this entry only.
    /// </summary>
    private readonly Dictionary<string, CBScreenDeclaration> declaredScreens = new Dictionary<string, CBScreenDeclaration>();
    private readonly Dictionary<string, CBScreenDeclaration> referencedScreens = new Dictionary<string, CBScreenDeclaration>();
    /// <summary>
    /// Static, so the reserved name sets are shared by every ProjectTranslator instance.
    /// </summary>
    private static readonly HashSet<string> reservedTypeNames = new HashSet<string>();
    private static readonly HashSet<string> reservedMemberNames = new HashSet<string>();
    private readonly HashSet<string> processedFiles = new HashSet<string>();
    /// <summary>
    /// Applied in list order by ApplyOutputFixups.
    /// </summary>
    private readonly List<OutputFixup> outputFixups = new List<OutputFixup>();
    /// <summary>
    /// Each type's methods in the order they were added. RemoveDiscardedMethods relies on this
    /// order when it replays earlier methods into later ones.
    /// </summary>
    private readonly Dictionary<TypeDefinition, List<MethodImplementation>> methodsByType = new Dictionary<TypeDefinition, List<MethodImplementation>>();

    /// <summary>
    /// Passes every argument straight to the base constructor; parserIsWarning and parserOutput
    /// receive whatever the base sets.
    /// </summary>
    public ProjectTranslator(string csSourceCodePath, bool displayParsingWarnings, out bool parserIsWarning, ref string parserOutput) : base(csSourceCodePath, displayParsingWarnings, out parserIsWarning, ref parserOutput){}

    /// <summary>
    /// Tries the classes registered for the file one by one and stops at the first that succeeds.
    /// sourceCode may therefore have been changed by that class alone. The parsing mode is
    /// MethodBody when IsMethod is set; otherwise it is a value taken from Module1. An unknown path
    /// returns false without trying anything.
    /// </summary>
    public bool TryTranslateInFileClasses(ref string sourceCode, bool lookForExactSource, string cobolSource, string fullyQualifiedFilePath, int startPosition) {
        if (classesByFile.TryGetValue(fullyQualifiedFilePath, out var classesInFile))
            foreach (var cobolClass in classesInFile)
                if (cobolClass.TryTranslate(ref sourceCode, lookForExactSource, cobolSource, fullyQualifiedFilePath, startPosition, IsMethod ? ParsingMode.MethodBody : (ParsingMode)Module1.bog))
                    return true;

        return false;
    }

    /// <summary>
    /// Only queues the method; no translation happens until WriteMethodsAndProperties runs.
    /// </summary>
    public void AddMethodToTranslate(string proxyClassName, string methodName, int parameterCount, int endOfParameterList, string cobolMethodSource, bool isPublic, bool isStatic, bool isVoid, bool isInterfaceMethod) {
        methodsToTranslate.Add(new TranslationItem(proxyClassName, methodName, cobolMethodSource, parameterCount, endOfParameterList, isPublic, isStatic, isVoid, isInterfaceMethod));
    }

    /// <summary>
    /// Uses the shorter TranslationItem constructor, so a property item carries its name, type and
    /// accessor flag but no source or parameter data.
    /// </summary>
    public void AddPropertyToTranslate(string cobolClassName, string propertyName, string propertyType, bool hasGetOrSet) => propertiesToTranslate.Add(new TranslationItem(cobolClassName, propertyName, propertyType, hasGetOrSet));

    /// <summary>
    /// Skips the writer entirely when both queues are empty, leaving csOutput untouched.
    /// </summary>
    public void WriteMethodsAndProperties(ref string csOutput, bool displayParsingWarnings) {
        if (methodsToTranslate.Count > 0 || propertiesToTranslate.Count > 0)
            TranslationWriter.WriteMethodsAndProperties(methodsToTranslate, propertiesToTranslate, ref csOutput, displayParsingWarnings);
    }

    /// <summary>
    /// csOutput is changed only when at least one of fields, constants, enums or delegates is
    /// pending.
    /// </summary>
    public void WriteMembers(ref string csOutput, bool displayParsingWarnings) {
        if (pendingFields.Count > 0 || pendingConstants.Count > 0 || pendingEnums.Count > 0 || pendingDelegates.Count > 0)
            TranslationWriter.WriteMembers(pendingFields, pendingConstants, pendingEnums, pendingDelegates, ref csOutput, displayParsingWarnings);
    }

    /// <summary>
    /// All five out flags are cleared first, so a false return leaves them all false. When the
    /// conversion succeeds, the member's scope sets at most one of isInMethod, isInProperty and
    /// isProgramConstructor. Any other scope, such as None, leaves all three false.
    /// </summary>
    public bool TryConvertProxyClassPropertyConstructor(string cobolClassName, string cobolPropertyName, ref string propertyRepresentation, ref string propertyType, ref string _p4, string cobolCodeWithParens, bool isInBraces, out bool isInMethod, out bool isInProperty, out bool isProgramConstructor, out bool isClassOrProtoConstructor, out bool objectPropertyCanUseEquals) {
        isInMethod = false;
        isInProperty = false;
        isProgramConstructor = false;
        isClassOrProtoConstructor = false;
        objectPropertyCanUseEquals = false;

        // The conversion runs with MemberScope.None as the requested scope. The scope that drives
        // the switch below comes from the returned object, not from this argument.
        var proxyPropertyForConstructor = ConvertSourceForProxyClassPropertyConstructor(cobolClassName, MemberScope.None, cobolPropertyName, ref propertyRepresentation, ref propertyType, ref _p4, cobolCodeWithParens, isInBraces, out bool canUseEquals);

        if (proxyPropertyForConstructor == null)
            return false;

        isClassOrProtoConstructor = proxyPropertyForConstructor.IsConstructor;

        switch (proxyPropertyForConstructor.Scope) {
            case MemberScope.Methods:
                isInMethod = true;
                break;
            case MemberScope.Properties:
                isInProperty = true;
                break;
            case MemberScope.Fields:
                isProgramConstructor = true;
                break;
        }

        // Equality is allowed only when the conversion permits it and the member either has no
        // storage or its storage is not shared. Example: canUseEquals true, HasStorage true and
        // Storage.IsShared true gives false; the same with HasStorage false gives true.
        objectPropertyCanUseEquals = (canUseEquals && (!proxyPropertyForConstructor.HasStorage || !proxyPropertyForConstructor.Storage.IsShared));

        return true;
    }

    /// <summary>
    /// Looks up constructors by classTempVariableDotValue, not by cobolClassName, and stops after
    /// the first constructor that reports it wrote output. A missing key returns false.
    /// </summary>
    public bool WriteProxyPropertyConstructors(ref string csOutput, bool displayParsingWarnings, string cobolClassName, string classTempVariableDotValue, ref int extraBufferSpace) {
        if (proxyPropertyConstructors.TryGetValue(classTempVariableDotValue, out var classesForProxyClassPropertyConstructors))
            foreach (var currentProxyPropertyForConstructor in classesForProxyClassPropertyConstructors)
                if (currentProxyPropertyForConstructor.WriteProxyPropertyConstructor(ref csOutput, displayParsingWarnings, IsMethod, cobolClassName, classTempVariableDotValue, ref extraBufferSpace))
                    return Module1.bol != 0;

        return false;
    }

    /// <summary>
    /// Same lookup-and-stop pattern as WriteProxyPropertyConstructors, over
    /// propertyImplementations.
    /// </summary>
    public bool WritePropertyImplementations(ref string csOutput, bool displayParsingWarnings, string cobolClassName, string classTempVariableDotValue, ref int extraBufferSpace) {
        if (propertyImplementations.TryGetValue(classTempVariableDotValue, out var classesWithPropertyImplementations))
            foreach (var currentPropertyImplementation in classesWithPropertyImplementations)
                if (currentPropertyImplementation.WritePropertyImplementation(ref csOutput, displayParsingWarnings, IsMethod, cobolClassName, classTempVariableDotValue, ref extraBufferSpace))
                    return Module1.bom != 0;

        return false;
    }

    /// <summary>
    /// Same pattern again over interfaceImplementations; only the first implementation that writes
    /// output is used.
    /// </summary>
    public bool WriteInterfaceImplementations(ref string csOutput, bool displayParsingWarnings, string cobolClassName, string classTempVariableDotValue, ref int extraBufferSpace) {
        if (interfaceImplementations.TryGetValue(classTempVariableDotValue, out var classesForIntefaceImplementations))
            foreach (var currentInterfaceImplementation in classesForIntefaceImplementations)
                if (currentInterfaceImplementation.WriteInterfaceImplementation(ref csOutput, displayParsingWarnings, IsMethod, cobolClassName, classTempVariableDotValue, ref extraBufferSpace))
                    return Module1.bon != 0;

        return false;
    }

    /// <summary>
    /// Phase one walks four registries and removes every entry whose IsRemoved is set, both from
    /// that registry and from its type's list in methodsByType. Each affected type is remembered.
    /// Phase two revisits only those types.
    /// </summary>
    public void RemoveDiscardedMethods() {
        var classesWithRemovedMethods = new HashSet<TypeDefinition>();

        // The dictionaries themselves are not modified while their keys are enumerated, only the
        // lists they hold, so enumerating Keys stays valid.
        foreach (var cobolClassName in _classMethodImplementations.Keys)
            for (int i = 0; i < _classMethodImplementations[cobolClassName].Count; i++)
                if (_classMethodImplementations[cobolClassName][i].IsRemoved) {
                    var typeOfClassWithRemovedMethod = _classMethodImplementations[cobolClassName][i].DeclaringType;

                    classesWithRemovedMethods.Add(typeOfClassWithRemovedMethod);

                    if (methodsByType.TryGetValue(typeOfClassWithRemovedMethod, out var methodList))
                        methodList.Remove(_classMethodImplementations[cobolClassName][i]);

                    _classMethodImplementations[cobolClassName].RemoveAt(i);
                    // Stepping the index back keeps the element that slid into slot i from being
                    // skipped. Example: for [A(removed), B], i=0 removes A, i becomes -1, the loop
                    // increments it to 0, and B is checked.
                    i--;
                }

        foreach (var cobolClassName in _sharedMethodImplementations.Keys)
            for (int i = 0; i < _sharedMethodImplementations[cobolClassName].Count; i++)
                if (_sharedMethodImplementations[cobolClassName][i].IsRemoved) {
                    var typeOfClassWithRemovedMethod = _sharedMethodImplementations[cobolClassName][i].DeclaringType;

                    classesWithRemovedMethods.Add(typeOfClassWithRemovedMethod);

                    if (methodsByType.TryGetValue(typeOfClassWithRemovedMethod, out var methodList))
                        methodList.Remove(_sharedMethodImplementations[cobolClassName][i]);

                    _sharedMethodImplementations[cobolClassName].RemoveAt(i);
                    i--;
                }

        foreach (var cobolClassName in proxyPropertyConstructors.Keys)
            for (int i = 0; i < proxyPropertyConstructors[cobolClassName].Count; i++)
                if (proxyPropertyConstructors[cobolClassName][i].IsRemoved) {
                    var typeOfClassWithRemovedMethod = proxyPropertyConstructors[cobolClassName][i].DeclaringType;

                    classesWithRemovedMethods.Add(typeOfClassWithRemovedMethod);

                    if (methodsByType.TryGetValue(typeOfClassWithRemovedMethod, out var methodList))
                        methodList.Remove(proxyPropertyConstructors[cobolClassName][i]);

                    proxyPropertyConstructors[cobolClassName].RemoveAt(i);
                    i--;
                }

        foreach (var cobolClassName in _methodImplementations.Keys)
            for (int i = 0; i < _methodImplementations[cobolClassName].Count; i++)
                if (_methodImplementations[cobolClassName][i].IsRemoved) {
                    var typeOfClassWithRemovedMethod = _methodImplementations[cobolClassName][i].DeclaringType;

                    classesWithRemovedMethods.Add(typeOfClassWithRemovedMethod);

                    if (methodsByType.TryGetValue(typeOfClassWithRemovedMethod, out var methodList))
                        methodList.Remove(_methodImplementations[cobolClassName][i]);

                    _methodImplementations[cobolClassName].RemoveAt(i);
                    i--;
                }

        // For each affected type, methods are replayed in stored order. Each method is reset if
        // needed and then given every method before it. Example: for [M1, M2, M3], M1 gets
        // nothing, M2 gets [M1] and M3 gets [M1, M2].
        foreach (var typeOfClass in classesWithRemovedMethods)
            if (methodsByType.TryGetValue(typeOfClass, out var methodList)) {
                var methodsBeforeCurrentMethod = new List<MethodImplementation>();

                foreach (var method in methodList) {
                    if (method.NeedsReset)
                        method.Reset();

                    if (methodsBeforeCurrentMethod.Count > 0)
                        method.ApplyPreviousMethods(methodsBeforeCurrentMethod);

                    methodsBeforeCurrentMethod.Add(method);
                }
            }
    }

    /// <summary>
    /// Works only in method mode and only when a reflection definition exists. Cancellation is
    /// checked before each type, so a cancel that arrives while one type is being processed still
    /// lets that type's methods be added.
    /// </summary>
    public void AddDeclaredMethods() {
        if (_methodReflectionDefinition == null || App.IsCancelled || !IsMethod)
            return;

        foreach (var type in _constructorManager.GetTypes(_methodReflectionDefinition)) {
            if (App.IsCancelled)
                return;

            // Declared methods only. AddAllMethods uses GetAllMethods instead and does not require
            // IsMethod.
            var methods = _classManager.GetDeclaredMethods(type);
            if (methods != null)
                foreach (var method in methods)
                    AddMethod(type, method);
        }
    }

    /// <summary>
    /// Same type walk as AddDeclaredMethods, without the IsMethod guard. A null method list from
    /// the class manager is skipped rather than treated as an error.
    /// </summary>
    public void AddAllMethods() {
        if (_methodReflectionDefinition == null || App.IsCancelled)
            return;

        foreach (var type in _constructorManager.GetTypes(_methodReflectionDefinition)) {
            if (App.IsCancelled)
                return;

            var methods = _classManager.GetAllMethods(type);
            if (methods != null)
                foreach (var method in methods)
                    AddMethod(type, method);
        }
    }

    /// <summary>
    /// Fixups are applied one after another to the same previousOutput, so each one sees the text
    /// as the previous fixup left it. Count is read again on every iteration.
    /// </summary>
    public void ApplyOutputFixups(ref string previousOutput, bool displayParsingWarnings, string endCode) {
        for (int i = 0; i < outputFixups.Count; i++)
            outputFixups[i].Apply(ref previousOutput, displayParsingWarnings, endCode, IsMethod);
    }

    /// <summary>
    /// Keyed by cobolClassName, unlike the other writers, which use classTempVariableDotValue or
    /// the method ID. The truncated space is computed inside the loop from csOutput as it stands
    /// before each candidate runs.
    /// </summary>
    public bool WriteFunctionPropertyImplementation(ref string csOutput, StringBuilder temporaryOutput, List<string> temporaryRepresentations, int tempVariableCounter, string cobolClassName, string classTempVariableDotValue, int positionInSource, ref bool transitionPointsMarkedNotNecessary, bool addStatic, WorkingStorageData workingStorageData) {
        if (_functionPropertyImplementations.TryGetValue(cobolClassName, out var classesWithFunctionPropertyImplementations))
            foreach (var currentFunctionPropertyImplementation in classesWithFunctionPropertyImplementations) {
                int spaceTruncated = _method.GetTruncatedSpace(csOutput, cobolClassName, positionInSource);

                if (currentFunctionPropertyImplementation.WriteFunctionProperty(ref csOutput, spaceTruncated, classTempVariableDotValue, positionInSource, temporaryOutput, temporaryRepresentations, tempVariableCounter, ref transitionPointsMarkedNotNecessary, addStatic, workingStorageData))
                    return Module1.bou != 0;
            }

        return false;
    }

    /// <summary>
    /// Candidates are found by cobolMethodID; cobolClassName is only passed through to each
    /// implementation. The first implementation that reports success ends the search.
    /// </summary>
    public bool WriteMethodImplementation(ref string csOutput, StringBuilder temporaryOutput, List<string> temporaryRepresentations, int tempVariableCounter, bool varyingClausePresent, string cobolClassName, string cobolMethodID, int positionInSource, ref bool transitionPointsMarkedNotNecessary, bool addStatic, WorkingStorageData workingStorageData) {
        if (_methodImplementations.TryGetValue(cobolMethodID, out var classesWithMethodImplementations))
            foreach (var currentMethodImplementation in classesWithMethodImplementations)
                if (currentMethodImplementation.WriteMethodImplementation(ref csOutput, positionInSource, cobolClassName, varyingClausePresent, temporaryOutput, temporaryRepresentations, tempVariableCounter, IsMethod, ref transitionPointsMarkedNotNecessary, addStatic, workingStorageData))
                    return Module1.bov != 0;

        return false;
    }

    /// <summary>
    /// Always appends the new entry to the data item's list, but records it by name only if the
    /// name is new. Example: registering P for item X at 3 and then P for item Y at 7 gives X →
    /// [P@3], Y → [P@7], and the name map keeps P@3.
    /// </summary>
    private void AddProxyClass(string proxyClassName, string cobolDataItemName, int lineNumberDiff) {
        var proxyClass = new ProxyClassEntry(proxyClassName, lineNumberDiff);

        if (!proxyClassesByDataItem.TryGetValue(cobolDataItemName, out var list))
            proxyClassesByDataItem.Add(cobolDataItemName, list = new List<ProxyClassEntry>());

        if (!proxyClassesByName.ContainsKey(proxyClassName))
            proxyClassesByName.Add(proxyClassName, proxyClass);

        list.Add(proxyClass);
    }

    /// <summary>
    /// Searches only the entries registered for this data item, matching on programId and position
    /// through ContextSearch.BinarySearch.
    /// </summary>
    public bool IsProxyClass(string programId, string cobolDataItemName, int positionInLine) {
        if (proxyClassesByDataItem.TryGetValue(cobolDataItemName, out var list))
            return ContextSearch.BinarySearch<ProxyClassEntry>(programId, positionInLine, list) != null;
        return Module1.bow != 0;
    }

    /// <summary>
    /// Checks the name alone, with no position; any registration of the name makes this true.
    /// </summary>
    public bool IsProxyClassName(string variableName) => proxyClassesByName.ContainsKey(variableName);

    /// <summary>
    /// Same first-wins-by-name and append-every-time rule as AddProxyClass, applied to function
    /// programs.
    /// </summary>
    private void AddFunctionProgram(string functionProgramIDName, string cobolDataItemName, int lineNumberDiff) {
        var functionProgramIDClass = new FunctionProgramEntry(functionProgramIDName, lineNumberDiff);

        if (!functionProgramsByDataItem.TryGetValue(cobolDataItemName, out var list))
            functionProgramsByDataItem.Add(cobolDataItemName, list = new List<FunctionProgramEntry>());

        if (!functionProgramsByName.ContainsKey(functionProgramIDName))
            functionProgramsByName.Add(functionProgramIDName, functionProgramIDClass);

        list.Add(functionProgramIDClass);
    }

    /// <summary>
    /// Position-aware check that mirrors IsProxyClass over the function program lists.
    /// </summary>
    public bool IsFunctionProgram(string programId, string cobolDataItemName, int positionInLine) {
        if (functionProgramsByDataItem.TryGetValue(cobolDataItemName, out var list))
            return ContextSearch.BinarySearch<FunctionProgramEntry>(programId, positionInLine, list) != null;
        return Module1.box != 0;
    }

    public bool IsFunctionProgramName(string functionProgramID) => functionProgramsByName.ContainsKey(functionProgramID);

    /// <summary>
    /// Referenced screens are kept apart from declared screens, so registering one kind never makes
    /// the other kind's queries true.
    /// </summary>
    private void AddReferencedScreen(string variableName, string screenName, int lineNumberDiff) {
        var screen = new CBScreenDeclaration(screenName, lineNumberDiff);

        if (!referencedScreensByVariable.TryGetValue(variableName, out var list))
            referencedScreensByVariable.Add(variableName, list = new List<CBScreenDeclaration>());

        if (!referencedScreens.ContainsKey(screenName))
            referencedScreens.Add(screenName, screen);

        list.Add(screen);
    }

    /// <summary>
    /// Every declaration goes into the variable's list. Only the first declaration of a screen name
    /// is kept in declaredScreens.
    /// </summary>
    private void AddDeclaredScreen(string variableName, string screenName, int lineNumberDiff) {
        var screen = new CBScreenDeclaration(screenName, lineNumberDiff);

        if (!declaredScreensByVariable.TryGetValue(variableName, out var list))
            declaredScreensByVariable.Add(variableName, list = new List<CBScreenDeclaration>());

        if (!declaredScreens.ContainsKey(screenName))
            declaredScreens.Add(screenName, screen);

        list.Add(screen);
    }

    /// <summary>
    /// Searches the declarations made under variableName, matching on screenName and position.
    /// </summary>
    public bool IsDeclaredScreen(string screenName, string variableName, int lineNumberDiff) {
        if (declaredScreensByVariable.TryGetValue(variableName, out var list))
            return ContextSearch.BinarySearch<CBScreenDeclaration>(screenName, lineNumberDiff, list) != null;
        return Module1.boy != 0;
    }

    /// <summary>
    /// Compares only against the first declaration stored for the name. Example: if S was declared
    /// at 4 and later at 9, a query for S at 9 returns false.
    /// </summary>
    public bool IsDeclaredScreenAt(string screenName, int lineNumberDiff) {
        if (declaredScreens.TryGetValue(screenName, out var screenDeclaration) && screenDeclaration.PositionInLine == lineNumberDiff)
            return Module1.boz != 0;
        return false;
    }

    /// <summary>
    /// Referenced-screen counterpart of IsDeclaredScreen.
    /// </summary>
    public bool IsReferencedScreen(string screenName, string variableName, int lineNumberDiff) {
        if (referencedScreensByVariable.TryGetValue(variableName, out var list))
            return ContextSearch.BinarySearch<CBScreenDeclaration>(screenName, lineNumberDiff, list) != null;
        return Module1.bpa != 0;
    }

    /// <summary>
    /// Like IsDeclaredScreenAt, this matches only the first reference recorded for the screen name.
    /// </summary>
    public bool IsReferencedScreenAt(string screenName, int lineNumberDiff) {
        if (referencedScreens.TryGetValue(screenName, out var screenDeclaration) && screenDeclaration.PositionInLine == lineNumberDiff)
            return Module1.bpb != 0;
        return false;
    }

    /// <summary>
    /// Returns null rather than an empty list when GetProxyClass finds no class for the name and
    /// position.
    /// </summary>
    public List<ProxyClassMember> GetProxyClassMembers(string cobolClassName, int positionInLine) => GetProxyClass(cobolClassName, positionInLine)?.Members;
}
