internal partial class About : BaseForm
{
    System.ComponentModel.Container components = null;

    System.Windows.Forms.Button closeButton;
    System.Windows.Forms.Panel bottomPanel;
    System.Windows.Forms.Label productLabel;
    System.Windows.Forms.TextBox versionTextBox;
    System.Windows.Forms.Label versionLabel;
    System.Windows.Forms.TextBox detailsTextBox;
    System.Windows.Forms.Label firstInfoLabel;
    System.Windows.Forms.Label secondInfoLabel;
    System.Windows.Forms.Label thirdInfoLabel;
    System.Windows.Forms.Label fourthInfoLabel;
    System.Windows.Forms.Label fifthInfoLabel;
    System.Windows.Forms.PictureBox logoPictureBox;
    System.Windows.Forms.LinkLabel webLinkLabel;

    void CloseButton_Click(object _p0, System.EventArgs e)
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
