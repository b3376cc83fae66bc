using System.Windows.Forms;

/// <summary>Keeps a list view's columns as wide as the list when its form is resized.</summary>
internal sealed class sResizer
{
	private readonly ListView list;
	private readonly Form form;

	public sResizer(ListView list, Form form)
	{
		this.list = list;
		this.form = form;
	}

	/// <summary>Shares the list's client width among its columns, the last taking what is left.</summary>
	public void ResetControlSizes()
	{
		if (list.Columns.Count == 0 || form.WindowState == FormWindowState.Minimized)
			return;
		int width = list.ClientSize.Width / list.Columns.Count;
		for (int i = 0; i < list.Columns.Count - 1; i++)
			list.Columns[i].Width = width;
		list.Columns[list.Columns.Count - 1].Width = list.ClientSize.Width - width * (list.Columns.Count - 1);
	}
}

/// <summary>Marks a stretch of work on the settings (reading an assembly and recording where it was found) with the wait cursor; each Add is followed by a Remove.</summary>
internal static class SettingsManager
{
	public static void Add() => MainModule.WaitCursor();

	public static void Remove() => MainModule.RestoreCursor();
}
