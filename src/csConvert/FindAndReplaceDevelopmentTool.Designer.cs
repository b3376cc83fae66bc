using System;
using System.Drawing;
using System.Windows.Forms;

namespace csConvert
{
	internal partial class FindAndReplaceDevelopmentTool
	{
		public FindAndReplaceDevelopmentTool()
		{
			InitializeComponent();
		}

		/// <summary>The rules list with its nine columns in enumColumn's order, the Edit, Details,
		/// Delete, Move Up and Move Down buttons beside it and Cancel below them (the controls the
		/// form's code uses; OK has no handler). The buttons that need one selected rule start
		/// disabled.</summary>
		private void InitializeComponent()
		{
			rulesListView = new ListView();
			activeColumnHeader = new ColumnHeader();
			regexColumnHeader = new ColumnHeader();
			findTextColumnHeader = new ColumnHeader();
			replacementTextColumnHeader = new ColumnHeader();
			timingColumnHeader = new ColumnHeader();
			matchCaseColumnHeader = new ColumnHeader();
			matchWholeWordColumnHeader = new ColumnHeader();
			matchInCommentsColumnHeader = new ColumnHeader();
			matchInStringLiteralsColumnHeader = new ColumnHeader();
			editButton = new Button();
			detailsButton = new Button();
			deleteButton = new Button();
			moveUpButton = new Button();
			moveDownButton = new Button();
			cancelButton = new Button();
			SuspendLayout();

			activeColumnHeader.Text = "Active";
			regexColumnHeader.Text = "Regex";
			findTextColumnHeader.Text = "Find Text";
			findTextColumnHeader.Width = 120;
			replacementTextColumnHeader.Text = "Replacement Text";
			replacementTextColumnHeader.Width = 120;
			timingColumnHeader.Text = "Timing";
			matchCaseColumnHeader.Text = "Match Case";
			matchWholeWordColumnHeader.Text = "Match Whole Word";
			matchInCommentsColumnHeader.Text = "Match In Comments";
			matchInStringLiteralsColumnHeader.Text = "Match In String Literals";
			rulesListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			rulesListView.Columns.AddRange(new ColumnHeader[] { activeColumnHeader, regexColumnHeader, findTextColumnHeader, replacementTextColumnHeader, timingColumnHeader, matchCaseColumnHeader, matchWholeWordColumnHeader, matchInCommentsColumnHeader, matchInStringLiteralsColumnHeader });
			rulesListView.FullRowSelect = true;
			rulesListView.HideSelection = false;
			rulesListView.Location = new Point(12, 12);
			rulesListView.Name = "rulesListView";
			rulesListView.Size = new Size(560, 300);
			rulesListView.View = View.Details;
			rulesListView.SelectedIndexChanged += RulesListView_SelectedIndexChanged;
			editButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			editButton.Enabled = false;
			editButton.Location = new Point(584, 12);
			editButton.Name = "editButton";
			editButton.Text = "Edit";
			editButton.Click += EditButton_Click;
			detailsButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			detailsButton.Enabled = false;
			detailsButton.Location = new Point(584, 41);
			detailsButton.Name = "detailsButton";
			detailsButton.Text = "Details";
			detailsButton.Click += DetailsButton_Click;
			deleteButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			deleteButton.Location = new Point(584, 70);
			deleteButton.Name = "deleteButton";
			deleteButton.Text = "Delete";
			deleteButton.Click += DeleteButton_Click;
			moveUpButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			moveUpButton.Enabled = false;
			moveUpButton.Location = new Point(584, 99);
			moveUpButton.Name = "moveUpButton";
			moveUpButton.Text = "Move Up";
			moveUpButton.Click += MoveUpButton_Click;
			moveDownButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			moveDownButton.Enabled = false;
			moveDownButton.Location = new Point(584, 128);
			moveDownButton.Name = "moveDownButton";
			moveDownButton.Text = "Move Down";
			moveDownButton.Click += MoveDownButton_Click;
			cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancelButton.Location = new Point(584, 289);
			cancelButton.Name = "cancelButton";
			cancelButton.Text = "Cancel";
			cancelButton.Click += CancelButton_Click;

			Controls.AddRange(new Control[] { rulesListView, editButton, detailsButton, deleteButton, moveUpButton, moveDownButton, cancelButton });
			CancelButton = cancelButton;
			ClientSize = new Size(671, 324);
			Name = "FindAndReplaceDevelopmentTool";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Find and Replace Development Tool";
			ResumeLayout(false);
		}

		/// <summary>Edits the selected rule: a dialog with one box per column of its row, under the
		/// column's header; OK writes the boxes back into the row.</summary>
		private void EditSelectedItem()
		{
			if (rulesListView.SelectedItems.Count != 1)
				return;

			var item = rulesListView.SelectedItems[0];
			while (item.SubItems.Count < rulesListView.Columns.Count)
				item.SubItems.Add("");
			using (var dialog = new BaseForm())
			{
				var boxes = new TextBox[rulesListView.Columns.Count];
				for (int i = 0; i < boxes.Length; i++)
				{
					dialog.Controls.Add(new Label { AutoSize = true, Location = new Point(12, 15 + 26 * i), Text = rulesListView.Columns[i].Text });
					boxes[i] = new TextBox { Location = new Point(160, 12 + 26 * i), Size = new Size(212, 20), Text = item.SubItems[i].Text };
					dialog.Controls.Add(boxes[i]);
				}
				var okButton = new Button { DialogResult = DialogResult.OK, Location = new Point(216, 20 + 26 * boxes.Length), Text = "OK" };
				var cancelButton = new Button { DialogResult = DialogResult.Cancel, Location = new Point(297, 20 + 26 * boxes.Length), Text = "Cancel" };
				dialog.Controls.AddRange(new Control[] { okButton, cancelButton });
				dialog.AcceptButton = okButton;
				dialog.CancelButton = cancelButton;
				dialog.ClientSize = new Size(384, 55 + 26 * boxes.Length);
				dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
				dialog.MaximizeBox = false;
				dialog.MinimizeBox = false;
				dialog.ShowInTaskbar = false;
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.Text = "Edit Rule";
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					for (int i = 0; i < boxes.Length; i++)
						item.SubItems[i].Text = boxes[i].Text;
				}
			}
		}
	}
}
