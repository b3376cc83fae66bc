internal partial class SelectionForm
{
	/// <summary>The prompt above the choice (the only control the form's code sets).</summary>
	private void InitializeComponent()
	{
		lblText = new System.Windows.Forms.Label();
		SuspendLayout();
		lblText.AutoSize = true;
		lblText.Location = new System.Drawing.Point(12, 12);
		lblText.Name = "lblText";
		ClientSize = new System.Drawing.Size(384, 120);
		Controls.Add(lblText);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "SelectionForm";
		ShowInTaskbar = false;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		ResumeLayout(false);
		PerformLayout();
	}
}
