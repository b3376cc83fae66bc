/*
 * Shows the startup notice either for reading only or with accept and decline choices, exposing
 * the result through Accepted. In accept mode, decline starts checked and Accepted is copied from
 * the accept button when Close is clicked. In display-only mode Accepted stays false. The notice
 * text is filled on load, and the context menu offers select all and copy.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace csConvert
{
	internal partial class StartupNoticeForm : BaseForm
	{
		private readonly bool displayOnly;
		/// <summary>
		/// Stays false unless the form was built with displayOnly false and accept was checked at
		/// close.
		/// </summary>
		private bool accepted;

		private IContainer components;
		private Button closeButton;
		private ContextMenuStrip textContextMenu;
		private ToolStripMenuItem selectAllMenuItem;
		private ToolStripMenuItem copyMenuItem;
		private RadioButton declineRadioButton;
		private RadioButton acceptRadioButton;
		private RichTextBox noticeTextBox;

		public bool Accepted
		{
			get
			{
				return accepted;
			}
		}

		public StartupNoticeForm(bool displayOnly)
		{
			InitializeComponent();

			this.displayOnly = displayOnly;

			if (displayOnly)
			{
				// The accept button shows only if Module1.ShowAcceptOption is non-zero; decline is
				// always hidden in this mode.
				acceptRadioButton.Visible = Module1.ShowAcceptOption != 0;
				declineRadioButton.Visible = false;

				// Grows the text box by the height of the two radio buttons plus a quarter of its
				// own height. With radio heights of 17 and a box height of 200 it becomes 17 + 17
				// + 250 = 284, and the cast drops any fraction.
				noticeTextBox.Height = (Int32)(acceptRadioButton.Height + declineRadioButton.Height + noticeTextBox.Height * 1.25);
			}
			else
			{
				// Defaults to decline, so closing without a choice leaves Accepted false.
				declineRadioButton.Checked = true;
			}
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			if (!displayOnly)
			{
				accepted = acceptRadioButton.Checked;
			}

			this.Close();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			FillNotice(noticeTextBox, App.StartupTitle, App.StartupText, App.ProductName);
		}

		private void SelectAllMenuItem_Click(object sender, EventArgs e)
		{
			// Focus comes first so the selection is shown, since a RichTextBox hides its selection
			// while unfocused by default.
			noticeTextBox.Focus();
			noticeTextBox.SelectAll();
		}

		private void CopyMenuItem_Click(object sender, EventArgs e)
		{
			noticeTextBox.Copy();
		}

		private void TextContextMenu_Opening(object sender, CancelEventArgs e)
		{
			// Select all is enabled only when not everything is already selected, which is the literal
			// result of this comparison.
			selectAllMenuItem.Enabled = noticeTextBox.SelectedText.Length != noticeTextBox.Text.Length;
			copyMenuItem.Enabled = noticeTextBox.SelectedText.Length > 0;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
