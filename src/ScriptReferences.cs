internal partial class ScriptReferences
{
    /// <summary>The selected reference, "" when none is selected.</summary>
    string SelectedReference
    {
        get { return referencesListBox.SelectedItems.Count == 1 ? (string)referencesListBox.SelectedItem : ""; }
    }
}
