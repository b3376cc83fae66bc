using System.Drawing;
using System.Windows.Forms;

namespace csConvert
{
	internal partial class MixedConversionRestrictionsForm
	{
		public MixedConversionRestrictionsForm()
		{
			InitializeComponent();
		}

		/// <summary>The option choice with its check box, the target choice with its list, OK and
		/// Cancel (the controls the form's code uses). The check box and the list are usable only
		/// with their choice picked, and no choice is picked at first.</summary>
		private void InitializeComponent()
		{
			optionRadioButton = new RadioButton();
			optionCheckBox = new CheckBox();
			targetRadioButton = new RadioButton();
			targetComboBox = new ComboBox();
			okButton = new Button();
			cancelButton = new Button();
			SuspendLayout();

			optionRadioButton.AutoSize = true;
			optionRadioButton.Location = new Point(12, 12);
			optionRadioButton.Name = "optionRadioButton";
			optionRadioButton.Text = "Option";
			optionRadioButton.CheckedChanged += OptionRadioButton_CheckedChanged;
			optionCheckBox.AutoSize = true;
			optionCheckBox.Enabled = false;
			optionCheckBox.Location = new Point(32, 36);
			optionCheckBox.Name = "optionCheckBox";
			optionCheckBox.Text = "Mixed option";
			targetRadioButton.AutoSize = true;
			targetRadioButton.Location = new Point(12, 64);
			targetRadioButton.Name = "targetRadioButton";
			targetRadioButton.Text = "Target";
			targetRadioButton.CheckedChanged += TargetRadioButton_CheckedChanged;
			targetComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			targetComboBox.Enabled = false;
			targetComboBox.Location = new Point(32, 88);
			targetComboBox.Name = "targetComboBox";
			targetComboBox.Size = new Size(340, 21);
			okButton.Location = new Point(216, 124);
			okButton.Name = "okButton";
			okButton.Text = "OK";
			okButton.Click += OkButton_Click;
			cancelButton.Location = new Point(297, 124);
			cancelButton.Name = "cancelButton";
			cancelButton.Text = "Cancel";
			cancelButton.Click += CancelButton_Click;

			Controls.AddRange(new Control[] { optionRadioButton, optionCheckBox, targetRadioButton, targetComboBox, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(384, 159);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "MixedConversionRestrictionsForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Mixed Conversion Restrictions";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
