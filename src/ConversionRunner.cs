internal static partial class ConversionRunner
{
	/// <summary>
	/// Holds the job of the latest Run and stays set after Run returns.
	/// </summary>
	private static ConversionJob _currentJob = null;

	public static void Run(ConversionJob job)
	{
		// Set before the try so the finally block always resets it to false, even when the job
		// throws.
		AppState.IsBusy = Module1.BusyFlag != 0;

		try
		{
			_currentJob = job;

			// System.Progress captures the current synchronization context, so these handlers must
			// be built on the UI thread for the form updates to land there. A silent run may have
			// no window: its progress then goes nowhere.
			_currentJob.SetProgressHandlers(new System.Progress<string>(text => AppState.MainForm?.SetStatus(text)), new System.Progress<string>(file => AppState.MainForm?.SetCurrentFile(file)), new System.Progress<int>(value => AppState.MainForm?.SetProgressValue(value)), new System.Progress<int>(maximum => AppState.MainForm?.SetProgressMaximum(maximum)));

			if (AppState.IsSilent)
			{
				// In silent mode the job runs synchronously on the calling thread with no progress
				// window.
				_currentJob.Run();
			}
			else
			{
				AppState.MainForm.ShowProgress(_currentJob.Caption);

				// The job runs on a thread-pool task while this thread pumps messages every 10 ms,
				// keeping the window responsive and letting the Progress callbacks reach the form;
				// Run still returns only after the task completes.
				System.Threading.Tasks.Task task = new System.Threading.Tasks.Task(_currentJob.Run);
				task.Start();

				while (!task.IsCompleted)
				{
					System.Windows.Forms.Application.DoEvents();
					System.Threading.Thread.Sleep(10);
				}
			}
		}
		finally
		{
			AppState.IsBusy = false;

			if (!AppState.IsSilent)
			{
				// Hidden only when not silent, matching the ShowProgress call above.
				AppState.MainForm.HideProgress();
			}
		}
	}

	/// <summary>
	/// Loads the project through FileService; on failure success is false and targetFiles is null.
	/// Otherwise each target name is built from a source file's name, targetFolder and the folders
	/// entry at the same index, so folders must line up with sourceFiles.
	/// </summary>
	private static void PrepareTargetFiles(string sourcePath, string projectPath, string targetFolder, out System.Collections.Generic.List<string> sourceFiles, out System.Collections.Generic.List<string> targetFiles, out bool success)
	{
		string filePath;
		string code;
		System.Text.Encoding encoding;
		System.Collections.Generic.List<string> folders;
		System.Collections.Generic.List<string> references;
		System.Collections.Generic.List<string> imports;
		System.Collections.Generic.List<string> resources;
		System.Collections.Generic.List<string> otherFiles;
		sourceFiles = new System.Collections.Generic.List<string>();

		folders = new System.Collections.Generic.List<string>();

		references = new System.Collections.Generic.List<string>();

		imports = new System.Collections.Generic.List<string>();

		resources = new System.Collections.Generic.List<string>();

		otherFiles = new System.Collections.Generic.List<string>();
		FileService.Instance.LoadProject(sourcePath, projectPath, out filePath, out code, out encoding, sourceFiles, folders, references, imports, resources, otherFiles, out success);

		if (!success)
		{
			targetFiles = null;
			return;
		}

		targetFiles = new System.Collections.Generic.List<string>();
		// Counting starts at Module1.FirstFileIndex, so targetFiles position k belongs to
		// sourceFiles index FirstFileIndex + k.
		int count = Module1.FirstFileIndex;

		while (count < sourceFiles.Count)
		{
			targetFiles.Add(FileService.Instance.GetTargetFileName(System.IO.Path.GetFileName(sourceFiles[count]), targetFolder, folders[count], false));

			count += 1;
		}
	}
}
