/*
 * Fills a fixed-size About dialog: InitializeComponent creates and places the controls, then the
 * constructor sets their text from App's constants, the assembly's version and location, and
 * LatestReleases.Server. Clicking that address marks the link visited and hands its text to
 * SiteLinks.Open.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>The About box: product, version and build date, the Free Edition's terms, and the
/// vendor's web site.</summary>
internal partial class About
{
	public About()
	{
		// Must run first, since it creates every control the following lines set.
		InitializeComponent();
		productLabel.Text = App.ProductName + " (Free Edition)";
		versionTextBox.Text = typeof(About).Assembly.GetName().Version + ", built " + App.BuildDate;
		firstInfoLabel.Text = "Converts Visual Basic .NET code to C#: snippets, files, folders and projects.";
		secondInfoLabel.Text = "The Free Edition converts at most the first " + App.FreeEditionLineLimit + " lines of code of each conversion.";
		thirdInfoLabel.Text = "The Premium Edition has no such limit.";
		fourthInfoLabel.Text = "Copyright \u00a9 " + CopyrightInfo.CopyrightYearRange(App.ProductName) + " " + App.CompanyName + ".";
		fifthInfoLabel.Text = "Web site:";
		detailsTextBox.Text = "Runtime: " + System.Environment.Version + "\r\nProgram: " + typeof(About).Assembly.Location;
		webLinkLabel.Text = LatestReleases.Server;
	}

	private void WebLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		webLinkLabel.LinkVisited = true;
		// The link's shown text is itself the address that gets opened.
		SiteLinks.Open(webLinkLabel.Text);
	}

	private void InitializeComponent()
	{
		closeButton = new Button();
		bottomPanel = new Panel();
		productLabel = new Label();
		versionLabel = new Label();
		versionTextBox = new TextBox();
		firstInfoLabel = new Label();
		secondInfoLabel = new Label();
		thirdInfoLabel = new Label();
		fourthInfoLabel = new Label();
		fifthInfoLabel = new Label();
		webLinkLabel = new LinkLabel();
		detailsTextBox = new TextBox();
		logoPictureBox = new PictureBox();

		logoPictureBox.Image = SystemIcons.Information.ToBitmap();
		logoPictureBox.Location = new Point(12, 12);
		logoPictureBox.Size = new Size(32, 32);
		productLabel.Font = new Font(Font.FontFamily, 12f, FontStyle.Bold);
		productLabel.Location = new Point(56, 12);
		productLabel.Size = new Size(480, 24);
		versionLabel.Text = "Version:";
		versionLabel.Location = new Point(56, 44);
		versionLabel.AutoSize = true;
		versionTextBox.ReadOnly = true;
		versionTextBox.BorderStyle = BorderStyle.None;
		versionTextBox.Location = new Point(120, 44);
		versionTextBox.Size = new Size(416, 20);
		versionTextBox.TabStop = false;
		int y = 72;
		foreach (Label label in new[] { firstInfoLabel, secondInfoLabel, thirdInfoLabel, fourthInfoLabel })
		{
			label.Location = new Point(56, y);
			label.Size = new Size(480, 20);
			y += 22;
		}
		fifthInfoLabel.Location = new Point(56, y);
		fifthInfoLabel.AutoSize = true;
		webLinkLabel.Location = new Point(120, y);
		webLinkLabel.Size = new Size(416, 20);
		webLinkLabel.LinkClicked += WebLinkLabel_LinkClicked;
		detailsTextBox.Multiline = true;
		detailsTextBox.ReadOnly = true;
		detailsTextBox.ScrollBars = ScrollBars.Vertical;
		detailsTextBox.Location = new Point(56, y + 28);
		detailsTextBox.Size = new Size(480, 60);
		detailsTextBox.TabStop = false;

		closeButton.Text = "Close";
		closeButton.DialogResult = DialogResult.Cancel;
		closeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		closeButton.Location = new Point(461, 8);
		closeButton.Click += CloseButton_Click;
		bottomPanel.Dock = DockStyle.Bottom;
		bottomPanel.Size = new Size(550, 40);
		bottomPanel.Controls.Add(closeButton);

		Controls.AddRange(new Control[] { logoPictureBox, productLabel, versionLabel, versionTextBox, firstInfoLabel, secondInfoLabel, thirdInfoLabel, fourthInfoLabel, fifthInfoLabel, webLinkLabel, detailsTextBox, bottomPanel });
		AcceptButton = closeButton;
		CancelButton = closeButton;
		ClientSize = new Size(550, y + 136);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = "About " + App.ProductName;
	}
}
