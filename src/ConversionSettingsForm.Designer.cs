using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The layout of ConversionSettingsForm: a Framework tab (the two targets with their assemblies and
/// core versions), a References tab and an Imports tab (each a list with its checked items), and
/// OK and Cancel. Nothing in this program opens it.
/// </summary>
internal partial class ConversionSettingsForm
{
    public ConversionSettingsForm()
    {
        _referenceSettings = new Dictionary<string, ReferenceSettings>();
        _importSettings = new Dictionary<string, ImportSettings>();
        InitializeComponent();

        // What the info panels show is known nowhere here, so they stay empty.
        _frameworkInfoPanel = new ResizablePanel { Location = new Point(12, 318), Size = new Size(496, 30) };
        _frameworkTabPage.Controls.Add(_frameworkInfoPanel);
        _referencesInfoPanel = new ResizablePanel { Location = new Point(12, 318), Size = new Size(496, 30) };
        _referencesTabPage.Controls.Add(_referencesInfoPanel);
    }

    private void InitializeComponent()
    {
        _tabControl = new TabControl();
        _frameworkTabPage = new TabPage();
        _frameworkRadioButton = new RadioButton();
        _frameworkDescriptionLabel = new Label();
        _frameworkAssembliesLabel = new Label();
        _frameworkAssembliesCheckedListBox = new CheckedListBox();
        _checkAllAssembliesButton = new Button();
        _uncheckAllAssembliesButton = new Button();
        _coreRadioButton = new RadioButton();
        _coreVersionLabel = new Label();
        _coreVersionsListView = new ListView();
        _coreVersionColumn = new ColumnHeader();
        _referencesTabPage = new TabPage();
        _referencesListView = new ListView();
        _referenceNameColumn = new ColumnHeader();
        _removeReferenceButton = new Button();
        _referenceItemsCheckedListBox = new CheckedListBox();
        _checkAllReferenceItemsButton = new Button();
        _uncheckAllReferenceItemsButton = new Button();
        _importsTabPage = new TabPage();
        _importsListView = new ListView();
        _importNameColumn = new ColumnHeader();
        _removeImportButton = new Button();
        _importItemsCheckedListBox = new CheckedListBox();
        _checkAllImportItemsButton = new Button();
        _uncheckAllImportItemsButton = new Button();
        _okButton = new Button();
        _cancelButton = new Button();

        _frameworkRadioButton.Text = ".NET &Framework";
        _frameworkRadioButton.Location = new Point(12, 12);
        _frameworkRadioButton.AutoSize = true;
        _frameworkRadioButton.CheckedChanged += FrameworkRadioButton_CheckedChanged;
        _frameworkDescriptionLabel.Location = new Point(30, 36);
        _frameworkDescriptionLabel.Size = new Size(478, 20);
        _frameworkAssembliesLabel.Text = "Framework assemblies:";
        _frameworkAssembliesLabel.Location = new Point(30, 60);
        _frameworkAssembliesLabel.AutoSize = true;
        _frameworkAssembliesCheckedListBox.Location = new Point(30, 80);
        _frameworkAssembliesCheckedListBox.Size = new Size(370, 100);
        _frameworkAssembliesCheckedListBox.CheckOnClick = true;
        _checkAllAssembliesButton.Text = "Check All";
        _checkAllAssembliesButton.Location = new Point(408, 80);
        _checkAllAssembliesButton.Size = new Size(100, 25);
        _checkAllAssembliesButton.Click += CheckAllAssembliesButton_Click;
        _uncheckAllAssembliesButton.Text = "Uncheck All";
        _uncheckAllAssembliesButton.Location = new Point(408, 111);
        _uncheckAllAssembliesButton.Size = new Size(100, 25);
        _uncheckAllAssembliesButton.Click += UncheckAllAssembliesButton_Click;
        _coreRadioButton.Text = ".NET &Core";
        _coreRadioButton.Location = new Point(12, 192);
        _coreRadioButton.AutoSize = true;
        _coreRadioButton.CheckedChanged += CoreRadioButton_CheckedChanged;
        _coreVersionLabel.Text = "Core version:";
        _coreVersionLabel.Location = new Point(30, 216);
        _coreVersionLabel.AutoSize = true;
        _coreVersionColumn.Text = "Version";
        _coreVersionColumn.Width = 340;
        _coreVersionsListView.Columns.Add(_coreVersionColumn);
        _coreVersionsListView.View = View.Details;
        _coreVersionsListView.MultiSelect = false;
        _coreVersionsListView.HideSelection = false;
        _coreVersionsListView.Location = new Point(30, 236);
        _coreVersionsListView.Size = new Size(370, 76);
        _frameworkTabPage.Text = "Framework";
        _frameworkTabPage.Controls.AddRange(new Control[] { _frameworkRadioButton, _frameworkDescriptionLabel, _frameworkAssembliesLabel, _frameworkAssembliesCheckedListBox, _checkAllAssembliesButton, _uncheckAllAssembliesButton, _coreRadioButton, _coreVersionLabel, _coreVersionsListView });

        _referenceNameColumn.Text = "Reference";
        _referenceNameColumn.Width = 210;
        _referencesListView.Columns.Add(_referenceNameColumn);
        _referencesListView.View = View.Details;
        _referencesListView.MultiSelect = false;
        _referencesListView.HideSelection = false;
        _referencesListView.Location = new Point(12, 12);
        _referencesListView.Size = new Size(240, 262);
        _referencesListView.SelectedIndexChanged += ReferencesListView_SelectedIndexChanged;
        _removeReferenceButton.Text = "&Remove";
        _removeReferenceButton.Enabled = false;
        _removeReferenceButton.Location = new Point(12, 282);
        _removeReferenceButton.Size = new Size(100, 25);
        _referenceItemsCheckedListBox.Location = new Point(268, 12);
        _referenceItemsCheckedListBox.Size = new Size(240, 262);
        _referenceItemsCheckedListBox.CheckOnClick = true;
        _referenceItemsCheckedListBox.SelectedIndexChanged += ReferenceItemsCheckedListBox_SelectedIndexChanged;
        _checkAllReferenceItemsButton.Text = "Check All";
        _checkAllReferenceItemsButton.Enabled = false;
        _checkAllReferenceItemsButton.Location = new Point(268, 282);
        _checkAllReferenceItemsButton.Size = new Size(100, 25);
        _checkAllReferenceItemsButton.Click += CheckAllReferenceItemsButton_Click;
        _uncheckAllReferenceItemsButton.Text = "Uncheck All";
        _uncheckAllReferenceItemsButton.Enabled = false;
        _uncheckAllReferenceItemsButton.Location = new Point(374, 282);
        _uncheckAllReferenceItemsButton.Size = new Size(100, 25);
        _uncheckAllReferenceItemsButton.Click += UncheckAllReferenceItemsButton_Click;
        _referencesTabPage.Text = "References";
        _referencesTabPage.Controls.AddRange(new Control[] { _referencesListView, _removeReferenceButton, _referenceItemsCheckedListBox, _checkAllReferenceItemsButton, _uncheckAllReferenceItemsButton });

        _importNameColumn.Text = "Import";
        _importNameColumn.Width = 210;
        _importsListView.Columns.Add(_importNameColumn);
        _importsListView.View = View.Details;
        _importsListView.MultiSelect = false;
        _importsListView.HideSelection = false;
        _importsListView.Location = new Point(12, 12);
        _importsListView.Size = new Size(240, 262);
        _importsListView.SelectedIndexChanged += ImportsListView_SelectedIndexChanged;
        _removeImportButton.Text = "&Remove";
        _removeImportButton.Enabled = false;
        _removeImportButton.Location = new Point(12, 282);
        _removeImportButton.Size = new Size(100, 25);
        _importItemsCheckedListBox.Location = new Point(268, 12);
        _importItemsCheckedListBox.Size = new Size(240, 262);
        _importItemsCheckedListBox.CheckOnClick = true;
        _importItemsCheckedListBox.SelectedIndexChanged += ImportItemsCheckedListBox_SelectedIndexChanged;
        _checkAllImportItemsButton.Text = "Check All";
        _checkAllImportItemsButton.Enabled = false;
        _checkAllImportItemsButton.Location = new Point(268, 282);
        _checkAllImportItemsButton.Size = new Size(100, 25);
        _checkAllImportItemsButton.Click += CheckAllImportItemsButton_Click;
        _uncheckAllImportItemsButton.Text = "Uncheck All";
        _uncheckAllImportItemsButton.Enabled = false;
        _uncheckAllImportItemsButton.Location = new Point(374, 282);
        _uncheckAllImportItemsButton.Size = new Size(100, 25);
        _uncheckAllImportItemsButton.Click += UncheckAllImportItemsButton_Click;
        _importsTabPage.Text = "Imports";
        _importsTabPage.Controls.AddRange(new Control[] { _importsListView, _removeImportButton, _importItemsCheckedListBox, _checkAllImportItemsButton, _uncheckAllImportItemsButton });

        _tabControl.TabPages.AddRange(new TabPage[] { _frameworkTabPage, _referencesTabPage, _importsTabPage });
        _tabControl.Location = new Point(12, 12);
        _tabControl.Size = new Size(528, 380);
        _tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

        _okButton.Text = "OK";
        _okButton.Location = new Point(384, 402);
        _okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        _okButton.Click += OkButton_Click;
        _cancelButton.Text = "Cancel";
        _cancelButton.Location = new Point(465, 402);
        _cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        _cancelButton.Click += CancelButton_Click;

        ClientSize = new Size(552, 437);
        Controls.AddRange(new Control[] { _tabControl, _okButton, _cancelButton });
        AcceptButton = _okButton;
        CancelButton = _cancelButton;
        Text = "Conversion Settings";
        MinimizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
    }
}
