/*
 * Runs the options dialog's event logic. Thirteen CheckedChanged handlers keep each dependent
 * check box in step with the box it hangs on. The OK handler copies the state of all 53 check
 * boxes into properties on Options._g4028 and closes with DialogResult.OK. Settings are written
 * only on OK; Cancel closes without writing any of them, so changes stay in the dialog's controls.
 * The handlers and the OK copy share the check box fields, so a child box that its handler clears
 * is then saved as false.
 */
using System;
using System.Windows.Forms;

internal class OptionsForm : _g915
{
	/// <summary>
	/// Container for non-control components. Dispose releases it only when it is non-null.
	/// </summary>
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Button okButton;
	private System.Windows.Forms.Button cancelButton;
	private System.Windows.Forms.TabControl tabControl;
	private System.Windows.Forms.TabPage tabPage1;
	private System.Windows.Forms.CheckBox checkBox1;
	private System.Windows.Forms.CheckBox checkBox2;
	private System.Windows.Forms.CheckBox checkBox3;
	private System.Windows.Forms.CheckBox checkBox4;
	private System.Windows.Forms.CheckBox checkBox5;
	private System.Windows.Forms.CheckBox checkBox6;
	private System.Windows.Forms.TabPage tabPage2;
	private System.Windows.Forms.TabPage tabPage3;
	private System.Windows.Forms.CheckBox checkBox7;
	private System.Windows.Forms.CheckBox checkBox8;
	private System.Windows.Forms.CheckBox checkBox9;
	private System.Windows.Forms.CheckBox checkBox10;
	private System.Windows.Forms.CheckBox checkBox11;
	private System.Windows.Forms.CheckBox checkBox12;
	private System.Windows.Forms.CheckBox checkBox13;
	private System.Windows.Forms.CheckBox checkBox14;
	private System.Windows.Forms.CheckBox checkBox15;
	private System.Windows.Forms.CheckBox checkBox16;
	private System.Windows.Forms.CheckBox checkBox17;
	private System.Windows.Forms.CheckBox checkBox18;
	private System.Windows.Forms.CheckBox checkBox19;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.CheckBox checkBox20;
	private System.Windows.Forms.CheckBox checkBox21;
	private System.Windows.Forms.CheckBox checkBox22;
	private System.Windows.Forms.CheckBox checkBox23;
	private System.Windows.Forms.CheckBox checkBox24;
	private System.Windows.Forms.CheckBox checkBox25;
	private System.Windows.Forms.CheckBox checkBox26;
	private System.Windows.Forms.CheckBox checkBox27;
	private System.Windows.Forms.CheckBox checkBox28;
	private System.Windows.Forms.CheckBox checkBox29;
	private System.Windows.Forms.CheckBox checkBox30;
	private System.Windows.Forms.CheckBox checkBox31;
	private System.Windows.Forms.CheckBox checkBox32;
	private System.Windows.Forms.CheckBox checkBox33;
	private System.Windows.Forms.CheckBox checkBox34;
	private System.Windows.Forms.CheckBox checkBox35;
	private System.Windows.Forms.CheckBox checkBox36;
	private System.Windows.Forms.CheckBox checkBox37;
	private System.Windows.Forms.CheckBox checkBox38;
	private System.Windows.Forms.CheckBox checkBox39;
	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.CheckBox checkBox40;
	private System.Windows.Forms.CheckBox checkBox41;
	private System.Windows.Forms.CheckBox checkBox42;
	private System.Windows.Forms.CheckBox checkBox43;
	private System.Windows.Forms.CheckBox checkBox44;
	private System.Windows.Forms.CheckBox checkBox45;
	private System.Windows.Forms.CheckBox checkBox46;
	private System.Windows.Forms.CheckBox checkBox47;
	private System.Windows.Forms.CheckBox checkBox48;
	private System.Windows.Forms.CheckBox checkBox49;
	private System.Windows.Forms.CheckBox checkBox50;
	private System.Windows.Forms.CheckBox checkBox51;
	private System.Windows.Forms.CheckBox checkBox52;
	private System.Windows.Forms.CheckBox checkBox53;

