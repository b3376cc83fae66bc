internal partial class ScriptReferences
{
    /// <summary>Opens with the stored references listed.</summary>
    public ScriptReferences()
    {
        // InitializeComponent creates referencesListBox and the buttons, so it has to run before
        // anything else touches them.
        InitializeComponent();
        LoadReferences();
    }

    /// <summary>The selected reference, "" when none is selected.</summary>
    string SelectedReference
    {
        // With nothing selected, or with several items selected, the count is not 1, so the result
        // is "" rather than one of them.
        get { return referencesListBox.SelectedItems.Count == 1 ? (string)referencesListBox.SelectedItem : ""; }
    }

    /// <summary>The reference list with Edit, Remove and Close (the controls the form's code
    /// uses; Remove has no handler, and Add, with none either, is left out).</summary>
    private void InitializeComponent()
    {
        referencesListBox = new System.Windows.Forms.ListBox();
        editButton = new System.Windows.Forms.Button();
        removeButton = new System.Windows.Forms.Button();
        closeButton = new System.Windows.Forms.Button();
        SuspendLayout();
        referencesListBox.Location = new System.Drawing.Point(12, 12);
        referencesListBox.Name = "referencesListBox";
        referencesListBox.Size = new System.Drawing.Size(360, 199);
        referencesListBox.SelectedIndexChanged += ReferencesListBox_SelectedIndexChanged;
        referencesListBox.DoubleClick += ReferencesListBox_DoubleClick;
        editButton.Location = new System.Drawing.Point(12, 224);
        editButton.Name = "editButton";
        editButton.Text = "Edit";
        editButton.Click += EditButton_Click;
        removeButton.Location = new System.Drawing.Point(93, 224);
        removeButton.Name = "removeButton";
        removeButton.Text = "Remove";
        closeButton.Location = new System.Drawing.Point(297, 224);
        closeButton.Name = "closeButton";
        closeButton.Text = "Close";
        closeButton.Click += CloseButton_Click;
        ClientSize = new System.Drawing.Size(384, 259);
        Controls.AddRange(new System.Windows.Forms.Control[] { referencesListBox, editButton, removeButton, closeButton });
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "ScriptReferences";
        ShowInTaskbar = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "Script References";
        ResumeLayout(false);
    }
}
