internal static partial class HelperClassManager {
    /// <summary>
    /// The table of helper classes keyed by kind; each entry carries its own needed flag, so this
    /// dictionary is the state that every method below reads, sets or resets.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<ProgrammerHelper, HelperClassManager.HelperClass> helperClasses;
    static HelperClassManager() {
        helperClasses = new System.Collections.Generic.Dictionary<ProgrammerHelper, HelperClassManager.HelperClass>();
        // The static constructor fills the table once, so the first call to MarkNeeded, IsNeeded
        // or the output methods already finds every kind.
        Initialize();
    }
    public static void Initialize() {
        // Clearing first matters because Dictionary.Add throws on a duplicate key; a repeated
        // Initialize also drops every needed flag, since the new HelperClass objects start with
        // IsNeeded false.
        helperClasses.Clear();
        helperClasses.Add(ProgrammerHelper.Collection, new HelperClassManager.HelperClass(HelperClassesVBToCSharp.VBCollectionClassName, HelperClassesVBToCSharp.VBCollectionClassName + App.Copyright_LorriVik_g126, HelperClassesVBToCSharp.VBCollectionClassText));
        // MyComputer and MyApplicationPartial take their file name from a literal base rather than
        // the class name, so MyApplicationPartial shares MyApplication's class name but gets its
        // own file.
        helperClasses.Add(ProgrammerHelper.MyComputer, new HelperClassManager.HelperClass(HelperClassesVBToCSharp.MyComputerClassName, "MyComputer" + App.Copyright_LorriVik_g126, HelperClassesVBToCSharp.MyComputerClassText));
        // The MyApplication text is empty here; AppendHelperClasses and WriteHelperClassFiles
        // build it at output time from the project's application base.
        helperClasses.Add(ProgrammerHelper.MyApplication, new HelperClassManager.HelperClass(HelperClassesVBToCSharp.MyApplicationClassName, HelperClassesVBToCSharp.MyApplicationClassName + App.Copyright_LorriVik_g126, ""));
        helperClasses.Add(ProgrammerHelper.MyApplicationPartial, new HelperClassManager.HelperClass(HelperClassesVBToCSharp.MyApplicationClassName, "MyApplicationPartial" + App.Copyright_LorriVik_g126, HelperClassesVBToCSharp.MyApplicationPartialClassText));
        helperClasses.Add(ProgrammerHelper.ThreadSafeObjectProvider, new HelperClassManager.HelperClass(HelperClassesVBToCSharp.ThreadSafeObjectProviderClassName, HelperClassesVBToCSharp.ThreadSafeObjectProviderClassName + App.Copyright_LorriVik_g126, HelperClassesVBToCSharp.ThreadSafeObjectProviderClassText));
        helperClasses.Add(ProgrammerHelper.ConversionHelper, new HelperClassManager.HelperClass(HelperClassesVBToCSharp.ConversionHelperClassName, HelperClassesVBToCSharp.ConversionHelperClassName + App.Copyright_LorriVik_g126, HelperClassesVBToCSharp.ConversionHelperClassText));
        helperClasses.Add(ProgrammerHelper.NumericHelper, new HelperClassManager.HelperClass(HelperClassesVBToCSharp.NumericHelperClassName, HelperClassesVBToCSharp.NumericHelperClassName + App.Copyright_LorriVik_g126, HelperClassesVBToCSharp.NumericHelperClassText));
        helperClasses.Add(ProgrammerHelper.DateHelper, new HelperClassManager.HelperClass(HelperClassesVBToCSharp.DateHelperClassName, HelperClassesVBToCSharp.DateHelperClassName + App.Copyright_LorriVik_g126, HelperClassesVBToCSharp.DateHelperClassText));
        helperClasses.Add(ProgrammerHelper.VBStrings, new HelperClassManager.HelperClass(HelperClassesVBToCSharp.VBStringsClassName, HelperClassesVBToCSharp.VBStringsClassName + App.Copyright_LorriVik_g126, HelperClassesVBToCSharp.VBStringsClassText));
        helperClasses.Add(ProgrammerHelper.VBCasting, new HelperClassManager.HelperClass(HelperClassesVBToCSharp.VBCastingClassName, HelperClassesVBToCSharp.VBCastingClassName + App.Copyright_LorriVik_g126, HelperClassesVBToCSharp.VBCastingClassText));
    }
    public static void AppendCompileItems(System.Text.StringBuilder output) {
        // Only needed helpers add a Compile item, in the order the dictionary enumerates its keys.
        foreach (ProgrammerHelper kind in helperClasses.Keys) {
            if (helperClasses[kind].IsNeeded) {
                output.Append(helperClasses[kind].CompileItem);
            }
        }
    }
    public static void MarkNeeded(ProgrammerHelper kind) {
        if (helperClasses.ContainsKey(kind)) {
            // A MyComputer request is dropped when this option is off, and a kind missing from the
            // table is ignored rather than throwing.
            if (kind == ProgrammerHelper.MyComputer && !Options.Copyright_LorriVik_g3986._g4023) {
                return;
            }
            helperClasses[kind].MarkNeeded();
        }
    }
    public static bool IsNeeded(ProgrammerHelper kind) {
        // Returns false for a kind missing from the table instead of throwing.
        return helperClasses.ContainsKey(kind) && helperClasses[kind].IsNeeded;
    }
    public static void ClearAll() {
        foreach (ProgrammerHelper kind in helperClasses.Keys) {
            helperClasses[kind].Clear();
        }
    }
    public static void AppendHelperClasses(ref string text) {
        foreach (ProgrammerHelper kind in helperClasses.Keys) {
            if (helperClasses[kind].IsNeeded) {
                // Each needed helper adds two line breaks, a heading line and then its class text.
                string helperText = "\r\n\r\n" + App._g8 + "Helper class added by " + App.ProductName + ":";
                if (kind == ProgrammerHelper.MyApplication) {
                    // The base class comes from the project kind: WindowsFormBase gives
                    // WindowsFormsApplicationBase, ConsoleBase gives ConsoleApplicationBase, and
                    // any other kind gives ApplicationBase.
                    string applicationTypeName = _g4780._g4789(Project.Instance.ProjectBaseType);
                    helperText = helperText + "\r\n\r\n" + HelperClassesVBToCSharp.MyApplicationClassText(applicationTypeName);
                } else {
                    helperText = helperText + "\r\n\r\n" + helperClasses[kind].ClassText;
                }
                text = text + helperText;
                // The flag is reset after appending, so a second call with no new MarkNeeded
                // appends nothing; this changes only the entry's flag, not the key set, so the
                // enumeration goes on.
                helperClasses[kind].Clear();
            }
        }
    }
    public static void WriteHelperClassFiles(string folder, string rootNamespace) {
        // Trailing separators are trimmed so the join below adds exactly one; "C:\out\" becomes
        // "C:\out", and then "C:\out" + separator + FileName.
        if (TextSearch.EndsWith(folder, '\\')) {
            folder = folder.TrimEnd(new char[]{'\\'});
        } else if (TextSearch.EndsWith(folder, '/')) {
            folder = folder.TrimEnd(new char[]{'/'});
        }
        foreach (ProgrammerHelper kind in helperClasses.Keys) {
            if (helperClasses[kind].IsNeeded) {
                string directory = folder;
                string classText;
                char separator = System.IO.Path.DirectorySeparatorChar;
                string filePath = string.Concat(directory, separator.ToString(), helperClasses[kind].FileName);
                classText = "";
                if (kind == ProgrammerHelper.MyApplication) {
                    classText = HelperClassesVBToCSharp.MyApplicationClassText(_g4780._g4789(Project.Instance.ProjectBaseType));
                } else {
                    classText = helperClasses[kind].ClassText;
                }
                // With a root namespace "App1", the three My helpers' "namespace My" becomes
                // "namespace App1.My"; other helpers keep their namespace, and an empty root
                // changes nothing.
                if (rootNamespace.Length > 0) {
                    if (kind == ProgrammerHelper.MyComputer || kind == ProgrammerHelper.MyApplication || kind == ProgrammerHelper.MyApplicationPartial) {
                        classText = classText.Replace("namespace My", "namespace " + rootNamespace + ".My");
                    }
                }
                // Unlike AppendHelperClasses, writing the files leaves the needed flags set, so
                // AnyNeeded, NeededFileNames and AppendCompileItems still see these helpers
                // afterwards.
                _g994._g1005(filePath, classText, System.Text.Encoding.UTF8);
            }
        }
    }
    public static bool AnyNeeded {
        get {
            foreach (ProgrammerHelper kind in helperClasses.Keys) {
                if (helperClasses[kind].IsNeeded) {
                    return true;
                }
            }
            return false;
        }
    }
    /// <summary>
    /// One helper's output text, file name, project item and needed flag.
    /// </summary>
    private class HelperClass {
        /// <summary>
        /// The class name is used only by MarkNeeded, to register the class for compiling.
        /// </summary>
        private readonly string className;
        public readonly string FileName;
        public readonly string ClassText;
        public readonly string CompileItem;
        public bool IsNeeded {
            get;
            private set;
        }
        public HelperClass(string className, string fileName, string classText) {
            this.className = className;
            FileName = fileName;
            ClassText = classText;
            // The project entry has the form: line break, one Format.Indent indent, <Compile
            // Include="FileName" />.
            CompileItem = "\r\n" + Format.Indent + "<Compile Include=\"" + FileName + "\" />";
        }
        public void MarkNeeded() {
            IsNeeded = true;
            // The class name is registered only when App._g4 is set and the name is not empty;
            // _g2712 adds each name at most once, so marking a helper again adds nothing.
            if (App._g4 && className.Length > 0) {
                _g2712._g2719(className);
            }
        }
        public void Clear() {
            // Only the flag is reset; the file name, class text and Compile item stay for the next
            // conversion.
            IsNeeded = false;
        }
    }
}
