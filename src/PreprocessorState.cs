using System.Collections.Generic;

/// <summary>
/// The #If blocks around the line being read, followed through the directive lines of a file.
/// </summary>
internal sealed partial class PreprocessorState
{
    private readonly List<string> _conditions = new List<string>();

    /// <summary>The conditions of the open #If blocks joined with AndAlso, or "" outside them.</summary>
    public string CurrentCondition
    {
        get { return string.Join(" AndAlso ", _conditions.ToArray()); }
    }

    /// <summary>Follows one directive line: #If opens a block, #ElseIf and #Else switch its branch, #End If closes it.</summary>
    public void Process(string line)
    {
        string directive = line.Trim().TrimStart('#').Trim();
        if (VbText.StartsWithKeyword(directive, Keywords.If, false, false))
        {
            _conditions.Add(ConditionOf(directive.Substring(Keywords.If.Length)));
        }
        else if (VbText.StartsWithKeyword(directive, Keywords.ElseIf, false, false) && _conditions.Count > 0)
        {
            _conditions[_conditions.Count - 1] = ConditionOf(directive.Substring(Keywords.ElseIf.Length));
        }
        else if (VbText.EqualsIgnoreCase(directive, Keywords.Else) && _conditions.Count > 0)
        {
            _conditions[_conditions.Count - 1] = "Not (" + _conditions[_conditions.Count - 1] + ")";
        }
        else if (VbText.StartsWithKeyword(directive, Keywords.EndIf, false, false) && _conditions.Count > 0)
        {
            _conditions.RemoveAt(_conditions.Count - 1);
        }
    }

    private static string ConditionOf(string text)
    {
        text = text.Trim();
        int thenPosition = VbText.FindKeyword(text, Keywords.Then, 0, false, false);
        return thenPosition > -1 ? text.Substring(0, thenPosition).Trim() : text;
    }
}
