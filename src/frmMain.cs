/*
 * Builds the main window's controls, then lets its partial parts add their menus and handlers;
 * other code drives it through the status-bar and progress methods. The project conversion's
 * progress calls use ShowProgress, SetProgressMaximum and SetProgressValue, Cancel sets
 * App.Cancelled, and HideProgress undoes what ShowProgress turned on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The main window: the Visual Basic source pane and the converted C# pane with the Convert and
/// Cancel commands, the status bar with its progress bar, and the File, Samples, Options and Help
/// menus. The rest of the program reaches it as MainModule.frmMain (and the other names joined to
/// it in GlobalUsings.cs).
/// </summary>
internal partial class frmMain : BaseForm
{
	private MenuStrip mainMenu;
	private ToolStripMenuItem fileMenu;
	internal ToolStripMenuItem samplesMenu;
	internal ToolStripMenuItem optionsMenu;
	private ToolStripMenuItem helpMenu;
	private ToolStripMenuItem exitMenuItem;
	private SplitContainer codePanes;
	private Label sourceLabel;
	private Label convertedLabel;
	internal RichTextBox txtSource;
	internal RichTextBox txtConverted;
	private FlowLayoutPanel commandPanel;
	internal Button btnConvert;
	internal Button btnCancel;
	private StatusStrip statusBar;
	private ToolStripStatusLabel lblStatus;
	private ToolStripStatusLabel lblCurrentFile;
	private ToolStripProgressBar progressBar;

	public frmMain()
	{
		InitializeComponent();
		// Order matters: AddScreenCommands puts Compare and a separator at the top first, then
		// AddFileCommands inserts the file, folder and project commands and a separator above
		// them, giving Convert File, Convert Folder, Convert Project, separator, Compare,
		// separator, Exit.
		AddScreenCommands();
		AddFileCommands();
		_SetButtonTexts();
		_ResetColors();
		_SetStatusBarDefaultTextAndStyle();
		AddOptionCommands();
		AddSnippetCommands();
	}

	public static frmMain Instance => MainModule.frmMain;

	/// <summary>The main window shows one view: the snippet panes.</summary>
	public frmMain ActiveView => this;

	/// <summary>
	/// Docked controls are laid out from the last added to the first, so the menu takes the top,
	/// the status bar the bottom, the command panel sits under the menu and the code panes fill the
	/// rest.
	/// </summary>
	private void InitializeComponent()
	{
		mainMenu = new MenuStrip();
		fileMenu = new ToolStripMenuItem("&File");
		samplesMenu = new ToolStripMenuItem("&Samples");
		optionsMenu = new ToolStripMenuItem("&Options");
		helpMenu = new ToolStripMenuItem("&Help");
		exitMenuItem = new ToolStripMenuItem("E&xit", null, (s, e) => Close());
		codePanes = new SplitContainer();
		sourceLabel = new Label();
		convertedLabel = new Label();
		txtSource = new RichTextBox();
		txtConverted = new RichTextBox();
		commandPanel = new FlowLayoutPanel();
		btnConvert = new Button();
		btnCancel = new Button();
		statusBar = new StatusStrip();
		lblStatus = new ToolStripStatusLabel();
		lblCurrentFile = new ToolStripStatusLabel();
		progressBar = new ToolStripProgressBar();

		fileMenu.DropDownItems.Add(exitMenuItem);
		mainMenu.Items.AddRange(new ToolStripItem[] { fileMenu, samplesMenu, optionsMenu, helpMenu });

		sourceLabel.Text = "Visual Basic code:";
		sourceLabel.Dock = DockStyle.Top;
		convertedLabel.Text = "Converted C# code:";
		convertedLabel.Dock = DockStyle.Top;
		txtSource.Dock = DockStyle.Fill;
		txtSource.AcceptsTab = true;
		txtSource.WordWrap = false;
		txtSource.Font = new Font(FontFamily.GenericMonospace, 10f);
		txtConverted.Dock = DockStyle.Fill;
		txtConverted.ReadOnly = true;
		txtConverted.WordWrap = false;
		txtConverted.Font = new Font(FontFamily.GenericMonospace, 10f);
		codePanes.Dock = DockStyle.Fill;
		codePanes.Orientation = Orientation.Vertical;
		codePanes.Panel1.Controls.Add(txtSource);
		codePanes.Panel1.Controls.Add(sourceLabel);
		codePanes.Panel2.Controls.Add(txtConverted);
		codePanes.Panel2.Controls.Add(convertedLabel);

		btnConvert.AutoSize = true;
		btnCancel.AutoSize = true;
		btnCancel.Enabled = false;
		btnCancel.Click += (s, e) => App.Cancelled = true;
		commandPanel.Dock = DockStyle.Top;
		commandPanel.AutoSize = true;
		commandPanel.Controls.Add(btnConvert);
		commandPanel.Controls.Add(btnCancel);

		lblStatus.Spring = true;
		lblStatus.TextAlign = ContentAlignment.MiddleLeft;
		progressBar.Visible = false;
		statusBar.Items.AddRange(new ToolStripItem[] { lblStatus, lblCurrentFile, progressBar });

		Controls.Add(codePanes);
		Controls.Add(commandPanel);
		Controls.Add(statusBar);
		Controls.Add(mainMenu);
		MainMenuStrip = mainMenu;
		Text = App.ProductName;
		ClientSize = new Size(1000, 650);
		StartPosition = FormStartPosition.CenterScreen;
		Load += (s, e) => codePanes.SplitterDistance = codePanes.Width / 2;
	}

	#region Status bar and progress

	public void SetStatus(string text) => lblStatus.Text = text;

	public void SetCurrentFile(string fileName) => lblCurrentFile.Text = fileName;

	/// <summary>
	/// ProgressBar throws when Value leaves Minimum..Maximum, so the value is clamped: with Maximum
	/// 10, 12 shows as 10.
	/// </summary>
	public void SetProgressValue(int value) => progressBar.Value = Math.Min(Math.Max(value, progressBar.Minimum), progressBar.Maximum);

	public void SetProgressMaximum(int maximum) => progressBar.Maximum = Math.Max(maximum, 0);

	/// <summary>Shows the progress bar for a running job and enables Cancel.</summary>
	public void ShowProgress(string caption)
	{
		// A Cancel left over from an earlier job must not stop this one.
		App.Cancelled = false;
		SetStatus(caption);
		progressBar.Value = 0;
		progressBar.Visible = true;
		btnCancel.Enabled = true;
		btnConvert.Enabled = false;
		UseWaitCursor = true;
	}

	public void HideProgress()
	{
		progressBar.Visible = false;
		btnCancel.Enabled = false;
		btnConvert.Enabled = true;
		UseWaitCursor = false;
		SetCurrentFile("");
	}

	public void _SetStatusBarDefaultTextAndStyle()
	{
		lblStatus.Text = "Enter or paste Visual Basic code and choose Convert.";
		lblCurrentFile.Text = "";
		statusBar.BackColor = SystemColors.Control;
	}

	#endregion

	public void _ResetColors()
	{
		txtSource.BackColor = SystemColors.Window;
		txtSource.ForeColor = SystemColors.WindowText;
		txtConverted.BackColor = SystemColors.Window;
		txtConverted.ForeColor = SystemColors.WindowText;
	}

	public void _SetButtonTexts()
	{
		btnConvert.Text = "&Convert";
		btnCancel.Text = "C&ancel";
	}
}
