//This class is used to design a user interface window that prompts the user for options
//for converting VB.NET projects or solutions to C#.
internal class ProjectConversionOptionsForm : DialogFormBase
{
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components;

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		// Only an explicit Dispose call releases the designer container; the base call then
		// releases the form and its child controls.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private System.Windows.Forms.Panel panel1;
	private System.Windows.Forms.Button cmdOK;
	private System.Windows.Forms.Button cmdCancel;
	private System.Windows.Forms.CheckBox chkBypassAssemblyResolutionDialogs;
	private System.Windows.Forms.CheckBox chkIncludeMicrosoftVisualBasicReference;
	private System.Windows.Forms.CheckBox chkIncludeMyComputerHelperFile;
	private System.Windows.Forms.CheckBox chkReproduceProjectIntegerOverflowSetting;
	private System.Windows.Forms.GroupBox groupBox2;
	private System.Windows.Forms.RadioButton optIgnoreProjectLevelImports;
	private System.Windows.Forms.RadioButton optAddUsingIncludeSectionsToProjectFile;
	private System.Windows.Forms.RadioButton optAddUsingStatementsToEachCodeFile;
	private System.Windows.Forms.CheckBox chkAddRootNamespace;
	private System.Windows.Forms.CheckBox chkRootNamespaceFileScopedIfPossible;
	private System.Windows.Forms.CheckBox chkIncludeProjectsOutsideOfSolutionFolder;
	private System.Windows.Forms.Label lblWarningLevel;
	private System.Windows.Forms.NumericUpDown numWarningLevel;

	/// <summary>
	/// This constructor initializes the form data.
	/// </summary>
	public ProjectConversionOptionsForm()
	{
		// InitializeComponent must run first, because it creates every control that the lines
		// below fill from the stored options.
		InitializeComponent();
		Text = "Project Conversion Options";
		chkBypassAssemblyResolutionDialogs.Checked = Options.AssemblyResolution.BypassDialogs;
		chkIncludeMicrosoftVisualBasicReference.Checked = Options.ProjectConversion.IncludeMicrosoftVisualBasicReference;
		chkIncludeMyComputerHelperFile.Checked = Options.ProjectConversion.IncludeMyComputerHelperFile;
		chkReproduceProjectIntegerOverflowSetting.Checked = Options.ProjectConversion.ReproduceProjectIntegerOverflowSetting;
		chkIncludeProjectsOutsideOfSolutionFolder.Checked = Options.ProjectConversion.IncludeProjectsOutsideOfSolutionFolder;
		// Changing Checked here also raises chkAddRootNamespace_CheckedChanged, which updates the
		// nested checkbox's Enabled state before the explicit setting below.
		chkAddRootNamespace.Checked = Options.ProjectConversion.AddRootNamespace;
		// The file-scoped checkbox is loaded only when the root namespace option is on. Otherwise
		// it stays disabled and keeps its designer default of unchecked, and that unchecked value
		// is what cmdOK_Click writes back.
		if (Options.ProjectConversion.AddRootNamespace)
		{
			chkRootNamespaceFileScopedIfPossible.Enabled = true;
			chkRootNamespaceFileScopedIfPossible.Checked = Options.ProjectConversion.RootNamespaceFileScopedIfPossible;
		}
		else
		{
			chkRootNamespaceFileScopedIfPossible.Enabled = false;
		}
		// Ignore, and any value not listed here, falls to the default branch and selects the
		// Ignore radio button.
		switch (Options.ProjectConversion.ProjectLevelImportsHandling)
		{
		case ProjectLevelImportsConversion.CodeFileUsingStatements:
			optAddUsingStatementsToEachCodeFile.Checked = true;
			break;
		case ProjectLevelImportsConversion.ProjectFileUsingIncludes:
			optAddUsingIncludeSectionsToProjectFile.Checked = true;
			break;
		default:
			optIgnoreProjectLevelImports.Checked = true;
			break;
		}
		// The control's range is 0 to 4 (default Minimum, Maximum set in InitializeComponent), so
		// a stored value outside that range makes this assignment throw
		// ArgumentOutOfRangeException.
		numWarningLevel.Value = Options.ProjectConversion.WarningLevel;
	}

