/// <summary>
/// Shared helpers for a Windows Forms program: MainModule keeps the main form, the
/// console-mirroring mode and a wait-cursor count, and Messages reads that state to choose between
/// console output, owned dialogs, ownerless dialogs or nothing. SnippetFonts, OptionPages and
/// DependentNamespacesAssumed cover font choice and a per-requestor namespace lookup that returns
/// small immutable records. ScrollBackup keeps scroll state in static fields shared by every
/// instance, and BackupScroll must run before RevertScroll has anything to reapply.
/// ListViewItemComparer and ListViewColumnSorter handle sorting a ListView and resizing its columns
/// in proportion to its width.
/// </summary>
internal static class MainModule {
    public static readonly System.Drawing.Color SnippetSyntaxHighlighting = System.Drawing.Color.LightSteelBlue;
    public static readonly System.Drawing.Color WhiteSpaceHighlighting = System.Drawing.Color.Transparent;
    /// <summary>
    /// Messages checks this for null; when it is null, dialogs appear without an owner or, in
    /// console mode, are not shown at all.
    /// </summary>
    private static frmMain _frmMain;
    private static bool mirrorCloseToConsole = false;
    /// <summary>
    /// Counts nested WaitCursor calls so the default cursor returns only after a matching number of
    /// RestoreCursor calls.
    /// </summary>
    private static int waitCursorCount = 0;
    private static bool mirrorCloseToForm;
    [System.Runtime.InteropServices.DllImport("kernel32.dll")]
    private static extern bool AttachConsole(int pid);
    public static frmMain frmMain {
        get {
            return _frmMain;
        }
        set {
            _frmMain = value;
        }
    }
    public static bool MirrorCloseToConsole {
        get {
            return mirrorCloseToConsole;
        }
        set {
            // Runs only when the mode switches from on to off while a main form exists, so the
            // form's window state, colors, status bar and button texts are restored once.
            if (mirrorCloseToConsole && !value && _frmMain != null) {
                _frmMain.WindowState = System.Windows.Forms.FormWindowState.Normal;
                _frmMain._ResetColors();
                _frmMain._SetStatusBarDefaultTextAndStyle();
                _frmMain._SetButtonTexts();
            }
            mirrorCloseToConsole = value;
            // Passing -1 to the Win32 AttachConsole attaches to the parent process's console, so
            // Console.WriteLine output from a GUI process reaches the terminal that launched it.
            if (mirrorCloseToConsole) AttachConsole(-1);
        }
    }
    /// <summary>
    /// Calls nest: two WaitCursor calls raise the count to 2, the first RestoreCursor leaves it at
    /// 1 with the wait cursor still shown, and the second brings it to 0 and restores the default.
    /// </summary>
    public static void WaitCursor() {
        waitCursorCount += 1;
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
    }
    public static void RestoreCursor() {
        waitCursorCount -= 1;
        // Clamping stops extra RestoreCursor calls from pushing the count negative, which would
        // otherwise swallow the next WaitCursor.
        if (waitCursorCount < 0) waitCursorCount = 0;
        if (waitCursorCount == 0) System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
    }
    /// <summary>
    /// Resets the nesting count and the cursor together and discards any pending WaitCursor calls.
    /// </summary>
    public static void ForceCursor() {
        waitCursorCount = 0;
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
    }
    /// <summary>
    /// UseShellExecute is set so the operating system opens the URL or file with its associated
    /// handler; Process.Start would otherwise try to run it as an executable.
    /// </summary>
    public static void ShellExecute(string url) => global::System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true });
    public static bool MirrorCloseToForm {
        set {
            mirrorCloseToForm = value;
        }
    }
    /// <summary>
    /// Moves the target's caret to the same relative position as the source's caret, but only for
    /// very large source text.
    /// </summary>
    public static void SynchronizedRichTextBoxScroll(System.Windows.Forms.RichTextBox source, System.Windows.Forms.RichTextBox target) {
        // For source text of 500000 characters or fewer, the method does nothing.
        if (source.Text.Length > 500000) {
            double percentScrolled;
            // An empty target is skipped because there is no position to map to.
            if (target.Text.Length > 0) {
                // Example: a source of 600000 characters with SelectionStart 150000 gives 0.25,
                // which places the caret at 250 in a 1000-character target.
                percentScrolled = (double)source.SelectionStart / (double)source.Text.Length;
                target.SelectionStart = (int)System.Math.Floor(percentScrolled * target.Text.Length);
                target.ScrollToCaret();
                target.Focus();
            }
        }
    }
}
internal static partial class Messages {
    /// <summary>
    /// Shows an information box owned by the main form when one exists. Without a main form it
    /// shows an ownerless box, or nothing at all in console mode.
    /// </summary>
    [System.Diagnostics.DebuggerHidden()]
    public static void Information(string message) {
        if (MainModule.frmMain == null) {
            if (!MainModule.MirrorCloseToConsole) {
                System.Windows.Forms.MessageBox.Show(message, App.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        } else {
            System.Windows.Forms.MessageBox.Show(MainModule.frmMain, message, App.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }
        return;
    }
    /// <summary>
    /// Uses the given form as the owner whatever the console or main-form state.
    /// </summary>
    [System.Diagnostics.DebuggerHidden()]
    public static void Information(System.Windows.Forms.Form caller, string message) {
        System.Windows.Forms.MessageBox.Show(caller, message, App.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
    }
    /// <summary>
    /// Returns true only for Yes. No, Cancel and closing the box all return false, so callers
    /// cannot tell Cancel from No.
    /// </summary>
    [System.Diagnostics.DebuggerHidden()]
    public static bool Question(System.Windows.Forms.Form caller, string message, bool bYesNoCancel) {
        // With Cancel offered, Yes is the default button. In the plain Yes/No form, No is the
        // default (Button2), so pressing Enter declines.
        if (bYesNoCancel)
            return System.Windows.Forms.MessageBox.Show(caller, message, App.ProductName, System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes;
        else return System.Windows.Forms.MessageBox.Show(caller, message, App.ProductName, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes;
    }
    /// <summary>
    /// Follows the same owner and console rules as the one-argument Information, but uses the error
    /// icon.
    /// </summary>
    [System.Diagnostics.DebuggerHidden()]
    public static void Error(string message) {
        if (MainModule.frmMain == null) {
            if (!MainModule.MirrorCloseToConsole) {
                System.Windows.Forms.MessageBox.Show(message, App.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        } else {
            System.Windows.Forms.MessageBox.Show(MainModule.frmMain, message, App.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }
        return;
    }
    [System.Diagnostics.DebuggerHidden()]
    public static void Error(System.Windows.Forms.Form caller, string message) => System.Windows.Forms.MessageBox.Show(caller, message, App.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
    /// <summary>
    /// In console mode the text goes to standard output; otherwise it goes through Information,
    /// which shows a dialog.
    /// </summary>
    public static void Write(string message) {
        if (MainModule.MirrorCloseToConsole) System.Console.WriteLine(message); else Information(message);
    }
    /// <summary>
    /// Does nothing unless App.bFatalError is set. Otherwise it reports App.strFatalErrorMessage on
    /// the console or in a modal fMessageError dialog, then calls App.ExitProgram.
    /// </summary>
    [System.Diagnostics.DebuggerHidden()]
    public static void WriteFatalError() {
        if (App.bFatalError) {
            if (MainModule.MirrorCloseToConsole) System.Console.WriteLine(App.strFatalErrorMessage);
            else using (fMessageError frm = new fMessageError(App.strFatalErrorMessage)) {
                    if (MainModule.frmMain != null)
                        frm.ShowDialog(MainModule.frmMain);
                    else
                        frm.ShowDialog();
                }
            // Reached only after the modal dialog has closed, or right after the console write, so
            // the message is seen before exit.
            App.ExitProgram();
        }
    }
}
internal static partial class SnippetFonts {
    private const string DefaultSnippetFontFamilyName = "Consolas";
    private const System.Drawing.FontStyle DefaultSnippetFontStyle = System.Drawing.FontStyle.Regular;
    private const float DefaultSnippetFontSize = 10.2f;
    private const string Source_Font_Family_Name_Tag = "snippet_source_font_family_name";
    private const string Source_Font_Style_Tag = "snippet_source_font_style";
    private const string Source_Font_Size_Tag = "snippet_source_font_size";
    private const string Target_Font_Family_Name_Tag = "snippet_target_font_family_name";
    private const string Target_Font_Style_Tag = "snippet_target_font_style";
    private const string Target_Font_Size_Tag = "snippet_target_font_size";
    private const string Source_Code_Font_Family_Name_Tag = "original_code_font_family_name";
    private const string Source_Code_Font_Style_Tag = "original_code_font_style";
    private const string Source_Code_Font_Size_Tag = "original_code_font_size";
    private const string Target_Code_Font_Family_Name_Tag = "converted_code_font_family_name";
    private const string Target_Code_Font_Style_Tag = "converted_code_font_style";
    private const string Target_Code_Font_Size_Tag = "converted_code_font_size";
    /// <summary>
    /// Opens a font dialog seeded with the current font and returns the chosen font, or null when
    /// the user does not confirm with OK. Callers must keep the existing font on null.
    /// </summary>
    public static System.Drawing.Font SelectNewFontForSnippets(System.Drawing.Font existing, System.Windows.Forms.Form caller) {
        using (System.Windows.Forms.FontDialog fontDialogSnippets = new System.Windows.Forms.FontDialog()) {
            fontDialogSnippets.Font = existing;
            fontDialogSnippets.ShowEffects = false;
            fontDialogSnippets.ShowColor = false;
            fontDialogSnippets.AllowScriptChange = false;
            fontDialogSnippets.AllowVerticalFonts = false;
            fontDialogSnippets.AllowVectorFonts = false;
            // Effects, color, script, vertical and vector fonts are all turned off, and only
            // installed fonts are accepted.
            fontDialogSnippets.FontMustExist = true;
            if (fontDialogSnippets.ShowDialog(caller) == System.Windows.Forms.DialogResult.OK) return fontDialogSnippets.Font;
            else return null;
        }
    }
}
/// <summary>
/// Immutable pair built by SnippetsUsingDirectives: the requestor name and either -1, for a match
/// on the form's Text, or the index that _IsIncluded reported.
/// </summary>
internal sealed class DependentNamespacesAssumed {
    public readonly string DependentNamespaces;
    public readonly int NamespacesAssumed;
    public DependentNamespacesAssumed(string dependentNamespaces, int namespacesAssumed) {
        DependentNamespaces = dependentNamespaces;
        NamespacesAssumed = namespacesAssumed;
    }
}
internal static partial class OptionPages {
    public const string CustomStringReplacementsHeaderText = "Custom String Replacements";
    public const string WhiteSpaceFormattingHeaderText = "White Space Formatting Options";
    public const string MessageOptionsHeaderText = "Conversion Message Options";
    public const string EncodingOptionsHeaderText = "File Encoding Options";
    public const string DiagnosticsHeaderText = "Diagnostic Options";
    public const string SnippetSyntaxColorHeaderText = "Snippet Syntax Coloring";
    public const string SnippetFontsHeaderText = "Snippet Fonts";
    public const string TypeAndMemberReplacementsHeaderText = "Type and Member Replacements";
    public const string NamingConventionsHeaderText = "Naming Conventions";
    public const string PackageOptionsHeaderText_CS = "Package and File Options";
    public const string DotNetToJavaCSConversionOptionsHeaderText_CS = ".NET to Java Class Library Options";
    public const string JavaCSToDotNetConversionOptionsHeaderText_CS = "Java Class Library to .NET Options";
    public const string AccessorMutatorMethodConversionHeaderText = "Accessor and Mutator Method Conversion";
    public const string LibraryFreeFunctionsHeaderText_CPP = "Library Free Function Replacements";
    public const string HeaderOptionsHeaderText_CPP = "Header File Options";
    public const string SystemHeadersHeaderText_CPP = "System Headers";
    public const string TypesToConvertToStructsHeaderText_CPP = "C++ Types to Convert to C# Structs";
    public const string StackAllocationTypes = "Additional Stack Allocation Types";
    public const string HeaderOptionsHeaderText_CSToCPP = "Header File Options";
    public const string MemoryManagementHeaderText = "Memory Management";
    public const string StandardLibraryHeaderText = "Standard Library Options";
    public const string VBSyntaxOptionsHeaderText_VB = "VB Syntax Options";
    public const string PropertyConversionHeaderText_VB = "Property Conversion Options";
    public const string RegionConversionHeaderText = "Preprocessor #region Options";
    public const string ManageProjectsHeaderText = "Project Conversion Groups";
    public const string DefaultSharedAssembliesHeaderText = "Default Shared Assemblies";
    public const string SnippetsUsingDirectivesHeaderText = "Assumed Imported Namespaces for Snippets";
    public const string IgnoredAssembliesHeaderText = "Ignored Assemblies for Project or Folder Conversion";
    public const string ProjectConversionOptionsHeaderText = "Project Conversion Options";
    public const string OmittedTypesHeaderText = "Omit Types from Conversion";
    public const string MiscOptionsHeaderText = "Miscellaneous Options";
    public const string AdditionOmissionHeaderText = "Additions and Omissions";
    public const string EnhancementOptionsHeaderText = "Enhancement Options";
    public const string VBVisualBasicNamespaceOptionsHeaderText_VBToCS = "Microsoft.VisualBasic Namespace Options";
    /// <summary>
    /// Checks each requestor in Requestors order and returns an entry for every one that matches
    /// requestedNamespace. The result is an empty list when none match.
    /// </summary>
    public static System.Collections.Generic.IReadOnlyList<DependentNamespacesAssumed> SnippetsUsingDirectives(string requestedNamespace) {
        System.Collections.Generic.List<DependentNamespacesAssumed> snippetsUsingDirectives = new System.Collections.Generic.List<DependentNamespacesAssumed>();
        foreach (string requestor in Requestors) {
            // The form is created only for this check and disposed at the end of each iteration.
            using (System.Windows.Forms.Form frm = _GetFormFromRequestor(requestor, System.Windows.Forms.FormStartPosition.Manual)) {
                // A non-negative result from __IndexOf on the form's Text takes priority and is
                // recorded as -1; _IsIncluded is asked only when that fails.
                if (AssyFormsBase.__IndexOf(frm.Text, requestedNamespace) > -1)
                    snippetsUsingDirectives.Add(new DependentNamespacesAssumed(requestor, -1));
                else if (_IsIncluded(requestedNamespace, frm, out var namespaceIndex))
                    snippetsUsingDirectives.Add(new DependentNamespacesAssumed(requestor, namespaceIndex));
            }
        }
        return snippetsUsingDirectives;
    }
}
internal sealed partial class ScrollBackup {
    /// <summary>
    /// These three fields are static, so every ScrollBackup instance shares the last backed-up text
    /// and flags, and a later BackupScroll overwrites them for all.
    /// </summary>
    private static bool strSourceScrollPending;
    private static bool bSourceRollback;
    private static string strScrollSource;
    private readonly System.Windows.Forms.RichTextBox richTextBox;
    private readonly System.Windows.Forms.Form form;
    public ScrollBackup(System.Windows.Forms.RichTextBox richTextBox, System.Windows.Forms.Form form) {
        this.richTextBox = richTextBox;
        this.form = form;
    }
    /// <summary>
    /// Uses the same 500000-character threshold as MainModule.SynchronizedRichTextBoxScroll.
    /// </summary>
    public static bool IsValid => strScrollSource.Length > 500000;
    /// <summary>
    /// Reapplies the state stored by the most recent BackupScroll without changing it.
    /// </summary>
    public void RevertScroll() => ApplyScroll();
    /// <summary>
    /// Stores the text and both flags before calling ApplyScroll, so that call sees the new values.
    /// </summary>
    public void BackupScroll(string text, bool sourceScrollPending, bool sourceRollback) {
        strScrollSource = text;
        strSourceScrollPending = sourceScrollPending;
        bSourceRollback = sourceRollback;
        ApplyScroll();
    }
}
/// <summary>
/// IComparer for ListView.ListViewItemSorter that compares one column's subitem text as an integer,
/// a date or plain text, then applies the current sort direction.
/// </summary>
internal sealed class ListViewItemComparer : System.Collections.IComparer {
    private readonly System.Collections.CaseInsensitiveComparer caseInsensitiveComparer;
    private readonly System.Windows.Forms.ListView listView;
    /// <summary>
    /// Column indexes whose cells are compared as integers or as dates; a null list turns that kind
    /// of comparison off.
    /// </summary>
    private readonly System.Collections.Generic.List<int> columnNumerics;
    private readonly System.Collections.Generic.List<int> columnDateTimes;
    private int columnNumber;
    private System.Windows.Forms.SortOrder sortOrder;
    public ListViewItemComparer(System.Windows.Forms.ListView listView, System.Collections.Generic.List<int> columnNumerics = null, System.Collections.Generic.List<int> columnDateTimes = null) {
        columnNumber = 0;
        sortOrder = System.Windows.Forms.SortOrder.None;
        caseInsensitiveComparer = new System.Collections.CaseInsensitiveComparer();
        this.listView = listView;
        this.columnNumerics = columnNumerics;
        this.columnDateTimes = columnDateTimes;
    }
    public bool SortOrderAscending => sortOrder == System.Windows.Forms.SortOrder.Ascending;
    /// <summary>
    /// With SortOrder.None every pair compares equal, and the sorted order is not defined.
    /// </summary>
    public int Compare(object x, object y) {
        var item1 = (System.Windows.Forms.ListViewItem)x;
        var item2 = (System.Windows.Forms.ListViewItem)y;
        int compareResult;
        // Numeric columns go through Convert.ToInt32, which throws on text that is not an integer.
        // Date columns fall back to case-insensitive text comparison unless both cells parse as
        // dates.
        if (columnNumerics != null && columnNumerics.Contains(columnNumber))
            compareResult = caseInsensitiveComparer.Compare(System.Convert.ToInt32(item1.SubItems[columnNumber].Text), System.Convert.ToInt32(item2.SubItems[columnNumber].Text));
        else if (columnDateTimes != null && columnDateTimes.Contains(columnNumber) && System.DateTime.TryParse(item1.SubItems[columnNumber].Text, out var dt1) && System.DateTime.TryParse(item2.SubItems[columnNumber].Text, out var dt2))
            compareResult = caseInsensitiveComparer.Compare(dt1.Ticks, dt2.Ticks);
        else
            compareResult = caseInsensitiveComparer.Compare(item1.SubItems[columnNumber].Text, item2.SubItems[columnNumber].Text);
        // Descending simply negates the ascending result.
        if (sortOrder == System.Windows.Forms.SortOrder.Ascending) return compareResult;
        else if (sortOrder == System.Windows.Forms.SortOrder.Descending) return -compareResult;
        else return 0;
    }
    /// <summary>
    /// Choosing a new column selects it, or column 0 if the index is past the last column, and
    /// applies descend. Repeating the current column with toggle flips Ascending to Descending. Any
    /// other case applies descend.
    /// </summary>
    public void SetColumnSortOrder(int columnIndex, bool descend, bool toggle) {
        if (columnIndex != columnNumber) {
            if (columnIndex < listView.Columns.Count)
                columnNumber = columnIndex;
            else
                columnNumber = 0;
            sortOrder = (descend ? System.Windows.Forms.SortOrder.Descending : System.Windows.Forms.SortOrder.Ascending);
        }
        else if (toggle && sortOrder == System.Windows.Forms.SortOrder.Ascending) {
            sortOrder = System.Windows.Forms.SortOrder.Descending;
        }
        else {
            sortOrder = (descend ? System.Windows.Forms.SortOrder.Descending : System.Windows.Forms.SortOrder.Ascending);
        }
        // BeginUpdate and EndUpdate stop the control from repainting for each item that Sort
        // moves.
        listView.BeginUpdate();
        listView.Sort();
        listView.EndUpdate();
    }
}
/// <summary>
/// Stores each column's share of a reference width taken at construction, then rescales the columns
/// to match the ListView's client width.
/// </summary>
internal sealed class ListViewColumnSorter {
    private readonly System.Windows.Forms.ListView listView;
    private readonly System.Windows.Forms.Form fMessageDialog;
    private readonly int iWinOver;
    private readonly System.Collections.Generic.Dictionary<int, double> dWidthsSave = new System.Collections.Generic.Dictionary<int, double>();
    public ListViewColumnSorter(System.Windows.Forms.ListView listView, System.Windows.Forms.Form fMessageDialog) {
        this.listView = listView;
        this.fMessageDialog = fMessageDialog;
        // The reference width is 16 plus the sum of the starting column widths, so the shares add
        // up to less than 1 and leave room beyond the last column.
        iWinOver = 16;
        for (int x = 0; x < this.listView.Columns.Count; x++) iWinOver += this.listView.Columns[x].Width;
        // Example: columns of 100 and 84 give a reference width of 200 and shares of 0.5 and 0.42.
        for (int x = 0; x < this.listView.Columns.Count; x++) dWidthsSave.Add(x, (double)this.listView.Columns[x].Width / (double)iWinOver);
    }
    /// <summary>
    /// Does nothing while the owning dialog is minimized or the list is hidden, since the client
    /// size is then not meaningful.
    /// </summary>
    public void AdjustValues() {
        int n;
        if (fMessageDialog.WindowState == System.Windows.Forms.FormWindowState.Minimized) return;
        if (!listView.Visible) return;
        var sz = listView.ClientSize;
        n = sz.Width;
        // Widths never drop below their starting size. With the shares above, a client width of
        // 150 gives back 100 and 84, while a width of 400 gives 200 and 168.
        if (n <= iWinOver) {
            for (int x = 0; x < listView.Columns.Count; x++) listView.Columns[x].Width = (int)(dWidthsSave[x] * iWinOver);
            return;
        }
        for (int x = 0; x < listView.Columns.Count; x++) listView.Columns[x].Width = (int)(dWidthsSave[x] * n);
    }
}
