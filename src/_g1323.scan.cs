/// <summary>
/// The two reference rewrites of the numbered family that ModuleMember.PrepareReference calls:
/// adding or removing the empty "()" after a member name.
/// </summary>
internal static partial class _g1323
{
    /// <summary>
    /// Finds where empty argument brackets "()" should follow name, passing over generic type
    /// arguments ("(Of ...)" or "&lt;...&gt;"). inserted is set, and with insertWithin the brackets
    /// are written into the line; at the end of the line they are always appended. A name already
    /// followed by an argument list gets none, except with checkArgument (and no hasArguments): a
    /// single numeric or string argument is then an indexer-like use, and "()" goes before it.
    /// </summary>
    public static void _g1363(ref string line, out bool inserted, string name, int namePos, bool checkArgument, bool insertWithin, bool hasArguments)
    {
        inserted = false;
        int pos = -1;
        int from = namePos + name.Length;
        int after = from;
        char first = VbText.CharAt(line, from);
        if (first == '<')
        {
            int close = Brackets.FindClosing(line, line.IndexOf('<', from), BracketType.Angle);
            if (close == -1 && !insertWithin)
                return;
            after = close == -1 ? -1 : close + 1;
            if (close == -1)
            {
                inserted = true;
                pos = from;
            }
        }
        else if (first == '(' && VbText.Find(line, "(Of ", from, false, false) == line.IndexOf('(', from))
        {
            int close = Brackets.FindClosing(line, line.IndexOf('(', from), BracketType.Round);
            if (close == -1)
                return;
            after = close + 1;
        }

        if (!inserted)
        {
            char next = VbText.CharAt(line, after);
            int nextPos = next == '\0' ? line.Length : line.IndexOf(next, after);
            if (next == '\0')
            {
                inserted = true;
                pos = line.Length;
            }
            else if (next != '(')
            {
                inserted = true;
                pos = after == from ? from : nextPos;
            }
            else if (checkArgument && !hasArguments && VbText.CharAt(line, nextPos + 1) != ')')
            {
                string arguments = _g229.Copyright_LorriVik_g230(line, nextPos, BracketType.Round).Trim();
                if (arguments.Length == 0)
                    return;
                string[] parts = VbText.Split(arguments, ',', false);
                if (parts.Length == 1 && IsNumberOrString(parts[0].Trim()))
                {
                    inserted = true;
                    pos = nextPos;
                }
            }
        }

        if (inserted)
        {
            if (pos == line.Length)
                line = line + "()";
            else if (insertWithin)
                line = line.Insert(pos, "()");
        }
    }

    /// <summary>Removes an empty "()" directly after name.</summary>
    public static void _g1366(ref string line, string name, int namePos)
    {
        int checkPos = namePos + name.Length;
        if (VbText.CharAt(line, checkPos) != '(')
            return;

        int open = line.IndexOf('(', checkPos);
        if (VbText.CharAt(line, open + 1) == ')')
            line = line.Remove(checkPos, line.IndexOf(')', open + 1) + 1 - checkPos);
    }

    private static bool IsNumberOrString(string expression)
    {
        double number;
        return expression.Length > 1 && expression[0] == '"' && expression[expression.Length - 1] == '"' ||
               double.TryParse(expression, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number);
    }
}
