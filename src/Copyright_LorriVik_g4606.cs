internal static class Copyright_LorriVik_g4606
{
	public static void _g4607(string _p0, string Copyright_LorriVik_p1, string _p2, string _p3, bool _p4, bool _p5, out int Copyright_LorriVik_p6, out string _p7, bool _p8, out bool _p9, System.Collections.Generic.List<string> _p10 = null)
	{
		// C# requires out parameters to be set before any return, so these defaults cover each
		// early return below.
		_p7 = "";
		Copyright_LorriVik_p6 = 0;
		// The same _g2879._g2885 flag later decides whether _g2888 and _g2889 run, so those calls
		// are skipped whenever this setup is skipped.
		if (!_g2879._g2885)
		{
			_g862._g872 = _p2;
			_g862._g874 = _p0;

			Copyright_LorriVik_g2546._g1602();
		}
		_g4335._g3959._g537();

		var sourceFileInfo = new System.IO.FileInfo(Copyright_LorriVik_p1);
		var sourceFileName = "";
		// If the file name ends with the suffix tested by _g800, that many characters are cut off
		// (a 12-character name with a 7-character suffix keeps its first 5). Otherwise
		// sourceFileName stays empty.
		if (Copyright_LorriVik_g791._g800(sourceFileInfo.Name, App.Copyright_LorriVik_g86))
		{
			sourceFileName = sourceFileInfo.Name.Substring(0, sourceFileInfo.Name.Length - App.Copyright_LorriVik_g86.Length);
		}

		var filesToConvert = new System.Collections.Generic.List<string>();
		var optionalVBFilesToInclude = new System.Collections.Generic.List<string>();
		var allFiles = new System.Collections.Generic.List<string>();
		var allFilesRelativePath = new System.Collections.Generic.List<string>();
		var filesToCopy = new System.Collections.Generic.List<string>();
		var filesToCopyRelativePath = new System.Collections.Generic.List<string>();

		string outputProjectText, outputConfigText;
		System.Text.Encoding outputEncoding;

		// VB
		_g4335._g3959._g545(_p0, Copyright_LorriVik_p1, out outputProjectText, out outputConfigText, out outputEncoding, filesToConvert, optionalVBFilesToInclude, allFiles, allFilesRelativePath, filesToCopy, filesToCopyRelativePath, out _p9); if (_p9) {return;}

		var projectReferences = new System.Collections.Generic.List<string>();
		var projectReferencesOutputPath = new System.Collections.Generic.List<string>();

		// May be a Visual Basic 2005 Express Edition website project which references another project
		var isProjectWebsite6_0ProductionReferences = _g3899._g3912(_p0, out projectReferences);
		// Each reference returned by _g3912 is passed to _g2908 on its own.
		if (isProjectWebsite6_0ProductionReferences)
		{
			foreach (var projectReference in projectReferences)
			{
				_g2903._g2908(projectReference);
			}
		}
		// _g4363 runs if either the reference check succeeded or _g1181 matches "*.aspx" under
		// _p0.
		if (isProjectWebsite6_0ProductionReferences || _g1163.Copyright_LorriVik_g1181(_p0, "*.aspx"))
		{
			_g4335._g3959._g4363();
		}

		var targetUserFile = Copyright_LorriVik_p1 + ".user";
		bool owError;
		// These returns happen before the try block, so _g538 and _g2889 are not called on these
		// paths.
		_g595._g607(_p0, outputConfigText, targetUserFile, _p8, Copyright_LorriVik_p1, out owError); if (owError) {return;}

		if (!_g595._g605(_p2, filesToConvert, _p0, optionalVBFilesToInclude))
		{
			return;
		}

		if (!_g2879._g2885)
		{
			_g2879._g2888();
		}

		try
		{

			// Every entry added to allFiles is matched by one in allFilesRelativePath, which keeps
			// the two lists aligned by index. An empty path is used for files at the project root.
			if (System.IO.File.Exists(targetUserFile))
			{
				allFiles.Add(targetUserFile);
				allFilesRelativePath.Add("");
			}

			var targetWebInfo = Copyright_LorriVik_p1 + ".webinfo";
			if (System.IO.File.Exists(targetWebInfo))
			{
				allFiles.Add(targetWebInfo);
				allFilesRelativePath.Add("");
			}

			// .Net 1.0 web.config or .NET 2.0 website web.config
			var webConfigFiles = System.IO.Directory.GetFiles(_p0, "*.config");
			if (webConfigFiles != null)
			{
				for (var index = 0; index < webConfigFiles.Length; index++)
				{
					// Config files already listed are skipped to avoid duplicates. GetFiles
					// without a search option reads only the top directory.
					if (!allFiles.Contains(webConfigFiles[index]))
					{
						allFiles.Add(webConfigFiles[index]);
						allFilesRelativePath.Add("");
					}
				}
			}

			_g4335._g3959._g4365(outputConfigText);

			_g4335._g3959.Copyright_LorriVik_g4366(sourceFileName, ref outputProjectText, _p4 || _p5, _p10);

			// Compute lines of code in original file.
			int beginTok1, beginTok2, beginTokCS;
			// This is the first snapshot of the three counters. The end snapshot is subtracted
			// from it further down.
			_g2148._g2159(out beginTok1, out beginTok2, out beginTokCS);

			if (filesToConvert.Count > 0)
			{
				// Convert
				for (var index = 0; index < allFiles.Count; index++)
				{
					// Each .xaml file's text is read and handed to _g4374 before the converter is
					// built.
					if (Copyright_LorriVik_g791._g800(System.IO.Path.GetFileName(allFiles[index]), ".xaml"))
					{
						string xamlCSharpCode;
						_g1163._g1174(allFiles[index], out xamlCSharpCode);
						_g4335._g3959._g4374(xamlCSharpCode);
					}
				}

				var cSharpConverter = new _g3943(_p4, filesToConvert, _p2, optionalVBFilesToInclude);
				_g587._g589(cSharpConverter);

				// The count is stored before the App._g53 check, so it is reported even on that
				// return. The project text is then not written, but the finally block still runs.
				Copyright_LorriVik_p6 = cSharpConverter._g3949;

                if (App._g53)
                {
                    return;
                }
				if (_g4335._g3959._g533)
				{
					_g4335._g3959._g4380(_p0, _p2, ref outputProjectText);
				}
			}
			else if (!_p4)
			{
				// Not a batch conversion
				_g2903._g2908("No " + App._g84 + " code files were found for the project (" + System.IO.Path.GetFileName(Copyright_LorriVik_p1) + ").");
			}

			if (!_g4335._g3959._g530)
			{
				_g4335._g3959._g4364(ref outputProjectText);
				// insert compile tasks here
				if (_g4294._g4307)
				{
					var _start = Copyright_LorriVik_g791.Copyright_LorriVik_g801(outputProjectText, "<Compile Include");
					if (_start > -1)
					{
						var _outreplace = _g4294.Copyright_LorriVik_g4301;
						if (_outreplace.Length > 0)
						{
							outputProjectText = outputProjectText.Insert(_start, _outreplace);
						}
					}
				}
			}

			// Writing happens only after all edits to outputProjectText are finished.
			_g1163._g1175(_p3, outputProjectText, outputEncoding);
			_g3899.Copyright_LorriVik_g3906(allFiles, _p2, _p0, allFilesRelativePath, out _p7);
			if (filesToCopy.Count > 0)
			{
				_g2062._g2070(filesToCopy, _p2, filesToCopyRelativePath);
				// The count is checked again because _g2070 receives the list before the copy loop
				// uses it.
				if (filesToCopy.Count > 0)
				{
					// Copy Files that are part of the project but were ignored because they do not
					// contain .NET code.
					for (var index = 0; index < filesToCopy.Count; index++)
					{
						_g4335._g3959._g4352(filesToCopy[index], _p3, false);
					}
				}
			}

			// Compute lines of code in converted file.
			_g2062.Copyright_LorriVik_g2071(_p0, _p2, filesToConvert, allFiles, filesToCopy);
			// These end counts are taken after _g2071, so its work is included in the differences.
			int endTok1, endTok2, endTokCS;
			_g2148._g2159(out endTok1, out endTok2, out endTokCS);
			Copyright_LorriVik_g2546._g2594(Copyright_LorriVik_p1, _p3, endTok1 - beginTok1, endTok2 - beginTok2, endTokCS - beginTokCS);
		}
		finally
		{
			// This also runs on the App._g53 return and when an exception is thrown.
			_g4335._g3959._g538();
			if (!_g2879._g2885)
			{
				_g2879._g2889();
			}
		}
	}
}
