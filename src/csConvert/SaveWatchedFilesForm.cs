/*
 * Dialog for choosing whether watched files are saved using a folder, a suffix, or both. Each
 * check box enables its own label and text box. OK writes the two check box states to
 * WatchedFilesSettings before closing with DialogResult.OK, while Cancel writes nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace csConvert
{
	internal partial class SaveWatchedFilesForm : BaseForm
	{
		private IContainer components;
		private Button okButton;
		private Button cancelButton;
		private Panel buttonPanel;
		private Label suffixLabel;
		private TextBox suffixTextBox;
		private Label folderLabel;
		private CheckBox suffixCheckBox;
		private CheckBox folderCheckBox;
		private TextBox folderTextBox;

		private void OkButton_Click(object sender, EventArgs e)
		{
			// Only the check box states are stored in this handler; the folder and suffix text
			// boxes are not read here.
			WatchedFilesSettings.UseFolder = folderCheckBox.Checked;
			WatchedFilesSettings.UseSuffix = suffixCheckBox.Checked;

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void FolderCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			folderLabel.Enabled = folderCheckBox.Checked;
			folderTextBox.Enabled = folderCheckBox.Checked;
		}

		private void SuffixCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			suffixLabel.Enabled = suffixCheckBox.Checked;
			suffixTextBox.Enabled = suffixCheckBox.Checked;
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
