using System.Drawing;
using System.Windows.Forms;

namespace csConvert
{
	/// <summary>The Find dialog of the code panes (TextFinder opens it).</summary>
	internal partial class SearchDepthForm
	{
		private void InitializeComponent()
		{
			findLabel = new Label();
			findTextBox = new TextBox();
			matchCaseCheckBox = new CheckBox();
			wholeWordCheckBox = new CheckBox();
			buttonPanel = new Panel();
			findButton = new Button();
			closeButton = new Button();

			findLabel.Text = "Find what:";
			findLabel.Location = new Point(12, 15);
			findLabel.AutoSize = true;
			findTextBox.Name = "findTextBox";
			findTextBox.Location = new Point(84, 12);
			findTextBox.Size = new Size(264, 20);
			findTextBox.TextChanged += FindTextBox_TextChanged;
			matchCaseCheckBox.Text = "Match &case";
			matchCaseCheckBox.Location = new Point(84, 40);
			matchCaseCheckBox.AutoSize = true;
			wholeWordCheckBox.Text = "Match &whole word";
			wholeWordCheckBox.Location = new Point(84, 62);
			wholeWordCheckBox.AutoSize = true;

			findButton.Name = "findButton";
			findButton.Text = "&Find Next";
			findButton.Location = new Point(192, 8);
			findButton.Click += FindButton_Click;
			closeButton.Text = "Close";
			closeButton.DialogResult = DialogResult.Cancel;
			closeButton.Location = new Point(273, 8);
			closeButton.Click += CloseButton_Click;
			buttonPanel.Dock = DockStyle.Bottom;
			buttonPanel.Size = new Size(360, 40);
			buttonPanel.Controls.Add(findButton);
			buttonPanel.Controls.Add(closeButton);

			Controls.AddRange(new Control[] { findLabel, findTextBox, matchCaseCheckBox, wholeWordCheckBox, buttonPanel });
			AcceptButton = findButton;
			CancelButton = closeButton;
			ClientSize = new Size(360, 130);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}
	}
}
