/*
 * Dialog that copies its text boxes into the shared options object when OK is pressed and discards
 * them on Cancel. Which field the fourth box fills depends on App._g25.
 */
using _g8;
using _g57;
using System;
using System.Windows.Forms;
using Mono.Cecil;
using MonoInterface;
using Trill.Controls;
using InstantCSharp;

internal class OptionsForm : _g915
{
	private System.ComponentModel.IContainer components;
	private Button button1;
	private Button button2;
	private Panel panel1;
	private TextBox textBox1;
	private Label label1;
	private TextBox textBox2;
	private Label label2;
	private Label label3;
	private TextBox textBox3;
	private Label label4;
	private Label label5;
	private TextBox textBox4;
	private Label label6;
	/// <summary>
	/// When App._g25 is set, textBox4 and textBox3 go to two fields; otherwise textBox4 alone goes
	/// to a different field. Only textBox1 and textBox2 are trimmed. DialogResult is set before
	/// Close, so a modal caller sees OK.
	/// </summary>
	private void OkButton_Click(object sender, EventArgs e)
	{
		if (App._g25)
		{
			Options.Copyright_LorriVik_g941.Copyright_LorriVik_g946 = textBox4.Text;
			Options.Copyright_LorriVik_g941._g948 = textBox3.Text;
		}
		else
			Options.Copyright_LorriVik_g941._g950 = textBox4.Text;
		Options.Copyright_LorriVik_g941._g962 = textBox2.Text.Trim();
		Options.Copyright_LorriVik_g941._g964 = textBox1.Text.Trim();
		DialogResult = DialogResult.OK;
		Close();
	}
	/// <summary>
	/// Saves nothing, so the options keep their prior values.
	/// </summary>
	private void CancelButton_Click(object sender, EventArgs e)
	{
		Close();
	}
	/// <summary>
	/// Disposes the designer component container before the base form.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();
		base.Dispose(disposing);
	}
}
