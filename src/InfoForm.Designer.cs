internal partial class InfoForm
{
	public InfoForm()
	{
		InitializeComponent();
	}

	/// <summary>The read-only text box with its Select All / Copy menu, and OK (the controls the
	/// form's code uses).</summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		txtInfo = new System.Windows.Forms.TextBox();
		menuContext = new System.Windows.Forms.ContextMenuStrip(components);
		selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		btnOK = new System.Windows.Forms.Button();
		SuspendLayout();
		selectAllToolStripMenuItem.Text = "Select &All";
		selectAllToolStripMenuItem.Click += selectAllToolStripMenuItem_Click;
		copyToolStripMenuItem.Text = "&Copy";
		copyToolStripMenuItem.Click += copyToolStripMenuItem_Click;
		menuContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { selectAllToolStripMenuItem, copyToolStripMenuItem });
		menuContext.Opening += menuContext_Opening;
		txtInfo.ContextMenuStrip = menuContext;
		txtInfo.Location = new System.Drawing.Point(12, 12);
		txtInfo.Multiline = true;
		txtInfo.Name = "txtInfo";
		txtInfo.ReadOnly = true;
		txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		txtInfo.Size = new System.Drawing.Size(460, 200);
		btnOK.Location = new System.Drawing.Point(397, 224);
		btnOK.Name = "btnOK";
		btnOK.Text = "OK";
		btnOK.Click += btnOK_Click;
		AcceptButton = btnOK;
		ClientSize = new System.Drawing.Size(484, 259);
		Controls.AddRange(new System.Windows.Forms.Control[] { txtInfo, btnOK });
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "InfoForm";
		ShowInTaskbar = false;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		Text = "Info";
		ResumeLayout(false);
		PerformLayout();
	}
}
