using System.Collections.Generic;

// Contains objects needed for each file:
internal class FileConversionContext
{
    public string SourceText;                     // Text of vb(.NET) file
    public bool ImportsGenericCollections;             // Import System.Collections.Generic
    public bool ImportsCollections;              // Import System.Collections
    public bool HasOtherImports;               // Whether other namespaces are imported
    public string OtherImports; // Other namespaces imported - separated by ";"
    public string Argument;                // Preprocessed argument
    public SyntaxNode ArgumentTree;                     // Preprocessed argument as syntax tree root
    public string ContentArgument;                    // Preprocessed content argument
    public string NamespacesArgument;             // Preprocessed namespaces argument
    public string ProcessedNamespaces;
    public string ProcessedContent;
    public HashSet<SyntaxNode> ImportStatements = new HashSet<SyntaxNode>();
    public bool HasContentArgument;               // Whether an argument was provided for content
    public bool HasNamespacesArgument;            // Whether an argument was provided for namespaces
    public bool IsSnippet;
    public ConversionIssues Issues;    // Lists of conversion issues and TODOs for the "Errors" and "ToDo" Output tabs
    private DelimitedActions _actions;      // Lists of right delimited actions for contents and namespaces

    public FileConversionContext(string sourceText, bool importsGenericCollections, bool importsCollections, string otherImports, string argument,
        string namespacesArgument, string contentArgument, ConversionIssues issues, bool isSnippet)
    {
        SourceText = sourceText;
        ImportsGenericCollections = importsGenericCollections;
        ImportsCollections = importsCollections;
        // The import and argument strings must not be null, since their Length is read here.
        HasOtherImports = otherImports.Length > 0;
        OtherImports = otherImports;
        Argument = argument;
        // Only the full argument is parsed into a tree. Reset reparses it, so ArgumentTree
        // stays in step with Argument.
        ArgumentTree = SyntaxParser.Parse(Argument);
        NamespacesArgument = namespacesArgument;
        ContentArgument = contentArgument;
        HasContentArgument = contentArgument.Length > 0;
        HasNamespacesArgument = namespacesArgument.Length > 0;
        IsSnippet = isSnippet;
        Issues = issues;

        ProcessedNamespaces = NamespaceProcessor.ProcessNamespaces(NamespacesArgument);
        ProcessedContent = ActionProcessor.ProcessContent(ContentArgument);

        // Must run after all three arguments are assigned, because the actions are built from
        // them.
        RebuildActions();
    }

    private void RebuildActions()
    {
        _actions = new DelimitedActions(Argument, ContentArgument, NamespacesArgument);
    }

    /// <summary>
    /// Trying an edit works on local copies, so the stored arguments and cached actions stay
    /// unchanged. The changed flag tells the caller whether the returned actions are new.
    /// </summary>
    public DelimitedActions GetEditedActions(string source, string edit, out bool changed)
    {
        string argument = Argument;
        string content = ContentArgument;
        string namespaces = NamespacesArgument;

        if (ActionProcessor.TryEdit(edit, Issues, source,
            ref argument, ref content, ref namespaces))
        {
            changed = true;
            return new DelimitedActions(argument, content, namespaces);
        }

        changed = false;

        return _actions;
    }

    public DelimitedActions GetActions()
    {
        return _actions;
    }

    public void Reset(string argument, string contentArgument, string namespacesArgument)
    {
        // Setting this to -1 restarts the issue cursor for the new content.
        Issues.CurrentIndex = -1;

        Argument = argument;
        ArgumentTree = SyntaxParser.Parse(Argument);
        ContentArgument = contentArgument;
        NamespacesArgument = namespacesArgument;
        HasContentArgument = contentArgument.Length > 0;
        HasNamespacesArgument = namespacesArgument.Length > 0;
        ProcessedNamespaces = NamespaceProcessor.ProcessNamespaces(NamespacesArgument);
        ProcessedContent = ActionProcessor.ProcessContent(ContentArgument);

        RebuildActions();
    }

    public bool RequiresDelimitedContent
    {
        get
        {
            // True when anything has to be emitted around the converted code, such as issues,
            // imports, a namespaces argument, or any delimited action.
            return Issues.HasErrors || Issues.HasTodoItems ||
            HasOtherImports || ImportsCollections || ImportsGenericCollections || HasNamespacesArgument ||
            (_actions != null && (_actions.HasUsingActions ||
            _actions.HasAttributeActions || _actions.HasEventActions || _actions.HasPropertyActions ||
            _actions.HasMethodActions || _actions.HasFieldActions ||
            _actions.HasConstructorActions || _actions.HasTypeActions || _actions.HasOperatorActions ||
            _actions.HasIndexerActions || _actions.HasDelegateActions ||
            _actions.HasEnumActions || _actions.HasInterfaceActions));
        }
    }

    public FileConversionContext Copy
    {
        get
        {
            // MemberwiseClone is shallow, so the copy shares ImportStatements, ArgumentTree and
            // the actions with this object. Only Issues gets its own copy.
            FileConversionContext copy = (FileConversionContext)MemberwiseClone();
            if (Issues != null)
                copy.Issues = Issues.Copy;
            return copy;
        }
    }
}
