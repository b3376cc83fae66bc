/*
 * Dialog whose radio buttons pick a mixed-conversion restriction: none, an option check box, or a
 * target chosen from a combo box. Each radio button enables only its own control. OK closes with
 * DialogResult.OK only after ValidateInput succeeds.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace csConvert
{
	internal partial class MixedConversionRestrictionsForm : BaseForm
	{
		private IContainer components;
		private Panel buttonPanel;
		private ComboBox targetComboBox;
		private CheckBox optionCheckBox;
		private RadioButton targetRadioButton;
		private RadioButton noneRadioButton;
		private RadioButton optionRadioButton;
		private Button okButton;
		private Button cancelButton;

		private void OptionRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			optionCheckBox.Enabled = optionRadioButton.Checked;

			// Reloads the check box from ConversionSettings.MixedOption each time this choice is
			// checked, so a value toggled before switching away is not kept.
			if (optionRadioButton.Checked)
				optionCheckBox.Checked = ConversionSettings.MixedOption;
		}

		private void TargetRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			targetComboBox.Enabled = targetRadioButton.Checked;
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			// When validation fails the dialog stays open.
			if (ValidateInput())
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			// Closes without setting DialogResult to OK.
			this.Close();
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
