/*
 * Find dialog that passes the search text and match options to a FindValuesView. The constructor
 * fills the fields from its arguments. Each Find click calls view.Find again without closing, so
 * the user can repeat the search.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace csConvert
{
	internal partial class SearchDepthForm : BaseForm
	{
		// We need to store a reference to the passed in form.
		private readonly FindValuesView view;

		private System.ComponentModel.Container components;
		private Panel buttonPanel;
		private CheckBox wholeWordCheckBox;
		private CheckBox matchCaseCheckBox;
		private Button closeButton;
		private Button findButton;
		private TextBox findTextBox;
		private Label findLabel;

		public SearchDepthForm(string text, string findText, bool matchCase, bool matchWholeWord, FindValuesView view)
		{
			InitializeComponent();

			this.view = view;

			this.Text = text;
			findTextBox.Text = findText;
			// findText must not be null, since its Length is read; an empty string starts with
			// Find disabled.
			findButton.Enabled = findText.Length > 0;

			matchCaseCheckBox.Checked = matchCase;
			wholeWordCheckBox.Checked = matchWholeWord;
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void FindButton_Click(object sender, EventArgs e)
		{
			view.Find(findTextBox.Text, matchCaseCheckBox.Checked, wholeWordCheckBox.Checked);
		}

		private void FindTextBox_TextChanged(object sender, EventArgs e)
		{
			// Keeps Find disabled while the box is empty, so this form does not pass an empty
			// string to view.Find.
			findButton.Enabled = findTextBox.Text.Length > 0;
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
