namespace InstantCSharp {
    using System.Collections.Generic;

    /// <summary>
    /// Holds a parsed element's name, position and item list; all setters are private, so values
    /// are set only in the constructor.
    /// </summary>
    internal class ParsedElement : _g3167 {
        public string Name {
            get;
            private set;
        }

        public int LineNumber {
            get;
            private set;
        }

        public bool IsMultiLine {
            get;
            private set;
        }

        public int StartColumn {
            get;
            private set;
        }

        public int EndColumn {
            get;
            private set;
        }

        public List<_g4267> Items {
            get;
            private set;
        }

        /// <summary>
        /// The items list is stored by reference, not copied, so later changes to the caller's list
        /// appear in Items; no argument is checked, so null values are kept as given.
        /// </summary>
        public ParsedElement(string name, int lineNumber, List<_g4267> items, bool isMultiLine, int startColumn, int endColumn) {
            Name = name;
            LineNumber = lineNumber;
            IsMultiLine = isMultiLine;
            StartColumn = startColumn;
            EndColumn = endColumn;
            Items = items;
        }
    }
}
