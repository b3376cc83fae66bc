/*
 * Holds the options and line buffers used to refactor one source file. SubClone produces an
 * independent copy whose list fields are duplicated, and CopyAllTo passes a subset of options to
 * another instance for a given namespace. SetBeginCopy and SetStopCopy arm the copy states from
 * global flags in Module1. RemoveLeadingFileHeader then sends each incoming line either to
 * _linesAfterRegion or to _pendingLines. InsertPendingLines and ResetCollectedLines later flush or
 * discard those buffers, and ResetCollectedLines reports the outcome through ConversionStatus.
 */
using System;
using System.Collections.Generic;

namespace Instant_CSharp
{
    internal sealed class RefactoringSettings
    {
        private int _beginCopyAfterLine;
        private int _stopCopyBeforeLine;
        private string _originalActualNamespaceName;
        private string _detectedActualNamespaceName;
        private bool _removeBracesAroundUsingDirectives;
        private bool _separateUsingDirectivesWithBraces;
        private bool _convertInterfacesToInterfaces;
        private string _directoryToWriteTo;
        private bool _convertVisualBasicCorrectly;
        private bool _indentUsingDirectives;
        private bool _createFoldersForSourceNamespaces;
        private string _fileExtension;
        private string _fileNamePrefix;
        private string _fileNameSuffix;
        private bool _namespacesWereConvertedToSeparateFiles;
        private string _namespacePrefixOrNameToCopy;
        private List<string> _alternateNamespaceStrings;
        private CodeTranslator _codeTranslator;
        private int _itemInLineToCopyAt;
        private int _itemInLineToStopAt;
        private bool _copyEntireFile;
        private bool _copyToEndOfFile;
        private CopyRegion _copyRegion;
        private List<string> _linesAfterRegion;
        private List<string> _pendingLines;
        private List<string> _directiveText;
        private bool _removeFileHeaderComments;
        public bool BeginCopyActive;
        public bool StopCopyActive;
        public bool RegionCompleted;
        public bool ConvertAllPublicToNamespace { get; private set; }
        public string StandardizedNamespacePrefixToAdd { get; private set; }
        public string StandardizedNamespacePrefixOrNameToCopy { get; private set; }
        public bool HasSeparateSpecs { get; private set; }
        public bool SeparateOutFileHeaderComments { get; private set; }
        public bool ContainsFileHeader { get; private set; }
        public bool AddBackFileHeader { get; private set; }
        public bool ConvertAllInternalToNamespace { get; private set; }
        public string FilePath { get; private set; }
        public List<ClassOrNamespaceSettings> Classes { get; private set; }
        public Stack<string> UnprocessedNamespaces { get; private set; }
        public List<UsingStatementSettings> UsingStatements { get; private set; }
        public string DetectedOrSpecialNamespaceToAddOrCopy { get; private set; }
        public string OriginalNamespaceName { get; private set; }
        public string LeadingCommentText { get; private set; }
        public string TrailingCommentText { get; private set; }
        public bool CopyToSeparateFile { get; private set; }
        public bool ProcessNestedRegions { get; private set; }
        public bool WriteSummary { get; private set; }
        public string OutputFileName { get; private set; }
        public bool OverwriteExisting { get; private set; }
        public bool PreserveComments { get; private set; }

        /// <summary>
        /// MemberwiseClone copies fields shallowly, which would leave the clone sharing every list
        /// with this instance. Each list is therefore replaced with a copy. Classes and
        /// UsingStatements elements are copied through their own SubClone, while string lists pass
        /// a null selector. _codeTranslator and _copyRegion are still shared with the original.
        /// </summary>
        public RefactoringSettings SubClone
        {
            get
            {
                var clone = ((RefactoringSettings)MemberwiseClone());
                clone._alternateNamespaceStrings = CloneHelper.Clone<string>(_alternateNamespaceStrings, null);
                clone.Classes = CloneHelper.Clone<ClassOrNamespaceSettings>(Classes, ((c) => { return c.SubClone; }));
                clone.UnprocessedNamespaces = CloneHelper.Clone<string>(UnprocessedNamespaces, null);
                clone.UsingStatements = CloneHelper.Clone<UsingStatementSettings>(UsingStatements, ((c) => { return c.SubClone; }));
                clone._directiveText = CloneHelper.Clone<string>(_directiveText, null);
                clone._linesAfterRegion = CloneHelper.Clone<string>(_linesAfterRegion, null);
                clone._pendingLines = CloneHelper.Clone<string>(_pendingLines, null);
                return clone;
            }
        }

        /// <summary>
        /// Copies only selected options. _alternateNamespaceStrings is assigned by reference, so
        /// source and target share the same list.
        /// </summary>
        private void CopyAllTo(RefactoringSettings target, string startNamespace)
        {
            target.CopyToSeparateFile = CopyToSeparateFile;
            target._createFoldersForSourceNamespaces = _createFoldersForSourceNamespaces;
            target._alternateNamespaceStrings = _alternateNamespaceStrings;
            target._convertVisualBasicCorrectly = _convertVisualBasicCorrectly;
            target.StandardizedNamespacePrefixToAdd = StandardizedNamespacePrefixToAdd;
            target.ConvertAllInternalToNamespace = ConvertAllInternalToNamespace;
            target.ConvertAllPublicToNamespace = ConvertAllPublicToNamespace;
            target._namespacePrefixOrNameToCopy = startNamespace;
            target._separateUsingDirectivesWithBraces = _separateUsingDirectivesWithBraces;
            // Stores how many pieces StringHelper.Split returns for startNamespace. A name of
            // three separated segments gives 3, and an empty name gives 0 without calling Split.
            target._itemInLineToStopAt = startNamespace.Length == 0 ? 0 : StringHelper.Split(startNamespace, (char)Module1.NamespaceSeparator, false).Length;
            target.AddBackFileHeader = AddBackFileHeader;
        }

