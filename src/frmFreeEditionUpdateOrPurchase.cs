/*
 * Modal dialog that compares the running build date with the latest available one and offers links
 * to download the Free Edition or open the purchase page. The constructor fills every runtime
 * label and then shows the form modally, owned by the main form if one exists. Building the form
 * therefore blocks until it closes. Clicking the update link opens the download page, closes the
 * dialog and shuts the application down.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

class frmFreeEditionUpdateOrPurchase : System.Windows.Forms.Form
{
    private System.Windows.Forms.Button cmdClose;
    private System.Windows.Forms.LinkLabel linkPurchasePage;
    private System.Windows.Forms.Label lblPurchase;
    private System.Windows.Forms.Label lblFreeEdition;
    private System.Windows.Forms.LinkLabel linkUpdate;
    private System.Windows.Forms.Label lblLatestBuildDate;
    private System.Windows.Forms.Label lblBuildDateOfUserVersion;

    #region Windows Form Designer generated code

    private System.ComponentModel.Container components;

    /// <summary>
    /// newerVersionAvailable changes only the wording above the download link.
    /// </summary>
    public frmFreeEditionUpdateOrPurchase(bool newerVersionAvailable)
    {
        InitializeComponent();

        Text = App.ProductName + " Free Edition";

        lblLatestBuildDate.Text = "The date of the latest available version is " + App.LatestBuildDate + ".";
        lblBuildDateOfUserVersion.Text = "The date of the version you are using is " + App.BuildDate + ".";

        if (newerVersionAvailable)
            lblFreeEdition.Text = "A newer version of the Free Edition is available:";
        else
            lblFreeEdition.Text = "Install the latest version of the Free Edition:";
        linkUpdate.Text = SiteLinks.FreeEditionDownloadUrl;

        lblPurchase.Text = "Subscribe to the Premium Edition of " + App.ProductName + ":";
        linkPurchasePage.Text = SiteLinks.PurchasePageUrl;

        // The constructor returns only after the dialog has been closed.
        if (AppUI.MainForm != null)
            ShowDialog(AppUI.MainForm);
        else
            ShowDialog();
    }
    #region Dispose

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion
    private void InitializeComponent()
    {
        lblFreeEdition = new Label();
        cmdClose = new Button();
        linkPurchasePage = new LinkLabel();
        lblPurchase = new Label();
        linkUpdate = new LinkLabel();
        lblLatestBuildDate = new Label();
        lblBuildDateOfUserVersion = new Label();
        SuspendLayout();
        // 
        // lblFreeEdition
        // 
        lblFreeEdition.Location = new Point(12, 68);
        lblFreeEdition.Name = "lblFreeEdition";
        lblFreeEdition.Size = new Size(671, 17);
        lblFreeEdition.TabIndex = 2;
        lblFreeEdition.Text = "<set at runtime>";
        // 
        // cmdClose
        // 
        cmdClose.DialogResult = DialogResult.Cancel;
        cmdClose.Location = new Point(608, 169);
        cmdClose.Name = "cmdClose";
        cmdClose.Size = new Size(75, 26);
        cmdClose.TabIndex = 6;
        cmdClose.Text = "Close";
        cmdClose.UseVisualStyleBackColor = true;
        cmdClose.Click += new System.EventHandler(cmdClose_Click);
        // 
        // linkPurchasePage
        // 
        linkPurchasePage.Location = new Point(12, 143);
        linkPurchasePage.Name = "linkPurchasePage";
        linkPurchasePage.Size = new Size(671, 17);
        linkPurchasePage.TabIndex = 5;
        linkPurchasePage.TabStop = true;
        linkPurchasePage.Text = "<set at runtime>";
        linkPurchasePage.LinkClicked += new LinkLabelLinkClickedEventHandler(linkPurchasePage_LinkClicked);
        // 
        // lblPurchase
        // 
        lblPurchase.Location = new Point(12, 122);
        lblPurchase.Name = "lblPurchase";
        lblPurchase.Size = new Size(671, 17);
        lblPurchase.TabIndex = 4;
        lblPurchase.Text = "Subscribe to the Premium Edition of ...";
        // 
        // linkUpdate
        // 
        linkUpdate.Location = new Point(12, 89);
        linkUpdate.Name = "linkUpdate";
        linkUpdate.Size = new Size(671, 17);
        linkUpdate.TabIndex = 3;
        linkUpdate.TabStop = true;
        linkUpdate.Text = "<set at runtime>";
        linkUpdate.LinkClicked += new LinkLabelLinkClickedEventHandler(linkUpdate_LinkClicked);
        // 
        // lblLatestBuildDate
        // 
        lblLatestBuildDate.Location = new Point(12, 12);
        lblLatestBuildDate.Name = "lblLatestBuildDate";
        lblLatestBuildDate.Size = new Size(671, 17);
        lblLatestBuildDate.TabIndex = 0;
        lblLatestBuildDate.Text = "<set at runtime>";
        // 
        // lblBuildDateOfUserVersion
        // 
        lblBuildDateOfUserVersion.Location = new Point(12, 35);
        lblBuildDateOfUserVersion.Name = "lblBuildDateOfUserVersion";
        lblBuildDateOfUserVersion.Size = new Size(671, 17);
        lblBuildDateOfUserVersion.TabIndex = 1;
        lblBuildDateOfUserVersion.Text = "<set at runtime>";
        // 
        // frmFreeEditionUpdateOrPurchase
        // 
        AcceptButton = cmdClose;
        AutoScaleDimensions = new SizeF(120F, 120F);
        AutoScaleMode = AutoScaleMode.Dpi;
        BackColor = SystemColors.Control;
        CancelButton = cmdClose;
        ClientSize = new Size(694, 205);
        Controls.Add(lblLatestBuildDate);
        Controls.Add(lblBuildDateOfUserVersion);
        Controls.Add(linkUpdate);
        Controls.Add(lblPurchase);
        Controls.Add(linkPurchasePage);
        Controls.Add(cmdClose);
        Controls.Add(lblFreeEdition);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmFreeEditionUpdateOrPurchase";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "<set at runtime>";
        ResumeLayout(false);
    }

    private void cmdClose_Click(object sender, System.EventArgs e)
    {
        Close();
    }

    private void linkPurchasePage_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        // Marks the link visited and opens the page; the dialog stays open.
        linkPurchasePage.LinkVisited = true;
        SiteLinks.Open(SiteLinks.PurchasePageUrl);
    }

    /// <summary>
    /// Opens the download page, then closes the dialog and calls AppUI.Shutdown.
    /// </summary>
    private void linkUpdate_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        SiteLinks.Open(SiteLinks.FreeEditionDownloadUrl);
        Close();
        AppUI.Shutdown();
    }
    #endregion
}
