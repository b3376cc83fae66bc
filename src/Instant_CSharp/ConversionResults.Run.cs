using System;
using System.Collections.Generic;
using System.Linq;

namespace Instant_CSharp
{
	/// <summary>
	/// Running the job (ConversionRunner's ConversionJob): each Visual Basic file is read, its text
	/// converted by the same chain as a snippet (ConvertCode), and, once every file is converted
	/// and the job was not cancelled, the C# files are written (with writeDestinationFiles).
	/// </summary>
	public sealed partial class ConversionResults
	{
		/// <summary>
		/// The chain that converts one file's Visual Basic text (with the file's name) into C#:
		/// the snippet runner, which appends the helper classes the file needs to it.
		/// </summary>
		internal static Func<string, string, string> ConvertCode = (code, fileName) => ConversionRunner.Convert(code, false, fileName);

		/// <summary>The converted files, in the order they were converted.</summary>
		internal readonly List<SourceFile> ConvertedFiles = new List<SourceFile>();

		/// <summary>The helper-class files the converted code needs, written into the target folder.</summary>
		internal readonly List<string> HelperClassFiles = new List<string>();

		/// <summary>The error that stopped the job, or null.</summary>
		internal Exception Failure { get; private set; }

		/// <summary>The text the main window shows while the job runs.</summary>
		internal string Caption => "Converting " + NumberOfInputFiles + (NumberOfInputFiles == 1 ? " file" : " files") + " to " + App.CS + "...";

		/// <summary>The name ConversionRunner gives RegisterStatusUpdaters.</summary>
		internal void SetProgressHandlers(IProgress<string> convertStatusUpdater, IProgress<string> fileCreationStatusUpdater, IProgress<int> percentUpdater, IProgress<int> starterUpdater) => RegisterStatusUpdaters(convertStatusUpdater, fileCreationStatusUpdater, percentUpdater, starterUpdater);

		internal void Run()
		{
			try
			{
				PathMapping.ConvertedSourceFiles.Clear();
				PathMapping.ConvertedTargetFiles.Clear();
				Dictionary<string, SourceFile> sourceFiles = new Dictionary<string, SourceFile>();
				_convertStatusUpdater.Report("Reading the files...");
				ReadSourceFiles(sourceFiles);
				NumberOfConvertableFiles = sourceFiles.Count;
				_starterUpdater.Report(NumberOfConvertableFiles);

				int converted = 0;
				HelperClassManager.ClearAll();
				HelperClassManager.GatherForFiles = true;
				foreach (SourceFile file in sourceFiles.Values)
				{
					if (App.Cancelled)
						break;
					_convertStatusUpdater.Report(Caption);
					_fileCreationStatusUpdater.Report(file.FilePath);
					CurrentFile.Instance.FileName = file.FileName;
					file.SetText(ConvertCode(file.Text, file.FileName));
					converted++;
					_percentUpdater.Report(converted);
				}
				CurrentFile.Instance.FileName = "";

				// A cancelled job writes nothing, so no file stands half converted.
				if (App.Cancelled)
				{
					PathMapping.ConvertedSourceFiles.Clear();
					PathMapping.ConvertedTargetFiles.Clear();
					return;
				}
				foreach (SourceFile file in sourceFiles.Values)
				{
					if (_writeDestinationFiles)
						_g994._g1005(file.TargetPath, file.Text, file.FileEncoding);
					ConvertedFiles.Add(file);
				}
				if (_writeDestinationFiles && HelperClassManager.AnyNeeded)
					WriteHelperClassFiles();
			}
			catch (Exception ex)
			{
				// The job runs on a task, which would keep the error to itself.
				Failure = ex;
			}
			finally
			{
				HelperClassManager.GatherForFiles = false;
				HelperClassManager.ClearAll();
			}
		}

		/// <summary>Writes the helper classes the files need into the target folder, each in its file.</summary>
		private void WriteHelperClassFiles()
		{
			foreach (string fileName in HelperClassManager.NeededFileNames)
				HelperClassFiles.Add(System.IO.Path.Combine(_baseInputFilePath, fileName));
			HelperClassManager.WriteHelperClassFiles(_baseInputFilePath, "");
		}
	}
}
