/*
 * Rewrites a Visual Basic project file, XAML files and import lists into C# form, and keeps
 * project-wide state that later per-file conversion reads. ConvertProjectFile first runs three
 * whole-text passes (define constants, overflow checking, warning level). It then rewrites the
 * file line by line, capturing the root namespace, the startup object and the project-level
 * imports as it goes. Those captured values drive later calls: RecordStartupForm and
 * ConvertXamlFile qualify class names with RootNamespace, AddMainMethod or
 * CreateMainMethodEntryFile emit a Main entry point from the startup setting, and the two
 * import-emitting methods append the collected imports to a file's text. Per-file namespaces and
 * imports live in a dictionary keyed by file name, whose entries are created only by
 * AddReferenceToRemove. RecordMyTypeSetting has to run before ConvertProjectFile for the MyType
 * value to reach DefineConstants.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public sealed class ProjectConversionInfo : ProjectConversionInfoBase
{
    // This class manages conversion info that is global to the whole project.
    // ---------------------------------------------------------------------------
    // It is a singleton class, so it doesn't get disposed of between converting
    // different files, which facilitates sharing info between all the files of
    // the project.
    // ---------------------------------------------------------------------------

    public static readonly ProjectConversionInfo Instance = new ProjectConversionInfo();

    // ---------

    private bool _needsCSharpReference;
    /// <summary>
    /// Set when the startup object names My.MyApplication or My.Application; together with
    /// _hadSubMainSetting it is what lets CreateMainMethodEntryFile generate an entry file at all.
    /// </summary>
    private bool _hadMainFormSetting;
    /// <summary>
    /// Set when the startup object is "Sub Main"; for WinForms projects RecordExistingMainMethod
    /// then treats the entry point as already present.
    /// </summary>
    private bool _hadSubMainSetting;
    /// <summary>
    /// Prevents a second entry point: once true, neither AddMainMethod nor
    /// CreateMainMethodEntryFile emits Main. Set by AddMainMethod and RecordExistingMainMethod,
    /// cleared only by Reset.
    /// </summary>
    private bool _addedMainEntry;

    /// <summary>
    /// Imports recorded through RecordCurrentFormerTechCSProjectLevelImport, kept free of exact
    /// duplicates; AddNewProjectLevelImports skips any that are also in _oldProjectLevelImports.
    /// </summary>
    private readonly List<string> _newProjectLevelImports = new List<string>();
    /// <summary>
    /// Imports read from &lt;Import Include&gt; elements of the project file, plus the common and
    /// project-type imports added for SDK-style or .NET Core projects; exposed as
    /// ProjectLevelImports. Duplicates are not filtered here.
    /// </summary>
    private readonly List<string> _oldProjectLevelImports = new List<string>();
    /// <summary>
    /// Holds upper-cased names so IsImportsConversionProblem can compare case-insensitively. Reset
    /// leaves it alone; ClearFormerTechCSProjectLevelImportsInUseList empties it.
    /// </summary>
    private readonly List<string> _referenceAliasesInUse = new List<string>();

    /// <summary>
    /// Classes parsed from XAML by RecordStartupForm, searched in insertion order by
    /// GetStartupFormInfo.
    /// </summary>
    private readonly List<StartupForm> _startupForms = new List<StartupForm>();

    /// <summary>
    /// Trimmed value of the project's &lt;MyType&gt; element. When non-empty it is appended to each
    /// rewritten DefineConstants value, and it makes an existing DefineConstants element in a
    /// conditional group be rewritten even without DefineDebug or DefineTrace.
    /// </summary>
    private string _myTypeSetting = string.Empty;
    /// <summary>
    /// Startup form class name from &lt;StartupObject&gt;, reduced to the part after the last
    /// period when the value is dotted; AddMainMethod clears it after emitting Main.
    /// </summary>
    private string _mainFormSetting = string.Empty;

    /// <summary>
    /// Keyed by bare file name with no folder, so every lookup here first reduces a path with
    /// Path.GetFileName or uses the current file name.
    /// </summary>
    private readonly Dictionary<string, ProjectFileData> _projectFilesData = new Dictionary<string, ProjectFileData>();

    /// <summary>
    /// Private so Instance stays the only object; its state persists across files until Reset.
    /// </summary>
    private ProjectConversionInfo() {}

    /// <summary>
    /// Adds a key for the file's bare name to _projectFilesData only when deleteFromOutputFolder is
    /// true; RecordFileImport and RecordFileNamespace ignore files that have no entry. The include
    /// string is always recorded upper-cased, duplicates included.
    /// </summary>
    public void AddReferenceToRemove(string noneIncludeString, string fullSourceFilePath, bool deleteFromOutputFolder)
    {
        if (deleteFromOutputFolder)
        {
            string fileName = Path.GetFileName(fullSourceFilePath);
            if (!_projectFilesData.ContainsKey(fileName))
                _projectFilesData.Add(fileName, new ProjectFileData());
        }

        _referenceAliasesInUse.Add(noneIncludeString.ToUpper());
    }

    /// <summary>
    /// Reads the &lt;StartupObject&gt; value from one project line and records it as a startup
    /// setting. When the closing tag is on one of the next two lines, those lines are appended to
    /// this one and blanked in fileLines, so the caller's loop does not process their text again.
    /// Examples: "WindowsApp1.Form1" sets _mainFormSetting to "Form1" and leaves the line as it is;
    /// "Sub Main" sets _hadSubMainSetting and empties the element; "WindowsApp1.My.MyApplication"
    /// sets _hadMainFormSetting and empties it.
    /// </summary>
    private void UpdateStartupValue(ref string fileContentStr, string[] fileLines, int index)
    {
        int startupValueStart = Utilities.IndexOfStringComparison(fileContentStr, "<StartupObject>", 0);

        if (startupValueStart > -1)
        {
            int startupValueEnd = Utilities.IndexOfStringComparison(fileContentStr, "</StartupObject>", startupValueStart);

            // Without a closing tag on this line, look one and then two lines ahead; the trimmed
            // continuation is appended before searching again from the opening tag.
            if (startupValueEnd == -1 && index + 1 < fileLines.Length)
            {
                string nextLine = fileLines[index + 1];

                if (Utilities.IndexOfStringComparison(nextLine, "</StartupObject>") > -1)
                {
                    fileContentStr += fileLines[index + 1].Trim();
                    fileLines[index + 1] = string.Empty;

                    startupValueEnd = Utilities.IndexOfStringComparison(fileContentStr, "</StartupObject>", startupValueStart);
                }
                else if (index + 2 < fileLines.Length)
                {
                    string next2Line = fileLines[index + 2];

                    if (Utilities.IndexOfStringComparison(next2Line, "</StartupObject>") > -1)
                    {
                        fileContentStr += fileLines[index + 1].Trim() + fileLines[index + 2].Trim();

                        fileLines[index + 1] = string.Empty;
                        fileLines[index + 2] = string.Empty;

                        startupValueEnd = Utilities.IndexOfStringComparison(fileContentStr, "</StartupObject>", startupValueStart);
                    }
                }
            }

            if (startupValueEnd > -1)
            {
                // Start of the value, just past the opening tag; the substring runs up to the
                // closing tag and is then trimmed.
                int startupValueMember = startupValueStart + "<StartupObject>".Length;
                string startupValue = fileContentStr.Substring(startupValueMember, (startupValueEnd - startupValueMember)).Trim();

                if (startupValue.Length > 0)
                {
                    // A "(None)" startup object, plain or URL-encoded, is removed from the element
                    // and records no setting.
                    if (Utilities.EndsWithOrdinal(startupValue, "(None)") 
                            || Utilities.EndsWithOrdinal(startupValue, "%28None%29"))
                    {
                        fileContentStr = fileContentStr.Remove(startupValueMember, startupValue.Length);
                        return;
                    }

                    if (startupValue.IndexOf('.') > -1)
                    {
                        // The My.Application forms only set the flag; the actual form is later
                        // looked up by CreateMainMethodEntryFile in Application.Designer.vb or
                        // Application.myapp.
                        if (Utilities.EndsWithIgnoreCase(startupValue, "My.MyApplication") 
                                || Utilities.EndsWithIgnoreCase(startupValue, "My.Application"))
                        {
                            _hadMainFormSetting = true;

                            fileContentStr = fileContentStr.Remove(startupValueMember, startupValue.Length);
                            return;
                        }

                        // Any other dotted value keeps only its last segment, e.g.
                        // "Company.App.MainForm" gives "MainForm", which AddMainMethod compares
                        // with the current type name.
                        int periodIndex = startupValue.LastIndexOf('.');

                        _mainFormSetting = startupValue.Substring(periodIndex + 1);
                        return;
                    }

                    // Compared ignoring case, so "sub main" matches as well.
                    if (StringFunctions.EqualsIgnoreCase(startupValue, "Sub Main"))
                    {
                        _hadSubMainSetting = true;

                        fileContentStr = fileContentStr.Remove(startupValueMember, startupValue.Length);
                        return;
                    }

                    // Any other non-empty value without a period is taken as the form class name
                    // unchanged, and the line is left as it is.
                    _mainFormSetting = startupValue;
                }
            }
        }
    }

    /// <summary>
    /// Appends the MyType value as one more ';'-separated symbol: "DEBUG" with MyType
    /// "WindowsForms" gives "DEBUG;WindowsForms", and an empty value gives just "WindowsForms".
    /// Nothing changes when no MyType was recorded.
    /// </summary>
    private void AdjustDefinesConstValues(ref string defineVal)
    {
        if (_myTypeSetting.Length > 0)
        {
            if (defineVal.Length == 0)
                defineVal = _myTypeSetting;
            else
                defineVal = defineVal + ";" + _myTypeSetting;
        }
    }

    /// <summary>
    /// Adds an import to the per-file list read by AddSharedNamespaceImports; a static import gets
    /// a "static " prefix so it comes out as "using static X;". An empty name or a file without an
    /// entry is ignored, and duplicates are kept.
    /// </summary>
    public void RecordFileImport(string importName, string fileName, bool isStatic)
    {
        if (fileName.Length > 0 && _projectFilesData.ContainsKey(fileName))
        {
            if (isStatic)
                _projectFilesData[fileName].Imports.Add("static " + importName);
            else
                _projectFilesData[fileName].Imports.Add(importName);
        }
    }

    public void SetNeedsCSharpReference(bool needsReference)
    {
        _needsCSharpReference = needsReference;
    }

    /// <summary>
    /// Both sides are upper-cased, so "system.io" matches a recorded "System.IO".
    /// </summary>
    public bool IsImportsConversionProblem(string name)
    {
        if (_referenceAliasesInUse.Contains(name.ToUpper()))
            return true;

        return false;
    }

    public void ClearFormerTechCSProjectLevelImportsInUseList()
    {
        _referenceAliasesInUse.Clear();
    }

    /// <summary>
    /// Clears the project state for a new run, including the base-class info via ResetProjectInfo.
    /// _referenceAliasesInUse is not cleared here.
    /// </summary>
    public void Reset()
    {
        ResetProjectInfo();

        _newProjectLevelImports.Clear();
        _myTypeSetting = string.Empty;
        _mainFormSetting = string.Empty;
        _hadMainFormSetting = false;
        _hadSubMainSetting = false;
        _addedMainEntry = false;
        _needsCSharpReference = false;
        _projectFilesData.Clear();
        _startupForms.Clear();
        _oldProjectLevelImports.Clear();
    }

    /// <summary>
    /// Returns the live list rather than a copy, so changes made by callers affect later output.
    /// </summary>
    public List<string> ProjectLevelImports
    {
        get
        {
            return _oldProjectLevelImports;
        }
    }

    /// <summary>
    /// Appends an "Imports X" line for each import read from the project file, unless the file text
    /// already contains that exact statement followed by '\r'. The ref flag is shared with
    /// AddNewProjectLevelImports, so the extra line break requested by addLf is written only before
    /// the first import added by either method.
    /// </summary>
    public void ProcessFormerTechCSProjectLevelImports(string fileContent, StringBuilder fileContentStringBuilder, bool addLf, ref bool atLeastOneProjectLevelImportAdded)
    {
        if (_oldProjectLevelImports.Count > 0)
        {
            bool fmUsing = false;

            foreach (string imp in _oldProjectLevelImports)
            {
                string importsStmt = "Imports " + imp;

                if (Utilities.IndexOfString(fileContent, importsStmt + "\r") > -1)
                    continue;

                if (atLeastOneProjectLevelImportAdded == false)
                {
                    if (addLf)
                        fileContentStringBuilder.Append("\r\n");
                }

                // The header comment goes in once, just before the first added import that does
                // not start with Microsoft.VisualBasic; if every added import does, no header is
                // written.
                if (fmUsing == false && !Utilities.StartsWithIgnoreCase(imp, "Microsoft.VisualBasic"))
                {
                    CommentHelper.AppendStringLit(fileContentStringBuilder, StringLits.FormerlyVBProjectLevelImports);
                    fmUsing = true;
                }

                fileContentStringBuilder.Append("\r\n" + importsStmt);

                atLeastOneProjectLevelImportAdded = true;
            }
        }
    }

    /// <summary>
    /// Adds an import only once; the check is case-sensitive, so names differing only in case are
    /// both kept.
    /// </summary>
    public void RecordCurrentFormerTechCSProjectLevelImport(string imp)
    {
        if (_newProjectLevelImports.Contains(imp) == false)
            _newProjectLevelImports.Add(imp);
    }

    /// <summary>
    /// Seeds the new-import list with ProjectData.DefaultImports, skipping any that are already
    /// recorded.
    /// </summary>
    public void RecordFormerTechCSProjectLevelImports()
    {
        foreach (string imp in ProjectData.DefaultImports)
            RecordCurrentFormerTechCSProjectLevelImport(imp);
    }

    /// <summary>
    /// The Microsoft.CSharp reference is added only to non-SDK projects that target a v4
    /// framework version. It goes just before the first &lt;Reference Include line, with the same
    /// indentation.
    /// </summary>
    public void AddMicrosoftCSharpReference(ref string fileContentStr)
    {
        // A reference is added only while _needsCSharpReference is set, and the flag is cleared on
        // insertion, so later calls do nothing. The rebuilt text has trailing whitespace trimmed
        // from every line, but it replaces fileContentStr only when a <Reference Include line was
        // found; otherwise the input is left exactly as it was.
        if (_needsCSharpReference && !IsSdkStyleProject && Utilities.IndexOfStringComparison(fileContentStr, "<TargetFrameworkVersion>v4") > -1)
        {
            bool addedReference = false;
            var sb = new StringBuilder();
            string[] lines = StringFunctions.SplitLines(fileContentStr);

            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].TrimEnd();

                if (!addedReference && Utilities.IndexOfStringComparison(line, "<Reference Include", 0) > -1)
                {
                    SetNeedsCSharpReference(false);
                    // Appended before the matched line itself, so the new reference lands just
                    // above it; the leading line break ends the previous line.
                    sb.Append("\r\n" + StringFunctions.GetIndentation(line) + "<Reference Include=\"Microsoft.CSharp\" />");
                    addedReference = true;
                }

                // The first line gets no leading break, so rejoining does not add a blank line at
                // the top.
                if (i == 0)
                    sb.Append(line);
                else
                    sb.Append("\r\n" + line);
            }

            if (addedReference)
                fileContentStr = sb.ToString();
        }
    }

    /// <summary>
    /// Stores the trimmed text of the first &lt;MyType&gt; element; if the element is missing or
    /// unclosed, the earlier value stays.
    /// </summary>
    public void RecordMyTypeSetting(string fileContent)
    {
        int myTypeIndex = Utilities.IndexOfString(fileContent, "<MyType>");

        if (myTypeIndex > -1)
        {
            int valueIndex = myTypeIndex + "<MyType>".Length;
            int valueEndIndex = Utilities.IndexOfString(fileContent, "</MyType>", valueIndex);

            if (valueEndIndex > -1)
                _myTypeSetting = fileContent.Substring(valueIndex, valueEndIndex - valueIndex).Trim();
        }
    }

    /// <summary>
    /// Rewrites a project file into C# form in place. The whole-text passes run first because they
    /// work across the lines of PropertyGroup elements; the file is then split, and each line is
    /// filtered, rewritten and appended to sb, trimmed at the end and rejoined with "\r\n".
    /// RootNamespace, _oldProjectLevelImports and the startup settings are filled here for the
    /// per-file calls that follow.
    /// </summary>
    public void ConvertProjectFile(string defaultRootNamespace, ref string fileContentStr, bool renameFiles, List<string> renamedFiles)
    {
        bool hadRootNamespace = false;
        bool addVisualBasicReference = false;
        // atFirstReference makes the Microsoft.VisualBasic check happen only at the first
        // <Reference Include line. addVisualBasicReference and addAppDesignerFolder are one-shot
        // requests carried out later in the same iteration, before the current line is appended.
        bool atFirstReference = true;
        bool addAppDesignerFolder = false;

        UpdateDefineConstants(ref fileContentStr);
        UpdateRemoveIntegerOverflowChecking(ref fileContentStr);
        UpdateWarningLevel(ref fileContentStr);

        var sb = new StringBuilder();
        string[] lines = StringFunctions.SplitLines(fileContentStr);

        for (int lineIndex = 0; lineIndex < lines.Length; lineIndex++)
        {
            string line = lines[lineIndex].TrimEnd();
            string originalLine = line;

            // Any exception while rewriting a line makes the catch append the untouched original
            // line instead, so a single line cannot stop the conversion of the rest.
            try
            {
                // Compile items for the My Project designer files and the None item for
                // Application.myapp are dropped along with their child lines. SkipToClosingTag
                // returns the closing-tag line, and continue then moves past it.
                if (Utilities.StartsWithIgnoreCase(line.TrimStart(), "<Compile Include"))
                {
                    if (ContainsMyProjectFile(line, "Resources.Designer.vb")
                            || ContainsMyProjectFile(line, "Settings.Designer.vb")
                            || ContainsMyProjectFile(line, "Application.Designer.vb"))
                    {
                        lineIndex = SkipToClosingTag(line, lines, lineIndex, "</Compile>");
                        continue;
                    }
                }
                else if (Utilities.StartsWithIgnoreCase(line.TrimStart(), "<None Include"))
                {
                    if (ContainsMyProjectFile(line, "Application.myapp"))
                    {
                        lineIndex = SkipToClosingTag(line, lines, lineIndex, "</None>");
                        continue;
                    }
                }

                // Lines that begin with a closing RootNamespace or StartupObject tag are dropped,
                // because the element's value is handled on its opening line.
                if (StringFunctions.MatchesAt(line, 0, "</RootNamespace>", true, true, false))
                    continue;

                if (StringFunctions.MatchesAt(line, 0, "</StartupObject>", true, true, false))
                    continue;

                // Resource files switch to the C# code generator name wherever it appears in the
                // line.
                line = line.Replace("VbMyResourcesResXFileCodeGenerator", "ResXFileCodeGenerator");

                // Whitespace is stripped before comparing, so spacing variants of the My.Resources
                // and My custom tool namespaces are also dropped.
                string compactLine = Utilities.RemoveWhiteSpace(line).Trim();
                if (StringFunctions.EqualsIgnoreCase(compactLine, "<CustomToolNamespace>My.Resources</CustomToolNamespace>")
                        || StringFunctions.EqualsIgnoreCase(compactLine, "<CustomToolNamespace=My.Resources/>")
                        || StringFunctions.EqualsIgnoreCase(compactLine, "<CustomToolNamespace>My</CustomToolNamespace>")
                        || StringFunctions.EqualsIgnoreCase(compactLine, "<CustomToolNamespace=My/>"))
                    continue;

                bool removeLine;
                // ProjectLineFilter decides on further lines to drop.
                ProjectLineFilter.CheckLine(line, out removeLine);
                if (removeLine)
                    continue;

                // A LangVersion element that sits on a single line gets the value "latest" and
                // keeps its indentation.
                if (StringFunctions.MatchesAt(line, 0, "<LangVersion>", true, false, true) && StringFunctions.MatchesAtEnd(line, -1, "</LangVersion>", true, false, true))
                    line = StringFunctions.GetIndentation(line) + "<LangVersion>latest</LangVersion>";

                // DefineDebug and DefineTrace lines are dropped because UpdateDefineConstants has
                // already folded their effect into DefineConstants; NoWarn and WarningsAsErrors
                // lines are dropped as well.
                if (StringFunctions.MatchesAt(line, 0, "<DefineDebug>", true, true, false)
                        || StringFunctions.MatchesAt(line, 0, "</DefineDebug>", true, true, false)
                        || StringFunctions.MatchesAt(line, 0, "<DefineTrace>", true, true, false)
                        || StringFunctions.MatchesAt(line, 0, "</DefineTrace>", true, true, false))
                    continue;

                if (StringFunctions.MatchesAt(line, 0, "<NoWarn>", true, true, false)
                        || StringFunctions.MatchesAt(line, 0, "</NoWarn>", true, true, false)
                        || StringFunctions.MatchesAt(line, 0, "<WarningsAsErrors>", true, true, false)
                        || StringFunctions.MatchesAt(line, 0, "</WarningsAsErrors>", true, true, false))
                    continue;

                // RootNamespace may span up to three lines; continuation lines are joined into
                // this one and blanked, as in UpdateStartupValue. A non-empty value becomes
                // RootNamespace, and any parsed element, even an empty one, sets hadRootNamespace
                // and requests an AppDesignerFolder element.
                int rootNamespaceIndex = Utilities.IndexOfStringComparison(line, "<RootNamespace>", 0);
                if (rootNamespaceIndex > -1)
                {
                    int rootNamespaceEnd = Utilities.IndexOfStringComparison(line, "</RootNamespace>", rootNamespaceIndex);

                    if (rootNamespaceEnd == -1)
                    {
                        if (lineIndex + 1 < lines.Length && Utilities.IndexOfStringComparison(lines[lineIndex + 1], "</RootNamespace>") > -1)
                        {
                            line += lines[lineIndex + 1].Trim();
                            lines[lineIndex + 1] = string.Empty;

                            rootNamespaceEnd = Utilities.IndexOfStringComparison(line, "</RootNamespace>", rootNamespaceIndex);
                        }
                        else if (lineIndex + 2 < lines.Length && Utilities.IndexOfStringComparison(lines[lineIndex + 2], "</RootNamespace>") > -1)
                        {
                            line += lines[lineIndex + 1].Trim() + lines[lineIndex + 2].Trim();
                            lines[lineIndex + 1] = string.Empty;
                            lines[lineIndex + 2] = string.Empty;

                            rootNamespaceEnd = Utilities.IndexOfStringComparison(line, "</RootNamespace>", rootNamespaceIndex);
                        }
                    }

                    if (rootNamespaceEnd > -1)
                    {
                        hadRootNamespace = true;

                        int rootNamespaceValueIndex = rootNamespaceIndex + "<RootNamespace>".Length;
                        string rootNamespaceValue = line.Substring(rootNamespaceValueIndex, rootNamespaceEnd - rootNamespaceValueIndex).Trim();

                        if (rootNamespaceValue.Length > 0)
                            RootNamespace = rootNamespaceValue;

                        addAppDesignerFolder = true;
                    }
                }

                if (StringFunctions.MatchesAt(line, 0, "<ProjectTypeGuids>", true, true, false))
                    ProjectData.ConvertProjectTypeGuids(ref line);

                // Only WinForms projects record a startup object; in other project types the
                // StartupObject line gets only the common rewrites below.
                if (IsWinFormsProject)
                    UpdateStartupValue(ref line, lines, lineIndex);

                // Each <Import Include> value is recorded as a project-level import. A whole
                // single-line element is dropped unless GlobalImportsHandling is
                // ProjectFileUsingIncludes, in which case it becomes a <Using Include> item;
                // multi-line elements continue to the rewrites below. Example: "IO=System.IO"
                // becomes <Using Include="System.IO" Alias="IO" />.
                int importIndex = Utilities.IndexOfStringComparison(line, "<Import Include", 0);
                if (importIndex > -1)
                {
                    string importValue = GetAttributeValue(line, "<Import Include", importIndex);

                    if (importValue.Length > 0)
                        _oldProjectLevelImports.Add(importValue);

                    if (StringFunctions.MatchesAt(line, 0, "<Import Include", true, true, true))
                    {
                        int closeIndex = line.IndexOf("/>");
                        // A whole element ends the line with "/>" (closeIndex + 1 is then the last
                        // index) or with "</Import>".
                        bool isWholeElement = (closeIndex > -1 && closeIndex + 1 == line.Length - 1) || Utilities.EndsWithOrdinal(line, "</Import>");

                        if (isWholeElement)
                        {
                            if (Options.Settings.GlobalImportsHandling != GlobalImportsMode.ProjectFileUsingIncludes)
                                continue;

                            string aliasName, importedName;
                            int equalsIndex = importValue.IndexOf('=');

                            if (equalsIndex > -1)
                            {
                                aliasName = importValue.Substring(0, equalsIndex).Trim();
                                importedName = importValue.Substring(equalsIndex + 1).Trim();
                            }
                            else
                            {
                                aliasName = string.Empty;
                                importedName = importValue;
                            }

                            // A trailing My.Resources maps to Properties.Resources, e.g.
                            // "WindowsApp1.My.Resources" becomes
                            // "WindowsApp1.Properties.Resources".
                            if (Utilities.EndsWithIgnoreCase(importedName, "My.Resources"))
                                importedName = StringFunctions.ReplaceText(importedName, "My.Resources", "Properties.Resources", false, false, false);

                            line = StringFunctions.GetIndentation(line) + "<Using Include=\"" + importedName + "\"" + (aliasName.Length > 0 ? " Alias=\"" + aliasName + "\"" : string.Empty) + " />";
                        }
                    }
                }
                else if (atFirstReference && Utilities.IndexOfStringComparison(line, "<Reference Include", 0) > -1)
                {
                    // Only the first reference line decides whether Microsoft.VisualBasic is
                    // added; .NET Core projects are excluded here.
                    atFirstReference = false;
                    addVisualBasicReference = Options.Settings.AddVisualBasicReference && !IsNetCoreProject;
                }

                // Generic renames for assembly, namespace and targets names in both letter cases.
                // The Compatibility and PowerPacks lines below restore those two names to their
                // Microsoft.VisualBasic form after this rename has changed them. Paths under "My
                // Project" move to "Properties" when preceded by '>' or a quote.
                line = line.Replace(".VisualBasic.", ".CSharp.");
                line = line.Replace(".VISUALBASIC.", ".CSharp.");
                line = line.Replace("VisualBasic.Targets", "CSharp.Targets");
                line = line.Replace("VISUALBASIC.Targets", "CSharp.Targets");
                line = line.Replace("Microsoft.CSharp.Compatibility", "Microsoft.VisualBasic.Compatibility");
                line = line.Replace("Microsoft.CSharp.PowerPacks", "Microsoft.VisualBasic.PowerPacks");
                line = line.Replace(">My Project\\", ">Properties\\");
                line = line.Replace(">My Project/", ">Properties/");
                line = line.Replace("\"My Project\\", "\"Properties\\");
                line = line.Replace("\"My Project/", "\"Properties/");

                // WPF projects rename Application.xaml to App.xaml, the same name ConvertXamlFile
                // gives the file.
                if (IsWpfProject)
                {
                    line = line.Replace("\"Application.xaml", "\"App.xaml");
                    line = line.Replace("\"Application.xaml.vb", "\"App.xaml.cs");
                    line = line.Replace("\"Application.xaml.VB", "\"App.xaml.cs");
                    line = line.Replace(">Application.xaml", ">App.xaml");
                    line = line.Replace("> Application.xaml", ">App.xaml");
                }

                // With no renamedFiles list, every occurrence of App.SourceFileNamePart that ends
                // at a name boundary (see IsNameEnd) is replaced. With a list, only those file
                // names preceded by a backslash or a quote are rewritten, each with the part
                // replaced inside it.
                if (renameFiles)
                {
                    if (renamedFiles == null)
                    {
                        int nameIndex = -1;
                        while ((nameIndex = Utilities.IndexOfStringComparison(line, App.SourceFileNamePart, nameIndex + 1)) > -1)
                        {
                            int nameLength = App.SourceFileNamePart.Length;
                            if (IsNameEnd(line, nameIndex + nameLength))
                                line = Utilities.ReplaceAt(line, nameIndex, nameLength, App.TargetFileNamePart);
                        }
                    }
                    else
                    {
                        foreach (string renamedFile in renamedFiles)
                        {
                            line = line.Replace("\\" + renamedFile, "\\" + renamedFile.Replace(App.SourceFileNamePart, App.TargetFileNamePart));
                            line = line.Replace("\"" + renamedFile, "\"" + renamedFile.Replace(App.SourceFileNamePart, App.TargetFileNamePart));
                        }
                    }
                }

                // The source extension is replaced only where it ends a name, so a longer
                // extension or name that merely begins with it stays unchanged.
                int extensionIndex = -1;
                while ((extensionIndex = Utilities.IndexOfStringComparison(line, App.SourceFileExtension, extensionIndex + 1)) > -1)
                {
                    int extensionLength = App.SourceFileExtension.Length;
                    if (IsNameEnd(line, extensionIndex + extensionLength))
                        line = Utilities.ReplaceAt(line, extensionIndex, extensionLength, App.TargetFileExtension);
                }

                // The Microsoft.VisualBasic reference goes above the first <Reference Include
                // line, with its indentation, unless the original text already contains it in one
                // of the four spellings checked.
                if (addVisualBasicReference)
                {
                    addVisualBasicReference = false;

                    string vbReference = "<Reference Include=\"Microsoft.VisualBasic\" />";
                    if (Utilities.IndexOfStringComparison(fileContentStr, vbReference, 0) == -1
                            && Utilities.IndexOfStringComparison(fileContentStr, vbReference.Replace("<Reference Include=", "<Reference Include = "), 0) == -1
                            && Utilities.IndexOfStringComparison(fileContentStr, vbReference.Replace(" />", ">"), 0) == -1
                            && Utilities.IndexOfStringComparison(fileContentStr, vbReference.Replace(" />", "/>"), 0) == -1)
                        sb.Append("\r\n" + StringFunctions.GetIndentation(line) + vbReference);
                }

                // The AppDesignerFolder element goes above the RootNamespace line that requested
                // it, unless the original text already declares Properties as the designer folder
                // in either form.
                if (addAppDesignerFolder)
                {
                    addAppDesignerFolder = false;

                    if (Utilities.IndexOfStringComparison(fileContentStr, "<AppDesignerFolder>Properties</AppDesignerFolder>", 0) == -1
                            && Utilities.IndexOfStringComparison(fileContentStr, "<AppDesignerFolder=Properties/>", 0) == -1)
                        sb.Append("\r\n" + StringFunctions.GetIndentation(line) + "<AppDesignerFolder>Properties</AppDesignerFolder>");
                }

                if (lineIndex == 0)
                    sb.Append(line);
                else
                    sb.Append("\r\n" + line);
            }
            catch
            {
                sb.Append("\r\n" + originalLine);
            }
        }

        // The rewritten text replaces the input only after every line is done; the steps below
        // change only state.
        fileContentStr = sb.ToString();

        // For SDK-style and .NET Core projects, a missing RootNamespace falls back to the caller's
        // default. The ProjectData common imports (except Microsoft.VisualBasic) and the imports
        // for the detected project type are added to the project-level list.
        if (IsSdkStyleProject || IsNetCoreProject)
        {
            if (!hadRootNamespace)
                RootNamespace = defaultRootNamespace;

            foreach (string imp in ProjectData.CommonImports)
            {
                if (imp != "Microsoft.VisualBasic")
                    _oldProjectLevelImports.Add(imp);
            }

            if (IsWinFormsProject)
            {
                foreach (string imp in ProjectData.WinFormsImports)
                    _oldProjectLevelImports.Add(imp);
            }
            else if (IsWpfProject)
            {
                foreach (string imp in ProjectData.WpfImports)
                    _oldProjectLevelImports.Add(imp);
            }
            else if (IsWebProject)
            {
                foreach (string imp in ProjectData.WebImports)
                    _oldProjectLevelImports.Add(imp);
            }
        }
    }

    /// <summary>
    /// True when the line names the file under My Project with either path separator.
    /// </summary>
    private static bool ContainsMyProjectFile(string line, string fileName)
    {
        return Utilities.IndexOfStringComparison(line, "My Project\\" + fileName) > -1
            || Utilities.IndexOfStringComparison(line, "My Project/" + fileName) > -1;
    }

    /// <summary>
    /// Returns the index of the line the loop continues from: the opening line itself for a
    /// self-closed item, otherwise the first later line that begins with the closing tag. If none
    /// is found, only the opening line is skipped.
    /// </summary>
    private static int SkipToClosingTag(string line, string[] lines, int lineIndex, string closingTag)
    {
        if (!Utilities.EndsWithOrdinal(line, "/>"))
        {
            for (int i = lineIndex + 1; i < lines.Length; i++)
            {
                if (Utilities.StartsWithIgnoreCase(lines[i].Trim(), closingTag))
                    return i;
            }
        }

        return lineIndex;
    }

    /// <summary>
    /// True when index is past the end of the line or the character there cannot continue a name
    /// (not '-', '.', a digit or a name-start character). For example, "Form1" at the end of the
    /// line counts as a name end; followed by '.' or '-' it does not.
    /// </summary>
    private static bool IsNameEnd(string line, int index)
    {
        return line.Length <= index
            || (line[index] != '-' && line[index] != '.' && !NameParser.IsNameStartChar(line[index]) && !char.IsDigit(line[index]));
    }

    /// <summary>
    /// Emits Imports lines for recorded new imports that are neither project-file imports nor
    /// already present in the file text as the exact statement followed by '\r'. Unlike
    /// ProcessFormerTechCSProjectLevelImports, it writes no header comment.
    /// </summary>
    public void AddNewProjectLevelImports(string fileContent, StringBuilder fileContentStringBuilder, bool addLf, ref bool atLeastOneProjectLevelImportAdded)
    {
        foreach (string imp in _newProjectLevelImports)
        {
            if (_oldProjectLevelImports.Contains(imp))
                continue;

            string importsStmt = "Imports " + imp;

            if (Utilities.IndexOfString(fileContent, importsStmt + "\r") > -1)
                continue;

            if (atLeastOneProjectLevelImportAdded == false)
                if (addLf)
                    fileContentStringBuilder.Append("\r\n");

            fileContentStringBuilder.Append("\r\n" + importsStmt);

            atLeastOneProjectLevelImportAdded = true;
        }
    }

    /// <summary>
    /// Records the namespace of the file being converted, named by FileConversionInfo; a later call
    /// replaces an earlier value.
    /// </summary>
    public void RecordFileNamespace(string namespaceName)
    {
        string fileName = FileConversionInfo.Instance.CurrentFileName;

        if (fileName.Length > 0 && _projectFilesData.ContainsKey(fileName))
            _projectFilesData[fileName].SetNamespace(namespaceName);
    }

    /// <summary>
    /// Rewrites a DefineConstants value: one pair of enclosing double quotes, then single quotes,
    /// is stripped, and the items are split on ',' and joined with ';' with their whitespace
    /// removed. "=True" suffixes are dropped, _MyType="X" yields X, and other name=value items are
    /// left out. DEBUG and then TRACE are put at the front, and MyType is appended. Example:
    /// "FOO=True,BAR" with both flags and MyType "WindowsForms" gives
    /// "TRACE;DEBUG;FOO;BAR;WindowsForms".
    /// </summary>
    private string SetDefinesConstValues(string definesConstVal, bool addDebug, bool addTrace)
    {
        var sb = new StringBuilder();

        if (definesConstVal.Length > 0)
        {
            if (Utilities.StartsWithChar(definesConstVal, '"'))
            {
                definesConstVal = definesConstVal.Substring(1);

                if (Utilities.EndsWithChar(definesConstVal, '"'))
                    definesConstVal = definesConstVal.Substring(0, definesConstVal.Length - 1);
            }

            if (Utilities.StartsWithChar(definesConstVal, '\''))
            {
                definesConstVal = definesConstVal.Substring(1);

                if (Utilities.EndsWithChar(definesConstVal, '\''))
                    definesConstVal = definesConstVal.Substring(0, definesConstVal.Length - 1);
            }

            string[] eachDefinesConst = StringFunctions.SplitOnChar(definesConstVal, ',', false);

            for (int i = 0; i < eachDefinesConst.Length; i++)
            {
                if (eachDefinesConst[i].Trim().Length == 0)
                    continue;

                if (i > 0)
                    sb.Append(';');

                string definesConst = Utilities.RemoveWhiteSpace(eachDefinesConst[i]);

                definesConst = StringFunctions.ReplaceText(definesConst, "=True", string.Empty, false, false, false);
                definesConst = StringFunctions.ReplaceText(definesConst, "=\"True\"", string.Empty, false, false, false);

                if (definesConst.IndexOf('=') > -1)
                {
                    if (Utilities.StartsWithOrdinal(definesConst, "_MyType=\""))
                    {
                        // Takes the text between the first quote and its closing quote, so
                        // _MyType="WindowsForms" contributes WindowsForms.
                        int quoteIndex = definesConst.IndexOf('"');
                        int lastIndex = StringFunctions.IndexOfClosingQuote(definesConst, quoteIndex);

                        string newDefineConst = definesConst.Substring(quoteIndex + 1, lastIndex - quoteIndex - 1);

                        sb.Append(newDefineConst);
                    }
                }
                else
                    sb.Append(definesConst);
            }
        }

        if (addDebug)
        {
            if (sb.Length == 0)
                sb.Append("DEBUG");
            else
                sb.Insert(0, "DEBUG;");
        }

        // TRACE is inserted at the front after DEBUG, so it ends up first.
        if (addTrace)
        {
            if (sb.Length == 0)
                sb.Append("TRACE");
            else
                sb.Insert(0, "TRACE;");
        }

        string defineVal = sb.ToString();

        AdjustDefinesConstValues(ref defineVal);

        return (defineVal);
    }

    /// <summary>
    /// For each conditional PropertyGroup, folds a true DefineDebug or DefineTrace and the MyType
    /// value into DefineConstants. An existing element inside the group is rewritten; otherwise a
    /// new one is inserted just before the DefineDebug element, or else the DefineTrace element.
    /// Searching resumes one character past each group start, so text inserted inside a group does
    /// not make it be processed again. An unclosed group ends the pass.
    /// </summary>
    private void UpdateDefineConstants(ref string fileContentStr)
    {
        // Removes a single space after the opening tag, so the "<DefineDebug>true" and
        // "<DefineTrace>true" searches below match.
        fileContentStr = fileContentStr.Replace("<DefineDebug> true", "<DefineDebug>true").Replace("<DefineTrace> true", "<DefineTrace>true");

        // ---------

        int pgStart, pgEnd;

        for (pgStart = Utilities.IndexOfStringComparison(fileContentStr, "<PropertyGroup Condition", 0);
                pgStart > -1;
                pgStart = Utilities.IndexOfStringComparison(fileContentStr, "<PropertyGroup Condition", pgStart + 1))
        {
            pgEnd = Utilities.IndexOfStringComparison(fileContentStr, "</PropertyGroup>", pgStart);
            if (pgEnd == -1)
                return;

            // Matches beyond the group's closing tag belong to a later group and are ignored.
            int definesDebugIndex = Utilities.IndexOfStringComparison(fileContentStr, "<DefineDebug>true", pgStart);
            if (definesDebugIndex > pgEnd)
                definesDebugIndex = -1;

            int definesTraceIndex = Utilities.IndexOfStringComparison(fileContentStr, "<DefineTrace>true", pgStart);
            if (definesTraceIndex > pgEnd)
                definesTraceIndex = -1;

            int definesConstIndex = Utilities.IndexOfStringComparison(fileContentStr, "<DefineConstants>", pgStart);

            if ((definesDebugIndex > -1 || definesTraceIndex > -1 || _myTypeSetting.Length > 0))
            {
                if (definesConstIndex > -1 && definesConstIndex < pgEnd)
                {
                    // The end index is the value's last character, one before the closing tag; for
                    // "<DefineConstants>A</DefineConstants>" at offset 0, the start is 17, the end
                    // 17 and the length 1.
                    int definesConstVal_endIndex = Utilities.IndexOfStringComparison(fileContentStr, "</DefineConstants>", definesConstIndex) - 1;

                    if (definesConstVal_endIndex > -1)
                    {
                        int definesConstValIndex = definesConstIndex + "<DefineConstants>".Length;
                        int definesConstVal_length = 1 + definesConstVal_endIndex - definesConstValIndex;

                        string definesConstVal = fileContentStr.Substring(definesConstValIndex, definesConstVal_length).Trim();

                        string updatedDefinesConstVal = SetDefinesConstValues(definesConstVal, definesDebugIndex > -1, definesTraceIndex > -1);

                        fileContentStr = Utilities.ReplaceAt(fileContentStr, definesConstValIndex, definesConstVal_length, updatedDefinesConstVal);
                    }
                }
                else
                {
                    // With only MyType set and no DefineConstants element, neither insertion point
                    // exists, so nothing is inserted.
                    string definesConstTag = "<DefineConstants>" + SetDefinesConstValues(string.Empty, definesDebugIndex > -1, definesTraceIndex > -1) + "</DefineConstants>";

                         if (definesDebugIndex > -1) fileContentStr = fileContentStr.Insert(definesDebugIndex, definesConstTag + "\r\n");
                    else if (definesTraceIndex > -1) fileContentStr = fileContentStr.Insert(definesTraceIndex, definesConstTag + "\r\n");
                }
            }
        }
    }

    /// <summary>
    /// Replaces RemoveIntegerChecks with CheckForOverflowUnderflow, which is false when
    /// RemoveIntegerChecks was true or the CheckIntegerOverflow option is off, and true otherwise.
    /// Each conditional group is handled, and it gets the setting inserted before its closing tag
    /// if it had no RemoveIntegerChecks. Of the plain &lt;PropertyGroup&gt; groups, only the first
    /// is examined, and only an existing element there is replaced. When no conditional group is
    /// found, the first plain group gets the setting unless it already mentions
    /// CheckForOverflowUnderflow.
    /// </summary>
    private void UpdateRemoveIntegerOverflowChecking(ref string fileContentStr)
    {
        bool hadCheckForOverflowUnderflowSetting = false;
        bool hadPropertyGroup = false;

        int pgStart, pgEnd;

        for (pgStart = Utilities.IndexOfStringComparison(fileContentStr, "<PropertyGroup", 0);
                pgStart > -1;
                pgStart = Utilities.IndexOfStringComparison(fileContentStr, "<PropertyGroup", pgStart + 1))
        {

            int endIndex = pgStart + "<PropertyGroup".Length;

            // The character just after "<PropertyGroup" tells a plain group ('>') from a
            // conditional one (" Condition"); groups with other attributes are skipped.
            bool isPropGroupOpen = (fileContentStr[endIndex] == '>');
            bool isPropGroupCondition = (isPropGroupOpen == false) && StringFunctions.MatchesAt(fileContentStr, endIndex, " Condition", false, false, false);

            if (isPropGroupCondition)
                hadCheckForOverflowUnderflowSetting = true;
            else if (isPropGroupOpen)
            {
                if (hadPropertyGroup) 
                    continue;

                hadPropertyGroup = true;
            }

            if (isPropGroupOpen || isPropGroupCondition)
            {
                pgEnd = Utilities.IndexOfStringComparison(fileContentStr, "</PropertyGroup>", pgStart);
                if (pgEnd == -1)
                    return;

                bool hadRemoveIntegerChecksTrue = false;

                int removeIntegerCheckIndex = Utilities.IndexOfStringComparison(fileContentStr, "<RemoveIntegerChecks>", pgStart);
                int removeIntegerVal_endIndex = -1;

                if (removeIntegerCheckIndex > -1)
                {
                    // A RemoveIntegerChecks found after this group's end belongs to another group;
                    // one inside the group without a closing tag before the group's end stops the
                    // whole pass.
                    if (removeIntegerCheckIndex > pgEnd)
                        removeIntegerCheckIndex = -1;
                    else
                    {
                        removeIntegerVal_endIndex = Utilities.IndexOfStringComparison(fileContentStr, "</RemoveIntegerChecks>", removeIntegerCheckIndex);

                        if (removeIntegerVal_endIndex > -1 && removeIntegerVal_endIndex < pgEnd)
                        {
                            int removeIntegerValIndex = removeIntegerCheckIndex + "<RemoveIntegerChecks>".Length;
                            string removeIntegerVal = fileContentStr.Substring(removeIntegerValIndex, removeIntegerVal_endIndex - removeIntegerValIndex);

                            // Compared case-sensitively after trimming, so only a lower-case
                            // "true" counts.
                            if (removeIntegerVal.Trim() == "true")
                                hadRemoveIntegerChecksTrue = true;
                        }
                        else
                            return;
                    }
                }

                string newVal;

                if (hadRemoveIntegerChecksTrue || Options.Settings.CheckIntegerOverflow == false)
                    newVal = "<CheckForOverflowUnderflow>false</CheckForOverflowUnderflow>";
                else
                    newVal = "<CheckForOverflowUnderflow>true</CheckForOverflowUnderflow>";

                if (removeIntegerCheckIndex > -1)
                {
                    // The replaced span runs from the opening tag to the '>' of the closing tag
                    // inclusive, so the whole element is swapped for newVal.
                    int removeIntegerVal_nextElement_endIndex = fileContentStr.IndexOf('>', removeIntegerVal_endIndex);
                    fileContentStr = Utilities.ReplaceAt(fileContentStr, removeIntegerCheckIndex, (removeIntegerVal_nextElement_endIndex - removeIntegerCheckIndex + 1), newVal);
                }
                else if (isPropGroupCondition)
                    fileContentStr = fileContentStr.Insert(pgEnd, "  " + newVal + "\r\n  ");
            }
        }

        if (hadCheckForOverflowUnderflowSetting == false)
        {
            int index = Utilities.IndexOfStringComparison(fileContentStr, "<PropertyGroup>", 0);
            if (index > -1)
            {
                int pgCloseElemIndex = Utilities.IndexOfStringComparison(fileContentStr, "</PropertyGroup>", index);
                if (pgCloseElemIndex == -1)
                    return;

                int checkForOverflowIndex = Utilities.IndexOfStringComparison(fileContentStr, "CheckForOverflowUnderflow", index);

                if (checkForOverflowIndex == -1 || checkForOverflowIndex > pgCloseElemIndex)
                {
                    if (Options.Settings.CheckIntegerOverflow)
                        fileContentStr = fileContentStr.Insert(pgCloseElemIndex, "  <CheckForOverflowUnderflow>true</CheckForOverflowUnderflow>\r\n  ");
                    else
                        fileContentStr = fileContentStr.Insert(pgCloseElemIndex, "  <CheckForOverflowUnderflow>false</CheckForOverflowUnderflow>\r\n  ");
                }
            }
        }
    }

    /// <summary>
    /// Inserts a WarningLevel element taken from the options just before the close of the first
    /// plain &lt;PropertyGroup&gt;; if there is no such group, or it is unclosed, nothing changes.
    /// </summary>
    private void UpdateWarningLevel(ref string fileContentStr)
    {
        int index = Utilities.IndexOfStringComparison(fileContentStr, "<PropertyGroup>", 0);

        if (index > -1)
        {
            int pgCloseElemIndex = Utilities.IndexOfStringComparison(fileContentStr, "</PropertyGroup>", index);

            if (pgCloseElemIndex == -1)
                return;

            fileContentStr = fileContentStr.Insert(pgCloseElemIndex, "  <WarningLevel>" + Options.Settings.WarningLevel.ToString() + "</WarningLevel>\r\n  ");
        }
    }

    /// <summary>
    /// When the converted file has a recorded namespace, finds the first other file (in dictionary
    /// order) with the same namespace. It adds a "using X;" line for each of that file's imports
    /// that this file lacks, and stops after that one file. The lines go in at insertIndex, with a
    /// blank line after them and, when not at the very start, a line break before them. Empty file
    /// content is left unchanged.
    /// </summary>
    public void AddSharedNamespaceImports(string sourceFilePath, int insertIndex, ref string fileContent)
    {
        string fileName = Path.GetFileName(sourceFilePath);

        if (_projectFilesData.ContainsKey(fileName) && _projectFilesData[fileName].HasNamespace)
        {
            string usingStatements = string.Empty;
            string namespaceName = _projectFilesData[fileName].Namespace;

            foreach (string otherFileName in _projectFilesData.Keys)
            {
                if (otherFileName != fileName && _projectFilesData[otherFileName].HasNamespace && _projectFilesData[otherFileName].Namespace == namespaceName)
                {
                    foreach (string imp in _projectFilesData[otherFileName].Imports)
                    {
                        if (!_projectFilesData[fileName].Imports.Contains(imp))
                            usingStatements = usingStatements + "using " + imp + ";\r\n";
                    }

                    break;
                }
            }

            if (usingStatements.Length > 0 && fileContent.Length > 0)
            {
                if (insertIndex == 0)
                    fileContent = fileContent.Insert(insertIndex, usingStatements + "\r\n");
                else
                    fileContent = fileContent.Insert(insertIndex, "\r\n" + usingStatements + "\r\n");
            }
        }
    }

    /// <summary>
    /// Reads x:Class from a XAML file and records it as a startup form with its modifier and base
    /// type. A class name that doesn't start with RootNamespace is prefixed with it. ClassModifier
    /// defaults to "Public" when absent. Example: &lt;Window x:Class="MainWindow"&gt; with
    /// RootNamespace "App1" in a WPF project records "App1.MainWindow", "Public",
    /// "System.Windows.Window".
    /// </summary>
    public void RecordStartupForm(string xamlContent)
    {
        int classIndex = Utilities.IndexOfString(xamlContent, ":Class=\"");

        if (classIndex > -1)
        {
            int classQuoteIndex = xamlContent.IndexOf('"', classIndex);
            int classEndQuoteIndex = xamlContent.IndexOf('"', classQuoteIndex + 1);

            if (classEndQuoteIndex > -1)
            {
                string className = xamlContent.Substring(classQuoteIndex + 1, classEndQuoteIndex - classQuoteIndex - 1);

                if (RootNamespace.Length > 0 && !Utilities.StartsWithOrdinal(className, RootNamespace))
                    className = RootNamespace + "." + className;

                string classModifier = string.Empty;
                int modifierIndex = Utilities.IndexOfString(xamlContent, ":ClassModifier=\"");

                if (modifierIndex > -1)
                {
                    int modifierQuoteIndex = xamlContent.IndexOf('"', modifierIndex);
                    int modifierEndQuoteIndex = xamlContent.IndexOf('"', modifierQuoteIndex + 1);

                    // A ClassModifier attribute without a closing quote leaves the modifier empty
                    // rather than using the default.
                    if (modifierEndQuoteIndex > -1)
                        classModifier = xamlContent.Substring(modifierQuoteIndex + 1, modifierEndQuoteIndex - modifierQuoteIndex - 1);
                }
                else
                    classModifier = "Public";

                int rootElementIndex = -1;
                int searchIndex = -1;

                // The root element is the first '<' followed by a character that NameParser
                // accepts as a name start; if none is found, no form is recorded.
                while (rootElementIndex == -1)
                {
                    searchIndex = xamlContent.IndexOf('<', searchIndex + 1);
                    if (searchIndex == -1)
                        break;

                    if (searchIndex + 1 < xamlContent.Length && NameParser.IsNameStartChar(xamlContent[searchIndex + 1]))
                        rootElementIndex = searchIndex;
                }

                if (rootElementIndex > -1)
                {
                    string baseType;
                    string elementName = NameParser.ParseName(xamlContent, rootElementIndex + 1);

                    if (elementName.Length > 0)
                    {
                        // WPF Application and Window map to their full framework names; every
                        // other element name goes through TypeConversion.
                        if (IsWpfProject)
                        {
                            if (elementName == "Application")
                                baseType = "System.Windows.Application";
                            else if (elementName == "Window")
                                baseType = "System.Windows.Window";
                            else
                                baseType = TypeConversion.ConvertTypeName(elementName, 0);
                        }
                        else
                            baseType = TypeConversion.ConvertTypeName(elementName, 0);
                    }
                    else
                        baseType = string.Empty;

                    _startupForms.Add(new StartupForm(className, classModifier, baseType));
                }
            }
        }
    }

    /// <summary>
    /// Returns the first startup form whose IsMatch accepts typeString; when none does, both
    /// outputs are empty strings.
    /// </summary>
    internal bool GetStartupFormInfo(string typeString, out string childFileName, out string parentNoneInclude)
    {
        foreach (var item in _startupForms)
            if (item.IsMatch(typeString, out childFileName, out parentNoneInclude))
                return true;

        childFileName = string.Empty;
        parentNoneInclude = string.Empty;

        return false;
    }

    /// <summary>
    /// Normalizes strict and explicit settings in the text: "Set strict=" and "Set explicit="
    /// forms, with or without spaces, become the space-separated form, and strict/explicit
    /// attributes with a quoted true or false value are removed.
    /// </summary>
    public void UpdateImportsStatement(ref string fileContentStr)
    {
        ProjectData.ConvertExpressionTypesToStrings(ref fileContentStr);

        fileContentStr = StringFunctions.ReplaceText(fileContentStr, "Set strict=", "Set strict ", false, false, false);
        fileContentStr = StringFunctions.ReplaceText(fileContentStr, "Set strict =", "Set strict ", false, false, false);
        fileContentStr = StringFunctions.ReplaceText(fileContentStr, "Set explicit=", "Set explicit ", false, false, false);
        fileContentStr = StringFunctions.ReplaceText(fileContentStr, "Set explicit =", "Set explicit ", false, false, false);

        fileContentStr = StringFunctions.ReplaceText(fileContentStr, "strict=\"false\"", string.Empty, true, false, false);
        fileContentStr = StringFunctions.ReplaceText(fileContentStr, "strict=\"true\"", string.Empty, true, false, false);
        fileContentStr = StringFunctions.ReplaceText(fileContentStr, "explicit=\"false\"", string.Empty, true, false, false);
        fileContentStr = StringFunctions.ReplaceText(fileContentStr, "explicit=\"true\"", string.Empty, true, false, false);

        fileContentStr = StringFunctions.ReplaceText(fileContentStr, "strict = \"false\"", string.Empty, true, false, false);
        fileContentStr = StringFunctions.ReplaceText(fileContentStr, "strict = \"true\"", string.Empty, true, false, false);
        fileContentStr = StringFunctions.ReplaceText(fileContentStr, "explicit = \"false\"", string.Empty, true, false, false);
        fileContentStr = StringFunctions.ReplaceText(fileContentStr, "explicit = \"true\"", string.Empty, true, false, false);
    }

    /// <summary>
    /// Renames Application.xaml to App.xaml in both the file name and the output path, then
    /// rewrites the content line by line. x:Class values are qualified with RootNamespace unless
    /// the line already carries that prefix, and modifier keywords are lowered to their C#
    /// spelling. Example: x:Class="MainWindow" with RootNamespace "App1" becomes
    /// x:Class="App1.MainWindow".
    /// </summary>
    public void ConvertXamlFile(ref string xamlContent, ref string fileName, ref string outputFilePath)
    {
        if (StringFunctions.EqualsIgnoreCase(fileName, "Application.xaml"))
        {
            string oldFileName = fileName;
            fileName = "App.xaml";
            outputFilePath = outputFilePath.Replace(oldFileName, fileName);
        }

        var sb = new StringBuilder();

        foreach (string sourceLine in StringFunctions.SplitLines(xamlContent))
        {
            // Only '\r' is trimmed, so other trailing whitespace survives; lines are rejoined with
            // "\r\n".
            string line = sourceLine.TrimEnd(new char[] { '\r' });

            if (RootNamespace.Length > 0)
            {
                string qualifiedClassAttribute = ":Class=\"" + RootNamespace + ".";

                if (Utilities.IndexOfString(line, qualifiedClassAttribute) == -1)
                    line = line.Replace(":Class=\"", qualifiedClassAttribute);
            }

            if (Utilities.IndexOfString(line, "Modifier=") > -1)
            {
                line = line.Replace("Modifier=\"Public\"", "Modifier=\"public\"");
                line = line.Replace("Modifier=\"Private\"", "Modifier=\"private\"");
                line = line.Replace("Modifier=\"Friend\"", "Modifier=\"internal\"");
                // Each pattern includes the closing quote, so "Protected" does not touch the
                // "Protected Friend" value that the next two lines map to "protected internal".
                line = line.Replace("Modifier=\"Protected\"", "Modifier=\"protected\"");
                line = line.Replace("Modifier=\"Protected Friend\"", "Modifier=\"protected internal\"");
                line = line.Replace("Modifier=\"Friend Protected\"", "Modifier=\"protected internal\"");
            }

            if (sb.Length == 0)
                sb.Append(line);
            else
                sb.Append("\r\n" + line);
        }

        xamlContent = sb.ToString();
    }

    /// <summary>
    /// For WinForms projects, marks the entry point as present so that AddMainMethod and
    /// CreateMainMethodEntryFile add nothing. This happens either because the startup object was
    /// Sub Main or because the current non-struct type is the recorded startup form.
    /// </summary>
    public void RecordExistingMainMethod()
    {
        if (IsWinFormsProject && !_addedMainEntry)
        {
            if (_hadSubMainSetting)
            {
                _addedMainEntry = true;
                return;
            }

            if (_mainFormSetting.Length > 0 
                    && FileConversionInfo.Instance.TypeDepth > 0 
                    && _mainFormSetting == FileConversionInfo.Instance.GetCurrentTypeName() 
                    && FileConversionInfo.Instance.CurrentTypeKind != TypeCategory.DotNetStructType)
                _addedMainEntry = true;
        }
    }

    /// <summary>
    /// Appends an [STAThread] static Main that runs the startup form, indented one level deeper
    /// than indent. It fires only inside the type named by _mainFormSetting, outside designer files
    /// and ApplicationEvents.cs, and only while no entry exists; clearing the setting and setting
    /// the flag make it fire at most once per project.
    /// </summary>
    public void AddMainMethod(StringBuilder output, string indent)
    {
        if (_mainFormSetting.Length > 0 
                && FileConversionInfo.Instance.TypeDepth > 0 
                && _mainFormSetting == FileConversionInfo.Instance.GetCurrentTypeName() 
                && !_addedMainEntry 
                && Utilities.IndexOfStringComparison(FileConversionInfo.Instance.CurrentFileName, ".Designer.") == -1 
                && !StringFunctions.EqualsIgnoreCase(FileConversionInfo.Instance.CurrentFileName, "ApplicationEvents.cs"))
        {
            indent += CodeFormat.Indent;

            string mainMethod = "\r\n\r\n" + indent + "[STAThread]\r\n" 
                + indent + "static void Main()\r\n" 
                + indent + "{\r\n" 
                + indent + CodeFormat.Indent + "Application.Run(new " + _mainFormSetting + "());\r\n" 
                + indent + "}\r\n";

            output.Append(mainMethod);

            _mainFormSetting = string.Empty;
            _addedMainEntry = true;
        }
    }

    /// <summary>
    /// For a startup object of My.Application or Sub Main with no entry point yet, writes
    /// MainMethodEntry.cs into outputFolder. The form is taken from Me.MainForm in
    /// Application.Designer.vb, else &lt;MainForm&gt; in Application.myapp, else _mainFormSetting.
    /// If all three are empty, nothing is written.
    /// </summary>
    public void CreateMainMethodEntryFile(string sourceFolder, string outputFolder, ref string projectFileContent)
    {
        if (_hadMainFormSetting || _hadSubMainSetting)
        {
            if (!_addedMainEntry)
            {
                string designerFilePath = sourceFolder + "\\My Project\\Application.Designer.vb";
                string designerMainForm = string.Empty;

                if (File.Exists(designerFilePath))
                {
                    string designerContent;
                    FileHelper.ReadFile(designerFilePath, out designerContent);

                    int mainFormIndex = Utilities.IndexOfStringComparison(designerContent, "Me.MainForm =");
                    if (mainFormIndex > -1)
                        designerMainForm = NameParser.ParseName(designerContent, mainFormIndex + "Me.MainForm =".Length);
                    else
                    {
                        mainFormIndex = Utilities.IndexOfStringComparison(designerContent, "Me.MainForm=");
                        if (mainFormIndex > -1)
                            designerMainForm = NameParser.ParseName(designerContent, mainFormIndex + "Me.MainForm=".Length);
                    }
                }

                string myAppFilePath = sourceFolder + "\\My Project\\Application.myapp";
                bool enableVisualStyles = false;
                string myAppMainForm = string.Empty;

                if (File.Exists(myAppFilePath))
                {
                    string myAppContent;
                    FileHelper.ReadFile(myAppFilePath, out myAppContent);
                    // Whitespace is removed first, so element and value searches match regardless
                    // of layout, e.g. "<EnableVisualStyles> true" still counts.
                    myAppContent = Utilities.RemoveWhiteSpace(myAppContent);

                    int mainFormIndex = Utilities.IndexOfStringComparison(myAppContent, "<MainForm>");
                    if (mainFormIndex > -1)
                        myAppMainForm = GetElementValue(myAppContent, "<MainForm>", mainFormIndex);

                    enableVisualStyles = Utilities.IndexOfStringComparison(myAppContent, "<EnableVisualStyles>true") > -1;
                }

                string mainForm;

                if (designerMainForm.Length > 0)
                    mainForm = designerMainForm;
                else if (myAppMainForm.Length > 0)
                    mainForm = myAppMainForm;
                else if (_mainFormSetting.Length > 0)
                    mainForm = _mainFormSetting;
                else
                    mainForm = string.Empty;

                if (mainForm.Length > 0)
                {
                    // A RootNamespace prefix, with or without "Global.", is stripped ignoring
                    // case, since the generated class sits inside that namespace:
                    // "Global.WindowsApp1.Form1" with RootNamespace "WindowsApp1" becomes "Form1".
                    if (RootNamespace.Length > 0)
                    {
                        if (Utilities.StartsWithIgnoreCase(mainForm, "Global." + RootNamespace + "."))
                            mainForm = mainForm.Substring(("Global." + RootNamespace + ".").Length);
                        else if (Utilities.StartsWithIgnoreCase(mainForm, RootNamespace + "."))
                            mainForm = mainForm.Substring((RootNamespace + ".").Length);
                    }

                    string code = "using System;";
                    code += "\r\nusing System.Windows.Forms;";
                    code += "\r\n";
                    code += "\r\n// " + Options.CommentSettings.NotePrefix + "Some settings from the original VB Application.myapp file may not be directly convertible to C#.";
                    code += "\r\n";

                    string indent;

                    if (RootNamespace.Length > 0)
                    {
                        indent = CodeFormat.Indent;
                        code += "\r\nnamespace " + RootNamespace;
                        code += "\r\n{";
                    }
                    else
                        indent = string.Empty;

                    code += "\r\n" + indent + "static class MainMethodEntry";
                    code += "\r\n" + indent + "{";
                    code += "\r\n" + indent + CodeFormat.Indent + "[STAThread]";
                    code += "\r\n" + indent + CodeFormat.Indent + "static void Main(string[] args)";
                    code += "\r\n" + indent + CodeFormat.Indent + "{";

                    // EnableVisualStyles is called only when Application.myapp enabled it.
                    if (enableVisualStyles)
                        code += "\r\n" + indent + CodeFormat.Indent + CodeFormat.Indent + "Application.EnableVisualStyles();";

                    code += "\r\n" + indent + CodeFormat.Indent + CodeFormat.Indent + "Application.Run(new " + mainForm + "());";
                    code += "\r\n" + indent + CodeFormat.Indent + "}";
                    code += "\r\n" + indent + "}";

                    if (RootNamespace.Length > 0)
                        code += "\r\n}";

                    FileHelper.WriteFile(outputFolder + "\\MainMethodEntry.cs", code, Encoding.UTF8);

                    // Non-SDK projects list compiled files explicitly, so a Compile item for the
                    // new file goes before the first existing one; if there is none, the project
                    // text is unchanged.
                    if (!IsSdkStyleProject)
                    {
                        int compileIndex = Utilities.IndexOfStringComparison(projectFileContent, "<Compile Include");

                        if (compileIndex > -1)
                            projectFileContent = projectFileContent.Insert(compileIndex, "<Compile Include=\"MainMethodEntry.cs\" />\r\n" + CodeFormat.Indent);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Namespace and imports recorded for one file of the project; HasNamespace stays false until
    /// SetNamespace is called, which lets AddSharedNamespaceImports skip files with no namespace.
    /// </summary>
    private sealed class ProjectFileData
    {
        public string Namespace { get; private set; }

        public bool HasNamespace { get; private set; }

        public void SetNamespace(string namespaceName)
        {
            Namespace = namespaceName;
            HasNamespace = true;
        }

        public List<string> Imports { get; private set; } = new List<string>();
    }
}
