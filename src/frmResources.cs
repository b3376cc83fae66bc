internal partial class frmResources : BaseForm
{
    /// <summary>
    /// The two labels preview the stored code and text fonts, and reset is offered only when either
    /// differs from the default.
    /// </summary>
    internal frmResources()
    {
        InitializeComponent();
        lblTextCode.Font = FontSettings.SnippetSourceFont;
        lblText.Font = FontSettings.SnippetTargetFont;
        btnFontReset.Enabled = !lblTextCode.Font.Equals(FontSettings.DefaultFont) || !lblText.Font.Equals(FontSettings.DefaultFont);
    }
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Panel pnlButtons;
    private System.Windows.Forms.Button btnFontText;
    private System.Windows.Forms.Button btnFontCode;
    private System.Windows.Forms.Label Label1;
    private System.Windows.Forms.Label Label2;
    private System.Windows.Forms.Label lblText;
    private System.Windows.Forms.Label lblTextCode;
    private System.Windows.Forms.Button btnFontReset;
    /// <summary>
    /// Cancel closes without storing anything, so fonts picked in the preview are dropped.
    /// </summary>
    private void btnCancel_Click(object sender, System.EventArgs e)
    {
        this.Close();

    }
    private void btnOk_Click(object sender, System.EventArgs e)
    {
        // Fonts reach FontSettings only here, and DialogResult OK tells the caller that they were
        // applied.
        FontSettings.SetCodeFont(lblTextCode.Font);
        FontSettings.SetTextFont(lblText.Font);
        this.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.Close();
    }
    private void btnFontCode_Click(object sender, System.EventArgs e)
    {
        // A null result or the very same Font object leaves the preview alone; != compares
        // references, so an equal but new Font is still assigned.
        System.Drawing.Font font = FontSettings.PickFont(lblTextCode.Font, this);
        if (font != null && font != lblTextCode.Font)
        {
            lblTextCode.Font = font;
            // Reset is re-evaluated with Equals after each change, staying enabled while either
            // label differs from the default.
            btnFontReset.Enabled = !lblTextCode.Font.Equals(FontSettings.DefaultFont) || !lblText.Font.Equals(FontSettings.DefaultFont);
        }
    }
    private void btnFontText_Click(object sender, System.EventArgs e)
    {
        System.Drawing.Font font = FontSettings.PickFont(lblText.Font, this);
        if (font != null && font != lblText.Font)
        {
            lblText.Font = font;
            btnFontReset.Enabled = !lblTextCode.Font.Equals(FontSettings.DefaultFont) || !lblText.Font.Equals(FontSettings.DefaultFont);
        }
    }
    private void btnFontReset_Click(object sender, System.EventArgs e)
    {
        // Reset changes only the preview; nothing is stored until OK.
        lblTextCode.Font = FontSettings.DefaultFont;
        lblText.Font = FontSettings.DefaultFont;
        btnFontReset.Enabled = false;
    }
    protected override void Dispose(bool disposing)
    {
        // Only an explicit Dispose releases the designer's components container.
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
