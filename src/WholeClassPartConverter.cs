/*
 * Converts one class-part construct found in a line by its keyword at a given position. The
 * constructor fixes the parse options from its settings. TryConvert first locates the part, then
 * converts it, and then normalizes the line in place. Unless keywords are kept or the previous
 * keyword is the same, it also rewrites the keyword. It returns false when the part is not found
 * or its conversion fails, and in those cases it does not touch line.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.VisualBasic;

internal sealed class WholeClassPartConverter
{
    private readonly string keyword;

    private readonly bool caseSensitive;

    private readonly string sourceFile;
    private readonly int lineNumber;
    private readonly bool strictMode;

    private readonly bool keepComments;
    private readonly ParseOptions parseOptions;
    /// <summary>
    /// Public and mutable; its value at the time TryConvert runs is passed on to the part
    /// conversion.
    /// </summary>
    public bool SkipBody = false;



    public WholeClassPartConverter(string keyword, bool caseSensitive, string sourceFile, int lineNumber, bool strictMode, bool keepComments, bool allowNested)
    {
        this.keyword = keyword;
        this.caseSensitive = caseSensitive;
        this.sourceFile = sourceFile;
        this.lineNumber = lineNumber;
        this.strictMode = strictMode;
        this.keepComments = keepComments;
        // Only case sensitivity, strict mode and the nested setting come from the constructor; the
        // remaining arguments are fixed constants.
        parseOptions = new ParseOptions(this.caseSensitive, Module1.ConverterFlag != 0, false, false, 0, 0, false, this.strictMode, allowNested);
    }

    public bool TryConvert(ref string line, bool isFirstLine, string className, string previousKeyword, int position, ConversionContext context)
    {
        string partText;
        int partStart;
        int partEnd;
        string partName;
        // The part's text found here is handed straight to TryConvertPart, together with the same
        // position and options.
        if (ClassPartParser.TryFindPart(line, keyword, position, parseOptions, out partText, out partStart, out partEnd, out partName))
        {
            if (ClassPartParser.TryConvertPart(line, keyword, position, (Scope)Module1.DefaultScope, strictMode, sourceFile, lineNumber, null, partText, className, parseOptions, isFirstLine, context, null, false, false, SkipBody, keepComments))
            {
                bool normalized;
                // Normalization happens before the keyword checks, so it applies even when the
                // keyword is kept.
                LineNormalizer.Normalize(ref line, out normalized, keyword, position, keepComments, caseSensitive, false);
                // With KeepKeywords set, the method returns right after normalizing and the
                // keyword is never replaced.
                if (Options.Current.KeepKeywords)
                {
                    return true;
                }

                // The replacer gets position and keyword.Length only when the previous keyword
                // differs, so a keyword repeated from the previous call stays as written.
                if (previousKeyword != keyword)
                {
                    line = KeywordReplacer.Replace(line, position, keyword.Length, keyword);
                }

                return true;
            }
        }

        return false;
    }
}