	/// <summary>
	/// Writes each check box to its own property on Options._g4028, one assignment per box. Checked
	/// is read whether or not the box is enabled, so a disabled child box saves whatever Checked
	/// holds; the handlers below keep that false. A new check box needs its own line here, or its
	/// state is never saved.
	/// </summary>
	private void okButton_Click(object sender, EventArgs e)
	{
		Options._g4028.Copyright_LorriVik_g4086 = checkBox6.Checked;
		Options._g4028._g4088 = checkBox5.Checked;
		Options._g4028._g4090 = checkBox4.Checked;
		Options._g4028._g4092 = checkBox3.Checked;
		Options._g4028._g4094 = checkBox1.Checked;
		Options._g4028.Copyright_LorriVik_g4096 = checkBox2.Checked;
		Options._g4028._g4098 = checkBox8.Checked;
		Options._g4028._g4100 = checkBox7.Checked;
		Options._g4028._g4102 = checkBox14.Checked;
		Options._g4028._g4104 = checkBox11.Checked;
		Options._g4028.Copyright_LorriVik_g4106 = checkBox13.Checked;
		Options._g4028.Copyright_LorriVik_g3596 = checkBox9.Checked;
		Options._g4028._g4108 = checkBox10.Checked;
		Options._g4028.Copyright_LorriVik_g4111 = checkBox12.Checked;
		Options._g4028._g4113 = checkBox16.Checked;
		Options._g4028._g4115 = checkBox15.Checked;
		Options._g4028._g4117 = checkBox35.Checked;
		Options._g4028._g4119 = checkBox34.Checked;
		Options._g4028.Copyright_LorriVik_g4121 = checkBox33.Checked;
		Options._g4028._g4123 = checkBox32.Checked;
		Options._g4028._g4125 = checkBox37.Checked;
		Options._g4028._g4127 = checkBox36.Checked;
		Options._g4028._g4129 = checkBox39.Checked;
		Options._g4028.Copyright_LorriVik_g4131 = checkBox38.Checked;
		Options._g4028._g4133 = checkBox41.Checked;
		Options._g4028._g4135 = checkBox40.Checked;
		Options._g4028._g4137 = checkBox43.Checked;
		Options._g4028._g4139 = checkBox42.Checked;
		Options._g4028.Copyright_LorriVik_g4141 = checkBox44.Checked;
		Options._g4028._g4143 = checkBox46.Checked;
		Options._g4028._g4145 = checkBox45.Checked;
		Options._g4028._g4147 = checkBox48.Checked;
		Options._g4028._g4149 = checkBox47.Checked;
		Options._g4028.Copyright_LorriVik_g4151 = checkBox50.Checked;
		Options._g4028._g4153 = checkBox49.Checked;
		Options._g4028._g3597 = checkBox52.Checked;
		Options._g4028.Copyright_LorriVik_g4156 = checkBox51.Checked;
		Options._g4028._g4158 = checkBox31.Checked;
		Options._g4028._g3645 = checkBox30.Checked;
		Options._g4028.Copyright_LorriVik_g4161 = checkBox29.Checked;
		Options._g4028._g3594 = checkBox28.Checked;
		Options._g4028._g4164 = checkBox27.Checked;
		Options._g4028.Copyright_LorriVik_g4166 = checkBox26.Checked;
		Options._g4028._g4168 = checkBox25.Checked;
		Options._g4028._g4170 = checkBox24.Checked;
		Options._g4028._g4172 = checkBox23.Checked;
		Options._g4028._g4174 = checkBox22.Checked;
		Options._g4028.Copyright_LorriVik_g4176 = checkBox21.Checked;
		Options._g4028._g4178 = checkBox20.Checked;
		Options._g4028.Copyright_LorriVik_g3636 = checkBox19.Checked;
		Options._g4028._g3637 = checkBox18.Checked;
		Options._g4028.Copyright_LorriVik_g3641 = checkBox17.Checked;
		Options._g4028.Copyright_LorriVik_g4046 = checkBox53.Checked;
		// DialogResult is set before Close so that the code that opened the dialog sees OK once
		// the dialog returns.
		DialogResult = DialogResult.OK;
		Close();
	}

	/// <summary>
	/// Closes without touching Options._g4028, so every change made in the dialog is dropped.
	/// </summary>
	private void cancelButton_Click(object sender, EventArgs e)
	{
		Close();
	}

