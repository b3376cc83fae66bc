/*
 * Lets the user pick a conversion target and the references and imports that go with it, and
 * writes them to ReferenceSettingsStore only when OK is pressed. The two settings dictionaries are
 * edited in place. Selecting a row in the references or imports list rebuilds a checked list from
 * ReferenceCatalog, marking entries already in that row's Items, and the check handlers and
 * check-all buttons add or remove strings in those Items. The radio buttons switch which of the
 * framework or core controls are enabled. OK then saves everything and refreshes and reconverts
 * the active view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;


internal partial class ConversionSettingsForm : DialogFormBase
{
    #region Instance Variables ************************************************
    /// <summary>
    /// Keyed by the text of a row in the references list view; each value's Items holds the checked
    /// entry names and is changed directly by the check handlers below, so OK saves whatever state
    /// these values are in.
    /// </summary>
    private readonly Dictionary<String, ReferenceSettings> _referenceSettings;
    /// <summary>
    /// Keyed by the text of a row in the imports list view; each value's Items is edited the same
    /// way as for references and saved as a whole on OK.
    /// </summary>
    private readonly Dictionary<String, ImportSettings> _importSettings;
    /// <summary>
    /// Read with null-conditional calls, so the resize code tolerates this panel being absent.
    /// </summary>
    private readonly ResizablePanel _referencesInfoPanel;
    private readonly ResizablePanel _frameworkInfoPanel;
    /// <summary>
    /// Stays false until OnShown sets it, and only becomes true when Module1.InitialShownFlag is
    /// nonzero; OnResize does nothing while it is false.
    /// </summary>
    private bool _isShown;

    private IContainer components;
    private Button _okButton;
    private Button _cancelButton;
    private TabControl _tabControl;
    private TabPage _frameworkTabPage;
    private RadioButton _frameworkRadioButton;
    private RadioButton _coreRadioButton;
    private Label _frameworkAssembliesLabel;
    private TabPage _referencesTabPage;
    private Label _referencesLabel;
    private Button _removeReferenceButton;
    private Button _addReferenceButton;
    private ListView _referencesListView;
    private ColumnHeader _referenceNameColumn;
    private Label _referenceItemsLabel;
    private Label _frameworkNoteLabel;
    private TabPage _importsTabPage;
    private Label _importsLabel;
    private Button _removeImportButton;
    private Button _addImportButton;
    private ListView _importsListView;
    private ColumnHeader _importNameColumn;
    private Label _importItemsLabel;
    private Label _importsNoteLabel;
    private Label _frameworkDescriptionLabel;
    private CheckedListBox _importItemsCheckedListBox;
    private CheckedListBox _referenceItemsCheckedListBox;
    private Button _uncheckAllReferenceItemsButton;
    private Button _checkAllReferenceItemsButton;
    private Button _uncheckAllImportItemsButton;
    private Button _checkAllImportItemsButton;
    private ColumnHeader _importDescriptionColumn;
    private Label _coreVersionLabel;
    private CheckedListBox _frameworkAssembliesCheckedListBox;
    private ListView _coreVersionsListView;
    private ColumnHeader _coreVersionColumn;
    private ColumnHeader _coreDescriptionColumn;
    private Button _uncheckAllAssembliesButton;
    private Button _checkAllAssembliesButton;
    private Label _titleLabel;
    #endregion


    #region Resize handling ***************************************************
    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);

        // Setting the flag here, after the base call, means resizes raised while the form is being
        // built and laid out are ignored by OnResize.
        _isShown = Module1.InitialShownFlag != 0;
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);

        if (!_isShown)
        {
            return;
        }

        // Only the info panel on the tab currently selected is resized; the imports tab has no
        // info panel, so resizing there only repaints.
        if (_tabControl.SelectedTab == _frameworkTabPage)
        {
            _frameworkInfoPanel?.AdjustSize();
        }
        else if (_tabControl.SelectedTab == _referencesTabPage)
        {
            _referencesInfoPanel?.AdjustSize();
        }

        // Repaints the whole form after any panel resize so the new sizes are drawn.
        Invalidate();
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        // Only the framework panel is sized at load, before OnShown has set _isShown.
        _frameworkInfoPanel?.AdjustSize();
    }
    #endregion


    private void OkButton_Click(object sender,
                                   EventArgs e)
    {
        // If neither radio button is checked, Options.Current.TargetFramework keeps its previous
        // value.
        if (_frameworkRadioButton.Checked)
        {
            Options.Current.TargetFramework = (TargetFramework) Module1.DefaultTargetFramework;
        }
        else if (_coreRadioButton.Checked)
        {
            Options.Current.TargetFramework = TargetFramework.DotNetCore;
        }

        var rsis = new List<String>();

        // The checked assembly entries are saved as their display strings, so what is stored is
        // exactly the text shown in the list.
        foreach (var item in _frameworkAssembliesCheckedListBox.CheckedItems)
        {
            rsis.Add(item.ToString());
        }

        ReferenceSettingsStore.SaveFrameworkAssemblies(rsis);
        // Expects a row to be selected in the core versions list, because the first selected
        // item's text is read without a count check.
        ReferenceSettingsStore.SaveCoreVersion(_coreVersionsListView.SelectedItems[0].Text);
        ReferenceSettingsStore.SaveReferenceSettings(_referenceSettings);
        ReferenceSettingsStore.SaveImportSettings(_importSettings);

        // The saves above run before these two calls, so the active view is refreshed and
        // reconverted after the new settings have been stored.
        MainWindow.Instance.ActiveView.RefreshSettings();
        MainWindow.Instance.ActiveView.ConvertSnippet();

        DialogResult = DialogResult.OK;
        Close();
    }


    private void CancelButton_Click(object sender,
                               EventArgs e)
    {
        // Closes without calling any ReferenceSettingsStore method, so nothing is persisted by
        // Cancel.
        Close();
    }

    private void FrameworkRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        changeControlStatus();
    }


    private void CoreRadioButton_CheckedChanged(object sender,
                                  EventArgs e)
    {
        changeControlStatus();
    }

    /// <summary>
    /// Each framework control is enabled exactly when the framework radio button is checked, and
    /// each core control exactly when the core radio button is checked; both radio handlers call
    /// this so the state follows either button.
    /// </summary>
    private void changeControlStatus()
    {
        _frameworkDescriptionLabel.Enabled = _frameworkRadioButton.Checked;
        _frameworkAssembliesLabel.Enabled = _frameworkRadioButton.Checked;
        _frameworkAssembliesCheckedListBox.Enabled = _frameworkRadioButton.Checked;
        _checkAllAssembliesButton.Enabled = _frameworkRadioButton.Checked;
        _uncheckAllAssembliesButton.Enabled = _frameworkRadioButton.Checked;

        _coreVersionLabel.Enabled = _coreRadioButton.Checked;
        _coreVersionsListView.Enabled = _coreRadioButton.Checked;
    }


    private void CheckAllAssembliesButton_Click(object sender,
                                 EventArgs e)
    {
        // Starts at Module1.FirstAssemblyIndex, so entries before that index keep their current
        // check state.
        for (var index = Module1.FirstAssemblyIndex;
             index < _frameworkAssembliesCheckedListBox.Items.Count;
             index++)
        {
            _frameworkAssembliesCheckedListBox.SetItemCheckState(index,
                                            CheckState.Checked);
        }
    }

    private void UncheckAllAssembliesButton_Click(object sender,
                                      EventArgs e)
    {
        // Starts at Module1.FirstAssemblyIndexToClear, so entries before that index keep their
        // current check state.
        for (var index = Module1.FirstAssemblyIndexToClear;
             index < _frameworkAssembliesCheckedListBox.Items.Count;
             index++)
        {
            _frameworkAssembliesCheckedListBox.SetItemCheckState(index,
                                            CheckState.Unchecked);
        }
    }


    private void ReferencesListView_SelectedIndexChanged(object sender, EventArgs e)
    {
        // BeginUpdate and EndUpdate bracket the clear and refill so the list is not repainted once
        // per added item.
        _referenceItemsCheckedListBox.BeginUpdate();

        _referenceItemsCheckedListBox.Items.Clear();

        if (_referencesListView.SelectedItems.Count == 0)
        {
            // With no row selected, the remove button takes its state from
            // Module1.ReferenceButtonDefaultState and both check-all buttons are disabled.
            _removeReferenceButton.Enabled = Module1.ReferenceButtonDefaultState != 0;

            _checkAllReferenceItemsButton.Enabled = false;
            _uncheckAllReferenceItemsButton.Enabled = false;
        }
        else
        {
            _removeReferenceButton.Enabled = true;
            _checkAllReferenceItemsButton.Enabled = true;
            _uncheckAllReferenceItemsButton.Enabled = true;

            var key = _referencesListView.SelectedItems[0].Text;

            // If the selected name has no entry in the dictionary, the list stays empty, while the
            // three buttons keep the enabled state set just above.
            if (_referenceSettings.TryGetValue(key,
                out var settings))
            {
                var values = ReferenceCatalog.GetSortedValues(
                    key, _referenceSettings[key].Source);

                // Each catalog value is shown checked only when it is already in the row's Items;
                // for values A, B, C and Items {B}, the list shows A unchecked, B checked, C
                // unchecked.
                foreach (var item in values)
                {
                    if (settings.Items.Contains(item))
                    {
                        _referenceItemsCheckedListBox.Items.Add(item,
                            true);
                    }
                    else
                    {
                        _referenceItemsCheckedListBox.Items.Add(item,
                            false);
                    }
                }

                // Both check-all buttons stay enabled only when the catalog returned at least one
                // value.
                _checkAllReferenceItemsButton.Enabled = values.Count > 0;
                _uncheckAllReferenceItemsButton.Enabled = values.Count > 0;
            }
        }

        _referenceItemsCheckedListBox.EndUpdate();
    }

    private void ReferenceItemsCheckedListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The dictionary key is the text of the selected references row, taken at index
        // Module1.SelectedReferenceIndex.
        var key = _referencesListView.SelectedItems[Module1.SelectedReferenceIndex].Text;

        if (!_referenceSettings.ContainsKey(key))
        {
            return;
        }

        var item =
            _referenceItemsCheckedListBox.SelectedItem.ToString();

        // Copies the selected entry's check state into the row's Items: checked adds the name,
        // unchecked removes it, and the Contains tests keep Items free of duplicates.
        if (_referenceItemsCheckedListBox.CheckedItems.Contains(
            _referenceItemsCheckedListBox.SelectedItem))
        {
            if (!_referenceSettings[key].Items.Contains(
                item))
            {
                _referenceSettings[key].Items.Add(
                    item);
            }
        }
        else
        {
            if (_referenceSettings[key].Items.Contains(
                item))
            {
                _referenceSettings[key].Items.Remove(
                    item);
            }
        }
    }

    private void ImportsListView_SelectedIndexChanged(object sender, EventArgs e)
    {
        _importItemsCheckedListBox.BeginUpdate();

        _importItemsCheckedListBox.Items.Clear();

        if (_importsListView.SelectedItems.Count == 0)
        {
            // With no row selected, the remove button takes its state from
            // Module1.ImportButtonDefaultState and both check-all buttons are disabled.
            _removeImportButton.Enabled = Module1.ImportButtonDefaultState != 0;

            _checkAllImportItemsButton.Enabled = false;
            _uncheckAllImportItemsButton.Enabled = false;
        }
        else
        {
            _removeImportButton.Enabled = true;
            _checkAllImportItemsButton.Enabled = true;
            _uncheckAllImportItemsButton.Enabled = true;

            var key
                = _importsListView.SelectedItems[0].Text;

            if (_importSettings.TryGetValue(key,
                out var settings))
            {
                // Unlike references, the imports list is built from a single catalog list that
                // does not depend on the selected key; only which entries are checked varies per
                // row.
                var values
                    = ReferenceCatalog.SortedImportValues;

                foreach (var item in values)
                {
                    if (settings.Items.Contains(
                        item))
                    {
                        _importItemsCheckedListBox.Items.Add(item,
                            true);
                    }
                    else
                    {
                        _importItemsCheckedListBox.Items.Add(item,
                            false);
                    }
                }

                _checkAllImportItemsButton.Enabled = values.Count > 0;
                _uncheckAllImportItemsButton.Enabled = values.Count > 0;
            }
        }

        _importItemsCheckedListBox.EndUpdate();
    }

    private void ImportItemsCheckedListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The dictionary key is the text of the selected imports row, taken at index
        // Module1.SelectedImportIndex.
        var key
            = _importsListView.SelectedItems[Module1.SelectedImportIndex].Text;

        if (!_importSettings.ContainsKey(key))
        {
            return;
        }

        var item =
            _importItemsCheckedListBox.SelectedItem.ToString();

        // Same add-or-remove sync as for references: the selected entry's check state decides
        // whether its name is in Items, and the Contains tests prevent duplicates.
        if (_importItemsCheckedListBox.CheckedItems.Contains(
            _importItemsCheckedListBox.SelectedItem))
        {
            if (!_importSettings[key].Items.Contains(
                item))
            {
                _importSettings[key].Items.Add(
                    item);
            }
        }
        else
        {
            if (_importSettings[key].Items.Contains(
                item))
            {
                _importSettings[key].Items.Remove(
                    item);
            }
        }
    }

    private void CheckAllReferenceItemsButton_Click(object sender, EventArgs e)
    {
        // The key comes from Module1.ReferenceCheckAllIndex; if it is not in the dictionary,
        // neither the list nor the settings change.
        var key = _referencesListView.SelectedItems[Module1.ReferenceCheckAllIndex].Text;

        if (!_referenceSettings.ContainsKey(key))
        {
            return;
        }

        // Each listed entry is added to Items if absent and then shown checked, so afterwards
        // Items contains every listed name plus any it already held that the list does not show.
        for (var index = 0;
            index < _referenceItemsCheckedListBox.Items.Count;
            index++)
        {
            var item = _referenceItemsCheckedListBox.Items[index].ToString();

            if (!_referenceSettings[key].Items.Contains(
                item))
            {
                _referenceSettings[key].Items.Add(
                    item);
            }

            _referenceItemsCheckedListBox.SetItemCheckState(index,
                                            CheckState.Checked);
        }
    }

    private void UncheckAllReferenceItemsButton_Click(object sender, EventArgs e)
    {
        var key = _referencesListView.SelectedItems[Module1.ReferenceUncheckAllIndex].Text;

        if (!_referenceSettings.ContainsKey(key))
        {
            return;
        }

        // Removes every listed name from Items and unchecks it; names in Items that are not in the
        // list are left in place.
        for (var index = 0;
            index < _referenceItemsCheckedListBox.Items.Count;
            index++)
        {
            var item = _referenceItemsCheckedListBox.Items[index].ToString();

            if (_referenceSettings[key].Items.Contains(
                item))
            {
                _referenceSettings[key].Items.Remove(
                    item);
            }

            _referenceItemsCheckedListBox.SetItemCheckState(index,
                                            CheckState.Unchecked);
        }
    }


    private void CheckAllImportItemsButton_Click(object sender, EventArgs e)
    {
        var key = _importsListView.SelectedItems[Module1.ImportCheckAllIndex].Text;

        if (!_importSettings.ContainsKey(key))
        {
            return;
        }

        // Same effect as the reference check-all, with each entry checked before its name is added
        // to Items.
        for (var index = 0;
             index < _importItemsCheckedListBox.Items.Count;
             index++)
        {
            _importItemsCheckedListBox.SetItemCheckState(index,
                                            CheckState.Checked);

            var item =
                _importItemsCheckedListBox.Items[index].ToString();

            if (!_importSettings[key].Items.Contains(
                item))
            {
                _importSettings[key].Items.Add(
                    item);
            }
        }
    }

    private void UncheckAllImportItemsButton_Click(object sender, EventArgs e)
    {
        var key = _importsListView.SelectedItems[Module1.ImportUncheckAllIndex].Text;

        if (!_importSettings.ContainsKey(key))
        {
            return;
        }

        // Each entry is unchecked first and its name is then removed from Items if present; names
        // not shown in the list stay in Items.
        for (var index = 0;
             index < _importItemsCheckedListBox.Items.Count;
             index++)
        {
            _importItemsCheckedListBox.SetItemCheckState(index,
                                            CheckState.Unchecked);

            var item =
                _importItemsCheckedListBox.Items[index].ToString();

            if (_importSettings[key].Items.Contains(
                item))
            {
                _importSettings[key].Items.Remove(
                    item);
            }
        }
    }


    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // The designer container is disposed only on an explicit dispose, and the base class
            // is disposed after it in both cases.
            components?.Dispose();
        }

        base.Dispose(disposing);
    }
}