        /// <summary>
        /// StopCopyActive comes from the global Module1.StopCopyFlag, not from these arguments. Any
        /// nonzero flag value arms it.
        /// </summary>
        public void SetStopCopy(int stopCopyBeforeLine, string directoryToWriteTo, string namespaceName)
        {
            StopCopyActive = Module1.StopCopyFlag != 0;
            _stopCopyBeforeLine = stopCopyBeforeLine;
            DetectedOrSpecialNamespaceToAddOrCopy = namespaceName;
            _directoryToWriteTo = directoryToWriteTo;
        }

        /// <summary>
        /// As with SetStopCopy, the active state is read from the global Module1.BeginCopyFlag
        /// rather than from the argument.
        /// </summary>
        public void SetBeginCopy(int beginCopyAfterLine)
        {
            BeginCopyActive = Module1.BeginCopyFlag != 0;
            _beginCopyAfterLine = beginCopyAfterLine;
        }

        /// <summary>
        /// The translator is rebuilt each time, so it always matches the namespace name stored
        /// alongside it.
        /// </summary>
        private void SetOriginalNamespaceName(string namespaceName)
        {
            OriginalNamespaceName = namespaceName;
            _codeTranslator = CodeTranslatorFactory.Create(namespaceName);
        }

        public void AddDirectiveText(string text)
        {
            this._directiveText.Add(text);
        }

        /// <summary>
        /// The initial value of fileHeaderFound comes from the global Module1.InitialLineHandled.
        /// The comparisons below use trimmed, which may have had a comment split off; input keeps
        /// the line as it arrived.
        /// </summary>
        public void RemoveLeadingFileHeader(ref string input, out bool fileHeaderFound)
        {
            fileHeaderFound = (Module1.InitialLineHandled != 0);
            string trimmed = input.TrimStart();
            if (!StringHelper.MatchesAt(trimmed, 0, CommentHelper.CommentMarker, true, true, true))
            {
                string comment;
                CommentHelper.SplitOffComment(ref trimmed, out comment);
            }

            if (StopCopyActive && trimmed != LineMarkers.StopCopyMarker)
            {
                // Outdents the line so its leading whitespace does not exceed the allowed width.
                // With _stopCopyBeforeLine 8 and _itemInLineToCopyAt 2, the allowed width is 6, so
                // a line indented by 10 becomes 4 spaces plus its text. Tabs count as one
                // character each and are replaced by spaces.
                if (_stopCopyBeforeLine > _itemInLineToCopyAt)
                {
                    int indent = input.Length - input.TrimStart().Length;
                    int allowedIndent = _stopCopyBeforeLine - _itemInLineToCopyAt;
                    if (indent > allowedIndent)
                    {
                        input = new string(' ', indent - allowedIndent) + input.TrimStart();
                    }
                }
                _linesAfterRegion.Add(input);
                fileHeaderFound = true;
                return;
            }

            // Applies the same outdent as the stop branch, but the line is not stored and
            // fileHeaderFound keeps its initial value.
            if (BeginCopyActive && trimmed != LineMarkers.BeginCopyMarker)
            {
                if (_beginCopyAfterLine > _itemInLineToCopyAt)
                {
                    int indent = input.Length - input.TrimStart().Length;
                    int allowedIndent = _beginCopyAfterLine - _itemInLineToCopyAt;
                    if (indent > allowedIndent)
                    {
                        input = new string(' ', indent - allowedIndent) + input.TrimStart();
                    }
                }
                return;
            }

            // Reaching here with either copy state active means the line is the marker itself.
            // Such lines, along with directives, block starts and the end-of-file marker, are left
            // out of the pending buffer.
            if (StopCopyActive || LineClassifier.IsDirective(trimmed) || BeginCopyActive || LineClassifier.IsBlockStart(trimmed) || trimmed == LineMarkers.EndFileMarker)
            {
                return;
            }

            // An empty line is kept only once something is already pending, so blank lines before
            // the first content are dropped.
            if (input.Length > 0 || _pendingLines.Count > 0)
            {
                _pendingLines.Add(input);
            }
            fileHeaderFound = true;
        }

        /// <summary>
        /// Pending lines are flushed only when HasSeparateSpecs is set; otherwise they stay
        /// buffered. Before each insert, insertIndex advances by Module1.InsertOffset, and through
        /// ref the caller sees the final position.
        /// </summary>
        public void InsertPendingLines(List<string> outputLines, ref int insertIndex)
        {
            if (HasSeparateSpecs)
            {
                foreach (string line in _pendingLines)
                {
                    insertIndex = insertIndex + Module1.InsertOffset;
                    outputLines.Insert(insertIndex, line);
                }
                _pendingLines.Clear();
            }
        }

        /// <summary>
        /// _pendingLines is always cleared. _linesAfterRegion is cleared only when
        /// ConvertAllInternalToNamespace is set, and the state recorded depends on that setting and
        /// on AddBackFileHeader.
        /// </summary>
        public void ResetCollectedLines()
        {
            _pendingLines.Clear();
            if (!ConvertAllInternalToNamespace)
            {
                ConversionStatus.SetState(ConversionState.NoSeparateHeader);
                return;
            }
            _linesAfterRegion.Clear();
            if (AddBackFileHeader)
            {
                ConversionStatus.SetState(ConversionState.HeaderAddedBack);
            }
            else
            {
                ConversionStatus.SetState(ConversionState.HeaderRemoved);
            }
        }
    }
}
