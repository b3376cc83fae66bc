/*
 * Shows the given message in a read-only, scrollable box filling the window above an OK button
 * that closes it.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>Shows a fatal error message in a read-only box the user can copy from.</summary>
internal class fMessageError : BaseForm
{
	private TextBox txtMessage;
	private Button btnOK;

	public fMessageError(string message)
	{
		InitializeComponent();
		txtMessage.Text = message;
	}

	private void InitializeComponent()
	{
		txtMessage = new TextBox();
		btnOK = new Button();
		txtMessage.Multiline = true;
		txtMessage.ReadOnly = true;
		txtMessage.ScrollBars = ScrollBars.Both;
		txtMessage.Dock = DockStyle.Fill;
		btnOK.Text = "OK";
		btnOK.Dock = DockStyle.Bottom;
		btnOK.DialogResult = DialogResult.OK;
		Controls.Add(txtMessage);
		Controls.Add(btnOK);
		AcceptButton = btnOK;
		Text = App.ProductName;
		ClientSize = new Size(500, 300);
		StartPosition = FormStartPosition.CenterParent;
	}
}
