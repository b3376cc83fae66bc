using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace csConvert
{
	internal partial class StartupNoticeForm
	{
		/// <summary>The notice box with its Select All / Copy menu, the accept and decline choices
		/// and Close; Close sits below the box as it grows when the choices are hidden.</summary>
		private void InitializeComponent()
		{
			components = new Container();
			noticeTextBox = new RichTextBox();
			textContextMenu = new ContextMenuStrip(components);
			selectAllMenuItem = new ToolStripMenuItem();
			copyMenuItem = new ToolStripMenuItem();
			acceptRadioButton = new RadioButton();
			declineRadioButton = new RadioButton();
			closeButton = new Button();
			SuspendLayout();

			selectAllMenuItem.Text = "Select &All";
			selectAllMenuItem.Click += SelectAllMenuItem_Click;
			copyMenuItem.Text = "&Copy";
			copyMenuItem.Click += CopyMenuItem_Click;
			textContextMenu.Items.AddRange(new ToolStripItem[] { selectAllMenuItem, copyMenuItem });
			textContextMenu.Opening += TextContextMenu_Opening;
			noticeTextBox.ContextMenuStrip = textContextMenu;
			noticeTextBox.Location = new Point(12, 12);
			noticeTextBox.Name = "noticeTextBox";
			noticeTextBox.ReadOnly = true;
			noticeTextBox.Size = new Size(460, 160);
			acceptRadioButton.AutoSize = true;
			acceptRadioButton.Location = new Point(12, 180);
			acceptRadioButton.Name = "acceptRadioButton";
			acceptRadioButton.Text = "&Accept";
			declineRadioButton.AutoSize = true;
			declineRadioButton.Location = new Point(12, 204);
			declineRadioButton.Name = "declineRadioButton";
			declineRadioButton.Text = "&Decline";
			closeButton.Location = new Point(397, 264);
			closeButton.Name = "closeButton";
			closeButton.Text = "Close";
			closeButton.Click += CloseButton_Click;

			Controls.AddRange(new Control[] { noticeTextBox, acceptRadioButton, declineRadioButton, closeButton });
			AcceptButton = closeButton;
			ClientSize = new Size(484, 299);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "StartupNoticeForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>Writes the notice into the box: its title, a blank line and its text; the
		/// product name is the window's caption.</summary>
		private void FillNotice(RichTextBox box, string title, string text, string productName)
		{
			Text = productName;
			box.Text = title + Environment.NewLine + Environment.NewLine + text;
		}
	}
}
