/*
 * Small form with a title, a description and a link. Clicking the link marks it visited and opens
 * the link's own text through ShellHelper.Open, and the close button closes the form.
 */
using System;
using System.Windows.Forms;

namespace csConvert
{
	internal class RelativePath : BaseForm
	{
		private System.ComponentModel.Container components;
		private Button closeButton;
		private Panel buttonPanel;
		private Label titleLabel;
		private LinkLabel linkLabel;
		private Label descriptionLabel;

		private void CloseButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			linkLabel.LinkVisited = true;
			// The label text itself is what gets opened, so changing the displayed text changes
			// the target.
			ShellHelper.Open(linkLabel.Text);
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
