/*
 * Turns parameter lists into ParameterItem lists, each with a count of required parameters and a
 * flag for a param array. The lists come either from declaration text using the Keywords.OPTIONAL,
 * Keywords.PARAM_ARRAY, Keywords.BYREF and Keywords.BYVAL words, or from reflection ParameterInfo
 * arrays. For text, parseParameterList finds the parameter brackets and splits them on commas. The
 * private converter then passes each part to extractAndConvertAttributeValue, which reads its
 * modifier, name and type. attributeMarkupExtensionCheck marks signatures in the current
 * Global.Namespace as conflicting when their parameters differ by position. The small holder
 * classes keep per-attribute data, and DefaultConstructorValue searches the default-constructor
 * list stored for Global.Namespace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

internal static class AttributeConverterHelpers {

    /// <summary>
    /// Converts each comma-separated part in order. requiredCount counts only parts that are
    /// neither optional nor param arrays, and hasParamArray becomes true if any part is a param
    /// array.
    /// </summary>
    private static List<ParameterItem> caseInsensitiveAttributeComparator_ConvertAttributes(string[] attributeArray, out int requiredCount, out bool hasParamArray) {
        requiredCount = 0;
        hasParamArray = false;

        var attributes = new List<ParameterItem>();

        for (int i = 0; i < attributeArray.Length; i++) {
            string extensionString = "";
            // A leading attribute block is cut from the array element in place, because it is
            // passed by ref. Its text is passed on so that an out attribute can set the modifier
            // later.
            if (ConverterHelpers.startsWithChar(attributeArray[i].TrimStart(), '<')) {
                DeclarationHelpers.extractLeadingAttributes(ref attributeArray[i], out extensionString);
            }

            string modifier, name, typeName, typeQualifier, arraySuffix;
            bool isOptional, isParamArray, isTypeFromSuffix;
            string originalTypeName;
            extractAndConvertAttributeValue(attributeArray[i], false, out modifier, out name, out typeName, out arraySuffix, out isOptional, out isParamArray, out typeQualifier, out isTypeFromSuffix, extensionString, out originalTypeName);

            // Built from the converted type name, not the text as written.
            CompilableItem attribValue = new CompilableItem(typeName, typeQualifier);
            if (isParamArray) {
                hasParamArray = true;
            }

            bool isOut = false, isRef = false;
            if (modifier == Keywords.OUT) {
                isOut = true;
            }
            else if (modifier == Keywords.REF) {
                isRef = true;
            }

            // Only the local copy of the text inside extractAndConvertAttributeValue loses its "=
            // value" tail; the array element still holds it. So the default is read here as
            // everything after the first '='. If an Optional part has no '=', IndexOf gives -1 and
            // the whole trimmed part becomes the default.
            string defaultValue = "";
            if (isOptional) {
                int index = attributeArray[i].IndexOf('=');
                defaultValue = attributeArray[i].Substring(index + 1).Trim();
            }

            var attribute = new ParameterItem(name, isOut, isRef, defaultValue, typeName, arraySuffix, typeQualifier, attribValue, isParamArray);

            // Defaults are rewritten only for non-array parameters. The parameter's type info
            // adjusts the text first, then strings and comments are converted, with line endings
            // handled per the current setting.
            if (isOptional) {
                if (arraySuffix.Length == 0) {
                    var parameterType = attribute.getTypeInfo();
                    if (parameterType != null) {
                        parameterType.setInitialValues(ref defaultValue, "", false);
                    }
                    StringConverter.convertStringsAndComments(ref defaultValue, Converter.Settings.LineEndingConversion == LineEndingConversionSetting.CrLfToNewLine);
                    attribute.DefaultValue = defaultValue;
                }
            }
            else if (!isParamArray) {
                requiredCount += 1;
            }
            attributes.Add(attribute);
        }

        return attributes;
    }
    /// <summary>
    /// Compares the signature with every signature stored for Global.Namespace that has the same
    /// name and an overlapping parameter-count range. Both sides get HasOverloadConflict when a
    /// position differs in out, ref or type details. A null type info on either side returns from
    /// the whole method, so later table entries are left unchecked.
    /// </summary>
    public static void attributeMarkupExtensionCheck(MethodSignature element, Dictionary<string, List<MethodSignature>> elementsTable) {
        string curNamespace = Global.Namespace;
        if (element.Parameters != null && element.Parameters.Count > 0) {
            if (elementsTable.ContainsKey(curNamespace)) {
                foreach (MethodSignature table_element in elementsTable[curNamespace]) {
                    if (table_element.Parameters != null && table_element.Parameters.Count > 0) {
                        // The two ranges of RequiredParameterCount to ParameterCount must overlap.
                        // For example, a table signature with 2 to 3 and an element with 1 to 2
                        // pass, since 3 >= 1 and 2 is not greater than 2.
                        bool isWithinRange = table_element.ParameterCount >= element.RequiredParameterCount && !(table_element.RequiredParameterCount > element.ParameterCount);
                        bool areEqualNames = ConverterHelpers.stringEquals(table_element.Name, element.Name);
                        if (isWithinRange && areEqualNames) {
                            // Positions are compared only up to the shorter of the two parameter
                            // lists.
                            for (int i = 0; i < element.Parameters.Count; i++) {
                                if (i == table_element.Parameters.Count)
                                    break;
                                // Out and ref mismatches mark the conflict but do not stop the
                                // loop, so later positions are still checked.
                                if (table_element.Parameters[i].IsOut != element.Parameters[i].IsOut) {
                                    table_element.HasOverloadConflict = true;
                                    element.HasOverloadConflict = true;
                                }
                                if (table_element.Parameters[i].IsRef != element.Parameters[i].IsRef) {
                                    table_element.HasOverloadConflict = true;
                                    element.HasOverloadConflict = true;
                                }
                                var elementParamType = element.Parameters[i].getTypeInfo();
                                if (elementParamType == null) {
                                    return;
                                }
                                var tableParamType = table_element.Parameters[i].getTypeInfo();
                                if (tableParamType == null) {
                                    return;
                                }
                                // A different type name is recorded on each side as the other's
                                // type, and the loop stops at this position.
                                if (elementParamType.TypeName != tableParamType.TypeName) {
                                    table_element.HasOverloadConflict = true;
                                    element.HasOverloadConflict = true;
                                    table_element.Parameters[i].ConflictingTypeNames.Add(elementParamType.TypeName);
                                    element.Parameters[i].ConflictingTypeNames.Add(tableParamType.TypeName);
                                    break;
                                }
                                // The checks below run in a fixed order, and the first property
                                // that differs marks the conflict and ends the comparison of this
                                // pair.
                                if (tableParamType.IsArray != elementParamType.IsArray) {
                                    table_element.HasOverloadConflict = true;
                                    element.HasOverloadConflict = true;
                                    break;
                                }
                                if (tableParamType.IsGeneric != elementParamType.IsGeneric) {
                                    table_element.HasOverloadConflict = true;
                                    element.HasOverloadConflict = true;
                                    break;
                                }
                                if (tableParamType.IsNullable != elementParamType.IsNullable) {
                                    table_element.HasOverloadConflict = true;
                                    element.HasOverloadConflict = true;
                                    break;
                                }
                                if (tableParamType.IsValueType != elementParamType.IsValueType) {
                                    table_element.HasOverloadConflict = true;
                                    element.HasOverloadConflict = true;
                                    break;
                                }
                                if (tableParamType.IsEnum != elementParamType.IsEnum) {
                                    table_element.HasOverloadConflict = true;
                                    element.HasOverloadConflict = true;
                                    break;
                                }
                                if (tableParamType.IsDelegate != elementParamType.IsDelegate) {
                                    table_element.HasOverloadConflict = true;
                                    element.HasOverloadConflict = true;
                                    break;
                                }
                                if (tableParamType.NamespaceName != elementParamType.NamespaceName) {
                                    table_element.HasOverloadConflict = true;
                                    element.HasOverloadConflict = true;
                                    break;
                                }
                                if (tableParamType.IsInterface != elementParamType.IsInterface) {
                                    table_element.HasOverloadConflict = true;
                                    element.HasOverloadConflict = true;
                                    break;
                                }
                                if (tableParamType.IsClass != elementParamType.IsClass) {
                                    table_element.HasOverloadConflict = true;
                                    element.HasOverloadConflict = true;
                                    break;
                                }
                                if (tableParamType.IsStructure != elementParamType.IsStructure) {
                                    table_element.HasOverloadConflict = true;
                                    element.HasOverloadConflict = true;
                                    break;
                                }
                                if (tableParamType.ArrayRank != elementParamType.ArrayRank) {
                                    table_element.HasOverloadConflict = true;
                                    element.HasOverloadConflict = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds ParameterItems from reflection data. Null or empty input returns null and sets both
    /// lists to null. Otherwise explicitTypeFlags and explicitTypeNames get one entry per
    /// parameter, at the same index as the returned item.
    /// </summary>
    public static List<ParameterItem> convertParameterInfos(ParameterInfo[] parameterInfos, Type[] classTypeArguments, Type[] methodTypeArguments, out int requiredCount, out List<bool> explicitTypeFlags, out List<string> explicitTypeNames, out bool hasExplicitTypes, out bool hasParamArray) {
        requiredCount = 0;
        if (parameterInfos == null || parameterInfos.Length == 0) {
            explicitTypeFlags = null;
            explicitTypeNames = null;
            hasExplicitTypes = false;
            hasParamArray = false;
            return null;
        }
        explicitTypeFlags = new List<bool>();
        explicitTypeNames = new List<string>();
        hasExplicitTypes = false;
        hasParamArray = false;

        var attributes = new List<ParameterItem>();

        foreach (ParameterInfo parameterInfo in parameterInfos) {
            // A param array is not optional, so it is counted here first and then subtracted again
            // below.
            if (!parameterInfo.IsOptional) {
                requiredCount += 1;
            }

            string typeName, typeQualifier, arraySuffix;
            ReflectionHelpers.getTypeNameParts(parameterInfo.ParameterType, out typeName, out typeQualifier, out arraySuffix);

            int first, second, third, fourth;
            // The parameter type is resolved against the method's and the class's generic
            // arguments into the four indexes that the CompilableItem stores.
            TypeResolver.resolveTypeIndexes(parameterInfo, typeName, typeQualifier, arraySuffix, methodTypeArguments, classTypeArguments, out first, out second, out third, out fourth);
            CompilableItem typeItem = new CompilableItem(first, second, third, fourth);

            bool isOut, isRef;
            ReflectionHelpers.getOutAndRef(parameterInfo, out isOut, out isRef);

            string defaultValue;
            if (parameterInfo.IsOptional) {
                defaultValue = ReflectionHelpers.getDefaultValueText(parameterInfo);
            }
            else {
                defaultValue = "";
            }

            bool isParamArray;
            if (ReflectionHelpers.isParamArray(parameterInfo)) {
                isParamArray = true;
                hasParamArray = true;
                requiredCount -= 1;
            }
            else {
                isParamArray = false;
            }

            // The item gets the converted type name, while the explicit type name below keeps the
            // unconverted typeName plus arraySuffix.
            var attribute = new ParameterItem(parameterInfo.Name, isOut, isRef, defaultValue, TypeNameConverter.convertTypeName(typeName), arraySuffix, typeQualifier, typeItem, isParamArray);

            bool requiresExplicitType = attribute.RequiresExplicitType;
            string explicitTypeName;
            if (requiresExplicitType) {
                explicitTypeName = typeName + arraySuffix;
                hasExplicitTypes = true;
            }
            else {
                explicitTypeName = "";
            }
            explicitTypeFlags.Add(requiresExplicitType);
            explicitTypeNames.Add(explicitTypeName);
            attributes.Add(attribute);
        }

        return attributes;
    }

    /// <summary>
    /// Outputs keep their reset values on early return: when there is no '(' at all, or when a
    /// generic "(Of ...)" list has no following parameter brackets.
    /// </summary>
    public static void parseParameterList(string declaration, bool flagMismatch, out bool isFlagged, out string parameterText, out int parameterCount, out int requiredCount, out List<ParameterItem> parameters, out bool hasParamArray) {
        isFlagged = false;
        parameterText = "";
        parameterCount = 0;
        requiredCount = 0;
        parameters = null;
        hasParamArray = false;

        int openIndex = declaration.IndexOf('(');
        if (openIndex == -1) {
            return;
        }

        // A "(Of " bracket holds type parameters, so the real list is the next bracket pair after
        // its match. For "Sub F(Of T)(x As T)", openIndex moves to the second '('. Text that ends
        // at the closing bracket, or whose next non-space character is not '(', returns with no
        // parameters.
        if (ConverterHelpers.startsWith(declaration.Substring(openIndex), "(Of ", false, false)) {
            int closeIndex = BracketHelpers.findMatchingBracket(declaration, openIndex, BracketType.Round);
            if (closeIndex == -1 || closeIndex == declaration.Length - 1) {
                return;
            }
            if (ConverterHelpers.getNextNonSpaceChar(declaration, closeIndex + 1) == '(') {
                openIndex = declaration.IndexOf('(', closeIndex + 1);
            }
            else {
                return;
            }
        }

        string contents = BracketHelpers.getBracketContents(declaration, openIndex, BracketType.Round);
        parameterText = contents;
        // The list is split and converted whenever the brackets hold text, so a single parameter
        // such as "(x As Integer)" is read as well; empty brackets leave parameters null and
        // parameterCount at zero.
        if (contents.Trim().Length > 0) {
            // parameterCount is the number of split parts, which includes optional and param-array
            // parts, while requiredCount comes from the converter.
            string[] parts = ConverterHelpers.split(contents, ',', false);
            parameterCount = parts.Length;
            // Flagging happens only when the brackets hold text.
            if (flagMismatch && !VbNameHelpers.isExemptDeclaration(declaration)) {
                isFlagged = true;
            }
            parameters = caseInsensitiveAttributeComparator_ConvertAttributes(parts, out requiredCount, out hasParamArray);
        }
    }

    /// <summary>
    /// Reads one parameter's pieces from its text. The type qualifier, the Keywords.OPTIONAL word
    /// with any "= value" tail, the Keywords.PARAM_ARRAY word and the array suffix are removed in
    /// that order. What is left is split on spaces, and word positions decide the name and type.
    /// </summary>
    public static void extractAndConvertAttributeValue(string parameterText, bool skipPassingMode, out string modifier, out string name, out string typeName, out string arraySuffix, out bool isOptional, out bool isParamArray, out string typeQualifier, out bool isTypeFromSuffix, string attributeText, out string originalTypeName) {
        isTypeFromSuffix = false;
        typeName = "";
        parameterText = parameterText.Trim();
        DeclarationParser.extractTypeQualifier(ref parameterText, out typeQualifier, true, -1, -1);

        string firstWord;
        int index;
        if (ConverterHelpers.indexOf(parameterText, Keywords.OPTIONAL + " ", 0, false, false) > -1) {
            isOptional = true;
            ConverterHelpers.replace(ref parameterText, Keywords.OPTIONAL + " ", "", false, false, false);
            // The default value is cut off here so that it is not split into words. An '=' at
            // index 0 is left in place.
            index = parameterText.IndexOf('=');
            if (index > 0) {
                parameterText = parameterText.Substring(0, index).Trim();
            }
        }
        else {
            isOptional = false;
        }

        if (ConverterHelpers.indexOf(parameterText, Keywords.PARAM_ARRAY, 0, false, false) > -1) {
            isParamArray = true;
            ConverterHelpers.replace(ref parameterText, Keywords.PARAM_ARRAY + " ", "", false, false, false);
        }
        else {
            isParamArray = false;
        }

        // When passing modes are read, a missing mode is filled in with Keywords.BYVAL, so the
        // name is always words[1]. For example, "x As Integer" becomes four words, giving name x
        // and type Integer.
        if (!skipPassingMode && !ConverterHelpers.startsWith(parameterText, Keywords.BYREF, false, false) && !ConverterHelpers.startsWith(parameterText, Keywords.BYVAL, false, false)) {
            parameterText = Keywords.BYVAL + " " + parameterText;
        }

        DeclarationHelpers.extractArraySuffix(ref parameterText, out arraySuffix, "");
        string[] words = ConverterHelpers.split(parameterText, ' ', false);
        firstWord = words[0];

        // An out attribute takes precedence over a by-ref first word.
        if (AttributeHelpers.hasOutAttribute(attributeText)) {
            modifier = "out";
        }
        else if (ConverterHelpers.stringEquals(firstWord, Keywords.BYREF)) {
            modifier = "ref";
        }
        else {
            modifier = "";
        }

        if (words.Length == 4) {
            name = words[1].Trim();
            originalTypeName = words[3].Trim();
            typeName = TypeNameConverter.convertTypeName(originalTypeName);
            return;
        }
        // With skipPassingMode no mode is prefixed, so a three-word part has the name at words[0]
        // and the type at words[2].
        if (words.Length == 3) {
            if (skipPassingMode) {
                name = words[0].Trim();
                originalTypeName = words[2].Trim();
                typeName = TypeNameConverter.convertTypeName(originalTypeName);
                return;
            }
        }
        // With skipPassingMode, a single word is read as a type alone, and the name is left empty.
        if (words.Length == 1) {
            if (skipPassingMode) {
                name = "";
                originalTypeName = words[0].Trim();
                typeName = TypeNameConverter.convertTypeName(originalTypeName);
                return;
            }
        }

        // This is the fallback for every other word count, including three words when modes are
        // read. The name is words[1], and it keeps any type character. The type comes from that
        // character when there is one, otherwise it is Keywords.OBJECT.
        name = words[1].Trim();
        string suffixTypeName;
        if (VbNameHelpers.tryGetTypeFromTypeCharacter(name, out suffixTypeName)) {
            typeName = TypeNameConverter.convertTypeName(suffixTypeName);
            originalTypeName = suffixTypeName;
            isTypeFromSuffix = true;
            return;
        }
        typeName = Keywords.OBJECT;
        // originalTypeName is case-converted, while typeName stays as the keyword itself.
        originalTypeName = ConverterHelpers.convertCase(Keywords.OBJECT);
    }
}

/// <summary>
/// Holds per-attribute flags and names. Only contentPropertyName is changed on the way in: it is
/// normalized by TypeResolver.normalizeName.
/// </summary>
internal class HelperListObject {
    public bool canBeMarkupExt;
    public bool hasXmlDotSpace;
    public bool hasMarkupExtension_bool;
    public bool hasDefaultValue;
    public string key = "";
    public string contentPropertyName = "";
    public string attribDefaultName = "";
    public string tableKeyName = "";
    public string attribXmlDotNS = "";
    public HelperListObject(string key, string attribDefaultName, string tableKeyName, string attribXmlDotNS, string _contentPropertyName, bool _canBeMarkupExt, bool _hasXmlDotSpace, bool _hasMarkupExtension, bool _hasDefaultValue) {
        this.key = key;
        this.attribDefaultName = attribDefaultName;
        this.tableKeyName = tableKeyName;
        this.attribXmlDotNS = attribXmlDotNS;
        canBeMarkupExt = _canBeMarkupExt;
        contentPropertyName = TypeResolver.normalizeName(_contentPropertyName);
        hasXmlDotSpace = _hasXmlDotSpace;
        hasMarkupExtension_bool = _hasMarkupExtension;
        hasDefaultValue = _hasDefaultValue;
    }

    /// <summary>
    /// Returns a shallow MemberwiseClone on each read. All fields are bools and immutable strings,
    /// so changing the copy's fields leaves the source unchanged.
    /// </summary>
    public HelperListObject Copy {
        get {
            HelperListObject copy = (HelperListObject)MemberwiseClone();
            return copy;
        }
    }
}

/// <summary>
/// Stores an attribute type with the namespace string read from the context at construction, so
/// later changes to that context do not reach it.
/// </summary>
internal class AttributeNamespacesDictionaryValue {
    public string attribType;
    public string curNamespace;

    public AttributeNamespacesDictionaryValue(string _attribType, NamespaceContext _curNS) {
        attribType = _attribType;
        curNamespace = _curNS.curNamespace;
    }
}

/// <summary>
/// One entry of the per-namespace default-constructor list. The static methods below read the list
/// stored for Global.Namespace.
/// </summary>
internal class DefaultConstructorValue {
    private string _extensionName;
    private string _fullExtensionName;
    private string _attribName;
    private string _attribValue;
    private string _csharpClassName;
    private bool _isOutput; // so we don't output it more than once
    public DefaultConstructorValue(string extensionName, string fullExtensionName, string attribName, string attribValue, string csharpClassName) {
        _extensionName = extensionName;
        _fullExtensionName = fullExtensionName;
        _attribName = attribName;
        _attribValue = attribValue;
        _csharpClassName = csharpClassName;
        _isOutput = false;
    }

    /// <summary>
    /// allTriads stays null when Global.Namespace has no list. Otherwise it holds one pair for each
    /// not-yet-output entry whose attribute value matches. Each matched entry is then marked as
    /// output, so a second call with the same value returns an empty list.
    /// </summary>
    public static void convertListToOutputString(string attribValue, out List<ConstructorPair> allTriads) {
        allTriads = null;
        string key = Global.Namespace;
        if (DefaultConstructorLists.markupExtensionDefaultConstructorListByNamespace.ContainsKey(key)) {
            List<DefaultConstructorValue> triads = DefaultConstructorLists.markupExtensionDefaultConstructorListByNamespace[key];
            allTriads = new List<ConstructorPair>();
            for (int i = 0; i < triads.Count; i++) {
                if (!triads[i]._isOutput && ConverterHelpers.stringEquals(triads[i]._attribValue, attribValue)) {
                    string trimmedFullExtensionName;
                    // Only the part after the last '.' of the class name is kept. For example,
                    // "A.B.MyExt" becomes "MyExt", and a name without a dot is kept whole.
                    int index = triads[i]._csharpClassName.LastIndexOf('.');
                    if (index > -1) {
                        trimmedFullExtensionName = triads[i]._csharpClassName.Substring(index + 1);
                    }
                    else {
                        trimmedFullExtensionName = triads[i]._csharpClassName;
                    }
                    allTriads.Add(new ConstructorPair(trimmedFullExtensionName, triads[i]._extensionName));
                    triads[i]._isOutput = true;
                }
            }
        }
    }

    /// <summary>
    /// Returns the attribute name of the first entry whose extension name matches, after
    /// removeFirstCharIfHasThat. It returns "" when the name is empty, the table is empty, the
    /// namespace has no list, or nothing matches. Entries already output are still searched.
    /// </summary>
    public static string findMatchingConstructorInTable(string _extensionName) {
        if (_extensionName.Length > 0 && DefaultConstructorLists.markupExtensionDefaultConstructorListByNamespace.Count > 0) {
            string key = Global.Namespace;
            if (DefaultConstructorLists.markupExtensionDefaultConstructorListByNamespace.ContainsKey(key)) {
                _extensionName = NameHelpers.removeFirstCharIfHasThat(_extensionName);
                List<DefaultConstructorValue> triads = DefaultConstructorLists.markupExtensionDefaultConstructorListByNamespace[key];
                for (int i = 0; i < triads.Count; i++) {
                    if (ConverterHelpers.stringEquals(triads[i]._extensionName, _extensionName)) {
                        return triads[i]._attribName;
                    }
                }
            }
        }
        return "";
    }
}
