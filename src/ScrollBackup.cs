internal sealed partial class ScrollBackup
{
	/// <summary>
	/// For a long text with a scroll pending, moves the box to its start when rolling back and to
	/// its end otherwise, and gives it the focus.
	/// </summary>
	private void ApplyScroll()
	{
		if (!strSourceScrollPending || !IsValid)
			return;
		richTextBox.SelectionStart = bSourceRollback ? 0 : richTextBox.TextLength;
		richTextBox.ScrollToCaret();
		form.ActiveControl = richTextBox;
	}
}
