/// <summary>
/// Reports the state of a running conversion in the main window's status bar, as the passes of
/// the project conversion do (frmMain.SetStatus).
/// </summary>
internal sealed class StatusReporter
{
	public static readonly StatusReporter Instance = new StatusReporter();

	/// <summary>Shows the nesting depth that NestingCounter is leaving.</summary>
	public void ReportDepth(int depth) => MainModule.frmMain?.SetStatus(depth.ToString());
}
