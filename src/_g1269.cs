/*
 * A list dialog for choosing an application. It closes in one of three ways: opening a selection
 * (button or double-click), requesting an add, or exiting. Each way records its outcome in flags
 * before calling Close, and the caller reads the open outcome through DialogAccepted.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


internal partial class _g1269 : BaseForm
{

	/// <summary>
	/// Set true only by _g1277, so it stays false when the dialog is closed via Exit or Add.
	/// </summary>
	private bool dialogAccepted;
	private bool addApplicationRequested;
	private readonly string applicationPath;
	private readonly ResizablePanel contentView;
	/// <summary>
	/// Stays false until OnShown runs, so OnResize ignores resize events raised before the form is
	/// first displayed.
	/// </summary>
	private bool shown;

	private System.ComponentModel.Container components;
	private System.Windows.Forms.Button buttonExit;
	private System.Windows.Forms.Panel panelApplicationContent;
	private System.Windows.Forms.Button buttonOpenSelectedApplication;
	private System.Windows.Forms.Button buttonEditApplication;
	private System.Windows.Forms.Label labelApplications;
	private System.Windows.Forms.Button buttonBrowse;
	private System.Windows.Forms.Label labelPath;
	private System.Windows.Forms.TextBox textBoxPath;
	private System.Windows.Forms.ListView listViewApplications;
	private System.Windows.Forms.ColumnHeader path;
	private System.Windows.Forms.Button buttonAddApplication;

	public bool DialogAccepted {
		get { return dialogAccepted; }
	}

	private void buttonExit_Click(object sender, System.EventArgs e)
	{
		Close();
	}

	private void buttonOpenApplication_Click(object sender, System.EventArgs e)
	{
		_g1277();
	}

	private void listViewApplications_DoubleClick(object sender, System.EventArgs e)
	{
		_g1277();
	}

	private void buttonAddApplication_Click(object sender, System.EventArgs e)
	{
		addApplicationRequested = Module1.us != 0;
		Close();
	}

	protected override void OnShown(System.EventArgs e)
	{
		base.OnShown(e);
		shown = Module1.ut != 0;
	}

	protected override void OnResize(System.EventArgs e)
	{
		base.OnResize(e);
		// Resizes before the form is shown are skipped; OnLoad has already sized contentView by
		// then.
		if (shown) {
			if (contentView != null) {
				contentView.AdjustSize();
			}
			Invalidate();
		}
	}

	protected override void OnLoad(System.EventArgs e)
	{
		base.OnLoad(e);
		if (contentView != null) {
			contentView.AdjustSize();
		}
	}

	/// <summary>
	/// Opens the selected application: with one application selected, the list closes accepted.
	/// </summary>
	private void _g1277()
	{
		// When the selection count doesn't match Module1.uu, nothing happens and the dialog stays
		// open.
		if (listViewApplications.SelectedItems.Count == Module1.uu) {
			dialogAccepted = true;
			Close();
		}
	}

	private void listViewApplications_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		// Uses the same test as _g1277, so the Open button is enabled exactly when opening would
		// succeed. Edit needs exactly one selected item.
		buttonOpenSelectedApplication.Enabled = listViewApplications.SelectedItems.Count == Module1.uu;
		buttonEditApplication.Enabled = listViewApplications.SelectedItems.Count == 1;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

}
