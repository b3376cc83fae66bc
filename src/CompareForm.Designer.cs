using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>The compare window's layout and the handlers its code leaves out: choosing a file pair
/// and the Copy / Copy All commands of each pane.</summary>
partial class CompareForm
{
	private ToolStripMenuItem sourceFindMenuItem;
	private ToolStripMenuItem sourceFontMenuItem;

	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		itemLabel = new Label();
		itemsComboBox = new ComboBox();
		textPanel = new Panel();
		sourceLabel = new Label();
		convertedLabel = new Label();
		splitContainer = new SplitContainer();
		sourceTextBox = new RichTextBox();
		convertedTextBox = new RichTextBox();
		sourceContextMenu = new ContextMenuStrip(components);
		sourceCopyMenuItem = new ToolStripMenuItem("&Copy", null, sourceCopyMenuItem_Click);
		sourceCopyAllMenuItem = new ToolStripMenuItem("Copy &All", null, sourceCopyAllMenuItem_Click);
		sourceFindMenuItem = new ToolStripMenuItem("&Find...", null, sourceFindMenuItem_Click);
		sourceFindNextMenuItem = new ToolStripMenuItem("Find &Next", null, sourceFindNextMenuItem_Click);
		sourceFontMenuItem = new ToolStripMenuItem("F&ont...", null, sourceFontMenuItem_Click);
		convertedContextMenu = new ContextMenuStrip(components);
		convertedCopyMenuItem = new ToolStripMenuItem("&Copy", null, convertedCopyMenuItem_Click);
		convertedCopyAllMenuItem = new ToolStripMenuItem("Copy &All", null, convertedCopyAllMenuItem_Click);
		convertedSeparator1 = new ToolStripSeparator();
		convertedFindMenuItem = new ToolStripMenuItem("&Find...", null, convertedFindMenuItem_Click);
		convertedFindNextMenuItem = new ToolStripMenuItem("Find &Next", null, convertedFindNextMenuItem_Click);
		convertedSeparator2 = new ToolStripSeparator();
		convertedFontMenuItem = new ToolStripMenuItem("F&ont...", null, convertedFontMenuItem_Click);
		buttonPanel = new Panel();
		closeButton = new Button();

		sourceFindNextMenuItem.ShortcutKeys = Keys.F3;
		convertedFindNextMenuItem.ShortcutKeys = Keys.F3;
		sourceContextMenu.Items.AddRange(new ToolStripItem[] { sourceCopyMenuItem, sourceCopyAllMenuItem, new ToolStripSeparator(), sourceFindMenuItem, sourceFindNextMenuItem, new ToolStripSeparator(), sourceFontMenuItem });
		convertedContextMenu.Items.AddRange(new ToolStripItem[] { convertedCopyMenuItem, convertedCopyAllMenuItem, convertedSeparator1, convertedFindMenuItem, convertedFindNextMenuItem, convertedSeparator2, convertedFontMenuItem });

		itemLabel.Text = "File:";
		itemLabel.Location = new Point(12, 15);
		itemLabel.AutoSize = true;
		itemsComboBox.Name = "itemsComboBox";
		itemsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		itemsComboBox.Location = new Point(50, 12);
		itemsComboBox.Size = new Size(938, 21);
		itemsComboBox.SelectedIndexChanged += itemsComboBox_SelectedIndexChanged;

