/*
 * Counts nesting depth. Reset sets a module-level starting depth, Increase adds a module-level
 * step, and Decrease reports the depth and then lowers it by one.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.VisualBasic;

internal sealed class NestingCounter
{
    public int Depth
    {
        get;
        private set;
    }

    public void Reset()
    {
        Depth = Module1.InitialDepth;
    }

    public void Increase()
    {
        int current = Depth;
        Depth = current + Module1.DepthStep;
    }

    public void Decrease()
    {
        // Decrease only acts above the minimum, so it never takes Depth below it. The depth is
        // reported before it is lowered.
        if (Depth > Module1.MinimumDepth)
        {
            StatusReporter.Instance.ReportDepth(Depth);
            int current = Depth;
            Depth = current - 1;
        }
    }

    public NestingCounter Copy
    {
        get
        {
            return (NestingCounter)MemberwiseClone();
        }
    }
}
