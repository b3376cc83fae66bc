using System;

/// <summary>
/// The progress hub of the file and project conversions: whether the program runs without its
/// window (silent: a conversion then runs on the calling thread and reports to the console), the
/// messages a conversion gives, and the main window that shows a running conversion's progress.
/// </summary>
internal static partial class _g2669
{
	/// <summary>Tells the user something about the conversion: on the console when silent, else in a message box.</summary>
	public static void _g2694(string message)
	{
		if (App.IsSilent)
			Console.WriteLine(message);
		else
			Messages.Information(message);
	}

}

/// <summary>
/// Marks the main window busy while a project converts, so no other command starts meanwhile;
/// each Add is followed by a Remove.
/// </summary>
internal static class _g2769
{
	public static void Add()
	{
		App.IsBusy = true;
		MainModule.frmMain?.SetBusy(true);
	}

	public static void Remove()
	{
		App.IsBusy = false;
		MainModule.frmMain?.SetBusy(false);
	}
}
