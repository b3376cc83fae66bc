/*
 * Tracks a start and end line inside a source file. It also keeps flags for whether each end is
 * present and whether the range covers the whole file. Each line number is set once, from a
 * counter owned by the caller.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.VisualBasic;

internal sealed partial class FileRange
{
    private readonly string path;
    private bool startLineSet = false;

    private bool endLineSet = false;

    public readonly SourceFile Source;
    public readonly bool IsWholeFile = false;

    public int StartLine
    {
        get;
        private set;
    }

    public int EndLine
    {
        get;
        private set;
    }

    public bool HasStart
    {
        get;
        private set;
    }

    public bool HasEnd
    {
        get;
        private set;
    }


    public FileRange(SourceFile source, string path) : this(source)
    {
        this.path = path;
    }

    public FileRange(SourceFile source, bool isWholeFile) : this(source)
    {
        IsWholeFile = isWholeFile;
    }

    /// <summary>
    /// HasStart comes from a module-level default rather than from an argument; only HasEnd takes
    /// the caller's value.
    /// </summary>
    public void MarkEnd(bool hasEnd)
    {
        HasStart = Module1.DefaultHasStart != 0;
        HasEnd = hasEnd;
    }

    /// <summary>
    /// The clone is shallow, so it shares the same Source reference.
    /// </summary>
    public FileRange Copy
    {
        get
        {
            return (FileRange)MemberwiseClone();
        }
    }

    public void SetEndLine(ref int line)
    {
        endLineSet = Module1.DefaultEndLineSet != 0;
        if (EndLine == 0)
        {
            line = line + 1;
            EndLine = line;
        }
    }

    public void SetStartLine(ref int line)
    {
        startLineSet = Module1.DefaultStartLineSet != 0;
        if (StartLine == 0)
        {
            line = line + 1;
            StartLine = line;
        }
    }
}
