/*
 * A modal window that shows a list of source entries next to their converted counterparts in two
 * side-by-side rich text panes, each with its own font, search and context menu. The constructor
 * fills the item picker, and OnLoad then applies any saved fonts. Resizing only changes the layout
 * after OnShown has set formShown. Scrolling either pane calls a helper that moves the other pane
 * to match. Each pane's find commands go through its own TextFinder, while the find-next state is
 * read from the type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

partial class CompareForm : BaseForm
{
	/// <summary>
	/// Stays false until OnShown runs, so resize events raised while the form is being built leave
	/// the pane width alone.
	/// </summary>
	private bool formShown;

	/// <summary>
	/// The initializer lists are replaced by the constructor's arguments, so these fields refer to
	/// the caller's lists.
	/// </summary>
	private readonly List<string> sourceItems = new List<string>();
	private readonly List<string> convertedItems = new List<string>();
	private readonly TextFinder sourceFinder;
	private readonly TextFinder convertedFinder;
	private System.ComponentModel.IContainer components;

	private Panel textPanel;
	private ContextMenuStrip sourceContextMenu;
	private ToolStripMenuItem sourceCopyMenuItem;
	private ToolStripMenuItem sourceFindNextMenuItem;
	private ContextMenuStrip convertedContextMenu;
	private ToolStripMenuItem convertedCopyMenuItem;
	private ToolStripMenuItem convertedFindNextMenuItem;
	private ToolStripSeparator convertedSeparator1;
	private ToolStripMenuItem convertedFindMenuItem;
	private ToolStripSeparator convertedSeparator2;
	private ToolStripMenuItem convertedFontMenuItem;
	private ToolStripMenuItem convertedCopyAllMenuItem;
	private ComboBox itemsComboBox;
	private Label itemLabel;
	private Label sourceLabel;
	private Label convertedLabel;
	private Panel buttonPanel;
	private Button closeButton;
	private ToolStripMenuItem sourceCopyAllMenuItem;
	private SplitContainer splitContainer;
	private RichTextBox sourceTextBox;
	private RichTextBox convertedTextBox;

	public CompareForm(List<string> sourceList, List<string> convertedList)
	{
		this.InitializeComponent();
		this.textPanel.Anchor = (AnchorStyles)Module1.TextPanelAnchor;
		this.itemsComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		// Each pane has its own finder, so a search in one pane keeps its own search in that box.
		this.sourceFinder = new TextFinder(this.sourceTextBox, this);
		this.convertedFinder = new TextFinder(this.convertedTextBox, this);
		this.sourceItems = sourceList;
		this.convertedItems = convertedList;
		// Entries are added in list order, so each index in the combo box matches the same index
		// in sourceItems.
		for (int i = 0; i < sourceList.Count; i++)
		{
			this.itemsComboBox.Items.Add(sourceList[i]);
		}

		// The copy and find-next commands start disabled; the find handlers enable find-next once
		// a search makes it available.
		this.sourceCopyMenuItem.Enabled = false;
		this.sourceFindNextMenuItem.Enabled = false;
		this.convertedCopyMenuItem.Enabled = false;
		this.convertedFindNextMenuItem.Enabled = false;
		this.convertedCopyAllMenuItem.Enabled = false;
		this.sourceCopyAllMenuItem.Enabled = false;
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);

		// A null saved font leaves the font from the designer in place.
		var font = FontSettings.SourceFont;
		if (font != null)
		{
			this.sourceTextBox.Font = font;
		}
		var font2 = FontSettings.ConvertedFont;
		if (font2 != null)
		{
			this.convertedTextBox.Font = font2;
		}
	}

	protected override void OnShown(EventArgs e)
	{
		base.OnShown(e);

		// Resizing stays off for the whole session when the flag is zero.
		this.formShown = Module1.ResizeEnabledFlag != 0; // need to do this here or else the panel width doesn't work
	}

	protected override void OnResize(EventArgs e)
	{
		base.OnResize(e);

		if (this.formShown)
		{
			// Width is an integer, so the division drops any remainder: a panel 801 wide with a
			// divisor of 2 gives 400.
			this.sourceTextBox.Width = this.textPanel.Width / Module1.PanelWidthDivisor;
			this.PositionConvertedLabel();

			this.Invalidate();
		}
	}

	private void sourceFontMenuItem_Click(object sender, EventArgs e)
	{
		var font = FontSettings.ChooseFont(this.sourceTextBox.Font, this);
		// Nothing changes when the dialog returns null or the font the pane already has.
		if (font != null && font != this.sourceTextBox.Font)
		{
			this.sourceTextBox.Font = font;
			FontSettings.SaveSourceFont(font);

			// The highlight runs again after a font change, but only while the text is no longer
			// than the limit.
			if (this.sourceTextBox.Text.Length <= Module1.MaxSourceHighlightLength) // else it takes seemingly forever for long ASPX pages or C# files
			{
				RichTextHelper.Highlight(this.sourceTextBox, this.sourceTextBox.Text, Keywords.SourceKeywords, Keywords.SourceTypes, Language.Source, App.SourceColors);
			}
		}
	}

	private void convertedFontMenuItem_Click(object sender, EventArgs e)
	{
		var font = FontSettings.ChooseFont(this.convertedTextBox.Font, this);
		if (font != null && font != this.convertedTextBox.Font)
		{
			this.convertedTextBox.Font = font;
			FontSettings.SaveConvertedFont(font);

			if (this.convertedTextBox.Text.Length <= Module1.MaxConvertedHighlightLength) // else it takes seemingly forever for long ASPX pages or C# files
			{
				RichTextHelper.Highlight(this.convertedTextBox, this.convertedTextBox.Text, Keywords.ConvertedKeywords, Keywords.ConvertedTypes, Language.Converted, App.ConvertedColors);
			}
		}
	}

	private void splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
	{
		this.PositionConvertedLabel();
	}

	private void PositionConvertedLabel()
	{
		// Runs on resize as well as on splitter moves, so the label keeps the same offset from the
		// splitter.
		this.convertedLabel.Left = this.splitContainer.SplitterDistance + Module1.ConvertedLabelOffset;
	}

	private void sourceTextBox_VScroll(object sender, EventArgs e)
	{
		// The pane that scrolled is passed second and the pane to move first; the converted
		// handler swaps them.
		RichTextHelper.SyncScrollPosition(this.convertedTextBox, this.sourceTextBox);
	}

	private void convertedTextBox_VScroll(object sender, EventArgs e)
	{
		RichTextHelper.SyncScrollPosition(this.sourceTextBox, this.convertedTextBox);
	}

	private void convertedFindMenuItem_Click(object sender, EventArgs e)
	{
		this.convertedFinder.Find((FindMode)Module1.ConvertedFindMode);
		// CanFindNext is read through the type, so both panes read one shared value and not a
		// value for each finder.
		this.convertedFindNextMenuItem.Enabled = TextFinder.CanFindNext;
	}

	private void convertedFindNextMenuItem_Click(object sender, EventArgs e)
	{
		// Checked again here, since the shared value may have changed after a search in the other
		// pane.
		if (TextFinder.CanFindNext)
		{
			this.convertedFinder.FindNext();
		}
	}

	private void sourceFindMenuItem_Click(object sender, EventArgs e)
	{
		this.sourceFinder.Find((FindMode)Module1.SourceFindMode);
		this.sourceFindNextMenuItem.Enabled = TextFinder.CanFindNext;
	}

	private void sourceFindNextMenuItem_Click(object sender, EventArgs e)
	{
		if (TextFinder.CanFindNext)
		{
			this.sourceFinder.FindNext();
		}
	}

	private void closeButton_Click(object sender, EventArgs e)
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