	/// <summary>
	/// Layout is suspended while controls are created, positioned and nested, then resumed once at
	/// the end.
	/// </summary>
	private void InitializeComponent()
	{
		cmdCancel = new System.Windows.Forms.Button();
		cmdOK = new System.Windows.Forms.Button();
		panel1 = new System.Windows.Forms.Panel();
		chkIncludeProjectsOutsideOfSolutionFolder = new System.Windows.Forms.CheckBox();
		chkRootNamespaceFileScopedIfPossible = new System.Windows.Forms.CheckBox();
		chkAddRootNamespace = new System.Windows.Forms.CheckBox();
		groupBox2 = new System.Windows.Forms.GroupBox();
		optIgnoreProjectLevelImports = new System.Windows.Forms.RadioButton();
		optAddUsingIncludeSectionsToProjectFile = new System.Windows.Forms.RadioButton();
		optAddUsingStatementsToEachCodeFile = new System.Windows.Forms.RadioButton();
		chkReproduceProjectIntegerOverflowSetting = new System.Windows.Forms.CheckBox();
		chkIncludeMyComputerHelperFile = new System.Windows.Forms.CheckBox();
		chkIncludeMicrosoftVisualBasicReference = new System.Windows.Forms.CheckBox();
		chkBypassAssemblyResolutionDialogs = new System.Windows.Forms.CheckBox();
		lblWarningLevel = new System.Windows.Forms.Label();
		numWarningLevel = new System.Windows.Forms.NumericUpDown();
		panel1.SuspendLayout();
		groupBox2.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)numWarningLevel).BeginInit();
		SuspendLayout();
		//
		// cmdCancel
		//
		cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		cmdCancel.Location = new System.Drawing.Point(637, 404);
		cmdCancel.Name = "cmdCancel";
		cmdCancel.Size = new System.Drawing.Size(100, 32);
		cmdCancel.TabIndex = 11;
		cmdCancel.Text = "Cancel";
		cmdCancel.UseVisualStyleBackColor = true;
		cmdCancel.Click += new System.EventHandler(cmdCancel_Click);
		//
		// cmdOK
		//
		cmdOK.Location = new System.Drawing.Point(532, 404);
		cmdOK.Name = "cmdOK";
		cmdOK.Size = new System.Drawing.Size(100, 32);
		cmdOK.TabIndex = 10;
		cmdOK.Text = "OK";
		cmdOK.UseVisualStyleBackColor = true;
		cmdOK.Click += new System.EventHandler(cmdOK_Click);
		//
		// panel1
		//
		panel1.BackColor = System.Drawing.SystemColors.Window;
		panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		panel1.Controls.Add(chkIncludeProjectsOutsideOfSolutionFolder);
		panel1.Controls.Add(chkRootNamespaceFileScopedIfPossible);
		panel1.Controls.Add(chkAddRootNamespace);
		panel1.Controls.Add(groupBox2);
		panel1.Controls.Add(chkReproduceProjectIntegerOverflowSetting);
		panel1.Controls.Add(chkIncludeMyComputerHelperFile);
		panel1.Controls.Add(chkIncludeMicrosoftVisualBasicReference);
		panel1.Controls.Add(chkBypassAssemblyResolutionDialogs);
		panel1.Controls.Add(lblWarningLevel);
		panel1.Controls.Add(numWarningLevel);
		panel1.Location = new System.Drawing.Point(15, 15);
		panel1.Name = "panel1";
		panel1.Size = new System.Drawing.Size(722, 378);
		panel1.TabIndex = 0;
		//
		// chkIncludeProjectsOutsideOfSolutionFolder
		//
		chkIncludeProjectsOutsideOfSolutionFolder.Location = new System.Drawing.Point(12, 112);
		chkIncludeProjectsOutsideOfSolutionFolder.Name = "chkIncludeProjectsOutsideOfSolutionFolder";
		chkIncludeProjectsOutsideOfSolutionFolder.Size = new System.Drawing.Size(588, 24);
		chkIncludeProjectsOutsideOfSolutionFolder.TabIndex = 6;
		chkIncludeProjectsOutsideOfSolutionFolder.Text = "Include projects outside of solution folder during solution conversions";
		chkIncludeProjectsOutsideOfSolutionFolder.UseVisualStyleBackColor = true;
		//
		// chkRootNamespaceFileScopedIfPossible
		//
		chkRootNamespaceFileScopedIfPossible.Location = new System.Drawing.Point(42, 162);
		chkRootNamespaceFileScopedIfPossible.Name = "chkRootNamespaceFileScopedIfPossible";
		chkRootNamespaceFileScopedIfPossible.Size = new System.Drawing.Size(584, 24);
		chkRootNamespaceFileScopedIfPossible.TabIndex = 8;
		chkRootNamespaceFileScopedIfPossible.Text = "Add as a 'file-scoped namespace' if file has no explicit namespaces";
		chkRootNamespaceFileScopedIfPossible.UseVisualStyleBackColor = true;
		//
		// chkAddRootNamespace
		//
		chkAddRootNamespace.Location = new System.Drawing.Point(12, 137);
		chkAddRootNamespace.Name = "chkAddRootNamespace";
		chkAddRootNamespace.Size = new System.Drawing.Size(523, 24);
		chkAddRootNamespace.TabIndex = 7;
		chkAddRootNamespace.Text = "Add project 'root namespace' to each converted code file";
		chkAddRootNamespace.UseVisualStyleBackColor = true;
		chkAddRootNamespace.CheckedChanged += new System.EventHandler(chkAddRootNamespace_CheckedChanged);
		//
		// groupBox2
		//
		groupBox2.Controls.Add(optIgnoreProjectLevelImports);
		groupBox2.Controls.Add(optAddUsingIncludeSectionsToProjectFile);
		groupBox2.Controls.Add(optAddUsingStatementsToEachCodeFile);
		groupBox2.Location = new System.Drawing.Point(12, 198);
		groupBox2.Name = "groupBox2";
		groupBox2.Size = new System.Drawing.Size(523, 117);
		groupBox2.TabIndex = 11;
		groupBox2.TabStop = false;
		groupBox2.Text = "Conversion of VB project-level imports";
		//
		// optIgnoreProjectLevelImports
		//
		optIgnoreProjectLevelImports.Location = new System.Drawing.Point(30, 80);
		optIgnoreProjectLevelImports.Name = "optIgnoreProjectLevelImports";
		optIgnoreProjectLevelImports.Size = new System.Drawing.Size(146, 24);
		optIgnoreProjectLevelImports.TabIndex = 2;
		optIgnoreProjectLevelImports.Text = "Ignore";
		optIgnoreProjectLevelImports.UseVisualStyleBackColor = true;
		//
		// optAddUsingIncludeSectionsToProjectFile
		//
		optAddUsingIncludeSectionsToProjectFile.Location = new System.Drawing.Point(30, 55);
		optAddUsingIncludeSectionsToProjectFile.Name = "optAddUsingIncludeSectionsToProjectFile";
		optAddUsingIncludeSectionsToProjectFile.Size = new System.Drawing.Size(487, 24);
		optAddUsingIncludeSectionsToProjectFile.TabIndex = 1;
		optAddUsingIncludeSectionsToProjectFile.Text = "Add 'Using Include' sections to the project file (C#10)";
		optAddUsingIncludeSectionsToProjectFile.UseVisualStyleBackColor = true;
		//
		// optAddUsingStatementsToEachCodeFile
		//
		optAddUsingStatementsToEachCodeFile.Location = new System.Drawing.Point(30, 30);
		optAddUsingStatementsToEachCodeFile.Name = "optAddUsingStatementsToEachCodeFile";
		optAddUsingStatementsToEachCodeFile.Size = new System.Drawing.Size(419, 24);
		optAddUsingStatementsToEachCodeFile.TabIndex = 0;
		optAddUsingStatementsToEachCodeFile.Text = "Add 'using' statements to each code file";
		optAddUsingStatementsToEachCodeFile.UseVisualStyleBackColor = true;
		//
		// chkReproduceProjectIntegerOverflowSetting
		//
		chkReproduceProjectIntegerOverflowSetting.Location = new System.Drawing.Point(12, 87);
		chkReproduceProjectIntegerOverflowSetting.Name = "chkReproduceProjectIntegerOverflowSetting";
		chkReproduceProjectIntegerOverflowSetting.Size = new System.Drawing.Size(438, 24);
		chkReproduceProjectIntegerOverflowSetting.TabIndex = 5;
		chkReproduceProjectIntegerOverflowSetting.Text = "Reproduce project integer overflow settings";
		chkReproduceProjectIntegerOverflowSetting.UseVisualStyleBackColor = true;
		//
		// chkIncludeMyComputerHelperFile
		//
		chkIncludeMyComputerHelperFile.Location = new System.Drawing.Point(12, 62);
		chkIncludeMyComputerHelperFile.Name = "chkIncludeMyComputerHelperFile";
		chkIncludeMyComputerHelperFile.Size = new System.Drawing.Size(609, 24);
		chkIncludeMyComputerHelperFile.TabIndex = 3;
		chkIncludeMyComputerHelperFile.Text = "Include the MyComputer.cs helper file if My.Computer is referenced";
		chkIncludeMyComputerHelperFile.UseVisualStyleBackColor = true;
		//
		// chkIncludeMicrosoftVisualBasicReference
		//
		chkIncludeMicrosoftVisualBasicReference.Location = new System.Drawing.Point(12, 37);
		chkIncludeMicrosoftVisualBasicReference.Name = "chkIncludeMicrosoftVisualBasicReference";
		chkIncludeMicrosoftVisualBasicReference.Size = new System.Drawing.Size(705, 24);
		chkIncludeMicrosoftVisualBasicReference.TabIndex = 2;
		chkIncludeMicrosoftVisualBasicReference.Text = "Add a reference to the Microsoft.VisualBasic assembly (.NET Framework projects only)";
		chkIncludeMicrosoftVisualBasicReference.UseVisualStyleBackColor = true;
		//
		// chkBypassAssemblyResolutionDialogs
		//
		chkBypassAssemblyResolutionDialogs.Location = new System.Drawing.Point(12, 12);
		chkBypassAssemblyResolutionDialogs.Name = "chkBypassAssemblyResolutionDialogs";
		chkBypassAssemblyResolutionDialogs.Size = new System.Drawing.Size(407, 24);
		chkBypassAssemblyResolutionDialogs.TabIndex = 1;
		chkBypassAssemblyResolutionDialogs.Text = "Bypass assembly resolution dialogs";
		chkBypassAssemblyResolutionDialogs.UseVisualStyleBackColor = true;
		//
		// lblWarningLevel
		//
		lblWarningLevel.Location = new System.Drawing.Point(12, 336);
		lblWarningLevel.Name = "lblWarningLevel";
		lblWarningLevel.Size = new System.Drawing.Size(390, 20);
		lblWarningLevel.TabIndex = 12;
		lblWarningLevel.Text = "Warning level for converted C# projects";
		//
		// numWarningLevel
		//
		numWarningLevel.Location = new System.Drawing.Point(491, 333);
		numWarningLevel.Maximum = 4;
		numWarningLevel.Name = "numWarningLevel";
		numWarningLevel.Size = new System.Drawing.Size(44, 27);
		numWarningLevel.TabIndex = 13;
		numWarningLevel.Value = 1;
		//
		// ProjectConversionOptionsForm
		//
		AcceptButton = cmdOK;
		AutoScaleDimensions = new System.Drawing.SizeF(120f, 120f);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		CancelButton = cmdCancel;
		ClientSize = new System.Drawing.Size(751, 449);
		Controls.Add(panel1);
		Controls.Add(cmdCancel);
		Controls.Add(cmdOK);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		HelpButton = true;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "frmProjectConversionOptions";
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		Text = "<set at runtime>";
		panel1.ResumeLayout(false);
		groupBox2.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)numWarningLevel).EndInit();
		ResumeLayout(false);
	}

	/// <summary>
	/// Options change only here, so closing by Cancel or the title bar leaves them as they were.
	/// </summary>
	private void cmdOK_Click(object sender, System.EventArgs e)
	{
		Options.AssemblyResolution.BypassDialogs = chkBypassAssemblyResolutionDialogs.Checked;
		Options.ProjectConversion.IncludeMicrosoftVisualBasicReference = chkIncludeMicrosoftVisualBasicReference.Checked;
		Options.ProjectConversion.IncludeMyComputerHelperFile = chkIncludeMyComputerHelperFile.Checked;
		Options.ProjectConversion.ReproduceProjectIntegerOverflowSetting = chkReproduceProjectIntegerOverflowSetting.Checked;
		Options.ProjectConversion.AddRootNamespace = chkAddRootNamespace.Checked;
		Options.ProjectConversion.RootNamespaceFileScopedIfPossible = chkRootNamespaceFileScopedIfPossible.Checked;
		Options.ProjectConversion.IncludeProjectsOutsideOfSolutionFolder = chkIncludeProjectsOutsideOfSolutionFolder.Checked;
		// The three radio buttons share groupBox2, so at most one is checked; if none is, Ignore
		// is stored.
		if (optAddUsingStatementsToEachCodeFile.Checked)
		{
			Options.ProjectConversion.ProjectLevelImportsHandling = ProjectLevelImportsConversion.CodeFileUsingStatements;
		}
		else if (optAddUsingIncludeSectionsToProjectFile.Checked)
		{
			Options.ProjectConversion.ProjectLevelImportsHandling = ProjectLevelImportsConversion.ProjectFileUsingIncludes;
		}
		else
		{
			Options.ProjectConversion.ProjectLevelImportsHandling = ProjectLevelImportsConversion.Ignore;
		}
		// DecimalPlaces is left at 0, so the decimal is a whole number from 0 to 4 and converts
		// without rounding.
		Options.ProjectConversion.WarningLevel = System.Convert.ToInt32(numWarningLevel.Value);
		// Setting DialogResult lets ShowDialog return OK.
		DialogResult = System.Windows.Forms.DialogResult.OK;
		Close();
	}

	/// <summary>
	/// The button's DialogResult is Cancel, so ShowDialog returns Cancel.
	/// </summary>
	private void cmdCancel_Click(object sender, System.EventArgs e)
	{
		Close();
	}

	protected override void OnHelpButtonClicked(System.ComponentModel.CancelEventArgs e)
	{
		base.OnHelpButtonClicked(e);
		HelpViewer.ShowTopic("project-conversion-options");
		// Cancelling stops the form from entering its question-mark help mode after the help topic
		// has been shown.
		e.Cancel = true;
	}

	/// <summary>
	/// This keeps the file-scoped option usable only while a root namespace is being added.
	/// </summary>
	private void chkAddRootNamespace_CheckedChanged(object sender, System.EventArgs e)
	{
		chkRootNamespaceFileScopedIfPossible.Enabled = chkAddRootNamespace.Checked;
	}
}