	/// <summary>
	/// This and the twelve handlers after it follow one rule. The child box is enabled only while
	/// its parent is checked, and unchecking the parent also clears the child. For example,
	/// unchecking checkBox7 disables and clears checkBox14, so OK then stores false in both _g4100
	/// and _g4102.
	/// </summary>
	private void checkBox7_CheckedChanged(object sender, EventArgs e)
	{
		checkBox14.Enabled = checkBox7.Checked;
		// Clearing is needed because disabling a box leaves its Checked value unchanged, and
		// okButton_Click would still save true for the child. Checking the parent again re-enables
		// the child but leaves it unchecked.
		if (!checkBox7.Checked)
			checkBox14.Checked = false;
	}

	/// <summary>
	/// Same rule, with checkBox11 as parent of checkBox13; okButton_Click saves checkBox11 to
	/// _g4104.
	/// </summary>
	private void checkBox11_CheckedChanged(object sender, EventArgs e)
	{
		checkBox13.Enabled = checkBox11.Checked;
		if (!checkBox11.Checked)
			checkBox13.Checked = false;
	}

	/// <summary>
	/// These handlers run only when a parent's Checked value changes, so this code gives the
	/// children no starting Enabled state when the dialog opens.
	/// </summary>
	private void checkBox9_CheckedChanged(object sender, EventArgs e)
	{
		checkBox12.Enabled = checkBox9.Checked;
		if (!checkBox9.Checked)
			checkBox12.Checked = false;
	}

	/// <summary>
	/// Same rule, with checkBox16 as parent of checkBox15, saved to _g4113 and _g4115.
	/// </summary>
	private void checkBox16_CheckedChanged(object sender, EventArgs e)
	{
		checkBox15.Enabled = checkBox16.Checked;
		if (!checkBox16.Checked)
			checkBox15.Checked = false;
	}

	/// <summary>
	/// Same rule, with checkBox35 as parent of checkBox34, saved to _g4117 and _g4119.
	/// </summary>
	private void checkBox35_CheckedChanged(object sender, EventArgs e)
	{
		checkBox34.Enabled = checkBox35.Checked;
		if (!checkBox35.Checked)
			checkBox34.Checked = false;
	}

	private void checkBox33_CheckedChanged(object sender, EventArgs e)
	{
		checkBox32.Enabled = checkBox33.Checked;
		if (!checkBox33.Checked)
			checkBox32.Checked = false;
	}

	private void checkBox37_CheckedChanged(object sender, EventArgs e)
	{
		checkBox36.Enabled = checkBox37.Checked;
		if (!checkBox37.Checked)
			checkBox36.Checked = false;
	}

	private void checkBox39_CheckedChanged(object sender, EventArgs e)
	{
		checkBox38.Enabled = checkBox39.Checked;
		if (!checkBox39.Checked)
			checkBox38.Checked = false;
	}

	private void checkBox41_CheckedChanged(object sender, EventArgs e)
	{
		checkBox40.Enabled = checkBox41.Checked;
		if (!checkBox41.Checked)
			checkBox40.Checked = false;
	}

	private void checkBox43_CheckedChanged(object sender, EventArgs e)
	{
		checkBox42.Enabled = checkBox43.Checked;
		if (!checkBox43.Checked)
			checkBox42.Checked = false;
	}

	private void checkBox46_CheckedChanged(object sender, EventArgs e)
	{
		checkBox45.Enabled = checkBox46.Checked;
		if (!checkBox46.Checked)
			checkBox45.Checked = false;
	}

	private void checkBox50_CheckedChanged(object sender, EventArgs e)
	{
		checkBox49.Enabled = checkBox50.Checked;
		if (!checkBox50.Checked)
			checkBox49.Checked = false;
	}

	/// <summary>
	/// Same rule for the last pair, with checkBox52 as parent of checkBox51; okButton_Click saves
	/// checkBox52 to _g3597.
	/// </summary>
	private void checkBox52_CheckedChanged(object sender, EventArgs e)
	{
		checkBox51.Enabled = checkBox52.Checked;
		if (!checkBox52.Checked)
			checkBox51.Checked = false;
	}

	/// <summary>
	/// components is released only on an explicit dispose. base.Dispose runs in every case so the
	/// form frees its own resources.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();
		base.Dispose(disposing);
	}
}
