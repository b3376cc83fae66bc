internal partial class ScriptReferences : BaseForm
{
    bool _changed = false;

    System.ComponentModel.IContainer components;

    System.Windows.Forms.Button closeButton;
    System.Windows.Forms.Panel bottomPanel;
    System.Windows.Forms.ListBox referencesListBox;
    System.Windows.Forms.Button addButton;
    System.Windows.Forms.Button editButton;
    System.Windows.Forms.Button removeButton;
    System.Windows.Forms.Label infoLabel;

    void CloseButton_Click(object _p0, System.EventArgs e)
    {
        if (_changed)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        Close();
    }

    void LoadReferences()
    {
        referencesListBox.Items.Clear();
        foreach (string reference in ScriptSettings.References)
        {
            referencesListBox.Items.Add(reference);
        }
        SetSelectionButtonsEnabled(false);
    }

    void EditButton_Click(object _p0, System.EventArgs e)
    {
        EditSelectedReference();
    }

    void ReferencesListBox_DoubleClick(object _p0, System.EventArgs e)
    {
        EditSelectedReference();
    }

    void EditSelectedReference()
    {
        string selectedReference = SelectedReference;
        if (selectedReference.Length > 0)
        {
            using (ReferenceEditor editor = new ReferenceEditor(selectedReference))
            {
                if (editor.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    if (editor.ReferencePath != selectedReference)
                    {
                        LoadReferences();
                        _changed = true;
                    }
                }
            }
        }
    }

    void ReferencesListBox_SelectedIndexChanged(object _p0, System.EventArgs e)
    {
        SetSelectionButtonsEnabled(referencesListBox.SelectedItems.Count == 1);
    }

    void SetSelectionButtonsEnabled(bool _p0)
    {
        editButton.Enabled = _p0;
        removeButton.Enabled = _p0;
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
