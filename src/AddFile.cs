internal partial class AddFile
{
    public AddFile()
    {
        // Creates the masked box and both buttons; their fields stay null until this runs.
        InitializeComponent();
    }

    /// <summary>The masked entry box with Close and Cancel (the controls the form's code uses;
    /// the Add button has no handler and nothing sets Accepted).</summary>
    private void InitializeComponent()
    {
        maskedTextBox = new System.Windows.Forms.MaskedTextBox();
        actionButton = new System.Windows.Forms.Button();
        cancelButton = new System.Windows.Forms.Button();
        SuspendLayout();
        maskedTextBox.Location = new System.Drawing.Point(12, 12);
        maskedTextBox.Name = "maskedTextBox";
        maskedTextBox.Size = new System.Drawing.Size(360, 20);
        maskedTextBox.Enter += MaskedTextBox_Enter;
        maskedTextBox.MouseClick += MaskedTextBox_MouseClick;
        actionButton.Location = new System.Drawing.Point(216, 44);
        actionButton.Name = "actionButton";
        actionButton.Text = "Close";
        actionButton.Click += CloseButton_Click;
        cancelButton.Location = new System.Drawing.Point(297, 44);
        cancelButton.Name = "cancelButton";
        cancelButton.Text = "Cancel";
        cancelButton.Click += CancelButton_Click;
        CancelButton = cancelButton;
        ClientSize = new System.Drawing.Size(384, 79);
        Controls.AddRange(new System.Windows.Forms.Control[] { maskedTextBox, actionButton, cancelButton });
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "AddFile";
        ShowInTaskbar = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "Add File";
        ResumeLayout(false);
        PerformLayout();
    }
}
