internal partial class CommentListForm
{
	/// <summary>The comment list with its name column, the name box with Create, and Delete and
	/// Close (the controls the form's code uses).</summary>
	private void InitializeComponent()
	{
		lvComments = new System.Windows.Forms.ListView();
		colName = new System.Windows.Forms.ColumnHeader();
		txtName = new System.Windows.Forms.TextBox();
		btnCreate = new System.Windows.Forms.Button();
		btnDelete = new System.Windows.Forms.Button();
		btnClose = new System.Windows.Forms.Button();
		SuspendLayout();
		colName.Text = "Name";
		lvComments.Columns.Add(colName);
		lvComments.FullRowSelect = true;
		lvComments.HideSelection = false;
		lvComments.Location = new System.Drawing.Point(12, 12);
		lvComments.MultiSelect = false;
		lvComments.Name = "lvComments";
		lvComments.Size = new System.Drawing.Size(360, 200);
		lvComments.View = System.Windows.Forms.View.Details;
		lvComments.SelectedIndexChanged += lvComments_SelectedIndexChanged;
		lvComments.DoubleClick += lvComments_DoubleClick;
		lvComments.ItemActivate += lvComments_ItemActivate;
		txtName.Location = new System.Drawing.Point(12, 224);
		txtName.Name = "txtName";
		txtName.Size = new System.Drawing.Size(279, 20);
		txtName.TextChanged += txtName_TextChanged;
		btnCreate.Location = new System.Drawing.Point(297, 222);
		btnCreate.Name = "btnCreate";
		btnCreate.Text = "Create";
		btnDelete.Location = new System.Drawing.Point(12, 256);
		btnDelete.Name = "btnDelete";
		btnDelete.Text = "Delete";
		btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		btnClose.Location = new System.Drawing.Point(297, 256);
		btnClose.Name = "btnClose";
		btnClose.Text = "Close";
		btnClose.Click += btnClose_Click;
		CancelButton = btnClose;
		ClientSize = new System.Drawing.Size(384, 291);
		Controls.AddRange(new System.Windows.Forms.Control[] { lvComments, txtName, btnCreate, btnDelete, btnClose });
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "CommentListForm";
		ShowInTaskbar = false;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		ResumeLayout(false);
		PerformLayout();
	}
}