		foreach (RichTextBox box in new[] { sourceTextBox, convertedTextBox })
		{
			box.Dock = DockStyle.Fill;
			box.ReadOnly = true;
			box.BackColor = SystemColors.Window;
			box.WordWrap = false;
			box.HideSelection = false;
			box.Font = new Font(FontFamily.GenericMonospace, 10f);
		}
		sourceTextBox.Name = "sourceTextBox";
		sourceTextBox.ContextMenuStrip = sourceContextMenu;
		sourceTextBox.VScroll += sourceTextBox_VScroll;
		convertedTextBox.Name = "convertedTextBox";
		convertedTextBox.ContextMenuStrip = convertedContextMenu;
		convertedTextBox.VScroll += convertedTextBox_VScroll;
		splitContainer.Location = new Point(0, 20);
		splitContainer.Size = new Size(976, 560);
		splitContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		splitContainer.SplitterDistance = 488;
		splitContainer.Panel1.Controls.Add(sourceTextBox);
		splitContainer.Panel2.Controls.Add(convertedTextBox);
		splitContainer.SplitterMoved += splitContainer_SplitterMoved;
		sourceLabel.Text = "Visual Basic:";
		sourceLabel.Location = new Point(0, 2);
		sourceLabel.AutoSize = true;
		convertedLabel.Text = "C#:";
		convertedLabel.Location = new Point(494, 2);
		convertedLabel.AutoSize = true;
		textPanel.Location = new Point(12, 42);
		textPanel.Size = new Size(976, 580);
		textPanel.Controls.Add(splitContainer);
		textPanel.Controls.Add(sourceLabel);
		textPanel.Controls.Add(convertedLabel);

		closeButton.Text = "Close";
		closeButton.DialogResult = DialogResult.Cancel;
		closeButton.Location = new Point(913, 8);
		closeButton.Click += closeButton_Click;
		buttonPanel.Dock = DockStyle.Bottom;
		buttonPanel.Size = new Size(1000, 40);
		buttonPanel.Controls.Add(closeButton);

		Controls.AddRange(new Control[] { itemLabel, itemsComboBox, textPanel, buttonPanel });
		CancelButton = closeButton;
		ClientSize = new Size(1000, 670);
		MinimizeBox = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = "Compare Source and Converted Files";
		Load += CompareForm_Load;
	}

	/// <summary>Opens on the first file pair.</summary>
	private void CompareForm_Load(object sender, EventArgs e)
	{
		if (itemsComboBox.Items.Count > 0)
			itemsComboBox.SelectedIndex = 0;
	}

	/// <summary>Shows the chosen source file and the file converted from it, coloured unless long.</summary>
	private void itemsComboBox_SelectedIndexChanged(object sender, EventArgs e)
	{
		int index = itemsComboBox.SelectedIndex;
		try
		{
			ShowFile(sourceTextBox, sourceItems[index], Module1.MaxSourceHighlightLength, Keywords.SourceKeywords, Keywords.SourceTypes, Language.Source, App.SourceColors);
			ShowFile(convertedTextBox, convertedItems[index], Module1.MaxConvertedHighlightLength, Keywords.ConvertedKeywords, Keywords.ConvertedTypes, Language.Converted, App.ConvertedColors);
		}
		catch (IOException ex)
		{
			Messages.Error(this, ex.Message);
		}
		catch (UnauthorizedAccessException ex)
		{
			Messages.Error(this, ex.Message);
		}
		sourceCopyMenuItem.Enabled = sourceCopyAllMenuItem.Enabled = sourceTextBox.TextLength > 0;
		convertedCopyMenuItem.Enabled = convertedCopyAllMenuItem.Enabled = convertedTextBox.TextLength > 0;
		sourceFindNextMenuItem.Enabled = convertedFindNextMenuItem.Enabled = TextFinder.CanFindNext;
	}

	private static void ShowFile(RichTextBox box, string path, int maxHighlightLength, System.Collections.Generic.HashSet<string> keywords, System.Collections.Generic.HashSet<string> types, CodeLanguage language, System.Collections.Generic.Dictionary<SnippetColorItem, Color> colors)
	{
		box.Clear();
		string text = File.ReadAllText(path);
		if (text.Length <= maxHighlightLength)
			RichTextHelper.Highlight(box, text, keywords, types, language, colors);
		else
			box.Text = text;
	}

	private void sourceCopyMenuItem_Click(object sender, EventArgs e) => sourceTextBox.Copy();

	private void sourceCopyAllMenuItem_Click(object sender, EventArgs e) => Clipboard.SetText(sourceTextBox.Text);

	private void convertedCopyMenuItem_Click(object sender, EventArgs e) => convertedTextBox.Copy();

	private void convertedCopyAllMenuItem_Click(object sender, EventArgs e) => Clipboard.SetText(convertedTextBox.Text);
}
