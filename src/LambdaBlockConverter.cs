/*
 * Lifts multi-line lambda bodies out of a line list and splices them back in converted form.
 * ExtractLambdaBlock finds a header that IsLambdaHeader accepts and collects the following lines
 * up to the matching end line. It removes those lines, appends a numbered token to the header and
 * stores the collected lines under that token. ExpandLambdaTokens later finds the tokens in a
 * line, converts each stored block through ConvertLambdaLines, wraps it in braces and writes it
 * out, deleting the entry. Reset zeroes the counter and empties the store together, since a
 * restarted counter with stale entries would make Dictionary.Add throw on a repeated token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;

internal static class LambdaBlockConverter
{
    public const string LambdaTokenPrefix = @"ConverterLambdaToken";
    /// <summary>
    /// Grows by one per extracted block, so tokens within a run are distinct; after Reset the first
    /// one is ConverterLambdaToken1.
    /// </summary>
    private static int lambdaTokenCounter;

    public static void Reset()
    {
        lambdaTokenCounter = 0;
        storedLambdaLines.Clear();
    }

    /// <summary>
    /// The line must pass _g659._g662 with ')', and the position found by scanning back from its
    /// last character must be above zero. The trimmed text before that position is the signature. A
    /// function needs _g3209 and a sub needs _g3263, each rejected if the signature also holds its
    /// end token (_g3174 or _g3185, the tokens ExtractLambdaBlock treats as block ends). asBlock
    /// tests _g3220 just before that position.
    /// </summary>
    public static bool IsLambdaHeader(string line, out bool isLambdaFunction, out bool isLambdaSub, out bool asBlock)
    {
        isLambdaFunction = false;
        isLambdaSub = false;
        asBlock = false;

        if (_g659._g662(line, ')'))
        {
            int start;
            start = Copyright_LorriVik_g301._g314(line, line.Length - 1);

            if (start > 0)
            {
                string signature;
                signature = line.Substring(0, start).TrimEnd();

                isLambdaFunction = _g3035._g3060(signature, -1, _g3145._g3209, false, false, true) && _g3035._g3060(signature, -1, _g3145._g3174, false, false, true) == false;
                isLambdaSub = isLambdaFunction == false && _g3035._g3060(signature, -1, _g3145._g3263, false, false, true) && _g3035._g3060(signature, -1, _g3145._g3185, false, false, true) == false;

                if (isLambdaFunction || isLambdaSub)
                {
                    asBlock = _g3035._g3060(line, start - 1, _g3145._g3220, true, false, true);

                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Empty lines, lines matching the shared App field, '#' lines and the literal "ignore" are
    /// stored as they are. Other lines have their comments split off and go through a recursive
    /// call first. That call collapses an inner lambda onto its own header line and removes its
    /// lines before this level tests for its end token, so an inner end line cannot close the outer
    /// block. If no end line is found, line and lines are left unchanged.
    /// </summary>
    public static void ExtractLambdaBlock(ref string line, List<string> lines, int lineIndex, LineConverter.ConversionState state)
    {
        bool isLambdaFunction, isLambdaSub, asBlock;

        if (IsLambdaHeader(line, out isLambdaFunction, out isLambdaSub, out asBlock))
        {
            List<string> lambdaLines;
            lambdaLines = new List<string>();

            // ConvertLambdaLines pops one entry from this stack for each block it converts.
            state._g4510.Push(new _g2935(asBlock));

            for (int i = lineIndex + 1; i < lines.Count; i++)
            {
                string code;
                code = lines[i].TrimEnd();

                if (code.Length > 0 && _g3035._g3059(code, 0, App.Copyright_LorriVik_g1, true, true, true) == false)
                {
                    if (code.TrimStart()[0] != '#')
                    {
                        if (code != "ignore")
                        {
                            string comments;
                            _g2309._g2365(ref code, out comments);

                            if (App._g84)
                            {
                                return;
                            }

                            ExtractLambdaBlock(ref code, lines, i, state);

                            bool isLambdaBlockEndLine;
                            isLambdaBlockEndLine = false;

                            string lamarbdaReplace;
                            lamarbdaReplace = "";

                            string trimmedRight;
                            trimmedRight = code.TrimStart();

                            // Any text after the end token is kept and appended right after the
                            // token on the header line.
                            if (isLambdaFunction && _g3035._g3059(trimmedRight, 0, _g3145._g3174, false, false, true))
                            {
                                isLambdaBlockEndLine = true;

                                if (trimmedRight.Length > _g3145._g3174.Length)
                                {
                                    lamarbdaReplace = trimmedRight.Substring(_g3145._g3174.Length);
                                }
                            }
                            else if (isLambdaSub && _g3035._g3059(trimmedRight, 0, _g3145._g3185, false, false, true))
                            {
                                isLambdaBlockEndLine = true;

                                if (trimmedRight.Length > _g3145._g3185.Length)
                                {
                                    lamarbdaReplace = trimmedRight.Substring(_g3145._g3185.Length);
                                }
                            }

                            if (isLambdaBlockEndLine)
                            {
                                // With the counter at 2, the token is ConverterLambdaToken3 and
                                // the header becomes the header text, a space and that token,
                                // followed by any kept end-line text.
                                lambdaTokenCounter++;

                                string lambdaToken;
                                lambdaToken = LambdaTokenPrefix + lambdaTokenCounter.ToString();

                                line = line + " " + lambdaToken;

                                if (lamarbdaReplace.Length > 0)
                                {
                                    line = line + lamarbdaReplace;
                                }

                                // Lines are removed from i down to lineIndex+1, the end line
                                // included. Going backwards keeps the indexes still to be removed
                                // from shifting.
                                for (int j = i; j >= lineIndex + 1; j--)
                                {
                                    lines.RemoveAt(j);
                                }

                                storedLambdaLines.Add(lambdaToken, lambdaLines);

                                return;
                            }
                            else if (comments.Length > 0)
                            {
                                // The split-off comment is rejoined with App._g8 between code and
                                // comment text.
                                lambdaLines.Add(code + " " + App._g8 + comments);
                            }
                            else
                            {
                                lambdaLines.Add(code);
                            }
                        }
                        else
                        {
                            lambdaLines.Add(code);
                        }
                    }
                    else
                    {
                        lambdaLines.Add(code);
                    }
                }
                else
                {
                    lambdaLines.Add(code);
                }
            }
        }
    }

    /// <summary>
    /// The last token in the line is handled first. Text after it becomes trailingCode, the line is
    /// cut before the token, and the converted block is pushed. For "a T1 b T2 c", T2's block ends
    /// with "} c", T1's block ends with "} b", and "a" is left. Popping then writes "a", T1's block
    /// and T2's block in source order. An unreadable or unknown token returns false at once. True
    /// means at least one block was written.
    /// </summary>
    public static bool ExpandLambdaTokens(ref string line, System.Text.StringBuilder output, LineConverter.ConversionState state)
    {
        Stack<List<string>> lambdaBlocks;
        lambdaBlocks = null;

        int lastLambdaTokenPos;
        while ((lastLambdaTokenPos = _g659._g670(line, LambdaTokenPrefix, line.Length - 1)) > -1)
        {
            if (App._g84)
            {
                return false;
            }

            string lambdaToken;
            lambdaToken = Copyright_LorriVik_g1901._g1910(line, lastLambdaTokenPos);

            if (lambdaToken.Length == 0)
            {
                return false;
            }

            if (storedLambdaLines.ContainsKey(lambdaToken) == false)
            {
                return false;
            }

            string trailingCode;

            if (lastLambdaTokenPos + lambdaToken.Length < line.Length)
            {
                trailingCode = line.Substring(lastLambdaTokenPos + lambdaToken.Length);
            }
            else
            {
                trailingCode = "";
            }

            line = line.Substring(0, lastLambdaTokenPos).TrimEnd();

            List<string> lambdaLines;
            lambdaLines = storedLambdaLines[lambdaToken];

            bool isEmptyStack;

            // Only the outermost expansion sets this state flag and clears it again, so nested
            // expansions reached inside ConvertLambdaLines see it already true.
            if (state.Copyright_LorriVik_g4516)
            {
                isEmptyStack = false;
            }
            else
            {
                state.Copyright_LorriVik_g4516 = true;
                isEmptyStack = true;
            }

            ConvertLambdaLines(lambdaLines, state);

            string indent;
            // The indent comes from the text left before the token, so the braces line up with the
            // header line.
            indent = _g3035._g3054(line);

            lambdaLines.Insert(0, indent + "{");
            lambdaLines.Add(indent + "}");

            if (trailingCode.Length > 0)
            {
                lambdaLines[lambdaLines.Count - 1] = lambdaLines[lambdaLines.Count - 1] + trailingCode;
            }

            if (isEmptyStack)
            {
                state.Copyright_LorriVik_g4516 = false;
            }

            if (lambdaBlocks == null)
            {
                lambdaBlocks = new Stack<List<string>>();
            }

            lambdaBlocks.Push(lambdaLines);

            storedLambdaLines.Remove(lambdaToken);
        }

        if (lambdaBlocks != null)
        {
            // Every piece is prefixed with "\r\n"; an empty remainder line is not written at all.
            if (line.Length > 0)
            {
                output.Append("\r\n" + line);
            }

            do
            {
                List<string> lambdaCode;
                lambdaCode = lambdaBlocks.Pop();

                for (int j = 0; j < lambdaCode.Count; j++)
                {
                    output.Append("\r\n" + lambdaCode[j]);
                }
            } while (lambdaBlocks.Count > 0);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Joins the block with "\r\n", converts it as one text through _g4495._g4534 and refills the
    /// same list with the split result, so the caller's list holds the converted lines.
    /// _g2928(null) sits in finally so it follows _g2927 even when conversion throws.
    /// </summary>
    private static void ConvertLambdaLines(List<string> lambdaLines, LineConverter.ConversionState state)
    {
        state._g4499._g2927();

        try
        {
            string lambdaCode;
            lambdaCode = "";

            for (int i = 0; i < lambdaLines.Count; i++)
            {
                string line;
                line = lambdaLines[i];

                if (i > 0)
                {
                    lambdaCode = lambdaCode + "\r\n";
                }

                lambdaCode = lambdaCode + line;
            }

            _g1980._g1994();
            lambdaCode = _g4495._g4534(lambdaCode, state.Copyright_LorriVik_g4516, state, true).TrimEnd().TrimStart('\n', '\r');

            if (state._g4510.Count > 0)
            {
                state._g4510.Pop();
            }

            lambdaLines.Clear();
            lambdaLines.AddRange(_g3035.Copyright_LorriVik_g3056(lambdaCode));
        }
        finally
        {
            state._g4499._g2928(null);
        }
    }

    /// <summary>
    /// Keyed by token text. ExtractLambdaBlock adds entries, ExpandLambdaTokens removes each one it
    /// expands, and Reset clears whatever is left.
    /// </summary>
    private static readonly Dictionary<string, List<string>> storedLambdaLines = new Dictionary<string, List<string>>();
}
