/*
 * Shows two FindValuesView panes side by side in a SplitContainer, each with its own context menu
 * for copying and finding the next match. The right header label follows the splitter.
 * PositionRightHeaderLabel runs when the splitter moves and on resize, unless
 * Module1.MatchingFilesSuppressResize turned resize handling off once the form was shown. Escape
 * closes the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace csConvert
{
	internal class FindMatchingFilesForm : BaseForm
	{
		/// <summary>
		/// Set only in OnShown, so resizes during loading always reposition the label.
		/// </summary>
		private bool suppressResize;
		private readonly FindValuesView rightView;
		private readonly FindValuesView leftView;

		private IContainer components;
		private Panel buttonPanel;
		private Label descriptionLabel;
		private TextBox descriptionTextBox;
		private Label rightHeaderLabel;
		private Label leftHeaderLabel;
		private ContextMenuStrip leftContextMenu;
		private ToolStripMenuItem leftCopyMenuItem;
		private ToolStripMenuItem leftFindNextMenuItem;
		private ContextMenuStrip rightContextMenu;
		private ToolStripMenuItem rightCopyMenuItem;
		private ToolStripMenuItem rightFindNextMenuItem;
		private Button closeButton;
		private SplitContainer splitContainer;
		private RichTextBox leftTextBox;
		private RichTextBox rightTextBox;

		private void PositionRightHeaderLabel()
		{
			// Places the label just past the splitter; a splitter distance of 300 puts it at 300
			// plus Module1.SplitterLabelOffset.
			rightHeaderLabel.Left = splitContainer.SplitterDistance + Module1.SplitterLabelOffset;
		}

		private void SplitContainer_SplitterMoved(object sender, SplitterEventArgs e)
		{
			PositionRightHeaderLabel();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			if (!suppressResize)
			{
				PositionRightHeaderLabel();
			}

			this.Invalidate();
			// Runs on every resize, even when repositioning is suppressed, giving the left text
			// box half the form's outer width.
			leftTextBox.Width = this.Width / 2;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			suppressResize = Module1.MatchingFilesSuppressResize != 0;
		}

		private void LeftCopyMenuItem_Click(object sender, EventArgs e)
		{
			leftView.RunCommand(EditorCommand.Copy);
		}

		/// <summary>
		/// HasSearchText is static and so shared by both panes; without search text the find-next
		/// item does nothing.
		/// </summary>
		private void LeftFindNextMenuItem_Click(object sender, EventArgs e)
		{
			if (FindValuesView.HasSearchText)
			{
				leftView.FindNext();
			}
		}

		private void RightCopyMenuItem_Click(object sender, EventArgs e)
		{
			rightView.RunCommand(EditorCommand.Copy);
		}

		private void RightFindNextMenuItem_Click(object sender, EventArgs e)
		{
			if (FindValuesView.HasSearchText)
			{
				rightView.FindNext();
			}
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
		}

		/// <summary>
		/// Empty handler that swallows any event wired to it.
		/// </summary>
		private void IgnoreEvent(object sender, EventArgs e)
		{
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			if (e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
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
