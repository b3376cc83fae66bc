internal partial class SelectionForm : BaseForm
{
	/// <summary>
	/// Backs Result and holds null until assigned.
	/// </summary>
	private string _result;
    private readonly System.Collections.Generic.List<string> _items;
    private readonly bool _restrictToList;
	private System.ComponentModel.Container components;
	private System.Windows.Forms.Button btnCancel;
	private System.Windows.Forms.Button btnOK;
	private System.Windows.Forms.Panel panel1;
	private System.Windows.Forms.TextBox txtInfo;
	private System.Windows.Forms.Label lblText;

	/// <summary>
	/// InitializeComponent must run first so lblText exists. The title becomes the window caption
	/// and the prompt the label; the list and restrictToList, true by default, are only stored
	/// here.
	/// </summary>
	public SelectionForm(string title, string prompt, System.Collections.Generic.List<string> items, bool restrictToList = true)
	{
        InitializeComponent();

		this.Text = title;
		lblText.Text = prompt;
		_items = items;
		_restrictToList = restrictToList;
	}

	public string Result
	{
		get
		{
			return _result;
		}
	}

	protected override void Dispose(bool disposing)
	{
		// Releases the designer container only during explicit disposal.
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
