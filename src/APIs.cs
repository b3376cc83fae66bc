/*
 * Holds two data types whose values are fixed when they are built: ConvertOutcome carries a single
 * success flag, and MethodCallInfo records a call's name, position, parameter slots, case
 * sensitivity and line span.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using System.Windows.Forms;
using Microsoft.VisualBasic;




internal sealed class ConvertOutcome
{
    public readonly bool Succeeded;

    public ConvertOutcome(bool succeeded)
    {
        Succeeded = succeeded;
    }
}



internal sealed class MethodCallInfo : CodeElement
{
    public readonly bool CaseSensitive;
    public readonly int StartLine;
    public readonly int EndLine;
    public readonly List<ArgumentSlot> Parameters;

    public string Name
    {
        get;
        private set;
    }

    public int Position
    {
        get;
        private set;
    }

    /// <summary>
    /// Parameters keeps the caller's list reference, so later changes to that list show through
    /// here; Name and Position can only be set here.
    /// </summary>
    public MethodCallInfo(string name, int position, List<ArgumentSlot> parameters, bool caseSensitive, int startLine, int endLine)
    {
        Name = name;
        Position = position;
        CaseSensitive = caseSensitive;
        StartLine = startLine;
        EndLine = endLine;
        Parameters = parameters;
    }
}
