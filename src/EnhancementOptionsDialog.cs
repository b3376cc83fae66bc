using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

internal class EnhancementOptionsDialog : BaseForm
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
	private CheckBox chkMoveInitializationToVariableDeclaration;
	private CheckBox chkChangeBitwiseToLogicalOperators;


	public EnhancementOptionsDialog()
	{
		InitializeComponent();

		Text = "Enhancement Options";

		chkChangeBitwiseToLogicalOperators.Checked = Options.Copyright_LorriVik_g3986._g3990;
		chkMoveInitializationToVariableDeclaration.Checked = Options.Copyright_LorriVik_g3986.Copyright_LorriVik_g4011;

		// Ticking the check box fires its CheckedChanged handler, which is already wired by
		// InitializeComponent. The handler enables the radio buttons and defaults to the first
		// one. The next two lines then overwrite that default from the flags. If both flags are
		// set, the second radio button ends up checked, because radio buttons in one panel exclude
		// each other.
		if (Options.Copyright_LorriVik_g3986._g4013 || Options.Copyright_LorriVik_g3986._g4015)
		{
			chkDetectUnusedLocalVariables.Checked = true;
			optCommentUnusedLocalVariables.Checked = Options.Copyright_LorriVik_g3986._g4013;
			optRemoveUnusedLocalVariables.Checked = Options.Copyright_LorriVik_g3986._g4015;
		}
		else
		{
			// Neither flag is set, so the check box stays unticked. The radio buttons are disabled
			// to match, and neither is checked.
			optCommentUnusedLocalVariables.Enabled = false;
			optRemoveUnusedLocalVariables.Enabled = false;
		}

		if (Options.Copyright_LorriVik_g3986._g4017 || Options.Copyright_LorriVik_g3986._g4019)
		{
			chkConvertLocalObjectVarToInitializerType.Checked = true;
			optConvertLocalObjectVariableToActualType.Checked = Options.Copyright_LorriVik_g3986._g4017;
			optConvertLocalObjectVariableToVar.Checked = Options.Copyright_LorriVik_g3986._g4019;
		}
		else
		{
			optConvertLocalObjectVariableToActualType.Enabled = false;
			optConvertLocalObjectVariableToVar.Enabled = false;
		}
	}

	protected override void OnHelpButtonClicked(CancelEventArgs e) 
	{
		base.OnHelpButtonClicked(e);

		App.ShowHelp("enhancement-options");

		// Cancelling the event keeps the form from switching to the context-help cursor after the
		// topic is shown.
		e.Cancel = true;
	}

	private void cmdOK_Click(object sender, EventArgs e)
	{
		Options.Copyright_LorriVik_g3986._g3990 = chkChangeBitwiseToLogicalOperators.Checked;
		Options.Copyright_LorriVik_g3986.Copyright_LorriVik_g4011 = chkMoveInitializationToVariableDeclaration.Checked;

		// When a check box is cleared, both of its flags are stored false, whatever the radio
		// buttons still show. Since the radio buttons exclude each other, at most one flag of each
		// pair is true after OK.
		if (chkDetectUnusedLocalVariables.Checked)
		{
			Options.Copyright_LorriVik_g3986._g4013 = optCommentUnusedLocalVariables.Checked;
			Options.Copyright_LorriVik_g3986._g4015 = optRemoveUnusedLocalVariables.Checked;
		}
		else
		{
			Options.Copyright_LorriVik_g3986._g4013 = false;
			Options.Copyright_LorriVik_g3986._g4015 = false;
		}

		if (chkConvertLocalObjectVarToInitializerType.Checked)
		{
			Options.Copyright_LorriVik_g3986._g4017 = optConvertLocalObjectVariableToActualType.Checked;
			Options.Copyright_LorriVik_g3986._g4019 = optConvertLocalObjectVariableToVar.Checked;
		}
		else
		{
			Options.Copyright_LorriVik_g3986._g4017 = false;
			Options.Copyright_LorriVik_g3986._g4019 = false;
		}

		// This is what a ShowDialog caller sees on OK. The Cancel button already carries
		// DialogResult.Cancel from the designer code.
		DialogResult = DialogResult.OK;

		Close();
	}

	private void cmdCancel_Click(object sender, EventArgs e)
	{
		Close();
	}

	private void chkDetectUnusedLocalVariables_CheckedChanged(object sender, EventArgs e)
	{
		optCommentUnusedLocalVariables.Enabled = chkDetectUnusedLocalVariables.Checked;
		optRemoveUnusedLocalVariables.Enabled = chkDetectUnusedLocalVariables.Checked;

		// Ticking selects the first radio button, so the enabled pair always has a choice.
		// Unticking keeps the old selection, which cmdOK_Click then ignores.
		if (chkDetectUnusedLocalVariables.Checked)
			optCommentUnusedLocalVariables.Checked = true;
	}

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

	// NOTE: The following procedure is required by the Windows Forms Designer.
	// It can be modified using the Windows Form Designer.  
	// Do not modify it using the code editor.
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
		chkMoveInitializationToVariableDeclaration = new CheckBox();
		chkChangeBitwiseToLogicalOperators = new CheckBox();
		panel1.SuspendLayout();
		panel5.SuspendLayout();
		panel3.SuspendLayout();
		SuspendLayout();
		// 
		// cmdCancel
		// 
		cmdCancel.DialogResult = DialogResult.Cancel;
		cmdCancel.Location = new Point(617, 278);
		cmdCancel.Name = "cmdCancel";
		cmdCancel.Size = new Size(90, 32);
		cmdCancel.TabIndex = 11;
		cmdCancel.Text = "Cancel";
		cmdCancel.UseVisualStyleBackColor = true;
		cmdCancel.Click += cmdCancel_Click;
		// 
		// cmdOK
		// 
		cmdOK.Location = new Point(522, 278);
		cmdOK.Name = "cmdOK";
		cmdOK.Size = new Size(90, 32);
		cmdOK.TabIndex = 10;
		cmdOK.Text = "OK";
		cmdOK.UseVisualStyleBackColor = true;
		cmdOK.Click += cmdOK_Click;
		// 
		// panel1
		// 
		panel1.BackColor = SystemColors.Window;
		panel1.BorderStyle = BorderStyle.FixedSingle;
		panel1.Controls.Add(panel5);
		panel1.Controls.Add(panel3);
		panel1.Controls.Add(chkConvertLocalObjectVarToInitializerType);
		panel1.Controls.Add(chkDetectUnusedLocalVariables);
		panel1.Controls.Add(chkMoveInitializationToVariableDeclaration);
		panel1.Controls.Add(chkChangeBitwiseToLogicalOperators);
		panel1.Location = new Point(15, 15);
		panel1.Name = "panel1";
		panel1.Size = new Size(692, 252);
		panel1.TabIndex = 0;
		// 
		// panel5
		// 
		panel5.Controls.Add(optConvertLocalObjectVariableToVar);
		panel5.Controls.Add(optConvertLocalObjectVariableToActualType);
		panel5.Location = new Point(39, 187);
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
		panel3.Location = new Point(39, 94);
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
		chkConvertLocalObjectVarToInitializerType.Location = new Point(12, 160);
		chkConvertLocalObjectVarToInitializerType.Name = "chkConvertLocalObjectVarToInitializerType";
		chkConvertLocalObjectVarToInitializerType.Size = new Size(675, 24);
		chkConvertLocalObjectVarToInitializerType.TabIndex = 14;
		chkConvertLocalObjectVarToInitializerType.Text = "Change the type of local object variables to match the type of the initializer";
		chkConvertLocalObjectVarToInitializerType.UseVisualStyleBackColor = true;
		chkConvertLocalObjectVarToInitializerType.CheckedChanged += chkConvertLocalObjectVarToInitializerType_CheckedChanged;
		// 
		// chkDetectUnusedLocalVariables
		// 
		chkDetectUnusedLocalVariables.Location = new Point(12, 67);
		chkDetectUnusedLocalVariables.Name = "chkDetectUnusedLocalVariables";
		chkDetectUnusedLocalVariables.Size = new Size(345, 24);
		chkDetectUnusedLocalVariables.TabIndex = 12;
		chkDetectUnusedLocalVariables.Text = "Detect unused local variables";
		chkDetectUnusedLocalVariables.UseVisualStyleBackColor = true;
		chkDetectUnusedLocalVariables.CheckedChanged += chkDetectUnusedLocalVariables_CheckedChanged;
		// 
		// chkMoveInitializationToVariableDeclaration
		// 
		chkMoveInitializationToVariableDeclaration.Location = new Point(12, 37);
		chkMoveInitializationToVariableDeclaration.Name = "chkMoveInitializationToVariableDeclaration";
		chkMoveInitializationToVariableDeclaration.Size = new Size(675, 24);
		chkMoveInitializationToVariableDeclaration.TabIndex = 11;
		chkMoveInitializationToVariableDeclaration.Text = "Move initialization to variable declaration if immediately following the declaration";
		chkMoveInitializationToVariableDeclaration.UseVisualStyleBackColor = true;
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
		AutoScaleDimensions = new SizeF(120F, 120F);
		AutoScaleMode = AutoScaleMode.Dpi;
		BackColor = SystemColors.Control;
		CancelButton = cmdCancel;
		ClientSize = new Size(722, 323);
		Controls.Add(panel1);
		Controls.Add(cmdCancel);
		Controls.Add(cmdOK);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		HelpButton = true;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "frmEnhancementOptions";
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterScreen;
		Text = "<set at runtime>";
		panel1.ResumeLayout(false);
		panel5.ResumeLayout(false);
		panel3.ResumeLayout(false);
		ResumeLayout(false);
	}
}
