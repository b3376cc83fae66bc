internal partial class frmProg
{
	/// <summary>The message above a progress bar that runs round while the work goes on.</summary>
	private void InitializeComponent()
	{
		lblInfo = new System.Windows.Forms.Label();
		progressBar = new System.Windows.Forms.ProgressBar();
		SuspendLayout();
		lblInfo.AutoSize = true;
		lblInfo.Location = new System.Drawing.Point(12, 12);
		lblInfo.Name = "lblInfo";
		progressBar.Location = new System.Drawing.Point(12, 36);
		progressBar.Name = "progressBar";
		progressBar.Size = new System.Drawing.Size(360, 20);
		progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
		ClientSize = new System.Drawing.Size(384, 68);
		Controls.Add(lblInfo);
		Controls.Add(progressBar);
		ControlBox = false;
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "frmProg";
		ShowInTaskbar = false;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		ResumeLayout(false);
		PerformLayout();
	}
}
