using System.Collections.Generic;
using System.Text;

namespace InstantCSharp
{
    /// <summary>
    /// Holds no fields; besides its arguments, everything a call reads or changes lives in other
    /// static classes such as SymbolTable, Warnings, Options, Settings, TypeContext,
    /// ConversionState and ProjectInfo, so results depend on what the converter has recorded for
    /// earlier lines.
    /// </summary>
    internal static class LineConverter
    {
        /// <summary>
        /// Turns a ''' doc comment marker into /// and, inside the first cref attribute on the
        /// line, rewrites each Visual Basic generic list (Of ...) into the brace form doc comments
        /// use. For cref="Dictionary(Of K, List(Of V))" the outer list is rewritten first, giving
        /// Dictionary{K, List(Of V)}, and the next search from one past that position finds the
        /// inner list, giving Dictionary{K, List{V}}.
        /// </summary>
        public static void ConvertDocComment(ref string line)
        {
            StringHelper.ReplaceText(ref line, "'''", "///", false, false, true);
            // Only the first cref on the line is examined; any further cref attributes keep their
            // (Of ...) text.
            int crefIndex = TextSearch.IndexOf(line, "cref=\"");
            if (crefIndex > -1)
            {
                int openQuote = TextSearch.IndexOf(line, "\"", crefIndex);
                // When no matching closing quote is found, the method ends with just the comment
                // marker converted.
                int closeQuote = StringHelper.IndexOfClosingQuote(line, openQuote);
                if (closeQuote > -1)
                {
                    bool changed = false;
                    // The reference text is copied out and rewritten separately so the quote
                    // positions in the line stay valid until the single splice at the end.
                    string reference = line.Substring(openQuote + 1, closeQuote - openQuote - 1);
                    string converted = reference;
                    int ofIndex = -1;
                    // Each search starts one past the last match. A rewritten list no longer
                    // contains (Of at that spot, and a list whose closing parenthesis is missing
                    // is simply passed over, so the loop advances on every pass and ends.
                    while ((ofIndex = TextSearch.IndexOf(converted, "(Of ", ofIndex + 1)) > -1)
                    {
                        if (App.CancelRequested)
                        {
                            // Cancellation returns with the marker already converted but the cref
                            // left as it was.
                            return;
                        }
                        int closeParen = BracketHelper.FindClosing(converted, ofIndex, BracketKind.Round);
                        if (closeParen > -1)
                        {
                            // The closing parenthesis is replaced before the four-character (Of
                            // opener shrinks to one brace; in the other order the text after the
                            // opener would shift left by three characters and closeParen would
                            // point at the wrong place.
                            StringHelper.ReplaceRange(ref converted, closeParen, 1, "}");
                            StringHelper.ReplaceRange(ref converted, ofIndex, "(Of ".Length, "{");
                            changed = true;
                        }
                    }
                    if (changed)
                    {
                        // The original reference length is used because that is the span still
                        // present in the line between the quotes.
                        StringHelper.ReplaceRange(ref line, openQuote + 1, reference.Length, converted);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the Visual Basic generic parameter list of a type header with C# angle brackets
        /// and collects the parameters' constraints into where clauses for the caller to append.
        /// For Class Box(Of T As IComparable, U) the contents become T As IComparable, U; the first
        /// part yields parameter T with constraint IComparable, the second has no As, so the line
        /// becomes Class Box&lt;T, U&gt; and constraints becomes " where T: IComparable". A line
        /// without such a list leaves constraints empty and the line unchanged.
        /// </summary>
        public static void ConvertGenericParameters(ref string line, out string constraints)
        {
            constraints = "";
            // A line with no parenthesis at all cannot hold an Of list, so the searches below are
            // skipped.
            if (line.IndexOf('(') == -1)
            {
                return;
            }
            // The match must be an opening parenthesis followed by the Of keyword; the
            // first-parenthesis test below decides whether it belongs to the header itself.
            int openIndex = StringHelper.IndexOfCode(line, "(" + Keywords.Of, 0, false, false);
            if (openIndex == -1)
            {
                return;
            }
            // The Of list must be the first parenthesis on the line; in Sub F(x As List(Of T)) the
            // first parenthesis opens the parameter list, so nothing is rewritten.
            if (openIndex > line.IndexOf('('))
            {
                return;
            }
            int closeIndex = BracketHelper.FindClosing(line, openIndex, BracketKind.Round);
            if (closeIndex == -1)
            {
                // An unbalanced list leaves the line untouched.
                return;
            }
            string contents = BracketHelper.GetContents(line, openIndex, BracketKind.Round);
            // Dropping the Of keyword leaves only the comma-separated parameters with their
            // optional As constraints.
            StringHelper.ReplaceText(ref contents, Keywords.Of + " ", "", false, false, false);
            string parameters = "";
            foreach (string part in StringHelper.SplitCode(contents, ',', false))
            {
                string parameter = part.Trim();
                // A part without an As word has no constraint and only goes into the parameter
                // list.
                int asIndex = StringHelper.IndexOfWord(parameter, Keywords.As, 0, false, false);
                if (asIndex > -1)
                {
                    // Two characters past the As match are skipped, the length of the word As, and
                    // the rest of the part is the constraint text.
                    string constraint = parameter.Substring(asIndex + 2).Trim();
                    // A bare New constraint gets the () that C# requires, unless the part already
                    // contains New() as a word.
                    if (StringHelper.IndexOfWord(constraint, Keywords.New, 0, false, false) > -1 && StringHelper.IndexOfWord(constraint, Keywords.New + "()", 0, false, false) == -1)
                    {
                        StringHelper.ReplaceText(ref constraint, Keywords.New, Keywords.New + "()", false, false, false);
                    }
                    bool isList;
                    // A constraint starting with a brace is a Visual Basic constraint list; its
                    // first and last characters are dropped, taking the last to be the closing
                    // brace, and it is rebuilt below in C# order.
                    if (TextSearch.StartsWithChar(constraint, '{'))
                    {
                        constraint = constraint.Substring(1, constraint.Length - 2);
                        isList = true;
                    }
                    else
                    {
                        isList = false;
                    }
                    parameter = parameter.Substring(0, asIndex).Trim();
                    StringHelper.ReplaceText(ref constraint, Keywords.Class, Keywords.Class, false, false, false);
                    // Structure as a constraint becomes the C# struct constraint keyword.
                    StringHelper.ReplaceText(ref constraint, Keywords.Structure, Keywords.Struct, false, false, false);
                    // A constraint that is itself a generic type, such as IComparer(Of T), has its
                    // type arguments converted as well; the extracted argument text is not needed
                    // here.
                    if (constraint.IndexOf('(') > -1 && StringHelper.IndexOfCode(constraint, "(Of ", 0, false, true) > -1)
                    {
                        string genericArgs;
                        TypeConverter.ConvertGenericArguments(ref constraint, out genericArgs, false, -1, -1);
                    }
                    // C# requires the class or struct constraint first, then a base class, then
                    // interfaces, and new() last, so the list items are sorted into those four
                    // slots and joined in that order. Items class, new(), IDisposable and
                    // Component, in any order, come out as class, Component, IDisposable, new().
                    if (isList)
                    {
                        string kindConstraint = "";
                        string newConstraint = "";
                        string interfaceConstraints = "";
                        string baseConstraint = "";
                        foreach (string item in StringHelper.SplitCode(constraint, ',', false))
                        {
                            string trimmed = item.Trim();
                            // A second class or struct item replaces the first rather than adding
                            // a duplicate.
                            if (trimmed == "class" || trimmed == "struct")
                            {
                                kindConstraint = trimmed;
                            }
                            else if (trimmed == "new()")
                            {
                                newConstraint = "new()";
                            }
                            else if (TextSearch.StartsWithChar(trimmed, 'I') || baseConstraint.Length > 0)
                            {
                                if (interfaceConstraints.Length > 0)
                                {
                                    interfaceConstraints += ", ";
                                }
                                interfaceConstraints += trimmed;
                            }
                            else
                            {
                                baseConstraint = trimmed;
                            }
                        }
                        // The slots are joined with comma and space, and empty slots are skipped.
                        constraint = "";
                        if (kindConstraint.Length > 0)
                        {
                            constraint = kindConstraint;
                        }
                        if (baseConstraint.Length > 0)
                        {
                            if (constraint.Length > 0)
                            {
                                constraint += ", ";
                            }
                            constraint += baseConstraint;
                        }
                        if (interfaceConstraints.Length > 0)
                        {
                            if (constraint.Length > 0)
                            {
                                constraint += ", ";
                            }
                            constraint += interfaceConstraints;
                        }
                        if (newConstraint.Length > 0)
                        {
                            if (constraint.Length > 0)
                            {
                                constraint += ", ";
                            }
                            constraint += newConstraint;
                        }
                    }
                    // Each constrained parameter adds its own clause with a leading space, so two
                    // constrained parameters give " where T: X where U: Y".
                    constraints = constraints + " where " + parameter + ": " + constraint;
                }
                // Variance modifiers are checked on the parameter name left after any As part was
                // cut off, and are turned into the lowercase C# out and in modifiers.
                if (StringHelper.StartsWithWord(parameter, "Out ", false, false))
                {
                    StringHelper.ReplaceWord(ref parameter, "Out ", "out ", false, false, false);
                }
                else if (StringHelper.StartsWithWord(parameter, "In ", false, false))
                {
                    StringHelper.ReplaceWord(ref parameter, "In ", "in ", false, false, false);
                }
                // Parameters are joined with comma and space in their original order, whether or
                // not they carried a constraint.
                if (parameters.Length == 0)
                {
                    parameters = parameter;
                }
                else
                {
                    parameters = parameters + ", " + parameter;
                }
            }
            parameters = "<" + parameters + ">";
            // The span from the opening parenthesis through its closing parenthesis, inclusive, is
            // replaced by the angle-bracket list.
            StringHelper.ReplaceRange(ref line, openIndex, 1 + closeIndex - openIndex, parameters);
        }

        /// <summary>
        /// Turns an Imports line into a using directive, or tells the caller to drop it. remove
        /// asks the caller to delete the line, importedNamespace holds the imported target,
        /// resolved when resolution runs, and extraLine may hold an additional using for a type's
        /// namespace. Alias imports of the form Imports X = Y are also recorded in aliases, keyed
        /// by alias name.
        /// </summary>
        public static void ConvertImports(ref string line, out bool remove, out string importedNamespace, Dictionary<string, string> aliases, out string extraLine)
        {
            remove = false;
            importedNamespace = "";
            extraLine = "";
            // Indentation is trimmed off before the keyword is replaced, so the converted
            // directive starts at the first column.
            line = line.Trim();
            StringHelper.ReplaceText(ref line, "Imports ", "using ", false, false, false);
            int equalsIndex = line.IndexOf('=');
            // An equals sign marks an alias import; the target is the text after it and the alias
            // is the last identifier before it.
            bool isAlias = equalsIndex > -1;
            string alias;
            if (isAlias)
            {
                importedNamespace = line.Substring(equalsIndex + 1).Trim();
                alias = Identifiers.GetLastIdentifier(line.Substring(0, equalsIndex));
                // The first registration of an alias wins; a later Imports with the same alias
                // leaves the dictionary entry as it was.
                if (alias.Length > 0 && !aliases.ContainsKey(alias))
                {
                    aliases.Add(alias, importedNamespace);
                }
            }
            else
            {
                importedNamespace = line.Substring("using ".Length).Trim();
                alias = "";
            }
            // Handles imports naming Microsoft.VisualBasic or one of its sub-namespaces, except
            // the Compatibility and Compatibility.VB6 namespaces, which continue below. The line
            // must also be longer than the bare namespace text.
            if (line.Length > "MICROSOFT.VISUALBASIC".Length && StringHelper.IndexOfCode(line, "MICROSOFT.VISUALBASIC", 0, false, false) > -1 && !StringHelper.EndsWithWord(line, "MICROSOFT.VISUALBASIC.COMPATIBILITY", false, false) && !StringHelper.EndsWithWord(line, "MICROSOFT.VISUALBASIC.COMPATIBILITY.VB6", false, false))
            {
                // The root Microsoft.VisualBasic import is dropped outright.
                if (StringHelper.EndsWithWord(line, "MICROSOFT.VISUALBASIC", false, false))
                {
                    remove = true;
                    return;
                }
                // Sub-namespaces other than ApplicationServices, Devices, FileIO and Logging are
                // dropped too; a non-alias one is first registered with VBFunctions so calls into
                // it can still be handled. The four named sub-namespaces fall through and are
                // resolved like ordinary imports.
                if (!StringHelper.EndsWithWord(line, "MICROSOFT.VISUALBASIC.APPLICATIONSERVICES", false, false) && !StringHelper.EndsWithWord(line, "MICROSOFT.VISUALBASIC.DEVICES", false, false) && !StringHelper.EndsWithWord(line, "MICROSOFT.VISUALBASIC.FILEIO", false, false) && !StringHelper.EndsWithWord(line, "MICROSOFT.VISUALBASIC.LOGGING", false, false))
                {
                    if (!isAlias)
                    {
                        VBFunctions.RegisterNamespace(importedNamespace);
                    }
                    remove = true;
                    return;
                }
            }
            // The namespace as written is kept so it can be replaced in the line by whatever
            // ImportResolver returns.
            string originalNamespace = importedNamespace;
            bool isRedundant;
            bool isType;
            string typeNamespace;
            // Resolve may rewrite the target and reports whether the import is redundant, whether
            // it names a type rather than a namespace, and, for a type, its containing namespace.
            ImportResolver.Resolve(ref importedNamespace, isAlias, out isRedundant, out isType, out typeNamespace);
            // C# only accepts a type in a using directive as an alias or as using static. An
            // aliased type is left as it stands; with static imports enabled the directive becomes
            // using static; otherwise the source line is commented out with a warning, and when
            // the type's namespace is known and not redundant, extraLine carries a using for that
            // namespace.
            if (isType)
            {
                if (isAlias)
                {
                    return;
                }
                if (Options.UseStaticImports)
                {
                    StringHelper.ReplaceText(ref line, "using ", "using static ", false, false, true);
                    return;
                }
                if (!isRedundant && typeNamespace.Length > 0)
                {
                    extraLine = StringHelper.GetIndentation(line) + "using " + typeNamespace + ";";
                }
                // The commented-out text is built from Warnings.CurrentLine, the source line, not
                // from the partly converted text.
                line = LineHelper.CommentOut(Warnings.CurrentLine);
                Warnings.Add(WarningKind.CommentedLineSinceCSharpNonAliasedUsingStatementsOnlyOperateOnNamespaces);
                return;
            }
            // A redundant plain import is dropped, while a redundant alias import is kept because
            // its alias name is still needed.
            if (isRedundant && !isAlias)
            {
                remove = true;
                return;
            }
            // The Compatibility namespace itself is dropped here, after resolution;
            // Compatibility.VB6 does not end with this word sequence and is kept.
            if (StringHelper.EndsWithWord(line, "MICROSOFT.VISUALBASIC.COMPATIBILITY", false, false))
            {
                remove = true;
                return;
            }
            StringHelper.ReplaceText(ref line, originalNamespace, importedNamespace, false, false, false);
        }

        /// <summary>
        /// Rewrites a Using statement with one or more comma-separated resources into the C# using
        /// (...) form. Resources whose type matches the first one share a single declaration; a
        /// resource of another type cannot join that declaration in C#, so it is moved into a
        /// nested Using line inserted into lines, with a matching End Using before the block end
        /// and the block body indented one more level. lineIndex is moved onto each inserted Using
        /// line.
        /// </summary>
        public static void ConvertUsingStatement(ref string line, List<string> lines, ref int lineIndex, bool removeIndent)
        {
            int usingIndex = StringHelper.IndexOfWord(line, Keywords.Using, 0, false, false);
            string resources = line.Substring(usingIndex + Keywords.Using.Length).Trim();
            // The resource text is cut out of the line, leaving the keyword and indentation; the
            // converted list is put back in parentheses at the end.
            StringHelper.ReplaceText(ref line, resources, "", false, false, false);
            string[] parts = StringHelper.SplitCode(resources, ',', false);
            string converted = "";
            string firstType = "";
            bool blockEndSearched = false;
            int nestedCount = 0;
            string indentation = StringHelper.GetIndentation(line);
            // With removeIndent set, the Conversion.Indent text is removed from the indentation
            // used for inserted lines.
            if (removeIndent)
            {
                StringHelper.ReplaceText(ref indentation, Conversion.Indent, "", false, false, false);
            }
            int blockEnd = -1;
            for (int i = 0; i < parts.Length; i++)
            {
                string resource;
                bool hasType = false;
                bool isUntyped = false;
                // A resource with As declares a new variable.
                if (StringHelper.IndexOfWord(parts[i], Keywords.As, 0, false, false) > -1)
                {
                    hasType = true;
                }
                else
                {
                    // A resource of the form name = value is a new, untyped variable when
                    // SymbolTable knows no type for name; an assignment to a variable with a known
                    // type is kept as a plain expression.
                    int equalsIndex = StringHelper.IndexOfCode(parts[i], '=', 0);
                    if (equalsIndex > -1)
                    {
                        string variableName = LineHelper.GetOperandBefore(parts[i], equalsIndex, OperandMode.None);
                        if (variableName.Length > 0)
                        {
                            string knownType = SymbolTable.GetVariableType(variableName);
                            if (knownType.Length == 0)
                            {
                                isUntyped = true;
                            }
                        }
                    }
                }
                if (hasType || isUntyped)
                {
                    // Prefixing Dim lets ConvertDeclaration treat the resource as a local
                    // declaration and turn it into C# declaration text with the type first.
                    parts[i] = Keywords.Dim + " " + parts[i].Trim();
                    resource = parts[i].Trim();
                    string name;
                    string arrayRank;
                    bool withEvents;
                    // checkUnused is passed as false, so a resource is never commented out or
                    // removed as an unused local.
                    ConvertDeclaration(Keywords.Dim, ref resource, false, false, false, out name, "", false, false, out arrayRank, out withEvents, lines, lineIndex, null, false, "");
                    // The first identifier of the converted text is taken as the resource's type,
                    // since ConvertDeclaration places the type first.
                    string typeName = Identifiers.GetFirstIdentifier(resource);
                    if (firstType.Length == 0)
                    {
                        firstType = typeName;
                    }
                    else if (typeName == firstType && !isUntyped)
                    {
                        resource = resource.Substring(typeName.Length).TrimStart();
                    }
                    else
                    {
                        // The end of the Using block is searched once; all nested blocks are
                        // placed before that same end.
                        if (!blockEndSearched)
                        {
                            blockEndSearched = true;
                            blockEnd = BlockScanner.FindUsingEnd(lines, lineIndex);
                        }
                        if (blockEnd > -1)
                        {
                            nestedCount++;
                            lines.Insert(blockEnd, indentation + Keywords.EndUsing);
                            lineIndex = lineIndex + 1;
                            string nestedIndentation = indentation + StringHelper.IndentString(nestedCount);
                            lines.Insert(lineIndex, nestedIndentation + "Using " + resource);
                            blockEnd += 2;
                            for (int j = lineIndex + 1; j < blockEnd; j++)
                            {
                                lines[j] = Conversion.Indent + lines[j];
                            }
                            continue;
                        }
                    }
                }
                else
                {
                    resource = parts[i].Trim();
                }
                // When no block end was found, a resource of a different type falls through and
                // stays in the outer list.
                if (i == 0)
                {
                    converted = resource;
                }
                else
                {
                    converted = converted + ", " + resource;
                }
            }
            // The collected resources are placed in parentheses after the Using keyword.
            StringHelper.ReplaceWord(ref line, Keywords.Using + " ", Keywords.Using + " (" + converted + ")", false, false, false);
        }

        /// <summary>
        /// Converts an Event declaration. With an As type it produces a C# field-like event of that
        /// type, adding an explicit interface event to output when it implements an interface
        /// member of another name. With an inline parameter list it produces an event of a delegate
        /// type and returns, through delegateDeclaration, a matching delegate declaration for the
        /// caller to emit, except for implementing events, whose delegate is named after the
        /// interface. eventName is set from the parsed declaration.
        /// </summary>
        public static void ConvertEventDeclaration(string accessModifier, ref string line, StringBuilder output, bool inInterface, out string delegateDeclaration, out string eventName, string className, bool qualifyImplementation)
        {
            delegateDeclaration = "";
            string interfaceName;
            string interfaceMember;
            bool implements;
            // Only the first item of an Implements clause is used: Implements INotify.Changed
            // gives interface INotify and member Changed, split at the last dot so a qualified or
            // generic interface name keeps its inner dots. The clause is then cut off the line;
            // the offset of two skips the spaces around the keyword.
            int implementsIndex = StringHelper.IndexOfCode(line, " " + Keywords.Implements + " ", 0, false, false);
            if (implementsIndex > -1)
            {
                implements = true;
                string implemented = line.Substring(implementsIndex + 2 + Keywords.Implements.Length);
                string[] implementedParts = StringHelper.SplitCode(implemented, ',', false);
                string firstImplemented = implementedParts[0].Trim();
                int dotIndex = firstImplemented.LastIndexOf('.');
                if (dotIndex > -1)
                {
                    interfaceName = firstImplemented.Substring(0, dotIndex);
                    interfaceMember = firstImplemented.Substring(dotIndex + 1);
                }
                else
                {
                    interfaceName = "";
                    interfaceMember = "";
                }
                line = line.Substring(0, implementsIndex);
            }
            else
            {
                interfaceName = "";
                interfaceMember = "";
                implements = false;
            }
            StringHelper.ReplaceWord(ref line, Keywords.Event + " ", Keywords.Event + " ", false, false, false);
            // A Shared event becomes static.
            bool isShared = StringHelper.IndexOfWord(line, Keywords.Shared, 0, false, false) > -1;
            if (isShared)
            {
                StringHelper.ReplaceWord(ref line, Keywords.Shared + " ", Keywords.Static + " ", false, false, false);
            }
            bool isShadows = StringHelper.IndexOfWord(line, Keywords.Shadows, 0, false, false) > -1;
            string modifiers;
            // Interface events carry no modifiers; an explicit access modifier is converted in
            // place; any other event without one gets public inserted after the leading spaces,
            // and accessModifier is set too so the delegate declaration built later has an access
            // word.
            if (inInterface)
            {
                modifiers = "";
            }
            else if (accessModifier.Length > 0)
            {
                modifiers = TypeNames.ToCSharpModifiers(accessModifier, false);
                StringHelper.ReplaceWord(ref line, accessModifier + " ", modifiers + " ", false, false, false);
            }
            else
            {
                // The indentation length counts leading spaces only.
                int indentLength = line.Length - line.TrimStart(' ').Length;
                modifiers = Keywords.Public;
                accessModifier = StringHelper.Lowercase(Keywords.Public);
                line = line.Insert(indentLength, modifiers + " ");
            }
            string delegateName;
            string typeName;
            string genericArgs;
            // ParseEvent yields the event name, any delegate name, the As type and its generic
            // arguments; an empty type means the parameter-list form.
            DeclarationParser.ParseEvent(line, out eventName, out delegateName, out typeName, out genericArgs);
            if (typeName.Length > 0)
            {
                // Everything from the first (Of is cut off, dropping the type's Visual Basic
                // generic list, which is put back in converted form after the Event keyword.
                if (genericArgs.Length > 0)
                {
                    int ofIndex = StringHelper.IndexOfCode(line, "(" + Keywords.Of + " ", 0, false, false);
                    line = line.Substring(0, ofIndex);
                }
                string csType = TypeNames.ToCSharpType(typeName);
                // The As clause is removed and the C# type is inserted right after the Event
                // keyword, so Public Event Changed As EventHandler yields the converted access,
                // the event keyword, EventHandler and then Changed; Shadows becomes new in front
                // of the event keyword.
                StringHelper.ReplaceText(ref line, " " + Keywords.As + " " + typeName, "", false, false, false);
                if (isShadows)
                {
                    StringHelper.ReplaceWord(ref line, Keywords.Shadows + " " + Keywords.Event + " ", Keywords.New + " " + Keywords.Event + " " + csType + genericArgs + " ", false, false, false);
                }
                else
                {
                    StringHelper.ReplaceWord(ref line, Keywords.Event + " ", Keywords.Event + " " + csType + genericArgs + " ", false, false, false);
                }
                if (implements)
                {
                    // With qualified implementations enabled, the event is written as an explicit
                    // interface implementation: access modifiers are removed, since C# does not
                    // allow them there, and the name is prefixed with the interface.
                    if (qualifyImplementation && Options.QualifyInterfaceEvents)
                    {
                        StringHelper.ReplaceWord(ref line, modifiers + " ", "", false, false, true);
                        StringHelper.ReplaceWord(ref line, eventName, interfaceName + "." + eventName, false, false, true);
                        return;
                    }
                    // When the implemented member has a different name, an extra explicit
                    // interface event is appended to output whose add and remove accessors forward
                    // to the class's own event, so both names work. When the names match, the
                    // public event serves the interface and nothing is added.
                    if (interfaceMember != eventName)
                    {
                        string indentation = StringHelper.GetIndentation(line);
                        // The emitted block uses typeName as written after As, with the generic
                        // arguments, and the interface-qualified member name.
                        output.Append(StringHelper.NewLine + indentation + "event " + typeName + genericArgs + " " + interfaceName + "." + interfaceMember);
                        output.Append(StringHelper.NewLine + indentation + "{");
                        output.Append(StringHelper.NewLine + indentation + Conversion.Indent + "add");
                        output.Append(StringHelper.NewLine + indentation + Conversion.Indent + "{");
                        output.Append(StringHelper.NewLine + indentation + Conversion.Indent + Conversion.Indent + eventName + " += value;");
                        output.Append(StringHelper.NewLine + indentation + Conversion.Indent + "}");
                        output.Append(StringHelper.NewLine + indentation + Conversion.Indent + "remove");
                        output.Append(StringHelper.NewLine + indentation + Conversion.Indent + "{");
                        output.Append(StringHelper.NewLine + indentation + Conversion.Indent + Conversion.Indent + eventName + " -= value;");
                        output.Append(StringHelper.NewLine + indentation + Conversion.Indent + "}");
                        output.Append(StringHelper.NewLine + indentation + "}");
                        output.Append(StringHelper.NewLine);
                        return;
                    }
                }
            }
            else
            {
                // Parameter-list form: an Event with no parentheses gets an empty list, so the
                // delegate built below takes no parameters.
                int parenIndex = line.IndexOf('(');
                if (parenIndex == -1)
                {
                    line = line + "()";
                    parenIndex = line.IndexOf('(');
                }
                string parameters = BracketHelper.GetContents(line, parenIndex, BracketKind.Round).Trim();
                // For an implementing event the delegate name is built from the interface's base
                // name, its generic argument count and the event name, then qualified; the
                // parameter list is not used for it.
                if (implements && interfaceName.Length > 0)
                {
                    string baseName;
                    string genericPart;
                    GenericHelper.SplitGeneric(interfaceName, out baseName, out genericPart);
                    int genericCount;
                    if (genericPart.Length > 0)
                    {
                        genericCount = GenericHelper.CountArguments(genericPart);
                    }
                    else
                    {
                        genericCount = 0;
                    }
                    delegateName = DeclarationParser.BuildDelegateName(baseName, genericCount, eventName, "");
                    delegateName = LineHelper.QualifyDelegateName(delegateName);
                }
                string declaration;
                // Declaration text by case: interface events have no modifiers, Shadows adds new,
                // otherwise implementing events are public whatever their access, and the rest
                // keep their converted modifiers; Shared adds static except in interfaces or with
                // Shadows.
                if (inInterface)
                {
                    if (isShadows)
                    {
                        declaration = Keywords.New + " " + Keywords.Event + " " + delegateName + " " + eventName;
                    }
                    else
                    {
                        declaration = Keywords.Event + " " + delegateName + " " + eventName;
                    }
                }
                else if (isShadows)
                {
                    declaration = modifiers + " " + Keywords.New + " " + Keywords.Event + " " + delegateName + " " + eventName;
                }
                else if (implements)
                {
                    declaration = Keywords.Public + " " + (isShared ? Keywords.Static + " " : "") + Keywords.Event + " " + delegateName + " " + eventName;
                }
                else
                {
                    declaration = modifiers + " " + (isShared ? Keywords.Static + " " : "") + Keywords.Event + " " + delegateName + " " + eventName;
                }
                string lineIndentation = StringHelper.GetIndentation(line);
                // An implementing event returns without a delegate declaration, its delegate type
                // being the qualified one named above.
                if (implements)
                {
                    line = lineIndentation + declaration;
                    return;
                }
                if (inInterface)
                {
                    // The delegate is first written as a Visual Basic Delegate Sub header with the
                    // event's parameter list and then passed through MethodHeaderConverter, so its
                    // parameters are converted the same way as method headers; a trailing
                    // semicolon completes it.
                    delegateDeclaration = StringHelper.Lowercase(Keywords.Delegate) + " " + StringHelper.Lowercase(Keywords.Sub) + " " + delegateName + "(" + parameters + ")";
                }
                else
                {
                    delegateDeclaration = accessModifier + " " + (isShadows ? Keywords.New + " " : "") + StringHelper.Lowercase(Keywords.Delegate) + " " + StringHelper.Lowercase(Keywords.Sub) + " " + delegateName + "(" + parameters + ")";
                }
                MethodHeaderConverter converter = new MethodHeaderConverter();
                converter.Convert(accessModifier, ref delegateDeclaration, inInterface, false, false, false, false, className, true, false, null, null, -1);
                delegateDeclaration = lineIndentation + delegateDeclaration + ";";
                line = lineIndentation + declaration;
            }
        }

        /// <summary>
        /// Handles Global. qualifiers and then a series of small expression conversions. Inside
        /// angle brackets Global. becomes global::; elsewhere it is removed and the identifier
        /// after it is recorded in globalNames, wrapped in a fixed start and end marker, each
        /// identifier once. For x = Global.System.Math.Abs(y) the line becomes x =
        /// System.Math.Abs(y) and System is recorded. The My namespace, single-precision Font
        /// literals, MyClass and operators are converted afterwards.
        /// </summary>
        public static void ConvertGlobalQualifiers(ref string line, out string globalNames)
        {
            globalNames = "";
            // Namespace declaration lines are excluded from the Global. handling.
            if (line.IndexOf('.') > -1 && !StringHelper.StartsWithWord(line.TrimStart(), Keywords.Namespace, false, false))
            {
                int globalIndex = -1;
                // After a removal the search resumes one character past the match position, where
                // the qualified name now starts.
                while ((globalIndex = StringHelper.IndexOfWord(line, "Global.", globalIndex + 1, false, true)) > -1)
                {
                    if (App.CancelRequested)
                    {
                        return;
                    }
                    if (BracketHelper.IsInside(line, globalIndex, BracketKind.Angle))
                    {
                        StringHelper.ReplaceRange(ref line, globalIndex, "Global.".Length, "global::");
                    }
                    else
                    {
                        // The identifier recorded is the first one after Global., the root of the
                        // qualified name.
                        string identifier = Identifiers.GetFirstIdentifier(line.Substring(globalIndex + "Global.".Length));
                        string marker = "DorbevoGlobalStart" + identifier + "DorbevoGlobalEnd";
                        if (!globalNames.Contains(marker))
                        {
                            globalNames = globalNames + marker;
                        }
                        line = line.Remove(globalIndex, "Global.".Length);
                    }
                }
            }
            // The conversions from here on run whether or not the line had a Global. qualifier.
            TypeConverter.ConvertMyNamespace(ref line);
            if (line.IndexOf('(') > -1)
            {
                // In a System.Drawing.Font or new Font call, the Visual Basic Single suffix ! on a
                // literal before a comma or closing parenthesis becomes the C# float suffix F, so
                // 10! becomes 10F. The replacement covers the whole line, not just the Font
                // arguments.
                if (TextSearch.IndexOf(line, "System.Drawing.Font(") > -1 || StringHelper.IndexOfCode(line, "new Font(", 0, false, false) > -1)
                {
                    line = line.Replace("!,", "F,");
                    line = line.Replace("!)", "F)");
                }
            }
            // The MyClass warning is recorded from the text as it stands before ConvertMyClass
            // rewrites it.
            if (line.IndexOf('.') > -1 && StringHelper.IndexOfWord(line, "MyClass.", 0, false, false) > -1)
            {
                Warnings.Add(WarningKind.MyClassKeyword);
            }
            TypeConverter.ConvertMyClass(ref line);
            ExpressionConverter.ConvertOperators(ref line);
        }

        /// <summary>
        /// Converts a Structure header: partial handling, access modifiers, Structure to struct,
        /// Shadows to new, and any generic parameter list, whose constraints come back through
        /// constraints.
        /// </summary>
        public static void ConvertStructureHeader(string originalLine, string accessModifier, ref string line, bool isNested, out string constraints)
        {
            ApplyPartialModifier(ref line, Keywords.Structure, ref accessModifier);
            // An explicit access modifier is converted in place. Otherwise the default access
            // conversion runs, unless the KeepAccessModifiers setting is on and the header is
            // partial.
            if (accessModifier.Length > 0)
            {
                StringHelper.ReplaceWord(ref line, accessModifier, TypeNames.ToCSharpModifiers(accessModifier, false), false, false, false);
            }
            else if (!Settings.IsEnabled(ConversionState.KeepAccessModifiers) || StringHelper.IndexOfWord(line, Keywords.Partial, 0, false, false) <= -1)
            {
                TypeConverter.ConvertAccessModifiers(ref line, isNested);
            }
            StringHelper.ReplaceWord(ref line, Keywords.Structure, Keywords.Struct, false, false, false);
            StringHelper.ReplaceWord(ref line, Keywords.Shadows, Keywords.New, false, false, false);
            // Generic parameters are converted last, after the keyword replacements, and the
            // method returns with the constraints they produce.
            if (StringHelper.IndexOfWord(line, Keywords.Of, 0, false, false) > -1)
            {
                ConvertGenericParameters(ref line, out constraints);
                return;
            }
            constraints = "";
        }

        /// <summary>
        /// Converts a Class or Module header in the same order as the structure converter, plus
        /// MustInherit to abstract and NotInheritable to sealed. A Module becomes a static class,
        /// or a sealed class when ProjectInfo says the target is a legacy C# version; a Partial
        /// Module becomes a static partial class or a sealed partial class.
        /// </summary>
        public static void ConvertClassHeader(string className, BlockKind kind, string accessModifier, ref string line, bool isNested, out string constraints)
        {
            // Modules pass the Module keyword so ApplyPartialModifier places Partial in front of
            // it.
            ApplyPartialModifier(ref line, kind == BlockKind.ModuleHeader ? Keywords.Module : Keywords.Class, ref accessModifier);
            if (accessModifier.Length > 0)
            {
                StringHelper.ReplaceWord(ref line, accessModifier, TypeNames.ToCSharpModifiers(accessModifier, false), false, false, false);
            }
            else if (!Settings.IsEnabled(ConversionState.KeepAccessModifiers) || StringHelper.IndexOfWord(line, Keywords.Partial, 0, false, false) <= -1)
            {
                TypeConverter.ConvertAccessModifiers(ref line, isNested);
            }
            StringHelper.ReplaceWord(ref line, Keywords.Class, Keywords.Class, false, false, false);
            StringHelper.ReplaceWord(ref line, Keywords.MustInherit, Keywords.Abstract, false, false, false);
            StringHelper.ReplaceWord(ref line, Keywords.NotInheritable, Keywords.Sealed, false, false, false);
            StringHelper.ReplaceWord(ref line, Keywords.Shadows, Keywords.New, false, false, false);
            if (kind == BlockKind.ModuleHeader)
            {
                // Partial already sits directly before Module here, since ApplyPartialModifier ran
                // first, so the pair is replaced together.
                if (StringHelper.IndexOfWord(line, Keywords.Partial, 0, false, true) > -1)
                {
                    if (ProjectInfo.TargetsLegacyCSharp)
                    {
                        StringHelper.ReplaceWord(ref line, Keywords.Partial + " " + Keywords.Module + " ", Keywords.Sealed + " " + Keywords.Partial + " " + Keywords.Class + " ", false, false, false);
                    }
                    else
                    {
                        StringHelper.ReplaceWord(ref line, Keywords.Partial + " " + Keywords.Module + " ", Keywords.Static + " " + Keywords.Partial + " " + Keywords.Class + " ", false, false, false);
                    }
                }
                else if (ProjectInfo.TargetsLegacyCSharp)
                {
                    StringHelper.ReplaceWord(ref line, Keywords.Module + " ", Keywords.Sealed + " " + Keywords.Class + " ", false, false, false);
                }
                else
                {
                    StringHelper.ReplaceWord(ref line, Keywords.Module + " ", Keywords.Static + " " + Keywords.Class + " ", false, false, false);
                }
            }
            if (StringHelper.IndexOfWord(line, Keywords.Of, 0, false, false) > -1)
            {
                ConvertGenericParameters(ref line, out constraints);
                return;
            }
            constraints = "";
        }

        /// <summary>
        /// Converts an Enum header and reports its underlying type through enumType, defaulting to
        /// Int when there is no As clause. The line is rebuilt from its text up to and including
        /// the Enum keyword, the enum name, and a C# base type when one was given; anything else
        /// after the name is dropped. For Public Enum Color As Byte the result is the converted
        /// access, the enum keyword, Color, a colon and the C# name TypeInference gives for Byte.
        /// </summary>
        public static void ConvertEnumHeader(string accessModifier, ref string line, bool isNested, out VariableType enumType)
        {
            if (accessModifier.Length > 0)
            {
                StringHelper.ReplaceWord(ref line, accessModifier, TypeNames.ToCSharpModifiers(accessModifier, false), false, false, false);
            }
            else
            {
                TypeConverter.ConvertAccessModifiers(ref line, isNested);
            }
            StringHelper.ReplaceWord(ref line, Keywords.Enum, Keywords.Enum, false, false, false);
            StringHelper.ReplaceWord(ref line, Keywords.Shadows, Keywords.New, false, false, false);
            string baseType;
            bool hasBaseType;
            int asIndex = StringHelper.IndexOfWord(line, Keywords.As, 0, false, false);
            if (asIndex > -1)
            {
                string typeText = line.Substring(asIndex + Keywords.As.Length).Trim();
                // TypeInference parses the written type into enumType and supplies the C# name
                // used as the base type.
                enumType = TypeInference.ParseType(typeText);
                baseType = TypeInference.ToCSharpName(enumType);
                hasBaseType = true;
            }
            else
            {
                enumType = VariableType.Int;
                baseType = "";
                hasBaseType = false;
            }
            string enumName = DeclarationParser.GetEnumName(line);
            // The index points at the space before the keyword, so the kept prefix has length
            // index + 1 + keyword length.
            int enumIndex = TextSearch.IndexOf(line, " " + Keywords.Enum);
            // An As clause whose type yields an empty C# name leaves the header without a base
            // type.
            if (hasBaseType && baseType.Length > 0)
            {
                line = line.Substring(0, enumIndex + 1 + Keywords.Enum.Length) + " " + enumName + ": " + baseType;
                return;
            }
            line = line.Substring(0, enumIndex + 1 + Keywords.Enum.Length) + " " + enumName;
        }

        /// <summary>
        /// Wraps long hexadecimal literals that would be unsigned in C# in an unchecked cast to the
        /// signed type; in C#, unchecked((int)0xFFFFFFFF) is -1, the same bit pattern read as
        /// signed. Only literals of length 10 or more, 0x plus at least eight digits, are
        /// considered, and literals with a type suffix are left alone, so 0xFF is untouched.
        /// </summary>
        public static void ConvertHexLiterals(ref string line)
        {
            int hexIndex = -1;
            while ((hexIndex = StringHelper.IndexOfCode(line, "0x", hexIndex + 1, true, true)) > -1)
            {
                if (App.CancelRequested)
                {
                    return;
                }
                // GetLiteralLength measures the literal from the match, including the 0x prefix.
                int literalLength = NumericLiterals.GetLiteralLength(line.Substring(hexIndex));
                if (literalLength >= 10)
                {
                    string literal = line.Substring(hexIndex, literalLength);
                    bool hasSuffix;
                    // GetLiteralType reads the literal by Visual Basic rules; hasSuffix reports an
                    // explicit type suffix.
                    VariableType literalType = NumericLiterals.GetLiteralType(literal, SourceLanguage.VBCode, out hasSuffix);
                    if (!hasSuffix)
                    {
                        if (literalType == VariableType.UnsignedInt || literalType == VariableType.UnsignedLong)
                        {
                            string castPrefix = literalType == VariableType.UnsignedInt ? "unchecked((int)" : "unchecked((long)";
                            StringHelper.ReplaceRange(ref line, hexIndex, literalLength, castPrefix + literal + ")");
                            // Advancing by the prefix length puts hexIndex on the 0 of the wrapped
                            // literal; the next search starts one past it, so the same literal is
                            // not wrapped twice.
                            hexIndex += castPrefix.Length;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Places the Partial keyword directly before the type keyword, as C# requires, and may
        /// supply an access modifier. Partial Public Class Foo loses its leading Partial and
        /// becomes Public Partial Class Foo. A header without Partial gets one when TypeContext
        /// marks the type as partial. A partial type with no explicit access gets
        /// TypeContext.DefaultAccess written after the indentation, and that access is passed back
        /// through accessModifier so the caller converts it.
        /// </summary>
        private static void ApplyPartialModifier(ref string line, string typeKeyword, ref string accessModifier)
        {
            bool isPartial;
            if (StringHelper.IndexOfWord(line, Keywords.Partial, 0, false, false) > -1)
            {
                isPartial = true;
                // When Partial is present but something stands between it and the type keyword, it
                // is moved next to the keyword.
                if (StringHelper.IndexOfWord(line, Keywords.Partial + " " + typeKeyword, 0, false, false) == -1)
                {
                    StringHelper.ReplaceWord(ref line, Keywords.Partial + " ", "", false, false, false);
                    StringHelper.ReplaceWord(ref line, typeKeyword, Keywords.Partial + " " + typeKeyword, false, false, false);
                }
                else
                {
                    StringHelper.ReplaceWord(ref line, Keywords.Partial + " ", Keywords.Partial + " ", false, false, false);
                }
            }
            else if (TypeContext.IsPartial)
            {
                isPartial = true;
                StringHelper.ReplaceWord(ref line, typeKeyword, Keywords.Partial + " " + typeKeyword, false, false, false);
            }
            else
            {
                isPartial = false;
            }
            if (isPartial && accessModifier.Length == 0)
            {
                string defaultAccess = TypeContext.DefaultAccess;
                if (defaultAccess.Length > 0)
                {
                    // The line is rebuilt as indentation, access word, a space and the trimmed
                    // text.
                    line = StringHelper.GetIndentation(line) + defaultAccess + " " + line.Trim();
                    accessModifier = defaultAccess;
                }
            }
        }

        /// <summary>
        /// Converts an Interface header in the same order as the structure and class converters,
        /// ending with any generic parameter list and its constraints.
        /// </summary>
        public static void ConvertInterfaceHeader(string originalLine, string accessModifier, ref string line, bool isNested, out string constraints)
        {
            ApplyPartialModifier(ref line, Keywords.Interface, ref accessModifier);
            if (accessModifier.Length > 0)
            {
                StringHelper.ReplaceText(ref line, accessModifier, TypeNames.ToCSharpModifiers(accessModifier, false), false, false, false);
            }
            else if (!Settings.IsEnabled(ConversionState.KeepAccessModifiers) || StringHelper.IndexOfWord(line, Keywords.Partial, 0, false, false) <= -1)
            {
                TypeConverter.ConvertAccessModifiers(ref line, isNested);
            }
            StringHelper.ReplaceWord(ref line, Keywords.Interface, Keywords.Interface, false, false, false);
            StringHelper.ReplaceWord(ref line, Keywords.Shadows, Keywords.New, false, false, false);
            if (StringHelper.IndexOfWord(line, Keywords.Of, 0, false, false) > -1)
            {
                ConvertGenericParameters(ref line, out constraints);
                return;
            }
            constraints = "";
        }

        /// <summary>
        /// Two passes. The first turns TypeOf x == T and TypeOf x != T, with the comparison already
        /// in C# operator form, into a type test with the Is keyword. The second turns GetType(
        /// into typeof( and rewrites Visual Basic array suffixes inside each typeof(...) into C#
        /// brackets.
        /// </summary>
        public static void ConvertTypeOfIs(ref string line)
        {
            // The first pass only runs on lines with an equals sign, since both comparison
            // operators contain one.
            if (line.IndexOf('=') > -1)
            {
                int typeOfIndex = -1;
                // The length test keeps the next search start within the line after text has been
                // removed.
                while (line.Length > typeOfIndex + 1 && (typeOfIndex = StringHelper.IndexOfWord(line, Keywords.TypeOf, typeOfIndex + 1, false, false)) > -1)
                {
                    if (App.CancelRequested)
                    {
                        return;
                    }
                    bool directParenthesis = false;
                    int searchStart;
                    int afterKeyword = typeOfIndex + Keywords.TypeOf.Length;
                    // For TypeOf(x), the search for the operator starts after the parenthesised
                    // operand so an operator inside it is not taken; directParenthesis records
                    // that no space follows the keyword.
                    if (StringHelper.NextChar(line, afterKeyword) == '(')
                    {
                        int openParen = StringHelper.IndexOfCode(line, '(', afterKeyword);
                        if (openParen == afterKeyword)
                        {
                            directParenthesis = true;
                        }
                        int closeParen = BracketHelper.FindClosing(line, openParen, BracketKind.Round);
                        if (closeParen == -1)
                        {
                            // An unbalanced operand skips this match; the next search starts one
                            // past it.
                            continue;
                        }
                        searchStart = closeParen;
                    }
                    else
                    {
                        searchStart = typeOfIndex;
                    }
                    int equalsIndex = StringHelper.IndexOfCode(line, "==", searchStart, false, false);
                    int notEqualsIndex = StringHelper.IndexOfCode(line, "!=", searchStart, false, false);
                    int operatorIndex;
                    // Whichever of == and != comes first after the operand is used; != is first
                    // normalized by TypeConverter, which may move both indexes.
                    if (equalsIndex > -1 && (notEqualsIndex == -1 || equalsIndex < notEqualsIndex))
                    {
                        operatorIndex = equalsIndex;
                    }
                    else if (notEqualsIndex > -1 && (equalsIndex == -1 || notEqualsIndex < equalsIndex))
                    {
                        operatorIndex = notEqualsIndex;
                        TypeConverter.NormalizeTypeOfNegation(ref line, ref typeOfIndex, ref operatorIndex);
                    }
                    else
                    {
                        operatorIndex = -1;
                    }
                    if (operatorIndex > -1)
                    {
                        string operand = LineHelper.GetOperandAfter(line, operatorIndex + 1, OperandMode.None);
                        // A right operand ending in a parenthesis has its outer group removed,
                        // unless the group holds only parentheses, commas and spaces, which is an
                        // array-type suffix such as () or (,) that must stay.
                        if (TextSearch.EndsWithChar(operand, ')'))
                        {
                            int operandEnd = TextSearch.IndexOf(line, operand) + operand.Length - 1;
                            int operandStart = BracketHelper.FindOpening(line, operandEnd, BracketKind.Round);
                            if (operandStart > -1)
                            {
                                string bracketed = line.Substring(operandStart, 1 + operandEnd - operandStart);
                                if (!StringHelper.ContainsOnly(bracketed, "() ,"))
                                {
                                    ExpressionConverter.RemoveParentheses(ref line, operandStart);
                                }
                            }
                        }
                        // Trace for TypeOf obj == Form: the operator at index 11 is replaced by
                        // the Is keyword, then TypeOf and the space after it are removed, leaving
                        // obj, Is, Form. The operator is replaced first because it lies after
                        // TypeOf, so the removal cannot shift typeOfIndex.
                        StringHelper.ReplaceRange(ref line, operatorIndex, 2, Keywords.Is);
                        if (directParenthesis)
                        {
                            line = line.Remove(typeOfIndex, Keywords.TypeOf.Length);
                        }
                        else
                        {
                            line = line.Remove(typeOfIndex, 1 + Keywords.TypeOf.Length);
                        }
                    }
                }
            }
            if (line.IndexOf('(') > -1)
            {
                // GetType( matched as a word becomes typeof(.
                StringHelper.ReplaceWord(ref line, "GetType(", "typeof(", true, false, false);
                int typeofIndex = -1;
                while ((typeofIndex = StringHelper.IndexOfWord(line, Keywords.TypeOf + "(", typeofIndex + 1, false, false)) > -1)
                {
                    if (App.CancelRequested)
                    {
                        return;
                    }
                    string contents = BracketHelper.GetContents(line, typeofIndex + Keywords.TypeOf.Length, BracketKind.Round);
                    // Array suffixes become brackets: typeof(Integer()) gets Integer[], and a
                    // two-dimensional (,) first becomes [,) and then [,], so ranks of any width
                    // are covered by the opening and closing rules.
                    StringHelper.ReplaceText(ref contents, "()", "[]", true, false, false);
                    StringHelper.ReplaceText(ref contents, "(,", "[,", true, false, false);
                    StringHelper.ReplaceText(ref contents, ",)", ",]", true, false, false);
                    // Each replacement keeps the length, so the contents are written back over the
                    // same span; the start assumes the parenthesis directly follows the keyword.
                    StringHelper.ReplaceRange(ref line, typeofIndex + Keywords.TypeOf.Length + 1, contents.Length, contents);
                }
            }
        }

        /// <summary>
        /// Turns each TryCast(expr, Type) call into expr followed by the As keyword and the type.
        /// When a dot follows the call, as in TryCast(o, Form).Text, the result is parenthesised as
        /// (o As Form).Text so the member access applies to the cast result.
        /// </summary>
        public static void ConvertTryCast(ref string line)
        {
            if (line.IndexOf('(') == -1)
            {
                return;
            }
            int tryCastIndex = -1;
            while ((tryCastIndex = StringHelper.IndexOfWord(line, "TryCast(", tryCastIndex + 1, false, false)) > -1)
            {
                if (App.CancelRequested)
                {
                    return;
                }
                int openParen = tryCastIndex + "TryCast".Length;
                string contents = BracketHelper.GetContents(line, openParen, BracketKind.Round);
                string[] arguments = StringHelper.SplitCode(contents, ',', false);
                // A TryCast whose arguments do not split into exactly two ends processing of the
                // whole line, leaving later TryCast calls as they are.
                if (arguments.Length != 2)
                {
                    return;
                }
                int closeParen = BracketHelper.FindClosing(line, openParen, BracketKind.Round);
                string targetType = arguments[1].Trim();
                string genericArgs;
                // Generic arguments in the target type are converted to C# form before it is
                // placed after As.
                TypeConverter.ConvertGenericArguments(ref targetType, out genericArgs, false, -1, -1);
                // A target type ending in a parenthesised group has that group handed to
                // RemoveParentheses.
                if (TextSearch.EndsWithChar(targetType, ')'))
                {
                    int typeOpen = BracketHelper.FindOpeningBackward(targetType, targetType.Length - 1, BracketKind.Round);
                    if (typeOpen > -1)
                    {
                        ExpressionConverter.RemoveParentheses(ref targetType, typeOpen);
                    }
                }
                string expression = arguments[0].Trim() + " " + Keywords.As + " " + targetType;
                if (StringHelper.NextChar(line, closeParen + 1) == '.')
                {
                    StringHelper.ReplaceRange(ref line, tryCastIndex, 1 + closeParen - tryCastIndex, "(" + expression + ")");
                }
                else
                {
                    // The replaced span runs from the TryCast name through its closing parenthesis
                    // inclusive.
                    StringHelper.ReplaceRange(ref line, tryCastIndex, 1 + closeParen - tryCastIndex, expression);
                }
            }
        }

        /// <summary>
        /// Converts a Catch line into C# catch syntax. Catch ex As IOException becomes the Catch
        /// keyword followed by (IOException ex), with generic arguments and array rank converted
        /// and ex registered in SymbolTable. A bare name, as in Catch ex, reuses the type recorded
        /// in catchVariables, compared without case, or Object when none matches. A When filter
        /// becomes a C# when clause or, with exception filters disabled, is kept as a trailing
        /// comment with a warning.
        /// </summary>
        public static void ConvertCatch(ref string line, List<CatchVariable> catchVariables)
        {
            // A Catch with nothing after it only has its keyword replaced.
            if (StringHelper.EqualsIgnoreCase(line.Trim(), Keywords.Catch))
            {
                StringHelper.ReplaceText(ref line, Keywords.Catch, Keywords.Catch, false, false, false);
                return;
            }
            int catchIndex = StringHelper.IndexOfWord(line, Keywords.Catch, 0, false, false);
            int whenIndex = StringHelper.IndexOfCode(line, " When ", 0, false, false);
            string whenClause = "";
            string filter = "";
            if (whenIndex > -1)
            {
                if (Options.UseExceptionFilters)
                {
                    // The condition text is copied unchanged into when (...); the offset skips the
                    // space and the When keyword.
                    string condition = line.Substring(whenIndex + " When".Length).Trim();
                    filter = " when (" + condition + ")";
                }
                else
                {
                    whenClause = line.Substring(whenIndex);
                    Warnings.Add(WarningKind.NoEquivalentToWhen);
                }
                // The When part is cut off before the variable is parsed so it cannot be read as
                // part of the type.
                line = line.Substring(0, whenIndex);
            }
            string variableName = "";
            string typeName = "";
            string genericArgs = "";
            string arrayRank = "";
            int asIndex = StringHelper.IndexOfWord(line, Keywords.As, catchIndex, false, false);
            // The variable is taken to start one character after the Catch keyword.
            int variableStart = catchIndex + Keywords.Catch.Length + 1;
            if (asIndex > -1)
            {
                string declaredType;
                // ParseCatchVariable splits name and declared type; ParseTypeName then splits the
                // type into base name, generic part and rank, each converted to C# form.
                DeclarationParser.ParseCatchVariable(line.Substring(variableStart).Trim(), out variableName, out declaredType);
                string baseType;
                string genericPart;
                string rankPart;
                LineHelper.ParseTypeName(declaredType, out baseType, out genericPart, out rankPart);
                typeName = TypeNames.ToCSharpType(baseType);
                genericArgs = GenericHelper.ToCSharp(genericPart);
                arrayRank = LineHelper.ConvertArrayRank(rankPart);
            }
            else if (line.Trim().Length > Keywords.Catch.Length)
            {
                variableName = line.Substring(variableStart).Trim();
                bool found = false;
                for (int i = 0; i < catchVariables.Count; i++)
                {
                    if (StringHelper.EqualsIgnoreCase(variableName, catchVariables[i].Name))
                    {
                        typeName = catchVariables[i].TypeName;
                        genericArgs = catchVariables[i].GenericArguments;
                        arrayRank = catchVariables[i].ArrayRank;
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    typeName = Keywords.Object;
                }
            }
            string converted;
            if (variableName.Length > 0)
            {
                // A catch with a variable declares it in parentheses; the variable is registered
                // so later lines can look up its type.
                converted = Keywords.Catch + " (" + typeName + genericArgs + arrayRank + " " + variableName + ")";
                SymbolTable.AddVariable(variableName, "", false, "", typeName, genericArgs, arrayRank, false, false, false, false, false, false, false, false, false, false);
            }
            else
            {
                converted = Keywords.Catch;
            }
            // Everything from the Catch keyword to the end of the line is replaced, keeping the
            // indentation before it.
            StringHelper.ReplaceRange(ref line, catchIndex, line.Length - catchIndex, converted);
            if (whenClause.Length > 0)
            {
                line = line + " " + App.CSharpComment + whenClause;
                return;
            }
            if (filter.Length > 0)
            {
                line = line + filter;
            }
        }

        /// <summary>
        /// Converts one Dim, Const or field declaration into a C# declaration and records it. In
        /// order: a local may absorb a later assignment or be dropped as unused; a Const whose
        /// value is not a C# constant becomes readonly or a plain local; field modifiers are
        /// gathered; the initializer is classified as array, collection, object or anonymous
        /// initializer, deferred, inferred or moved off an instance field; a default value is
        /// supplied; the type moves in front of the name; the variable is registered; late-bound
        /// Object or var variables become dynamic.
        /// </summary>
        public static void ConvertDeclaration(string accessModifier, ref string line, bool isField, bool isStructureMember, bool isModuleMember, out string name, string className, bool skipDefaultValue, bool deferInitializers, out string arrayRank, out bool withEvents, List<string> lines, int lineIndex, FieldInitializerContext initializerContext, bool checkUnused, string excludedNames)
        {
            arrayRank = "";
            withEvents = false;
            // The declared name is read first because the later-assignment and unused checks
            // search other lines for it.
            name = DeclarationParser.GetDeclaredName(line);
            bool assignedLater = false;
            // Merging with a later assignment is tried only for locals without As New, and not for
            // arrays with bounds: Dim a(5) as Integer contains ) as but not () as and is skipped,
            // while Dim a() as Integer is allowed.
            if (!isField && StringHelper.IndexOfWord(line, "as new", 0, false, false) == -1)
            {
                if (StringHelper.IndexOfWord(line, ") as", 0, false, false) == -1 || StringHelper.IndexOfWord(line, "() as", 0, false, false) > -1)
                {
                    int assignmentIndex;
                    string assignedValue;
                    bool isComplexAssignment;
                    bool firstFlag;
                    bool secondFlag;
                    bool thirdFlag;
                    // FindLaterAssignment locates a later assignment to the name; a target line
                    // that DeclarationChecks reports as a special declaration is not merged.
                    if (DeclarationParser.FindLaterAssignment(lines, lineIndex, name, out assignmentIndex, out assignedValue, out isComplexAssignment) && !DeclarationChecks.IsSpecialDeclaration(lines[assignmentIndex].TrimEnd(), out firstFlag, out secondFlag, out thirdFlag))
                    {
                        int nullEqualsIndex = line.IndexOf('=');
                        // An existing initializer allows merging only when it is null; any other
                        // initializer stops the merge.
                        bool initializedToNull = nullEqualsIndex > -1 && TextSearch.StartsWith(line.Substring(nullEqualsIndex + 1).TrimStart(), "null");
                        if (Options.CombineDeclarationAndAssignment && (nullEqualsIndex == -1 || initializedToNull))
                        {
                            // A complex assignment is left in place and only marks the variable as
                            // assigned later, which suppresses the default value added further
                            // down.
                            if (isComplexAssignment)
                            {
                                assignedLater = true;
                            }
                            else if (StringHelper.IndexOfWord(assignedValue, "From {{", 0, false, false) == -1 && StringHelper.IndexOfWord(assignedValue, "From { {", 0, false, false) == -1 && StringHelper.IndexOfWord(assignedValue, "From{{", 0, false, false) == -1 && StringHelper.IndexOfWord(assignedValue, "From{ {", 0, false, false) == -1 && !TextSearch.EndsWithChar(assignedValue, '+') && !TextSearch.EndsWithChar(assignedValue, '&'))
                            {
                                string combinedValue;
                                if (!StringHelper.StartsWithWord(assignedValue, "CreateObject", false, false) && !StringHelper.StartsWithWord(assignedValue, "Microsoft.VisualBasic.Interaction.CreateObject", false, false))
                                {
                                    // The value is converted by passing the pseudo-statement
                                    // pseudovar = value through StatementConverter and taking the
                                    // text after its equals sign, minus trailing semicolons. If
                                    // the result no longer starts with that assignment, the raw
                                    // value is used. CreateObject values are kept raw.
                                    string pseudoStatement = "pseudovar = " + assignedValue;
                                    pseudoStatement = StatementConverter.Convert(pseudoStatement, true, false, null, true, "");
                                    if (TextSearch.StartsWith(pseudoStatement.TrimStart(), "pseudovar = "))
                                    {
                                        int pseudoEquals = pseudoStatement.IndexOf('=');
                                        combinedValue = pseudoStatement.Substring(pseudoEquals + 1).TrimStart().TrimEnd(';');
                                    }
                                    else
                                    {
                                        combinedValue = assignedValue;
                                    }
                                }
                                else
                                {
                                    combinedValue = assignedValue;
                                }
                                // Trace: Dim x As Integer followed later by x = 5 becomes Dim x As
                                // Integer = 5, and the later line is overwritten with the marker
                                // text ignore.
                                if (nullEqualsIndex == -1)
                                {
                                    line = line + " = " + combinedValue;
                                }
                                else if (initializedToNull)
                                {
                                    line = line.Substring(0, nullEqualsIndex).TrimEnd() + " = " + combinedValue;
                                }
                                lines[assignmentIndex] = "ignore";
                            }
                        }
                        else if (nullEqualsIndex == -1)
                        {
                            assignedLater = true;
                        }
                        else if (initializedToNull)
                        {
                            assignedLater = true;
                            line = line.Substring(0, nullEqualsIndex).TrimEnd();
                        }
                    }
                }
            }
            if (!isField)
            {
                // Unused-local handling runs only when checkUnused is set, the conversion is not a
                // complete file that declares types, and one of the two options is on. Names found
                // anywhere in excludedNames, including as part of a longer name since Contains is
                // used, and names with the temporary-variable prefix are kept.
                if (checkUnused)
                {
                    if (!ConversionSession.IsCompleteFile || !ConversionSession.HasTypes)
                    {
                        if (Options.CommentUnusedLocals || Options.RemoveUnusedLocals)
                        {
                            if (!excludedNames.Contains(name) && !TextSearch.StartsWith(name, Conversion.TempPrefix))
                            {
                                // A local with a non-trivial initializer or As New counts as
                                // initialized and is kept even if never used, so the work its
                                // initializer does is not lost.
                                bool initialized = false;
                                int initEquals = line.IndexOf('=');
                                if (initEquals > -1)
                                {
                                    string initializer = line.Substring(initEquals + 1).Trim();
                                    if (initializer.Length > 0 && !Conversion.IsTrivialValue(initializer))
                                    {
                                        initialized = true;
                                    }
                                }
                                else if (StringHelper.IndexOfWord(line, "As New", 0, false, false) > -1)
                                {
                                    initialized = true;
                                }
                                int usageIndex;
                                // Usage is searched from the line after the declaration.
                                if (!initialized && !BlockScanner.IsUsedLater(lines, name, Scope.Local, lineIndex + 1, false, false, out usageIndex, ""))
                                {
                                    // Commenting out takes precedence when both options are set;
                                    // removal leaves an empty line.
                                    if (Options.CommentUnusedLocals)
                                    {
                                        Warnings.Add(WarningKind.CommentedUnusedLocalVariable);
                                        line = LineHelper.CommentOut(line);
                                        return;
                                    }
                                    if (Options.RemoveUnusedLocals)
                                    {
                                        line = "";
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            bool isConst = false;
            string typeName = "";
            string defaultValue = "";
            bool isAnonymousType = false;
            bool isArray = false;
            bool isArrayInitializer = false;
            bool hasDeferredPart = false;
            string deferredPart = "";
            bool isShared = false;
            bool isReadOnly = false;
            string modifiers;
            // A field counts as Const when the keyword appears anywhere in the line, a local only
            // when the line starts with it; fields also get their C# access modifiers here, with
            // the structure-member flag passed along.
            if (isField)
            {
                if (StringHelper.IndexOfWord(line, Keywords.Const, 0, false, false) > -1)
                {
                    isConst = true;
                }
                modifiers = TypeNames.ToCSharpModifiers(accessModifier, isStructureMember);
            }
            else
            {
                modifiers = "";
                if (StringHelper.StartsWithWord(line.TrimStart(), Keywords.Const, false, false))
                {
                    isConst = true;
                }
            }
            if (isConst)
            {
                // Date constants cannot be C# const, because DateTime is not a constant type
                // there, so they stay non-constant.
                if (StringHelper.IndexOfWord(line, "As", 0, false, false) > -1 && (StringHelper.IndexOfWord(line, "As Date", 0, false, false) > -1 || StringHelper.IndexOfWord(line, "As DateTime", 0, false, false) > -1 || StringHelper.IndexOfWord(line, "As System.DateTime", 0, false, false) > -1))
                {
                    isConst = false;
                }
                else
                {
                    // Otherwise the value is converted first, so the checks below see converted
                    // text. vbCrLf and ControlChars.CrLf become a quoted carriage-return and
                    // line-feed escape literal, which keeps the declaration constant.
                    TypeConverter.ConvertConstantExpression(ref line);
                    VBFunctions.ConvertConstants(ref line, true);
                    DateLiterals.Convert(ref line);
                    if (line.Length > "Microsoft.VisualBasic.Constants.vbCrLf".Length && StringHelper.IndexOfCode(line, "Microsoft.VisualBasic.Constants.vbCrLf", 0, false, false) > -1)
                    {
                        StringHelper.ReplaceWord(ref line, "Microsoft.VisualBasic.Constants.vbCrLf", "\"\\r\\n\"", true, false, false);
                    }
                    else if (line.Length > "Microsoft.VisualBasic.ControlChars.CrLf".Length && StringHelper.IndexOfCode(line, "Microsoft.VisualBasic.ControlChars.CrLf", 0, false, false) > -1)
                    {
                        StringHelper.ReplaceWord(ref line, "Microsoft.VisualBasic.ControlChars.CrLf", "\"\\r\\n\"", true, false, false);
                    }
                    else if (line.IndexOf('(') > -1)
                    {
                        if (StringHelper.IndexOfCode(line, "= Convert.", 0, false, false) > -1 || StringHelper.IndexOfCode(line, "=Convert.", 0, false, false) > -1 || StringHelper.IndexOfCode(line, "ChrW(", 0, false, false) > -1 || StringHelper.IndexOfCode(line, "Chr(", 0, false, false) > -1 || StringHelper.IndexOfCode(line, "AscW(", 0, false, false) > -1 || StringHelper.IndexOfCode(line, "Asc(", 0, false, false) > -1 || StringHelper.IndexOfCode(line, ".ToString()", 0, false, false) > -1)
                        {
                            isConst = false;
                        }
                    }
                    else
                    {
                        // Without parentheses, a + with a string expression on either side, as
                        // TypeInference judges the operands next to the first +, also drops the
                        // Const.
                        int plusIndex = line.IndexOf('+');
                        if (plusIndex > -1)
                        {
                            string leftOperand = LineHelper.GetOperandBefore(line, plusIndex, OperandMode.None);
                            if (TypeInference.IsStringExpression(leftOperand))
                            {
                                isConst = false;
                            }
                            else
                            {
                                string rightOperand = LineHelper.GetOperandAfter(line, plusIndex, OperandMode.None);
                                if (TypeInference.IsStringExpression(rightOperand))
                                {
                                    isConst = false;
                                }
                            }
                        }
                    }
                }
                // A dropped Const becomes ReadOnly in a module, where static is added further
                // down, Shared ReadOnly in other types, and Dim for a local, with accessModifier
                // set to Dim so the local's type later replaces that keyword.
                if (!isConst)
                {
                    if (isField)
                    {
                        if (isModuleMember)
                        {
                            StringHelper.ReplaceWord(ref line, Keywords.Const, Keywords.ReadOnly, false, false, false);
                        }
                        else
                        {
                            StringHelper.ReplaceWord(ref line, Keywords.Const, Keywords.Shared + " " + Keywords.ReadOnly, false, false, false);
                        }
                    }
                    else
                    {
                        StringHelper.ReplaceWord(ref line, Keywords.Const, Keywords.Dim, false, false, false);
                        accessModifier = Keywords.Dim;
                    }
                }
            }
            // Locals are registered in SymbolTable at the end; fields only when initializers are
            // being deferred.
            bool registerVariable = deferInitializers || !isField;
            bool isShadows = false;
            if (isField)
            {
                // Shadows is removed here and re-added as new in front of the type further down.
                if (StringHelper.IndexOfWord(line, Keywords.Shadows, 0, false, false) > -1)
                {
                    StringHelper.ReplaceWord(ref line, Keywords.Shadows + " ", "", false, false, false);
                    isShadows = true;
                }
                if (!isConst)
                {
                    // WithEvents is removed and reported through withEvents; Shared becomes
                    // static; ReadOnly Static is reordered to Static ReadOnly so the modifier
                    // replacement further down, which expects static before readonly, matches.
                    if (StringHelper.IndexOfWord(line, Keywords.WithEvents, 0, false, false) > -1)
                    {
                        StringHelper.ReplaceWord(ref line, Keywords.WithEvents + " ", "", false, false, false);
                        withEvents = true;
                    }
                    if (StringHelper.IndexOfWord(line, Keywords.Shared + " ", 0, false, false) > -1)
                    {
                        isShared = true;
                        StringHelper.ReplaceWord(ref line, Keywords.Shared + " ", Keywords.Static + " ", false, false, false);
                    }
                    if (StringHelper.IndexOfWord(line, Keywords.ReadOnly + " ", 0, false, false) > -1)
                    {
                        isReadOnly = true;
                        StringHelper.ReplaceWord(ref line, Keywords.ReadOnly + " ", Keywords.ReadOnly + " ", false, false, false);
                        StringHelper.ReplaceWord(ref line, Keywords.ReadOnly + " " + Keywords.Static, Keywords.Static + " " + Keywords.ReadOnly, false, false, false);
                    }
                    // Module fields that are not structure members and not already static get
                    // static inserted after Public, Friend or Private; a module field with none of
                    // these words gets no static here.
                    if (isModuleMember && !isShared && !isStructureMember)
                    {
                        isShared = true;
                        StringHelper.ReplaceWord(ref line, Keywords.Public + " ", Keywords.Public + " " + Keywords.Static + " ", false, false, false);
                        StringHelper.ReplaceWord(ref line, Keywords.Friend + " ", Keywords.Friend + " " + Keywords.Static + " ", false, false, false);
                        StringHelper.ReplaceWord(ref line, Keywords.Private + " ", Keywords.Private + " " + Keywords.Static + " ", false, false, false);
                    }
                }
            }
            bool assignedNothing = false;
            int equalsIndex;
            if (line.IndexOf('=') > -1)
            {
                // = Nothing is normalized and, when the line ends with it and has only one equals
                // sign, removed; assignedNothing then makes the default value of the type the
                // initializer, so Dim n As Integer = Nothing gets the default value of its type.
                line = line.Replace("=" + Keywords.Nothing, "= " + Keywords.Nothing);
                if (TextSearch.EndsWith(line, "= " + Keywords.Nothing) && line.IndexOf('=') == line.LastIndexOf('='))
                {
                    line = line.Replace("= " + Keywords.Nothing, "").TrimEnd(' ');
                    assignedNothing = true;
                }
                equalsIndex = line.IndexOf('=');
            }
            else
            {
                equalsIndex = -1;
            }
            int typeStart = 0;
            int asIndex = StringHelper.IndexOfCode(line, " " + Keywords.As + " ", 0, false, false);
            // An As after the first equals sign belongs to the initializer, for example inside a
            // lambda's parameter list, and is ignored.
            if (equalsIndex > -1 && asIndex > equalsIndex)
            {
                asIndex = -1;
            }
            if (asIndex > 0)
            {
                // Only when that As is part of As New is the New expression moved into an
                // initializer by ConvertAsNew; the equals index then has to be read again.
                if (asIndex == StringHelper.IndexOfCode(line, " " + Keywords.As + " " + Keywords.New + " ", 0, false, false))
                {
                    ExpressionConverter.ConvertAsNew(ref line, asIndex + 1);
                    equalsIndex = line.IndexOf('=');
                }
            }
            string genericArgs;
            // Generic arguments within the declared type, up to the initializer, are converted and
            // returned in genericArgs for use when the type is written in front of the name.
            TypeConverter.ConvertGenericArguments(ref line, out genericArgs, true, 0, equalsIndex);
            equalsIndex = line.IndexOf('=');
            string inferredType = "";
            string inferredGenericArgs = "";
            string inferredArrayRank = "";
            string deferredValue = "";
            // An equals sign at index 0 does not count as an initializer.
            bool hasInitializer = equalsIndex > 0;
            if (hasInitializer)
            {
                // A line ending with a closing brace has a brace initializer; its kind is decided
                // by the word before the matching opening brace.
                if (TextSearch.EndsWithChar(line, '}'))
                {
                    int openBrace = BracketHelper.FindOpening(line, line.Length - 1, BracketKind.Curly);
                    if (openBrace > -1)
                    {
                        string beforeBrace = LineHelper.GetOperandBefore(line, openBrace, OperandMode.None).Trim();
                        // From marks a collection initializer, which is left as it is here.
                        if (!StringHelper.EndsWithWord(beforeBrace, Keywords.From, false, false))
                        {
                            if (StringHelper.EndsWithWord(beforeBrace, Keywords.With, false, false))
                            {
                                // New With { ... } is an anonymous type. Each .Member = value
                                // inside it is registered as a variable named name.Member with the
                                // type TypeInference infers, so later member access through the
                                // variable can be typed.
                                if (TextSearch.StartsWith(line.Substring(equalsIndex + 1).TrimStart(), Keywords.New))
                                {
                                    isAnonymousType = true;
                                    string initializerText = line.Substring(equalsIndex + 1);
                                    if (StringHelper.StartsWithWord(TextSearch.RemoveWhitespace(initializerText), Keywords.NewOperator + Keywords.With + "{", false, false))
                                    {
                                        // The member list is read from the first brace of the
                                        // initializer; only targets containing a dot, such as
                                        // .Name, are registered.
                                        int memberOpen = initializerText.IndexOf('{');
                                        int memberClose = BracketHelper.FindClosing(initializerText, memberOpen, BracketKind.Curly);
                                        if (memberClose > -1)
                                        {
                                            string memberList = BracketHelper.GetContents(initializerText, memberOpen, memberClose).Trim();
                                            string[] memberParts = StringHelper.SplitCode(memberList, ',', false);
                                            foreach (string memberPart in memberParts)
                                            {
                                                int memberEquals = memberPart.IndexOf('=');
                                                if (memberEquals > -1)
                                                {
                                                    string memberTarget = memberPart.Substring(0, memberEquals).Trim();
                                                    int memberDot = memberTarget.LastIndexOf('.');
                                                    if (memberDot > -1)
                                                    {
                                                        string memberName = memberTarget.Substring(memberDot + 1);
                                                        string memberValue = memberPart.Substring(memberEquals + 1).Trim();
                                                        string memberType;
                                                        string memberGeneric;
                                                        string memberRank;
                                                        if (memberName.Length > 0 && memberValue.Length > 0 && TypeInference.TryInferType(memberValue, true, out memberType, out memberGeneric, out memberRank))
                                                        {
                                                            SymbolTable.AddVariable(name + "." + memberName, "", false, "", memberType, memberGeneric, memberRank, false, false, (memberRank.Length > 0), false, false, false, false, false, false, false);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Plain braces are an array initializer.
                                isArrayInitializer = true;
                                isArray = true;
                                int newIndex = StringHelper.IndexOfCode(line, "= " + Keywords.New, 0, false, false);
                                if (newIndex > 0 && newIndex == equalsIndex)
                                {
                                    // Without an As clause, and when not targeting legacy C#, =
                                    // New Object() {...} loses its New Object() part, leaving =
                                    // {...}; the removed span runs from New to the last closing
                                    // parenthesis before the brace.
                                    bool isObjectArray = asIndex == -1 && !ProjectInfo.TargetsLegacyCSharp && StringHelper.StartsWithWord(line.Substring(newIndex), "= " + Keywords.New + " " + Keywords.Object + "()", false, false);
                                    if (isObjectArray)
                                    {
                                        int newKeywordIndex = StringHelper.IndexOfWord(line, Keywords.New, newIndex, false, false);
                                        int closeParen = line.LastIndexOf(')', openBrace);
                                        line = line.Remove(newKeywordIndex, 1 + closeParen - newKeywordIndex);
                                        StringHelper.CollapseSpaces(ref line);
                                    }
                                    else
                                    {
                                        // Any other New array expression is split off into
                                        // deferredPart, which is appended again once the type has
                                        // been placed, and the declaration is treated as having no
                                        // initializer.
                                        hasDeferredPart = true;
                                        deferredPart = " " + line.Substring(newIndex);
                                        line = line.Substring(0, newIndex).TrimEnd(' ');
                                        hasInitializer = false;
                                    }
                                }
                                else
                                {
                                    // Braces with no New take their rank from the bounds extracted
                                    // from the declaration: an arrayRank of [,] has one comma, so
                                    // rank 2 is passed to the initializer conversion.
                                    ExpressionConverter.ExtractArrayBounds(ref line, out arrayRank, "");
                                    int rank = 1 + StringHelper.CountChar(arrayRank, ',', false);
                                    LineHelper.ConvertInitializerRank(ref line, rank);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without a brace initializer, )= is spaced to ) =, and a declaration with
                    // parentheses before As or directly before the equals sign is an array whose
                    // initializer, as in Dim a() As Integer = GetValues(), is split off into
                    // deferredPart and re-appended later.
                    StringHelper.ReplaceText(ref line, ")=", ") =", false, false, false);
                    int parenEqualsIndex = StringHelper.IndexOfCode(line, ") =", 0, false, false);
                    if (StringHelper.IndexOfCode(line, ") " + Keywords.As, 0, false, false) > 0 || parenEqualsIndex > 0 && parenEqualsIndex < equalsIndex)
                    {
                        isArray = true;
                        equalsIndex = line.IndexOf('=');
                        hasDeferredPart = true;
                        deferredPart = " " + line.Substring(equalsIndex);
                        line = line.Substring(0, equalsIndex).TrimEnd(' ');
                        hasInitializer = false;
                    }
                }
                if (hasInitializer)
                {
                    asIndex = StringHelper.IndexOfCode(line, " " + Keywords.As + " ", 0, false, false);
                    if (equalsIndex > -1 && asIndex > equalsIndex)
                    {
                        asIndex = -1;
                    }
                    // With an explicit type, it is read between As and the equals sign. A local
                    // typed Object may be replaced: by var with UseVar, recording the
                    // initializer's inferred type for SymbolTable, or by the inferred explicit
                    // type with InferExplicitTypes, whose generic arguments are put in C#
                    // angle-bracket form and whose names go through ReplaceTypeNames.
                    if (asIndex > 0)
                    {
                        typeStart = asIndex + 2 + Keywords.As.Length;
                        equalsIndex = line.IndexOf('=');
                        typeName = line.Substring(typeStart, equalsIndex - typeStart).Trim();
                        if (!isField && (Options.InferExplicitTypes || Options.UseVar) && TypeInference.ParseType(typeName) == VariableType.Object)
                        {
                            if (Options.UseVar)
                            {
                                StringHelper.ReplaceRange(ref line, typeStart, typeName.Length, Keywords.Var);
                                equalsIndex = line.IndexOf('=');
                                typeName = Keywords.Var;
                                InferInitializerType(line, equalsIndex, out inferredType, out inferredGenericArgs, out inferredArrayRank);
                            }
                            else if (Options.InferExplicitTypes)
                            {
                                string explicitValue = line.Substring(equalsIndex + 1).Trim();
                                string explicitType;
                                string explicitGeneric;
                                string explicitRank;
                                if (TypeInference.TryInferType(explicitValue, true, out explicitType, out explicitGeneric, out explicitRank))
                                {
                                    if (explicitGeneric.Length > 0)
                                    {
                                        if (TextSearch.StartsWith(explicitGeneric, "(Of "))
                                        {
                                            genericArgs = GenericHelper.ToCSharp(explicitGeneric);
                                        }
                                        else if (TextSearch.StartsWithChar(explicitGeneric, '<'))
                                        {
                                            genericArgs = explicitGeneric;
                                        }
                                        ReplaceTypeNames(ref genericArgs);
                                    }
                                    StringHelper.ReplaceRange(ref line, typeStart, typeName.Length, explicitType);
                                    equalsIndex = line.IndexOf('=');
                                    typeName = explicitType;
                                    arrayRank = explicitRank;
                                }
                            }
                        }
                    }
                    else if (isAnonymousType)
                    {
                        // An anonymous type can only be held by var.
                        typeName = Keywords.Var;
                    }
                    else
                    {
                        // Without As, the type starts as Object and TryInferTypeFromSuffix may
                        // derive it from a type character; failing that, a Const has its type
                        // inferred from the value, and a local becomes var when InferObjectAsVar
                        // or UseVar is set, or gets an explicitly inferred type. Fields stay
                        // Object.
                        typeName = Keywords.Object;
                        if (!ExpressionConverter.TryInferTypeFromSuffix(ref line, ref typeName, out equalsIndex, ref asIndex, ref typeStart))
                        {
                            if (isConst)
                            {
                                DeclarationParser.InferType(line, ref typeName, out equalsIndex);
                            }
                            else
                            {
                                equalsIndex = line.IndexOf('=');
                                if (!isField && equalsIndex > -1)
                                {
                                    arrayRank = "";
                                    if (ExpressionConverter.InferObjectAsVar)
                                    {
                                        typeName = Keywords.Var;
                                        InferInitializerType(line, equalsIndex, out inferredType, out inferredGenericArgs, out inferredArrayRank);
                                    }
                                    else if (Options.UseVar)
                                    {
                                        typeName = Keywords.Var;
                                        InferInitializerType(line, equalsIndex, out inferredType, out inferredGenericArgs, out inferredArrayRank);
                                    }
                                    else if (Options.InferExplicitTypes)
                                    {
                                        string implicitValue = line.Substring(equalsIndex + 1).Trim();
                                        string implicitType;
                                        string implicitGeneric;
                                        string implicitRank;
                                        if (TypeInference.TryInferType(implicitValue, true, out implicitType, out implicitGeneric, out implicitRank))
                                        {
                                            if (implicitGeneric.Length > 0)
                                            {
                                                if (TextSearch.StartsWith(implicitGeneric, "(Of "))
                                                {
                                                    genericArgs = GenericHelper.ToCSharp(implicitGeneric);
                                                }
                                                else if (TextSearch.StartsWithChar(implicitGeneric, '<'))
                                                {
                                                    genericArgs = implicitGeneric;
                                                }
                                                ReplaceTypeNames(ref genericArgs);
                                            }
                                            typeName = implicitType;
                                            arrayRank = implicitRank;
                                        }
                                    }
                                    // A bare brace initializer after the equals sign gets new[] in
                                    // front, since C# cannot infer a type for var x = {1, 2}.
                                    InsertArrayCreation(ref line, equalsIndex + 1);
                                }
                            }
                        }
                    }
                    string initializerValue = line.Substring(equalsIndex + 1).Trim();
                    // C# does not let an instance field initializer use other instance members, so
                    // for a non-constant, non-static, non-readonly field of a named class the
                    // initializer is checked against the class's members. A member name found in
                    // it, other than after New, marks an instance reference. Methods count only
                    // when they take parameters, the name is followed by (, CallMatcher accepts
                    // the text as a call, and one of their parameters is Optional or a ParamArray.
                    if (isField && !isConst && className.Length > 0 && !isShared && !isReadOnly && initializerValue.Length > 0)
                    {
                        bool referencesInstanceMember = false;
                        bool callsMethodWithOptionalParameters = false;
                        List<MemberInfo> members = SymbolTable.GetClassMembers();
                        if (members != null)
                        {
                            foreach (MemberInfo member in members)
                            {
                                if (StringHelper.IndexOfWord(initializerValue, member.Name, 0, false, false) > -1 && StringHelper.IndexOfWord(initializerValue, Keywords.New + " " + member.Name, 0, false, false) == -1)
                                {
                                    if (member.IsMethod)
                                    {
                                        // Methods without parameters are passed over.
                                        if (member.ParameterCount <= 0)
                                        {
                                            continue;
                                        }
                                        int callIndex = StringHelper.IndexOfWord(initializerValue, member.Name + "(", 0, false, false);
                                        if (callIndex <= -1)
                                        {
                                            continue;
                                        }
                                        string callTarget;
                                        string callArguments;
                                        int callStart;
                                        int callEnd;
                                        if (!CallMatcher.IsCall(initializerValue, member.Name, callIndex, Scope.ClassLevel, member.IsMethod, member.ReturnType, member.IsShared, member.IsOverloaded, out callTarget, out callArguments, ConversionSession.GetCurrentTypeName(), out callStart, out callEnd, new CallSignature(member.ParameterTypes, false, false, true, member.ParameterCount, member.GenericParameters, false, member.IsMethod), member.DeclaringType != null && member.DeclaringType.IsExtension, false, CodeOrigin.UserCode, false))
                                        {
                                            continue;
                                        }
                                        foreach (ParameterInfo parameter in member.Parameters)
                                        {
                                            if (parameter.IsOptional || parameter.IsParamArray)
                                            {
                                                callsMethodWithOptionalParameters = true;
                                                break;
                                            }
                                        }
                                        if (!callsMethodWithOptionalParameters)
                                        {
                                            continue;
                                        }
                                        // A call with optional parameters stops the member scan;
                                        // it is handled together with instance references below.
                                        break;
                                    }
                                    referencesInstanceMember = true;
                                    break;
                                }
                            }
                        }
                        // Such an initializer is removed from the line; when initializers are
                        // deferred it is kept in deferredValue for registration at the end.
                        if (referencesInstanceMember || callsMethodWithOptionalParameters)
                        {
                            if (deferInitializers)
                            {
                                deferredValue = " = " + initializerValue;
                            }
                            hasInitializer = false;
                            line = line.Substring(0, equalsIndex).TrimEnd();
                        }
                        if (!referencesInstanceMember && !callsMethodWithOptionalParameters)
                        {
                            bool referencesInstance = false;
                            // Otherwise Me, MyBase or an instance field name in the value, other
                            // than after New, also counts as an instance reference.
                            if (StringHelper.IndexOfWord(initializerValue, Keywords.Me, 0, false, true) > -1 || StringHelper.IndexOfWord(initializerValue, Keywords.MyBase, 0, false, true) > -1)
                            {
                                referencesInstance = true;
                            }
                            else
                            {
                                List<string> fieldNames = SymbolTable.GetInstanceFieldNames();
                                if (fieldNames != null)
                                {
                                    foreach (string fieldName in fieldNames)
                                    {
                                        if (StringHelper.IndexOfWord(initializerValue, fieldName, 0, false, false) > -1 && StringHelper.IndexOfWord(initializerValue, Keywords.New + " " + fieldName, 0, false, false) == -1)
                                        {
                                            referencesInstance = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (referencesInstance)
                            {
                                bool canMove = true;
                                string movedInitializer = " = " + initializerValue;
                                // When deferring, the initializer is stored; otherwise
                                // SymbolTable.CanInitializeField decides, and a refusal adds a
                                // warning and leaves the initializer in the line.
                                if (deferInitializers)
                                {
                                    deferredValue = movedInitializer;
                                }
                                else
                                {
                                    string fieldDeclaredName = DeclarationParser.GetDeclaredName(line);
                                    if (!SymbolTable.CanInitializeField(fieldDeclaredName + movedInitializer))
                                    {
                                        Warnings.Add(WarningKind.InstanceFieldsCannotBeInitializedViaOtherInstanceFields);
                                        canMove = false;
                                    }
                                }
                                if (canMove)
                                {
                                    hasInitializer = false;
                                    line = line.Substring(0, equalsIndex).TrimEnd();
                                }
                            }
                            else if (withEvents)
                            {
                                // A WithEvents field's initializer is taken off the line when
                                // Options.IsStaticFieldAllowed accepts the field name.
                                string eventFieldName = DeclarationParser.GetDeclaredName(line);
                                if (Options.IsStaticFieldAllowed(eventFieldName))
                                {
                                    if (deferInitializers)
                                    {
                                        deferredValue = " = " + initializerValue;
                                    }
                                    hasInitializer = false;
                                    line = line.Substring(0, equalsIndex).TrimEnd();
                                }
                            }
                        }
                    }
                    if (hasInitializer)
                    {
                        VariableType declaredType = TypeInference.ParseType(typeName);
                        // A String initializer that is not an array initializer has its literal
                        // and escapes converted, then the line is rebuilt from the equals sign.
                        if (declaredType == VariableType.String && !isArrayInitializer && initializerValue.Length > 0)
                        {
                            VBFunctions.ConvertStringLiteral(ref initializerValue, Options.LineBreakMode == NewLineMode.CrLfToNewLine);
                            TypeConverter.ConvertStringEscapes(ref initializerValue);
                            line = line.Substring(0, equalsIndex + 1) + " " + initializerValue;
                        }
                        // An array initializer gets its element type added by
                        // Conversion.AddArrayType, except for jagged ranks containing ][.
                        if (isArrayInitializer && TextSearch.IndexOf(arrayRank, "][") == -1)
                        {
                            int arrayOpen = line.IndexOf('{');
                            int arrayClose = BracketHelper.FindClosing(line, arrayOpen, BracketKind.Curly);
                            Conversion.AddArrayType(ref line, TypeNames.ToCSharpType(typeName), InitializerKind.ArrayType, arrayOpen, ref arrayClose);
                        }
                    }
                }
            }
            if (!hasInitializer)
            {
                // Without an initializer, any parenthesis marks an array. Dim a(3) with no As, no
                // deferred part and the parentheses closing the line after an identifier gets As
                // Object appended, so it is typed as an Object array.
                int parenIndex = line.IndexOf('(');
                isArray = parenIndex > -1;
                if (isArray)
                {
                    if (asIndex == -1 && !hasDeferredPart && BracketHelper.FindLastClosing(line, parenIndex, BracketKind.Round) == line.Length - 1 && parenIndex - 1 > 0 && Identifiers.IsIdentifierChar(StringHelper.PreviousChar(line, parenIndex - 1)))
                    {
                        line = line + " As Object";
                    }
                    string dimensions = ExpressionConverter.GetArrayDimensions(line);
                    string bounds = "";
                    ExpressionConverter.ExtractArrayBounds(ref line, out bounds, "");
                    // Bounds with no sizes, only brackets, commas and spaces, go through
                    // ConvertArrayDeclaration, which may also produce a deferred part; sized
                    // bounds are kept as the rank text.
                    if (StringHelper.ContainsOnly(bounds, "[] ,"))
                    {
                        ExpressionConverter.ConvertArrayDeclaration(line, genericArgs, bounds, dimensions, out arrayRank, out deferredPart, out hasDeferredPart, out isArrayInitializer);
                    }
                    else
                    {
                        arrayRank = bounds;
                    }
                }
                // The type is everything after As; without As it starts as Object and, when a
                // deferred part exists, a local may still be switched to var from the combined
                // declaration and initializer text.
                asIndex = StringHelper.IndexOfCode(line, " " + Keywords.As + " ", 0, false, false);
                if (asIndex > 0)
                {
                    typeStart = asIndex + 2 + Keywords.As.Length;
                    typeName = line.Substring(typeStart).Trim();
                }
                else
                {
                    typeName = Keywords.Object;
                    if (!ExpressionConverter.TryInferTypeFromSuffix(ref line, ref typeName, out equalsIndex, ref asIndex, ref typeStart))
                    {
                        if (hasDeferredPart)
                        {
                            string combined = line + deferredPart;
                            int combinedEquals = combined.IndexOf('=');
                            if (!isField && combinedEquals > -1)
                            {
                                arrayRank = "";
                                if (ExpressionConverter.InferObjectAsVar)
                                {
                                    typeName = Keywords.Var;
                                    InferInitializerType(combined, combinedEquals, out inferredType, out inferredGenericArgs, out inferredArrayRank);
                                }
                                InsertArrayCreation(ref combined, combinedEquals + 1);
                            }
                        }
                    }
                }
            }
            string csGenericArgs;
            // Inferred generic arguments, type and rank, when present, are what gets registered;
            // the written type still comes from typeName.
            if (inferredGenericArgs.Length > 0)
            {
                csGenericArgs = GenericHelper.ToCSharp(inferredGenericArgs);
            }
            else
            {
                csGenericArgs = genericArgs;
            }
            string csType = TypeNames.ToCSharpType(typeName);
            string csInferredType;
            if (inferredType.Length > 0)
            {
                csInferredType = TypeNames.ToCSharpType(inferredType);
            }
            else
            {
                csInferredType = csType;
            }
            string csArrayRank;
            if (inferredArrayRank.Length > 0)
            {
                csArrayRank = LineHelper.ConvertArrayRank(inferredArrayRank);
                isArray = true;
            }
            else
            {
                csArrayRank = arrayRank;
            }
            if (hasInitializer)
            {
                StringHelper.ReplaceText(ref line, Keywords.New + " " + typeName, Keywords.New + " " + typeName, false, false, false);
            }
            // After an = Nothing, arrays get the Nothing keyword and other types the default for
            // the inferred C# type. A local with no initializer, no deferred part and
            // skipDefaultValue off also gets a default, because C# requires a local to be assigned
            // before it is read while Visual Basic locals start at their default; array locals
            // with an array initializer get none. Fields get none except after = Nothing.
            if (assignedNothing)
            {
                if (isArray)
                {
                    defaultValue = Keywords.Nothing;
                }
                else
                {
                    defaultValue = DefaultValues.GetDefault(csInferredType, csGenericArgs, false);
                }
            }
            else if (!isField && !hasInitializer && !hasDeferredPart && !skipDefaultValue)
            {
                if (isArray)
                {
                    if (!isArrayInitializer)
                    {
                        defaultValue = Keywords.Nothing;
                    }
                }
                else
                {
                    defaultValue = DefaultValues.GetDefault(csType, genericArgs, false);
                }
            }
            if (defaultValue.Length > 0)
            {
                defaultValue = " = " + defaultValue;
            }
            // typeStart stays 0 when no As clause was located, so the default is appended at the
            // end. Otherwise the As clause is replaced by the default, or just removed when the
            // variable is assigned later or no default applies. For a local Dim count As Integer
            // with default 0 the line becomes Dim count = 0, and the step below replaces Dim with
            // the C# type.
            if (typeStart == 0)
            {
                line = line + defaultValue;
            }
            else if (defaultValue.Length > 0 && (isField || !hasInitializer))
            {
                if (assignedLater)
                {
                    StringHelper.ReplaceText(ref line, " " + Keywords.As + " " + typeName, "", false, false, false);
                }
                else
                {
                    StringHelper.ReplaceText(ref line, " " + Keywords.As + " " + typeName, defaultValue, false, false, false);
                }
            }
            else
            {
                StringHelper.ReplaceText(ref line, " " + Keywords.As + " " + typeName, "", false, false, false);
            }
            // Constants: the access and Const words are replaced with the C# modifiers, const and
            // the type, so Private Const Max = 5 becomes private const, the type, and Max = 5;
            // Shadows puts new before const, and a local Const gets its type after the keyword.
            // Constants are registered with the constant flag set.
            if (isConst)
            {
                if (isField)
                {
                    if (modifiers.Length > 0)
                    {
                        if (accessModifier.Length > 0)
                        {
                            StringHelper.ReplaceWord(ref line, accessModifier + " " + Keywords.Const + " ", modifiers + " " + Keywords.Const + " " + csType + " ", false, false, false);
                        }
                        else
                        {
                            StringHelper.ReplaceWord(ref line, Keywords.Const + " ", modifiers + " " + Keywords.Const + " " + csType + " ", false, false, false);
                        }
                    }
                    if (isShadows)
                    {
                        StringHelper.ReplaceWord(ref line, Keywords.Const + " ", Keywords.New + " " + Keywords.Const + " ", false, false, false);
                    }
                }
                else
                {
                    StringHelper.ReplaceText(ref line, Keywords.Const + " ", Keywords.Const + " " + csType + " ", false, false, false);
                }
                if (registerVariable)
                {
                    SymbolTable.AddVariable(name, className, isField, modifiers, csType, "", arrayRank, false, false, false, false, false, true, false, false, false, false);
                }
            }
            else
            {
                // The full written type joins type, generic arguments and array rank. For fields
                // the replaced text starts at the access word, so it gives way to the C#
                // modifiers, new when shadowing, static and readonly as set, and the type; a field
                // with no access word gets them inserted after the indentation. For locals the Dim
                // word is replaced by the type.
                string fullType = csType + genericArgs + arrayRank;
                if (isField)
                {
                    string accessPrefix;
                    if (accessModifier.Length == 0)
                    {
                        accessPrefix = "";
                    }
                    else
                    {
                        accessPrefix = accessModifier + " ";
                    }
                    string modifierPrefix;
                    if (modifiers.Length > 0)
                    {
                        modifierPrefix = modifiers + " ";
                    }
                    else
                    {
                        modifierPrefix = "";
                    }
                    string newPrefix;
                    if (isShadows)
                    {
                        newPrefix = Keywords.New + " ";
                    }
                    else
                    {
                        newPrefix = "";
                    }
                    if (isShared && isReadOnly)
                    {
                        // Shared and ReadOnly together match access, static and readonly as one
                        // block, which the earlier reordering makes possible.
                        StringHelper.ReplaceText(ref line, accessPrefix + Keywords.Static + " " + Keywords.ReadOnly + " ", modifierPrefix + newPrefix + Keywords.Static + " " + Keywords.ReadOnly + " " + fullType + " ", false, false, false);
                    }
                    else if (isShared)
                    {
                        StringHelper.ReplaceText(ref line, accessPrefix + Keywords.Static + " ", modifierPrefix + newPrefix + Keywords.Static + " " + fullType + " ", false, false, false);
                    }
                    else if (isReadOnly)
                    {
                        StringHelper.ReplaceText(ref line, accessPrefix + Keywords.ReadOnly + " ", modifierPrefix + newPrefix + Keywords.ReadOnly + " " + fullType + " ", false, false, false);
                    }
                    else if (accessPrefix.Length == 0)
                    {
                        line = StringHelper.GetIndentation(line) + modifierPrefix + newPrefix + fullType + " " + line.TrimStart();
                    }
                    else
                    {
                        StringHelper.ReplaceText(ref line, accessPrefix, modifierPrefix + newPrefix + fullType + " ", false, false, false);
                    }
                }
                else
                {
                    StringHelper.ReplaceText(ref line, accessModifier + " ", fullType + " ", false, false, false);
                }
                if (registerVariable)
                {
                    // Registration uses the inferred type, generics and rank when known; Protected
                    // access is flagged.
                    SymbolTable.AddVariable(name, className, isField, modifiers, csInferredType, csGenericArgs, csArrayRank, withEvents, isShared, isArray || DeclarationParser.IsArrayType(csInferredType), false, accessModifier == "Protected", false, false, false, false, false);
                }
                if (!deferInitializers)
                {
                    string fieldType;
                    FieldKind fieldKind;
                    // A field already known to SymbolTable with a field kind has that kind set
                    // again.
                    if (isField && SymbolTable.TryGetField(name, out fieldType, out fieldKind) && fieldKind != FieldKind.None)
                    {
                        SymbolTable.SetFieldKind(name, fieldKind);
                    }
                }
                if (hasDeferredPart)
                {
                    // The deferred initializer is appended only now, after the type has been
                    // written in front of the name.
                    line = line + deferredPart;
                }
                // Late binding: on non-legacy targets, for non-array declarations not being
                // deferred, an Object or var variable used late-bound is switched to dynamic,
                // because C# only compiles member calls on such a variable when it is dynamic. A
                // var local counts when its line mentions CreateObject.
                if (!ProjectInfo.TargetsLegacyCSharp && !deferInitializers && csArrayRank.Length == 0)
                {
                    bool usesDynamic = false;
                    if (!isField && csType == Keywords.Var)
                    {
                        if (StringHelper.IndexOfCode(line, "CreateObject", 0, false, false) > -1)
                        {
                            StringHelper.ReplaceWord(ref line, Keywords.Var, Keywords.Dynamic, false, false, true);
                            usesDynamic = true;
                        }
                    }
                    else if (csType == Keywords.Object && lines != null)
                    {
                        // An Object field counts when its line mentions CreateObject or when a
                        // later reference through name. up to the end of its structure, module or
                        // class assigns to it, per TypeNames.IsAssignmentTo; with no end found,
                        // the scan runs to the last line.
                        if (isField)
                        {
                            if (StringHelper.IndexOfCode(line, "CreateObject", 0, false, false) > -1)
                            {
                                StringHelper.ReplaceWord(ref line, Keywords.Object, Keywords.Dynamic, false, false, true);
                                usesDynamic = true;
                            }
                            else
                            {
                                int endIndex;
                                if (isStructureMember)
                                {
                                    endIndex = BlockScanner.FindStructureEnd(lines, lineIndex);
                                }
                                else if (isModuleMember)
                                {
                                    endIndex = BlockScanner.FindModuleEnd(lines, lineIndex);
                                }
                                else
                                {
                                    endIndex = BlockScanner.FindClassEnd(lines, lineIndex);
                                }
                                if (endIndex == -1)
                                {
                                    endIndex = lines.Count - 1;
                                }
                                if (endIndex > -1)
                                {
                                    List<string> references = new List<string>();
                                    // CollectReferences gathers references starting with name.
                                    // from the line after the declaration up to endIndex.
                                    BlockScanner.CollectReferences(lines, name + ".", lineIndex + 1, endIndex, false, false, references);
                                    foreach (string reference in references)
                                    {
                                        if (TypeNames.IsAssignmentTo(reference, name))
                                        {
                                            StringHelper.ReplaceWord(ref line, Keywords.Object, Keywords.Dynamic, false, false, true);
                                            usesDynamic = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else if (TextSearch.StartsWith(line.TrimStart(), Keywords.Object + " "))
                        {
                            if (StringHelper.IndexOfCode(line, "CreateObject", 0, false, false) > -1)
                            {
                                StringHelper.ReplaceWord(ref line, Keywords.Object, Keywords.Dynamic, false, false, true);
                                usesDynamic = true;
                            }
                            else
                            {
                                int methodEnd = BlockScanner.FindMethodEnd(lines, lineIndex);
                                for (int i = lineIndex; i < methodEnd; i++)
                                {
                                    string scanned = lines[i].Trim();
                                    if (scanned.Length != 0 && !TextSearch.StartsWith(scanned, App.VBComment))
                                    {
                                        string comment;
                                        LineHelper.RemoveComment(ref scanned, out comment);
                                        if (TypeNames.IsAssignmentTo(scanned, name))
                                        {
                                            StringHelper.ReplaceWord(ref line, Keywords.Object, Keywords.Dynamic, false, false, true);
                                            usesDynamic = true;
                                            break;
                                        }
                                        if (scanned.IndexOf('(') > -1 && scanned.IndexOf('=') > -1 && StringHelper.StartsWithWord(scanned, name, false, false) && scanned.Length > name.Length && StringHelper.NextChar(scanned, name.Length) == '=')
                                        {
                                            int scannedEquals = scanned.IndexOf('=');
                                            if (StringHelper.StartsWithWord(scanned.Substring(scannedEquals + 1).TrimStart(), "CreateObject(", false, false) || StringHelper.StartsWithWord(scanned.Substring(scannedEquals + 1).TrimStart(), "Microsoft.VisualBasic.Interaction.CreateObject(", false, false))
                                            {
                                                StringHelper.ReplaceWord(ref line, Keywords.Object, Keywords.Dynamic, false, false, true);
                                                usesDynamic = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (usesDynamic)
                    {
                        // ConversionState.UsesDynamic records that the output uses dynamic.
                        ConversionState.UsesDynamic = true;
                    }
                }
            }
            // The deferred initializer is registered as name = value together with its context.
            if (deferInitializers && deferredValue.Length > 0 && name.Length > 0)
            {
                SymbolTable.AddDeferredInitializer(name + deferredValue, initializerContext);
            }
        }

        /// <summary>
        /// Puts new[] in front of each non-empty brace group that is not nested in braces or square
        /// brackets, not at the start of the line, and not preceded by ], From or With, so Foo({1,
        /// 2}) becomes Foo(new[] {1, 2}). A parenthesised group right after the braces is passed to
        /// RemoveParentheses. In a declaration ending with = {...}, a [ before the equals sign
        /// means the array type is already written, and that brace is left alone.
        /// </summary>
        public static void AddImplicitArrayCreation(ref string line, bool isDeclaration)
        {
            int openBrace = -1;
            while ((openBrace = StringHelper.IndexOfCode(line, '{', openBrace + 1)) > -1)
            {
                if (App.CancelRequested)
                {
                    return;
                }
                int closeBrace = BracketHelper.FindClosing(line, openBrace, BracketKind.Curly);
                if (closeBrace == -1)
                {
                    // An unbalanced brace ends processing of the line.
                    return;
                }
                if (!BracketHelper.IsInside(line, openBrace, BracketKind.Curly) && !BracketHelper.IsInside(line, openBrace, BracketKind.Square) && line.Substring(0, openBrace).Trim().Length != 0)
                {
                    string contents = BracketHelper.GetContents(line, openBrace, closeBrace).Trim();
                    if (contents.Length != 0)
                    {
                        if (openBrace <= 0 || (StringHelper.PreviousChar(line, openBrace - 1) != ']' && !StringHelper.EndsWithWord(line.Substring(0, openBrace).TrimEnd(), Keywords.From, false, false) && !StringHelper.EndsWithWord(line.Substring(0, openBrace).TrimEnd(), Keywords.With, false, false)))
                        {
                            if (isDeclaration && StringHelper.PreviousChar(line, openBrace - 1) == '=' && closeBrace + 1 == line.Length)
                            {
                                int equalsIndex = line.LastIndexOf('=', openBrace - 1);
                                if (line.LastIndexOf('[', equalsIndex - 1) > -1)
                                {
                                    continue;
                                }
                            }
                            if (closeBrace + 1 < line.Length && StringHelper.NextChar(line, closeBrace + 1) == '(')
                            {
                                int openParen = line.IndexOf('(', closeBrace + 1);
                                ExpressionConverter.RemoveParentheses(ref line, openParen);
                            }
                            line = line.Insert(openBrace, "new[] ");
                            // The index moves past the inserted text so the search resumes after
                            // this brace.
                            openBrace += "new[] ".Length;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Expands a From {{...}, {...}} initializer of a generic List into separate Add calls,
        /// each inner brace group's contents becoming the arguments of one call. With propertyName,
        /// the initializer is replaced by a call to a generated Private Shared property named
        /// propertyName plus Initializer, whose lines are inserted after the current one and build
        /// and return the list. Without it, the line declares a temporary list, and the Add lines
        /// and the original statement using the temporary follow it. lineIndex ends on the last
        /// inserted line.
        /// </summary>
        public static void ConvertCollectionInitializer(ref string line, List<string> lines, ref int lineIndex, bool removeIndent, string propertyName)
        {
            if (line.IndexOf('{') == -1)
            {
                return;
            }
            // From { is first closed up to From{ so one search string finds both spellings.
            StringHelper.ReplaceWord(ref line, Keywords.From + " {", Keywords.From + "{", true, false, false);
            int fromIndex = -1;
            while ((fromIndex = StringHelper.IndexOfWord(line, Keywords.From + "{", fromIndex + 1, false, false)) > -1)
            {
                if (App.CancelRequested)
                {
                    return;
                }
                // From is removed before the checks, so every From{ loses the keyword even when no
                // expansion follows.
                line = line.Remove(fromIndex, Keywords.From.Length);
                // Only a type written with C# angle brackets, optionally followed by (),
                // immediately before the braces is considered, and only when it is List or
                // System.Collections.Generic.List after new.
                if (StringHelper.PreviousChar(line, fromIndex - 1) == '>' || TextSearch.EndsWith(TextSearch.RemoveWhitespace(line.Substring(0, fromIndex)), ">()"))
                {
                    // closeAngle is the last > before the former From position and openAngle its
                    // matching <; the text between them becomes the item type.
                    int closeAngle = line.LastIndexOf('>', fromIndex);
                    int openAngle = BracketHelper.FindOpening(line, closeAngle, BracketKind.Angle);
                    if (openAngle > -1)
                    {
                        if (TextSearch.EndsWith(line.Substring(0, openAngle).TrimEnd(), "new List") || TextSearch.EndsWith(line.Substring(0, openAngle).TrimEnd(), "new System.Collections.Generic.List"))
                        {
                            int braceIndex = line.IndexOf('{', fromIndex);
                            // Expansion requires a second brace right after the first, so a
                            // single-level list such as {1, 2} is left as it is.
                            if (StringHelper.NextChar(line, braceIndex + 1) == '{')
                            {
                                string contents = BracketHelper.GetContents(line, braceIndex, BracketKind.Curly).Trim();
                                List<string> items = new List<string>();
                                string[] parts = StringHelper.SplitCode(contents, ',', false);
                                for (int i = 0; i < parts.Length; i++)
                                {
                                    // Each top-level part is one inner brace group, and its
                                    // contents become the argument text of one Add call.
                                    items.Add(BracketHelper.GetContents(parts[i].Trim(), 0, BracketKind.Curly).Trim());
                                }
                                int closeBrace = BracketHelper.FindClosing(line, braceIndex, BracketKind.Curly);
                                if (closeBrace > -1)
                                {
                                    string indentation = StringHelper.GetIndentation(line);
                                    string innerIndentation = indentation;
                                    if (removeIndent)
                                    {
                                        StringHelper.ReplaceText(ref innerIndentation, Conversion.Indent, "", false, false, false);
                                    }
                                    // newIndex is the last new before the type, the start of the
                                    // span that is replaced.
                                    int newIndex = TextSearch.LastIndexOf(line, "new", openAngle);
                                    string itemType = BracketHelper.GetContents(line, openAngle, BracketKind.Angle).Trim();
                                    string tempName = Conversion.TempVariableName;
                                    if (propertyName.Length > 0)
                                    {
                                        string initializerName = propertyName + "Initializer";
                                        // The span from new through the closing brace is replaced
                                        // by the property name; the property lines inserted after
                                        // the current line are Visual Basic text, with nested
                                        // parts indented one or two Indent units deeper.
                                        StringHelper.ReplaceRange(ref line, newIndex, 1 + closeBrace - newIndex, initializerName);
                                        lineIndex++;
                                        lines.Insert(lineIndex, innerIndentation + "Private Shared Property " + initializerName + "() As List(Of " + itemType + ")");
                                        lineIndex++;
                                        lines.Insert(lineIndex, innerIndentation + Conversion.Indent + "Get");
                                        lineIndex++;
                                        lines.Insert(lineIndex, innerIndentation + Conversion.Indent + Conversion.Indent + "Dim " + tempName + " As List(Of " + itemType + ") = new List(Of " + itemType + ")()");
                                        foreach (string item in items)
                                        {
                                            lineIndex++;
                                            lines.Insert(lineIndex, innerIndentation + Conversion.Indent + Conversion.Indent + tempName + ".Add(" + item + ")");
                                        }
                                        lineIndex++;
                                        lines.Insert(lineIndex, innerIndentation + Conversion.Indent + Conversion.Indent + "return " + tempName);
                                        lineIndex++;
                                        lines.Insert(lineIndex, innerIndentation + Conversion.Indent + "End Get");
                                        lineIndex++;
                                        lines.Insert(lineIndex, innerIndentation + "End Property");
                                    }
                                    else
                                    {
                                        // Trace for x = new List<Point>() From{{1, 2}, {3, 4}}
                                        // with no property name: the line becomes List<Point> temp
                                        // = new List<Point>(); and three lines follow, temp.Add(1,
                                        // 2), temp.Add(3, 4) and x = temp, temp being
                                        // Conversion.TempVariableName.
                                        foreach (string item in items)
                                        {
                                            lineIndex++;
                                            lines.Insert(lineIndex, innerIndentation + tempName + ".Add(" + item + ")");
                                        }
                                        string assignment = line;
                                        StringHelper.ReplaceRange(ref assignment, newIndex, 1 + closeBrace - newIndex, tempName);
                                        assignment = innerIndentation + assignment.TrimStart();
                                        lineIndex++;
                                        lines.Insert(lineIndex, assignment);
                                        line = indentation + "List<" + itemType + "> " + tempName + " = new List<" + itemType + ">();";
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites With {...} initializers: the Key prefix and member dots are removed, and a
        /// member value that refers to an earlier member as .Name gets that member's value text
        /// instead, since a C# initializer cannot refer to its sibling members. New With {.A = 1,
        /// .B = .A + 1} becomes New {A = 1, B = 1 + 1}. With is removed after each match.
        /// </summary>
        public static void ConvertAnonymousTypeInitializer(ref string line)
        {
            if (line.IndexOf('{') == -1)
            {
                return;
            }
            StringHelper.ReplaceWord(ref line, Keywords.With + " {", Keywords.With + "{", true, false, false);
            int withIndex = -1;
            while ((withIndex = StringHelper.IndexOfWord(line, Keywords.With + "{", withIndex + 1, false, false)) > -1)
            {
                if (App.CancelRequested)
                {
                    return;
                }
                bool isAnonymous;
                // The initializer is an anonymous type when the identifier just before With is
                // New; otherwise it is an object initializer on a named type.
                if (StringHelper.EqualsIgnoreCase(Identifiers.GetLastIdentifier(line.Substring(0, withIndex)), Keywords.New))
                {
                    isAnonymous = true;
                }
                else
                {
                    isAnonymous = false;
                }
                int openBrace = line.IndexOf('{', withIndex);
                int closeBrace = BracketHelper.FindClosing(line, openBrace, BracketKind.Curly);
                if (closeBrace > -1)
                {
                    string contents = BracketHelper.GetContents(line, openBrace, closeBrace);
                    if (contents.Length > 0)
                    {
                        Dictionary<string, string> assignedMembers = new Dictionary<string, string>();
                        string converted = "";
                        bool hasMutableMember = false;
                        string[] members = StringHelper.SplitCode(contents, ',', false);
                        for (int i = 0; i < members.Length; i++)
                        {
                            members[i] = members[i].Trim();
                            bool isKey;
                            // Key marks an immutable member in Visual Basic; C# has no such
                            // marker, so it is dropped.
                            if (TextSearch.StartsWith(members[i], "Key "))
                            {
                                members[i] = members[i].Substring("Key ".Length);
                                isKey = true;
                            }
                            else
                            {
                                isKey = false;
                            }
                            // Members not starting with a dot are copied unchanged. A dotted
                            // member without Key is mutable in Visual Basic.
                            if (TextSearch.StartsWithChar(members[i], '.'))
                            {
                                members[i] = members[i].TrimStart('.', ' ');
                                if (!isKey)
                                {
                                    hasMutableMember = true;
                                }
                                int equalsIndex = members[i].IndexOf('=');
                                if (equalsIndex > -1)
                                {
                                    string memberName = members[i].Substring(0, equalsIndex).Trim();
                                    string memberValue = members[i].Substring(equalsIndex + 1).Trim();
                                    foreach (string previousMember in assignedMembers.Keys)
                                    {
                                        int referenceIndex = -1;
                                        while ((referenceIndex = StringHelper.IndexOfCode(memberValue, "." + previousMember, referenceIndex + 1, false, false)) > -1)
                                        {
                                            // A match counts only at the start of the value or
                                            // after a non-identifier character, so .A inside x.A
                                            // is not replaced.
                                            if (referenceIndex == 0 || !Identifiers.IsIdentifierChar(memberValue[referenceIndex - 1]))
                                            {
                                                StringHelper.ReplaceRange(ref memberValue, referenceIndex, ("." + previousMember).Length, assignedMembers[previousMember]);
                                            }
                                        }
                                    }
                                    members[i] = memberName + " = " + memberValue;
                                    // The member's final value, with earlier references already
                                    // substituted, is what later members receive.
                                    assignedMembers.Add(memberName, memberValue);
                                }
                            }
                            if (i > 0)
                            {
                                converted += ", ";
                            }
                            converted += members[i];
                        }
                        // C# anonymous type properties are read-only, so a mutable member in an
                        // anonymous type adds a warning; object initializers on named types do
                        // not.
                        if (hasMutableMember)
                        {
                            if (isAnonymous)
                            {
                                Warnings.Add(WarningKind.EveryFieldInCSharpAnonymousTypeInitializerIsImmutable);
                            }
                        }
                        StringHelper.ReplaceRange(ref line, openBrace + 1, contents.Length, converted);
                    }
                }
                // With is removed even when the braces are unbalanced, so each iteration shortens
                // the line and the loop ends.
                line = line.Remove(withIndex, Keywords.With.Length);
            }
        }

        public static void ConvertPreprocessorDirective(ref string line)
        {
            line = LineHelper.NormalizeDirective(line);
            if (StringHelper.StartsWithWord(line.TrimStart(), "#Disable", false, false) || StringHelper.StartsWithWord(line.TrimStart(), "#Enable", false, false))
            {
                if (StringHelper.StartsWithWord(line.TrimStart(), "#Disable Warning", false, false) || StringHelper.StartsWithWord(line.TrimStart(), "#Enable Warning", false, false))
                {
                    int warningIndex = TextSearch.IndexOf(line, "Warning");
                    int listStart = warningIndex + "Warning".Length;
                    if (listStart < line.Length)
                    {
                        // Trace for #Disable Warning BC42024, "BC40000": the codes split into
                        // BC42024 and "BC40000"; quotes are stripped and the BC prefix removed
                        // from each, giving 42024, 40000, which replaces the original list before
                        // the keywords are rewritten.
                        string warningList = line.Substring(listStart).Trim();
                        string[] warningCodes = StringHelper.SplitCode(warningList, ',', false);
                        string converted = "";
                        for (int i = 0; i < warningCodes.Length; i++)
                        {
                            if (i > 0)
                            {
                                converted += ", ";
                            }
                            string code = warningCodes[i].Trim();
                            if (code.Length > 0)
                            {
                                if (TextSearch.StartsWith(code, "\"") && TextSearch.EndsWith(code, "\""))
                                {
                                    code = code.Substring(1, code.Length - 2).Trim();
                                }
                                if (TextSearch.StartsWith(code, "BC"))
                                {
                                    converted += code.Substring("BC".Length);
                                }
                                else
                                {
                                    converted += code;
                                }
                            }
                            else
                            {
                                converted += code;
                            }
                        }
                        // The list is located again from the end of the Warning keyword so the
                        // replacement lands on the list and not on an earlier copy of its text.
                        int listIndex = TextSearch.IndexOf(line, warningList, listStart);
                        StringHelper.ReplaceRange(ref line, listIndex, warningList.Length, converted);
                    }
                }
                StringHelper.ReplaceText(ref line, "#Disable Warning", "#pragma warning disable", false, false, false);
                StringHelper.ReplaceText(ref line, "#Enable Warning", "#pragma warning restore", false, false, false);
                return;
            }
            // Writing #Else If as #ElseIf first lets one branch handle both spellings.
            StringHelper.ReplaceText(ref line, "#Else If", "#ElseIf", false, false, false);
            if (StringHelper.StartsWithWord(line.TrimStart(), "#IF", true, false))
            {
                StringHelper.ReplaceText(ref line, "#If", "#if", false, false, false);
                // The last Then on the line and the space before it are removed.
                int thenIndex = StringHelper.LastIndexOfWord(line, " " + Keywords.Then, line.Length - 1, false, false);
                if (thenIndex > 0)
                {
                    line = line.Remove(thenIndex, 1 + Keywords.Then.Length);
                }
                ExpressionConverter.ConvertDirectiveOperators(ref line);
                ExpressionConverter.ConvertDirectiveComparisons(ref line);
                // A comparison left after operator conversion means a value test, which has no C#
                // equivalent, unless it tests _MyType.
                if (!line.Contains("_MyType") && (line.Contains("<>") || line.Contains("=")))
                {
                    Warnings.Add(WarningKind.CSharpCompilerConstantsCannotBeSetToExplicitValues);
                    return;
                }
            }
            else if (StringHelper.StartsWithWord(line.TrimStart(), "#ELSEIF", true, false))
            {
                // #ElseIf gets the same treatment as #If: #elif, Then removed, operators
                // converted, and the comparison warning.
                StringHelper.ReplaceText(ref line, "#ElseIf", "#elif", false, false, false);
                int thenIndex = StringHelper.LastIndexOfWord(line, " " + Keywords.Then, line.Length - 1, false, false);
                if (thenIndex > 0)
                {
                    line = line.Remove(thenIndex, 1 + Keywords.Then.Length);
                }
                ExpressionConverter.ConvertDirectiveOperators(ref line);
                ExpressionConverter.ConvertDirectiveComparisons(ref line);
                if (!line.Contains("_MyType") && (line.Contains("<>") || line.Contains("=")))
                {
                    Warnings.Add(WarningKind.CSharpCompilerConstantsCannotBeSetToExplicitValues);
                    return;
                }
            }
            else
            {
                if (StringHelper.IndexOfCode(line, "#Const", 0, false, false) > -1)
                {
                    // #Const X = True, with or without spaces or quotes, becomes #define X; False
                    // or Nothing becomes #undef X; any other value becomes #define X with a
                    // warning. RemoveConstantValue takes the value off before the keyword is
                    // replaced.
                    if (StringHelper.EndsWithWord(line.TrimEnd(), "= TRUE", true, false) || StringHelper.EndsWithWord(line.TrimEnd(), "=TRUE", true, false) || StringHelper.EndsWithWord(line.TrimEnd(), "= \"TRUE\"", true, false) || StringHelper.EndsWithWord(line.TrimEnd(), "=\"TRUE\"", true, false))
                    {
                        ExpressionConverter.RemoveConstantValue(ref line);
                        StringHelper.ReplaceText(ref line, "#Const", "#define", false, false, false);
                        return;
                    }
                    if (StringHelper.EndsWithWord(line.TrimEnd(), "= FALSE", true, false) || StringHelper.EndsWithWord(line.TrimEnd(), "=FALSE", true, false) || StringHelper.EndsWithWord(line.TrimEnd(), "= \"FALSE\"", true, false) || StringHelper.EndsWithWord(line.TrimEnd(), "=\"FALSE\"", true, false))
                    {
                        ExpressionConverter.RemoveConstantValue(ref line);
                        StringHelper.ReplaceText(ref line, "#Const", "#undef", false, false, false);
                        return;
                    }
                    if (StringHelper.EndsWithWord(line.TrimEnd(), "= Nothing", true, false))
                    {
                        ExpressionConverter.RemoveConstantValue(ref line);
                        StringHelper.ReplaceText(ref line, "#Const", "#undef", false, false, false);
                        return;
                    }
                    ExpressionConverter.RemoveConstantValue(ref line);
                    StringHelper.ReplaceText(ref line, "#Const", "#define", false, false, false);
                    Warnings.Add(WarningKind.CSharpCompilerConstantsCannotBeSetToExplicitValues);
                    return;
                }
                // #Else, #End If and #EndIf become #else and #endif.
                StringHelper.ReplaceText(ref line, "#Else", "#else", false, false, false);
                StringHelper.ReplaceText(ref line, "#End If", "#endif", false, false, false);
                StringHelper.ReplaceText(ref line, "#EndIf", "#endif", false, false, false);
                if (StringHelper.IndexOfCode(line, "#Region", 0, false, false) > -1)
                {
                    StringHelper.ReplaceText(ref line, "#Region", "#region", false, false, false);
                    // Quotes are removed from a region line, since a C# region name is plain text.
                    StringHelper.ReplaceText(ref line, "\"", "", true, false, false);
                }
                StringHelper.ReplaceText(ref line, "#End Region", "#endregion", false, false, false);
            }
        }

        /// <summary>
        /// Converts a For Each header into the C# loop form with the variable's type in parentheses
        /// and a closing parenthesis at the end. An As type is moved in front of the variable and
        /// registered; a variable reused from an enclosing scope takes its type from loopVariables
        /// and is reported through loopVariableName and isNewVariable; otherwise the element type
        /// is inferred from the collection and var is written. A member used as the loop variable,
        /// containing a dot, gets no type.
        /// </summary>
        public static void ConvertForEach(ref string line, List<string> lines, int lineIndex, StringBuilder output, List<LoopVariable> loopVariables, out string loopVariableName, out bool isNewVariable)
        {
            loopVariableName = "";
            isNewVariable = false;
            int forIndex = StringHelper.IndexOfCode(line, Keywords.For + " " + Keywords.Each + " ", 0, false, false);
            // The offset of 2 skips the spaces after For and after Each.
            string variableName = Identifiers.GetFirstIdentifier(line.Substring(forIndex + Keywords.For.Length + Keywords.Each.Length + 2));
            string typeName = "";
            string genericArgs = "";
            string arrayRank = "";
            int inIndex = StringHelper.IndexOfWord(line, Keywords.In, forIndex, false, false);
            if (variableName.IndexOf('.') == -1)
            {
                int asIndex = StringHelper.IndexOfWord(line, Keywords.As, forIndex, false, false);
                if (asIndex > forIndex && asIndex < inIndex)
                {
                    // Generic arguments between As and In are converted first; In is located again
                    // when that changed the line.
                    bool converted = TypeConverter.ConvertGenericArguments(ref line, out genericArgs, true, asIndex, inIndex);
                    if (converted)
                    {
                        inIndex = StringHelper.IndexOfWord(line, Keywords.In, forIndex, false, false);
                    }
                    typeName = Identifiers.GetFirstIdentifier(line.Substring(asIndex + Keywords.As.Length + 1));
                    bool hasArrayRank = false;
                    int typeIndex = StringHelper.IndexOfCode(line, typeName, asIndex + Keywords.As.Length + 1, false, false);
                    // A parenthesised rank after the type name, such as Integer(), is converted to
                    // C# rank text and removed from the line.
                    if (StringHelper.NextChar(line, typeIndex + typeName.Length) == '(')
                    {
                        hasArrayRank = true;
                        int openParen = line.IndexOf('(', typeIndex + typeName.Length);
                        int closeParen = BracketHelper.FindLastClosing(line, openParen, BracketKind.Round);
                        if (closeParen > -1)
                        {
                            arrayRank = LineHelper.ConvertArrayRank(line.Substring(openParen, 1 + closeParen - openParen));
                            line = line.Remove(openParen, 1 + closeParen - openParen);
                        }
                    }
                    // Removes the As clause: the leading space, As, a space and the type name.
                    line = line.Remove(asIndex - 1, 2 + Keywords.As.Length + typeName.Length);
                    typeName = TypeNames.ToCSharpType(typeName);
                    inIndex = StringHelper.IndexOfWord(line, Keywords.In, forIndex, false, false);
                    // The typed variable is registered and handed to
                    // ExpressionConverter.DeclareLoopVariable with its lines context.
                    SymbolTable.AddVariable(variableName, "", false, Keywords.Dim, typeName, genericArgs, arrayRank, false, false, hasArrayRank, true, false, false, false, false, false, false);
                    ExpressionConverter.DeclareLoopVariable(line, lines, lineIndex, variableName, typeName, genericArgs, arrayRank);
                }
                else
                {
                    for (int i = 0; i < loopVariables.Count; i++)
                    {
                        if (StringHelper.EqualsIgnoreCase(variableName, loopVariables[i].Name))
                        {
                            loopVariableName = variableName;
                            typeName = loopVariables[i].TypeName;
                            isNewVariable = loopVariables[i].IsNew;
                            genericArgs = loopVariables[i].GenericArguments;
                            arrayRank = loopVariables[i].ArrayRank;
                            // A reused variable is also registered under its name plus WithinLoop,
                            // keeping its recorded type.
                            SymbolTable.AddVariable(variableName + "WithinLoop", "", false, Keywords.Dim, typeName, genericArgs, arrayRank, false, false, (arrayRank.Length > 0), true, false, false, false, false, false, false);
                            break;
                        }
                    }
                }
                // The collection is the text after the In keyword, whose length is taken from the
                // two-letter literal.
                string collection = line.Substring(inIndex + "in".Length).Trim();
                // For an If(x, {}) or If(cond, x, {}) collection, the empty braces are replaced by
                // a typed empty initializer built from the type inferred for the other branch, so
                // both branches have a type.
                if (TextSearch.StartsWith(collection, "If(") && TextSearch.EndsWithChar(collection, ')'))
                {
                    int openParen = collection.IndexOf('(');
                    string arguments = BracketHelper.GetContents(collection, openParen, collection.Length - 1).Trim();
                    string[] parts = StringHelper.SplitCode(arguments, ',', false);
                    if (parts.Length == 2)
                    {
                        string firstPart = parts[0].Trim();
                        string fallback = parts[1].Trim();
                        string firstType;
                        string firstGeneric;
                        string firstRank;
                        if (fallback == "{}" && TypeInference.TryInferType(firstPart, true, out firstType, out firstGeneric, out firstRank))
                        {
                            TypedInitializer initializer = new TypedInitializer(firstType, firstGeneric, firstRank);
                            if (initializer.TryConvert(ref fallback, "", false))
                            {
                                string replacement = "If(" + firstPart + ", " + fallback + ")";
                                StringHelper.ReplaceWord(ref line, collection, replacement, false, false, true);
                            }
                        }
                    }
                    else if (parts.Length == 3)
                    {
                        string condition = parts[0].Trim();
                        string truePart = parts[1].Trim();
                        string falsePart = parts[2].Trim();
                        string trueType;
                        string trueGeneric;
                        string trueRank;
                        if (falsePart == "{}" && TypeInference.TryInferType(truePart, true, out trueType, out trueGeneric, out trueRank))
                        {
                            TypedInitializer initializer = new TypedInitializer(trueType, trueGeneric, trueRank);
                            if (initializer.TryConvert(ref falsePart, "", false))
                            {
                                string replacement = "If(" + condition + ", " + truePart + ", " + falsePart + ")";
                                StringHelper.ReplaceWord(ref line, collection, replacement, false, false, true);
                            }
                        }
                    }
                }
                // With no type yet, a type already known for the variable is used; failing that
                // var is written and the element type is inferred: an array's element type,
                // KeyValuePair with the same arguments for a dictionary, the single argument of a
                // one-argument generic type, char for a String, otherwise the type of
                // collection[0], which also replaces var in the header. The element type is
                // registered for the variable.
                if (typeName.Length == 0)
                {
                    typeName = SymbolTable.GetVariableType(variableName);
                    if (typeName.Length == 0)
                    {
                        typeName = Keywords.Var;
                        string elementType = "";
                        string elementGeneric = "";
                        string elementRank = "";
                        string collectionType;
                        string collectionGeneric;
                        string collectionRank;
                        if (TypeInference.TryInferType(collection, true, out collectionType, out collectionGeneric, out collectionRank))
                        {
                            if (collectionRank.Length > 0)
                            {
                                elementType = collectionType;
                                elementGeneric = collectionGeneric;
                            }
                            else if (collectionGeneric.Length > 0)
                            {
                                if (Settings.IsDictionaryType(collectionType))
                                {
                                    elementType = "KeyValuePair";
                                    elementGeneric = collectionGeneric;
                                }
                                else if (TextSearch.StartsWithChar(collectionGeneric, '<') && TextSearch.EndsWithChar(collectionGeneric, '>') && GenericHelper.CountArguments(collectionGeneric) == 1)
                                {
                                    string argument = GenericHelper.GetFirstArgument(collectionGeneric);
                                    string argumentType;
                                    string argumentGeneric;
                                    string argumentRank;
                                    LineHelper.SplitTypeName(argument, out argumentType, out argumentGeneric, out argumentRank);
                                    if (Identifiers.IsIdentifier(argumentType))
                                    {
                                        elementType = argumentType;
                                        elementGeneric = argumentGeneric;
                                        elementRank = argumentRank;
                                    }
                                }
                            }
                            else if (TypeInference.ParseType(collectionType) == VariableType.String)
                            {
                                elementType = "char";
                            }
                            else
                            {
                                string indexedType;
                                string indexedGeneric;
                                string indexedRank;
                                if (TypeInference.TryInferType(collection + "[0]", true, out indexedType, out indexedGeneric, out indexedRank))
                                {
                                    elementType = indexedType;
                                    elementGeneric = indexedGeneric;
                                    elementRank = indexedRank;
                                    typeName = indexedType;
                                    genericArgs = indexedGeneric;
                                    arrayRank = indexedRank;
                                }
                            }
                        }
                        if (elementType.Length > 0)
                        {
                            SymbolTable.AddVariable(variableName, "", false, Keywords.Dim, elementType, elementGeneric, elementRank, false, false, false, true, false, false, false, false, false, false);
                        }
                    }
                }
            }
            if (typeName.Length > 0)
            {
                // The For and Each keywords are joined with no space and followed by an opening
                // parenthesis, the type when known, and the variable.
                StringHelper.ReplaceText(ref line, Keywords.For + " " + Keywords.Each + " ", Keywords.For + Keywords.Each + " (" + typeName + genericArgs + arrayRank + " ", false, false, false);
            }
            else
            {
                StringHelper.ReplaceText(ref line, Keywords.For + " " + Keywords.Each + " ", Keywords.For + Keywords.Each + " (", false, false, false);
            }
            StringHelper.ReplaceText(ref line, " " + Keywords.In + " ", " " + Keywords.In + " ", false, false, false);
            line = line + ")";
            inIndex = StringHelper.IndexOfWord(line, Keywords.In, forIndex, false, true);
            // A brace literal after In gets new[] in front, so For Each x In {1, 2} iterates over
            // an array expression.
            InsertArrayCreation(ref line, inIndex + Keywords.In.Length);
            int loopEnd = BlockScanner.FindLoopEnd(lines, lineIndex);
            // AddLoopCounter runs only when the end of the loop is found.
            if (loopEnd > -1)
            {
                TypeConverter.AddLoopCounter(line, lines, lineIndex, loopEnd, output);
            }
        }

        /// <summary>
        /// Converts a Declare statement into a static extern method and returns a DllImport
        /// attribute for the caller to place above it. Words before the parameter list are read by
        /// position: access, Declare, an optional character-set word, Function or Sub, the name,
        /// Lib and the library, then Alias and the entry point. Public Declare Function Tick Lib
        /// "mylib" () As Integer gives the words Public, Declare, Function, Tick, Lib, "mylib", so
        /// the name is word 3 and the library, quotes included, word 5.
        /// </summary>
        public static void ConvertDeclareStatement(string accessModifier, ref string line, out string attribute)
        {
            string indentation = StringHelper.GetIndentation(line);
            // A Declare without access is made public.
            if (accessModifier.Length == 0)
            {
                accessModifier = StringHelper.Lowercase(Keywords.Public);
                line = indentation + accessModifier + " " + line.TrimStart();
            }
            string statement = line.Trim();
            string parameterList = "";
            int openParen = statement.IndexOf('(');
            int closeParen = BracketHelper.FindClosing(statement, openParen, BracketKind.Round);
            // Empty parentheses leave the parameter list empty.
            if (openParen != closeParen - 1)
            {
                parameterList = statement.Substring(openParen + 1, closeParen - openParen - 1);
            }
            bool hasOptional;
            bool hasParamArray;
            // ConvertParameterList converts the parameters; its optional and ParamArray flags are
            // not used here.
            string parameters = TypeNames.ConvertParameterList(parameterList, out hasOptional, out hasParamArray, false, false, false, null, -1);
            string returnType = "";
            string returnGeneric = "";
            string returnRank = "";
            int declareIndex = StringHelper.IndexOfWord(statement, "DECLARE", 0, false, false);
            if (StringHelper.IndexOfWord(statement, "FUNCTION", declareIndex, false, false) > -1)
            {
                string declaredType;
                // A Function with nothing after its parameter list returns Object; otherwise the
                // type follows As, four characters past the match of space, As and space.
                if (closeParen + 1 == statement.Length)
                {
                    declaredType = Keywords.Object;
                }
                else
                {
                    string afterParameters = statement.Substring(closeParen + 1);
                    int asIndex = StringHelper.IndexOfCode(afterParameters, " " + Keywords.As + " ", 0, false, false);
                    declaredType = afterParameters.Substring(asIndex + 4).Trim();
                }
                string baseType;
                string genericPart;
                string rankPart;
                LineHelper.ParseTypeName(declaredType, out baseType, out genericPart, out rankPart);
                returnType = TypeNames.ToCSharpType(baseType);
                returnGeneric = GenericHelper.ToCSharp(genericPart);
                returnRank = LineHelper.ConvertArrayRank(rankPart);
            }
            else
            {
                returnType = Keywords.Void;
            }
            string modifiers = TypeNames.ToCSharpModifiers(accessModifier, false);
            // The text before the parenthesis is split on spaces, and each part is read by its
            // position.
            string[] words = StringHelper.SplitCode(statement.Substring(0, openParen), ' ', false);
            string charSet;
            bool hasCharSetWord;
            string exactSpelling;
            int aliasPosition;
            // Without a character-set word after Declare, the import uses Ansi with ExactSpelling
            // true and the alias sits at the eighth word; with one, Unicode and Ansi keep
            // ExactSpelling true, while Auto or any other word gives Auto with ExactSpelling
            // false, and the alias sits one word later.
            if (StringHelper.EqualsIgnoreCase(words[2], Keywords.Function) || StringHelper.EqualsIgnoreCase(words[2], Keywords.Sub))
            {
                hasCharSetWord = false;
                charSet = "Ansi";
                exactSpelling = "true";
                aliasPosition = 8;
            }
            else
            {
                hasCharSetWord = true;
                aliasPosition = 9;
                switch (words[2].ToUpper())
                {
                    case "UNICODE":
                        charSet = "Unicode";
                        exactSpelling = "true";
                        break;
                    case "ANSI":
                        charSet = "Ansi";
                        exactSpelling = "true";
                        break;
                    case "AUTO":
                    default:
                        charSet = "Auto";
                        exactSpelling = "false";
                        break;
                }
            }
            string functionName;
            string libraryName;
            if (hasCharSetWord)
            {
                functionName = words[4];
                libraryName = words[6];
            }
            else
            {
                functionName = words[3];
                libraryName = words[5];
            }
            string alias = "";
            // The word count decides whether an alias is present; its quotes are stripped and it
            // becomes the EntryPoint, otherwise the Visual Basic name is used.
            if (words.Length >= aliasPosition)
            {
                alias = words[aliasPosition - 1];
                alias = alias.Replace("\"", "");
            }
            if (alias.Length == 0)
            {
                attribute = indentation + "[System.Runtime.InteropServices.DllImport(" + libraryName + ", EntryPoint=\"" + functionName + "\", ExactSpelling=" + exactSpelling + ", CharSet=System.Runtime.InteropServices.CharSet." + charSet + ", SetLastError=true)]";
            }
            else
            {
                attribute = indentation + "[System.Runtime.InteropServices.DllImport(" + libraryName + ", EntryPoint=\"" + alias + "\", ExactSpelling=" + exactSpelling + ", CharSet=System.Runtime.InteropServices.CharSet." + charSet + ", SetLastError=true)]";
            }
            // The whole line is rebuilt: indentation, C# modifiers, static extern, return type
            // with generics and rank, name and converted parameters.
            line = indentation + modifiers + " static extern " + returnType + returnGeneric + returnRank + " " + functionName + "(" + parameters + ")";
        }

        /// <summary>
        /// Puts new[...] in front of a brace initializer starting at index, with rank equal to the
        /// count of leading opening braces, whitespace between them ignored: for = {{1, 2}, {3, 4}}
        /// two braces give new[,], and the line becomes = new[,] {{1, 2}, {3, 4}}. Text with no
        /// brace at index is left as it is.
        /// </summary>
        private static void InsertArrayCreation(ref string line, int index)
        {
            if (StringHelper.NextChar(line, index) == '{')
            {
                int braceCount = 0;
                for (int i = index; i < line.Length; i++)
                {
                    if (!char.IsWhiteSpace(line[i]))
                    {
                        if (line[i] != '{')
                        {
                            break;
                        }
                        braceCount++;
                    }
                }
                line = line.Insert(index, " " + Keywords.New + "[" + StringHelper.Repeat(braceCount - 1, ",") + "]");
            }
        }

        /// <summary>
        /// Rewrites Nullable&lt;T&gt;, also written System.Nullable or global::System.Nullable,
        /// into the shorthand T?, so Nullable&lt;int&gt; x becomes int? x. Lines without an angle
        /// bracket are skipped.
        /// </summary>
        public static void ConvertNullableTypes(ref string line)
        {
            if (line.IndexOf('<') == -1)
            {
                return;
            }
            int nullableIndex = -1;
            // Qualified forms are shortened first so one search string covers all three.
            StringHelper.ReplaceWord(ref line, "global::System.Nullable<", "Nullable<", true, false, false);
            StringHelper.ReplaceWord(ref line, "System.Nullable<", "Nullable<", true, false, false);
            while ((nullableIndex = StringHelper.IndexOfCode(line, "Nullable<", nullableIndex + 1, false, false)) > -1)
            {
                if (App.CancelRequested)
                {
                    return;
                }
                int openAngle = line.IndexOf('<', nullableIndex);
                // closeAngle is the bracket matching the one after Nullable; the span from
                // Nullable through it is replaced.
                int closeAngle = BracketHelper.FindClosingAngle(line, openAngle);
                string innerType = BracketHelper.GetContents(line, openAngle, BracketKind.Angle).Trim();
                // An empty type argument leaves that occurrence unchanged.
                if (innerType.Length > 0)
                {
                    StringHelper.ReplaceRange(ref line, nullableIndex, 1 + closeAngle - nullableIndex, innerType + "?");
                }
            }
        }

        /// <summary>
        /// Infers the type of the initializer after the equals sign. Generic arguments are returned
        /// in Visual Basic (Of ...) form, converted from angle brackets when needed, with names
        /// passed through ReplaceTypeNames; the declaration converter turns them into C# form
        /// before registering.
        /// </summary>
        private static void InferInitializerType(string line, int equalsIndex, out string typeName, out string genericArgs, out string arrayRank)
        {
            typeName = "";
            genericArgs = "";
            arrayRank = "";
            string value = line.Substring(equalsIndex + 1).Trim();
            string inferredGeneric;
            if (TypeInference.TryInferType(value, true, out typeName, out inferredGeneric, out arrayRank) && inferredGeneric.Length > 0)
            {
                if (TextSearch.StartsWith(inferredGeneric, "(Of "))
                {
                    genericArgs = inferredGeneric;
                }
                else if (TextSearch.StartsWithChar(inferredGeneric, '<'))
                {
                    genericArgs = GenericHelper.ToVB(inferredGeneric);
                }
                else
                {
                    genericArgs = inferredGeneric;
                }
                ReplaceTypeNames(ref genericArgs);
            }
        }

        /// <summary>
        /// Applies every entry of TypeNames.Replacements to the text as a whole-word replacement,
        /// in the dictionary's enumeration order.
        /// </summary>
        public static void ReplaceTypeNames(ref string text)
        {
            foreach (string vbName in TypeNames.Replacements.Keys)
            {
                StringHelper.ReplaceWord(ref text, vbName, TypeNames.Replacements[vbName], true, false, false);
            }
        }

        /// <summary>
        /// Decides whether an assignment of null to a tracked variable is its last use in a method
        /// and can be dropped. It applies at nesting depth zero inside a method when the line ends
        /// with = null and the source line is not an Erase. Following lines are scanned, skipping
        /// blank ones and // comments: a line naming the variable keeps the assignment, while an
        /// exit statement reached first makes it a last use. Reaching the end keeps it.
        /// </summary>
        public static void CheckNullAssignment(ref string line, MethodContext context, List<string> lines, int lineIndex, StringBuilder output, out bool removeLine)
        {
            removeLine = false;
            if (context.Method != null && NestingTracker.Depth == 0 && TextSearch.EndsWith(line, "= null") && !StringHelper.StartsWithWord(Warnings.CurrentLine.TrimStart(), Keywords.Erase, false, false))
            {
                // The variable is the text before the last equals sign.
                int equalsIndex = line.LastIndexOf('=');
                string variableName = line.Substring(0, equalsIndex).Trim();
                if (variableName.Length > 0 && SymbolTable.IsTracked(variableName))
                {
                    bool isLastUse = false;
                    for (int i = lineIndex + 1; i < lines.Count; i++)
                    {
                        string nextLine = lines[i].Trim();
                        if (nextLine.Length > 0 && !TextSearch.StartsWith(nextLine, "//"))
                        {
                            if (StringHelper.IndexOfWord(nextLine, variableName, 0, false, false) > -1)
                            {
                                break;
                            }
                            // IsExitStatement is told whether the method has enclosing finally
                            // blocks.
                            if (BlockScanner.IsExitStatement(nextLine, (context.FinallyBlocks.Count > 0)))
                            {
                                isLastUse = true;
                                break;
                            }
                        }
                    }
                    if (isLastUse)
                    {
                        // Commenting takes precedence: a warning is written to output and the
                        // caller is told to remove the line; with only the remove option the line
                        // is removed without a warning.
                        if (Options.CommentNullAssignments)
                        {
                            Warnings.AddTo(output, WarningKind.UnnecessaryAssignmentToNothing);
                            removeLine = true;
                            return;
                        }
                        if (Options.RemoveNullAssignments)
                        {
                            removeLine = true;
                        }
                    }
                }
            }
        }
    }
}
