/*
 * Classifies the text before a position in a line as a function or sub lambda header, and keeps a
 * counter and a body map that Reset clears.
 */
using System.Collections.Generic;

internal static class LambdaScanner
{
    public const string LambdaToken = "ConverterLambdaToken";
    private static readonly Dictionary<string, List<string>> _lambdaBodies;
    private static int _lambdaCount;
    private static readonly string[] _lambdaKeywords;

    public static void Reset()
    {
        _lambdaCount = 0;
        _lambdaBodies.Clear();
    }

    public static bool TryGetLambdaKind(string line, out bool isFunction, out bool isSub, out bool precededByKeyword)
    {
        isFunction = false;
        int position = _g330._g343(line, line.Length - 1);
        // A position of zero or less makes all three outputs false.
        if (position > 0)
        {
            string head = line.Substring(0, position).TrimEnd();
            isFunction = _g3173._g3205(head, -1, _g3299._g3363, false, false, true) && !_g3173._g3205(head, -1, _g3299._g3328, false, false, true);
            // A line counted as a function is never also counted as a sub.
            isSub = !isFunction && _g3173._g3205(head, -1, _g3299._g3417, false, false, true) && !_g3173._g3205(head, -1, _g3299._g3339, false, false, true);
            precededByKeyword = _g3173._g3205(line, position - 1, _g3299._g3374, true, false, true);
            // Also returns true when _g853._g858(line, ')') holds, even if neither keyword test
            // matched.
            return isFunction || isSub || _g853._g858(line, ')');
        }
        
        precededByKeyword = false;
        isSub = false;
        return false;
    }

    static LambdaScanner()
    {
        _lambdaBodies = new Dictionary<string, List<string>>();
        string[] keywords = new string[2];
        // These are the same two keywords that TryGetLambdaKind tests for function and sub
        // lambdas.
        keywords[0] = _g3299._g3363;
        keywords[1] = _g3299._g3417;
        _lambdaKeywords = keywords;
    }
}
