using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

internal class frmEnhancementOptions : NoFlickerForm
{

#region  Windows Form Designer generated code 

    public frmEnhancementOptions()
    {
        InitializeComponent();

        //Required For Windows Form Designer support

        Text = "Enhancement Options";

        chkChangeBitwiseToLogicalOperators.Checked = Options.Instance.mChangeBitwiseOperators;

        if (Options.Instance.mRemoveUnusedLocalVariables || Options.Instance.mCommentOutUnusedLocalVariables)
        {
            chkDetectUnusedLocalVariables.Checked = true;
            optCommentUnusedLocalVariables.Checked = Options.Instance.mCommentOutUnusedLocalVariables;
            optRemoveUnusedLocalVariables.Checked = Options.Instance.mRemoveUnusedLocalVariables;
        }
        else
        {
            optCommentUnusedLocalVariables.Enabled = false;
            optRemoveUnusedLocalVariables.Enabled = false;
        }
        
        if (Options.Instance.mUseActualObjectTypeOfVariableWhenInitializerIsADynamicObject || Options.Instance.mUseVarWhenTypeIsInitializerType)
        {
            chkConvertLocalObjectVarToInitializerType.Checked = true;
            optConvertLocalObjectVariableToActualType.Checked = Options.Instance.mUseActualObjectTypeOfVariableWhenInitializerIsADynamicObject;
            optConvertLocalObjectVariableToVar.Checked = Options.Instance.mUseVarWhenTypeIsInitializerType;
        }
        else
        {
            optConvertLocalObjectVariableToActualType.Enabled = false;
            optConvertLocalObjectVariableToVar.Enabled = false;
        }
    }

    protected override void OnHelpButtonClicked(System.ComponentModel.CancelEventArgs e)
    {
        base.OnHelpButtonClicked(e);
        Utils.OpenUrlInBrowser("enhancement-options");
        e.Cancel = true;
    }

    private void cmdOK_Click(System.Object sender, EventArgs e)
    {
        Options.Instance.mChangeBitwiseOperators = chkChangeBitwiseToLogicalOperators.Checked;
        
        if (chkDetectUnusedLocalVariables.Checked)
        {
            Options.Instance.mCommentOutUnusedLocalVariables = optCommentUnusedLocalVariables.Checked;
            Options.Instance.mRemoveUnusedLocalVariables = optRemoveUnusedLocalVariables.Checked;
        }
        else
        {
            Options.Instance.mCommentOutUnusedLocalVariables = false;
            Options.Instance.mRemoveUnusedLocalVariables = false;
        }

        if (chkConvertLocalObjectVarToInitializerType.Checked)
        {
            Options.Instance.mUseActualObjectTypeOfVariableWhenInitializerIsADynamicObject = optConvertLocalObjectVariableToActualType.Checked;
            Options.Instance.mUseVarWhenTypeIsInitializerType = optConvertLocalObjectVariableToVar.Checked;
        }
        else
        {
            Options.Instance.mUseActualObjectTypeOfVariableWhenInitializerIsADynamicObject = false;
            Options.Instance.mUseVarWhenTypeIsInitializerType = false;
        }

        DialogResult = DialogResult.OK;
        Close();
    }

    private void cmdCancel_Click(System.Object sender, EventArgs e)
    {
        Close();
    }

    private void chkDetectUnusedLocalVariables_CheckedChanged(object sender, EventArgs e)
    {
        optCommentUnusedLocalVariables.Enabled = chkDetectUnusedLocalVariables.Checked;
        optRemoveUnusedLocalVariables.Enabled = chkDetectUnusedLocalVariables.Checked;

        if (chkDetectUnusedLocalVariables.Checked)
        {
            optCommentUnusedLocalVariables.Checked = true;
        }
    }

