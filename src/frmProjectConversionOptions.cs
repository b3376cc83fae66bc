/*
 * Shows a modal dialog that edits project conversion settings stored in modGeneral and
 * modProjectConversion. The constructor loads the stored values into the controls. OK rejects a
 * blank folder suffix, otherwise writes every value back and returns DialogResult.OK. Cancel
 * writes nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;


/// <summary>
/// This is the form where the user can view and/or change
/// project conversion options.
/// </summary>
internal class frmProjectConversionOptions : Form
{
    private System.Windows.Forms.Label lblFolderSuffix;
    private System.Windows.Forms.TextBox txtFolderSuffix;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.CheckBox chkIncludeProjectLevelImports;
    private System.Windows.Forms.CheckBox chkIncludeMyComputerHelperFile;
    private System.Windows.Forms.CheckBox chkIncludeMicrosoftVisualBasicReference;
    private System.Windows.Forms.CheckBox chkBypassAssemblyResolutionDialogs;
    private System.Windows.Forms.Label lblWarningLevel;
    private System.Windows.Forms.NumericUpDown numWarningLevel;
    private System.Windows.Forms.Button cmdCancel;
    private System.Windows.Forms.Button cmdOK;

    public frmProjectConversionOptions()
    {
        InitializeComponent();

        chkBypassAssemblyResolutionDialogs.Checked = modGeneral.g_blnBypassAssemblyResolutionDialogs;

        // The designer limits this control to 0 through 4, so a stored warning level outside that
        // range makes this assignment throw.
        numWarningLevel.Value = modProjectConversion.g_intWarningLevel;

        chkIncludeMicrosoftVisualBasicReference.Checked = modProjectConversion.g_blnIncludeMicrosoftVisualBasicInCsproj;
        chkIncludeMyComputerHelperFile.Checked = modProjectConversion.g_blnIncludeMyComputerHelperFileInCsproj;
        chkIncludeProjectLevelImports.Checked = modProjectConversion.g_blnIncludeProjectLevelImports;

        txtFolderSuffix.Text = modGeneral.g_strLinkedFileFolderSuffix;
    }

    private void cmdOK_Click(System.Object sender, System.EventArgs e)
    {
        // A suffix made only of spaces trims to length 0 and is rejected. The return comes before
        // any write, so nothing is saved and the dialog stays open.
        if (txtFolderSuffix.Text.Trim().Length == 0)
        {
            AppUI.DisplayMessageBox(AppUI.MainForm, "A folder suffix must be entered for linked files.");
            txtFolderSuffix.Focus();
            return;
        }

        modGeneral.g_blnBypassAssemblyResolutionDialogs = chkBypassAssemblyResolutionDialogs.Checked;

        modProjectConversion.g_intWarningLevel = (int)numWarningLevel.Value;

        modProjectConversion.g_blnIncludeMicrosoftVisualBasicInCsproj = chkIncludeMicrosoftVisualBasicReference.Checked;
        modProjectConversion.g_blnIncludeMyComputerHelperFileInCsproj = chkIncludeMyComputerHelperFile.Checked;
        modProjectConversion.g_blnIncludeProjectLevelImports = chkIncludeProjectLevelImports.Checked;

        // Only trailing whitespace is removed, so " _cs " is saved as " _cs" with its leading
        // space kept.
        modGeneral.g_strLinkedFileFolderSuffix = txtFolderSuffix.Text.TrimEnd();

        this.DialogResult = DialogResult.OK;
        this.Close();
    }

    private void cmdCancel_Click(System.Object sender, System.EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// Setting Cancel suppresses the default question-mark cursor mode after the help page opens.
    /// </summary>
    private void frmProjectConversionOptions_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        modHTMLHelpSupport.ShowHelp(modHTMLHelpSupport.g_strHelpURL + "#project-conversion-options");
        e.Cancel = true;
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
    /// BeginInit and EndInit bracket the NumericUpDown setup so that Maximum and Value are applied
    /// together. The designer's Value of 1 is later replaced by the stored level.
    /// </summary>
    private void InitializeComponent()
    {
        this.chkIncludeProjectLevelImports = new System.Windows.Forms.CheckBox();
        this.chkIncludeMyComputerHelperFile = new System.Windows.Forms.CheckBox();
        this.chkIncludeMicrosoftVisualBasicReference = new System.Windows.Forms.CheckBox();
        this.chkBypassAssemblyResolutionDialogs = new System.Windows.Forms.CheckBox();
        this.lblWarningLevel = new System.Windows.Forms.Label();
        this.numWarningLevel = new System.Windows.Forms.NumericUpDown();
        this.cmdCancel = new System.Windows.Forms.Button();
        this.cmdOK = new System.Windows.Forms.Button();
        this.lblFolderSuffix = new System.Windows.Forms.Label();
        this.txtFolderSuffix = new System.Windows.Forms.TextBox();
        ((System.ComponentModel.ISupportInitialize)(this.numWarningLevel)).BeginInit();
        this.SuspendLayout();
        //
        // chkIncludeProjectLevelImports
        //
        this.chkIncludeProjectLevelImports.Location = new System.Drawing.Point(12, 78);
        this.chkIncludeProjectLevelImports.Name = "chkIncludeProjectLevelImports";
        this.chkIncludeProjectLevelImports.Size = new System.Drawing.Size(624, 21);
        this.chkIncludeProjectLevelImports.TabIndex = 5;
        this.chkIncludeProjectLevelImports.Text = "Include 'using' statements in each file corresponding to the VB project-level 'Imports'";
        this.chkIncludeProjectLevelImports.UseVisualStyleBackColor = true;
        //
        // chkIncludeMyComputerHelperFile
        //
        this.chkIncludeMyComputerHelperFile.Location = new System.Drawing.Point(12, 56);
        this.chkIncludeMyComputerHelperFile.Name = "chkIncludeMyComputerHelperFile";
        this.chkIncludeMyComputerHelperFile.Size = new System.Drawing.Size(609, 21);
        this.chkIncludeMyComputerHelperFile.TabIndex = 4;
        this.chkIncludeMyComputerHelperFile.Text = "Include the MyComputer.cs helper file if My.Computer is referenced";
        this.chkIncludeMyComputerHelperFile.UseVisualStyleBackColor = true;
        //
        // chkIncludeMicrosoftVisualBasicReference
        //
        this.chkIncludeMicrosoftVisualBasicReference.Location = new System.Drawing.Point(12, 34);
        this.chkIncludeMicrosoftVisualBasicReference.Name = "chkIncludeMicrosoftVisualBasicReference";
        this.chkIncludeMicrosoftVisualBasicReference.Size = new System.Drawing.Size(505, 21);
        this.chkIncludeMicrosoftVisualBasicReference.TabIndex = 3;
        this.chkIncludeMicrosoftVisualBasicReference.Text = "Include a reference to the Microsoft.VisualBasic assembly";
        this.chkIncludeMicrosoftVisualBasicReference.UseVisualStyleBackColor = true;
        //
        // chkBypassAssemblyResolutionDialogs
        //
        this.chkBypassAssemblyResolutionDialogs.Location = new System.Drawing.Point(12, 12);
        this.chkBypassAssemblyResolutionDialogs.Name = "chkBypassAssemblyResolutionDialogs";
        this.chkBypassAssemblyResolutionDialogs.Size = new System.Drawing.Size(407, 21);
        this.chkBypassAssemblyResolutionDialogs.TabIndex = 2;
        this.chkBypassAssemblyResolutionDialogs.Text = "Bypass assembly resolution dialogs";
        this.chkBypassAssemblyResolutionDialogs.UseVisualStyleBackColor = true;
        //
        // lblWarningLevel
        //
        this.lblWarningLevel.Location = new System.Drawing.Point(12, 120);
        this.lblWarningLevel.Name = "lblWarningLevel";
        this.lblWarningLevel.Size = new System.Drawing.Size(333, 17);
        this.lblWarningLevel.TabIndex = 6;
        this.lblWarningLevel.Text = "Warning level for converted C# projects:";
        //
        // numWarningLevel
        //
        this.numWarningLevel.Location = new System.Drawing.Point(397, 117);
        this.numWarningLevel.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
        this.numWarningLevel.Name = "numWarningLevel";
        this.numWarningLevel.Size = new System.Drawing.Size(40, 22);
        this.numWarningLevel.TabIndex = 7;
        this.numWarningLevel.Value = new decimal(new int[] { 1, 0, 0, 0 });
        //
        // cmdCancel
        //
        this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cmdCancel.Location = new System.Drawing.Point(555, 197);
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.Size = new System.Drawing.Size(75, 26);
        this.cmdCancel.TabIndex = 11;
        this.cmdCancel.Text = "Cancel";
        this.cmdCancel.UseVisualStyleBackColor = true;
        this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
        //
        // cmdOK
        //
        this.cmdOK.Location = new System.Drawing.Point(475, 197);
        this.cmdOK.Name = "cmdOK";
        this.cmdOK.Size = new System.Drawing.Size(75, 26);
        this.cmdOK.TabIndex = 10;
        this.cmdOK.Text = "OK";
        this.cmdOK.UseVisualStyleBackColor = true;
        this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
        //
        // lblFolderSuffix
        //
        this.lblFolderSuffix.Location = new System.Drawing.Point(12, 159);
        this.lblFolderSuffix.Name = "lblFolderSuffix";
        this.lblFolderSuffix.Size = new System.Drawing.Size(379, 17);
        this.lblFolderSuffix.TabIndex = 8;
        this.lblFolderSuffix.Text = "Renaming suffix for converted linked file folders:";
        //
        // txtFolderSuffix
        //
        this.txtFolderSuffix.Location = new System.Drawing.Point(397, 157);
        this.txtFolderSuffix.Name = "txtFolderSuffix";
        this.txtFolderSuffix.Size = new System.Drawing.Size(87, 22);
        this.txtFolderSuffix.TabIndex = 9;
        //
        // frmProjectConversionOptions
        //
        this.AcceptButton = this.cmdOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.BackColor = System.Drawing.SystemColors.Control;
        this.CancelButton = this.cmdCancel;
        this.ClientSize = new System.Drawing.Size(642, 234);
        this.Controls.Add(this.lblFolderSuffix);
        this.Controls.Add(this.txtFolderSuffix);
        this.Controls.Add(this.cmdCancel);
        this.Controls.Add(this.cmdOK);
        this.Controls.Add(this.chkIncludeProjectLevelImports);
        this.Controls.Add(this.chkIncludeMyComputerHelperFile);
        this.Controls.Add(this.chkIncludeMicrosoftVisualBasicReference);
        this.Controls.Add(this.chkBypassAssemblyResolutionDialogs);
        this.Controls.Add(this.lblWarningLevel);
        this.Controls.Add(this.numWarningLevel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmProjectConversionOptions";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Project Conversion Options";
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmProjectConversionOptions_HelpButtonClicked);
        ((System.ComponentModel.ISupportInitialize)(this.numWarningLevel)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
