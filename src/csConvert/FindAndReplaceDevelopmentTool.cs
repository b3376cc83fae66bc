/*
 * Lets the user reorder, delete and open for editing the find-and-replace rules shown as rows in a
 * ListView, with each column describing one rule setting. Selection changes drive
 * UpdateEditButtons and UpdateMoveButtons. These enable edit and details only for a single
 * selection, and the move buttons only where that row can move. The layout is refreshed through
 * fileIO on load and on resize. Resizes after the form is shown are skipped when
 * Module1.FindReplaceSuppressResize is non-zero. Closing passes the form to FormStateStore.Save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;


namespace csConvert
{
	internal partial class FindAndReplaceDevelopmentTool : BaseForm
	{
		/// <summary>
		/// Names the rule columns in the same order as the column header fields declared below.
		/// </summary>
		private enum enumColumn
		{
			ActiveColumn,
			RegexColumn,
			FindTextColumn,
			ReplacementTextColumn,
			TimingColumn,
			MatchCaseColumn,
			MatchWholeWordColumn,
			MatchInCommentsColumn,
			MatchInStringLiteralsColumn,
		}

		private const string PostConversionText = "Post-conversion";
		private const string PreConversionText = "Pre-conversion";

		/// <summary>
		/// Can be null; OnLoad and OnResize both check it before calling Refresh.
		/// </summary>
		private readonly FindAndReplaceFileIO fileIO;
		/// <summary>
		/// Read from Module1 only in OnShown, so it stays false for resizes that happen while the
		/// form is still loading.
		/// </summary>
		private bool suppressResize;

		private IContainer components;
		private Panel buttonPanel;
		private Button editButton;
		private ListView rulesListView;
		private ColumnHeader activeColumnHeader;
		private ColumnHeader regexColumnHeader;
		private ColumnHeader findTextColumnHeader;
		private ColumnHeader replacementTextColumnHeader;
		private ColumnHeader timingColumnHeader;
		private ColumnHeader matchCaseColumnHeader;
		private ColumnHeader matchWholeWordColumnHeader;
		private ColumnHeader matchInCommentsColumnHeader;
		private ColumnHeader matchInStringLiteralsColumnHeader;
		private Button moveDownButton;
		private Button moveUpButton;
		private Button detailsButton;
		private Button deleteButton;
		private Button okButton;
		private Button cancelButton;

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);

			// Saved without checking e.Cancel, so this also runs when a handler cancels the close.
			FormStateStore.Save(this);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			suppressResize = Module1.FindReplaceSuppressResize != 0;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			if (!suppressResize)
			{
				if (fileIO != null)
					fileIO.Refresh();
			}

			// Repaints on every resize, whether or not the refresh was suppressed.
			this.Invalidate();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			if (fileIO != null)
				fileIO.Refresh();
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

		private void UpdateMoveButtons()
		{
			// Up needs exactly one selected row that is not the first, and down one that is not
			// the last; for example, among five rows the row at index 4 disables down.
			moveUpButton.Enabled = rulesListView.SelectedItems.Count == 1 && rulesListView.SelectedItems[0].Index > 0;
			moveDownButton.Enabled = rulesListView.SelectedItems.Count == 1 && rulesListView.SelectedItems[0].Index < rulesListView.Items.Count - 1;
		}

		private void MoveDownButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (rulesListView.SelectedItems.Count == 1)
				{
					var selectedItem = rulesListView.SelectedItems[0];
					var index = selectedItem.Index;
					// The row is removed and reinserted one place lower. For a row at index 2 of
					// 5, removal leaves 4 rows and insertion at 3 puts it after its former lower
					// neighbour. UpdateMoveButtons disables this button for the last row, so index
					// + 1 stays within the shortened list.
					rulesListView.Items.RemoveAt(selectedItem.Index);
					rulesListView.Items.Insert(index + 1, selectedItem);

					// Re-evaluated because the moved row may now be first or last.
					UpdateMoveButtons();
				}
			}
			catch (Exception)
			{
			}
		}

		private void MoveUpButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (rulesListView.SelectedItems.Count == 1)
				{
					var selectedItem = rulesListView.SelectedItems[0];
					var index = selectedItem.Index;
					rulesListView.Items.RemoveAt(selectedItem.Index);
					// Mirror of moving down: reinserting at index - 1 puts the row above its
					// former upper neighbour, and the button is disabled for the first row so
					// index - 1 stays at least zero.
					rulesListView.Items.Insert(index - 1, selectedItem);

					UpdateMoveButtons();
				}
			}
			catch (Exception)
			{
			}
		}

		private void UpdateEditButtons()
		{
			editButton.Enabled = rulesListView.SelectedItems.Count == 1;
			detailsButton.Enabled = rulesListView.SelectedItems.Count == 1;
		}

		private void EditButton_Click(object sender, EventArgs e)
		{
			EditSelectedItem();
		}

		/// <summary>
		/// Both the edit and details buttons lead to the same EditSelectedItem call.
		/// </summary>
		private void DetailsButton_Click(object sender, EventArgs e)
		{
			EditSelectedItem();
		}

		private void DeleteButton_Click(object sender, EventArgs e)
		{
			// Acts only when exactly one row is selected; with several rows selected nothing is
			// deleted.
			if (rulesListView.SelectedItems.Count == 1)
			{
				// Removing the row drops it from SelectedItems, which ends the loop after one
				// pass. The buttons are then refreshed for the empty selection.
				while (rulesListView.SelectedItems.Count == 1)
				{
					rulesListView.SelectedItems[0].Remove();
					UpdateEditButtons();
					UpdateMoveButtons();
				}
			}
		}

		/// <summary>
		/// Keeps all four selection-dependent buttons in step with the current selection.
		/// </summary>
		private void RulesListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateEditButtons();
			UpdateMoveButtons();
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
