using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The layout of the applications list _g1269: the list, its Open, Edit and Add buttons, Exit, and
/// the content view below the list. Nothing in this program opens it.
/// </summary>
internal partial class _g1269
{
	public _g1269()
	{
		InitializeComponent();
		// What the content view shows is known nowhere here, so it stays empty.
		contentView = new ResizablePanel { Location = new Point(12, 218), Size = new Size(430, 40), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
		Controls.Add(contentView);
	}

	private void InitializeComponent()
	{
		listViewApplications = new ListView();
		path = new ColumnHeader();
		buttonOpenSelectedApplication = new Button();
		buttonEditApplication = new Button();
		buttonAddApplication = new Button();
		buttonExit = new Button();

		path.Text = "Path";
		path.Width = 400;
		listViewApplications.Columns.Add(path);
		listViewApplications.View = View.Details;
		listViewApplications.HideSelection = false;
		listViewApplications.Location = new Point(12, 12);
		listViewApplications.Size = new Size(430, 200);
		listViewApplications.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		listViewApplications.DoubleClick += listViewApplications_DoubleClick;
		listViewApplications.SelectedIndexChanged += listViewApplications_SelectedIndexChanged;
		buttonOpenSelectedApplication.Text = "&Open";
		buttonOpenSelectedApplication.Enabled = false;
		buttonOpenSelectedApplication.Location = new Point(452, 12);
		buttonOpenSelectedApplication.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		buttonOpenSelectedApplication.Click += buttonOpenApplication_Click;
		buttonEditApplication.Text = "&Edit";
		buttonEditApplication.Enabled = false;
		buttonEditApplication.Location = new Point(452, 43);
		buttonEditApplication.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		buttonAddApplication.Text = "&Add";
		buttonAddApplication.Location = new Point(452, 74);
		buttonAddApplication.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		buttonAddApplication.Click += buttonAddApplication_Click;
		buttonExit.Text = "E&xit";
		buttonExit.Location = new Point(452, 266);
		buttonExit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		buttonExit.Click += buttonExit_Click;

		ClientSize = new Size(539, 301);
		Controls.AddRange(new Control[] { listViewApplications, buttonOpenSelectedApplication, buttonEditApplication, buttonAddApplication, buttonExit });
		AcceptButton = buttonOpenSelectedApplication;
		CancelButton = buttonExit;
		Text = "Applications";
		MinimizeBox = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
	}
}
