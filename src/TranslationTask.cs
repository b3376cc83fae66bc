/*
 * Holds the settings for one VB-to-C# conversion job and uses them to rewrite every reference to a
 * single member inside a line of text being converted. The constructor copies the flags, keeping
 * the advanced ones only when advanced options are on, and builds the instance type from the given
 * type name. Each Qualify entry point locates a candidate occurrence with
 * MemberAccessFinder.TryFind and confirms it with IsMatch. It then hands the occurrence to
 * ConvertMemberAccess, which edits the text in place through ref parameters and keeps position and
 * afterIndex pointing at the rewritten member. ConvertArguments rewrites the argument list and may
 * insert temporary declarations before, or assignments after, the current statement. SetScope and
 * ActivateTypes set the type-parameter count, context and TypesActive flag that later IsMatch
 * calls read.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// A task contains all of the data for one particular job, such as a particular method body to
/// convert, or a particular class definition to convert, or an entire project to convert, etc.
/// </summary>
internal sealed class TranslationTask : TaskBase
{
    /// <summary>
    /// Set only when advanced options are on; when true, QualifyMemberReferences also rewrites
    /// occurrences of "_" + Name as backing-field references.
    /// </summary>
    private readonly bool _includeBackingFields;

    public readonly bool UseResultVariable;

    /// <summary>
    /// These four flags are assigned only when advancedOptions is true and otherwise stay false.
    /// SkipMemberAccess turns QualifyAllReferences and QualifyModuleMember into no-ops, and
    /// UseAccessorMethods switches ConvertMemberAccess to get_/set_ call syntax.
    /// </summary>
    public readonly bool UseAccessorMethods, QualifyInstances, ConvertSetters, SkipMemberAccess;

    public readonly bool ReportUnresolved;

    /// <summary>
    /// Empty when the caller asks for no wrapper namespace, otherwise the trimmed
    /// App.RootNamespace.
    /// </summary>
    public readonly string WrapperNamespace;
    /// <summary>
    /// Null unless the constructor received a non-empty instance type name; IsValid and the
    /// instance-qualification paths depend on it.
    /// </summary>
    public InstanceTypeInfo InstanceType { get; private set; }

    public FileFilterSet FileFilters { get; private set; }

    /// <summary>
    /// When non-empty and the task is not a module, ConvertMemberAccess overwrites the matched
    /// member identifier with this name.
    /// </summary>
    public string ReplacementName { get; private set; }

    /// <summary>
    /// False until ActivateTypes is called; the value is passed into every IsMatch call, so
    /// matching can behave differently before and after activation.
    /// </summary>
    public bool TypesActive { get; private set; }

    /// <summary>
    /// A task ("job") to perform.
    /// </summary>
    public TranslationTask(string name,
        string sourceText, string targetText,
        string instanceTypeName, string instanceGenericPart, string instanceArrayPart, bool isProject, bool isFile, bool advancedOptions, bool preserveComments, bool preserveWhitespace,
        bool convertForms, string replacementName, FileFilterSet fileFilters, bool convertUserControls, bool convertDesigner, bool reportUnresolved,
        bool qualifyInstances, bool convertSetters, bool useAccessorMethods, bool skipMemberAccess, bool includeBackingFields, int parameterCount, int requiredParameterCount, List<MethodParameter> parameters, bool isExtension,
        bool defaultInstance, bool useResultVariable, bool noWrapperNamespace, bool isPartial)
        : base(name, convertUserControls || convertDesigner || convertForms, isProject, isFile, sourceText, targetText, preserveComments, preserveWhitespace,
            advancedOptions, parameterCount, requiredParameterCount, parameters, isExtension, isPartial)
    {
        // The base constructor receives one combined flag that is true if any of convertForms,
        // convertUserControls or convertDesigner is set.
        WrapperNamespace = noWrapperNamespace ? ("") : (App.RootNamespace.Trim());

        UseResultVariable = useResultVariable;

        if (advancedOptions)
        {
            ConvertSetters = convertSetters;
            QualifyInstances = qualifyInstances;
        }

        ReportUnresolved = reportUnresolved;

        FileFilters = fileFilters;
        ReplacementName = replacementName;

        if (advancedOptions)
        {
            UseAccessorMethods = useAccessorMethods;
            SkipMemberAccess = skipMemberAccess;
            _includeBackingFields = includeBackingFields;
        }

        // instanceTypeName must not be null. An empty name leaves InstanceType null, which makes
        // IsValid false.
        if (instanceTypeName.Length > 0)
        {
            InstanceType = new InstanceTypeInfo(instanceTypeName, instanceGenericPart, instanceArrayPart, false, new SourceLocation(instanceTypeName, instanceGenericPart), defaultInstance);
        }
    }

    public TranslationTask Clone
    {
        // The cast throws InvalidCastException if the base Clone returns an object that is not a
        // TranslationTask.
        get { return (TranslationTask)base.Clone; }
    }

    public override bool IsValid
    {
        // Only the constructor can make this true, because ResolveInstanceType reads
        // InstanceType.Location and so needs an instance type that already exists.
        get { return InstanceType != null; }
    }

    public void SetScope(string sourceName, string scopeName, string typeParameters)
    {
        // typeParameters must not be null; an empty string gives a count of 0 without calling the
        // parser.
        TypeParameterCount = (typeParameters.Length > 0 ? (TypeNames.CountTypeParameters(typeParameters)) : (0));
        Context.SetName(scopeName);
        // The context is flagged as a module when the named source is one. IsModule then changes
        // which Qualify paths run.
        if (SourceCode.Current.IsModule(sourceName))
        {
            Context.MarkAsModule();
        }
    }

    public void ActivateTypes()
    {
        TypesActive = true;
    }

    /// <summary>
    /// Returns true only when the member was found, matched and converted, and it is not a shared
    /// member that uses the default instance. The text can already have been rewritten even when
    /// false is returned.
    /// </summary>
    public bool QualifyModuleMember(ref string text, ref int position, VbToCSharpConverter.State state, bool inConstructor, StringBuilder output, string typeName,
        List<string> lines, int lineIndex, bool strict, ref bool linesInserted, bool isSingleLine)
    {
        string qualifier;
        int qualifierStart, afterIndex;
        string qualifierType;

        // This is the only path that matches at Scope.Global with the default-instance flag. It
        // runs only for non-module tasks that have a module name and do not skip member access.
        if (!IsModule && !SkipMemberAccess && ModuleName.Length > 0 && MemberAccessFinder.TryFind(text, Name, position, Context, out qualifier, out qualifierStart, out afterIndex, out qualifierType))
        {
            if (MemberAccessFinder.IsMatch(text, Name, position, Scope.Global, HasTypeName, TypeName, TypeParameterCount, RenamedNamespaces, qualifier, typeName, Context, strict,
                CodeOrigin.UserCode, Parameters, Overloads, IsExtension, TypesActive, (InstanceType != null && InstanceType.UsesDefaultInstance)))
            {
                if (ConvertMemberAccess(ref text, state, ref qualifierStart, ref position, ref afterIndex, Name, qualifier, qualifierType, output, lines, lineIndex, ref linesInserted, isSingleLine, false, inConstructor, typeName))
                {
                    // The && short-circuits, so InstanceType is read only when the member is
                    // shared.
                    if (!IsSharedMember || !InstanceType.UsesDefaultInstance)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Runs the full pass for Name, then a second pass for the backing field. For example, Name
    /// "Count" also rewrites "_Count", with isBackingField set so the underscore is stripped.
    /// </summary>
    public void QualifyMemberReferences(ref string text, VbToCSharpConverter.State state, bool inConstructor,
        StringBuilder output, string typeName, List<string> lines, int lineIndex, bool strict, ref bool linesInserted, bool isSingleLine)
    {
        QualifyAllReferences(ref text, state, inConstructor, Name, Scope.ClassLevel, typeName, strict, output, lines, lineIndex, false, ref linesInserted, isSingleLine);
        if (_includeBackingFields)
        {
            QualifyAllReferences(ref text, state, inConstructor, "_" + Name, Scope.ClassLevel, typeName, strict, output, lines, lineIndex, true, ref linesInserted, isSingleLine);
        }
    }

    public void QualifyRenamedReferences(ref string text, string typeName, VbToCSharpConverter.State state,
        bool inConstructor, StringBuilder output, string globalTypeName, List<string> lines, int lineIndex, bool strict, ref bool linesInserted, bool isSingleLine)
    {
        // Module tasks never have renamed references qualified here.
        if (IsModule)
        {
            return;
        }

        if (HasTypeName) //type name given
        {
            // A known type name qualifies at class level against typeName. Without one, rename
            // information switches to global scope against globalTypeName. When neither applies,
            // nothing happens.
            QualifyAllReferences(ref text, state, inConstructor, Name, Scope.ClassLevel, typeName, strict, output, lines, lineIndex, false, ref linesInserted, isSingleLine);
        }
        else if (HasNamespaceRenames || HasImportRenames)//namespaces or usings to rename were found
        {
            QualifyAllReferences(ref text, state, inConstructor, Name, Scope.Global, globalTypeName, strict, output, lines, lineIndex, false, ref linesInserted, isSingleLine);
        }
    }

    /// <summary>
    /// Converts a member access that uses "this".
    /// </summary>
    public bool QualifyThisAccess(ref string text, int position, VbToCSharpConverter.State state, bool inConstructor, StringBuilder output, string typeName,
        List<string> lines, int lineIndex, bool strict, ref bool linesInserted, bool isSingleLine)
    {
        string qualifier;
        int qualifierStart, afterIndex;
        string qualifierType;
        // The three calls short-circuit, so ConvertMemberAccess runs only after both the finder
        // and the matcher accept the "this" occurrence. The default-instance flag is passed as
        // false here.
        if (MemberAccessFinder.TryFind(text, "this", position, Context, out qualifier, out qualifierStart, out afterIndex, out qualifierType) && MemberAccessFinder.IsMatch(text, "this", position, Scope.ClassLevel, HasTypeName, TypeName, TypeParameterCount,
            RenamedNamespaces, qualifier, typeName, Context, strict, CodeOrigin.UserCode, Parameters, Overloads, IsExtension, TypesActive, false) && ConvertMemberAccess(ref text, state, ref qualifierStart, ref position, ref afterIndex, "this", qualifier, qualifierType, output, lines, lineIndex, ref linesInserted, isSingleLine, false, inConstructor, typeName))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Converts a member access that uses "base".
    /// </summary>
    public bool QualifyBaseAccess(ref string text, int position, VbToCSharpConverter.State state, bool inConstructor, StringBuilder output, string baseTypeName,
        string typeName, List<string> lines, int lineIndex, bool strict, ref bool linesInserted, bool isSingleLine)
    {
        string qualifier;
        int qualifierStart, afterIndex;
        string qualifierType;
        // The TypeName comparison comes first, so the search is skipped entirely unless this
        // task's type is exactly the given base type name.
        if (TypeName == baseTypeName && MemberAccessFinder.TryFind(text, "base", position, Context, out qualifier, out qualifierStart, out afterIndex, out qualifierType) && MemberAccessFinder.IsMatch(text, "base", position, Scope.ClassLevel, HasTypeName, TypeName, TypeParameterCount,
            RenamedNamespaces, qualifier, typeName, Context, strict, CodeOrigin.UserCode, Parameters, Overloads, IsExtension, TypesActive, false) && ConvertMemberAccess(ref text, state, ref qualifierStart, ref position, ref afterIndex, "base", qualifier, qualifierType, output, lines, lineIndex, ref linesInserted, isSingleLine, false, inConstructor, typeName))
        {
            return true;
        }

        return false;
    }

    public bool QualifyUnqualifiedModuleMember(ref string text, VbToCSharpConverter.State state, string memberName, int startIndex, bool inConstructor, StringBuilder output, string typeName,
        List<string> lines, int lineIndex, bool strict, ref bool linesInserted, bool isSingleLine)
    {
        // Applies only to module tasks with a module name. The search for memberName starts at
        // startIndex rather than at the start of the text.
        if (IsModule && ModuleName.Length > 0)
        {
            int position = TextSearch.IndexOfIdentifier(text, memberName, startIndex, false, true);
            string qualifier;
            int qualifierStart, afterIndex;
            string qualifierType;
            if (MemberAccessFinder.TryFind(text, memberName, position, Context, out qualifier, out qualifierStart, out afterIndex, out qualifierType) && MemberAccessFinder.IsMatch(text, memberName, position, Scope.ClassLevel, HasTypeName, TypeName, TypeParameterCount, RenamedNamespaces, qualifier, typeName, Context, strict,
                CodeOrigin.UserCode, Parameters, Overloads, IsExtension, TypesActive, false) && ConvertMemberAccess(ref text, state, ref qualifierStart, ref position, ref afterIndex, memberName, qualifier, qualifierType, output, lines, lineIndex, ref linesInserted, isSingleLine, false,
                inConstructor, typeName))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Finds all references to the given member name and converts each of them.
    /// </summary>
    public void QualifyAllReferences(ref string text, VbToCSharpConverter.State state, bool inConstructor, string memberName, Scope scope, string typeName,
        bool strict, StringBuilder output, List<string> lines, int lineIndex, bool isBackingField, ref bool linesInserted, bool isSingleLine)
    {
        // SkipMemberAccess is false unless advanced options were on, so this return can only
        // trigger in that mode.
        if (SkipMemberAccess)
        {
            return;
        }

        //for optimization
        if (RequiredParameterCount > 0 && text.IndexOf('(') == -1)
        {
            return;
        }
        
        // Starting at -1 makes the first search begin at index 0.
        int position = -1;

        // The escaping check for the member name is passed to the identifier search as its last
        // flag.
        bool isKeyword = Identifiers.NeedsEscaping(memberName);

        // Each search starts one past wherever ConvertMemberAccess left position. Adjustments it
        // makes after inserting text therefore move the scan forward rather than letting it
        // rematch the same occurrence.
        while ((position = TextSearch.IndexOfIdentifier(text, memberName, position + 1, false, isKeyword)) > -1)
        {
            // Cancellation is checked per occurrence, so text already rewritten in this pass stays
            // rewritten.
            if (App.CancelRequested)
            {
                return;
            }

            string qualifier;
            int qualifierStart, afterIndex;
            string qualifierType;
            if (MemberAccessFinder.TryFind(text, memberName, position, Context, out qualifier, out qualifierStart, out afterIndex, out qualifierType))
            {
                if (MemberAccessFinder.IsMatch(text, memberName, position, scope, HasTypeName, TypeName, TypeParameterCount, RenamedNamespaces, qualifier, typeName, Context, strict,
                    CodeOrigin.UserCode, Parameters, Overloads, IsExtension, TypesActive, (InstanceType != null && InstanceType.UsesDefaultInstance)))
                {
                    // The boolean result is ignored. A failed conversion simply lets the loop
                    // continue to the next occurrence.
                    ConvertMemberAccess(ref text, state, ref qualifierStart, ref position, ref afterIndex, memberName, qualifier, qualifierType, output, lines, lineIndex, ref linesInserted, isSingleLine, isBackingField, inConstructor, typeName);
                }
            }
        }
    }

    /// <summary>
    /// After finding a member access expression, convert it to C#
    /// </summary>
    public bool ConvertMemberAccess(ref string text, VbToCSharpConverter.State state, ref int qualifierStart, ref int position, ref int afterIndex, string memberName, string qualifier, string qualifierType, StringBuilder output, 
        List<string> lines, int lineIndex, ref bool linesInserted, bool isSingleLine, bool isBackingField, bool inConstructor, string typeName)
    {
        // Shared members without accessor methods get shared qualification. Otherwise a non-module
        // member that needs no arguments gets instance qualification.
        if (IsSharedMember && !UseAccessorMethods)
        {
            MemberQualifier.QualifySharedMember(ref text, memberName, position, ref afterIndex);
        }
        else if (!IsModule && RequiredParameterCount == 0)
        {
            bool wrapped;
            // The structure/nullable flag is false when there is no instance type. The last flag
            // is true only when the member has parameters and all of them are optional.
            MemberQualifier.QualifyInstanceMember(ref text, out wrapped, memberName, position, InstanceType != null && (InstanceType.IsStructure || InstanceType.IsNullableType), InfersTypes,
                ParameterCount > 0 && RequiredParameterCount == 0);
            if (wrapped)
            {
                // A wrapped reference is taken to have added two characters before afterIndex, so
                // the end marker moves by 2.
                afterIndex += 2;
            }
        }

        if (ParameterCount > 0)
        {
            // The length difference carries the expansion into afterIndex; for example, text
            // growing from 20 to 26 characters moves afterIndex forward by 6.
            int originalLength = text.Length;

            string expanded = null;

            if (ArgumentExpander.TryExpand(ref text, out expanded, false, position, position + memberName.Length + 1))
            {
                afterIndex = afterIndex + (text.Length - originalLength);
            }

            // Accessor-method mode qualifies calls with all-optional parameters here. The
            // structure and nullable checks read InstanceType directly.
            if (UseAccessorMethods && RequiredParameterCount == 0)
            {
                bool wrapped;
                MemberQualifier.QualifyInstanceMember(ref text, out wrapped, memberName, position, InstanceType.IsStructure || InstanceType.IsNullableType, true, true);
                if (wrapped)
                {
                    afterIndex += 2;
                }
            }

            int openIndex = StatementHelper.FindOpenParen(text, position, memberName);
            if (openIndex == -1)
            {
                // Without a matching '(' or ')' the member is not treated as a call. Earlier
                // qualification edits to the text remain in place.
                return false;
            }

            int closeIndex = Parens.FindClose(text, openIndex);

            if (closeIndex == -1)
            {
                return false;
            }

            string arguments = Parens.GetArguments(text, openIndex, closeIndex);

            // An empty argument list skips conversion, so closeIndex and afterIndex keep their
            // earlier values.
            if (arguments.Length > 0)
            {
                string converted;
                bool failed, insertedBefore, insertedAfter;
                converted = ConvertArguments(ref text, state, arguments, Context.InLambda, memberName, output, lines, lineIndex, qualifier,
                    qualifierType, out failed, out insertedBefore, out insertedAfter, ref linesInserted, isSingleLine);

                // After a declaration is placed ahead of the statement, the current scope is
                // popped. If there is an outer block, it is marked modified and popped too. This
                // happens before the failure check, so it runs even when false is then returned.
                if (insertedBefore)
                {
                    state.Scopes.Pop();
                    if (state.HasOuterBlock)
                    {
                        state.OuterBlock.SetModified(true);
                        state.OuterBlock.Pop(true);
                    }
                }

                if (converted.Length == 0 || failed)
                {
                    return false;
                }
                else if (insertedBefore || insertedAfter)
                {
                    position = TextSearch.IndexOfIdentifier(text, memberName, 0, false, false);
                    if (position == -1)
                    {
                        return false;
                    }

                    openIndex = StatementHelper.FindOpenParen(text, position, memberName);
                    closeIndex = Parens.FindClose(text, openIndex);

                    afterIndex = closeIndex + 1;
                }

                // The argument text starts just after '(' and is replaced with its converted form.
                text = StringUtil.ReplaceAt(text, openIndex + 1, arguments.Length, converted);

                // For example, arguments "a, b" (4 characters) converted to "ref a, b" (8
                // characters) move closeIndex right by 4.
                closeIndex += converted.Length - arguments.Length;

                afterIndex = closeIndex + 1;
            }

            if (UseAccessorMethods)
            {
                string assignedValue;
                string assignmentOperator;
                if (AssignmentAnalyzer.IsAssignment(text, memberName, position, out assignedValue, out assignmentOperator)) //it is assignment
                {
                    if (ConvertSetters)
                    {
                        string prefix;

                        // Fills in omitted optional arguments with their default values. For
                        // example, with 3 parameters, 1 required, and the call "P(x)",
                        // argumentCount is 1, so index runs from 2 to 3 and inserts ", d2" and ",
                        // d3" before ')'. The index > 1 guard avoids a leading comma when the call
                        // has no arguments.
                        if (ParameterCount > RequiredParameterCount)
                        {
                            closeIndex = Parens.FindClose(text, openIndex);

                            if (closeIndex > -1)
                            {
                                string argumentText = Parens.GetArgumentText(text, openIndex, closeIndex);
                                int argumentCount;
                                if (argumentText.Length == 0)
                                {
                                    argumentCount = 0;
                                }
                                else
                                {
                                    // Commas are split only at top level, so commas inside nested
                                    // calls or generics do not inflate the count.
                                    argumentCount = TextSearch.SplitTopLevel(argumentText, ',', false).Length;
                                }

                                if (argumentCount >= RequiredParameterCount)
                                {
                                    for (int index = argumentCount + 1; index <= ParameterCount; ++index)
                                    {
                                        if (index > 1)
                                        {
                                            text = text.Insert(closeIndex, ", ");
                                            closeIndex += ", ".Length;
                                            afterIndex = afterIndex + ", ".Length;
                                        }

                                        text = text.Insert(closeIndex, Parameters[index - 1].DefaultValue);
                                        closeIndex += Parameters[index - 1].DefaultValue.Length;
                                        afterIndex = afterIndex + Parameters[index - 1].DefaultValue.Length;
                                    }
                                }
                            }
                        }

                        // The assignment is rewritten as a call to "set_" + member name.
                        // openIndex, memberName and afterIndex all move by the prefix length so
                        // the later identifier checks look for the prefixed name.
                        prefix = "set_";

                        AssignmentRewriter.ToSetterCall(ref text, memberName, position, assignmentOperator, assignedValue, prefix + memberName);
                        openIndex += prefix.Length;
                        memberName = prefix + memberName;
                        afterIndex = afterIndex + prefix.Length;
                    }
                }
                else
                {
                    // A read becomes a call to "get_" + member name. memberName is updated so the
                    // casing, replacement and backing-field checks below test for the prefixed
                    // identifier.
                    text = text.Insert(position, "get_");
                    memberName = "get_" + memberName;
                    afterIndex = afterIndex + "get_".Length;
                }
            }

            // When the qualifier's type is still unknown, it is inferred from the arguments and
            // the parameter list, and then used for type resolution below.
            if (InfersTypes && qualifierType.Length == 0 && arguments.Length > 0)
            {
                qualifierType = TypeNames.InferType(arguments, Parameters);
            }
        }

        if (InfersTypes || (IsSharedMember && QualifyInstances))
        {
            // This runs only if the identifier still sits at position after the earlier rewrites.
            if (position < text.Length && TextSearch.IsIdentifierAt(text, position, memberName, false, false, false))
            {
                string instanceTypeName = InstanceType.TypeName;
                string genericPart = InstanceType.GenericPart;
                string arrayPart = InstanceType.ArrayPart;

                InstanceTypeInfo resolvedType;
                // If the qualifier's type resolves to a different type, a fresh InstanceTypeInfo
                // with an empty location and no default instance is used. Otherwise the task's own
                // instance type is used.
                if (TypeNames.TryResolveType(qualifierType, InstanceType.Location,
                    qualifier, ref instanceTypeName, ref genericPart, ref arrayPart, false))
                {
                    resolvedType = new InstanceTypeInfo(instanceTypeName, genericPart, arrayPart, false, new SourceLocation(), false);
                }
                else
                {
                    resolvedType = InstanceType;
                }

                int originalStart = qualifierStart;
                bool handled;
                InstanceTypeInfo.QualifyReference(resolvedType, ref text, ref qualifierStart, ref afterIndex, out handled);
                // A handled reference ends conversion immediately, so the casing, replacement and
                // backing-field steps are skipped.
                if (handled)
                {
                    return true;
                }

                // Any text QualifyReference added before the member shifts it; for example,
                // qualifierStart moving from 10 to 14 moves position by 4.
                position = position + (qualifierStart - originalStart);
            }
        }

        // When the identifier passes the looser check but not the stricter one, it is overwritten
        // with memberName's exact spelling. The KeepOriginalCase setting turns this off.
        if (!Options.Settings.KeepOriginalCase && position < text.Length && !TextSearch.IsIdentifierAt(text, position, memberName, false, true, true) && TextSearch.IsIdentifierAt(text, position, memberName, false, false, false))
        {
            //correct the capitalization of the member name
            text = StringUtil.ReplaceAt(text, position, memberName.Length, memberName);
        }

        if (!IsModule && ReplacementName.Length > 0)
        {
            if (position < text.Length && TextSearch.IsIdentifierAt(text, position, memberName, false, false, false))
            {
                // The replacement spans only memberName's length, so it also covers any get_/set_
                // prefix added above.
                text = StringUtil.ReplaceAt(text, position, memberName.Length, ReplacementName);
            }
        }

        // Backing-field references such as "_Count" lose the leading underscore and become
        // references to the member itself.
        if (isBackingField && position < text.Length - 1 && TextSearch.IsIdentifierAt(text, position, memberName, false, true, true) && StringUtil.StartsWithChar(memberName, '_'))
        {
            // Whitespace is removed before the search, so "_Count = 5" becomes "_Count=5" and
            // matches memberName + "=". Outside a constructor, with setters not converted, this
            // adds the read-only warning.
            if (!inConstructor && !ConvertSetters && StringUtil.Contains(StringUtil.RemoveWhitespace(text), memberName + "="))
            {
                Warnings.Add(WarningKind.CantAssignToReadOnlyPropertyOutsideOfConstructors);
            }

            text = text.Remove(position, 1);

            //qualify the member if it has no qualifier
            if (qualifier.Length == 0)
            {
                // Only an unqualified reference gets a prefix: the type name when one is known,
                // else "this.". For example, typeName "Foo" turns "_Count" at 8 into "Foo.Count",
                // and position moves to 12.
                if (HasTypeName)
                {
                    text = text.Insert(position, typeName + ".");
                    position = position + (typeName.Length + 1);
                    afterIndex = afterIndex + (typeName.Length + 1);
                }
                else
                {
                    text = text.Insert(position, "this.");
                    position = position + "this.".Length;
                    afterIndex = afterIndex + "this.".Length;
                }
                
            }
        }

        return true;
    }

    /// <summary>
    /// Converts the argument list of a call, adding temporary variables for ref and out arguments where needed
    /// and prefixing those arguments with "ref" or "out".
    /// </summary>
    private string ConvertArguments(ref string text, VbToCSharpConverter.State state, string arguments, bool inLambda, string memberName, StringBuilder output, List<string> lines, int lineIndex,
        string qualifier, string qualifierType, out bool failed, out bool insertedBefore, out bool insertedAfter, ref bool linesInserted, bool isSingleLine)
    {
        // All out flags start false so every early return leaves them defined.
        failed = false;
        insertedBefore = false;
        insertedAfter = false;

        bool hasNamedArguments;
        List<int> argumentOrder;
        // The caller treats an empty result or failed == true as failure, so both early returns
        // below produce exactly that.
        hasNamedArguments = NamedArguments.Reorder(ref arguments, ParameterCount, Parameters, out argumentOrder, out failed);

        if (failed)
        {
            return string.Empty;
        }

        string[] argumentList = TextSearch.SplitTopLevel(arguments, ',', false);

        string result;

        // Validation against the parameter list runs only when some parameters are optional.
        if (ParameterCount > RequiredParameterCount)
        {
            bool unused = false;
            NamedArguments.Validate(Parameters, argumentList, ref unused, out failed);
            if (failed)
            {
                return string.Empty;
            }
        }

        result = string.Empty;

        for (int index = 0; index < argumentList.Length; ++index)
        {
            if (index > 0)
            {
                result += ", ";
            }

            argumentList[index] = argumentList[index].Trim();

            // Inside a lambda, arguments from RequiredParameterCount on are converted with that
            // single parameter's type, not their own. They are appended without any ref/out
            // handling.
            if (inLambda)
            {
                bool isMemberAccess = false;
                string target, member, rest;
                // The exception is a last argument at exactly RequiredParameterCount that splits
                // as a member access with trailing text. It is appended unconverted.
                if (index == RequiredParameterCount && index == argumentList.Length - 1 && MemberAccess.TrySplit(argumentList[index], out target, out member, out rest, false, false) && rest.Length > 0)
                {
                    isMemberAccess = true;
                }

                if (index >= RequiredParameterCount)
                {
                    if (!isMemberAccess)
                    {
                        TypeConversion lambdaConversion = new TypeConversion(Parameters[RequiredParameterCount].TypeName, Parameters[RequiredParameterCount].GenericPart, string.Empty);

                        lambdaConversion.Apply(ref argumentList[index], false);
                    }

                    result += argumentList[index];
                    continue;
                }
            }

            // The untouched argument is kept for assignment-back statements and for
            // AssignmentAnalyzer, which search the text for the original form.
            string original = argumentList[index];

            string typeName, genericPart, arrayPart;
            typeName = Parameters[index].TypeName;
            genericPart = Parameters[index].GenericPart;
            arrayPart = Parameters[index].ArrayPart;

            TypeConversion conversion;
            string csGenericPart, csArraySuffix;
            // When the parameter type resolves against the qualifier, a conversion is built from
            // the resolved type. Otherwise the parameter's precomputed conversion and C# suffixes
            // are used.
            if (TypeNames.TryResolveType(qualifierType, Parameters[index].Location, qualifier, ref typeName, ref genericPart, ref arrayPart, false))
            {
                conversion = new TypeConversion(typeName, genericPart, arrayPart);
                csGenericPart = TypeNames.ConvertGenericPart(genericPart);
                csArraySuffix = StatementHelper.ConvertArraySuffix(arrayPart);
            }
            else
            {
                conversion = Parameters[index].Conversion;
                csGenericPart = Parameters[index].CSharpGenericPart;
                csArraySuffix = Parameters[index].CSharpArraySuffix;
            }

            if (conversion != null)
            {
                // ByRef and out arguments that name a known local variable may need a temporary.
                // Do-while and switch blocks are excluded because nothing can be placed before
                // their expressions.
                if (Parameters[index].IsByRef || Parameters[index].IsOut)
                {
                    if (argumentList[index] != "this" && argumentList[index] != "base")
                    {
                        LocalVariableInfo variable = LocalVariables.Current.FindVariable(argumentList[index]);
                        if (variable != null)
                        {
                            BlockKind blockKind = StatementHelper.GetBlockKind(text, isSingleLine);
                            if (blockKind != BlockKind.DoWhileBlock && blockKind != BlockKind.SwitchBlock) //can't place something before the while expression in a do-while statement
                            {
                                string argument = argumentList[index];

                                // A non-optional Object-kind parameter given a reference-type
                                // variable gets a "temp_" + name temporary. For example, argument
                                // "x" passes temp_x, and "x = temp_x" is inserted after the
                                // statement.
                                if (Parameters[index].Kind == ValueKind.Object && !Parameters[index].IsOptional && !variable.InstanceType.IsValueType)
                                {
                                    string tempName = "temp_" + argument;
                                    string declaration;
                                    if (Parameters[index].IsByRef)
                                    {
                                        // ByRef temporaries are declared through the VB converter
                                        // with an initial value; out temporaries get a bare C#
                                        // declaration.
                                        declaration = "Dim " + tempName + " As Object = " + argument;
                                        declaration = VbToCSharpConverter.ConvertStatement(declaration, true, state, false);
                                    }
                                    else
                                    {
                                        declaration = "object " + tempName + ";";
                                    }

                                    bool inserted;
                                    StatementHelper.InsertBefore(ref text, blockKind, output, declaration, lines, lineIndex, ref linesInserted, out inserted, "");
                                    if (inserted)
                                    {
                                        insertedBefore = true;
                                    }
                                    argumentList[index] = tempName;

                                    string assignment = argument + " = " + tempName + "";
                                    StatementHelper.InsertAfter(ref text, blockKind, lines, lineIndex, assignment, ref insertedAfter, true);

                                    LocalVariables.Current.AddVariable(tempName, state.Scopes.Current, "object", string.Empty, string.Empty, false, false, false, false, false);
                                }
                                else if (conversion.Apply(ref argumentList[index], false))
                                {
                                    string tempName = TempNames.Next;

                                    string declaration = "Dim " + tempName + " As " + Parameters[index].TypeName + Parameters[index].CSharpGenericPart + Parameters[index].CSharpArraySuffix + " = " + argumentList[index];
                                    argumentList[index] = tempName;
                                    declaration = VbToCSharpConverter.ConvertStatement(declaration, true, state, false);
                                    bool inserted;
                                    StatementHelper.InsertBefore(ref text, blockKind, output, declaration, lines, lineIndex, ref linesInserted, out inserted, "");
                                    if (inserted)
                                    {
                                        insertedBefore = true;
                                    }

                                    string assignment = argument + " = " + tempName + "";
                                    StatementHelper.InsertAfter(ref text, blockKind, lines, lineIndex, assignment, ref insertedAfter, true);

                                    bool isIf = blockKind == BlockKind.IfBlock;
                                    bool isElseIf = blockKind == BlockKind.ElseIfBlock;
                                    bool isWhile = blockKind == BlockKind.WhileBlock;
                                    
                                    // For if, else-if and while blocks the temporary is registered
                                    // in a pushed scope. The finally pops that scope even if
                                    // AddVariable throws.
                                    if (isIf || isElseIf || isWhile)
                                    {
                                        state.Scopes.Push();
                                    }

                                    try
                                    {
                                        LocalVariables.Current.AddVariable(tempName, state.Scopes.Current, Parameters[index].TypeName, Parameters[index].GenericPart, Parameters[index].ArrayPart, false, false, false, false, false);
                                    }
                                    finally
                                    {
                                        if (isIf || isElseIf || isWhile)
                                        {
                                            state.Scopes.Pop();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Arguments that are neither ByRef nor out are only converted in place; no
                    // temporaries are involved.
                    conversion.Apply(ref argumentList[index], false);
                }
            }

            if (Parameters[index].IsByRef || Parameters[index].IsOut)
            {
                // Arguments that already carry ref or out are left as they are, so running the
                // conversion twice does not double the modifier.
                if (!Modifiers.HasRefOrOut(argumentList[index]))
                {
                    // Calls made through this or base skip the temporary analysis but still get
                    // the ref/out prefix below.
                    if (memberName != "base" && memberName != "this")
                    {
                        bool isCall, needsTemp, assignBack, firstUse;
                        BlockKind tempBlockKind;
                        AssignmentAnalyzer.Analyze(text, original, out isCall, out needsTemp, out assignBack, out firstUse, out tempBlockKind, isSingleLine);
                        if (needsTemp)
                        {
                            // A parameterless call such as "GetValue()" loses its "()" before
                            // being handed to the temporary builder.
                            if (isCall && StringUtil.EndsWith(argumentList[index], "()"))
                            {
                                argumentList[index] = argumentList[index].Substring(0, argumentList[index].Length - 2);
                            }

                            string tempName, declaration;
                            if(Parameters[index].IsByRef)
                            {
                                MemberQualifier.CreateRefTempVariable(typeName, csGenericPart, csArraySuffix, argumentList[index], firstUse, Parameters[index].Location, out declaration, out tempName);
                            }
                            else
                            {
                                MemberQualifier.CreateOutTempVariable(typeName, csGenericPart, csArraySuffix, out declaration, out tempName);
                            }

                            // The declaration is converted with a null state, so it is not
                            // registered as a local variable the way the earlier temporaries are.
                            string convertedDeclaration = VbToCSharpConverter.ConvertStatement(declaration, true, null, false);
                            argumentList[index] = tempName;

                            bool inserted;
                            StatementHelper.InsertBefore(ref text, tempBlockKind, output, convertedDeclaration, lines, lineIndex, ref linesInserted, out inserted, "");
                            if (inserted)
                            {
                                insertedBefore = true;
                            }

                            // Only when the analysis asks for it is the temporary's value copied
                            // back to the original expression after the statement.
                            if (assignBack)
                            {
                                StatementHelper.InsertAfter(ref text, tempBlockKind, lines, lineIndex, original + " = " + tempName, ref insertedAfter, true);
                            }
                        }
                    }

                    if (Parameters[index].IsByRef)
                    {
                        argumentList[index] = "ref " + argumentList[index];
                    }
                    else
                    {
                        argumentList[index] = "out " + argumentList[index];
                    }
                }
            }

            result += argumentList[index];
        }

        // argumentOrder holds -1 for positional entries and a parameter index for named ones. For
        // example, [-1, 2] gives converted[0], then Parameters[2].Name + ": " + converted[2].
        if (hasNamedArguments && argumentOrder != null)
        {
            // The joined result is split again at top-level commas, so commas inside converted
            // arguments do not shift the positions.
            string[] convertedArguments = TextSearch.SplitTopLevel(result, ',', false);

            result = string.Empty;

            for (int argumentIndex = 0; argumentIndex < argumentOrder.Count; ++argumentIndex)
            {
                int parameterIndex = argumentOrder[argumentIndex];

                bool isNamed = (parameterIndex != -1);

                if (argumentIndex > 0)
                {
                    result += ", ";
                }

                if (isNamed)
                {
                    result += Parameters[parameterIndex].Name + ": " + convertedArguments[parameterIndex].Trim();
                }
                else
                {
                    result += convertedArguments[argumentIndex].Trim();
                }
            }
        }

        return result;
    }

    public void CloneParameters()
    {
        // Null or empty parameter lists are left as they are.
        if (Parameters == null || Parameters.Count == 0)
        {
            return;
        }

        List<MethodParameter> clonedParameters = new List<MethodParameter>();

        for (int index = 0; index < Parameters.Count; ++index)
        {
            // Each parameter's Clone is added to the new list and then reset, and the new list
            // replaces Parameters only after the loop.
            MethodParameter clone = Parameters[index].Clone;

            clonedParameters.Add(clone);

            clone.Reset();
        }

        Parameters = clonedParameters;
    }

    public void ResolveInstanceType()
    {
        // Runs only when the instance type has a source line, and InstanceType must already be
        // set. An empty line leaves the current instance type in place.
        if (InstanceType.Location.LineIndex > -1)
        {
            string line = SourceCode.Current.GetLine(InstanceType.Location.LineIndex);

            if (line.Length > 0)
            {
                string typeName, genericPart, arrayPart;
                StatementHelper.SplitDeclaration(line, out typeName, out genericPart, out arrayPart);

                string mappedTypeName = TypeMapper.Map(typeName);

                TypeSuffixes.Normalize(ref genericPart, ref arrayPart);

                // The declaration on that line is split into name, generic and array parts. The
                // name is mapped and the suffixes normalized, and the result replaces InstanceType
                // with an empty location and no default instance.
                InstanceType = new InstanceTypeInfo(mappedTypeName, genericPart, arrayPart, false, new SourceLocation(), false);
            }
        }
    }
}
