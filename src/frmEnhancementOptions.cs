/*
 * Dialog that shows and edits three conversion options held in Options.Current: bitwise-to-logical
 * operators, handling of unused local variables, and retyping of local object variables. The
 * constructor copies the current values into the controls, and each checkbox enables or disables
 * its pair of radio buttons. Only OK writes the controls back; Cancel leaves Options.Current
 * unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class frmEnhancementOptions : DialogForm
{
    private IContainer components;
    private Button cmdCancel;
    private Button cmdOK;
    private Panel panel1;
    private Panel panel5;
    private RadioButton optConvertLocalObjectVariableToVar;
    private RadioButton optConvertLocalObjectVariableToActualType;
    private Panel panel3;
    private RadioButton optRemoveUnusedLocalVariables;
    private RadioButton optCommentUnusedLocalVariables;
    private CheckBox chkConvertLocalObjectVarToInitializerType;
    private CheckBox chkDetectUnusedLocalVariables;
    private CheckBox chkChangeBitwiseToLogicalOperators;

    public frmEnhancementOptions()
    {
        InitializeComponent();
        // Replaces the designer's placeholder title.
        this.Text = "Enhancement Options";
        chkChangeBitwiseToLogicalOperators.Checked = Options.Current.ChangeBitwiseToLogicalOperators;
        // A radio pair is checked according to the current options only when one of its options is
        // set. Otherwise both buttons are disabled and the checkbox stays clear.
        if (Options.Current.CommentUnusedLocalVariables || Options.Current.RemoveUnusedLocalVariables)
        {
            chkDetectUnusedLocalVariables.Checked = true;
            optCommentUnusedLocalVariables.Checked = Options.Current.CommentUnusedLocalVariables;
            optRemoveUnusedLocalVariables.Checked = Options.Current.RemoveUnusedLocalVariables;
        }
        else
        {
            optCommentUnusedLocalVariables.Enabled = false;
            optRemoveUnusedLocalVariables.Enabled = false;
        }
        if (Options.Current.ConvertLocalObjectVariableToActualType || Options.Current.ConvertLocalObjectVariableToVar)
        {
            chkConvertLocalObjectVarToInitializerType.Checked = true;
            optConvertLocalObjectVariableToActualType.Checked = Options.Current.ConvertLocalObjectVariableToActualType;
            optConvertLocalObjectVariableToVar.Checked = Options.Current.ConvertLocalObjectVariableToVar;
            // Returning here means the disabling below applies only when neither retyping option
            // is set.
            return;
        }
        optConvertLocalObjectVariableToActualType.Enabled = false;
        optConvertLocalObjectVariableToVar.Enabled = false;
    }

    protected override void OnHelpButtonClicked(CancelEventArgs e)
    {
        base.OnHelpButtonClicked(e);
        HelpTopics.Show("enhancement-options");
        // Cancelling the event suppresses the default help handling once the topic has been shown.
        e.Cancel = true;
    }

    private void cmdOK_Click(object sender, EventArgs e)
    {
        Options.Current.ChangeBitwiseToLogicalOperators = chkChangeBitwiseToLogicalOperators.Checked;
        // An unchecked parent checkbox clears both of its options, whatever its radio buttons
        // show.
        if (chkDetectUnusedLocalVariables.Checked)
        {
            Options.Current.CommentUnusedLocalVariables = optCommentUnusedLocalVariables.Checked;
            Options.Current.RemoveUnusedLocalVariables = optRemoveUnusedLocalVariables.Checked;
        }
        else
        {
            Options.Current.CommentUnusedLocalVariables = false;
            Options.Current.RemoveUnusedLocalVariables = false;
        }
        if (chkConvertLocalObjectVarToInitializerType.Checked)
        {
            Options.Current.ConvertLocalObjectVariableToActualType = optConvertLocalObjectVariableToActualType.Checked;
            Options.Current.ConvertLocalObjectVariableToVar = optConvertLocalObjectVariableToVar.Checked;
        }
        else
        {
            Options.Current.ConvertLocalObjectVariableToActualType = false;
            Options.Current.ConvertLocalObjectVariableToVar = false;
        }
        DialogResult = DialogResult.OK;
        Close();
    }

    private void cmdCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Checking the box selects Comment as the default choice. Unchecking only disables the pair,
    /// which keeps its last state.
    /// </summary>
    private void chkDetectUnusedLocalVariables_CheckedChanged(object sender, EventArgs e)
    {
        optCommentUnusedLocalVariables.Enabled = chkDetectUnusedLocalVariables.Checked;
        optRemoveUnusedLocalVariables.Enabled = chkDetectUnusedLocalVariables.Checked;
        if (chkDetectUnusedLocalVariables.Checked)
            optCommentUnusedLocalVariables.Checked = true;
    }

    /// <summary>
    /// Checking the box selects the explicit-type choice. Unchecking only disables the pair.
    /// </summary>
    private void chkConvertLocalObjectVarToInitializerType_CheckedChanged(object sender, EventArgs e)
    {
        optConvertLocalObjectVariableToActualType.Enabled = chkConvertLocalObjectVarToInitializerType.Checked;
        optConvertLocalObjectVariableToVar.Enabled = chkConvertLocalObjectVarToInitializerType.Checked;
        if (chkConvertLocalObjectVarToInitializerType.Checked)
            optConvertLocalObjectVariableToActualType.Checked = true;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// In control text, &amp;&amp; displays a single &amp;, so the bitwise option's label shows
    /// &amp;&amp; to the user.
    /// </summary>
    private void InitializeComponent()
    {
        cmdCancel = new Button();
        cmdOK = new Button();
        panel1 = new Panel();
        panel5 = new Panel();
        optConvertLocalObjectVariableToVar = new RadioButton();
        optConvertLocalObjectVariableToActualType = new RadioButton();
        panel3 = new Panel();
        optRemoveUnusedLocalVariables = new RadioButton();
        optCommentUnusedLocalVariables = new RadioButton();
        chkConvertLocalObjectVarToInitializerType = new CheckBox();
        chkDetectUnusedLocalVariables = new CheckBox();
        chkChangeBitwiseToLogicalOperators = new CheckBox();
        panel1.SuspendLayout();
        panel5.SuspendLayout();
        panel3.SuspendLayout();
        this.SuspendLayout();
        //
        // cmdCancel
        //
        cmdCancel.DialogResult = DialogResult.Cancel;
        cmdCancel.Location = new Point(607, 253);
        cmdCancel.Name = "cmdCancel";
        cmdCancel.Size = new Size(100, 32);
        cmdCancel.TabIndex = 11;
        cmdCancel.Text = "Cancel";
        cmdCancel.UseVisualStyleBackColor = true;
        cmdCancel.Click += new EventHandler(cmdCancel_Click);
        //
        // cmdOK
        //
        cmdOK.Location = new Point(502, 253);
        cmdOK.Name = "cmdOK";
        cmdOK.Size = new Size(100, 32);
        cmdOK.TabIndex = 10;
        cmdOK.Text = "OK";
        cmdOK.UseVisualStyleBackColor = true;
        cmdOK.Click += new EventHandler(cmdOK_Click);
        //
        // panel1
        //
        panel1.BackColor = SystemColors.Window;
        panel1.BorderStyle = BorderStyle.FixedSingle;
        panel1.Controls.Add(panel5);
        panel1.Controls.Add(panel3);
        panel1.Controls.Add(chkConvertLocalObjectVarToInitializerType);
        panel1.Controls.Add(chkDetectUnusedLocalVariables);
        panel1.Controls.Add(chkChangeBitwiseToLogicalOperators);
        panel1.Location = new Point(15, 15);
        panel1.Name = "panel1";
        panel1.Size = new Size(692, 227);
        panel1.TabIndex = 0;
        //
        // panel5
        //
        panel5.Controls.Add(optConvertLocalObjectVariableToVar);
        panel5.Controls.Add(optConvertLocalObjectVariableToActualType);
        panel5.Location = new Point(39, 157);
        panel5.Name = "panel5";
        panel5.Size = new Size(401, 56);
        panel5.TabIndex = 15;
        //
        // optConvertLocalObjectVariableToVar
        //
        optConvertLocalObjectVariableToVar.Location = new Point(3, 28);
        optConvertLocalObjectVariableToVar.Name = "optConvertLocalObjectVariableToVar";
        optConvertLocalObjectVariableToVar.Size = new Size(352, 24);
        optConvertLocalObjectVariableToVar.TabIndex = 1;
        optConvertLocalObjectVariableToVar.Text = "Use 'var' (compiler infers the type)";
        optConvertLocalObjectVariableToVar.UseVisualStyleBackColor = true;
        //
        // optConvertLocalObjectVariableToActualType
        //
        optConvertLocalObjectVariableToActualType.Location = new Point(3, 3);
        optConvertLocalObjectVariableToActualType.Name = "optConvertLocalObjectVariableToActualType";
        optConvertLocalObjectVariableToActualType.Size = new Size(381, 24);
        optConvertLocalObjectVariableToActualType.TabIndex = 0;
        optConvertLocalObjectVariableToActualType.Text = "Use the explicit type of the initializer";
        optConvertLocalObjectVariableToActualType.UseVisualStyleBackColor = true;
        //
        // panel3
        //
        panel3.Controls.Add(optRemoveUnusedLocalVariables);
        panel3.Controls.Add(optCommentUnusedLocalVariables);
        panel3.Location = new Point(39, 64);
        panel3.Name = "panel3";
        panel3.Size = new Size(349, 56);
        panel3.TabIndex = 13;
        //
        // optRemoveUnusedLocalVariables
        //
        optRemoveUnusedLocalVariables.Location = new Point(3, 28);
        optRemoveUnusedLocalVariables.Name = "optRemoveUnusedLocalVariables";
        optRemoveUnusedLocalVariables.Size = new Size(315, 24);
        optRemoveUnusedLocalVariables.TabIndex = 1;
        optRemoveUnusedLocalVariables.Text = "Remove (without comment)";
        optRemoveUnusedLocalVariables.UseVisualStyleBackColor = true;
        //
        // optCommentUnusedLocalVariables
        //
        optCommentUnusedLocalVariables.Location = new Point(3, 3);
        optCommentUnusedLocalVariables.Name = "optCommentUnusedLocalVariables";
        optCommentUnusedLocalVariables.Size = new Size(167, 24);
        optCommentUnusedLocalVariables.TabIndex = 0;
        optCommentUnusedLocalVariables.Text = "Comment";
        optCommentUnusedLocalVariables.UseVisualStyleBackColor = true;
        //
        // chkConvertLocalObjectVarToInitializerType
        //
        chkConvertLocalObjectVarToInitializerType.Location = new Point(12, 130);
        chkConvertLocalObjectVarToInitializerType.Name = "chkConvertLocalObjectVarToInitializerType";
        chkConvertLocalObjectVarToInitializerType.Size = new Size(675, 24);
        chkConvertLocalObjectVarToInitializerType.TabIndex = 14;
        chkConvertLocalObjectVarToInitializerType.Text = "Change the type of local object variables to match the type of the initializer";
        chkConvertLocalObjectVarToInitializerType.UseVisualStyleBackColor = true;
        chkConvertLocalObjectVarToInitializerType.CheckedChanged += new EventHandler(chkConvertLocalObjectVarToInitializerType_CheckedChanged);
        //
        // chkDetectUnusedLocalVariables
        //
        chkDetectUnusedLocalVariables.Location = new Point(12, 37);
        chkDetectUnusedLocalVariables.Name = "chkDetectUnusedLocalVariables";
        chkDetectUnusedLocalVariables.Size = new Size(345, 24);
        chkDetectUnusedLocalVariables.TabIndex = 12;
        chkDetectUnusedLocalVariables.Text = "Detect unused local variables";
        chkDetectUnusedLocalVariables.UseVisualStyleBackColor = true;
        chkDetectUnusedLocalVariables.CheckedChanged += new EventHandler(chkDetectUnusedLocalVariables_CheckedChanged);
        //
        // chkChangeBitwiseToLogicalOperators
        //
        chkChangeBitwiseToLogicalOperators.Location = new Point(12, 12);
        chkChangeBitwiseToLogicalOperators.Name = "chkChangeBitwiseToLogicalOperators";
        chkChangeBitwiseToLogicalOperators.Size = new Size(622, 24);
        chkChangeBitwiseToLogicalOperators.TabIndex = 10;
        chkChangeBitwiseToLogicalOperators.Text = "Convert VB And/Or to C# &&&&/|| when the operands are boolean values";
        chkChangeBitwiseToLogicalOperators.UseVisualStyleBackColor = true;
        //
        // frmEnhancementOptions
        //
        AcceptButton = cmdOK;
        this.AutoScaleDimensions = new SizeF(120f, 120f);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        CancelButton = cmdCancel;
        this.ClientSize = new Size(722, 298);
        this.Controls.Add(panel1);
        this.Controls.Add(cmdCancel);
        this.Controls.Add(cmdOK);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        HelpButton = true;
        MaximizeBox = false;
        MinimizeBox = false;
        this.Name = "frmEnhancementOptions";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        this.Text = "<set at runtime>";
        panel1.ResumeLayout(false);
        panel5.ResumeLayout(false);
        panel3.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
