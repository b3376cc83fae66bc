/*
 * Dialog that edits four conversion settings: text added to the top of converted files, tokens
 * whose code regions are omitted, tokens whose code is copied unconverted, and the tag that wraps
 * code in comments to convert. The constructor loads the current values from ConversionSettings,
 * hides the second top-of-files group and moves every control below it up to close the gap. OK
 * writes the values back, trimming all but the top-of-files text, and returns DialogResult.OK.
 * Cancel closes without saving.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

class frmAdditionsAndOmissions : System.Windows.Forms.Form
{
    private System.Windows.Forms.Label lblAddToTopOfCPPFilesExample;
    private System.Windows.Forms.TextBox txtAddToTopOfCPPFiles;
    private System.Windows.Forms.Label lblAddToTopOfCPPFiles;
    private System.Windows.Forms.TextBox txtCopyUnconvertedTokens;
    private System.Windows.Forms.Label lblCopyCodeUnconverted;
    private System.Windows.Forms.TextBox txtOmitFromConversionTokens;
    private System.Windows.Forms.Label lblOmitCodeRegions;
    private System.Windows.Forms.TextBox txtCodeInCommentsTag;
    private System.Windows.Forms.Label lblConvertCodeInComments;
    private System.ComponentModel.IContainer components;

    #region Windows Form Designer generated code

    private System.Windows.Forms.Label lblAddToTopExample;
    private System.Windows.Forms.TextBox txtAddToTopOfFiles;
    private System.Windows.Forms.Label lblAddToTopOfFiles;
    private System.Windows.Forms.Button cmdCancel;
    private System.Windows.Forms.Button cmdOK;

    public frmAdditionsAndOmissions()
    {
        InitializeComponent();

        // Fills the boxes with the current settings so an unchanged OK keeps them.
        txtOmitFromConversionTokens.Text = ConversionSettings.OmitFromConversionTokens;
        txtCopyUnconvertedTokens.Text = ConversionSettings.CopyUnconvertedTokens;
        txtCodeInCommentsTag.Text = ConversionSettings.CodeInCommentsTag;
        txtAddToTopOfFiles.Text = ConversionSettings.AddToTopOfFiles;

        // Replaces the label text set in InitializeComponent, which must run first.
        lblAddToTopOfFiles.Text = "Add to the top of all converted files:";
        lblAddToTopExample.Text = "(e.g., 'using' directives or comments)";

        lblAddToTopOfCPPFiles.Visible = false;
        lblAddToTopOfCPPFilesExample.Visible = false;
        txtAddToTopOfCPPFiles.Visible = false;
        // With the designer positions the gap is 98 - 10 = 88, and each lower control and the form
        // height shrink by that amount.
        int offset = txtAddToTopOfCPPFiles.Top - txtAddToTopOfFiles.Top;
        lblOmitCodeRegions.Top -= offset;
        txtOmitFromConversionTokens.Top -= offset;
        lblCopyCodeUnconverted.Top -= offset;
        txtCopyUnconvertedTokens.Top -= offset;
        lblConvertCodeInComments.Top -= offset;
        txtCodeInCommentsTag.Top -= offset;
        cmdCancel.Top -= offset;
        cmdOK.Top -= offset;
        Height -= offset;
    }

    /// <summary>
    /// Opens the help page at its options section; setting Cancel keeps the form from entering
    /// help-cursor mode.
    /// </summary>
    private void frmAdditionsAndOmissions_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
        SiteLinks.Open(SiteLinks.HelpPageUrl + "#pre-and-post-conversion-options");
        e.Cancel = true;
    }

    private void cmdOK_Click(object sender, System.EventArgs e)
    {
        ConversionSettings.AddToTopOfFiles = txtAddToTopOfFiles.Text;
        // The top-of-files text is stored verbatim so its line breaks and indentation survive; the
        // token lists and tag are trimmed.
        ConversionSettings.OmitFromConversionTokens = txtOmitFromConversionTokens.Text.Trim();
        ConversionSettings.CopyUnconvertedTokens = txtCopyUnconvertedTokens.Text.Trim();
        ConversionSettings.CodeInCommentsTag = txtCodeInCommentsTag.Text.Trim();
        DialogResult = DialogResult.OK;
        Close();
    }

    private void cmdCancel_Click(object sender, System.EventArgs e)
    {
        // The designer gives cmdCancel DialogResult.Cancel, so the dialog reports Cancel and
        // nothing is saved.
        Close();
    }
    #region Dispose

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion
    /// <summary>
    /// Designer layout; the constructor later overrides the top-of-files label text and hides the
    /// second group.
    /// </summary>
    private void InitializeComponent()
    {
        lblAddToTopExample = new Label();
        txtAddToTopOfFiles = new TextBox();
        lblAddToTopOfFiles = new Label();
        cmdCancel = new Button();
        cmdOK = new Button();
        lblAddToTopOfCPPFilesExample = new Label();
        txtAddToTopOfCPPFiles = new TextBox();
        lblAddToTopOfCPPFiles = new Label();
        txtCopyUnconvertedTokens = new TextBox();
        lblCopyCodeUnconverted = new Label();
        txtOmitFromConversionTokens = new TextBox();
        lblOmitCodeRegions = new Label();
        txtCodeInCommentsTag = new TextBox();
        lblConvertCodeInComments = new Label();
        SuspendLayout();
        // 
        // lblAddToTopExample
        // 
        lblAddToTopExample.Location = new Point(12, 32);
        lblAddToTopExample.Name = "lblAddToTopExample";
        lblAddToTopExample.Size = new Size(326, 17);
        lblAddToTopExample.TabIndex = 2;
        lblAddToTopExample.Text = "(e.g., #include statements or comments)";
        // 
        // txtAddToTopOfFiles
        // 
        txtAddToTopOfFiles.AcceptsReturn = true;
        txtAddToTopOfFiles.Location = new Point(437, 10);
        txtAddToTopOfFiles.Multiline = true;
        txtAddToTopOfFiles.Name = "txtAddToTopOfFiles";
        txtAddToTopOfFiles.Size = new Size(310, 72);
        txtAddToTopOfFiles.TabIndex = 3;
        // 
        // lblAddToTopOfFiles
        // 
        lblAddToTopOfFiles.Location = new Point(12, 12);
        lblAddToTopOfFiles.Name = "lblAddToTopOfFiles";
        lblAddToTopOfFiles.Size = new Size(419, 17);
        lblAddToTopOfFiles.TabIndex = 1;
        lblAddToTopOfFiles.Text = "Add to the top of all converted header files:";
        // 
        // cmdCancel
        // 
        cmdCancel.DialogResult = DialogResult.Cancel;
        cmdCancel.Location = new Point(672, 299);
        cmdCancel.Name = "cmdCancel";
        cmdCancel.Size = new Size(75, 30);
        cmdCancel.TabIndex = 14;
        cmdCancel.Text = "Cancel";
        cmdCancel.UseVisualStyleBackColor = true;
        cmdCancel.Click += new EventHandler(cmdCancel_Click);
        // 
        // cmdOK
        // 
        cmdOK.Location = new Point(592, 299);
        cmdOK.Name = "cmdOK";
        cmdOK.Size = new Size(75, 30);
        cmdOK.TabIndex = 13;
        cmdOK.Text = "OK";
        cmdOK.UseVisualStyleBackColor = true;
        cmdOK.Click += new EventHandler(cmdOK_Click);
        // 
        // lblAddToTopOfCPPFilesExample
        // 
        lblAddToTopOfCPPFilesExample.Location = new Point(11, 120);
        lblAddToTopOfCPPFilesExample.Name = "lblAddToTopOfCPPFilesExample";
        lblAddToTopOfCPPFilesExample.Size = new Size(326, 17);
        lblAddToTopOfCPPFilesExample.TabIndex = 5;
        lblAddToTopOfCPPFilesExample.Text = "(e.g., #include statements or comments)";
        // 
        // txtAddToTopOfCPPFiles
        // 
        txtAddToTopOfCPPFiles.AcceptsReturn = true;
        txtAddToTopOfCPPFiles.Location = new Point(436, 98);
        txtAddToTopOfCPPFiles.Multiline = true;
        txtAddToTopOfCPPFiles.Name = "txtAddToTopOfCPPFiles";
        txtAddToTopOfCPPFiles.Size = new Size(310, 72);
        txtAddToTopOfCPPFiles.TabIndex = 6;
        // 
        // lblAddToTopOfCPPFiles
        // 
        lblAddToTopOfCPPFiles.Location = new Point(11, 100);
        lblAddToTopOfCPPFiles.Name = "lblAddToTopOfCPPFiles";
        lblAddToTopOfCPPFiles.Size = new Size(419, 17);
        lblAddToTopOfCPPFiles.TabIndex = 4;
        lblAddToTopOfCPPFiles.Text = "Add to the top of all converted .cpp files:";
        // 
        // txtCopyUnconvertedTokens
        // 
        txtCopyUnconvertedTokens.AcceptsReturn = true;
        txtCopyUnconvertedTokens.Location = new Point(591, 224);
        txtCopyUnconvertedTokens.Name = "txtCopyUnconvertedTokens";
        txtCopyUnconvertedTokens.Size = new Size(155, 22);
        txtCopyUnconvertedTokens.TabIndex = 10;
        // 
        // lblCopyCodeUnconverted
        // 
        lblCopyCodeUnconverted.Location = new Point(12, 226);
        lblCopyCodeUnconverted.Name = "lblCopyCodeUnconverted";
        lblCopyCodeUnconverted.Size = new Size(572, 17);
        lblCopyCodeUnconverted.TabIndex = 9;
        lblCopyCodeUnconverted.Text = "Copy code unconverted for these preprocessor tokens (semi-colon delimited):";
        // 
        // txtOmitFromConversionTokens
        // 
        txtOmitFromConversionTokens.Location = new Point(591, 196);
        txtOmitFromConversionTokens.Name = "txtOmitFromConversionTokens";
        txtOmitFromConversionTokens.Size = new Size(155, 22);
        txtOmitFromConversionTokens.TabIndex = 8;
        // 
        // lblOmitCodeRegions
        // 
        lblOmitCodeRegions.Location = new Point(12, 198);
        lblOmitCodeRegions.Name = "lblOmitCodeRegions";
        lblOmitCodeRegions.Size = new Size(556, 17);
        lblOmitCodeRegions.TabIndex = 7;
        lblOmitCodeRegions.Text = "Omit code regions for these preprocessor tokens (semi-colon delimited):";
        // 
        // txtCodeInCommentsTag
        // 
        txtCodeInCommentsTag.Location = new Point(591, 252);
        txtCodeInCommentsTag.Name = "txtCodeInCommentsTag";
        txtCodeInCommentsTag.Size = new Size(155, 22);
        txtCodeInCommentsTag.TabIndex = 12;
        // 
        // lblConvertCodeInComments
        // 
        lblConvertCodeInComments.Location = new Point(12, 254);
        lblConvertCodeInComments.Name = "lblConvertCodeInComments";
        lblConvertCodeInComments.Size = new Size(494, 17);
        lblConvertCodeInComments.TabIndex = 11;
        lblConvertCodeInComments.Text = "Convert code in comments wrapped in the following xml tag:";
        //
        // frmAdditionsAndOmissions
        //
        AcceptButton = cmdOK;
        AutoScaleDimensions = new SizeF(120F, 120F);
        AutoScaleMode = AutoScaleMode.Dpi;
        BackColor = SystemColors.Control;
        CancelButton = cmdCancel;
        ClientSize = new Size(759, 337);
        Controls.Add(txtCopyUnconvertedTokens);
        Controls.Add(lblCopyCodeUnconverted);
        Controls.Add(txtOmitFromConversionTokens);
        Controls.Add(lblOmitCodeRegions);
        Controls.Add(txtCodeInCommentsTag);
        Controls.Add(lblConvertCodeInComments);
        Controls.Add(lblAddToTopOfCPPFilesExample);
        Controls.Add(txtAddToTopOfCPPFiles);
        Controls.Add(lblAddToTopOfCPPFiles);
        Controls.Add(cmdCancel);
        Controls.Add(cmdOK);
        Controls.Add(lblAddToTopExample);
        Controls.Add(txtAddToTopOfFiles);
        Controls.Add(lblAddToTopOfFiles);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        HelpButton = true;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmAdditionsAndOmissions";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Additions & Omissions";
        HelpButtonClicked += new System.ComponentModel.CancelEventHandler(frmAdditionsAndOmissions_HelpButtonClicked);
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
