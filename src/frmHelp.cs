internal partial class frmHelp : BaseForm
{
    /// <summary>
    /// saveOption decides whether OK writes the checkbox state back to AppSettings.AboutOption.
    /// </summary>
    internal frmHelp(bool saveOption)
    {
        _saveOption = saveOption;
        InitializeComponent();
    }

    private readonly bool _saveOption;
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Panel pnlButtons;
    private System.Windows.Forms.Label lblAbout;
    private System.Windows.Forms.Label Label1;
    private System.Windows.Forms.Label Label2;
    private System.Windows.Forms.LinkLabel lnkWebsite;
    private System.Windows.Forms.CheckBox chkOption;

    private void btnOk_Click(object sender, System.EventArgs e)
    {
        // Without _saveOption the checkbox state is discarded when the form closes.
        if (_saveOption)
        {
            AppSettings.AboutOption = chkOption.Checked;
        }
        this.Close();
    }
    private void lnkWebsite_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        // The link's visible text is the address passed to Browser.Open.
        Browser.Open(lnkWebsite.Text);
        lnkWebsite.LinkVisited = true;
    }
    protected override void Dispose(bool disposing)
    {
        // Child components are disposed only on an explicit Dispose, not from finalization.
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
}
