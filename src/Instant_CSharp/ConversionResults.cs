/*
 * Gathers the input file and folder paths with their matching output locations, and reads each
 * source file into a dictionary keyed by its output path. The caller supplies progress reporters
 * separately through RegisterStatusUpdaters. While reading, each input path is also recorded
 * against its output path in PathMapping.Current.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Instant_CSharp
{
    public sealed partial class ConversionResults
    {
        /// <summary>
        /// The four progress reporters are not set by the constructor. They stay null until
        /// RegisterStatusUpdaters is called.
        /// </summary>
        private IProgress<string> _convertStatusUpdater;
        private IProgress<string> _fileCreationStatusUpdater;
        private IProgress<int> _percentUpdater;
        private IProgress<int> _starterUpdater;
        /// <summary>
        /// This list runs parallel to _fileOrFolderPathsToWriteTo. ReadSourceFiles reads both at
        /// the same index, so the destination list must be at least as long as this one.
        /// </summary>
        private readonly List<string> _inputFilesAndFolders;
        private readonly List<string> _fileOrFolderPathsToWriteTo;
        private readonly string _baseInputFilePath;
        private readonly bool _writeDestinationFiles;
        public int NumberOfConvertableFiles { get; private set; }
        /// <summary>
        /// Stores the list references as given rather than copying them, so later changes the
        /// caller makes to those lists show up here.
        /// </summary>
        public ConversionResults(bool writeDestinationFiles, List<string> inputFilesAndFolders, string baseInputFilePath, List<string> fileOrFolderPathsToWriteTo)
        {
            _writeDestinationFiles = writeDestinationFiles;
            _inputFilesAndFolders = inputFilesAndFolders;
            _baseInputFilePath = baseInputFilePath;
            _fileOrFolderPathsToWriteTo = fileOrFolderPathsToWriteTo;
        }
        public void RegisterStatusUpdaters(IProgress<string> convertStatusUpdater, IProgress<string> fileCreationStatusUpdater, IProgress<int> percentUpdater, IProgress<int> starterUpdater)
        {
            _convertStatusUpdater = convertStatusUpdater;
            _fileCreationStatusUpdater = fileCreationStatusUpdater;
            _percentUpdater = percentUpdater;
            _starterUpdater = starterUpdater;
        }
        /// <summary>
        /// Counts every entry in the list, including any before Module1.FirstFileIndex that
        /// ReadSourceFiles skips.
        /// </summary>
        public int NumberOfInputFiles
        {
            get
            {
                return _inputFilesAndFolders.Count;
            }
        }
        /// <summary>
        /// Entries are keyed by output path, so if two inputs map to the same output path, the
        /// later one replaces the earlier in sourceFiles.
        /// </summary>
        private void ReadSourceFiles(Dictionary<string, SourceFile> sourceFiles)
        {
            string text;
            Encoding encoding;
            for (int index = Module1.FirstFileIndex; index < _inputFilesAndFolders.Count; index++)
            {
                FileReader.ReadText(_inputFilesAndFolders[index], out text, out encoding);
                // Only the input's file name is passed, together with the base input path and this
                // entry's destination, to build the output path.
                string outputPath = PathMapping.Current.GetOutputFilePath(Path.GetFileName(_inputFilesAndFolders[index]), _baseInputFilePath, _fileOrFolderPathsToWriteTo[index], true);
                sourceFiles[outputPath] = new SourceFile(text, encoding, _inputFilesAndFolders[index], outputPath);
                PathMapping.Current.RegisterMapping(_inputFilesAndFolders[index], outputPath, true);
            }
        }
    }
}
