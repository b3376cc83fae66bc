using System;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Converter.Tests")]

/// <summary>The program's start: sets up Windows Forms and runs the main window.</summary>
internal static class Program
{
	[STAThread]
	private static void Main()
	{
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		MainModule.frmMain = new frmMain();
		Application.Run(MainModule.frmMain);
	}
}
