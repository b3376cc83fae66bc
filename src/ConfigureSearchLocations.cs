internal partial class ConfigureSearchLocations
{
    public ConfigureSearchLocations()
    {
        // Builds the location list, Remove and Cancel and wires their handlers; Remove starts
        // disabled, and Esc triggers Cancel.
        InitializeComponent();
    }

    /// <summary>The list of locations with its path column, Remove and Cancel (the controls the
    /// form's code uses; Add and OK have no handler).</summary>
    private void InitializeComponent()
    {
        locationsListView = new System.Windows.Forms.ListView();
        pathColumnHeader = new System.Windows.Forms.ColumnHeader();
        removeButton = new System.Windows.Forms.Button();
        cancelButton = new System.Windows.Forms.Button();
        SuspendLayout();
        pathColumnHeader.Text = "Path";
        pathColumnHeader.Width = 340;
        locationsListView.Columns.Add(pathColumnHeader);
        locationsListView.FullRowSelect = true;
        locationsListView.HideSelection = false;
        locationsListView.Location = new System.Drawing.Point(12, 12);
        locationsListView.Name = "locationsListView";
        locationsListView.Size = new System.Drawing.Size(360, 200);
        locationsListView.View = System.Windows.Forms.View.Details;
        locationsListView.SelectedIndexChanged += LocationsListView_SelectedIndexChanged;
        removeButton.Enabled = false;
        removeButton.Location = new System.Drawing.Point(12, 224);
        removeButton.Name = "removeButton";
        removeButton.Text = "Remove";
        removeButton.Click += RemoveButton_Click;
        cancelButton.Location = new System.Drawing.Point(297, 224);
        cancelButton.Name = "cancelButton";
        cancelButton.Text = "Cancel";
        cancelButton.Click += CancelButton_Click;
        CancelButton = cancelButton;
        ClientSize = new System.Drawing.Size(384, 259);
        Controls.AddRange(new System.Windows.Forms.Control[] { locationsListView, removeButton, cancelButton });
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "ConfigureSearchLocations";
        ShowInTaskbar = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "Configure Search Locations";
        ResumeLayout(false);
    }
}
