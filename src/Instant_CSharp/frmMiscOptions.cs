/*
 * Shows a modal dialog of code-conversion settings. The constructor copies values from the shared
 * Options groups Config, Syntax, Instance and Conversion into radio buttons, check boxes and a
 * text box. Clicking OK validates the renaming tag and then writes every control back. Cancel or
 * Esc closes the dialog without writing anything, so edits are discarded. The strict
 * WithEvents/Handles check box gates its two dependent check boxes: it enables or disables them on
 * screen, and when it is unchecked both dependent settings are saved as false.
 */
using Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Instant_CSharp
{
    internal class frmMiscOptions : BaseForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txtConflictRenamingTag;
        private System.Windows.Forms.RadioButton optConflictRenamingSuffix;
        private System.Windows.Forms.RadioButton optConflictRenamingPrefix;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton optNullableTypeShortSyntax;
        private System.Windows.Forms.RadioButton optNullableTypeLongSyntax;
        private System.Windows.Forms.CheckBox chkAssumeOptionInferOn;
        private System.Windows.Forms.CheckBox chkAssumeOptionStrictOn;
        private System.Windows.Forms.CheckBox chkEscapedCharsToVerbatimStrings;
        private System.Windows.Forms.CheckBox chkPostfixSelfIncrement;
        private System.Windows.Forms.CheckBox chkSuppressCaseAdjustments;
        private System.Windows.Forms.CheckBox chkSuppressTypeCasts;
        private System.Windows.Forms.CheckBox chkExplicitInterfaceImplementation;
        private System.Windows.Forms.CheckBox chkInsertForLoopEndingConditionVariable;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton optRawStringLiterals;
        private System.Windows.Forms.RadioButton optVerbatimStrings;
        private System.Windows.Forms.CheckBox chkUseTargetTypedNew;
        private System.Windows.Forms.CheckBox chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent;
        private System.Windows.Forms.CheckBox chkApplyStrictHandlesConversionToDesignerFiles;
        private System.Windows.Forms.CheckBox chkStrictConversionOfVBStringComparisons;
        private System.Windows.Forms.CheckBox chkConvertHandlesStrictly;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton optNumericCastHelperClass;
        private System.Windows.Forms.RadioButton optNumericCastsToSystemConvertMethods;

        public frmMiscOptions()
        {
            // This has to run first because it creates every control used below. The designer
            // defaults, such as Suffix and Verbatim being checked, are then overwritten by the
            // stored settings.
            InitializeComponent();
            // Replaces the placeholder title that the designer sets.
            Text = "Miscellaneous Options";
            txtConflictRenamingTag.Text = Instant_CSharp.Options.Config.ConflictRenamingTag;
            txtConflictRenamingTag.SelectionStart = 0;
            // Each pair of radio buttons shares a group box, so checking one clears the other and
            // one assignment per pair is enough.
            if (Instant_CSharp.Options.Config.TagIsSuffix)
                optConflictRenamingSuffix.Checked = true;
            else
                optConflictRenamingPrefix.Checked = true;
            // Any stored value other than VerbatimString selects raw string literals.
            if (Instant_CSharp.Options.Syntax.MultilineStringLiteralsSyntax == Options.MultilineStringLiteralsSyntaxKind.VerbatimString)
                optVerbatimStrings.Checked = true;
            else
                optRawStringLiterals.Checked = true;
            if (Instant_CSharp.Options.Instance.UseShortNullableTypeSyntax)
                optNullableTypeShortSyntax.Checked = true;
            else
                optNullableTypeLongSyntax.Checked = true;
            if (Instant_CSharp.Options.Instance.UseHelperClassForNumericCasts)
                optNumericCastHelperClass.Checked = true;
            else
                optNumericCastsToSystemConvertMethods.Checked = true;
            chkSuppressCaseAdjustments.Checked = Instant_CSharp.Options.Instance.SuppressCaseAdjustments;
            chkPostfixSelfIncrement.Checked = Instant_CSharp.Options.Conversion.PostfixSelfIncrement;
            chkInsertForLoopEndingConditionVariable.Checked = Instant_CSharp.Options.Conversion.InsertForLoopEndingConditionVariable;
            chkExplicitInterfaceImplementation.Checked = Instant_CSharp.Options.Instance.ExplicitInterfaceImplementation;
            chkSuppressTypeCasts.Checked = Instant_CSharp.Options.Instance.SuppressTypeCasts;
            chkEscapedCharsToVerbatimStrings.Checked = Instant_CSharp.Options.Instance.EscapedCharsToVerbatimStrings;
            chkAssumeOptionStrictOn.Checked = Instant_CSharp.Options.Conversion.AssumeOptionStrictOn;
            chkAssumeOptionInferOn.Checked = Instant_CSharp.Options.Conversion.AssumeOptionInferOn;
            chkStrictConversionOfVBStringComparisons.Checked = Instant_CSharp.Options.Instance.StrictConversionOfVBStringComparisons;
            chkUseTargetTypedNew.Checked = Instant_CSharp.Options.Syntax.UseTargetTypedNew;
            chkConvertHandlesStrictly.Checked = Instant_CSharp.Options.Instance.ConvertWithEventsAndHandlesStrictly;
            // When strict conversion is off, the stored values of the two dependent settings are
            // not loaded and the boxes stay unchecked. For example, if the user later checks the
            // main box, the dependents become enabled but start unchecked.
            if (Instant_CSharp.Options.Instance.ConvertWithEventsAndHandlesStrictly)
            {
                chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent.Checked = Instant_CSharp.Options.Instance.ApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent;
                chkApplyStrictHandlesConversionToDesignerFiles.Checked = Instant_CSharp.Options.Instance.ApplyStrictHandlesConversionToDesignerFiles;
            }
            else
            {
                chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent.Enabled = false;
                chkApplyStrictHandlesConversionToDesignerFiles.Enabled = false;
            }
        }

        /// <summary>
        /// Setting Cancel stops WinForms from switching into its context-help mode with the
        /// question-mark cursor after the help topic is shown.
        /// </summary>
        protected override void OnHelpButtonClicked(CancelEventArgs e)
        {
            base.OnHelpButtonClicked(e);
            Functions.DisplayHelpTopic("misc-options");
            e.Cancel = true;
        }

        /// <summary>
        /// The settings are written only after validation passes. A rejected tag returns early,
        /// leaves the dialog open and changes nothing in Options.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            // The trimmed text is both validated and stored, so " _x " is checked and saved as
            // "_x". What counts as valid is decided by ConflictRenamingTagValid.
            if (!Instant_CSharp.Options.Config.ConflictRenamingTagValid(txtConflictRenamingTag.Text.Trim()))
            {
                Dialogs.ShowInformation(this, "Enter a conflict renaming tag.");
                txtConflictRenamingTag.Focus();
                return;
            }
            Instant_CSharp.Options.Config.ConflictRenamingTag = txtConflictRenamingTag.Text.Trim();
            Instant_CSharp.Options.Config.TagIsSuffix = optConflictRenamingSuffix.Checked;

            // Raw string literals are chosen whenever Verbatim is not checked. This mirrors the
            // constructor's mapping.
            if (optVerbatimStrings.Checked)
                Instant_CSharp.Options.Syntax.MultilineStringLiteralsSyntax = Instant_CSharp.Options.MultilineStringLiteralsSyntaxKind.VerbatimString;
            else
                Instant_CSharp.Options.Syntax.MultilineStringLiteralsSyntax = Instant_CSharp.Options.MultilineStringLiteralsSyntaxKind.RawStringLiteral;
            Instant_CSharp.Options.Instance.UseShortNullableTypeSyntax = optNullableTypeShortSyntax.Checked;
            Instant_CSharp.Options.Instance.UseHelperClassForNumericCasts = optNumericCastHelperClass.Checked;
            Instant_CSharp.Options.Instance.SuppressCaseAdjustments = chkSuppressCaseAdjustments.Checked;
            Instant_CSharp.Options.Conversion.PostfixSelfIncrement = chkPostfixSelfIncrement.Checked;
            Instant_CSharp.Options.Conversion.InsertForLoopEndingConditionVariable = chkInsertForLoopEndingConditionVariable.Checked;
            Instant_CSharp.Options.Instance.ExplicitInterfaceImplementation = chkExplicitInterfaceImplementation.Checked;
            Instant_CSharp.Options.Instance.SuppressTypeCasts = chkSuppressTypeCasts.Checked;
            Instant_CSharp.Options.Instance.EscapedCharsToVerbatimStrings = chkEscapedCharsToVerbatimStrings.Checked;
            Instant_CSharp.Options.Conversion.AssumeOptionStrictOn = chkAssumeOptionStrictOn.Checked;
            Instant_CSharp.Options.Conversion.AssumeOptionInferOn = chkAssumeOptionInferOn.Checked;
            Instant_CSharp.Options.Instance.StrictConversionOfVBStringComparisons = chkStrictConversionOfVBStringComparisons.Checked;
            Instant_CSharp.Options.Syntax.UseTargetTypedNew = chkUseTargetTypedNew.Checked;
            Instant_CSharp.Options.Instance.ConvertWithEventsAndHandlesStrictly = chkConvertHandlesStrictly.Checked;
            // This reads back the value assigned just above. When it is false, both dependent
            // settings are forced to false whatever their boxes show, which matches the
            // constructor not loading them in that case.
            if (Instant_CSharp.Options.Instance.ConvertWithEventsAndHandlesStrictly)
            {
                Instant_CSharp.Options.Instance.ApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent = chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent.Checked;
                Instant_CSharp.Options.Instance.ApplyStrictHandlesConversionToDesignerFiles = chkApplyStrictHandlesConversionToDesignerFiles.Checked;
            }
            else
            {
                Instant_CSharp.Options.Instance.ApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent = false;
                Instant_CSharp.Options.Instance.ApplyStrictHandlesConversionToDesignerFiles = false;
            }

            // A caller using ShowDialog sees OK only when this path is reached.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Nothing is written to Options. Because the designer sets this button's DialogResult to
        /// Cancel, a ShowDialog caller receives Cancel.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only the Enabled state changes here; the dependent boxes keep their checked values.
        /// cmdOK_Click ignores those values while the main box is unchecked.
        /// </summary>
        private void chkConvertHandlesStrictly_CheckedChanged(object sender, EventArgs e)
        {
            chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent.Enabled = chkConvertHandlesStrictly.Checked;
            chkApplyStrictHandlesConversionToDesignerFiles.Enabled = chkConvertHandlesStrictly.Checked;
        }

        /// <summary>
        /// Disposes the designer container if one exists, then lets BaseForm release the form
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel uses AutoScroll because several check boxes sit below its 543-pixel height,
        /// such as those at y 588 and 613. They can be reached only by scrolling. AcceptButton and
        /// CancelButton bind Enter and Esc to OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.optNumericCastHelperClass = new System.Windows.Forms.RadioButton();
            this.optNumericCastsToSystemConvertMethods = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.optRawStringLiterals = new System.Windows.Forms.RadioButton();
            this.optVerbatimStrings = new System.Windows.Forms.RadioButton();
            this.chkUseTargetTypedNew = new System.Windows.Forms.CheckBox();
            this.chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent = new System.Windows.Forms.CheckBox();
            this.chkApplyStrictHandlesConversionToDesignerFiles = new System.Windows.Forms.CheckBox();
            this.chkStrictConversionOfVBStringComparisons = new System.Windows.Forms.CheckBox();
            this.chkConvertHandlesStrictly = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.optConflictRenamingPrefix = new System.Windows.Forms.RadioButton();
            this.optConflictRenamingSuffix = new System.Windows.Forms.RadioButton();
            this.txtConflictRenamingTag = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.optNullableTypeLongSyntax = new System.Windows.Forms.RadioButton();
            this.optNullableTypeShortSyntax = new System.Windows.Forms.RadioButton();
            this.chkAssumeOptionInferOn = new System.Windows.Forms.CheckBox();
            this.chkAssumeOptionStrictOn = new System.Windows.Forms.CheckBox();
            this.chkEscapedCharsToVerbatimStrings = new System.Windows.Forms.CheckBox();
            this.chkPostfixSelfIncrement = new System.Windows.Forms.CheckBox();
            this.chkSuppressCaseAdjustments = new System.Windows.Forms.CheckBox();
            this.chkSuppressTypeCasts = new System.Windows.Forms.CheckBox();
            this.chkExplicitInterfaceImplementation = new System.Windows.Forms.CheckBox();
            this.chkInsertForLoopEndingConditionVariable = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(752, 569);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 32);
            this.cmdCancel.TabIndex = 40;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(647, 569);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(100, 32);
            this.cmdOK.TabIndex = 39;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.chkUseTargetTypedNew);
            this.panel1.Controls.Add(this.chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent);
            this.panel1.Controls.Add(this.chkApplyStrictHandlesConversionToDesignerFiles);
            this.panel1.Controls.Add(this.chkStrictConversionOfVBStringComparisons);
            this.panel1.Controls.Add(this.chkConvertHandlesStrictly);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.chkAssumeOptionInferOn);
            this.panel1.Controls.Add(this.chkAssumeOptionStrictOn);
            this.panel1.Controls.Add(this.chkEscapedCharsToVerbatimStrings);
            this.panel1.Controls.Add(this.chkPostfixSelfIncrement);
            this.panel1.Controls.Add(this.chkSuppressCaseAdjustments);
            this.panel1.Controls.Add(this.chkSuppressTypeCasts);
            this.panel1.Controls.Add(this.chkExplicitInterfaceImplementation);
            this.panel1.Controls.Add(this.chkInsertForLoopEndingConditionVariable);
            this.panel1.Location = new System.Drawing.Point(15, 15);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(835, 543);
            this.panel1.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.optNumericCastHelperClass);
            this.groupBox4.Controls.Add(this.optNumericCastsToSystemConvertMethods);
            this.groupBox4.Location = new System.Drawing.Point(12, 238);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(520, 65);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Conversion of VB numeric casts";
            // 
            // optNumericCastHelperClass
            // 
            this.optNumericCastHelperClass.Location = new System.Drawing.Point(274, 30);
            this.optNumericCastHelperClass.Name = "optNumericCastHelperClass";
            this.optNumericCastHelperClass.Size = new System.Drawing.Size(223, 24);
            this.optNumericCastHelperClass.TabIndex = 1;
            this.optNumericCastHelperClass.Text = "Helper class methods";
            this.optNumericCastHelperClass.UseVisualStyleBackColor = true;
            // 
            // optNumericCastsToSystemConvertMethods
            // 
            this.optNumericCastsToSystemConvertMethods.Location = new System.Drawing.Point(30, 30);
            this.optNumericCastsToSystemConvertMethods.Name = "optNumericCastsToSystemConvertMethods";
            this.optNumericCastsToSystemConvertMethods.Size = new System.Drawing.Size(238, 24);
            this.optNumericCastsToSystemConvertMethods.TabIndex = 0;
            this.optNumericCastsToSystemConvertMethods.Text = "System.Convert methods";
            this.optNumericCastsToSystemConvertMethods.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.optRawStringLiterals);
            this.groupBox1.Controls.Add(this.optVerbatimStrings);
            this.groupBox1.Location = new System.Drawing.Point(12, 90);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(461, 65);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Conversion of VB multiline strings";
            // 
            // optRawStringLiterals
            // 
            this.optRawStringLiterals.Location = new System.Drawing.Point(230, 30);
            this.optRawStringLiterals.Name = "optRawStringLiterals";
            this.optRawStringLiterals.Size = new System.Drawing.Size(218, 24);
            this.optRawStringLiterals.TabIndex = 1;
            this.optRawStringLiterals.Text = "C#11 raw string literals";
            this.optRawStringLiterals.UseVisualStyleBackColor = true;
            // 
            // optVerbatimStrings
            // 
            this.optVerbatimStrings.Checked = true;
            this.optVerbatimStrings.Location = new System.Drawing.Point(30, 30);
            this.optVerbatimStrings.Name = "optVerbatimStrings";
            this.optVerbatimStrings.Size = new System.Drawing.Size(182, 24);
            this.optVerbatimStrings.TabIndex = 0;
            this.optVerbatimStrings.TabStop = true;
            this.optVerbatimStrings.Text = "Verbatim strings";
            this.optVerbatimStrings.UseVisualStyleBackColor = true;
            // 
            // chkUseTargetTypedNew
            // 
            this.chkUseTargetTypedNew.Location = new System.Drawing.Point(12, 538);
            this.chkUseTargetTypedNew.Name = "chkUseTargetTypedNew";
            this.chkUseTargetTypedNew.Size = new System.Drawing.Size(600, 24);
            this.chkUseTargetTypedNew.TabIndex = 40;
            this.chkUseTargetTypedNew.Text = "Use target-typed new in field and local variable declarations";
            this.chkUseTargetTypedNew.UseVisualStyleBackColor = true;
            // 
            // chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent
            // 
            this.chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent.Location = new System.Drawing.Point(42, 588);
            this.chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent.Name = "chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent";
            this.chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent.Size = new System.Drawing.Size(612, 24);
            this.chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent.TabIndex = 42;
            this.chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent.Text = "Apply strict conversion to fields initialized in InitializeComponent";
            this.chkApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent.UseVisualStyleBackColor = true;
            // 
            // chkApplyStrictHandlesConversionToDesignerFiles
            // 
            this.chkApplyStrictHandlesConversionToDesignerFiles.Location = new System.Drawing.Point(42, 613);
            this.chkApplyStrictHandlesConversionToDesignerFiles.Name = "chkApplyStrictHandlesConversionToDesignerFiles";
            this.chkApplyStrictHandlesConversionToDesignerFiles.Size = new System.Drawing.Size(479, 24);
            this.chkApplyStrictHandlesConversionToDesignerFiles.TabIndex = 43;
            this.chkApplyStrictHandlesConversionToDesignerFiles.Text = "Apply strict conversion to fields in designer files";
            this.chkApplyStrictHandlesConversionToDesignerFiles.UseVisualStyleBackColor = true;
            // 
            // chkStrictConversionOfVBStringComparisons
            // 
            this.chkStrictConversionOfVBStringComparisons.Location = new System.Drawing.Point(12, 513);
            this.chkStrictConversionOfVBStringComparisons.Name = "chkStrictConversionOfVBStringComparisons";
            this.chkStrictConversionOfVBStringComparisons.Size = new System.Drawing.Size(483, 24);
            this.chkStrictConversionOfVBStringComparisons.TabIndex = 39;
            this.chkStrictConversionOfVBStringComparisons.Text = "Use strict conversions of VB string comparisons";
            this.chkStrictConversionOfVBStringComparisons.UseVisualStyleBackColor = true;
            // 
            // chkConvertHandlesStrictly
            // 
            this.chkConvertHandlesStrictly.Location = new System.Drawing.Point(12, 563);
            this.chkConvertHandlesStrictly.Name = "chkConvertHandlesStrictly";
            this.chkConvertHandlesStrictly.Size = new System.Drawing.Size(775, 24);
            this.chkConvertHandlesStrictly.TabIndex = 41;
            this.chkConvertHandlesStrictly.Text = "Perform strict conversion of WithEvents && Handles (converts WithEvents fields to " +
    "properties)";
            this.chkConvertHandlesStrictly.UseVisualStyleBackColor = true;
            this.chkConvertHandlesStrictly.CheckedChanged += new System.EventHandler(this.chkConvertHandlesStrictly_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.optConflictRenamingPrefix);
            this.groupBox3.Controls.Add(this.optConflictRenamingSuffix);
            this.groupBox3.Controls.Add(this.txtConflictRenamingTag);
            this.groupBox3.Location = new System.Drawing.Point(12, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(342, 70);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Renaming tag for code element conflicts";
            // 
            // optConflictRenamingPrefix
            // 
            this.optConflictRenamingPrefix.Location = new System.Drawing.Point(239, 30);
            this.optConflictRenamingPrefix.Name = "optConflictRenamingPrefix";
            this.optConflictRenamingPrefix.Size = new System.Drawing.Size(97, 24);
            this.optConflictRenamingPrefix.TabIndex = 2;
            this.optConflictRenamingPrefix.Text = "Prefix";
            this.optConflictRenamingPrefix.UseVisualStyleBackColor = true;
            // 
            // optConflictRenamingSuffix
            // 
            this.optConflictRenamingSuffix.Checked = true;
            this.optConflictRenamingSuffix.Location = new System.Drawing.Point(144, 30);
            this.optConflictRenamingSuffix.Name = "optConflictRenamingSuffix";
            this.optConflictRenamingSuffix.Size = new System.Drawing.Size(87, 24);
            this.optConflictRenamingSuffix.TabIndex = 1;
            this.optConflictRenamingSuffix.TabStop = true;
            this.optConflictRenamingSuffix.Text = "Suffix";
            this.optConflictRenamingSuffix.UseVisualStyleBackColor = true;
            // 
            // txtConflictRenamingTag
            // 
            this.txtConflictRenamingTag.Location = new System.Drawing.Point(30, 30);
            this.txtConflictRenamingTag.Name = "txtConflictRenamingTag";
            this.txtConflictRenamingTag.Size = new System.Drawing.Size(86, 22);
            this.txtConflictRenamingTag.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.optNullableTypeLongSyntax);
            this.groupBox2.Controls.Add(this.optNullableTypeShortSyntax);
            this.groupBox2.Location = new System.Drawing.Point(12, 165);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(490, 65);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Nullable type syntax";
            // 
            // optNullableTypeLongSyntax
            // 
            this.optNullableTypeLongSyntax.Location = new System.Drawing.Point(230, 30);
            this.optNullableTypeLongSyntax.Name = "optNullableTypeLongSyntax";
            this.optNullableTypeLongSyntax.Size = new System.Drawing.Size(253, 24);
            this.optNullableTypeLongSyntax.TabIndex = 1;
            this.optNullableTypeLongSyntax.Text = "Long (e.g., Nullable<int>)";
            this.optNullableTypeLongSyntax.UseVisualStyleBackColor = true;
            // 
            // optNullableTypeShortSyntax
            // 
            this.optNullableTypeShortSyntax.Location = new System.Drawing.Point(30, 30);
            this.optNullableTypeShortSyntax.Name = "optNullableTypeShortSyntax";
            this.optNullableTypeShortSyntax.Size = new System.Drawing.Size(192, 24);
            this.optNullableTypeShortSyntax.TabIndex = 0;
            this.optNullableTypeShortSyntax.Text = "Short (e.g., int?)";
            this.optNullableTypeShortSyntax.UseVisualStyleBackColor = true;
            // 
            // chkAssumeOptionInferOn
            // 
            this.chkAssumeOptionInferOn.Location = new System.Drawing.Point(12, 488);
            this.chkAssumeOptionInferOn.Name = "chkAssumeOptionInferOn";
            this.chkAssumeOptionInferOn.Size = new System.Drawing.Size(683, 24);
            this.chkAssumeOptionInferOn.TabIndex = 35;
            this.chkAssumeOptionInferOn.Text = "Assume \'Option Infer On\' for snippets if no \'Option Infer\' statement found";
            this.chkAssumeOptionInferOn.UseVisualStyleBackColor = true;
            // 
            // chkAssumeOptionStrictOn
            // 
            this.chkAssumeOptionStrictOn.Location = new System.Drawing.Point(12, 463);
            this.chkAssumeOptionStrictOn.Name = "chkAssumeOptionStrictOn";
            this.chkAssumeOptionStrictOn.Size = new System.Drawing.Size(683, 24);
            this.chkAssumeOptionStrictOn.TabIndex = 34;
            this.chkAssumeOptionStrictOn.Text = "Assume \'Option Strict On\' for snippets if no \'Option Strict\' statement found";
            this.chkAssumeOptionStrictOn.UseVisualStyleBackColor = true;
            // 
            // chkEscapedCharsToVerbatimStrings
            // 
            this.chkEscapedCharsToVerbatimStrings.Location = new System.Drawing.Point(12, 438);
            this.chkEscapedCharsToVerbatimStrings.Name = "chkEscapedCharsToVerbatimStrings";
            this.chkEscapedCharsToVerbatimStrings.Size = new System.Drawing.Size(654, 24);
            this.chkEscapedCharsToVerbatimStrings.TabIndex = 33;
            this.chkEscapedCharsToVerbatimStrings.Text = "Convert strings with escaped characters to verbatim strings";
            this.chkEscapedCharsToVerbatimStrings.UseVisualStyleBackColor = true;
            // 
            // chkPostfixSelfIncrement
            // 
            this.chkPostfixSelfIncrement.Location = new System.Drawing.Point(12, 338);
            this.chkPostfixSelfIncrement.Name = "chkPostfixSelfIncrement";
            this.chkPostfixSelfIncrement.Size = new System.Drawing.Size(683, 24);
            this.chkPostfixSelfIncrement.TabIndex = 29;
            this.chkPostfixSelfIncrement.Text = "Use postfix operator where possible (e.g., i++ instead of i = i + 1)";
            this.chkPostfixSelfIncrement.UseVisualStyleBackColor = true;
            // 
            // chkSuppressCaseAdjustments
            // 
            this.chkSuppressCaseAdjustments.Location = new System.Drawing.Point(12, 313);
            this.chkSuppressCaseAdjustments.Name = "chkSuppressCaseAdjustments";
            this.chkSuppressCaseAdjustments.Size = new System.Drawing.Size(268, 24);
            this.chkSuppressCaseAdjustments.TabIndex = 28;
            this.chkSuppressCaseAdjustments.Text = "Suppress case adjustments";
            this.chkSuppressCaseAdjustments.UseVisualStyleBackColor = true;
            // 
            // chkSuppressTypeCasts
            // 
            this.chkSuppressTypeCasts.Location = new System.Drawing.Point(12, 413);
            this.chkSuppressTypeCasts.Name = "chkSuppressTypeCasts";
            this.chkSuppressTypeCasts.Size = new System.Drawing.Size(440, 24);
            this.chkSuppressTypeCasts.TabIndex = 32;
            this.chkSuppressTypeCasts.Text = "Suppress insertion of type casts or conversions";
            this.chkSuppressTypeCasts.UseVisualStyleBackColor = true;
            // 
            // chkExplicitInterfaceImplementation
            // 
            this.chkExplicitInterfaceImplementation.Location = new System.Drawing.Point(12, 388);
            this.chkExplicitInterfaceImplementation.Name = "chkExplicitInterfaceImplementation";
            this.chkExplicitInterfaceImplementation.Size = new System.Drawing.Size(798, 24);
            this.chkExplicitInterfaceImplementation.TabIndex = 31;
            this.chkExplicitInterfaceImplementation.Text = "Always convert to explicit interface implementation (e.g., void ISomeInterface.So" +
    "meMethod())";
            this.chkExplicitInterfaceImplementation.UseVisualStyleBackColor = true;
            // 
            // chkInsertForLoopEndingConditionVariable
            // 
            this.chkInsertForLoopEndingConditionVariable.Location = new System.Drawing.Point(12, 363);
            this.chkInsertForLoopEndingConditionVariable.Name = "chkInsertForLoopEndingConditionVariable";
            this.chkInsertForLoopEndingConditionVariable.Size = new System.Drawing.Size(646, 24);
            this.chkInsertForLoopEndingConditionVariable.TabIndex = 30;
            this.chkInsertForLoopEndingConditionVariable.Text = "Insert temporary variables for \'For\' loop ending conditions that are not constant";
            this.chkInsertForLoopEndingConditionVariable.UseVisualStyleBackColor = true;
            // 
            // frmMiscOptions
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(864, 615);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMiscOptions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "<set at runtime>";
            this.panel1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
