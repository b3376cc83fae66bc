/*
 * Holds checkbox, radio and text options behind the ConversionOptions value exposed by Options.
 * One controlling checkbox sets whether two other checkboxes can be used, and Cancel closes the
 * form.
 */
using System;
using System.Windows.Forms;

class OptionsForm : BaseForm
{
	private ConversionOptions options;

    public ConversionOptions Options
    {
        get
        {
            return options;
        }
    }

	private System.ComponentModel.IContainer components;

	private System.Windows.Forms.Button okButton;
	private System.Windows.Forms.Button cancelButton;
	private System.Windows.Forms.Panel buttonPanel;
	private System.Windows.Forms.CheckBox firstDependentCheckBox;
	private System.Windows.Forms.CheckBox secondOptionCheckBox;
	private System.Windows.Forms.CheckBox secondDependentCheckBox;
	private System.Windows.Forms.CheckBox fourthOptionCheckBox;
	private System.Windows.Forms.CheckBox controllingCheckBox;
	private System.Windows.Forms.TextBox prefixTextBox;
	private System.Windows.Forms.Label prefixLabel;
	private System.Windows.Forms.CheckBox sixthOptionCheckBox;
	private System.Windows.Forms.TextBox valueTextBox;
	private System.Windows.Forms.Label valueLabel;
	private System.Windows.Forms.RadioButton firstRadioButton;
	private System.Windows.Forms.RadioButton secondRadioButton;

	private void cancelButton_Click(object sender, EventArgs e)
	{
		this.Close();
	}

	private void controllingCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		// The second dependent checkbox takes its enabled state from one of two configured flags,
		// depending on whether the controlling box is checked.
		this.secondDependentCheckBox.Enabled = this.controllingCheckBox.Checked ? Module1.CheckedEnabledFlag != 0 : Module1.UncheckedEnabledFlag != 0;
		// The first dependent checkbox is enabled only while the controlling box is unchecked.
		this.firstDependentCheckBox.Enabled = !this.controllingCheckBox.Checked;
	}

	protected override void Dispose(bool disposing)
	{
		// The designer's components are released only on an explicit dispose, not during
		// finalization.
		if (disposing)
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}
		base.Dispose(disposing);
	}
}
