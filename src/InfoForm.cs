internal partial class InfoForm : BaseForm
{
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Button btnOK;
	private System.Windows.Forms.ContextMenuStrip menuContext;
	private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
	private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
	private System.Windows.Forms.TextBox txtInfo;

	private void btnOK_Click(object sender, System.EventArgs e)
	{
		Close();
	}

	private void selectAllToolStripMenuItem_Click(object sender, System.EventArgs e)
	{
		// Focus comes first so the selection is visible in the text box.
		txtInfo.Focus();

		txtInfo.SelectAll();
	}

	private void copyToolStripMenuItem_Click(object sender, System.EventArgs e)
	{
		txtInfo.Copy();
	}

	private void menuContext_Opening(object sender, System.ComponentModel.CancelEventArgs e)
	{
		// Checked each time the menu opens: Select All is enabled when the whole-text test, as 1
		// or 0, equals Module1.AllSelectedFlag, so selecting 5 of 10 characters yields 0. Copy
		// needs a non-empty selection.
		selectAllToolStripMenuItem.Enabled = (txtInfo.SelectedText.Length == txtInfo.Text.Length ? 1 : 0) == Module1.AllSelectedFlag;

		copyToolStripMenuItem.Enabled = txtInfo.SelectedText.Length > 0;
	}

	protected override void Dispose(bool disposing)
	{
		// Disposes the designer container only on explicit disposal, before the base form cleans
		// up.
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		base.Dispose(disposing);
	}
}
