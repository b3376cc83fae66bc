using System.Drawing;
using System.Windows.Forms;

namespace csConvert
{
	internal partial class SaveWatchedFilesForm
	{
		public SaveWatchedFilesForm()
		{
			InitializeComponent();
		}

		/// <summary>The folder and suffix choices, each a check box with its label and text box,
		/// then OK and Cancel (the controls the form's code uses). A label and box are usable only
		/// while their check box is ticked, and neither is at first.</summary>
		private void InitializeComponent()
		{
			folderCheckBox = new CheckBox();
			folderLabel = new Label();
			folderTextBox = new TextBox();
			suffixCheckBox = new CheckBox();
			suffixLabel = new Label();
			suffixTextBox = new TextBox();
			okButton = new Button();
			cancelButton = new Button();
			SuspendLayout();

			folderCheckBox.AutoSize = true;
			folderCheckBox.Location = new Point(12, 12);
			folderCheckBox.Name = "folderCheckBox";
			folderCheckBox.Text = "Use folder";
			folderCheckBox.CheckedChanged += FolderCheckBox_CheckedChanged;
			folderLabel.AutoSize = true;
			folderLabel.Enabled = false;
			folderLabel.Location = new Point(32, 39);
			folderLabel.Name = "folderLabel";
			folderLabel.Text = "Folder:";
			folderTextBox.Enabled = false;
			folderTextBox.Location = new Point(100, 36);
			folderTextBox.Name = "folderTextBox";
			folderTextBox.Size = new Size(272, 20);
			suffixCheckBox.AutoSize = true;
			suffixCheckBox.Location = new Point(12, 68);
			suffixCheckBox.Name = "suffixCheckBox";
			suffixCheckBox.Text = "Use suffix";
			suffixCheckBox.CheckedChanged += SuffixCheckBox_CheckedChanged;
			suffixLabel.AutoSize = true;
			suffixLabel.Enabled = false;
			suffixLabel.Location = new Point(32, 95);
			suffixLabel.Name = "suffixLabel";
			suffixLabel.Text = "Suffix:";
			suffixTextBox.Enabled = false;
			suffixTextBox.Location = new Point(100, 92);
			suffixTextBox.Name = "suffixTextBox";
			suffixTextBox.Size = new Size(272, 20);
			okButton.Location = new Point(216, 128);
			okButton.Name = "okButton";
			okButton.Text = "OK";
			okButton.Click += OkButton_Click;
			cancelButton.Location = new Point(297, 128);
			cancelButton.Name = "cancelButton";
			cancelButton.Text = "Cancel";
			cancelButton.Click += CancelButton_Click;

			Controls.AddRange(new Control[] { folderCheckBox, folderLabel, folderTextBox, suffixCheckBox, suffixLabel, suffixTextBox, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(384, 163);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "SaveWatchedFilesForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Save Watched Files";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
