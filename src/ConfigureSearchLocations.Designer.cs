internal partial class ConfigureSearchLocations : BaseForm
{
    System.ComponentModel.IContainer components;

    System.Windows.Forms.Panel bottomPanel;
    System.Windows.Forms.Button removeButton;
    System.Windows.Forms.Button addButton;
    System.Windows.Forms.ListView locationsListView;
    System.Windows.Forms.ColumnHeader pathColumnHeader;
    System.Windows.Forms.Label infoLabel;
    System.Windows.Forms.Button cancelButton;
    System.Windows.Forms.Button okButton;

    void RemoveButton_Click(object _p0, System.EventArgs e)
    {
        if (locationsListView.SelectedItems.Count == 1)
        {
            locationsListView.Items.RemoveAt(locationsListView.SelectedIndices[0]);
            removeButton.Enabled = false;
        }
    }

    void LocationsListView_SelectedIndexChanged(object _p0, System.EventArgs e)
    {
        removeButton.Enabled = (locationsListView.SelectedItems.Count == 1);
    }

    void CancelButton_Click(object _p0, System.EventArgs e)
    {
        Close();
    }

    protected override void Dispose(bool _p0)
    {
        if (_p0)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(_p0);
    }
}
