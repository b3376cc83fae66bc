using System.Drawing;
using System.Windows.Forms;

partial class NameListForm
{
	public NameListForm()
	{
		InitializeComponent();
	}

	/// <summary>The list of names with its name column, Remove and Cancel (the controls the
	/// form's code uses; Add and OK have no handler).</summary>
	private void InitializeComponent()
	{
		this.itemsListView = new ListView();
		this.nameColumnHeader = new ColumnHeader();
		this.removeButton = new Button();
		this.cancelButton = new Button();
		this.SuspendLayout();
		this.nameColumnHeader.Text = "Name";
		this.nameColumnHeader.Width = 340;
		this.itemsListView.Columns.Add(this.nameColumnHeader);
		this.itemsListView.FullRowSelect = true;
		this.itemsListView.HideSelection = false;
		this.itemsListView.Location = new Point(12, 12);
		this.itemsListView.Name = "itemsListView";
		this.itemsListView.Size = new Size(360, 200);
		this.itemsListView.View = View.Details;
		this.itemsListView.SelectedIndexChanged += this.itemsListView_SelectedIndexChanged;
		this.removeButton.Enabled = false;
		this.removeButton.Location = new Point(12, 224);
		this.removeButton.Name = "removeButton";
		this.removeButton.Text = "Remove";
		this.removeButton.Click += this.removeButton_Click;
		this.cancelButton.Location = new Point(297, 224);
		this.cancelButton.Name = "cancelButton";
		this.cancelButton.Text = "Cancel";
		this.cancelButton.Click += this.cancelButton_Click;
		this.CancelButton = this.cancelButton;
		this.ClientSize = new Size(384, 259);
		this.Controls.AddRange(new Control[] { this.itemsListView, this.removeButton, this.cancelButton });
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "NameListForm";
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Name List";
		this.ResumeLayout(false);
	}
}
