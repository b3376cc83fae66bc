using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The layout of the snippet fonts dialog: a sample of each snippet pane's font with its Font
/// button, Reset, OK and Cancel.
/// </summary>
internal partial class frmResources
{
    private void frmResources_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
        App.ShowHelp("snippet-fonts");
        e.Cancel = true;
    }

    private void InitializeComponent()
    {
        Label1 = new Label();
        lblTextCode = new Label();
        btnFontCode = new Button();
        Label2 = new Label();
        lblText = new Label();
        btnFontText = new Button();
        btnFontReset = new Button();
        pnlButtons = new Panel();
        btnOk = new Button();
        btnCancel = new Button();
        pnlButtons.SuspendLayout();
        SuspendLayout();
        //
        // Label1
        //
        Label1.Location = new Point(12, 12);
        Label1.Size = new Size(360, 20);
        Label1.Text = "Font of the Visual Basic (source) code:";
        //
        // lblTextCode
        //
        lblTextCode.BorderStyle = BorderStyle.FixedSingle;
        lblTextCode.BackColor = SystemColors.Window;
        lblTextCode.Location = new Point(12, 34);
        lblTextCode.Size = new Size(360, 44);
        lblTextCode.Text = "Dim total As Integer = 0";
        lblTextCode.TextAlign = ContentAlignment.MiddleLeft;
        //
        // btnFontCode
        //
        btnFontCode.Location = new Point(384, 42);
        btnFontCode.Size = new Size(90, 28);
        btnFontCode.Text = "Font...";
        btnFontCode.Click += btnFontCode_Click;
        //
        // Label2
        //
        Label2.Location = new Point(12, 90);
        Label2.Size = new Size(360, 20);
        Label2.Text = "Font of the converted C# code:";
        //
        // lblText
        //
        lblText.BorderStyle = BorderStyle.FixedSingle;
        lblText.BackColor = SystemColors.Window;
        lblText.Location = new Point(12, 112);
        lblText.Size = new Size(360, 44);
        lblText.Text = "int total = 0;";
        lblText.TextAlign = ContentAlignment.MiddleLeft;
        //
        // btnFontText
        //
        btnFontText.Location = new Point(384, 120);
        btnFontText.Size = new Size(90, 28);
        btnFontText.Text = "Font...";
        btnFontText.Click += btnFontText_Click;
        //
        // btnFontReset
        //
        btnFontReset.Location = new Point(12, 8);
        btnFontReset.Size = new Size(90, 28);
        btnFontReset.Text = "Reset";
        btnFontReset.Click += btnFontReset_Click;
        //
        // btnOk
        //
        btnOk.Location = new Point(288, 8);
        btnOk.Size = new Size(90, 28);
        btnOk.Text = "OK";
        btnOk.Click += btnOk_Click;
        //
        // btnCancel
        //
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new Point(384, 8);
        btnCancel.Size = new Size(90, 28);
        btnCancel.Text = "Cancel";
        btnCancel.Click += btnCancel_Click;
        //
        // pnlButtons
        //
        pnlButtons.Controls.Add(btnFontReset);
        pnlButtons.Controls.Add(btnOk);
        pnlButtons.Controls.Add(btnCancel);
        pnlButtons.Dock = DockStyle.Bottom;
        pnlButtons.Size = new Size(486, 44);
        //
        // frmResources
        //
        AcceptButton = btnOk;
        CancelButton = btnCancel;
        ClientSize = new Size(486, 212);
        Controls.Add(Label1);
        Controls.Add(lblTextCode);
        Controls.Add(btnFontCode);
        Controls.Add(Label2);
        Controls.Add(lblText);
        Controls.Add(btnFontText);
        Controls.Add(pnlButtons);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        HelpButton = true;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmResources";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Snippet Fonts";
        HelpButtonClicked += frmResources_HelpButtonClicked;
        pnlButtons.ResumeLayout(false);
        ResumeLayout(false);
    }
}
