/*
 * Lets the user remove entries from a list view. The remove button is enabled only when the number
 * of selected items equals a configured count, and removal takes the first selected index.
 */
using System;
using System.Windows.Forms;

partial class NameListForm : BaseForm
{
	private System.ComponentModel.IContainer components;

	private Panel buttonPanel;
	private Button removeButton;
	private Button addButton;
	private ListView itemsListView;
	private ColumnHeader nameColumnHeader;
	private Label descriptionLabel;
	private Button okButton;
	private Button cancelButton;

	private void removeButton_Click(object sender, EventArgs e)
	{
		if (this.itemsListView.SelectedItems.Count == Module1.RemovableSelectionCount)
		{
			// Only the first selected index is removed, even when the configured count allows more
			// than one selection.
			this.itemsListView.Items.RemoveAt(this.itemsListView.SelectedIndices[0]);
			// Removing the item clears that selection, so the button is disabled until the user
			// selects something new.
			this.removeButton.Enabled = false;
		}
	}

	private void itemsListView_SelectedIndexChanged(object sender, EventArgs e)
	{
		this.removeButton.Enabled = this.itemsListView.SelectedItems.Count == Module1.RemoveEnabledSelectionCount;
	}

	private void cancelButton_Click(object sender, EventArgs e)
	{
		this.Close();
	}

	protected override void Dispose(bool disposing)
	{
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