    private void chkConvertLocalObjectVarToInitializerType_CheckedChanged(object sender, EventArgs e)
    {
        optConvertLocalObjectVariableToActualType.Enabled = chkConvertLocalObjectVarToInitializerType.Checked;
        optConvertLocalObjectVariableToVar.Enabled = chkConvertLocalObjectVarToInitializerType.Checked;

        if (chkConvertLocalObjectVarToInitializerType.Checked)
        {
            optConvertLocalObjectVariableToActualType.Checked = true;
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

    private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Button cmdCancel;
	private System.Windows.Forms.Button cmdOK;
	private System.Windows.Forms.Panel Panel1;
    private System.Windows.Forms.Panel Panel5;
    private System.Windows.Forms.RadioButton optConvertLocalObjectVariableToVar;
    private System.Windows.Forms.RadioButton optConvertLocalObjectVariableToActualType;
    private System.Windows.Forms.Panel Panel3;
    private System.Windows.Forms.RadioButton optRemoveUnusedLocalVariables;
    private System.Windows.Forms.RadioButton optCommentUnusedLocalVariables;
	private System.Windows.Forms.CheckBox chkConvertLocalObjectVarToInitializerType;
	private System.Windows.Forms.CheckBox chkDetectUnusedLocalVariables;
	private System.Windows.Forms.CheckBox chkChangeBitwiseToLogicalOperators;

    //NOTE: The following procedure is required by the Windows Form Designer
    //It can be modified using the Windows Form Designer.  
    //Do not modify it using the code editor.
    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
		cmdCancel = new System.Windows.Forms.Button();
		cmdOK = new System.Windows.Forms.Button();
		Panel1 = new System.Windows.Forms.Panel();
		Panel5 = new System.Windows.Forms.Panel();
		optConvertLocalObjectVariableToVar = new System.Windows.Forms.RadioButton();
		optConvertLocalObjectVariableToActualType = new System.Windows.Forms.RadioButton();
		Panel3 = new System.Windows.Forms.Panel();
		optRemoveUnusedLocalVariables = new System.Windows.Forms.RadioButton();
		optCommentUnusedLocalVariables = new System.Windows.Forms.RadioButton();
		chkConvertLocalObjectVarToInitializerType = new System.Windows.Forms.CheckBox();
		chkDetectUnusedLocalVariables = new System.Windows.Forms.CheckBox();
		chkChangeBitwiseToLogicalOperators = new System.Windows.Forms.CheckBox();
		Panel1.SuspendLayout();
		Panel5.SuspendLayout();
		Panel3.SuspendLayout();
		this.SuspendLayout();
		//Button Cancel
		//
		cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		cmdCancel.Location = new System.Drawing.Point(607, 253);
		cmdCancel.Name = "cmdCancel";
		cmdCancel.Size = new System.Drawing.Size(100, 32);
		cmdCancel.TabIndex = 11;
		cmdCancel.Text = "Cancel";
		cmdCancel.UseVisualStyleBackColor = true;
		cmdCancel.Click += new System.EventHandler(cmdCancel_Click);
		//
		//Button OK
		//
		cmdOK.Location = new System.Drawing.Point(502, 253);
		cmdOK.Name = "cmdOK";
		cmdOK.Size = new System.Drawing.Size(100, 32);
		cmdOK.TabIndex = 10;
		cmdOK.Text = "OK";
		cmdOK.UseVisualStyleBackColor = true;
		cmdOK.Click += new System.EventHandler(cmdOK_Click);
		//
		//Panel1
		//
		Panel1.BackColor = System.Drawing.SystemColors.Window;
		Panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		Panel1.Controls.Add(Panel5);
		Panel1.Controls.Add(Panel3);
		Panel1.Controls.Add(chkConvertLocalObjectVarToInitializerType);
		Panel1.Controls.Add(chkDetectUnusedLocalVariables);
		Panel1.Controls.Add(chkChangeBitwiseToLogicalOperators);
		Panel1.Location = new System.Drawing.Point(15, 15);
		Panel1.Name = "panel1";
		Panel1.Size = new System.Drawing.Size(692, 227);
		Panel1.TabIndex = 0;
		//
		//Panel5
		//
		Panel5.Controls.Add(optConvertLocalObjectVariableToVar);
		Panel5.Controls.Add(optConvertLocalObjectVariableToActualType);
		Panel5.Location = new System.Drawing.Point(39, 157);
		Panel5.Name = "panel5";
		Panel5.Size = new System.Drawing.Size(401, 56);
		Panel5.TabIndex = 15;
		//
		//optConvertLocalObjectVariableToVar
		//
		optConvertLocalObjectVariableToVar.Location = new System.Drawing.Point(3, 28);
		optConvertLocalObjectVariableToVar.Name = "optConvertLocalObjectVariableToVar";
		optConvertLocalObjectVariableToVar.Size = new System.Drawing.Size(352, 24);
		optConvertLocalObjectVariableToVar.TabIndex = 1;
		optConvertLocalObjectVariableToVar.Text = "Use 'var' (compiler infers the type)";
		optConvertLocalObjectVariableToVar.UseVisualStyleBackColor = true;
		//
		//optConvertLocalObjectVariableToActualType
		//
		optConvertLocalObjectVariableToActualType.Location = new System.Drawing.Point(3, 3);
		optConvertLocalObjectVariableToActualType.Name = "optConvertLocalObjectVariableToActualType";
		optConvertLocalObjectVariableToActualType.Size = new System.Drawing.Size(381, 24);
		optConvertLocalObjectVariableToActualType.TabIndex = 0;
		optConvertLocalObjectVariableToActualType.Text = "Use the explicit type of the initializer";
		optConvertLocalObjectVariableToActualType.UseVisualStyleBackColor = true;
		//
		//Panel3
		//
		Panel3.Controls.Add(optRemoveUnusedLocalVariables);
		Panel3.Controls.Add(optCommentUnusedLocalVariables);
		Panel3.Location = new System.Drawing.Point(39, 64);
		Panel3.Name = "panel3";
		Panel3.Size = new System.Drawing.Size(349, 56);
		Panel3.TabIndex = 13;
		//
		//optRemoveUnusedLocalVariables
		//
		optRemoveUnusedLocalVariables.Location = new System.Drawing.Point(3, 28);
		optRemoveUnusedLocalVariables.Name = "optRemoveUnusedLocalVariables";
		optRemoveUnusedLocalVariables.Size = new System.Drawing.Size(315, 24);
		optRemoveUnusedLocalVariables.TabIndex = 1;
		optRemoveUnusedLocalVariables.Text = "Remove (without comment)";
		optRemoveUnusedLocalVariables.UseVisualStyleBackColor = true;
		//
		//optCommentUnusedLocalVariables
		//
		optCommentUnusedLocalVariables.Location = new System.Drawing.Point(3, 3);
		optCommentUnusedLocalVariables.Name = "optCommentUnusedLocalVariables";
		optCommentUnusedLocalVariables.Size = new System.Drawing.Size(167, 24);
		optCommentUnusedLocalVariables.TabIndex = 0;
		optCommentUnusedLocalVariables.Text = "Comment";
		optCommentUnusedLocalVariables.UseVisualStyleBackColor = true;
		//
		//chkConvertLocalObjectVarToInitializerType
		//
		chkConvertLocalObjectVarToInitializerType.Location = new System.Drawing.Point(12, 130);
		chkConvertLocalObjectVarToInitializerType.Name = "chkConvertLocalObjectVarToInitializerType";
		chkConvertLocalObjectVarToInitializerType.Size = new System.Drawing.Size(675, 24);
		chkConvertLocalObjectVarToInitializerType.TabIndex = 14;
		chkConvertLocalObjectVarToInitializerType.Text = "Change the type of local object variables to match the type of the initializer";
		chkConvertLocalObjectVarToInitializerType.UseVisualStyleBackColor = true;
		chkConvertLocalObjectVarToInitializerType.CheckedChanged += new System.EventHandler(chkConvertLocalObjectVarToInitializerType_CheckedChanged);
		//
		//chkDetectUnusedLocalVariables
		//
		chkDetectUnusedLocalVariables.Location = new System.Drawing.Point(12, 37);
		chkDetectUnusedLocalVariables.Name = "chkDetectUnusedLocalVariables";
		chkDetectUnusedLocalVariables.Size = new System.Drawing.Size(345, 24);
		chkDetectUnusedLocalVariables.TabIndex = 12;
		chkDetectUnusedLocalVariables.Text = "Detect unused local variables";
		chkDetectUnusedLocalVariables.UseVisualStyleBackColor = true;
		chkDetectUnusedLocalVariables.CheckedChanged += new System.EventHandler(chkDetectUnusedLocalVariables_CheckedChanged);
		//
		//chkChangeBitwiseToLogicalOperators
		//
		chkChangeBitwiseToLogicalOperators.Location = new System.Drawing.Point(12, 12);
		chkChangeBitwiseToLogicalOperators.Name = "chkChangeBitwiseToLogicalOperators";
		chkChangeBitwiseToLogicalOperators.Size = new System.Drawing.Size(622, 24);
		chkChangeBitwiseToLogicalOperators.TabIndex = 10;
		chkChangeBitwiseToLogicalOperators.Text = "Convert VB And/Or to C# &&&&/|| when the operands are boolean values";
		chkChangeBitwiseToLogicalOperators.UseVisualStyleBackColor = true;
		//
		//frmEnhancementOptions
		//
		this.AcceptButton = cmdOK;
		this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.CancelButton = cmdCancel;
		this.ClientSize = new System.Drawing.Size(722, 298);
		this.Controls.Add(Panel1);
		this.Controls.Add(cmdCancel);
		this.Controls.Add(cmdOK);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.HelpButton = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "frmEnhancementOptions";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "<set at runtime>";
		Panel1.ResumeLayout(false);
		Panel5.ResumeLayout(false);
		Panel3.ResumeLayout(false);
		this.ResumeLayout(false);

    }
#endregion
}
