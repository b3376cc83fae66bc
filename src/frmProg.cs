internal partial class frmProg : BaseForm
{
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.Label lblInfo;
    private System.Windows.Forms.ProgressBar progressBar;
    private readonly System.Func<bool> _isDone;
    /// <summary>
    /// isDone is polled to end the wait. The height is three times the label plus bar height, and
    /// the width is 8.5% more than the bar.
    /// </summary>
    public frmProg(string caption, string message, System.Func<bool> isDone)
    {
        InitializeComponent();
        _isDone = isDone;
        progressBar.Maximum = Module1.ProgressMaximum;
        this.Text = caption;
        lblInfo.Text = message;
        this.Height = (lblInfo.Height + progressBar.Height) * 3;
        this.Width = (int)(progressBar.Width * 1.085);
    }

    protected override void OnActivated(System.EventArgs e)
    {
        base.OnActivated(e);
        // The loop runs on the UI thread inside OnActivated, so normal painting is blocked;
        // Refresh repaints by hand every 200 ms.
        while (!_isDone())
        {
            // The value steps forward and wraps modulo Maximum, with 0 shown as full. With Maximum
            // 100 and step 25, 75 becomes 0, shown as 100, and the next step gives 25.
            int value = (progressBar.Value + Module1.ProgressStep) % progressBar.Maximum;
            progressBar.Value = value == 0 ? progressBar.Maximum : value;
            this.Refresh();
            System.Threading.Thread.Sleep(200);
        }
        Close();
    }

    protected override void Dispose(bool disposing)
    {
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
