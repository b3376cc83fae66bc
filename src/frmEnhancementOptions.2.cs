/*
 * Shows a modal dialog that edits shared enhancement flags held in modOperatorConversion and
 * modProjectConversion. The constructor copies the flags into the controls, and cmdOK_Click writes
 * the control states back. Three master checkboxes each govern a pair of radio buttons that sit in
 * their own panel, so each pair is exclusive on its own. The CheckedChanged handlers enable or
 * disable a pair and pick a default when its box is checked. Cancel closes without writing
 * anything back, and the title-bar help button opens the help page at this dialog's section.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// This is the form where the user can view and/or change
/// enhancement options.
/// </summary>
internal class frmEnhancementOptions : Form
{
    private System.Windows.Forms.Panel panel10;
    private System.Windows.Forms.RadioButton optRemoveUnnecessaryAssignmentsToNothing;
    private System.Windows.Forms.RadioButton optCommentUnnecessaryAssignmentsToNothing;
    private System.Windows.Forms.CheckBox chkDetectUnnecessaryAssignmentsToNothing;
    private System.Windows.Forms.CheckBox chkByRefToByVal;
    private System.Windows.Forms.Panel panel5;
    private System.Windows.Forms.RadioButton optConvertLocalObjectVariableToVar;
    private System.Windows.Forms.RadioButton optConvertLocalObjectVariableToActualType;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.RadioButton optRemoveUnusedLocalVariables;
    private System.Windows.Forms.RadioButton optCommentUnusedLocalVariables;
    private System.Windows.Forms.CheckBox chkConvertLocalObjectVarToInitializerType;
    private System.Windows.Forms.CheckBox chkDetectUnusedLocalVariables;
    private System.Windows.Forms.CheckBox chkMoveInitializationToVariableDeclaration;
    private System.Windows.Forms.CheckBox chkChangeBitwiseToLogicalOperators;
    private System.Windows.Forms.Button cmdCancel;
    private System.Windows.Forms.Button cmdOK;
    private System.Windows.Forms.Label Label1;
    private System.ComponentModel.IContainer components;

    public frmEnhancementOptions()
    {
        InitializeComponent();

        chkChangeBitwiseToLogicalOperators.Checked = modOperatorConversion.g_blnChangeBitwiseToLogicalOperators;
        chkMoveInitializationToVariableDeclaration.Checked = modProjectConversion.g_blnMoveInitializationToVariableDeclaration;
        chkByRefToByVal.Checked = modProjectConversion.g_blnByRefToByVal;

        // The handlers are wired in InitializeComponent, so checking the box fires CheckedChanged,
        // which enables the pair and selects Comment. The two stored flags are applied after that
        // and override the default. For example, with Remove true and Comment false, Remove ends
        // up selected.
        if (modProjectConversion.g_blnCommentUnusedLocalVariables || modProjectConversion.g_blnRemoveUnusedLocalVariables)
        {
            chkDetectUnusedLocalVariables.Checked = true;
            optCommentUnusedLocalVariables.Checked = modProjectConversion.g_blnCommentUnusedLocalVariables;
            optRemoveUnusedLocalVariables.Checked = modProjectConversion.g_blnRemoveUnusedLocalVariables;
        }
        else
        {
            // With both flags false, the pair stays disabled and neither radio button is checked.
            // Checking the box later selects Comment through the handler.
            optCommentUnusedLocalVariables.Enabled = false;
            optRemoveUnusedLocalVariables.Enabled = false;
        }

        // This follows the same order as the unused-variable block. The handler first selects
        // "actual type", and then the stored flags replace that choice.
        if (modProjectConversion.g_blnConvertLocalObjectVariableToActualType || modProjectConversion.g_blnConvertLocalObjectVariableToVar)
        {
            chkConvertLocalObjectVarToInitializerType.Checked = true;
            optConvertLocalObjectVariableToActualType.Checked = modProjectConversion.g_blnConvertLocalObjectVariableToActualType;
            optConvertLocalObjectVariableToVar.Checked = modProjectConversion.g_blnConvertLocalObjectVariableToVar;
        }
        else
        {
            optConvertLocalObjectVariableToActualType.Enabled = false;
            optConvertLocalObjectVariableToVar.Enabled = false;
        }

        // This follows the same order again. The handler defaults the pair to Comment before the
        // stored flags are applied.
        if (modProjectConversion.g_blnCommentUnnecessaryAssignmentsToNothing || modProjectConversion.g_blnRemoveUnnecessaryAssignmentsToNothing)
        {
            chkDetectUnnecessaryAssignmentsToNothing.Checked = true;
            optCommentUnnecessaryAssignmentsToNothing.Checked = modProjectConversion.g_blnCommentUnnecessaryAssignmentsToNothing;
            optRemoveUnnecessaryAssignmentsToNothing.Checked = modProjectConversion.g_blnRemoveUnnecessaryAssignmentsToNothing;
        }
        else
        {
            optCommentUnnecessaryAssignmentsToNothing.Enabled = false;
            optRemoveUnnecessaryAssignmentsToNothing.Enabled = false;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls and wires every event handler, so this must run before the constructor
    /// sets any Checked state. In the bitwise checkbox text, each "&amp;&amp;" displays as a single
    /// "&amp;", so "&amp;&amp;&amp;&amp;" shows as "&amp;&amp;".
    /// </summary>
    private void InitializeComponent()
    {
        this.panel10 = new System.Windows.Forms.Panel();
        this.optRemoveUnnecessaryAssignmentsToNothing = new System.Windows.Forms.RadioButton();
        this.optCommentUnnecessaryAssignmentsToNothing = new System.Windows.Forms.RadioButton();
        this.chkDetectUnnecessaryAssignmentsToNothing = new System.Windows.Forms.CheckBox();
        this.chkByRefToByVal = new System.Windows.Forms.CheckBox();
        this.panel5 = new System.Windows.Forms.Panel();
        this.optConvertLocalObjectVariableToVar = new System.Windows.Forms.RadioButton();
        this.optConvertLocalObjectVariableToActualType = new System.Windows.Forms.RadioButton();
        this.panel3 = new System.Windows.Forms.Panel();
        this.optRemoveUnusedLocalVariables = new System.Windows.Forms.RadioButton();
        this.optCommentUnusedLocalVariables = new System.Windows.Forms.RadioButton();
        this.chkConvertLocalObjectVarToInitializerType = new System.Windows.Forms.CheckBox();
        this.chkDetectUnusedLocalVariables = new System.Windows.Forms.CheckBox();
        this.chkMoveInitializationToVariableDeclaration = new System.Windows.Forms.CheckBox();
        this.chkChangeBitwiseToLogicalOperators = new System.Windows.Forms.CheckBox();
        this.cmdCancel = new System.Windows.Forms.Button();
        this.cmdOK = new System.Windows.Forms.Button();
        this.Label1 = new System.Windows.Forms.Label();
        this.panel10.SuspendLayout();
        this.panel5.SuspendLayout();
        this.panel3.SuspendLayout();
        this.SuspendLayout();
        //
        // panel10
        //
        this.panel10.BackColor = System.Drawing.Color.Transparent;
        this.panel10.Controls.Add(this.optRemoveUnnecessaryAssignmentsToNothing);
        this.panel10.Controls.Add(this.optCommentUnnecessaryAssignmentsToNothing);
        this.panel10.Location = new System.Drawing.Point(37, 298);
        this.panel10.Name = "panel10";
        this.panel10.Size = new System.Drawing.Size(307, 52);
        this.panel10.TabIndex = 9;
        //
        // optRemoveUnnecessaryAssignmentsToNothing
        //
        this.optRemoveUnnecessaryAssignmentsToNothing.Location = new System.Drawing.Point(3, 25);
        this.optRemoveUnnecessaryAssignmentsToNothing.Name = "optRemoveUnnecessaryAssignmentsToNothing";
        this.optRemoveUnnecessaryAssignmentsToNothing.Size = new System.Drawing.Size(285, 21);
        this.optRemoveUnnecessaryAssignmentsToNothing.TabIndex = 1;
        this.optRemoveUnnecessaryAssignmentsToNothing.Text = "Remove (without comment)";
        this.optRemoveUnnecessaryAssignmentsToNothing.UseVisualStyleBackColor = true;
        //
        // optCommentUnnecessaryAssignmentsToNothing
        //
        this.optCommentUnnecessaryAssignmentsToNothing.Location = new System.Drawing.Point(3, 3);
        this.optCommentUnnecessaryAssignmentsToNothing.Name = "optCommentUnnecessaryAssignmentsToNothing";
        this.optCommentUnnecessaryAssignmentsToNothing.Size = new System.Drawing.Size(167, 21);
        this.optCommentUnnecessaryAssignmentsToNothing.TabIndex = 0;
        this.optCommentUnnecessaryAssignmentsToNothing.Text = "Comment";
        this.optCommentUnnecessaryAssignmentsToNothing.UseVisualStyleBackColor = true;
        //
        // chkDetectUnnecessaryAssignmentsToNothing
        //
        this.chkDetectUnnecessaryAssignmentsToNothing.Location = new System.Drawing.Point(12, 278);
        this.chkDetectUnnecessaryAssignmentsToNothing.Name = "chkDetectUnnecessaryAssignmentsToNothing";
        this.chkDetectUnnecessaryAssignmentsToNothing.Size = new System.Drawing.Size(528, 21);
        this.chkDetectUnnecessaryAssignmentsToNothing.TabIndex = 8;
        this.chkDetectUnnecessaryAssignmentsToNothing.Text = "Detect unnecessary assignments of local variables to Nothing";
        this.chkDetectUnnecessaryAssignmentsToNothing.UseVisualStyleBackColor = true;
        this.chkDetectUnnecessaryAssignmentsToNothing.CheckedChanged += new System.EventHandler(this.chkDetectUnnecessaryAssignmentsToNothing_CheckedChanged);
        //
        // chkByRefToByVal
        //
        this.chkByRefToByVal.Location = new System.Drawing.Point(12, 56);
        this.chkByRefToByVal.Name = "chkByRefToByVal";
        this.chkByRefToByVal.Size = new System.Drawing.Size(615, 21);
        this.chkByRefToByVal.TabIndex = 3;
        this.chkByRefToByVal.Text = "Change ByRef parameters to ByVal if no possible change in identity is detected";
        this.chkByRefToByVal.UseVisualStyleBackColor = true;
        //
        // panel5
        //
        this.panel5.BackColor = System.Drawing.Color.Transparent;
        this.panel5.Controls.Add(this.optConvertLocalObjectVariableToVar);
        this.panel5.Controls.Add(this.optConvertLocalObjectVariableToActualType);
        this.panel5.Location = new System.Drawing.Point(37, 213);
        this.panel5.Name = "panel5";
        this.panel5.Size = new System.Drawing.Size(307, 52);
        this.panel5.TabIndex = 7;
        //
        // optConvertLocalObjectVariableToVar
        //
        this.optConvertLocalObjectVariableToVar.Location = new System.Drawing.Point(3, 25);
        this.optConvertLocalObjectVariableToVar.Name = "optConvertLocalObjectVariableToVar";
        this.optConvertLocalObjectVariableToVar.Size = new System.Drawing.Size(256, 21);
        this.optConvertLocalObjectVariableToVar.TabIndex = 1;
        this.optConvertLocalObjectVariableToVar.Text = "Use 'var' (inferred typing)";
        this.optConvertLocalObjectVariableToVar.UseVisualStyleBackColor = true;
        //
        // optConvertLocalObjectVariableToActualType
        //
        this.optConvertLocalObjectVariableToActualType.Location = new System.Drawing.Point(3, 3);
        this.optConvertLocalObjectVariableToActualType.Name = "optConvertLocalObjectVariableToActualType";
        this.optConvertLocalObjectVariableToActualType.Size = new System.Drawing.Size(301, 21);
        this.optConvertLocalObjectVariableToActualType.TabIndex = 0;
        this.optConvertLocalObjectVariableToActualType.Text = "Use the actual type of the initializer";
        this.optConvertLocalObjectVariableToActualType.UseVisualStyleBackColor = true;
        //
        // panel3
        //
        this.panel3.BackColor = System.Drawing.Color.Transparent;
        this.panel3.Controls.Add(this.optRemoveUnusedLocalVariables);
        this.panel3.Controls.Add(this.optCommentUnusedLocalVariables);
        this.panel3.Location = new System.Drawing.Point(37, 130);
        this.panel3.Name = "panel3";
        this.panel3.Size = new System.Drawing.Size(307, 52);
        this.panel3.TabIndex = 5;
        //
        // optRemoveUnusedLocalVariables
        //
        this.optRemoveUnusedLocalVariables.Location = new System.Drawing.Point(3, 25);
        this.optRemoveUnusedLocalVariables.Name = "optRemoveUnusedLocalVariables";
        this.optRemoveUnusedLocalVariables.Size = new System.Drawing.Size(285, 21);
        this.optRemoveUnusedLocalVariables.TabIndex = 1;
        this.optRemoveUnusedLocalVariables.Text = "Remove (without comment)";
        this.optRemoveUnusedLocalVariables.UseVisualStyleBackColor = true;
        //
        // optCommentUnusedLocalVariables
        //
        this.optCommentUnusedLocalVariables.Location = new System.Drawing.Point(3, 3);
        this.optCommentUnusedLocalVariables.Name = "optCommentUnusedLocalVariables";
        this.optCommentUnusedLocalVariables.Size = new System.Drawing.Size(167, 21);
        this.optCommentUnusedLocalVariables.TabIndex = 0;
        this.optCommentUnusedLocalVariables.Text = "Comment";
        this.optCommentUnusedLocalVariables.UseVisualStyleBackColor = true;
        //
        // chkConvertLocalObjectVarToInitializerType
        //
        this.chkConvertLocalObjectVarToInitializerType.Location = new System.Drawing.Point(12, 193);
        this.chkConvertLocalObjectVarToInitializerType.Name = "chkConvertLocalObjectVarToInitializerType";
        this.chkConvertLocalObjectVarToInitializerType.Size = new System.Drawing.Size(608, 21);
        this.chkConvertLocalObjectVarToInitializerType.TabIndex = 6;
        this.chkConvertLocalObjectVarToInitializerType.Text = "Change the type of local object variables to match the type of the initializer";
        this.chkConvertLocalObjectVarToInitializerType.UseVisualStyleBackColor = true;
        this.chkConvertLocalObjectVarToInitializerType.CheckedChanged += new System.EventHandler(this.chkConvertLocalObjectVarToInitializerType_CheckedChanged);
        //
        // chkDetectUnusedLocalVariables
        //
        this.chkDetectUnusedLocalVariables.Location = new System.Drawing.Point(12, 110);
        this.chkDetectUnusedLocalVariables.Name = "chkDetectUnusedLocalVariables";
        this.chkDetectUnusedLocalVariables.Size = new System.Drawing.Size(345, 21);
        this.chkDetectUnusedLocalVariables.TabIndex = 4;
        this.chkDetectUnusedLocalVariables.Text = "Detect unused local variables";
        this.chkDetectUnusedLocalVariables.UseVisualStyleBackColor = true;
        this.chkDetectUnusedLocalVariables.CheckedChanged += new System.EventHandler(this.chkDetectUnusedLocalVariables_CheckedChanged);
        //
        // chkMoveInitializationToVariableDeclaration
        //
        this.chkMoveInitializationToVariableDeclaration.Location = new System.Drawing.Point(12, 34);
        this.chkMoveInitializationToVariableDeclaration.Name = "chkMoveInitializationToVariableDeclaration";
        this.chkMoveInitializationToVariableDeclaration.Size = new System.Drawing.Size(615, 21);
        this.chkMoveInitializationToVariableDeclaration.TabIndex = 2;
        this.chkMoveInitializationToVariableDeclaration.Text = "Move initialization to variable declaration if immediately following the declaration";
        this.chkMoveInitializationToVariableDeclaration.UseVisualStyleBackColor = true;
        //
        // chkChangeBitwiseToLogicalOperators
        //
        this.chkChangeBitwiseToLogicalOperators.Checked = true;
        this.chkChangeBitwiseToLogicalOperators.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkChangeBitwiseToLogicalOperators.Location = new System.Drawing.Point(12, 12);
        this.chkChangeBitwiseToLogicalOperators.Name = "chkChangeBitwiseToLogicalOperators";
        this.chkChangeBitwiseToLogicalOperators.Size = new System.Drawing.Size(557, 21);
        this.chkChangeBitwiseToLogicalOperators.TabIndex = 1;
        this.chkChangeBitwiseToLogicalOperators.Text = "Convert VB And/Or to C# &&&&/|| when the operands are boolean values";
        this.chkChangeBitwiseToLogicalOperators.UseVisualStyleBackColor = true;
        //
        // cmdCancel
        //
        this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cmdCancel.Location = new System.Drawing.Point(545, 358);
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.Size = new System.Drawing.Size(75, 26);
        this.cmdCancel.TabIndex = 11;
        this.cmdCancel.Text = "Cancel";
        this.cmdCancel.UseVisualStyleBackColor = true;
        this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
        //
        // cmdOK
        //
        this.cmdOK.Location = new System.Drawing.Point(465, 358);
        this.cmdOK.Name = "cmdOK";
        this.cmdOK.Size = new System.Drawing.Size(75, 26);
        this.cmdOK.TabIndex = 10;
        this.cmdOK.Text = "OK";
        this.cmdOK.UseVisualStyleBackColor = true;
        this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
        //
        // Label1
        //
        this.Label1.Location = new System.Drawing.Point(34, 80);
        this.Label1.Name = "Label1";
        this.Label1.Size = new System.Drawing.Size(593, 17);
        this.Label1.TabIndex = 12;
        this.Label1.Text = "(applies to reference types and primitive types only - not to non-primitive 'struct' types)";
        //
        // frmEnhancementOptions
        //
        this.AcceptButton = this.cmdOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.BackColor = System.Drawing.SystemColors.Control;
        this.CancelButton = this.cmdCancel;
        this.ClientSize = new System.Drawing.Size(633, 396);
        this.Controls.Add(this.Label1);
        this.Controls.Add(this.cmdCancel);
        this.Controls.Add(this.cmdOK);
        this.Controls.Add(this.panel10);
        this.Controls.Add(this.chkDetectUnnecessaryAssignmentsToNothing);
        this.Controls.Add(this.chkByRefToByVal);
        this.Controls.Add(this.panel5);
        this.Controls.Add(this.panel3);
        this.Controls.Add(this.chkConvertLocalObjectVarToInitializerType);
        this.Controls.Add(this.chkDetectUnusedLocalVariables);
        this.Controls.Add(this.chkMoveInitializationToVariableDeclaration);
        this.Controls.Add(this.chkChangeBitwiseToLogicalOperators);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmEnhancementOptions";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Enhancement Options";
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmEnhancementOptions_HelpButtonClicked);
        this.panel10.ResumeLayout(false);
        this.panel5.ResumeLayout(false);
        this.panel3.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Setting Cancel stops WinForms from entering its question-mark cursor mode after the help
    /// page is shown.
    /// </summary>
    private void frmEnhancementOptions_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        modHTMLHelpSupport.ShowHelp(modHTMLHelpSupport.g_strHelpURL + "#enhancement-options");
        e.Cancel = true;
    }

    /// <summary>
    /// Saves the option groups to the shared flags and closes with DialogResult.OK, which lets the
    /// caller tell OK apart from Cancel.
    /// </summary>
    private void cmdOK_Click(System.Object sender, System.EventArgs e)
    {
        modOperatorConversion.g_blnChangeBitwiseToLogicalOperators = chkChangeBitwiseToLogicalOperators.Checked;
        modProjectConversion.g_blnMoveInitializationToVariableDeclaration = chkMoveInitializationToVariableDeclaration.Checked;
        modProjectConversion.g_blnByRefToByVal = chkByRefToByVal.Checked;

        // When a master box is unchecked, both of its flags are cleared, whatever its disabled
        // radio buttons still show. For example, Remove selected with the box unchecked saves
        // false and false.
        if (chkDetectUnusedLocalVariables.Checked)
        {
            modProjectConversion.g_blnCommentUnusedLocalVariables = optCommentUnusedLocalVariables.Checked;
            modProjectConversion.g_blnRemoveUnusedLocalVariables = optRemoveUnusedLocalVariables.Checked;
        }
        else
        {
            modProjectConversion.g_blnCommentUnusedLocalVariables = false;
            modProjectConversion.g_blnRemoveUnusedLocalVariables = false;
        }

        if (chkConvertLocalObjectVarToInitializerType.Checked)
        {
            modProjectConversion.g_blnConvertLocalObjectVariableToActualType = optConvertLocalObjectVariableToActualType.Checked;
            modProjectConversion.g_blnConvertLocalObjectVariableToVar = optConvertLocalObjectVariableToVar.Checked;
        }
        else
        {
            modProjectConversion.g_blnConvertLocalObjectVariableToActualType = false;
            modProjectConversion.g_blnConvertLocalObjectVariableToVar = false;
        }

        if (chkDetectUnnecessaryAssignmentsToNothing.Checked)
        {
            modProjectConversion.g_blnCommentUnnecessaryAssignmentsToNothing = optCommentUnnecessaryAssignmentsToNothing.Checked;
            modProjectConversion.g_blnRemoveUnnecessaryAssignmentsToNothing = optRemoveUnnecessaryAssignmentsToNothing.Checked;
        }
        else
        {
            modProjectConversion.g_blnCommentUnnecessaryAssignmentsToNothing = false;
            modProjectConversion.g_blnRemoveUnnecessaryAssignmentsToNothing = false;
        }

        // DialogResult is set before Close, so ShowDialog returns OK to the caller.
        this.DialogResult = DialogResult.OK;
        this.Close();
    }

    /// <summary>
    /// No flags are written here. The button's DialogResult property is Cancel, so the caller
    /// receives Cancel.
    /// </summary>
    private void cmdCancel_Click(System.Object sender, System.EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// The pair is enabled only while the box is checked. Unchecking keeps the last radio
    /// selection, but cmdOK_Click ignores it. Rechecking always resets the pair to Comment.
    /// </summary>
    private void chkDetectUnusedLocalVariables_CheckedChanged(System.Object sender, System.EventArgs e)
    {
        optCommentUnusedLocalVariables.Enabled = chkDetectUnusedLocalVariables.Checked;
        optRemoveUnusedLocalVariables.Enabled = chkDetectUnusedLocalVariables.Checked;
        if (chkDetectUnusedLocalVariables.Checked)
        {
            optCommentUnusedLocalVariables.Checked = true;
        }
    }

    /// <summary>
    /// Checking the box always resets the pair to "actual type", even if "var" was chosen before.
    /// </summary>
    private void chkConvertLocalObjectVarToInitializerType_CheckedChanged(System.Object sender, System.EventArgs e)
    {
        optConvertLocalObjectVariableToActualType.Enabled = chkConvertLocalObjectVarToInitializerType.Checked;
        optConvertLocalObjectVariableToVar.Enabled = chkConvertLocalObjectVarToInitializerType.Checked;
        if (chkConvertLocalObjectVarToInitializerType.Checked)
        {
            optConvertLocalObjectVariableToActualType.Checked = true;
        }
    }

    /// <summary>
    /// Checking the box always resets the pair to Comment.
    /// </summary>
    private void chkDetectUnnecessaryAssignmentsToNothing_CheckedChanged(System.Object sender, System.EventArgs e)
    {
        optCommentUnnecessaryAssignmentsToNothing.Enabled = chkDetectUnnecessaryAssignmentsToNothing.Checked;
        optRemoveUnnecessaryAssignmentsToNothing.Enabled = chkDetectUnnecessaryAssignmentsToNothing.Checked;
        if (chkDetectUnnecessaryAssignmentsToNothing.Checked)
        {
            optCommentUnnecessaryAssignmentsToNothing.Checked = true;
        }
    }
}
