internal partial class AddFile : BaseForm
{
    bool _accepted = false;
    public bool Accepted
    {
        get { return _accepted; }
    }

    System.ComponentModel.Container components = null;

    System.Windows.Forms.Button addButton;
    System.Windows.Forms.Button cancelButton;
    System.Windows.Forms.Panel bottomPanel;
    System.Windows.Forms.MaskedTextBox maskedTextBox;
    System.Windows.Forms.Label promptLabel;
    System.Windows.Forms.Label noteLabel;
    System.Windows.Forms.Button actionButton;
    System.Windows.Forms.TextBox detailsTextBox;

    void CancelButton_Click(object _p0, System.EventArgs e)
    {
        Close();
    }

    void CloseButton_Click(object _p0, System.EventArgs e)
    {
        Close();
    }

    void MaskedTextBox_Enter(object _p0, System.EventArgs e)
    {
        maskedTextBox.SelectionStart = 0;
    }

    void MaskedTextBox_MouseClick(object _p0, System.Windows.Forms.MouseEventArgs e)
    {
        maskedTextBox.SelectionStart = 0;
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
