/// <summary>
/// A modal dialog for project conversion options that loads its check boxes, radio buttons and
/// warning level from the shared Options.General and Options.Project settings when it is built. It
/// writes them back only when OK is clicked, so Cancel, Escape or closing the window leaves the
/// settings unchanged.
/// </summary>
internal class ProjectConversionOptionsForm : DialogFormBase
{
	public ProjectConversionOptionsForm()
	{
		InitializeComponent();
		// The title must be set after InitializeComponent, because that method assigns its own
		// Text.
		this.Text = "Project Conversion Options";

		chkBypassAssemblyResolutionDialogs.Checked = Options.General.BypassAssemblyResolutionDialogs;
		chkIncludeMicrosoftVisualBasicReference.Checked = Options.Project.IncludeMicrosoftVisualBasicReference;
		chkIncludeMyComputerHelperFile.Checked = Options.Project.IncludeMyComputerHelperFile;
		chkReproduceProjectIntegerOverflowSetting.Checked = Options.Project.ReproduceProjectIntegerOverflowSetting;
		chkAddRootNamespace.Checked = Options.Project.AddRootNamespace;
		// Any value other than the two named modes selects Ignore, so one radio button is always
		// checked.
		switch (Options.Project.ProjectLevelImports)
		{
			case ProjectLevelImportsConversion.CodeFileUsingStatements :
				optAddUsingStatementsToEachCodeFile.Checked = true;
				break;
			case ProjectLevelImportsConversion.ProjectFileUsingIncludes :
				optAddUsingIncludeSectionsToProjectFile.Checked = true;
				break;
			default :
				optIgnoreProjectLevelImports.Checked = true;
				break;
		}
		// The control accepts 0 to 4, so a stored level outside that range makes NumericUpDown
		// throw ArgumentOutOfRangeException.
		numWarningLevel.Value = Options.Project.WarningLevel;
	}

	private void cmdOK_Click(object sender, System.EventArgs e)
	{
		Options.General.BypassAssemblyResolutionDialogs = chkBypassAssemblyResolutionDialogs.Checked;
		Options.Project.IncludeMicrosoftVisualBasicReference = chkIncludeMicrosoftVisualBasicReference.Checked;
		Options.Project.IncludeMyComputerHelperFile = chkIncludeMyComputerHelperFile.Checked;
		Options.Project.ReproduceProjectIntegerOverflowSetting = chkReproduceProjectIntegerOverflowSetting.Checked;
		Options.Project.AddRootNamespace = chkAddRootNamespace.Checked;
		// This mirrors the constructor's mapping, with Ignore as the fallback when neither of the
		// other buttons is checked.
		if (optAddUsingStatementsToEachCodeFile.Checked)
			Options.Project.ProjectLevelImports = ProjectLevelImportsConversion.CodeFileUsingStatements;
		else if (optAddUsingIncludeSectionsToProjectFile.Checked)
			Options.Project.ProjectLevelImports = ProjectLevelImportsConversion.ProjectFileUsingIncludes;
		else
			Options.Project.ProjectLevelImports = ProjectLevelImportsConversion.Ignore;
		Options.Project.WarningLevel = (int)numWarningLevel.Value;

		// Callers of ShowDialog read this OK result to know that the settings were saved.
		this.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.Close();
	}

	private void cmdCancel_Click(object sender, System.EventArgs e)
	{
		// The button's DialogResult is Cancel, so the caller sees Cancel and no settings are
		// written.
		this.Close();
	}

	protected override void OnHelpButtonClicked(System.ComponentModel.CancelEventArgs e)
	{
		base.OnHelpButtonClicked(e);
		App.ShowHelp("project-conversion-options");
		// Cancelling the event stops the default help-cursor mode, so the click only opens the
		// help topic.
		e.Cancel = true;
	}

	protected override void Dispose(bool disposing)
	{
		// The null check covers the case where no components container was ever created.
		if (disposing && components != null)
			components.Dispose();
		base.Dispose(disposing);
	}

