/*
 * A fixed-size dialog for changing one script reference's path. The constructor shows the given
 * path in a text box with OK and Cancel buttons; Enter and Escape map to them. Cancel closes the
 * dialog with no other effect. OK writes a changed path into ScriptSettings.References, in the old
 * path's place, and updates ReferencePath before closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Edits one script reference's path for ScriptReferences: OK puts the changed path in the
/// reference's place in ScriptSettings.References.
/// </summary>
internal class ReferenceEditor : BaseForm
{
    private readonly TextBox txtPath = new TextBox();
    private readonly Button btnOK = new Button();
    private readonly Button btnCancel = new Button();

    public ReferenceEditor(string referencePath)
    {
        ReferencePath = referencePath;
        txtPath.Location = new Point(12, 12);
        txtPath.Size = new Size(360, 20);
        txtPath.Text = referencePath;
        btnOK.Location = new Point(216, 44);
        btnOK.Text = "OK";
        btnOK.Click += btnOK_Click;
        // Cancel needs no handler: its DialogResult alone closes the dialog, and ReferencePath
        // stays as given.
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new Point(297, 44);
        btnCancel.Text = "Cancel";
        Controls.AddRange(new Control[] { txtPath, btnOK, btnCancel });
        AcceptButton = btnOK;
        CancelButton = btnCancel;
        ClientSize = new Size(384, 79);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Edit Reference";
    }

    /// <summary>The reference's path: the one given, or the changed one after OK.</summary>
    public string ReferencePath { get; private set; }

    private void btnOK_Click(object sender, EventArgs e)
    {
        // An unchanged path skips the store, so OK without edits leaves the settings as they were.
        if (txtPath.Text != ReferencePath)
        {
            var references = ScriptSettings.References;
            // Only the first entry equal to the old path is replaced; any later duplicates stay.
            references[references.IndexOf(ReferencePath)] = txtPath.Text;
            // The edited list is assigned back so that the property's setter receives the change.
            ScriptSettings.References = references;
            ReferencePath = txtPath.Text;
        }
        // Setting DialogResult closes a dialog shown with ShowDialog and reports OK to the caller.
        DialogResult = DialogResult.OK;
    }
}
