using System.Collections.Generic;

/// <summary>
/// Finds where blocks end in a list of lines and follows multi-line lambdas, whose "End Sub" and
/// "End Function" close the lambda rather than the member around it.
/// </summary>
internal static partial class BlockScanner
{
    private static readonly string[] MemberEnds = { Keywords.EndSub, Keywords.EndFunction, Keywords.EndProperty, Keywords.EndOperator, Keywords.EndEvent };

    /// <summary>
    /// Whether the trimmed line ends a member. While a lambda is open, End Sub and End Function
    /// belong to the lambda.
    /// </summary>
    public static bool IsEndOfMember(string trimmedLine, bool inLambda)
    {
        if (inLambda && (VbText.EqualsIgnoreCase(trimmedLine, Keywords.EndSub) || VbText.EqualsIgnoreCase(trimmedLine, Keywords.EndFunction)))
            return false;

        return LineParser.IsOneOf(trimmedLine, MemberEnds);
    }

    /// <summary>
    /// Follows the multi-line lambdas of a line: a "Sub(...)" or "Function(...)" with nothing but
    /// an As clause after its parameters opens one (lambdaOpened), and an End Sub or End Function
    /// line closes the innermost. The stack is null while no lambda is open.
    /// </summary>
    public static void TrackMultilineLambdas(string line, ref Stack<string> lambdaBlocks, out bool lambdaOpened)
    {
        lambdaOpened = false;
        string trimmed = line.Trim();
        if (lambdaBlocks != null && (VbText.EqualsIgnoreCase(trimmed, Keywords.EndSub) || VbText.EqualsIgnoreCase(trimmed, Keywords.EndFunction)))
        {
            lambdaBlocks.Pop();
            if (lambdaBlocks.Count == 0)
                lambdaBlocks = null;
            return;
        }

        foreach (string keyword in new[] { Keywords.Sub, Keywords.Function })
        {
            int position = -1;
            while ((position = VbText.FindKeyword(line, keyword, position + 1, false, false)) > -1)
            {
                int open = position + keyword.Length;
                if (VbText.CharAt(line, open) != '(')
                    continue;

                open = line.IndexOf('(', open);
                int close = Brackets.FindClosing(line, open, BracketType.Round);
                if (close == -1)
                    continue;

                string after = line.Substring(close + 1).Trim();
                if (after.Length == 0 || VbText.StartsWithKeyword(after, Keywords.As, false, false) && VbText.Find(after, '=', 0) == -1 && VbText.Find(after, ')', 0) == -1)
                {
                    if (lambdaBlocks == null)
                        lambdaBlocks = new Stack<string>();
                    lambdaBlocks.Push(keyword);
                    lambdaOpened = true;
                }
            }
        }
    }

    /// <summary>The index of the line that ends the member whose header is at index, or -1.</summary>
    public static int FindEndOfMember(List<string> lines, int index)
    {
        Stack<string> lambdaBlocks = null;
        for (int next = index + 1; next < lines.Count; next++)
        {
            string trimmed = lines[next].Trim();
            if (IsEndOfMember(trimmed, lambdaBlocks != null))
                return next;

            bool lambdaOpened;
            TrackMultilineLambdas(lines[next], ref lambdaBlocks, out lambdaOpened);
        }

        return -1;
    }

    public static int FindEndOfClass(List<string> lines, int index)
    {
        return FindEndOfBlock(lines, index, LineKind.ClassHeader, Keywords.EndClass);
    }

    public static int FindEndOfStructure(List<string> lines, int index)
    {
        return FindEndOfBlock(lines, index, LineKind.StructureHeader, Keywords.EndStructure);
    }

    public static int FindEndOfInterface(List<string> lines, int index)
    {
        return FindEndOfBlock(lines, index, LineKind.InterfaceHeader, Keywords.EndInterface);
    }

    public static int FindEndOfEnum(List<string> lines, int index)
    {
        return FindEndOfBlock(lines, index, LineKind.EnumHeader, Keywords.EndEnum);
    }

    /// <summary>The index of the End line matching the block header at index, counting nested blocks of the same kind.</summary>
    private static int FindEndOfBlock(List<string> lines, int index, LineKind headerKind, string endKeyword)
    {
        int depth = 0;
        for (int next = index + 1; next < lines.Count; next++)
        {
            string trimmed = lines[next].Trim();
            if (VbText.EqualsIgnoreCase(trimmed, endKeyword))
            {
                if (depth == 0)
                    return next;
                depth--;
            }
            else if (LineParser.Classify(trimmed, LineParser.GetAccessModifier(trimmed), lines, next, false) == headerKind)
            {
                depth++;
            }
        }

        return -1;
    }
}