	private System.ComponentModel.IContainer components;

	private void InitializeComponent()
	{
		this.cmdCancel = new System.Windows.Forms.Button();
		this.cmdOK = new System.Windows.Forms.Button();
		this.panel1 = new System.Windows.Forms.Panel();
		this.groupBox2 = new System.Windows.Forms.GroupBox();
		this.optIgnoreProjectLevelImports = new System.Windows.Forms.RadioButton();
		this.optAddUsingIncludeSectionsToProjectFile = new System.Windows.Forms.RadioButton();
		this.optAddUsingStatementsToEachCodeFile = new System.Windows.Forms.RadioButton();
		this.chkReproduceProjectIntegerOverflowSetting = new System.Windows.Forms.CheckBox();
		this.chkIncludeMyComputerHelperFile = new System.Windows.Forms.CheckBox();
		this.chkIncludeMicrosoftVisualBasicReference = new System.Windows.Forms.CheckBox();
		this.chkBypassAssemblyResolutionDialogs = new System.Windows.Forms.CheckBox();
		this.lblWarningLevel = new System.Windows.Forms.Label();
		this.numWarningLevel = new System.Windows.Forms.NumericUpDown();
		this.chkAddRootNamespace = new System.Windows.Forms.CheckBox();
		this.panel1.SuspendLayout();
		this.groupBox2.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.numWarningLevel)).BeginInit();
		this.SuspendLayout();
		// 
		// cmdCancel
		// 
		this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cmdCancel.Location = new System.Drawing.Point(647, 346);
		this.cmdCancel.Name = "cmdCancel";
		this.cmdCancel.Size = new System.Drawing.Size(90, 32);
		this.cmdCancel.TabIndex = 11;
		this.cmdCancel.Text = "Cancel";
		this.cmdCancel.UseVisualStyleBackColor = true;
		this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
		// 
		// cmdOK
		// 
		this.cmdOK.Location = new System.Drawing.Point(552, 346);
		this.cmdOK.Name = "cmdOK";
		this.cmdOK.Size = new System.Drawing.Size(90, 32);
		this.cmdOK.TabIndex = 10;
		this.cmdOK.Text = "OK";
		this.cmdOK.UseVisualStyleBackColor = true;
		this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
		// 
		// panel1
		// 
		this.panel1.BackColor = System.Drawing.SystemColors.Window;
		this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.panel1.Controls.Add(this.chkAddRootNamespace);
		this.panel1.Controls.Add(this.groupBox2);
		this.panel1.Controls.Add(this.chkReproduceProjectIntegerOverflowSetting);
		this.panel1.Controls.Add(this.chkIncludeMyComputerHelperFile);
		this.panel1.Controls.Add(this.chkIncludeMicrosoftVisualBasicReference);
		this.panel1.Controls.Add(this.chkBypassAssemblyResolutionDialogs);
		this.panel1.Controls.Add(this.lblWarningLevel);
		this.panel1.Controls.Add(this.numWarningLevel);
		this.panel1.Location = new System.Drawing.Point(15, 15);
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size(722, 320);
		this.panel1.TabIndex = 0;
		// 
		// groupBox2
		// 
		this.groupBox2.Controls.Add(this.optIgnoreProjectLevelImports);
		this.groupBox2.Controls.Add(this.optAddUsingIncludeSectionsToProjectFile);
		this.groupBox2.Controls.Add(this.optAddUsingStatementsToEachCodeFile);
		this.groupBox2.Location = new System.Drawing.Point(12, 148);
		this.groupBox2.Name = "groupBox2";
		this.groupBox2.Size = new System.Drawing.Size(523, 117);
		this.groupBox2.TabIndex = 7;
		this.groupBox2.TabStop = false;
		this.groupBox2.Text = "Conversion of VB project-level imports";
		// 
		// optIgnoreProjectLevelImports
		// 
		this.optIgnoreProjectLevelImports.Location = new System.Drawing.Point(30, 80);
		this.optIgnoreProjectLevelImports.Name = "optIgnoreProjectLevelImports";
		this.optIgnoreProjectLevelImports.Size = new System.Drawing.Size(146, 24);
		this.optIgnoreProjectLevelImports.TabIndex = 2;
		this.optIgnoreProjectLevelImports.Text = "Ignore";
		this.optIgnoreProjectLevelImports.UseVisualStyleBackColor = true;
		// 
		// optAddUsingIncludeSectionsToProjectFile
		// 
		this.optAddUsingIncludeSectionsToProjectFile.Location = new System.Drawing.Point(30, 55);
		this.optAddUsingIncludeSectionsToProjectFile.Name = "optAddUsingIncludeSectionsToProjectFile";
		this.optAddUsingIncludeSectionsToProjectFile.Size = new System.Drawing.Size(487, 24);
		this.optAddUsingIncludeSectionsToProjectFile.TabIndex = 1;
		this.optAddUsingIncludeSectionsToProjectFile.Text = "Add \'Using Include\' sections to the project file (C#10)";
		this.optAddUsingIncludeSectionsToProjectFile.UseVisualStyleBackColor = true;
		// 
		// optAddUsingStatementsToEachCodeFile
		// 
		this.optAddUsingStatementsToEachCodeFile.Location = new System.Drawing.Point(30, 30);
		this.optAddUsingStatementsToEachCodeFile.Name = "optAddUsingStatementsToEachCodeFile";
		this.optAddUsingStatementsToEachCodeFile.Size = new System.Drawing.Size(419, 24);
		this.optAddUsingStatementsToEachCodeFile.TabIndex = 0;
		this.optAddUsingStatementsToEachCodeFile.Text = "Add \'using\' statements to each code file";
		this.optAddUsingStatementsToEachCodeFile.UseVisualStyleBackColor = true;
		// 
		// chkReproduceProjectIntegerOverflowSetting
		// 
		this.chkReproduceProjectIntegerOverflowSetting.Location = new System.Drawing.Point(12, 87);
		this.chkReproduceProjectIntegerOverflowSetting.Name = "chkReproduceProjectIntegerOverflowSetting";
		this.chkReproduceProjectIntegerOverflowSetting.Size = new System.Drawing.Size(438, 24);
		this.chkReproduceProjectIntegerOverflowSetting.TabIndex = 5;
		this.chkReproduceProjectIntegerOverflowSetting.Text = "Reproduce project integer overflow settings";
		this.chkReproduceProjectIntegerOverflowSetting.UseVisualStyleBackColor = true;
		// 
		// chkIncludeMyComputerHelperFile
		// 
		this.chkIncludeMyComputerHelperFile.Location = new System.Drawing.Point(12, 62);
		this.chkIncludeMyComputerHelperFile.Name = "chkIncludeMyComputerHelperFile";
		this.chkIncludeMyComputerHelperFile.Size = new System.Drawing.Size(609, 24);
		this.chkIncludeMyComputerHelperFile.TabIndex = 3;
		this.chkIncludeMyComputerHelperFile.Text = "Include the MyComputer.cs helper file if My.Computer is referenced";
		this.chkIncludeMyComputerHelperFile.UseVisualStyleBackColor = true;
		// 
		// chkIncludeMicrosoftVisualBasicReference
		// 
		this.chkIncludeMicrosoftVisualBasicReference.Location = new System.Drawing.Point(12, 37);
		this.chkIncludeMicrosoftVisualBasicReference.Name = "chkIncludeMicrosoftVisualBasicReference";
		this.chkIncludeMicrosoftVisualBasicReference.Size = new System.Drawing.Size(705, 24);
		this.chkIncludeMicrosoftVisualBasicReference.TabIndex = 2;
		this.chkIncludeMicrosoftVisualBasicReference.Text = "Add a reference to the Microsoft.VisualBasic assembly (.NET Framework projects on" +
    "ly)";
		this.chkIncludeMicrosoftVisualBasicReference.UseVisualStyleBackColor = true;
		// 
		// chkBypassAssemblyResolutionDialogs
		// 
		this.chkBypassAssemblyResolutionDialogs.Location = new System.Drawing.Point(12, 12);
		this.chkBypassAssemblyResolutionDialogs.Name = "chkBypassAssemblyResolutionDialogs";
		this.chkBypassAssemblyResolutionDialogs.Size = new System.Drawing.Size(407, 24);
		this.chkBypassAssemblyResolutionDialogs.TabIndex = 1;
		this.chkBypassAssemblyResolutionDialogs.Text = "Bypass assembly resolution dialogs";
		this.chkBypassAssemblyResolutionDialogs.UseVisualStyleBackColor = true;
		// 
		// lblWarningLevel
		// 
		this.lblWarningLevel.Location = new System.Drawing.Point(12, 286);
		this.lblWarningLevel.Name = "lblWarningLevel";
		this.lblWarningLevel.Size = new System.Drawing.Size(390, 20);
		this.lblWarningLevel.TabIndex = 8;
		this.lblWarningLevel.Text = "Warning level for converted C# projects:";
		// 
		// numWarningLevel
		// 
		this.numWarningLevel.Location = new System.Drawing.Point(491, 283);
		this.numWarningLevel.Maximum = new decimal(new int[] {
			4,
			0,
			0,
			0});
		this.numWarningLevel.Name = "numWarningLevel";
		this.numWarningLevel.Size = new System.Drawing.Size(44, 22);
		this.numWarningLevel.TabIndex = 9;
		this.numWarningLevel.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
		// 
		// chkAddRootNamespace
		// 
		this.chkAddRootNamespace.Location = new System.Drawing.Point(12, 112);
		this.chkAddRootNamespace.Name = "chkAddRootNamespace";
		this.chkAddRootNamespace.Size = new System.Drawing.Size(523, 24);
		this.chkAddRootNamespace.TabIndex = 6;
		this.chkAddRootNamespace.Text = "Add project \'root namespace\' to each converted code file";
		this.chkAddRootNamespace.UseVisualStyleBackColor = true;
		// 
		// frmProjectConversionOptions
		// 
		this.AcceptButton = this.cmdOK;
		this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.BackColor = System.Drawing.SystemColors.Control;
		this.CancelButton = this.cmdCancel;
		this.ClientSize = new System.Drawing.Size(751, 390);
		this.Controls.Add(this.panel1);
		this.Controls.Add(this.cmdCancel);
		this.Controls.Add(this.cmdOK);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.HelpButton = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "frmProjectConversionOptions";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "<set at runtime>";
		this.panel1.ResumeLayout(false);
		this.groupBox2.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.numWarningLevel)).EndInit();
		this.ResumeLayout(false);

	}

	private System.Windows.Forms.Panel panel1;
	private System.Windows.Forms.CheckBox chkIncludeMyComputerHelperFile;
	private System.Windows.Forms.CheckBox chkIncludeMicrosoftVisualBasicReference;
	private System.Windows.Forms.CheckBox chkBypassAssemblyResolutionDialogs;
	private System.Windows.Forms.Label lblWarningLevel;
	/// <summary>
	/// Its value, 0 to 4, is stored in Options.Project.WarningLevel when OK is clicked.
	/// </summary>
	private System.Windows.Forms.NumericUpDown numWarningLevel;
	private System.Windows.Forms.Button cmdCancel;
	private System.Windows.Forms.Button cmdOK;
	private System.Windows.Forms.CheckBox chkReproduceProjectIntegerOverflowSetting;
	private System.Windows.Forms.GroupBox groupBox2;
	private System.Windows.Forms.RadioButton optIgnoreProjectLevelImports;
	private System.Windows.Forms.RadioButton optAddUsingIncludeSectionsToProjectFile;
	private System.Windows.Forms.RadioButton optAddUsingStatementsToEachCodeFile;
	private System.Windows.Forms.CheckBox chkAddRootNamespace;
}
