/*
 * Converts a Visual Basic project folder into a C# one. The project file's XML is rewritten line
 * by line, each code file goes through eight ordered passes, and the results, helper class files
 * and other saved files are written to the destination. Project is a single shared instance. Its
 * fields (per-file inheritance entries, converted file names, project and extra imports, XAML
 * classes, startup object, MyType and project base) are filled during ConvertProject and by the
 * conversion passes through its public methods, and Reset clears them when the run ends.
 * ConvertProject reads MyType and rewrites the project file before it registers XAML classes and
 * calls ConvertCodeFiles, so the passes see the root namespace, imports and XAML classes.
 * ConvertCodeFiles runs Worker_DoWork on a BackgroundWorker while pumping UI messages, or directly
 * on the calling thread when App.IsSilent is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

/// <summary>
/// The private constructor and the static Instance give one object for all run state; the nested
/// ConversionWorkArgs reaches the same fields through Project.Instance rather than through a
/// reference passed to it.
/// </summary>
internal sealed class Project : _g2973
{
    /// <summary>
    /// One entry per target file name. The entry records the base class found for that file during
    /// analysis and the using names added for it, so the eighth pass can copy usings between files
    /// that inherit from the same class.
    /// </summary>
    private class FileInheritanceInfo
    {
        public string BaseClassName { get; private set; }
        public bool HasBaseClass { get; private set; }
        /// <summary>
        /// Filled only through AddUsingForFile; duplicates are not filtered here.
        /// </summary>
        public List<string> Usings { get; private set; } = new List<string>();

        /// <summary>
        /// HasBaseClass stays false until this is called, so entries created in LoadFiles for files
        /// without a base class are skipped by the eighth pass. A later call overwrites the earlier
        /// name.
        /// </summary>
        public void SetBaseClass(string baseClassName)
        {
            BaseClassName = baseClassName;
            HasBaseClass = true;
        }
    }

    /// <summary>
    /// Carries the inputs of one ConvertCodeFiles call into Worker_DoWork and carries the
    /// conversion count back. filenames and filenamesSpecial are read with the same index in
    /// LoadFiles, so filenamesSpecial must have at least as many items as filenames.
    /// </summary>
    private class ConversionWorkArgs
    {
        private readonly List<string> filenames;
        private readonly List<string> filenamesSpecial;
        private readonly string destinationFolder;
        public readonly bool IsWebSite;

        /// <summary>
        /// Grows only through AddConversions during the first pass; ConvertCodeFiles reads it after
        /// the worker has finished.
        /// </summary>
        public int TotalConversions { get; private set; }

        public ConversionWorkArgs(bool isWebSite, List<string> filenames, string destinationFolder, List<string> filenamesSpecial)
        {
            IsWebSite = isWebSite;
            this.filenames = filenames;
            this.destinationFolder = destinationFolder;
            this.filenamesSpecial = filenamesSpecial;
        }

        public void AddConversions(int count)
        {
            TotalConversions += count;
        }

        /// <summary>
        /// For a web site whose destination already contains an App_Code folder, that folder is
        /// returned: with destination "out", the result is "out" plus the separator plus
        /// "App_Code". In every other case, including a web site without that folder, the
        /// destination folder itself is returned. Directory.Exists is checked on each read, so the
        /// result depends on when it is read.
        /// </summary>
        public string DestinationPath
        {
            get
            {
                if (IsWebSite)
                {
                    string appCodeFolder = destinationFolder + Path.DirectorySeparatorChar + "App_Code";
                    if (Directory.Exists(appCodeFolder))
                        return appCodeFolder;
                }
                return destinationFolder;
            }
        }

        /// <summary>
        /// Reads every source file and stores it in the dictionary under the target name computed
        /// by Instance._g3005 from the file name, destination folder and matching special entry. If
        /// two sources map to the same target, the later one replaces the earlier. Each target's
        /// bare file name also gets an inheritance entry, and the source path is recorded as
        /// converted.
        /// </summary>
        public void LoadFiles(Dictionary<string, CodeFileTextAndEncoding> filenamesAndResultingText)
        {
            for (int i = 0; i < filenames.Count; i++)
            {
                // The encoding read here is kept with the text so the final write in Worker_DoWork
                // uses it again.
                _g994._g1004(filenames[i], out string text, out Encoding encoding);
                string destinationFilename = Instance._g3005(Path.GetFileName(filenames[i]), destinationFolder, filenamesSpecial[i], true);
                filenamesAndResultingText[destinationFilename] = new CodeFileTextAndEncoding(text, encoding, filenames[i], destinationFilename);
                string filenameOnly = Path.GetFileName(destinationFilename);
                // Entries are keyed by file name without folder, so files with the same name in
                // different folders share one entry; the check stops Add from throwing on that
                // duplicate.
                if (!Instance.fileInheritance.ContainsKey(filenameOnly))
                    Instance.fileInheritance.Add(filenameOnly, new FileInheritanceInfo());
                Instance.AddConvertedFile(filenames[i]);
            }
        }
    }

    /// <summary>
    /// Created once when the type is initialised; the constructor attaches the worker handlers
    /// exactly once for the life of the program.
    /// </summary>
    public static readonly Project Instance = new Project();

    /// <summary>
    /// Keyed by bare target file name. Entries are created only in LoadFiles; AddUsingForFile and
    /// SetBaseClassForCurrentFile update existing entries and ignore unknown names.
    /// </summary>
    private readonly Dictionary<string, FileInheritanceInfo> fileInheritance = new Dictionary<string, FileInheritanceInfo>();
    /// <summary>
    /// Holds upper-cased paths, so IsConvertedFile matches regardless of letter case. Reset does
    /// not clear it; ClearConvertedFiles does.
    /// </summary>
    private readonly List<string> convertedFiles = new List<string>();
    private readonly List<string> additionalImports = new List<string>();
    /// <summary>
    /// A reference to the same list object as NamespaceImportTracker.FormerlyVBImports, so adding
    /// here or clearing in Reset changes that list too.
    /// </summary>
    private readonly List<string> projectImports = NamespaceImportTracker.FormerlyVBImports;
    /// <summary>
    /// Filled by RegisterXamlClass before the code files are converted, and searched by
    /// TryGetXamlClass while they are.
    /// </summary>
    private readonly List<NavigationItem> xamlClasses = new List<NavigationItem>();
    /// <summary>
    /// Text of the &lt;MyType&gt; element. When non-empty it is appended to every converted
    /// DefineConstants value and forces ConvertDefineDebugAndTrace to visit each conditional group.
    /// </summary>
    private string myType = "";
    private string startupObject = "";
    private ProjectBase projectBase = ProjectBase.NoBase;
    private bool startupIsMyApplication = false;
    private bool mustAddCSharpReference = false;
    private bool markedForSpecialHandling = false;
    /// <summary>
    /// One worker reused for every run. Progress and cancellation support are switched on in the
    /// constructor before any RunWorkerAsync call.
    /// </summary>
    private readonly BackgroundWorker worker = new BackgroundWorker();

    private Project()
    {
        worker.WorkerReportsProgress = true;
        worker.WorkerSupportsCancellation = true;
        worker.DoWork += Worker_DoWork;
        worker.ProgressChanged += Worker_ProgressChanged;
    }

    /// <summary>
    /// In silent mode the pass name goes to the console. Otherwise it is reported with progress -1,
    /// which Worker_ProgressChanged shows as status text rather than as file progress.
    /// </summary>
    private void ReportPass(string passName)
    {
        if (App.IsSilent)
            Console.WriteLine(passName + " pass...");
        else
            worker.ReportProgress(-1, passName + " pass:");
    }

    /// <summary>
    /// progressCounter is the zero-based index of the file within the current pass, so the progress
    /// bar restarts at 0 for each pass.
    /// </summary>
    private void ReportFileProgress(int progressCounter, CodeFileTextAndEncoding file)
    {
        if (!App.IsSilent)
            worker.ReportProgress(progressCounter, file.FilePath);
    }

    /// <summary>
    /// Every pass walks all files before the next pass starts, because the five analysis passes
    /// gather data from the whole project that later passes and the main conversion rely on. The
    /// first, seventh and eighth passes replace each file's text; the analysis passes leave it
    /// unchanged. Nothing is written to disk until all eight passes finish, so a return on App._g84
    /// leaves the destination without converted code files.
    /// </summary>
    private void Worker_DoWork(object sender, DoWorkEventArgs e)
    {
        // ConvertCodeFiles always supplies a ConversionWorkArgs, both through RunWorkerAsync and
        // through the direct call in silent mode.
        var argument = e.Argument as ConversionWorkArgs;

        App.Copyright_LorriVik_g1 = App._g7;

        // Keyed by full target path; each value object is updated in place through SetText, so the
        // dictionary itself is not assigned to while its keys are enumerated.
        var filenamesAndResultingText = new Dictionary<string, CodeFileTextAndEncoding>();
        argument.LoadFiles(filenamesAndResultingText);

        ReportPass("First");
        // Starts at -1 and is incremented before reporting, so the first file of each pass reports
        // 0.
        int progressCounter = -1;
        foreach (string filename in filenamesAndResultingText.Keys)
        {
            progressCounter++;
            ReportFileProgress(progressCounter, filenamesAndResultingText[filename]);
            // The cleanup pass returns the new text and the number of conversions it made; only
            // this pass adds to the total that ConvertCodeFiles returns.
            filenamesAndResultingText[filename].SetText(ConvertFile.RunCleanupPass(filenamesAndResultingText[filename].Text, out int numConversions, false, false, filenamesAndResultingText[filename].FileName));
            argument.AddConversions(numConversions);
            // Checked after each file, so at most one more file is processed after App._g84
            // becomes true.
            if (App._g84) return;
        }

        App.Copyright_LorriVik_g1 = App._g8;

        ReportPass("Second");
        progressCounter = -1;
        foreach (string filename in filenamesAndResultingText.Keys)
        {
            progressCounter++;
            ReportFileProgress(progressCounter, filenamesAndResultingText[filename]);

            // The bare file name is the same key form used by fileInheritance, so analysis code
            // that calls SetBaseClassForCurrentFile or AddUsingForFile for this file finds its
            // entry.
            string filenameOnly = Path.GetFileName(filenamesAndResultingText[filename].TargetPath);
            // Second pass, with AnalysisPass.TypesIndexersStaticsAndAssemblyBaseClassMembers; it
            // runs over every file before the base-class pass, so each later pass can refer to
            // types declared in any file.
            CodeDetails._g3715(filenamesAndResultingText[filename].Text, AnalysisPass.TypesIndexersStaticsAndAssemblyBaseClassMembers, false, filenameOnly, "");

            if (App._g84) return;
        }

        ReportPass("Third");
        progressCounter = -1;
        foreach (string filename in filenamesAndResultingText.Keys)
        {
            progressCounter++;
            ReportFileProgress(progressCounter, filenamesAndResultingText[filename]);

            string filenameOnly = Path.GetFileName(filenamesAndResultingText[filename].TargetPath);
            // Third pass, AnalysisPass.BaseClasses, run only after the types of all files have
            // been gathered.
            CodeDetails._g3715(filenamesAndResultingText[filename].Text, AnalysisPass.BaseClasses, false, filenameOnly, "");

            if (App._g84) return;
        }

        ReportPass("Fourth");
        progressCounter = -1;
        foreach (string filename in filenamesAndResultingText.Keys)
        {
            progressCounter++;
            ReportFileProgress(progressCounter, filenamesAndResultingText[filename]);

            string filenameOnly = Path.GetFileName(filenamesAndResultingText[filename].TargetPath);
            // Fourth pass, AnalysisPass.Members, run after base classes of all files are known.
            CodeDetails._g3715(filenamesAndResultingText[filename].Text, AnalysisPass.Members, false, filenameOnly, "");

            if (App._g84) return;
        }

        ReportPass("Fifth");
        progressCounter = -1;
        foreach (string filename in filenamesAndResultingText.Keys)
        {
            progressCounter++;
            ReportFileProgress(progressCounter, filenamesAndResultingText[filename]);

            string filenameOnly = Path.GetFileName(filenamesAndResultingText[filename].TargetPath);
            // Fifth pass, AnalysisPass.Fields.
            CodeDetails._g3715(filenamesAndResultingText[filename].Text, AnalysisPass.Fields, false, filenameOnly, "");

            if (App._g84) return;
        }

        ReportPass("Sixth");
        progressCounter = -1;
        foreach (string filename in filenamesAndResultingText.Keys)
        {
            progressCounter++;
            ReportFileProgress(progressCounter, filenamesAndResultingText[filename]);

            string filenameOnly = Path.GetFileName(filenamesAndResultingText[filename].TargetPath);
            // Sixth and last analysis pass, AnalysisPass.UserBaseClassMembers.
            CodeDetails._g3715(filenamesAndResultingText[filename].Text, AnalysisPass.UserBaseClassMembers, false, filenameOnly, "");

            if (App._g84) return;
        }

        // Called once, after all analysis passes and before any file is rewritten by the main
        // pass.
        HelperClassManager._g4193();

        ReportPass("Seventh");
        progressCounter = -1;
        foreach (string filename in filenamesAndResultingText.Keys)
        {
            progressCounter++;
            ReportFileProgress(progressCounter, filenamesAndResultingText[filename]);

            var filenameOnly = Path.GetFileName(filenamesAndResultingText[filename].TargetPath);
            // Seventh pass: the main line conversion replaces each file's text.
            filenamesAndResultingText[filename].SetText(LineConverter.MainPass(filenamesAndResultingText[filename].Text, false, false, null, false, filenameOnly));

            if (App._g84) return;
        }

        // Read after the main pass, so an App_Code folder must exist at this point to be chosen;
        // the value is used only for the helper class files written at the end.
        string destinationPath = argument.DestinationPath;

        ReportPass("Eighth");
        progressCounter = -1;
        foreach (string filename in filenamesAndResultingText.Keys)
        {
            progressCounter++;
            ReportFileProgress(progressCounter, filenamesAndResultingText[filename]);

            // The final pass returns the finished text and usingsInsertPos, the position at which
            // extra using lines are inserted below.
            string fileText = LineConverter.FinalPass(filenamesAndResultingText[filename].Text, out int usingsInsertPos, filenamesAndResultingText[filename].FileName, false);

            string filenameOnly = Path.GetFileName(filenamesAndResultingText[filename].TargetPath);
            // When this file has a base class, the first other file found with the same base class
            // supplies its usings; each one missing from this file's own list becomes a "using X;"
            // line. Example: A and B both inherit from one class, B has "X" and A does not, so
            // "using X;" followed by a line break is inserted into A. The break means that only
            // one other file is consulted.
            if (fileInheritance.ContainsKey(filenameOnly) && fileInheritance[filenameOnly].HasBaseClass)
            {
                var usingsToAddItem = "";
                string classBeingInheritedFrom = fileInheritance[filenameOnly].BaseClassName;
                List<string> currentUsings = fileInheritance[filenameOnly].Usings;
                foreach (string filenameKey in fileInheritance.Keys)
                {
                    if (filenameKey != filenameOnly && fileInheritance[filenameKey].HasBaseClass && fileInheritance[filenameKey].BaseClassName == classBeingInheritedFrom)
                    {
                        foreach (string usingItem in fileInheritance[filenameKey].Usings)
                            if (!currentUsings.Contains(usingItem))
                                usingsToAddItem += "using " + usingItem + ";\r\n";
                        break;
                    }
                }
                // Nothing is inserted into an empty text. At position 0 the block gets only a
                // trailing blank line; elsewhere it is also preceded by a line break so it does
                // not join the line before it.
                if (usingsToAddItem.Length > 0 && fileText.Length > 0)
                {
                    if (usingsInsertPos == 0)
                    {
                        fileText = fileText.Insert(usingsInsertPos, usingsToAddItem + "\r\n");
                    }
                    else
                    {
                        fileText = fileText.Insert(usingsInsertPos, "\r\n" + usingsToAddItem + "\r\n");
                    }
                }
            }

            // Adds "using System;" when it appears nowhere in the text. If the text already starts
            // with a using line, one line break joins them; otherwise a blank line separates the
            // new using from the code.
            if (!fileText.Contains("using System;"))
                if (StringTools.StartsWithAt(fileText, 0, "using ", true, true, true))
                    fileText = "using System;\r\n" + fileText;
                else
                    fileText = "using System;\r\n\r\n" + fileText;

            if (App._g84) return;

            // Leading line breaks left by the insertions are removed before the text is stored.
            filenamesAndResultingText[filename].SetText(fileText.TrimStart(new char[] { '\n', '\r' }));
        }

        // The write loop runs only after all eight passes have finished for every file, each file
        // in the encoding it was read with.
        foreach (string filename in filenamesAndResultingText.Keys)
            _g994._g1005(filenamesAndResultingText[filename].TargetPath, filenamesAndResultingText[filename].Text.TrimStart(new char[] { '\n', '\r' }), filenamesAndResultingText[filename].FileEncoding);

        // Helper class files go to DestinationPath and receive _g2975, which
        // ConvertProjectFileContents sets from a non-empty <RootNamespace> and ConvertProject sets
        // to the project name when none was found.
        HelperClassManager.WriteHelperClassFiles(destinationPath, _g2975);
    }

    public void ClearStartupObject()
    {
        startupObject = "";
    }

    public string StartupObject => startupObject;

    public bool StartupIsMyApplication => startupIsMyApplication;

    public ProjectBase ProjectBaseType => projectBase;

    public bool MarkedForSpecialHandling => markedForSpecialHandling;

    /// <summary>
    /// Upper-casing here and in IsConvertedFile makes the lookup ignore letter case: "a.vb" and
    /// "A.VB" match.
    /// </summary>
    public void AddConvertedFile(string filename) => convertedFiles.Add(filename.ToUpper());

    public bool IsConvertedFile(string filename) => convertedFiles.Contains(filename.ToUpper());

    public void ClearConvertedFiles() => convertedFiles.Clear();

    /// <summary>
    /// Called from the finally block of ConvertProject, so state from one project does not leak
    /// into the next. convertedFiles is left alone, and clearing projectImports also empties
    /// NamespaceImportTracker.FormerlyVBImports, which is the same list.
    /// </summary>
    public void Reset()
    {
        _g2994();
        startupObject = "";
        startupIsMyApplication = false;
        myType = "";
        projectBase = ProjectBase.NoBase;
        markedForSpecialHandling = false;
        additionalImports.Clear();
        mustAddCSharpReference = false;
        fileInheritance.Clear();
        xamlClasses.Clear();
        projectImports.Clear();
    }

    public List<string> ProjectImports => projectImports;

    /// <summary>
    /// Writes an "Imports X" line into sb for each project import that the code does not already
    /// contain. A blank line is written only before the first line added, and only when
    /// addBlankLine is set and importsAdded is still false. importsAdded is shared through ref with
    /// AppendAdditionalImports, so the blank line is written once across both calls.
    /// </summary>
    public void AppendProjectImports(string code, StringBuilder sb, bool addBlankLine, ref bool importsAdded)
    {
        if (projectImports.Count > 0)
        {
            bool projectBeingAdded = false;
            foreach (string import in projectImports)
            {
                string lineToCheck = "Imports " + import;

                // The trailing "\r" makes the match exact at line end: "Imports System" is not
                // found in a code line "Imports System.Text", so it is still added.
                if (TextSearch.IndexOf(code, lineToCheck + "\r") == -1)
                {
                    if (!importsAdded)
                        if (addBlankLine)
                            sb.Append("\r\n");

                    // The marker comment is written once, before the first added import whose name
                    // does not begin with Microsoft.VisualBasic.
                    if (!projectBeingAdded && !StringTools.BeginsWith(import, "Microsoft.VisualBasic"))
                    {
                        LimitationComments.AddComment(sb, CommentMarkers.FormerlyVBProjectLevelImports);
                        projectBeingAdded = true;
                    }
                    sb.Append("\r\n" + lineToCheck);
                    importsAdded = true;
                }
            }
        }
    }

    /// <summary>
    /// Steps run in this order: read the project file and file lists, check the target, read
    /// MyType, rewrite the project file, choose imports, register XAML classes, convert code files,
    /// add references and compile items, write the project file, copy saved files, and convert root
    /// files. Returns before the try block leave Reset and the progress removal uncalled.
    /// startTickCount stays 0 on those returns, except on the specialError return, which sets it.
    /// </summary>
    public void ConvertProject(string sourceFolder, string projectFilename, string destinationFolder, string destinationProjectFilename, bool isWebSite, bool renameProjectFiles, out int totalConversions, out string saveMessage, bool projectOption, out int startTickCount, out bool aborted)
    {
        aborted = false;
        saveMessage = "";
        totalConversions = 0;
        startTickCount = 0;

        _g2983 = true;
        Copyright_LorriVik_g681.Copyright_LorriVik_g691 = destinationFolder;
        Copyright_LorriVik_g681._g693 = sourceFolder;
        TorbeLio._g2430();

        var fileInfo = new FileInfo(projectFilename);
        // Stays empty unless the file name ends with App._g127; then that ending is cut off, and
        // the rest also becomes the root namespace when the project file has none.
        string projectName = "";
        if (_g659.Copyright_LorriVik_g666(fileInfo.Name, App._g127))
            projectName = fileInfo.Name.Substring(0, fileInfo.Name.Length - App._g127.Length);

        List<string> filenamesToConvert = new List<string>();
        List<string> aspxFilenames = new List<string>();
        List<string> filesToSave = new List<string>();
        List<string> filesToSaveSpecial = new List<string>();
        List<string> rootFilesToConvert = new List<string>();
        List<string> rootFilesToConvertSpecial = new List<string>();

        // Fills the file lists in parallel pairs (filesToSave with filesToSaveSpecial,
        // rootFilesToConvert with rootFilesToConvertSpecial) and returns the project text with and
        // without comments plus its encoding; aborted ends the run here.
        _g3013(sourceFolder, projectFilename, out string contents, out string contentsWithoutComments, out Encoding originalContentsEncoding, filenamesToConvert, aspxFilenames, filesToSave, filesToSaveSpecial, rootFilesToConvert, rootFilesToConvertSpecial, out aborted);
        if (aborted) return;

        if (_g1025._g1028(sourceFolder) || _g994._g1010(sourceFolder, "*.aspx"))
            _g1914._g1923();

        // The user file name is formed by appending ".user" to the full project path, so it is
        // looked for beside the project file.
        string projectUserFilenameDetected = projectFilename + ".user";
        bool projectUserFileExists = File.Exists(projectUserFilenameDetected);

        _g3014(sourceFolder, destinationFolder, projectName, contentsWithoutComments, projectUserFileExists, projectUserFilenameDetected, projectOption, projectFilename, out bool specialError);
        if (specialError)
        {
            startTickCount = Environment.TickCount;
            return;
        }

        // A false result stops the run before any output is written.
        if (!_g3002(destinationFolder, filenamesToConvert, sourceFolder, aspxFilenames))
            return;

        // Paired with the _g2769.Remove call in the finally block below.
        if (!App.IsSilent)
            _g2769.Add();
        startTickCount = Environment.TickCount;

        try
        {
            _g3008(sourceFolder, destinationFolder);

            // Every path added to filesToSave is matched by an empty entry in filesToSaveSpecial,
            // keeping the two lists the same length for _g3777._g3778.
            if (projectUserFileExists)
            {
                filesToSave.Add(projectUserFilenameDetected);
                filesToSaveSpecial.Add("");
            }
            string webInfoFilenameDetected = projectFilename + ".webinfo";
            if (File.Exists(webInfoFilenameDetected))
            {
                filesToSave.Add(webInfoFilenameDetected);
                filesToSaveSpecial.Add("");
            }
            // Directory.GetFiles without a search option looks only at the top level of the source
            // folder. A config file already in the list, compared by exact string, is not added
            // twice.
            string[] configFiles = Directory.GetFiles(sourceFolder, "*.config");
            if (configFiles != null)
            {
                for (int i = 0; i < configFiles.Length; i++)
                {
                    if (!filesToSave.Contains(configFiles[i]))
                    {
                        filesToSave.Add(configFiles[i]);
                        filesToSaveSpecial.Add("");
                    }
                }
            }

            // The first <MyType> element in contentsWithoutComments sets myType and the project
            // base. Example: "<MyType>WindowsForms</MyType>" gives myType "WindowsForms" and
            // WindowsFormBase; "Console" gives ConsoleBase; any other value, such as "Empty",
            // gives SomeOtherBase. An opening tag without a closing tag leaves both unchanged.
            bool myTypeFoundInProjectFile = false;
            int pos = TextSearch.IndexOf(contentsWithoutComments, "<MyType>");
            if (pos > -1)
            {
                int pos2 = pos + "<MyType>".Length;
                int pos3 = TextSearch.IndexOf(contentsWithoutComments, "</MyType>", pos2);
                if (pos3 > -1)
                {
                    myTypeFoundInProjectFile = true;
                    myType = contentsWithoutComments.Substring(pos2, pos3 - pos2).Trim();
                    if (StringAndCharUtilities.IsEqual(myType, "WindowsForms") || StringAndCharUtilities.IsEqual(myType, "WindowsFormsWithCustomSubMain"))
                    {
                        projectBase = ProjectBase.WindowsFormBase;
                    }
                    else if (StringAndCharUtilities.IsEqual(myType, "Console"))
                    {
                        projectBase = ProjectBase.ConsoleBase;
                    }
                    else
                    {
                        projectBase = ProjectBase.SomeOtherBase;
                    }
                }
            }
            // Without a usable MyType element, WindowsFormBase is set only when one of the three
            // flags tested next and the inner flag are true; otherwise projectBase keeps its
            // value.
            if (!myTypeFoundInProjectFile)
            {
                if (Copyright_LorriVik_g2976 || _g2978 || _g2979)
                {
                    if (Copyright_LorriVik_g2981)
                    {
                        projectBase = ProjectBase.WindowsFormBase;
                    }
                }
            }

            // Must run after myType is set, because the define-constant rewriting appends it. The
            // rename flag is true when either isWebSite or renameProjectFiles is.
            ConvertProjectFileContents(ref contents, isWebSite | renameProjectFiles, out bool projectNamespaceIdentifierFound, out bool explicitImportsFound);

            if (Copyright_LorriVik_g2976 || _g2978 || _g2979)
            {
                // The project name becomes the root namespace only when the project file had no
                // complete <RootNamespace> element.
                if (!projectNamespaceIdentifierFound)
                    _g2975 = projectName;

                // Default imports are used only when the project file listed no <Import Include>
                // lines: every entry of _g2984 except Microsoft.VisualBasic, plus one extra set
                // chosen by the first true flag in the order tested.
                if (!explicitImportsFound)
                {
                    foreach (string import in _g2984)
                    {
                        if (import != "Microsoft.VisualBasic")
                        {
                            projectImports.Add(import);
                        }
                    }
                    if (Copyright_LorriVik_g2981)
                    {
                        foreach (string import in _g2985)
                        {
                            projectImports.Add(import);
                        }
                    }
                    else if (_g2980)
                    {
                        foreach (string import in Copyright_LorriVik_g2986)
                        {
                            projectImports.Add(import);
                        }
                    }
                    else if (_g2982)
                    {
                        foreach (string import in _g2987)
                        {
                            projectImports.Add(import);
                        }
                    }
                }
            }

            // Snapshot of the counters before conversion. After the run, the same counters are
            // read again and the differences are reported for this project alone: 10 before and 25
            // after reports 15.
            _g1980._g1990(out int totalConversionsBefore, out int autoPropertyConversions, out int couldNotConvert);

            // XAML classes are registered before ConvertCodeFiles, so TryGetXamlClass can find
            // them while the code files are converted.
            if (filenamesToConvert.Count > 0)
            {
                for (int i = 0; i < filesToSave.Count; i++)
                {
                    if (_g659.Copyright_LorriVik_g666(Path.GetFileName(filesToSave[i]), ".xaml"))
                    {
                        _g994._g1004(filesToSave[i], out string xaml);
                        RegisterXamlClass(xaml);
                    }
                }

                ConvertCodeFiles(filenamesToConvert, destinationFolder, out totalConversions, aspxFilenames, isWebSite);

                // Returning here still runs the finally block, but skips writing the project file
                // and the saved files.
                if (App._g84)
                    return;
            }
            else if (!isWebSite)
                _g2669._g2694("No " + App._g125 + " code files were found for the project (" + Path.GetFileName(projectFilename) + ").");

            if (!Copyright_LorriVik_g2976)
            {
                // Runs before the helper compile items are added, and only on this branch.
                AddCSharpReference(ref contents);

                // Helper compile items are inserted once, just before the first line that starts
                // with "<Compile Include". Lines are rebuilt with "\r\n" and trailing whitespace
                // removed, but the rebuilt text replaces contents only if that insertion happened.
                if (HelperClassManager.AnyNeeded)
                {
                    bool fileUpdated = false;
                    bool compileItemFound = false;
                    StringBuilder sb = new StringBuilder();

                    string[] lines = StringFunctions.SplitLines(contents);
                    for (int i = 0; i < lines.Length; i++)
                    {
                        string line = lines[i].TrimEnd();

                        if (!compileItemFound && StringTools.StartsWithAt(line, 0, "<Compile Include", true, true, false))
                        {
                            compileItemFound = true;

                            HelperClassManager.AppendCompileItems(sb);
                            fileUpdated = true;
                        }

                        if (i == 0)
                            sb.Append(line);
                        else
                        {
                            sb.Append("\r\n" + line);
                        }
                    }

                    if (fileUpdated)
                        contents = sb.ToString();
                }
            }

            // Written in the encoding the project file was read with.
            _g994._g1005(destinationProjectFilename, contents, originalContentsEncoding);

            _g3777._g3778(filesToSave, destinationFolder, sourceFolder, filesToSaveSpecial, out saveMessage);

            if (rootFilesToConvert.Count > 0)
            {
                Copyright_LorriVik_g3006(rootFilesToConvert, destinationFolder, rootFilesToConvertSpecial);

                // Root files are recorded as converted only after the conversion call has
                // returned.
                if (rootFilesToConvert.Count > 0)
                    for (int i = 0; i < rootFilesToConvert.Count; i++)
                        AddConvertedFile(rootFilesToConvert[i]);
            }

            _g2973._g3007(sourceFolder, destinationFolder, filenamesToConvert, filesToSave, rootFilesToConvert);

            _g1980._g1990(out int totalConversionsTotal, out int autoPropertyConversionsTotal, out int couldNotConvertTotal);
            // Reports the change in each counter since the snapshot taken before conversion.
            TorbeLio._g2474(projectFilename, destinationProjectFilename, totalConversionsTotal - totalConversionsBefore, autoPropertyConversionsTotal - autoPropertyConversions, couldNotConvertTotal - couldNotConvert);
        }
        finally
        {
            // Runs after both a normal end and the early return on App._g84, so every project
            // starts from cleared state.
            Reset();
            if (!App.IsSilent)
                _g2769.Remove();
        }
    }

    /// <summary>
    /// Finds &lt;StartupObject&gt; in the line. When the closing tag is on the next line or the one
    /// after, those lines are joined onto this one and blanked in the array, so the caller's loop
    /// later sees them as empty. Example: "WindowsApp.My.MyApplication" gives startupObject
    /// "MyApplication" and sets startupIsMyApplication. "Sub Main" is stored as is and removed from
    /// the line.
    /// </summary>
    private void ProcessStartupObject(ref string line, string[] lines, int lineIndex)
    {
        int startupObjectStartPos = _g659._g667(line, "<StartupObject>", 0);
        if (startupObjectStartPos > -1)
        {
            int startupObjectEndPos = _g659._g667(line, "</StartupObject>", startupObjectStartPos);

            if (startupObjectEndPos == -1)
            {
                if (lineIndex + 1 < lines.Length && _g659._g667(lines[lineIndex + 1], "</StartupObject>") > -1)
                {
                    line += lines[lineIndex + 1].Trim();
                    lines[lineIndex + 1] = "";
                    startupObjectEndPos = _g659._g667(line, "</StartupObject>", startupObjectStartPos);
                }
                else if (lineIndex + 2 < lines.Length && _g659._g667(lines[lineIndex + 2], "</StartupObject>") > -1)
                {
                    line += lines[lineIndex + 1].Trim();
                    line += lines[lineIndex + 2].Trim();
                    lines[lineIndex + 1] = "";
                    lines[lineIndex + 2] = "";
                    startupObjectEndPos = _g659._g667(line, "</StartupObject>", startupObjectStartPos);
                }
            }

            if (startupObjectEndPos > -1)
            {
                int startupObjectST = startupObjectStartPos + "<StartupObject>".Length;
                string startupObjectName = line.Substring(startupObjectST, startupObjectEndPos - startupObjectST).Trim();
                if (startupObjectName.Length > 0)
                {
                    // A name ending in "(None)", or its URL-encoded form "%28None%29", is removed
                    // from the line and startupObject is left unchanged.
                    if (TextSearch.EndsWith(startupObjectName, "(None)") || TextSearch.EndsWith(startupObjectName, "%28None%29"))
                    {
                        line = line.Remove(startupObjectST, startupObjectName.Length);  // remove the name
                    }
                    else
                    {
                        // Only the part after the last dot is kept: "App.Form1" gives "Form1".
                        if (startupObjectName.IndexOf('.') > -1)
                        {
                            int periodPos = startupObjectName.LastIndexOf('.');

                            startupObject = startupObjectName.Substring(periodPos + 1);
                        }
                        else
                        {
                            startupObject = startupObjectName;
                            if (StringAndCharUtilities.IsEqual(startupObjectName, "Sub Main"))
                            {
                                line = line.Remove(startupObjectST, startupObjectName.Length);  // remove the name
                            }
                        }

                        // Tested on the full name, not on the shortened startupObject, so both
                        // "My.MyApplication" and "My.Application" endings set the flag.
                        if (_g659.Copyright_LorriVik_g666(startupObjectName, "My.MyApplication") || _g659.Copyright_LorriVik_g666(startupObjectName, "My.Application"))
                        {
                            startupIsMyApplication = true;
                        }
                    }
                }
            }
        }
    }

    public void MarkForSpecialHandling()
    {
        markedForSpecialHandling = true;
    }

    /// <summary>
    /// Appends myType with a ";" separator. Example: "TRACE;DEBUG;A" with myType "WindowsForms"
    /// becomes "TRACE;DEBUG;A;WindowsForms", and an empty string becomes "WindowsForms".
    /// </summary>
    private void AppendMyType(ref string defines)
    {
        if (myType.Length > 0)
        {
            if (defines.Length == 0)
            {
                defines = myType;
            }
            else
            {
                defines = defines + ";" + myType;
            }
        }
    }

    /// <summary>
    /// An empty file name or one without an entry created in LoadFiles is ignored.
    /// </summary>
    public void AddUsingForFile(string usingName, string filename)
    {
        if (filename.Length > 0 && fileInheritance.ContainsKey(filename))
        {
            fileInheritance[filename].Usings.Add(usingName);
        }
    }

    public void SetMustAddCSharpReference(bool value) => mustAddCSharpReference = value;

    private void AddCSharpReference(ref string contents)
    {
        // The Microsoft.CSharp reference is added only for projects that target v4.x. It
        // goes before the first Reference, which resets the flag so only one copy is added.
        if (mustAddCSharpReference && !Copyright_LorriVik_g2976 && _g659._g667(contents, "<TargetFrameworkVersion>v4") > -1)
        {
            // When no line contains "<Reference Include", contents is left exactly as it was,
            // including trailing spaces.
            bool fileUpdated = false;
            StringBuilder sb = new StringBuilder();

            string[] lines = StringFunctions.SplitLines(contents);
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].TrimEnd();

                if (mustAddCSharpReference && _g659._g667(line, "<Reference Include", 0) > -1)  // this assumes it comes before any found references
                {
                    SetMustAddCSharpReference(false);
                    sb.Append("\r\n" + StringAndCharUtilities.GetIndentation(line) + "<Reference Include=\"Microsoft.CSharp\" />");
                    fileUpdated = true;
                }

                if (i == 0)
                    sb.Append(line);
                else
                {
                    sb.Append("\r\n" + line);
                }
            }

            if (fileUpdated)
                contents = sb.ToString();
        }
    }

    /// <summary>
    /// The current file name must equal a key created in LoadFiles, meaning a bare target file
    /// name; otherwise the call has no effect.
    /// </summary>
    public void SetBaseClassForCurrentFile(string baseClassName)
    {
        string key = CurrentFile.Instance.FileName;
        if (key.Length > 0 && fileInheritance.ContainsKey(key))
        {
            fileInheritance[key].SetBaseClass(baseClassName);
        }
    }

    /// <summary>
    /// Turns a Visual Basic define list into C# form. One pair of outer double quotes is stripped,
    /// then one pair of single quotes, and the rest is split on commas with whitespace removed.
    /// "=True" and "=\"True\"" are deleted, and other assignments are kept only for _MyType, whose
    /// quoted value is used. Example: FOO=True,_MyType="Console" gives "FOO;Console", and with
    /// debug and trace "TRACE;DEBUG;FOO;Console", followed by myType when set.
    /// </summary>
    private string ConvertDefineConstants(string defineContents, bool defineDebug, bool defineTrace)
    {
        string result = "";
        if (defineContents.Length > 0)
        {
            if (TextSearch.StartsWith(defineContents, '\"'))
            {
                defineContents = defineContents.Substring(1);  // remove first "
                if (TextSearch.EndsWith(defineContents, '\"'))
                    defineContents = defineContents.Substring(0, defineContents.Length - 1);
            }

            if (TextSearch.StartsWith(defineContents, '\''))
            {
                defineContents = defineContents.Substring(1);  // remove first '
                if (TextSearch.EndsWith(defineContents, '\''))
                    defineContents = defineContents.Substring(0, defineContents.Length - 1);
            }

            string[] variables = StringTools.Split(defineContents, ',', false);
            for (int i = 0; i < variables.Length; i++)
            {
                if (variables[i].Trim().Length != 0)
                {
                    if (i > 0)
                        result += ";";

                    string vari = TextSearch.RemoveWhiteSpace(variables[i]);
                    vari = StringTools.ReplaceText(vari, "=True", "", false, false, false);
                    vari = StringTools.ReplaceText(vari, "=\"True\"", "", false, false, false);

                    if (vari.IndexOf('=') > -1)
                    {
                        if (TextSearch.StartsWith(vari, "_MyType=\""))
                        {
                            int X = vari.IndexOf('\"');
                            int Y = StringTools.IndexOfClosingQuote(vari, X);
                            string varValue = vari.Substring(X + 1, Y - X - 1);

                            // A _MyType value of WindowsForms or WindowsFormsWithCustomSubMain
                            // also sets the project base, the same rule as the <MyType> element in
                            // ConvertProject.
                            if (varValue == "WindowsForms" || varValue == "WindowsFormsWithCustomSubMain")
                                projectBase = ProjectBase.WindowsFormBase;

                            result += varValue;
                        }
                    }
                    else
                    {
                        result += vari;
                    }
                }
            }
        }

        // DEBUG and then TRACE are put in front, so both together give "TRACE;DEBUG;..." ahead of
        // the converted list.
        if (defineDebug)
            if (result.Length == 0)
                result = "DEBUG";
            else
                result = "DEBUG;" + result;

        if (defineTrace)
            if (result.Length == 0)
                result = "TRACE";
            else
                result = "TRACE;" + result;

        AppendMyType(ref result);

        return result;
    }

    /// <summary>
    /// The two replacements turn "&lt;DefineDebug&gt; true" into "&lt;DefineDebug&gt;true" so the
    /// searches below match one spelling. For each conditional PropertyGroup, true DefineDebug and
    /// DefineTrace values inside the group become part of its DefineConstants. The DefineDebug and
    /// DefineTrace lines themselves are later dropped by ConvertProjectFileContents.
    /// </summary>
    private void ConvertDefineDebugAndTrace(ref string contents)
    {
        contents = contents.Replace("<DefineDebug> true", "<DefineDebug>true");
        contents = contents.Replace("<DefineTrace> true", "<DefineTrace>true");

        int propertyGroupPos = -1;
        while ((propertyGroupPos = _g659._g667(contents, "<PropertyGroup Condition", propertyGroupPos + 1)) > -1)
        {
            int propertyGroupEndPos = _g659._g667(contents, "</PropertyGroup>", propertyGroupPos);
            if (propertyGroupEndPos == -1)
                return;

            int defineDebugPos = _g659._g667(contents, "<DefineDebug>true", propertyGroupPos);
            // The search runs to the end of the text, so a match past this group's end belongs to
            // a later group and is discarded.
            if (defineDebugPos > propertyGroupEndPos)
                defineDebugPos = -1;

            int defineTracePos = _g659._g667(contents, "<DefineTrace>true", propertyGroupPos);
            if (defineTracePos > propertyGroupEndPos)
                defineTracePos = -1;

            int defineConstantsPos = _g659._g667(contents, "<DefineConstants>", propertyGroupPos);

            if (defineDebugPos > -1 || defineTracePos > -1 || myType.Length > 0)
            {
                if (defineConstantsPos > -1 && defineConstantsPos < propertyGroupEndPos)
                {
                    // The position of "</DefineConstants>" minus one is the last character of the
                    // value. A missing closing tag gives -2, which fails the check below. Example:
                    // "<DefineConstants>A</DefineConstants>" at position p gives X = p+17 and
                    // length 1, so "A" is replaced.
                    int defineConstantsEndPos = _g659._g667(contents, "</DefineConstants>", defineConstantsPos) - 1;
                    if (defineConstantsEndPos > -1)
                    {
                        int X = defineConstantsPos + "<DefineConstants>".Length;
                        int length = 1 + defineConstantsEndPos - X;
                        string defineContents = contents.Substring(X, length).Trim();
                        contents = StringFunctions.ReplaceAt(contents, X, length, ConvertDefineConstants(defineContents, defineDebugPos > -1, defineTracePos > -1));
                    }
                }
                else
                {
                    // With no DefineConstants in the group, a new element is inserted before
                    // DefineDebug, or before DefineTrace when only that is set. When only myType
                    // caused the visit, nothing is inserted.
                    string replaceText = "<DefineConstants>" + ConvertDefineConstants("", defineDebugPos > -1, defineTracePos > -1) + "</DefineConstants>";
                    if (defineDebugPos > -1)
                    {
                        contents = contents.Insert(defineDebugPos, replaceText + "\r\n");
                    }
                    else if (defineTracePos > -1)
                    {
                        contents = contents.Insert(defineTracePos, replaceText + "\r\n");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces RemoveIntegerChecks with CheckForOverflowUnderflow. Only groups written
    /// "&lt;PropertyGroup&gt;" or "&lt;PropertyGroup Condition" are handled, and of the former only
    /// the first. A true RemoveIntegerChecks value gives false; otherwise the value follows the
    /// options flag tested. Conditional groups without RemoveIntegerChecks get the element inserted
    /// before their end tag.
    /// </summary>
    private void ConvertIntegerChecks(ref string contents)
    {
        bool sawPropertyGroupWithCondition = false;
        bool sawPropertyGroupNoCondition = false;
        int propertyGroupstPos = -1;
        while ((propertyGroupstPos = _g659._g667(contents, "<PropertyGroup", propertyGroupstPos + 1)) > -1)
        {
            int propertyGroupstPos2 = propertyGroupstPos + "<PropertyGroup".Length;
            bool immediatelyFollowedByGT = contents[propertyGroupstPos2] == '>';
            bool isPropertyGroupWithCondition = !immediatelyFollowedByGT && StringTools.StartsWithAt(contents, propertyGroupstPos2, " Condition", false, false, false);
            if (isPropertyGroupWithCondition)
                sawPropertyGroupWithCondition = true;
            else
            {
                if (immediatelyFollowedByGT)
                {
                    // A second or later unconditional group is skipped entirely.
                    if (sawPropertyGroupNoCondition)
                        continue;

                    sawPropertyGroupNoCondition = true;
                }
            }

            if (immediatelyFollowedByGT || isPropertyGroupWithCondition)
            {
                int propertyGroupEndPos = _g659._g667(contents, "</PropertyGroup>", propertyGroupstPos);
                if (propertyGroupEndPos == -1)
                    return;

                bool overrideFound = false;
                int removeIntegerChecksPos = _g659._g667(contents, "<RemoveIntegerChecks>", propertyGroupstPos);
                int removeIntegerChecksPos2 = -1;
                if (removeIntegerChecksPos > -1)
                {
                    if (removeIntegerChecksPos > propertyGroupEndPos)
                    {
                        removeIntegerChecksPos = -1;
                    }
                    else
                    {
                        removeIntegerChecksPos2 = _g659._g667(contents, "</RemoveIntegerChecks>", removeIntegerChecksPos);
                        if (removeIntegerChecksPos2 > -1 && removeIntegerChecksPos2 < propertyGroupEndPos)
                        {
                            int tempPos = removeIntegerChecksPos + "<RemoveIntegerChecks>".Length;
                            if (contents.Substring(tempPos, removeIntegerChecksPos2 - tempPos).Trim() == "true")
                                overrideFound = true;
                        }
                        else
                        {
                            // An opening RemoveIntegerChecks without a closing tag inside its
                            // group stops the whole method, leaving later groups unchanged.
                            return;  // bad project file
                        }
                    }
                }
                string checkForOverflowUnderflowValue;
                if (overrideFound || !Options.Copyright_LorriVik_g3986._g3995)
                    checkForOverflowUnderflowValue = "<CheckForOverflowUnderflow>false</CheckForOverflowUnderflow>";
                else
                    checkForOverflowUnderflowValue = "<CheckForOverflowUnderflow>true</CheckForOverflowUnderflow>";
                if (removeIntegerChecksPos > -1)
                {
                    int nextGT = contents.IndexOf('>', removeIntegerChecksPos2);
                    // The replacement spans from the opening tag through the '>' of the closing
                    // tag, so the old element is replaced by the new one in the same place.
                    contents = StringFunctions.ReplaceAt(contents, removeIntegerChecksPos, 1 + nextGT - removeIntegerChecksPos, checkForOverflowUnderflowValue);
                }
                else if (isPropertyGroupWithCondition)
                {
                    contents = contents.Insert(propertyGroupEndPos, "  " + checkForOverflowUnderflowValue + "\r\n  ");
                }
            }
        }

        // When no conditional group exists, the first "<PropertyGroup>" receives the element,
        // unless CheckForOverflowUnderflow already appears before its end tag.
        if (!sawPropertyGroupWithCondition)
        {
            int propertyGroupPos = _g659._g667(contents, "<PropertyGroup>", 0);
            if (propertyGroupPos > -1)
            {
                int propertyGroupEndPos = _g659._g667(contents, "</PropertyGroup>", propertyGroupPos);
                if (propertyGroupEndPos == -1)
                    return;

                int checkForOverflowUnderflowPos = _g659._g667(contents, "CheckForOverflowUnderflow", propertyGroupPos);
                if (checkForOverflowUnderflowPos == -1 || checkForOverflowUnderflowPos > propertyGroupEndPos)
                {
                    // add entire thing
                    if (Options.Copyright_LorriVik_g3986._g3995)
                        contents = contents.Insert(propertyGroupEndPos, "  <CheckForOverflowUnderflow>true</CheckForOverflowUnderflow>\r\n  ");
                    else
                        contents = contents.Insert(propertyGroupEndPos, "  <CheckForOverflowUnderflow>false</CheckForOverflowUnderflow>\r\n  ");
                }
            }
        }
    }

    /// <summary>
    /// Inserts a WarningLevel element, taken from an options value, just before the end of the
    /// first unconditional PropertyGroup; other groups are not touched.
    /// </summary>
    private void AddWarningLevel(ref string contents)
    {
        int propertyGroupstPos = _g659._g667(contents, "<PropertyGroup>", 0);
        if (propertyGroupstPos > -1)
        {
            int propertyGroupEndPos = _g659._g667(contents, "</PropertyGroup>", propertyGroupstPos);
            if (propertyGroupEndPos == -1)
                return;

            contents = contents.Insert(propertyGroupEndPos, "  <WarningLevel>" + Options.Copyright_LorriVik_g3986._g4148.ToString() + "</WarningLevel>\r\n  ");
        }
    }

    /// <summary>
    /// First runs three whole-text rewrites, then walks the lines. VB-only settings are dropped,
    /// the root namespace, startup object and imports are read, VisualBasic names are changed to
    /// CSharp ones and "My Project" to "Properties". rootNamespaceFound and explicitImportsFound
    /// tell ConvertProject whether to choose a default namespace and imports. A line whose handling
    /// throws is kept in its trimmed original form, always preceded by a line break.
    /// </summary>
    private void ConvertProjectFileContents(ref string contents, bool renameProjectReferences, out bool rootNamespaceFound, out bool explicitImportsFound)
    {
        rootNamespaceFound = explicitImportsFound = false;

        const string VisualBasicReference = "<Reference Include=\"Microsoft.VisualBasic\" />";
        const string AppDesignerFolder = "<AppDesignerFolder>Properties</AppDesignerFolder>";

        bool mustAddReference = false;
        bool checkForReference = true;
        bool rootNamespacePropertySeen = false;

        ConvertDefineDebugAndTrace(ref contents);
        ConvertIntegerChecks(ref contents);
        AddWarningLevel(ref contents);

        StringBuilder newProjectFileSB = new StringBuilder();
        string[] projectFileLines = StringFunctions.SplitLines(contents);
        for (int x = 0; x < projectFileLines.Length; x++)
        {
            string line = projectFileLines[x].TrimEnd();
            string originalLine = line;
            try
            {
                // A line starting with either closing tag is dropped. When the opening element is
                // joined with the closing tag one or two lines below, those lines are blanked in
                // projectFileLines instead.
                if (StringTools.StartsWithAt(line, 0, "</RootNamespace>", true, true, false))
                {
                    continue;
                }

                if (StringTools.StartsWithAt(line, 0, "</StartupObject>", true, true, false))
                {
                    continue;
                }

                line = line.Replace("VbMyResourcesResXFileCodeGenerator", "ResXFileCodeGenerator");

                string lineNoSpaces = TextSearch.RemoveWhiteSpace(line).Trim();

                // All four spellings are compared after whitespace removal, so spacing inside the
                // element does not matter.
                if (StringAndCharUtilities.IsEqual(lineNoSpaces, "<CustomToolNamespace>My.Resources</CustomToolNamespace>") || StringAndCharUtilities.IsEqual(lineNoSpaces, "<CustomToolNamespace=My.Resources/>") || StringAndCharUtilities.IsEqual(lineNoSpaces, "<CustomToolNamespace>My</CustomToolNamespace>") || StringAndCharUtilities.IsEqual(lineNoSpaces, "<CustomToolNamespace=My/>"))
                {
                    continue;
                }

                if (StringTools.StartsWithAt(line, 0, "<OptionStrict", true, true, false) || _g659.Copyright_LorriVik_g666(line, "OptionStrict>"))
                {
                    // ">On" or "On<" passes true and anything else passes false:
                    // "<OptionStrict>Off</OptionStrict>" gives false. The line itself is never
                    // kept. The next two settings follow the same pattern, with "Text" as the true
                    // value for OptionCompare.
                    if (TextSearch.IndexOf(line, ">On") > -1 || TextSearch.IndexOf(line, "On<") > -1)
                    {
                        CodeDetails._g3628(true);
                    }
                    else
                    {
                        CodeDetails._g3628(false);
                    }
                    continue;
                }

                if (StringTools.StartsWithAt(line, 0, "<OptionInfer", true, true, false) || _g659.Copyright_LorriVik_g666(line, "OptionInfer>"))
                {
                    if (TextSearch.IndexOf(line, ">On") > -1 || TextSearch.IndexOf(line, "On<") > -1)
                    {
                        CodeDetails._g3629(true);
                    }
                    else
                    {
                        CodeDetails._g3629(false);
                    }
                    continue;
                }

                if (StringTools.StartsWithAt(line, 0, "<OptionCompare", true, true, false) || _g659.Copyright_LorriVik_g666(line, "OptionCompare>"))
                {
                    if (TextSearch.IndexOf(line, ">Text") > -1 || TextSearch.IndexOf(line, "Text<") > -1)
                    {
                        CodeDetails._g3630(true);
                    }
                    else
                    {
                        CodeDetails._g3630(false);
                    }
                    continue;
                }

                if (StringTools.StartsWithAt(line, 0, "<OptionExplicit", true, true, false) || _g659.Copyright_LorriVik_g666(line, "OptionExplicit>"))
                {
                    continue;
                }

                if (StringTools.StartsWithAt(line, 0, "<LangVersion>", true, false, true) && StringTools.EndsWithAt(line, -1, "</LangVersion>", true, false, true))
                {
                    // Any LangVersion value becomes "latest", keeping the line's indentation.
                    line = StringAndCharUtilities.GetIndentation(line) + "<LangVersion>latest</LangVersion>";
                }

                if (StringTools.StartsWithAt(line, 0, "<DefineDebug>", true, true, false) || StringTools.StartsWithAt(line, 0, "</DefineDebug>", true, true, false) ||
                    StringTools.StartsWithAt(line, 0, "<DefineTrace>", true, true, false) || StringTools.StartsWithAt(line, 0, "</DefineTrace>", true, true, false))
                {
                    continue;
                }

                if (StringTools.StartsWithAt(line, 0, "<NoWarn>", true, true, false) || StringTools.StartsWithAt(line, 0, "</NoWarn>", true, true, false) ||
                    StringTools.StartsWithAt(line, 0, "<WarningsAsErrors>", true, true, false) || StringTools.StartsWithAt(line, 0, "</WarningsAsErrors>", true, true, false))
                {
                    continue;
                }

                // must be before Reference Include handling
                int pos = _g659._g667(line, "<RootNamespace>", 0);
                // The closing tag may be on the same line or one or two lines below, as in
                // ProcessStartupObject. rootNamespaceFound is set even for an empty value, but
                // _g2975 changes only for a non-empty one.
                if (pos > -1)
                {
                    int pos2 = _g659._g667(line, "</RootNamespace>", pos);

                    if (pos2 == -1)
                    {
                        if (x + 1 < projectFileLines.Length && _g659._g667(projectFileLines[x + 1], "</RootNamespace>") > -1)
                        {
                            line += projectFileLines[x + 1].Trim();
                            projectFileLines[x + 1] = "";
                            pos2 = _g659._g667(line, "</RootNamespace>", pos);
                        }
                        else
                        {
                            if (x + 2 < projectFileLines.Length && _g659._g667(projectFileLines[x + 2], "</RootNamespace>") > -1)
                            {
                                line += projectFileLines[x + 1].Trim();
                                line += projectFileLines[x + 2].Trim();
                                projectFileLines[x + 1] = "";
                                projectFileLines[x + 2] = "";
                                pos2 = _g659._g667(line, "</RootNamespace>", pos);
                            }
                        }
                    }

                    if (pos2 > -1)
                    {
                        rootNamespaceFound = true;

                        int X = pos + "<RootNamespace>".Length;
                        string projectRootNamespace = line.Substring(X, pos2 - X).Trim(); // e.g. <RootNamespace>MyProject</RootNamespace>
                        if (projectRootNamespace.Length > 0)
                            _g2975 = projectRootNamespace;

                        // Makes the AppDesignerFolder element be written above this same
                        // RootNamespace line, during this iteration.
                        rootNamespacePropertySeen = true;
                    }
                }

                if (StringTools.StartsWithAt(line, 0, "<ProjectTypeGuids>", true, true, false))
                {
                    _g3777._g3782(ref line);
                }

                ProcessStartupObject(ref line, projectFileLines, x);

                // <Import Include ... />
                int importStartPos = _g659._g667(line, "<Import Include", 0);
                if (importStartPos > -1)
                {
                    // Any Import Include line, even one whose extracted name is empty, stops
                    // ConvertProject from adding default imports.
                    explicitImportsFound = true;

                    string currentImports = _g455._g459(line, "<Import Include", importStartPos);
                    if (currentImports.Length > 0)
                        projectImports.Add(currentImports);

                    if (StringTools.StartsWithAt(line, 0, "<Import Include", true, true, true))
                    {
                        bool importSelfClosing;
                        int selfClosingPos = line.IndexOf("/>");
                        // The first "/>" counts only when its '>' is the last character of the
                        // already trimmed line; a line ending in "</Import>" also counts. Lines
                        // that are not closed on the same line are kept unchanged.
                        if (selfClosingPos > -1 && selfClosingPos + 1 == line.Length - 1)
                            importSelfClosing = true;
                        else if (TextSearch.EndsWith(line, "</Import>"))
                            importSelfClosing = true;
                        else
                            importSelfClosing = false;

                        if (importSelfClosing)
                        {
                            if (Options.Copyright_LorriVik_g3986._g4007 == ImportProjectFileMethod.ProjectFileUsingIncludes)
                            {
                                string newImport, alias;
                                // Example: an extracted "IO = System.IO" gives alias "IO" and
                                // import "System.IO", written as <Using Include="System.IO"
                                // Alias="IO" /> with the original indentation.
                                int assignPos = currentImports.IndexOf('=');
                                if (assignPos > -1)
                                {
                                    alias = currentImports.Substring(0, assignPos).Trim();
                                    newImport = currentImports.Substring(assignPos + 1).Trim();
                                }
                                else
                                {
                                    alias = "";
                                    newImport = currentImports;
                                }

                                line = StringAndCharUtilities.GetIndentation(line) + "<Using Include=\"" + newImport + "\"" + (alias.Length > 0 ? " Alias=\"" + alias + "\"" : "") + " />";
                            }
                            else
                                continue;  // just remove it
                        }
                    }
                }
                // add a new line before the first Reference with a new Microsoft.VisualBasic reference
                // just assume it's the first Reference in the file
                else if (checkForReference && _g659._g667(line, "<Reference Include", 0) > -1)
                {
                    // Only the first Reference line outside an Import line is examined.
                    // mustAddReference is set from an options flag and two project flags, and is
                    // acted on further down in this same iteration.
                    checkForReference = false;
                    mustAddReference = Options.Copyright_LorriVik_g3986.Copyright_LorriVik_g4021 && !_g2978 && !_g2979;
                }

                // string.Replace is case-sensitive, which is why both spellings are listed. The
                // two Microsoft.CSharp replacements undo the general rename for those assemblies:
                // "Microsoft.VisualBasic.Compatibility" first becomes
                // "Microsoft.CSharp.Compatibility" and is then restored.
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

                if (_g2980)
                {
                    line = line.Replace("\"Application.xaml", "\"App.xaml");
                    line = line.Replace("\"Application.xaml.vb", "\"App.xaml.cs");
                    line = line.Replace("\"Application.xaml.VB", "\"App.xaml.cs");
                    line = line.Replace(">Application.xaml", ">App.xaml");
                    line = line.Replace("> Application.xaml", ">App.xaml");
                }

                int searchPos = -1;
                while ((searchPos = _g659._g667(line, App._g125, searchPos + 1)) > -1)
                {
                    int appNameLength = App._g125.Length;
                    // An occurrence of App._g125 is replaced only when it ends the line, sits
                    // inside a ".vbproj" tail while renaming is on, or is not followed by '-',
                    // '.', a digit or a character accepted by Identifiers.IsIdentifierStartChar, so longer
                    // identifiers that merely start with the name are left as they are.
                    if (line.Length <= searchPos + appNameLength || (renameProjectReferences && StringTools.BeginsWith(line.Substring(searchPos), ".vbproj")) || (line[searchPos + appNameLength] != '-' && line[searchPos + appNameLength] != '.' && !Identifiers.IsIdentifierStartChar(line[searchPos + appNameLength]) && !char.IsDigit(line[searchPos + appNameLength])))
                    {
                        line = StringFunctions.ReplaceAt(line, searchPos, appNameLength, App.Copyright_LorriVik_g126);
                    }
                }

                if (mustAddReference)
                {
                    mustAddReference = false;

                    // contents still holds the whole text from before the line loop, so a
                    // Microsoft.VisualBasic reference later in the file, in any of the four
                    // spellings, stops the insertion.
                    if (_g659._g667(contents, VisualBasicReference, 0) == -1 && _g659._g667(contents, VisualBasicReference.Replace("<Reference Include=", "<Reference Include = "), 0) == -1 && _g659._g667(contents, VisualBasicReference.Replace(" />", ">"), 0) == -1 && _g659._g667(contents, VisualBasicReference.Replace(" />", "/>"), 0) == -1)
                        newProjectFileSB.Append("\r\n" + StringAndCharUtilities.GetIndentation(line) + VisualBasicReference);
                }

                if (rootNamespacePropertySeen)
                {
                    rootNamespacePropertySeen = false;

                    // Added above the RootNamespace line with its indentation, unless either
                    // spelling of AppDesignerFolder already appears anywhere in the file.
                    if (_g659._g667(contents, AppDesignerFolder, 0) == -1 && _g659._g667(contents, "<AppDesignerFolder=Properties/>", 0) == -1)
                        newProjectFileSB.Append("\r\n" + StringAndCharUtilities.GetIndentation(line) + AppDesignerFolder);
                }

                if (x == 0)
                    newProjectFileSB.Append(line);
                else
                {
                    newProjectFileSB.Append("\r\n" + line);
                }
            }
            catch
            {
                newProjectFileSB.Append("\r\n" + originalLine);
            }
        }

        contents = newProjectFileSB.ToString();
    }

    /// <summary>
    /// Keeps each name once; the order of first addition is the order AppendAdditionalImports
    /// writes them.
    /// </summary>
    public void AddAdditionalImport(string import)
    {
        if (!additionalImports.Contains(import))
        {
            additionalImports.Add(import);
        }
    }

    public void AppendAdditionalImports(string code, StringBuilder sb, bool addBlankLine, ref bool importsAdded)
    {
        foreach (string other in additionalImports)
        {
            // Names already in projectImports are left to AppendProjectImports. The same "\r"
            // line-end match is used, and no marker comment is written.
            if (!projectImports.Contains(other))  // already added those via configuration project file settings
            {
                string lineToCheck = "Imports " + other;

                if (TextSearch.IndexOf(code, lineToCheck + "\r") == -1)
                {
                    if (!importsAdded)
                        if (addBlankLine)
                            sb.Append("\r\n");

                    sb.Append("\r\n" + lineToCheck);
                    importsAdded = true;
                }
            }
        }
    }

    private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        // -1 is the value ReportPass uses for pass names; any other value is the file index sent
        // by ReportFileProgress.
        if (e.ProgressPercentage == -1)
        {
            MainModule.frmMain.SetStatus((string)e.UserState);
            return;
        }
        MainModule.frmMain.Copyright_LorriVik_g1541((string)e.UserState, e.ProgressPercentage);
    }

    /// <summary>
    /// Without silent mode, the worker is started and this method pumps Windows messages until it
    /// is no longer busy. The call therefore returns only after Worker_DoWork ends, while
    /// ProgressChanged updates can still reach the form. In silent mode, Worker_DoWork runs on the
    /// calling thread. filenamesSpecial must be parallel to filenamesToConvert.
    /// </summary>
    public void ConvertCodeFiles(List<string> filenamesToConvert, string destinationFolder, out int totalConversions, List<string> filenamesSpecial, bool isWebSite)
    {
        App._g79 = true;
        try
        {
            totalConversions = 0;

            if (!App.IsSilent)
                MainModule.frmMain._g1537(filenamesToConvert.Count);

            var argument = new ConversionWorkArgs(isWebSite, filenamesToConvert, destinationFolder, filenamesSpecial);
            if (App.IsSilent)
            {
                Worker_DoWork(null, new DoWorkEventArgs(argument));
            }
            else
            {
                worker.RunWorkerAsync(argument);
                while (worker.IsBusy)
                    System.Windows.Forms.Application.DoEvents();
            }

            // Holds only counts from the first pass, and is read after the worker has finished.
            totalConversions = argument.TotalConversions;
        }
        finally
        {
            // Reset in finally so the flag and progress display are cleared even when conversion
            // throws.
            App._g79 = false;
            if (!App.IsSilent)
                MainModule.frmMain.HideProgress();
        }
    }

    /// <summary>
    /// After _g3777._g3783, strict and explicit attribute settings are removed in both spacing
    /// forms. A Microsoft.VisualBasic assembly entry is added just before the first
    /// "&lt;/assemblies&gt;", unless an "&lt;add assembly" line above it already names that
    /// assembly. The new entry takes the indentation of the first add line, or none when there is
    /// none.
    /// </summary>
    public void ConvertWebConfig(ref string contents)
    {
        _g3777._g3783(ref contents);

        contents = StringTools.ReplaceText(contents, "Set strict=", "Set strict ", false, false, false);
        contents = StringTools.ReplaceText(contents, "Set strict =", "Set strict ", false, false, false);
        contents = StringTools.ReplaceText(contents, "Set explicit=", "Set explicit ", false, false, false);
        contents = StringTools.ReplaceText(contents, "Set explicit =", "Set explicit ", false, false, false);

        contents = StringTools.ReplaceText(contents, "strict=\"false\"", "", true, false, false);
        contents = StringTools.ReplaceText(contents, "strict=\"true\"", "", true, false, false);
        contents = StringTools.ReplaceText(contents, "explicit=\"false\"", "", true, false, false);
        contents = StringTools.ReplaceText(contents, "explicit=\"true\"", "", true, false, false);

        contents = StringTools.ReplaceText(contents, "strict = \"false\"", "", true, false, false);
        contents = StringTools.ReplaceText(contents, "strict = \"true\"", "", true, false, false);
        contents = StringTools.ReplaceText(contents, "explicit = \"false\"", "", true, false, false);
        contents = StringTools.ReplaceText(contents, "explicit = \"true\"", "", true, false, false);

        bool sawAssembliesAddWithMicrosoftVisualBasic = false;
        bool outOfRange = false;
        string parentLine = "";

        var sb = new StringBuilder();

        string[] lines = StringFunctions.SplitLines(contents);

        for (int i = 0; i < lines.Length; i++)
        {
            string line = lines[i].TrimEnd();

            if (!outOfRange)
            {
                if (!sawAssembliesAddWithMicrosoftVisualBasic && StringTools.StartsWithAt(line, 0, "<add assembly", true, true, true))
                {
                    if (line.Contains("Microsoft.VisualBasic"))
                        sawAssembliesAddWithMicrosoftVisualBasic = true;  // no need to add

                    if (parentLine.Length == 0)
                        parentLine = StringAndCharUtilities.GetIndentation(line);
                }

                if (StringTools.StartsWithAt(line, 0, "</assemblies>", true, true, true))
                {
                    if (!sawAssembliesAddWithMicrosoftVisualBasic)
                        sb.Append("\r\n" + parentLine + "<add assembly=\"Microsoft.VisualBasic, Version=10.0.0.0, Culture=neutral, PublicKeyToken=B03F5F7F11D50A3A\"/>");

                    // After the first closing assemblies tag, no more lines are checked, so only
                    // the first assemblies block is handled.
                    outOfRange = true;
                }
            }

            if (i == 0)
                sb.Append(line);
            else
                sb.Append("\r\n" + line);
        }

        contents = sb.ToString();
    }

    public void ConvertXamlFile(ref string contents, ref string xamlFilename, ref string projectContents)
    {
        // Renaming Application.xaml to App.xaml also replaces every occurrence of the old name in
        // projectContents.
        if (StringAndCharUtilities.IsEqual(xamlFilename, "Application.xaml"))
        {
            string originalXamlFilename = xamlFilename;
            xamlFilename = "App.xaml";
            projectContents = projectContents.Replace(originalXamlFilename, xamlFilename);
        }

        StringBuilder sb = new StringBuilder();

        var lines = StringFunctions.SplitLines(contents);

        for (int i = 0; i < lines.Length; i++)
        {
            string line = lines[i].TrimEnd(new char[] { '\r' });

            if (_g2975.Length > 0)
            {
                const string ClassAttributeMarker1 = ":Class=\"";
                string classAttributeMarker2 = ":Class=\"" + _g2975 + ".";

                // Skipped when the line already carries the namespace prefix, so converting a file
                // twice does not give "NS.NS.Window".
                if (TextSearch.IndexOf(line, classAttributeMarker2) == -1)  // make sure it doesn't already have namespace
                    line = line.Replace(ClassAttributeMarker1, classAttributeMarker2);
            }

            if (TextSearch.IndexOf(line, "Modifier=") > -1)
            {
                line = line.Replace("Modifier=\"Public\"", "Modifier=\"public\"");
                line = line.Replace("Modifier=\"Private\"", "Modifier=\"private\"");
                line = line.Replace("Modifier=\"Friend\"", "Modifier=\"internal\"");
                line = line.Replace("Modifier=\"Protected\"", "Modifier=\"protected\"");
                // Both word orders map to "protected internal". "Modifier=\"Protected\"" cannot
                // match these longer values, because its closing quote comes right after
                // "Protected".
                line = line.Replace("Modifier=\"Protected Friend\"", "Modifier=\"protected internal\"");
                line = line.Replace("Modifier=\"Friend Protected\"", "Modifier=\"protected internal\"");
            }

            // Because the test is on sb.Length rather than the index, leading empty lines are
            // dropped: "", "", "<Window" produces "<Window".
            if (sb.Length == 0)
                sb.Append(line);
            else
                sb.Append("\r\n" + line);
        }

        contents = sb.ToString();
    }

    /// <summary>
    /// Reads x:Class, for example "MainWindow". With root namespace "MyApp" it becomes
    /// "MyApp.MainWindow"; a class already starting with the namespace is left as is. The modifier
    /// comes from x:ClassModifier, defaulting to "Public" when that attribute is absent and staying
    /// empty when its quote is unclosed. Nothing is registered without a closing quote or a root
    /// element.
    /// </summary>
    private void RegisterXamlClass(string xaml)
    {
        int classStartPos = TextSearch.IndexOf(xaml, ":Class=\"");
        if (classStartPos > -1)
        {
            // The first quote found from the match position is the opening quote of the x:Class
            // value itself.
            int classEndPos = xaml.IndexOf('\"', classStartPos);
            int classEndPos2 = xaml.IndexOf('\"', classEndPos + 1);

            if (classEndPos2 > -1)
            {
                string xamlCSharpClass = xaml.Substring(classEndPos + 1, classEndPos2 - classEndPos - 1);

                if (_g2975.Length > 0 && !TextSearch.StartsWith(xamlCSharpClass, _g2975))
                    xamlCSharpClass = _g2975 + "." + xamlCSharpClass;

                string modifier = "";
                int classModifierStartPos = TextSearch.IndexOf(xaml, ":ClassModifier=\"");
                if (classModifierStartPos > -1)
                {
                    int classModifierStartPos2 = xaml.IndexOf('\"', classModifierStartPos);
                    int classModifierEndPos = xaml.IndexOf('\"', classModifierStartPos2 + 1);
                    if (classModifierEndPos > -1)
                    {
                        modifier = xaml.Substring(classModifierStartPos2 + 1, classModifierEndPos - classModifierStartPos2 - 1);
                    }
                }
                else
                    modifier = "Public";

                int elementNameStart = -1;
                int elementNameStart2 = -1;
                // The root element is the first '<' followed by a character that
                // Identifiers.IsIdentifierStartChar accepts.
                // This skips declarations such as "<?" and comments such as "<!".
                while (elementNameStart == -1)
                {
                    elementNameStart2 = xaml.IndexOf('<', elementNameStart2 + 1);
                    if (elementNameStart2 == -1)
                        break;
                    if (elementNameStart2 + 1 < xaml.Length && Identifiers.IsIdentifierStartChar(xaml[elementNameStart2 + 1]))
                    {
                        elementNameStart = elementNameStart2;
                    }
                }

                if (elementNameStart > -1)
                {
                    string elementName = Identifiers.GetIdentifierOnRight(xaml, elementNameStart + 1);
                    string controlType;
                    // The root element name is passed, with 0, to another member to get
                    // controlType; an empty name gives an empty controlType.
                    if (elementName.Length > 0)
                        controlType = Copyright_LorriVik_g2541.Copyright_LorriVik_g2636(elementName, 0);
                    else
                        controlType = "";
                    xamlClasses.Add(new NavigationItem(xamlCSharpClass, modifier, controlType));
                }
            }
        }
    }

    /// <summary>
    /// Items are searched in the order they were registered, and the first item whose match
    /// succeeds fills the outputs. With no match, both outputs are empty and the result is false.
    /// </summary>
    public bool TryGetXamlClass(string name, out string className, out string controlType)
    {
        foreach (NavigationItem item in xamlClasses)
        {
            if (item.Copyright_LorriVik_g3786(name, out className, out controlType))
                return true;
        }
        className = "";
        controlType = "";
        return false;
    }
}
