/*
 * A modal options dialog that copies settings from the static Options groups into its controls
 * when it is built, and writes them back only when OK is pressed and the conflict renaming tag
 * passes validation. Cancel and the close box write nothing back. The strict WithEvents/Handles
 * checkbox enables or disables its two dependent checkboxes, both when the dialog opens and
 * whenever the box is toggled. The help button opens the "misc-options" help entry in place of the
 * form's built-in help mode.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

internal partial class _g4314 : Copyright_LorriVik_g671
{
    public _g4314()
    {
        // The controls are created inside InitializeComponent, so it must run before any of the
        // assignments below; it also sets Text to a placeholder that the next line replaces.
        InitializeComponent();
        this.Text = "Miscellaneous Options";
        txtConflictRenamingTag.Text = Options._g698._g730;
        txtConflictRenamingTag.SelectionStart = 0;
        // Both radio buttons sit in groupBox3, so checking one clears the other. This overrides
        // the designer default, in which Suffix is checked.
        if (Options._g698._g732)
            optConflictRenamingSuffix.Checked = true;
        else
            optConflictRenamingPrefix.Checked = true;

        if (Options.Copyright_LorriVik_g3986._g4150)
            optNullableTypeShortSyntax.Checked = true;
        else
            optNullableTypeLongSyntax.Checked = true;

        chkSuppressCaseAdjustments.Checked = Options.Copyright_LorriVik_g3986._g4029;
        chkPostfixSelfIncrement.Checked = Options.Copyright_LorriVik_g3361._g3367;
        chkInsertForLoopEndingConditionVariable.Checked = Options.Copyright_LorriVik_g3361._g3369;
        chkExplicitInterfaceImplementation.Checked = Options.Copyright_LorriVik_g3986._g4033;
        chkSuppressTypeCasts.Checked = Options.Copyright_LorriVik_g3986.Copyright_LorriVik_g4031;
        chkVerbatimStrings.Checked = Options.Copyright_LorriVik_g3986._g4009;
        chkAssumeOptionStrictOn.Checked = Options.Copyright_LorriVik_g3361._g3363;
        chkAssumeOptionInferOn.Checked = Options.Copyright_LorriVik_g3361._g3365;
        chkConvertVBNumericCastsStrictly.Checked = Options.Copyright_LorriVik_g3986._g4035;
        chkStrictConversionOfVBStringComparisons.Checked = Options.Copyright_LorriVik_g3986._g4139;
        chkUseTargetTypedNew.Checked = Options._g374.Copyright_LorriVik_g376;
        chkConvertHandlesStrictly.Checked = Options.Copyright_LorriVik_g3986._g3997;
        if (Options.Copyright_LorriVik_g3986._g3997)
        {
            chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent.Checked = Options.Copyright_LorriVik_g3986._g3999;
            chkApplyStrictHandlesConversionToDesignerFiles.Checked = Options.Copyright_LorriVik_g3986.Copyright_LorriVik_g4001;
        }
        else
        {
            chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent.Enabled = false;
            chkApplyStrictHandlesConversionToDesignerFiles.Enabled = false;
        }

    }

    /// <summary>
    /// Setting Cancel stops the form from entering its question-mark help mode after the help page
    /// has been opened.
    /// </summary>
    protected override void OnHelpButtonClicked(CancelEventArgs e)
    {
        base.OnHelpButtonClicked(e);
        App._g130("misc-options");
        e.Cancel = true;
    }

    /// <summary>
    /// The tag is checked first. If validation fails, the method returns before anything is stored,
    /// so no option changes and the dialog stays open with focus on the tag box. A tag entered as "
    /// x " is stored as "x", and the prefix or suffix choice is saved together with it.
    /// </summary>
    private void cmdOK_Click(object sender, EventArgs e)
    {
        if (Options._g698.Copyright_LorriVik_g726(txtConflictRenamingTag.Text.Trim()))
        {
            Options._g698._g730 = txtConflictRenamingTag.Text.Trim();
            Options._g698._g732 = optConflictRenamingSuffix.Checked;
        }
        else
        {
            _g2669._g2690(this, "Enter a conflict renaming tag.");
            txtConflictRenamingTag.Focus();
            return;
        }

        Options.Copyright_LorriVik_g3986._g4150 = optNullableTypeShortSyntax.Checked;
        Options.Copyright_LorriVik_g3986._g4029 = chkSuppressCaseAdjustments.Checked;
        Options.Copyright_LorriVik_g3361._g3367 = chkPostfixSelfIncrement.Checked;
        Options.Copyright_LorriVik_g3361._g3369 = chkInsertForLoopEndingConditionVariable.Checked;
        Options.Copyright_LorriVik_g3986._g4033 = chkExplicitInterfaceImplementation.Checked;
        Options.Copyright_LorriVik_g3986.Copyright_LorriVik_g4031 = chkSuppressTypeCasts.Checked;
        Options.Copyright_LorriVik_g3986._g4009 = chkVerbatimStrings.Checked;
        Options.Copyright_LorriVik_g3361._g3363 = chkAssumeOptionStrictOn.Checked;
        Options.Copyright_LorriVik_g3361._g3365 = chkAssumeOptionInferOn.Checked;
        Options.Copyright_LorriVik_g3986._g4035 = chkConvertVBNumericCastsStrictly.Checked;
        Options.Copyright_LorriVik_g3986._g4139 = chkStrictConversionOfVBStringComparisons.Checked;
        Options._g374.Copyright_LorriVik_g376 = chkUseTargetTypedNew.Checked;
        Options.Copyright_LorriVik_g3986._g3997 = chkConvertHandlesStrictly.Checked;
        // When strict conversion is off, both dependent options are forced to false, whatever
        // their disabled checkboxes still show.
        if (chkConvertHandlesStrictly.Checked)
        {
            Options.Copyright_LorriVik_g3986._g3999 = chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent.Checked;
            Options.Copyright_LorriVik_g3986.Copyright_LorriVik_g4001 = chkApplyStrictHandlesConversionToDesignerFiles.Checked;
        }
        else
        {
            Options.Copyright_LorriVik_g3986._g3999 = false;
            Options.Copyright_LorriVik_g3986.Copyright_LorriVik_g4001 = false;
        }

        // DialogResult is set before Close so that the caller of ShowDialog can tell OK from
        // Cancel.
        this.DialogResult = DialogResult.OK;
        this.Close();
    }

    /// <summary>
    /// Nothing is written back here. The designer also sets this button's DialogResult to Cancel,
    /// and it is the form's CancelButton, so pressing Escape ends up here as well.
    /// </summary>
    private void cmdCancel_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// This keeps the two dependent boxes usable only while strict WithEvents/Handles conversion is
    /// checked. Their checked state is kept, but OK ignores it while the parent box is off.
    /// </summary>
    private void chkConvertHandlesStrictly_CheckedChanged(object sender, EventArgs e)
    {
        chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent.Enabled = chkConvertHandlesStrictly.Checked;
        chkApplyStrictHandlesConversionToDesignerFiles.Enabled = chkConvertHandlesStrictly.Checked;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// This builds the layout and wires the event handlers. AcceptButton lets Enter trigger the OK
    /// validation path.
    /// </summary>
    private void InitializeComponent()
    {
        cmdCancel = new Button();
        cmdOK = new Button();
        panel1 = new Panel();
        chkUseTargetTypedNew = new CheckBox();
        chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent = new CheckBox();
        chkApplyStrictHandlesConversionToDesignerFiles = new CheckBox();
        chkStrictConversionOfVBStringComparisons = new CheckBox();
        chkConvertHandlesStrictly = new CheckBox();
        chkConvertVBNumericCastsStrictly = new CheckBox();
        groupBox3 = new GroupBox();
        optConflictRenamingPrefix = new RadioButton();
        optConflictRenamingSuffix = new RadioButton();
        txtConflictRenamingTag = new TextBox();
        groupBox2 = new GroupBox();
        optNullableTypeLongSyntax = new RadioButton();
        optNullableTypeShortSyntax = new RadioButton();
        chkAssumeOptionInferOn = new CheckBox();
        chkAssumeOptionStrictOn = new CheckBox();
        chkVerbatimStrings = new CheckBox();
        chkPostfixSelfIncrement = new CheckBox();
        chkSuppressCaseAdjustments = new CheckBox();
        chkSuppressTypeCasts = new CheckBox();
        chkExplicitInterfaceImplementation = new CheckBox();
        chkInsertForLoopEndingConditionVariable = new CheckBox();
        panel1.SuspendLayout();
        groupBox3.SuspendLayout();
        groupBox2.SuspendLayout();
        SuspendLayout();
        // 
        // cmdCancel
        // 
        cmdCancel.DialogResult = DialogResult.Cancel;
        cmdCancel.Location = new System.Drawing.Point(742, 553);
        cmdCancel.Name = "cmdCancel";
        cmdCancel.Size = new System.Drawing.Size(90, 32);
        cmdCancel.TabIndex = 40;
        cmdCancel.Text = "Cancel";
        cmdCancel.UseVisualStyleBackColor = true;
        cmdCancel.Click += new EventHandler(cmdCancel_Click);
        // 
        // cmdOK
        // 
        cmdOK.Location = new System.Drawing.Point(647, 553);
        cmdOK.Name = "cmdOK";
        cmdOK.Size = new System.Drawing.Size(90, 32);
        cmdOK.TabIndex = 39;
        cmdOK.Text = "OK";
        cmdOK.UseVisualStyleBackColor = true;
        cmdOK.Click += new EventHandler(cmdOK_Click);
        // 
        // panel1
        // 
        panel1.BackColor = System.Drawing.SystemColors.Window;
        panel1.BorderStyle = BorderStyle.FixedSingle;
        panel1.Controls.Add(chkUseTargetTypedNew);
        panel1.Controls.Add(chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent);
        panel1.Controls.Add(chkApplyStrictHandlesConversionToDesignerFiles);
        panel1.Controls.Add(chkStrictConversionOfVBStringComparisons);
        panel1.Controls.Add(chkConvertHandlesStrictly);
        panel1.Controls.Add(chkConvertVBNumericCastsStrictly);
        panel1.Controls.Add(groupBox3);
        panel1.Controls.Add(groupBox2);
        panel1.Controls.Add(chkAssumeOptionInferOn);
        panel1.Controls.Add(chkAssumeOptionStrictOn);
        panel1.Controls.Add(chkVerbatimStrings);
        panel1.Controls.Add(chkPostfixSelfIncrement);
        panel1.Controls.Add(chkSuppressCaseAdjustments);
        panel1.Controls.Add(chkSuppressTypeCasts);
        panel1.Controls.Add(chkExplicitInterfaceImplementation);
        panel1.Controls.Add(chkInsertForLoopEndingConditionVariable);
        panel1.Location = new System.Drawing.Point(15, 15);
        panel1.Name = "panel1";
        panel1.Size = new System.Drawing.Size(817, 527);
        panel1.TabIndex = 0;
        // 
        // chkUseTargetTypedNew
        // 
        chkUseTargetTypedNew.Location = new System.Drawing.Point(12, 417);
        chkUseTargetTypedNew.Name = "chkUseTargetTypedNew";
        chkUseTargetTypedNew.Size = new System.Drawing.Size(600, 24);
        chkUseTargetTypedNew.TabIndex = 40;
        chkUseTargetTypedNew.Text = "Use target-typed new in field and local variable declarations";
        chkUseTargetTypedNew.UseVisualStyleBackColor = true;
        // 
        // chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent
        // 
        chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent.Location = new System.Drawing.Point(42, 467);
        chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent.Name = "chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent";
        chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent.Size = new System.Drawing.Size(612, 24);
        chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent.TabIndex = 42;
        chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent.Text = "Apply strict conversion to fields initialized in InitializeComponent";
        chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent.UseVisualStyleBackColor = true;
        // 
        // chkApplyStrictHandlesConversionToDesignerFiles
        // 
        chkApplyStrictHandlesConversionToDesignerFiles.Location = new System.Drawing.Point(42, 492);
        chkApplyStrictHandlesConversionToDesignerFiles.Name = "chkApplyStrictHandlesConversionToDesignerFiles";
        chkApplyStrictHandlesConversionToDesignerFiles.Size = new System.Drawing.Size(479, 24);
        chkApplyStrictHandlesConversionToDesignerFiles.TabIndex = 43;
        chkApplyStrictHandlesConversionToDesignerFiles.Text = "Apply strict conversion to fields in designer files";
        chkApplyStrictHandlesConversionToDesignerFiles.UseVisualStyleBackColor = true;
        // 
        // chkStrictConversionOfVBStringComparisons
        // 
        chkStrictConversionOfVBStringComparisons.Location = new System.Drawing.Point(12, 392);
        chkStrictConversionOfVBStringComparisons.Name = "chkStrictConversionOfVBStringComparisons";
        chkStrictConversionOfVBStringComparisons.Size = new System.Drawing.Size(483, 24);
        chkStrictConversionOfVBStringComparisons.TabIndex = 39;
        chkStrictConversionOfVBStringComparisons.Text = "Use strict conversions of VB string comparisons";
        chkStrictConversionOfVBStringComparisons.UseVisualStyleBackColor = true;
        // 
        // chkConvertHandlesStrictly
        // 
        chkConvertHandlesStrictly.Location = new System.Drawing.Point(12, 442);
        chkConvertHandlesStrictly.Name = "chkConvertHandlesStrictly";
        chkConvertHandlesStrictly.Size = new System.Drawing.Size(775, 24);
        chkConvertHandlesStrictly.TabIndex = 41;
        chkConvertHandlesStrictly.Text = "Perform strict conversion of WithEvents && Handles (converts WithEvents fields to" + 
    " properties)";
        chkConvertHandlesStrictly.UseVisualStyleBackColor = true;
        chkConvertHandlesStrictly.CheckedChanged += new EventHandler(chkConvertHandlesStrictly_CheckedChanged);
        // 
        // chkConvertVBNumericCastsStrictly
        // 
        chkConvertVBNumericCastsStrictly.Location = new System.Drawing.Point(12, 367);
        chkConvertVBNumericCastsStrictly.Name = "chkConvertVBNumericCastsStrictly";
        chkConvertVBNumericCastsStrictly.Size = new System.Drawing.Size(757, 24);
        chkConvertVBNumericCastsStrictly.TabIndex = 38;
        chkConvertVBNumericCastsStrictly.Text = "Convert VB numeric casts using helper class methods (instead of System.Convert m" + 
    "ethods)";
        chkConvertVBNumericCastsStrictly.UseVisualStyleBackColor = true;
        // 
        // groupBox3
        // 
        groupBox3.Controls.Add(optConflictRenamingPrefix);
        groupBox3.Controls.Add(optConflictRenamingSuffix);
        groupBox3.Controls.Add(txtConflictRenamingTag);
        groupBox3.Location = new System.Drawing.Point(12, 12);
        groupBox3.Name = "groupBox3";
        groupBox3.Size = new System.Drawing.Size(342, 70);
        groupBox3.TabIndex = 0;
        groupBox3.TabStop = false;
        groupBox3.Text = "Renaming tag for code element conflicts";
        // 
        // optConflictRenamingPrefix
        // 
        optConflictRenamingPrefix.Location = new System.Drawing.Point(239, 30);
        optConflictRenamingPrefix.Name = "optConflictRenamingPrefix";
        optConflictRenamingPrefix.Size = new System.Drawing.Size(97, 24);
        optConflictRenamingPrefix.TabIndex = 2;
        optConflictRenamingPrefix.Text = "Prefix";
        optConflictRenamingPrefix.UseVisualStyleBackColor = true;
        // 
        // optConflictRenamingSuffix
        // 
        optConflictRenamingSuffix.Checked = true;
        optConflictRenamingSuffix.Location = new System.Drawing.Point(144, 30);
        optConflictRenamingSuffix.Name = "optConflictRenamingSuffix";
        optConflictRenamingSuffix.Size = new System.Drawing.Size(87, 24);
        optConflictRenamingSuffix.TabIndex = 1;
        optConflictRenamingSuffix.TabStop = true;
        optConflictRenamingSuffix.Text = "Suffix";
        optConflictRenamingSuffix.UseVisualStyleBackColor = true;
        // 
        // txtConflictRenamingTag
        // 
        txtConflictRenamingTag.Location = new System.Drawing.Point(30, 30);
        txtConflictRenamingTag.Name = "txtConflictRenamingTag";
        txtConflictRenamingTag.Size = new System.Drawing.Size(86, 22);
        txtConflictRenamingTag.TabIndex = 0;
        // 
        // groupBox2
        // 
        groupBox2.Controls.Add(optNullableTypeLongSyntax);
        groupBox2.Controls.Add(optNullableTypeShortSyntax);
        groupBox2.Location = new System.Drawing.Point(12, 89);
        groupBox2.Name = "groupBox2";
        groupBox2.Size = new System.Drawing.Size(490, 65);
        groupBox2.TabIndex = 1;
        groupBox2.TabStop = false;
        groupBox2.Text = "Nullable type syntax";
        // 
        // optNullableTypeLongSyntax
        // 
        optNullableTypeLongSyntax.Location = new System.Drawing.Point(230, 30);
        optNullableTypeLongSyntax.Name = "optNullableTypeLongSyntax";
        optNullableTypeLongSyntax.Size = new System.Drawing.Size(253, 24);
        optNullableTypeLongSyntax.TabIndex = 1;
        optNullableTypeLongSyntax.Text = "Long (e.g., Nullable<int>)";
        optNullableTypeLongSyntax.UseVisualStyleBackColor = true;
        // 
        // optNullableTypeShortSyntax
        // 
        optNullableTypeShortSyntax.Location = new System.Drawing.Point(30, 30);
        optNullableTypeShortSyntax.Name = "optNullableTypeShortSyntax";
        optNullableTypeShortSyntax.Size = new System.Drawing.Size(192, 24);
        optNullableTypeShortSyntax.TabIndex = 0;
        optNullableTypeShortSyntax.Text = "Short (e.g., int?)";
        optNullableTypeShortSyntax.UseVisualStyleBackColor = true;
        // 
        // chkAssumeOptionInferOn
        // 
        chkAssumeOptionInferOn.Location = new System.Drawing.Point(12, 342);
        chkAssumeOptionInferOn.Name = "chkAssumeOptionInferOn";
        chkAssumeOptionInferOn.Size = new System.Drawing.Size(683, 24);
        chkAssumeOptionInferOn.TabIndex = 35;
        chkAssumeOptionInferOn.Text = "Assume \'Option Infer On\' for snippets if no \'Option Infer\' statement found";
        chkAssumeOptionInferOn.UseVisualStyleBackColor = true;
        // 
        // chkAssumeOptionStrictOn
        // 
        chkAssumeOptionStrictOn.Location = new System.Drawing.Point(12, 317);
        chkAssumeOptionStrictOn.Name = "chkAssumeOptionStrictOn";
        chkAssumeOptionStrictOn.Size = new System.Drawing.Size(683, 24);
        chkAssumeOptionStrictOn.TabIndex = 34;
        chkAssumeOptionStrictOn.Text = "Assume \'Option Strict On\' for snippets if no \'Option Strict\' statement found";
        chkAssumeOptionStrictOn.UseVisualStyleBackColor = true;
        // 
        // chkVerbatimStrings
        // 
        chkVerbatimStrings.Location = new System.Drawing.Point(12, 292);
        chkVerbatimStrings.Name = "chkVerbatimStrings";
        chkVerbatimStrings.Size = new System.Drawing.Size(654, 24);
        chkVerbatimStrings.TabIndex = 33;
        chkVerbatimStrings.Text = "Convert strings with escaped characters to verbatim strings";
        chkVerbatimStrings.UseVisualStyleBackColor = true;
        // 
        // chkPostfixSelfIncrement
        // 
        chkPostfixSelfIncrement.Location = new System.Drawing.Point(12, 192);
        chkPostfixSelfIncrement.Name = "chkPostfixSelfIncrement";
        chkPostfixSelfIncrement.Size = new System.Drawing.Size(683, 24);
        chkPostfixSelfIncrement.TabIndex = 29;
        chkPostfixSelfIncrement.Text = "Use postfix operator where possible (e.g., i++ instead of i = i + 1)";
        chkPostfixSelfIncrement.UseVisualStyleBackColor = true;
        // 
        // chkSuppressCaseAdjustments
        // 
        chkSuppressCaseAdjustments.Location = new System.Drawing.Point(12, 167);
        chkSuppressCaseAdjustments.Name = "chkSuppressCaseAdjustments";
        chkSuppressCaseAdjustments.Size = new System.Drawing.Size(268, 24);
        chkSuppressCaseAdjustments.TabIndex = 28;
        chkSuppressCaseAdjustments.Text = "Suppress case adjustments";
        chkSuppressCaseAdjustments.UseVisualStyleBackColor = true;
        // 
        // chkSuppressTypeCasts
        // 
        chkSuppressTypeCasts.Location = new System.Drawing.Point(12, 267);
        chkSuppressTypeCasts.Name = "chkSuppressTypeCasts";
        chkSuppressTypeCasts.Size = new System.Drawing.Size(440, 24);
        chkSuppressTypeCasts.TabIndex = 32;
        chkSuppressTypeCasts.Text = "Suppress insertion of type casts or conversions";
        chkSuppressTypeCasts.UseVisualStyleBackColor = true;
        // 
        // chkExplicitInterfaceImplementation
        // 
        chkExplicitInterfaceImplementation.Location = new System.Drawing.Point(12, 242);
        chkExplicitInterfaceImplementation.Name = "chkExplicitInterfaceImplementation";
        chkExplicitInterfaceImplementation.Size = new System.Drawing.Size(798, 24);
        chkExplicitInterfaceImplementation.TabIndex = 31;
        chkExplicitInterfaceImplementation.Text = "Always convert to explicit interface implementation (e.g., void ISomeInterface.So" + 
    "meMethod())";
        chkExplicitInterfaceImplementation.UseVisualStyleBackColor = true;
        // 
        // chkInsertForLoopEndingConditionVariable
        // 
        chkInsertForLoopEndingConditionVariable.Location = new System.Drawing.Point(12, 217);
        chkInsertForLoopEndingConditionVariable.Name = "chkInsertForLoopEndingConditionVariable";
        chkInsertForLoopEndingConditionVariable.Size = new System.Drawing.Size(646, 24);
        chkInsertForLoopEndingConditionVariable.TabIndex = 30;
        chkInsertForLoopEndingConditionVariable.Text = "Insert temporary variables for \'For\' loop ending conditions that are not constant" + 
    "";
        chkInsertForLoopEndingConditionVariable.UseVisualStyleBackColor = true;
        // 
        // frmMiscOptions
        // 
        AcceptButton = cmdOK;
        AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
        AutoScaleMode = AutoScaleMode.Dpi;
        BackColor = System.Drawing.SystemColors.Control;
        CancelButton = cmdCancel;
        ClientSize = new System.Drawing.Size(847, 598);
        Controls.Add(panel1);
        Controls.Add(cmdCancel);
        Controls.Add(cmdOK);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        HelpButton = true;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmMiscOptions";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "<set at runtime>";
        panel1.ResumeLayout(false);
        groupBox3.ResumeLayout(false);
        groupBox3.PerformLayout();
        groupBox2.ResumeLayout(false);
        ResumeLayout(false);
    }

    private IContainer components;
    private Button cmdCancel;
    private Button cmdOK;
    private Panel panel1;
    private CheckBox chkAssumeOptionInferOn;
    private CheckBox chkAssumeOptionStrictOn;
    private CheckBox chkVerbatimStrings;
    private CheckBox chkPostfixSelfIncrement;
    private CheckBox chkSuppressCaseAdjustments;
    private CheckBox chkSuppressTypeCasts;
    private CheckBox chkExplicitInterfaceImplementation;
    private CheckBox chkInsertForLoopEndingConditionVariable;
    private GroupBox groupBox3;
    private RadioButton optConflictRenamingPrefix;
    private RadioButton optConflictRenamingSuffix;
    private TextBox txtConflictRenamingTag;
    private GroupBox groupBox2;
    private RadioButton optNullableTypeLongSyntax;
    private RadioButton optNullableTypeShortSyntax;
    private CheckBox chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent;
    private CheckBox chkApplyStrictHandlesConversionToDesignerFiles;
    private CheckBox chkStrictConversionOfVBStringComparisons;
    private CheckBox chkConvertHandlesStrictly;
    private CheckBox chkConvertVBNumericCastsStrictly;
    private CheckBox chkUseTargetTypedNew;
}
