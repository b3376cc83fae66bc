/*
 * Decides, through parallel class-level and method-level checks, whether a word at a position in a
 * line passes. Each check returns false for an excluded scope with no edit text or when
 * EvaluateCommon reports a hit. It returns true when there is no edit text, and otherwise inverts
 * EvaluateLine when there is no member name or EvaluateSpreadsheet when there is one. Reset
 * empties the two string-keyed maps.
 */
using System.Collections.Generic;

internal static partial class PreferredProperties
{
    private static readonly Dictionary<string, Entry> _entries = new Dictionary<string, Entry>();
    private static readonly Dictionary<string, string> _names = new Dictionary<string, string>();

    /// <summary>
    /// Holds a name, a flag and a value, each set once in the constructor.
    /// </summary>
    private sealed class Entry
    {
        public readonly string Name = "";
        public readonly bool Flag;
        public readonly string Value = "";

        public Entry(string name, bool flag, string value)
        {
            this.Name = name;
            Flag = flag;
            this.Value = value;
        }
    }

    public static void Reset()
    {
        _entries.Clear();
        _names.Clear();
    }

    //Preferred Properties Checks:
    public static bool CheckClassLevel(string line, string word, int position, Scope scope, bool isShared, string memberName, int lineIndex, List<string> lines, string spreadsheetEdit, string originalName, TypeDetails typeDetails, bool strict, LineContext context, List<MemberDetails> members, bool checkGetter, bool checkSetter, bool extraCheck = false, bool lenient = false)
    {
        if (spreadsheetEdit.Length == 0 && (int)scope == Module1.ExcludedClassScope)
            return false;
        if (EvaluateCommon(line, position, word, spreadsheetEdit, false, strict, context, scope, typeDetails, members, checkGetter, checkSetter, extraCheck, lenient))
            return false;
        if (spreadsheetEdit.Length <= 0)
            return true;
        // Only the class-level check adds these passes: special type details, or any scope other
        // than class or module level, pass without consulting the edit text.
        if (typeDetails != null && typeDetails.IsSpecial)
            return true;
        if (scope != Scope.ClassLevel && scope != Scope.ModuleLevel)
            return true;
        if (memberName.Length == 0)
            return !EvaluateLine(line, spreadsheetEdit, word, position);

        return !EvaluateSpreadsheet(scope, memberName, lineIndex, lines, isShared, spreadsheetEdit, originalName, context, typeDetails);
    }

    public static bool CheckMethodLevel(string line, string word, int position, Scope scope, bool isShared, string memberName, int lineIndex, List<string> lines, string spreadsheetEdit, string originalName, bool strict, LineContext context, bool lenient = false)
    {
        if (spreadsheetEdit.Length == 0 && (int)scope == Module1.ExcludedMethodScope)
            return false;
        if (EvaluateCommon(line, position, word, spreadsheetEdit, true, strict, context, scope, null, null, false, false, false, lenient))
            return false;
        if (spreadsheetEdit.Length <= 0)
            return true;
        if (memberName.Length == 0)
            return !EvaluateLine(line, spreadsheetEdit, word, position);

        return !EvaluateSpreadsheet(scope, memberName, lineIndex, lines, isShared, spreadsheetEdit, originalName, context, null);
    }

    /// <summary>
    /// Without separator checks, a position passes when the line has no character with code
    /// Module1.SeparatorCode or lies before the first one; with the first one at 10, position 4
    /// passes and 12 does not.
    /// </summary>
    private static bool IsPositionAllowed(string line, bool checkSeparators, int position, char nextChar)
    {
        int separatorIndex = CodeText.IndexOf(line, (char)Module1.SeparatorCode, 0);
        if (!checkSeparators)
        {
            if (separatorIndex == -1)
                return true;
            return position < separatorIndex;
        }

        // With separator checks a VB target never passes. Otherwise a line without a separator
        // rejects a following '\0', ';' or ','. A line with a separator needs the position before
        // it and a following character other than '=' or ','.
        if (App.TargetIsVb)
            return false;

        if (separatorIndex <= -1)
        {
            if (nextChar == '\0')
                return false;
            if (nextChar == ';')
                return false;
            if (nextChar == ',')
                return false;
            return true;
        }

        if (position >= separatorIndex)
            return false;
        if (nextChar == '=')
            return false;
        if (nextChar == ',')
            return false;

        return true;
    }

    /// <summary>
    /// With the call marker this holds when there are no arguments. It also holds when the first
    /// '(' from searchStart encloses text and the statement spans the trimmed line: "  Foo(x)" with
    /// statementStart 2 and end 7 gives 1 + 7 - 2 = 6, the length of "Foo(x)". Otherwise it holds
    /// only for an unnamed class-level member whose type TypeRegistry knows.
    /// </summary>
    private static bool IsWholeStatementCall(string line, char marker, bool hasArguments, int searchStart, int statementStart, string memberName, string typeName, Scope scope)
    {
        if (marker == Module1.CallMarker)
        {
            if (!hasArguments)
                return true;

            int openIndex = line.IndexOf('(', searchStart);
            int closeIndex = ParenHelper.FindMatchingClose(line, openIndex);
            if (closeIndex > -1 && ParenHelper.GetInnerText(line, openIndex, closeIndex).Length > 0)
            {
                int endIndex = ParenHelper.FindStatementEnd(line, openIndex);
                if (line.Substring(statementStart, 1 + endIndex - statementStart).Length == line.Trim().Length)
                    return true;
            }
        }

        if (memberName.Length != 0)
            return false;
        if (scope != Scope.ClassLevel)
            return false;

        return TypeRegistry.Current.IsKnownType(typeName);
    }
}
