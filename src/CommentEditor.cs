using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The edit dialog that CommentListForm opens for a comment: the comment's text in an editable box
/// with OK and Cancel. This program keeps no comment store, so the dialog gives back only the
/// choice (the list then counts the comment as edited).
/// </summary>
internal static class CommentEditor
{
	/// <summary>A dialog showing the comment's text; its Tag holds the comment's index in the list.</summary>
	public static Form CreateEditForm(string commentText, int index)
	{
		Form form = new BaseForm();
		TextBox txtComment = new TextBox();
		Button btnOK = new Button();
		Button btnCancel = new Button();
		txtComment.Location = new Point(12, 12);
		txtComment.Multiline = true;
		txtComment.ScrollBars = ScrollBars.Vertical;
		txtComment.Size = new Size(360, 100);
		txtComment.Text = commentText;
		btnOK.DialogResult = DialogResult.OK;
		btnOK.Location = new Point(216, 124);
		btnOK.Text = "OK";
		btnCancel.DialogResult = DialogResult.Cancel;
		btnCancel.Location = new Point(297, 124);
		btnCancel.Text = "Cancel";
		form.Controls.AddRange(new Control[] { txtComment, btnOK, btnCancel });
		form.AcceptButton = btnOK;
		form.CancelButton = btnCancel;
		form.ClientSize = new Size(384, 159);
		form.FormBorderStyle = FormBorderStyle.FixedDialog;
		form.MaximizeBox = false;
		form.MinimizeBox = false;
		form.ShowInTaskbar = false;
		form.StartPosition = FormStartPosition.CenterParent;
		form.Tag = index;
		form.Text = "Edit Comment";
		return form;
	}
}
