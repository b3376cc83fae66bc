internal partial class CommentListForm : BaseForm
{
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Panel panel1;
	private System.Windows.Forms.Button btnDelete;
	private System.Windows.Forms.ListView lvComments;
	private System.Windows.Forms.Label lblEmpty;
	private System.Windows.Forms.Button btnClose;
	private System.Windows.Forms.Button btnCreate;
	private System.Windows.Forms.TextBox txtName;
	private System.Windows.Forms.Label lblName;
	private System.Windows.Forms.ColumnHeader colName;
	/// <summary>
	/// Text of every comment whose edit dialog closed with OK, read by callers through
	/// EditedComments; editing the same text twice records it once.
	/// </summary>
	private readonly System.Collections.Generic.HashSet<string> _editedComments = new System.Collections.Generic.HashSet<string>();

	public CommentListForm()
	{
		InitializeComponent();
		// The comment column gets 90% of the list width, truncated, so a 415-pixel list gives a
		// 373-pixel column.
		lvComments.Columns[Module1.CommentColumnIndex].Width = (int)(lvComments.Width * 0.9);
		// Both buttons start disabled until txtName_TextChanged or lvComments_SelectedIndexChanged
		// enables them.
		btnCreate.Enabled = false;
		btnDelete.Enabled = false;
	}

	public System.Collections.Generic.HashSet<string> EditedComments
	{
		get
		{
			return _editedComments;
		}
	}

	private void lvComments_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		// Delete is enabled only when the selection count equals Module1.DeleteSelectionCount
		// exactly.
		btnDelete.Enabled = lvComments.SelectedItems.Count == Module1.DeleteSelectionCount;
	}

	private void lvComments_DoubleClick(object sender, System.EventArgs e)
	{
		EditSelectedComment();
	}

	private void lvComments_ItemActivate(object sender, System.EventArgs e)
	{
		EditSelectedComment();
	}

	private void EditSelectedComment()
	{
		if (lvComments.SelectedItems.Count == Module1.EditSelectionCount)
		{
			// Tag is unboxed to int, so each item must carry a boxed int there or the cast throws
			// InvalidCastException.
			int index = (int)lvComments.SelectedItems[0].Tag;
			string commentText = lvComments.SelectedItems[0].Text;

			// CreateEditForm can return null, in which case nothing is recorded; using disposes
			// the dialog either way.
			using (System.Windows.Forms.Form frm = CommentEditor.CreateEditForm(commentText, index))
			{
				if (frm != null && frm.ShowDialog(AppState.MainForm) == System.Windows.Forms.DialogResult.OK)
				{
					// Records the item's text as it was before the dialog opened.
					_editedComments.Add(commentText);
				}
			}
		}
	}

	private void btnClose_Click(object sender, System.EventArgs e)
	{
		Close();
	}

	private void txtName_TextChanged(object sender, System.EventArgs e)
	{
		// Trimming first means whitespace-only input has length 0, and the length must strictly
		// exceed Module1.MinimumNameLength.
		btnCreate.Enabled = txtName.Text.Trim().Length > Module1.MinimumNameLength;
	}

	protected override void Dispose(bool disposing)
	{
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
