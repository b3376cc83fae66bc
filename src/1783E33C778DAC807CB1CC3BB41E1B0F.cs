internal static partial class ModuleUtility
{
    private const string EventHandlerTypeName = "System.EventHandler";
    /// <summary>
    /// Whole-word find/replace pairs that ApplyReplacements applies in turn, with each key matched
    /// and swapped for its value.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<string, string> _replacements;
    private static readonly System.Collections.Generic.Dictionary<string, string> _cache;
    private static readonly System.Collections.Generic.List<string> _knownNames;
    /// <summary>
    /// Empties only _cache; _replacements, _knownNames and XmlVerbatimConverter's placeholder state
    /// are left as they are.
    /// </summary>
    public static void Reset()
    {
        _cache.Clear();
    }
    /// <summary>
    /// Each replacement runs on the output of the previous one, in dictionary enumeration order. A
    /// value inserted by one pair can therefore be matched by a later key: with pairs a→b then b→c,
    /// the word "a" ends as "c".
    /// </summary>
    public static string ApplyReplacements(string text)
    {
        foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in _replacements)
        {
            // Matching is case-sensitive only when Module1.CaseSensitiveFlag is nonzero.
            text = TextUtility.ReplaceWholeWord(text, kvp.Key, kvp.Value, Module1.CaseSensitiveFlag != 0, true);
        }
        return text;
    }
    /// <summary>
    /// When the option checked by OptionHelper.IsDisabled is off for the current project's
    /// settings, every text needs conversion, whatever its length.
    /// </summary>
    public static bool NeedsConversion(string text)
    {
        if (!OptionHelper.IsDisabled(Project.Instance.Settings))
        {
            // The comparison is strict, so a text exactly Module1.MinimumLength characters long
            // returns false without its handler syntax being examined.
            if (text.Length > Module1.MinimumLength)
            {
                return HasHandlerSyntax(text);
            }
            return false;
        }
        return true;
    }
    /// <summary>
    /// Member matches take priority, and the type lookup is consulted only when the member lookup
    /// returns null. An empty list from the member lookup is returned as is and does not trigger
    /// the fallback. The result is null when both lookups return null.
    /// </summary>
    public static System.Collections.Generic.List<CodeMatch> Find(string text, int position)
    {
        System.Collections.Generic.List<CodeMatch> matches = MemberLookup.Instance.Find(text, position);
        if (matches == null) matches = TypeLookup.Instance.Find(text, position);
        return matches;
    }
}
/// <summary>
/// Static state shared by every caller for the life of the process; nothing shown here resets the
/// index or the placeholder map.
/// </summary>
internal static class XmlVerbatimConverter
{
    private const string DisplayName = "XML Verbatim";
    /// <summary>
    /// Starts at Module1.InitialIndex; being static, it keeps counting across all uses rather than
    /// restarting per text.
    /// </summary>
    private static int _nextIndex = Module1.InitialIndex;
    private static readonly System.Collections.Generic.Dictionary<string, string> _placeholders = new System.Collections.Generic.Dictionary<string, string>();
}
/// <summary>
/// Options are copied into Options.Conversion only by the OK handler. Cancel closes the dialog
/// without writing anything back.
/// </summary>
internal class AdvancedOptionsForm : OptionsFormBase
{
    private System.ComponentModel.IContainer components = default(System.ComponentModel.IContainer);
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Panel buttonPanel;
    private System.Windows.Forms.Panel secondGroupPanel;
    private System.Windows.Forms.RadioButton secondGroupOptionBRadioButton;
    private System.Windows.Forms.RadioButton secondGroupOptionARadioButton;
    private System.Windows.Forms.Panel firstGroupPanel;
    private System.Windows.Forms.RadioButton firstGroupOptionBRadioButton;
    private System.Windows.Forms.RadioButton firstGroupOptionARadioButton;
    private System.Windows.Forms.CheckBox secondGroupCheckBox;
    private System.Windows.Forms.CheckBox firstGroupCheckBox;
    private System.Windows.Forms.CheckBox convertEventsCheckBox;
    /// <summary>
    /// Each group's radio choice is saved only while its enabling check box is ticked; otherwise
    /// that group falls back to fixed values.
    /// </summary>
    private void OkButton_Click(object sender, System.EventArgs e)
    {
        Options.Conversion.ConvertEvents = convertEventsCheckBox.Checked;
        if (firstGroupCheckBox.Checked)
        {
            Options.Conversion.FirstGroupOptionA = firstGroupOptionARadioButton.Checked;
            Options.Conversion.FirstGroupOptionB = firstGroupOptionBRadioButton.Checked;
        }
        else
        {
            // With the group off, option A falls back to the nonzero test of
            // Module1.DefaultFirstGroupOptionA rather than to false. The second group, by
            // contrast, clears both of its options.
            Options.Conversion.FirstGroupOptionA = Module1.DefaultFirstGroupOptionA != 0;
            Options.Conversion.FirstGroupOptionB = false;
        }
        if (secondGroupCheckBox.Checked)
        {
            Options.Conversion.SecondGroupOptionA = secondGroupOptionARadioButton.Checked;
            Options.Conversion.SecondGroupOptionB = secondGroupOptionBRadioButton.Checked;
        }
        else
        {
            Options.Conversion.SecondGroupOptionA = false;
            Options.Conversion.SecondGroupOptionB = false;
        }
        DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();
    }
    private void CancelButton_Click(object sender, System.EventArgs e)
    {
        Close();
    }
    /// <summary>
    /// Radio buttons follow the check box's enabled state. Each time the box becomes checked,
    /// option A is set from the nonzero test of Module1.DefaultFirstGroupSelection, replacing
    /// whatever was chosen before it was unticked.
    /// </summary>
    private void FirstGroupCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
        firstGroupOptionARadioButton.Enabled = firstGroupCheckBox.Checked;
        firstGroupOptionBRadioButton.Enabled = firstGroupCheckBox.Checked;
        if (firstGroupCheckBox.Checked)
        {
            firstGroupOptionARadioButton.Checked = Module1.DefaultFirstGroupSelection != 0;
        }
    }
    /// <summary>
    /// Mirrors the first group, resetting option A from Module1.DefaultSecondGroupSelection
    /// whenever the box becomes checked.
    /// </summary>
    private void SecondGroupCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
        secondGroupOptionARadioButton.Enabled = secondGroupCheckBox.Checked;
        secondGroupOptionBRadioButton.Enabled = secondGroupCheckBox.Checked;
        if (secondGroupCheckBox.Checked)
        {
            secondGroupOptionARadioButton.Checked = Module1.DefaultSecondGroupSelection != 0;
        }
    }
    /// <summary>
    /// Designer components are released only on an explicit dispose (disposing is true), not from a
    /// finalizer; the base form is always disposed afterward.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
}
/// <summary>
/// Formatting check boxes and radio groups, with one check box gating two dependent ones.
/// </summary>
internal class FormattingOptionsForm : OptionsFormBase
{
    private System.ComponentModel.IContainer components = default(System.ComponentModel.IContainer);
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Panel buttonPanel;
    private System.Windows.Forms.CheckBox checkBox1;
    private System.Windows.Forms.CheckBox checkBox2;
    private System.Windows.Forms.CheckBox checkBox3;
    private System.Windows.Forms.CheckBox checkBox4;
    private System.Windows.Forms.CheckBox checkBox5;
    private System.Windows.Forms.CheckBox checkBox6;
    private System.Windows.Forms.CheckBox checkBox7;
    private System.Windows.Forms.CheckBox checkBox8;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.RadioButton radioButton1;
    private System.Windows.Forms.RadioButton radioButton2;
    private System.Windows.Forms.TextBox textBox1;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.RadioButton radioButton3;
    private System.Windows.Forms.RadioButton radioButton4;
    private System.Windows.Forms.CheckBox dependentCheckBox1;
    private System.Windows.Forms.CheckBox dependentCheckBox2;
    private System.Windows.Forms.CheckBox checkBox9;
    private System.Windows.Forms.CheckBox enablingCheckBox;
    private System.Windows.Forms.CheckBox checkBox10;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.RadioButton radioButton5;
    private System.Windows.Forms.RadioButton radioButton6;
    private System.Windows.Forms.GroupBox groupBox4;
    private System.Windows.Forms.RadioButton radioButton7;
    private System.Windows.Forms.RadioButton radioButton8;
    /// <summary>
    /// Closes without touching any option values.
    /// </summary>
    private void CancelButton_Click(object sender, System.EventArgs e)
    {
        Close();
    }
    /// <summary>
    /// Only the Enabled state of the dependent boxes changes; their Checked values are kept while
    /// they are disabled.
    /// </summary>
    private void EnablingCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
        dependentCheckBox1.Enabled = enablingCheckBox.Checked;
        dependentCheckBox2.Enabled = enablingCheckBox.Checked;
    }
    /// <summary>
    /// Disposes designer components only on an explicit dispose, then always hands off to the base
    /// form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
}
/// <summary>
/// General and conversion settings are written to Options only when OK is pressed; Cancel leaves
/// them untouched.
/// </summary>
internal class GeneralOptionsForm : OptionsFormBase
{
    private System.ComponentModel.IContainer components = default(System.ComponentModel.IContainer);
    private System.Windows.Forms.Panel buttonPanel;
    private System.Windows.Forms.CheckBox promptToSaveCheckBox;
    private System.Windows.Forms.CheckBox indentUsingBlocksCheckBox;
    private System.Windows.Forms.CheckBox showStartPageCheckBox;
    private System.Windows.Forms.Label indentSizeLabel;
    private System.Windows.Forms.NumericUpDown indentSizeNumericUpDown;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.CheckBox autoIndentCheckBox;
    private System.Windows.Forms.GroupBox fileModeGroupBox;
    private System.Windows.Forms.RadioButton rootFolderRadioButton;
    private System.Windows.Forms.RadioButton includesRadioButton;
    private System.Windows.Forms.RadioButton commentMarkerRadioButton;
    private System.Windows.Forms.CheckBox convertPropertiesCheckBox;
    private System.Windows.Forms.CheckBox convertPropertiesInsideTypesCheckBox;
    private System.Windows.Forms.CheckBox preserveCommentsCheckBox;
    private void OkButton_Click(object sender, System.EventArgs e)
    {
        Options.General.ShowStartPage = showStartPageCheckBox.Checked;
        Options.Conversion.IndentUsingBlocks = indentUsingBlocksCheckBox.Checked;
        Options.Conversion.ConvertProperties = convertPropertiesCheckBox.Checked;
        // Read even while its check box is disabled, so a value ticked before ConvertProperties
        // was cleared is still saved.
        Options.Conversion.ConvertPropertiesInsideTypes = convertPropertiesInsideTypesCheckBox.Checked;
        Options.Conversion.PreserveComments = preserveCommentsCheckBox.Checked;
        // The radio buttons are tested in order: comment marker, then includes, with the
        // project-root mode as the fallback. The fallback also applies when no button is selected.
        if (commentMarkerRadioButton.Checked)
        {
            // The comment-marker choice maps to Module1.DefaultClassFileMode cast to the enum, not
            // to a named member.
            Options.Conversion.ClassFileMode = (ClassFileMode)Module1.DefaultClassFileMode;
        }
        else if (includesRadioButton.Checked)
        {
            Options.Conversion.ClassFileMode = ClassFileMode.ProjectFileUsingIncludes;
        }
        else
        {
            Options.Conversion.ClassFileMode = ClassFileMode.AllInProjectRootFolder;
        }
        Options.Conversion.AutoIndent = autoIndentCheckBox.Checked;
        Options.Conversion.PromptToSave = promptToSaveCheckBox.Checked;
        // NumericUpDown.Value is a decimal, and the cast truncates toward zero: 4.7 becomes 4. The
        // control's own Minimum and Maximum bound the value.
        Options.Conversion.IndentSize = (int)indentSizeNumericUpDown.Value;
        DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();
    }
    private void CancelButton_Click(object sender, System.EventArgs e)
    {
        Close();
    }
    /// <summary>
    /// The inside-types option only makes sense when properties are converted, so it is enabled
    /// only then; its checked state is left alone.
    /// </summary>
    private void ConvertPropertiesCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
        convertPropertiesInsideTypesCheckBox.Enabled = convertPropertiesCheckBox.Checked;
    }
    /// <summary>
    /// Releases designer components on explicit disposal only, then always calls the base
    /// implementation.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
}
