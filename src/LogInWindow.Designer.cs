internal partial class LogInWindow
{
    /// <summary>The list of user folders (the only control the window's code fills).</summary>
    private void InitializeComponent()
    {
        comboBox1 = new System.Windows.Forms.ComboBox();
        SuspendLayout();
        comboBox1.Location = new System.Drawing.Point(12, 12);
        comboBox1.Name = "comboBox1";
        comboBox1.Size = new System.Drawing.Size(360, 21);
        ClientSize = new System.Drawing.Size(384, 48);
        Controls.Add(comboBox1);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "LogInWindow";
        ShowInTaskbar = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        ResumeLayout(false);
    }
}
