/*
 * Runs a line-by-line cleanup pass over Visual Basic source text, rewriting each line into a
 * normalized form, with some constructs already rendered for a C#, C++ or Java target.
 * RunCleanupPass splits the input into a list and walks it by index. Statements split off a line
 * are inserted right after it, and lines folded into an earlier line are overwritten with
 * "ignore". A pending line continuation is carried into the next pass of the loop. Placeholder
 * tokens and the static CDATA dictionary link the steps: ConvertMultilineStringLiterals and
 * RestoreCDataSections, which the pass itself does not call, resolve what the pass leaves in a
 * line.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// All state here is static, so the CDATA dictionary, its key counter and the keyword set outlive a
/// single call. The counter is only ever incremented, and a dictionary entry leaves only when
/// RestoreCDataSections consumes it.
/// </summary>
static class ConvertFile
{
    /// <summary>
    /// Name of the placeholder call that ConvertNullConditional writes in place of a '?' member
    /// chain, in the form NAME(target Is null, null, expression).
    /// </summary>
    public const string DorbevoTempNullPropagationOperator = "DorbevoTempNullPropagationOperator";

    // Dorbevo_temp_quote converts to "
    // Dorbevo_temp_quote_pair converts to ""
    private const string Dorbevo_temp_quote = "Dorbevo_temp_quote";
    private const string Dorbevo_temp_quote_pair = "Dorbevo_temp_quote_pair";
    /// <summary>
    /// Prefix of the keys under which multi-line CDATA text is stored. With the counter appended,
    /// the keys read "XML Verbatim1", "XML Verbatim2" and so on. RestoreCDataSections checks for
    /// this prefix before looking a key up.
    /// </summary>
    private const string XMLVerbatim = "XML Verbatim";
    /// <summary>
    /// Incremented before each new key is built, so the first key ends in 1. Since nothing here
    /// lowers it, keys stay distinct for as long as the process runs.
    /// </summary>
    private static int XMLVerbatimCount = 0;
    /// <summary>
    /// Maps each CDATA key to a verbatim string literal that opens with @" and holds the section
    /// text with line breaks. An entry is removed once RestoreCDataSections writes it back into a
    /// line.
    /// </summary>
    private static Dictionary<string, string> DictionaryXMLVerbatim = new Dictionary<string, string>();
    /// <summary>
    /// Filled once by the static constructor with the words that
    /// ReplaceKeywordsThatNeedAnAtSignToEscape hands to Replace with an '@' prefix, plus "system".
    /// </summary>
    private static HashSet<string> KeywordsThatNeedAnAtSignToEscape = new HashSet<string>();
    /// <summary>
    /// Statement words that IsVB6Statement looks for at the start of a line. A match needs a space
    /// and then an identifier after the word, so "Set = 1" does not count.
    /// </summary>
    private static readonly List<string> VB6Keywords = new List<string> { "Set", "Let", "Kill", "Close", "Open" };

    // Dorbevo_temp_colon converts to :
    // Dorbevo_temp_dash converts to -
    private const string Dorbevo_temp_colon = "Dorbevo_temp_colon";
    private const string Dorbevo_temp_dash = "Dorbevo_temp_dash";

    private const string DorbevoTempMultiline = "DorbevoTempMultiline";
    /// <summary>
    /// Inserted by JoinMultilineStringLiteral directly after the opening quote of a literal that
    /// runs onto later lines. IsInsideMultilineLiteral and ConvertMultilineStringLiterals both look
    /// for it right behind a quote.
    /// </summary>
    private const string DorbevoTempMultilineOpenTag = "DorbevoTempMultilineOpenTag";
    /// <summary>
    /// Inserted in front of the closing quote of a joined literal. ConvertMultilineStringLiterals
    /// takes the text between the open and close tags as the literal's body.
    /// </summary>
    private const string DorbevoTempMultilineCloseTag = "DorbevoTempMultilineCloseTag";
    private const string DorbevoTempMultilineSlashRSlashN = "DorbevoTempMultilineSlashRSlashN";
    /// <summary>
    /// Replaces each doubled quote found between a joined literal's opening quote and its end.
    /// ConvertMultilineStringLiterals turns it back into a doubled quote when it builds the @"..."
    /// literal.
    /// </summary>
    private const string DorbevoTempMultilineDoubleQuote = "DorbevoTempMultilineDoubleQuote";
    /// <summary>
    /// Marks each place where a following source line was appended inside a joined literal. It
    /// becomes a real line break in ConvertMultilineStringLiterals, or in RunCleanupPass when the
    /// literal's close is not found.
    /// </summary>
    private const string DorbevoTempMultilineStringLiteralLineJoin = "DorbevoTempMultilineStringLiteralLineJoin";

    /// <summary>
    /// States of the scan in RunCleanupPass that decides how many following lines belong to an XML
    /// literal. VersionState runs to "?&gt;", CommentState runs to "--&gt;", and HierarchyState
    /// covers an element until its tags balance. NoState picks the next state from the character
    /// after '&lt;'.
    /// </summary>
    private enum ParsingState
    {
        VersionState = 0,
        CommentState = 1,
        HierarchyState = 2,
        NoState = 3
    }

    /// <summary>
    /// Runs once before the class is first used. It builds KeywordsThatNeedAnAtSignToEscape from
    /// Commands.BasicKeywords, leaving out PotentialCollisionKeywords, which
    /// ReplaceKeywordsThatNeedAnAtSignToEscape handles separately and only after a '.'.
    /// </summary>
    static ConvertFile()
    {
        foreach (string word in Commands.BasicKeywords)
        {
            if (!Commands.PotentialCollisionKeywords.Contains(word))
            {
                KeywordsThatNeedAnAtSignToEscape.Add(word);
            }
        }
        // With "system" in the set, IsCaseVariantOfKeyword("System") returns true, and the word
        // loop in ReplaceKeywordsThatNeedAnAtSignToEscape also passes "system" to Replace.
        KeywordsThatNeedAnAtSignToEscape.Add("system");
    }

    /// <summary>
    /// True when the identifier differs from a set entry only in letter case: its ToLower form is
    /// in the set but the identifier as written is not. With "system" in the set, "System" and
    /// "SYSTEM" give true and "system" gives false. A word whose lowercase form is absent also
    /// gives false.
    /// </summary>
    public static bool IsCaseVariantOfKeyword(string identifier)
    {
        if (KeywordsThatNeedAnAtSignToEscape.Contains(identifier.ToLower()) && !KeywordsThatNeedAnAtSignToEscape.Contains(identifier))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Adds '@' to identifiers that collide with keywords, in three passes over the text. First,
    /// bracketed names such as [Class] lose their brackets and may gain '@'. Second, every entry of
    /// KeywordsThatNeedAnAtSignToEscape goes to Replace with an '@' version. Third, each
    /// PotentialCollisionKeywords word right after a '.' gets '@' unless its qualifier rules the
    /// collision out. Cancellation returns at the next check, leaving the text partly processed.
    /// </summary>
    private static void ReplaceKeywordsThatNeedAnAtSignToEscape(ref string convertedText)
    {
        int lastPos = -1;
        // lastPos holds the '[' just handled. The next search begins one past it, so text replaced
        // or removed at lastPos is not found again.
        while ((lastPos = StringAndCharUtilities.FindNonComment(convertedText, '[', lastPos + 1)) > -1)
        {
            if (App.Cancelled) { return; }

            // pos is the ']' matching the bracket at lastPos. An unmatched bracket is passed over.
            int pos = Brackets.GetEndToken(convertedText, lastPos, BracketType.Square);
            if (pos == -1) { continue; }
            // The text between the brackets. For "[Class]" with '[' at 10 and ']' at 16 this is
            // Substring(11, 5), which is "Class". Brackets holding anything other than one valid
            // identifier, such as an index expression, are left alone.
            string identifier = convertedText.Substring(lastPos + 1, pos - lastPos - 1);
            if (!Identifiers.IsValidIdentifier(identifier)) { continue; }

            // The Delegate and Enum test needs text in front of the bracket, so a bracket at
            // position 0 goes straight to the general handling.
            if (lastPos > 0)
            {
                if (identifier == "Delegate" || identifier == "Enum")
                {
                    // The text up to the bracket, with trailing spaces trimmed, shows whether the
                    // name is used as a type. After As, Inherits, New or Of, the whole bracketed
                    // name, brackets included, is replaced by the System-qualified type, so "As
                    // [Enum]" becomes "As System.Enum" with no '@'.
                    string surroundingText = convertedText.Substring(0, lastPos).TrimEnd();
                    if (StringAndCharUtilities.EndsWithWord(surroundingText, Keywords.As, false, false)
                        || StringAndCharUtilities.EndsWithWord(surroundingText, Keywords.Inherits, false, false)
                        || StringAndCharUtilities.EndsWithWord(surroundingText, Keywords.New, false, false)
                        || StringAndCharUtilities.EndsWithWord(surroundingText, Keywords.Of, false, false))
                    {
                        if (identifier == "Delegate")
                        {
                            StringAndCharUtilities.Replace(ref convertedText, lastPos, 1 + pos - lastPos, "System.Delegate");
                        }
                        else if (identifier == "Enum")
                        {
                            StringAndCharUtilities.Replace(ref convertedText, lastPos, 1 + pos - lastPos, "System.Enum");
                        }
                        // Skips the '@' handling below. The next search starts inside the inserted
                        // System name, which holds no '['.
                        continue;
                    }
                }
            }

            // The closing bracket is removed first because it lies after lastPos. Removing '['
            // first would shift ']' to pos-1, and the second Remove would cut the wrong character.
            // Afterwards the identifier spans lastPos to pos-2.
            convertedText = convertedText.Remove(pos, 1);
            convertedText = convertedText.Remove(lastPos, 1);
            // A basic keyword gets '@' in front of the unbracketed name with no further test, so
            // "[X]" at lastPos turns into "@X".
            if (Commands.IsBasicKeyword(identifier))
            {
                convertedText = convertedText.Substring(0, lastPos) + "@" + convertedText.Substring(lastPos).TrimStart();
            }
            else if (Commands.IsReservedWord(identifier))
            {
                // After the removals, convertedText[pos-1] is the first character after the
                // identifier. Reserved words that are neither system-type keywords nor Enum get
                // '@'. A system-type keyword or Enum stays without '@' when that next character is
                // '.' and the name starts in uppercase, or when " As " or " New " directly
                // precedes it.
                if (!TypeAnalysis.IsSystemTypeKeyword(identifier) && identifier != "Enum"
                    || (pos - 1 >= convertedText.Length || convertedText[pos - 1] != '.' || !char.IsUpper(identifier[0]))
                       && !StringAndCharUtilities.EndsWithWord(convertedText.Substring(0, lastPos), " As ", false, false)
                       && !StringAndCharUtilities.EndsWithWord(convertedText.Substring(0, lastPos), " New ", false, false))
                {
                    convertedText = convertedText.Substring(0, lastPos) + "@" + convertedText.Substring(lastPos).TrimStart();
                }
            }
        }
        // Second pass: each set entry is passed to Replace with an '@' prefix, using the flags
        // given. This runs over the whole text whether or not any brackets were found.
        foreach (string lowercaseVersion in KeywordsThatNeedAnAtSignToEscape)
        {
            StringAndCharUtilities.Replace(ref convertedText, lowercaseVersion, "@" + lowercaseVersion, true, false, true);
        }
        // The third pass only rewrites words that follow a '.', so text with no '.' ends here.
        if (convertedText.IndexOf('.') < 0) { return; }

        foreach (string potentialMethodIdentifier in Commands.PotentialCollisionKeywords)
        {
            lastPos = -1;
            // Looks for "." followed by each potential collision keyword. lastPos restarts at -1
            // for each word, so every keyword scans the full text.
            while ((lastPos = StringAndCharUtilities.FindNonComment(convertedText, "." + potentialMethodIdentifier, lastPos + 1, false, false)) > -1)
            {
                if (App.Cancelled) { return; }
                // GetType after a dot is not escaped. The loop still advances because the next
                // search starts one past lastPos.
                if (potentialMethodIdentifier == "gettype") { continue; }
                string surroundingText = convertedText.Substring(0, lastPos);
                // A keyword word qualified by System or System.Reflection is left as it is.
                if (StringAndCharUtilities.EndsWithWord(surroundingText, "System", false, false) || StringAndCharUtilities.EndsWithWord(surroundingText, "System.Reflection", false, false)) { continue; }
                // Constructor calls through Me, MyBase or MyClass keep New unescaped, so
                // "MyBase.New()" is left alone.
                if (potentialMethodIdentifier == "new" && (StringAndCharUtilities.EndsWithWord(surroundingText, "Me", false, false) || StringAndCharUtilities.EndsWithWord(surroundingText, "MyBase", false, false) || StringAndCharUtilities.EndsWithWord(surroundingText, "MyClass", false, false))) { continue; }
                // The word is read back from the text instead of taken from the list, so the '@'
                // goes in front of the spelling the line already uses.
                string methodName = convertedText.Substring(lastPos + 1, potentialMethodIdentifier.Length);
                StringAndCharUtilities.Replace(ref convertedText, lastPos + 1, potentialMethodIdentifier.Length, "@" + methodName);
                // Steps past the inserted '@' so the next search starts after this occurrence.
                lastPos++;
            }
        }
    }

    /// <summary>
    /// Decides whether a line is a REM comment. Once StartsWithWord accepts "REM", the fourth
    /// character of the trimmed line settles it. None ("REM"), whitespace ("REM note") or a symbol
    /// ("REM:") mean a comment. A letter, digit or '_' ("REMARK", "REM1") mean an identifier that
    /// only begins with REM.
    /// </summary>
    private static bool IsRemStatement(string input)
    {
        if (StringAndCharUtilities.StartsWithWord(input.TrimStart(), "REM", false, false))
        {
            string trimmedInput = input.Trim();
            if (trimmedInput.Length == 3) { return true; }
            if (char.IsWhiteSpace(trimmedInput[3])) { return true; }
            if (Identifiers.IsIdentifierChar(trimmedInput[3]) || char.IsDigit(trimmedInput[3]) || trimmedInput[3] == '_') { return false; }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Splits a declaration at its first top-level comma into two statements. output keeps the
    /// first declarator, taking the As clause from the right side when it has none of its own.
    /// secondDeclaration gets SplitStatementPrefix, the text before the first declarator, and the
    /// rest. For keyword "Dim" and "Dim a, b As Integer", left is "Dim", output becomes "Dim a As
    /// Integer", and secondDeclaration is the prefix plus "Dim b As Integer". When nothing is
    /// split, secondDeclaration stays empty.
    /// </summary>
    public static void SplitDeclaration(string keyword, ref string output, out string secondDeclaration)
    {
        secondDeclaration = "";
        // A declaration assigned a Function or New expression, found by searching for "=Function"
        // or "=New" once whitespace is removed, is returned without a split.
        if (output.IndexOf('=') > -1)
        {
            if (StringAndCharUtilities.IndexOfKeyword(TextSearch.RemoveWhiteSpace(output), "=" + Keywords.LowerFunction, 0, true, false) > -1 || StringAndCharUtilities.IndexOfKeyword(TextSearch.RemoveWhiteSpace(output), "=" + Keywords.LowerNew, 0, true, false) > -1)
            {
                return;
            }
        }

        // Only a comma outside brackets and string literals counts, so "Dim a(1, 2)" is not split.
        int commaPos = FindCommaPos(output);
        if (commaPos > 0)
        {
            // This loop finds where the first declarator starts. right begins as the keyword and
            // then becomes the text after the current match. When nothing follows the keyword,
            // left is the keyword alone.
            string left = "";
            string right = keyword;
            int keywordPos = StringAndCharUtilities.FindNonComment(output, right, 0, false, false);
            bool parsingLeft = true;
            do
            {
                int newRightPos = keywordPos + right.Length;
                right = StringAndCharUtilities.TrimLeadingWhiteSpace(output.Substring(newRightPos));
                if (right.Length == 0)
                {
                    left = keyword;
                    parsingLeft = false;
                }
                else if (StringAndCharUtilities.IsEqual(right, Keywords.Shared) || StringAndCharUtilities.IsEqual(right, Keywords.ReadOnly) || StringAndCharUtilities.IsEqual(right, Keywords.Optional) || StringAndCharUtilities.IsEqual(right, Keywords.Static) || StringAndCharUtilities.IsEqual(right, Keywords.WithEvents))
                {
                    keywordPos = StringAndCharUtilities.FindNonComment(output, right, newRightPos, false, false);
                }
                else
                {
                    // keywordPos moves to where the remaining text begins, so left is everything
                    // before the first declarator, including any words written ahead of the
                    // keyword.
                    keywordPos = StringAndCharUtilities.FindNonComment(output, right, newRightPos, false, false);
                    left = output.Substring(0, keywordPos).Trim();
                    parsingLeft = false;
                }
                if (App.Cancelled)
                {
                    return;
                }
            } while (parsingLeft);

            // Everything after the comma becomes the body of the second statement, and output
            // keeps the text before it.
            string rightOfComma = output.Substring(commaPos + 1).Trim();

            output = output.Substring(0, commaPos).TrimEnd(' ');

            // When the first declarator has no " As " clause, it takes the first comma-separated
            // piece of the right side's As clause, so both statements carry the same type.
            int asPos = StringAndCharUtilities.FindNonComment(output, " " + Keywords.As + " ", 0, false, false);
            if (asPos == -1)
            {
                int asPos2 = StringAndCharUtilities.FindNonComment(rightOfComma, " " + Keywords.As + " ", 0, false, false);
                if (asPos2 > -1)
                {
                    string stringMod = rightOfComma.Substring(asPos2);
                    string[] items = StringAndCharUtilities.Split(stringMod, ',', false);
                    string itemMod = items[0];
                    output = output + itemMod;
                }
            }

            secondDeclaration = StringAndCharUtilities.SplitStatementPrefix + left + " " + rightOfComma;
        }
    }

    /// <summary>
    /// Splits a Handles or Implements clause at its first top-level comma. input keeps the first
    /// item. The rest goes on a new line inserted after the current one, made of
    /// SplitStatementPrefix, the keyword and the remaining items, and index advances to that line.
    /// A single call makes one split, so "Handles a.Click, b.Click, c.Click" leaves "b.Click,
    /// c.Click" together on the inserted line. A line with no comma, or one starting with another
    /// word, is left unchanged.
    /// </summary>
    public static void SplitCommaStatement(ref string input, List<string> lines, ref int index)
    {
        if (input.IndexOf(',') == -1) { return; }
        if (!StringAndCharUtilities.StartsWithWord(input.TrimStart(), Keywords.Implements, false, false) && !StringAndCharUtilities.StartsWithWord(input.TrimStart(), Keywords.Handles, false, false)) { return; }
        if (StringAndCharUtilities.StartsWithWord(input.TrimStart(), Keywords.Handles, false, false) || StringAndCharUtilities.StartsWithWord(input.TrimStart(), Keywords.Implements, false, false))
        {
            int pos = FindCommaPos(input);
            if (pos > 0)
            {
                string keyword = "";
                if (StringAndCharUtilities.StartsWithWord(input.TrimStart(), Keywords.Handles, false, false))
                {
                    keyword = Keywords.Handles;
                }
                else if (StringAndCharUtilities.StartsWithWord(input.TrimStart(), Keywords.Implements, false, false))
                {
                    keyword = Keywords.Implements;
                }
                string right = input.Substring(pos + 1).Trim();
                input = input.Substring(0, pos).TrimEnd(' ');
                // index is passed by ref, so the caller's position moves onto the inserted line.
                index++;
                lines.Insert(index, StringAndCharUtilities.SplitStatementPrefix + keyword + " " + right);
            }
        }
    }

    /// <summary>
    /// Returns the first comma that is not inside round or curly brackets or a string literal, or
    /// -1. The search starts at 1, so a comma at position 0 is not returned. For "Dim a(1, 2), b"
    /// the comma inside the parentheses is skipped and the one after ')' is returned.
    /// </summary>
    private static int FindCommaPos(string text)
    {
        int pos = 0;
        while ((pos = text.IndexOf(',', pos + 1)) > 0)
        {
            if (!Brackets.IsInside(text, pos, BracketType.Round) && !Brackets.IsInside(text, pos, BracketType.Curly) && !StringAndCharUtilities.IsInsideStringLiteral(text, pos))
            {
                return pos;
            }
        }
        return -1;
    }

    /// <summary>
    /// Cleans up a whole source text line by line and returns the result joined with
    /// StringAndCharUtilities.LineBreak. lineCount receives the list size minus blank and comment
    /// lines. Each pass of the loop either drops the current line (skipLine) or appends pending
    /// limitation comments, the line itself and its end-of-line comment. A line may be joined with
    /// following lines, which are then marked "ignore", or split, with the pieces inserted after it
    /// and cleaned up in their own passes. Cancellation returns an empty string.
    /// </summary>
    public static string RunCleanupPass(string input, out int lineCount, bool convertingSnippet, bool secondaryOption, string sourceName)
    {
        App.IsSnippet = convertingSnippet;

        // Start time for the elapsed milliseconds reported to RecordPassTime once the loop ends. A
        // cancelled run returns before that report.
        int stopWatchStart = Environment.TickCount;
        App.TimedOut = false;
        // The out parameter is set before the loop because a cancelled run leaves through return
        // "" inside it, and C# requires an out parameter to be assigned on every path.
        lineCount = 0;

        TextUtilities.CleanUpTrailingWhiteSpace(ref input);

        List<string> lines = new List<string>();
        lines.AddRange(StringAndCharUtilities.GetLines(input));
        // PrePass works on the list before the loop, so every pass sees whatever it changes.
        AdditionsAndOmissions.PrePass(lines);
        StringBuilder outputText = new StringBuilder();
        string line = "";
        string eolComment = "";
        // usingLineContinuation and callContinuation carry a line that continues onto the next
        // one. The text so far waits in callContinuation and is joined to the next line at the
        // start of that line's pass.
        bool usingLineContinuation = false;
        string callContinuation = "";

        // index is advanced at the top of each pass, so it starts one before the first line.
        int index = -1;
        // blankLineCount and commentLineCount are subtracted from the list size at the end to give
        // lineCount.
        int blankLineCount = 0;
        int commentLineCount = 0;

        // insideEnum stays true from an Enum declaration line to a line that is exactly End Enum.
        // While it is set, the large block of cleanups after the exponent step is replaced by
        // CType conversion and attribute handling.
        bool insideEnum = false;
        // Two flags handed by ref to LineContinuation.CommonLineContinuationCheck on ordinary
        // lines, so whatever that check records in them carries over from line to line.
        bool continuationCheckFlag = false;
        bool continuationCheckFlag2 = false;
        // Makes sure the former project-level Imports are written once, ahead of the first line
        // that qualifies.
        bool projectImportsAdded = false;

        // lines.Count is read on every pass because inserted lines grow the list. Lines marked
        // "ignore" are still visited and then skipped.
        while (index < lines.Count - 1)
        {
            if (App.Cancelled)
            {
                return "";
            }

            // Limitation comments collected for a line are emitted just before it. Clearing them
            // here keeps comments from a skipped line from appearing in front of the next one.
            LimitationComments.ClearPending();

            try
            {
                index++;
                // insertIndex is where the next split-off piece goes. Each insertion increments it
                // first, so pieces land right after the current line in the order they were
                // produced. For a line at index 5 split twice, the pieces go to 6 and 7 and are
                // cleaned up in the next two passes.
                int insertIndex = index;

                // Trailing carriage returns and zero-width spaces are removed before any test, so
                // a line holding "ignore\r" still matches the skip marker.
                line = lines[index].TrimEnd('\r', '\u200B');

                // Lines folded into an earlier line, such as CDATA, XML literal and multiline
                // string joins, were overwritten with "ignore" and produce no output.
                if (line == "ignore")
                {
                    continue;
                }

                // A '\r' left inside the line splits it. The part after it is inserted as the next
                // line and handled in its own pass, so "a\rb" becomes the lines "a" and "b".
                int charPos = line.IndexOf('\r');
                if (charPos > -1)
                {
                    insertIndex++;
                    lines.Insert(insertIndex, line.Substring(charPos + 1));
                    line = line.Substring(0, charPos);
                }

                // Kept so the catch block can report the line's text. It is set again after
                // joining, so a failure later in the pass reports the joined text.
                LimitationComments.CurrentLine = line;

                ConverterCommands.CheckCommandComments(line, "CleanupPass", sourceName, false);

                // skipLine drops the line from the output. A plain break out of the
                // do-while(false) block below still emits the line as it stands.
                bool skipLine = false;
                // A single-pass block: break jumps straight to the output step, which lets each
                // case below finish early.
                do
                {
                    // Former project-level Imports are emitted ahead of the first non-empty line
                    // that is neither a '#' directive nor part of a continuation.
                    if (!usingLineContinuation && ProjectOptions.AddFormerProjectImports && !convertingSnippet && !projectImportsAdded && line.Length > 0 && !TextSearch.StartsWith(line.TrimStart(), '#'))
                    {
                        // A doc comment with "'''" at the start of the untrimmed line counts as a
                        // qualifying line, while other comments do not. Option statements stay
                        // ahead of the Imports, as Visual Basic requires.
                        if (TextSearch.StartsWith(line, "'''") || !TextSearch.StartsWith(line.TrimStart(), App.SourceCommentMarker))
                        {
                            if (!StringAndCharUtilities.StartsWithWord(line.TrimStart(), "Option ", false, false))
                            {
                                projectImportsAdded = true;

                                // A blank separator line is written before the Imports block only
                                // when the line before the current one has text.
                                bool addBlankLineBefore = index > 0 && lines[index - 1].Trim().Length > 0;

                                var importsFormer = NamespaceImportTracker.FormerlyVBImports;
                                bool formerlyVBImportsAdded = false;

                                if (importsFormer.Count > 0)
                                {
                                    bool descriptionAdded = false;

                                    foreach (string importsImport in importsFormer)
                                    {
                                        string fullImports = "Imports " + importsImport;

                                        // An import already present in the input is skipped. The
                                        // search needs a '\r' right after the name, so "Imports
                                        // System" does not match a line reading "Imports
                                        // System.Text".
                                        if (TextSearch.IndexOf(input, fullImports + '\r') == -1)
                                        {
                                            if (!formerlyVBImportsAdded)
                                            {
                                                if (addBlankLineBefore)
                                                {
                                                    outputText.Append(StringAndCharUtilities.LineBreak);
                                                }
                                            }

                                            // The explanatory comment is written once, before the
                                            // first import outside Microsoft.VisualBasic. If every
                                            // import is in that namespace, no comment is written.
                                            if (!descriptionAdded && !StringAndCharUtilities.StartsWithWord(importsImport, "Microsoft.VisualBasic", false, false))
                                            {
                                                LimitationComments.AddComment(outputText, LimitationDescription.FormerlyVBProjectLevelImports);
                                                descriptionAdded = true;
                                            }

                                            outputText.Append(StringAndCharUtilities.LineBreak + fullImports);
                                            formerlyVBImportsAdded = true;
                                        }
                                    }
                                }

                                // Imports gathered from web.config follow. Names already in
                                // FormerlyVBImports are left out so no import is written twice.
                                if (ImportsFormerlyInVBWebConfigFile.Imports.Count > 0)
                                {
                                    foreach (string importsWebConfig in ImportsFormerlyInVBWebConfigFile.Imports)
                                    {
                                        if (!NamespaceImportTracker.FormerlyVBImports.Contains(importsWebConfig))
                                        {
                                            string fullImports = "Imports " + importsWebConfig;

                                            if (TextSearch.IndexOf(input, fullImports + '\r') == -1)
                                            {
                                                // The blank line and the web.config comment are
                                                // written only when no former import was written
                                                // above. After the first import is written,
                                                // formerlyVBImportsAdded keeps them from repeating.
                                                if (!formerlyVBImportsAdded)
                                                {
                                                    if (addBlankLineBefore)
                                                    {
                                                        outputText.Append(StringAndCharUtilities.LineBreak);
                                                    }
                                                    LimitationComments.AddComment(outputText, LimitationDescription.FormerlyVBWebConfigImports);
                                                }

                                                outputText.Append(StringAndCharUtilities.LineBreak + fullImports);
                                                formerlyVBImportsAdded = true;
                                            }
                                        }
                                    }
                                }

                                // After the block, a line break separates it from the current line
                                // unless the next line exists and is blank.
                                if (formerlyVBImportsAdded)
                                {
                                    if (index + 1 >= lines.Count || lines[index + 1].Trim().Length != 0)
                                    {
                                        outputText.Append(StringAndCharUtilities.LineBreak);
                                    }
                                }
                            }
                        }
                    }

                    if (!usingLineContinuation && line.Length > 0)
                    {
                        // An XML namespace import is recorded as a limitation, commented out and
                        // emitted without further cleanup.
                        if (TextSearch.StartsWith(line.TrimStart(), "Imports <") || TextSearch.StartsWith(line.TrimStart(), "Imports<"))
                        {
                            LimitationComments.AddLimitation(LimitationDescription.TargetLanguageDoesNotAllowImportingXMLNamespaces);
                            line = LineUtilities.CommentOut(line);
                            break;
                        }
                        // A combined "Imports A, B" line is replaced by one Imports line per item,
                        // inserted after it with the same indentation. The combined line itself is
                        // skipped, and the new lines are cleaned up in their own passes.
                        if (StringAndCharUtilities.StartsWithWord(line.TrimStart(), "Imports ", false, false) && line.IndexOf(',') > -1)
                        {
                            int pos = StringAndCharUtilities.FindNonComment(line, "Imports ", 0, false, false);
                            string right = line.Substring(pos + "Imports ".Length).Trim();
                            string[] items = StringAndCharUtilities.Split(right, ',', false);
                            if (items.Length > 1)
                            {
                                string leftSide = StringAndCharUtilities.GetIndentation(line);
                                for (int i = 0; i < items.Length; i++)
                                {
                                    insertIndex++;
                                    lines.Insert(insertIndex, leftSide + "Imports " + items[i].Trim());
                                }
                                skipLine = true;
                                break;
                            }
                        }
                    }

                    bool joinedWithPreviousLine;
                    // Joins the pending continuation with this line. The line is cleaned first
                    // because a joined line skips the whitespace collapsing and tab replacement
                    // that fresh lines get further down.
                    if (usingLineContinuation)
                    {
                        joinedWithPreviousLine = true;

                        StringAndCharUtilities.CollapseWhiteSpace(ref line);
                        StringAndCharUtilities.Replace(ref line, "\t", Formatting.Indent, true, false, true);

                        // Held text ending in '.' or '(' is joined without a space, so "Foo(" and
                        // "a)" give "Foo(a)".
                        if (TextSearch.EndsWith(callContinuation.TrimEnd(), '.') || TextSearch.EndsWith(callContinuation.TrimEnd(), '('))
                        {
                            line = callContinuation.TrimEnd() + line.Trim();
                        }
                        else if (TextSearch.StartsWith(line.TrimStart(), '.') && !TextSearch.EndsWith(callContinuation.TrimEnd(), ',') && !TextSearch.EndsWith(callContinuation.TrimEnd(), '{'))
                        {
                            // A line starting with '.' continues a member chain, unless the held
                            // text ends with ',' or '{'. The held text's trailing space is kept
                            // only after a reserved word, so "Return" and ".Value" give "Return
                            // .Value", while "obj" and ".Method()" give "obj.Method()".
                            string lastWord = Identifiers.GetTrailingIdentifier(callContinuation.TrimEnd());
                            if (lastWord.Length > 0 && Commands.IsReservedWord(lastWord))
                            {
                                line = callContinuation + line.Trim();
                            }
                            else
                            {
                                line = callContinuation.TrimEnd() + line.Trim();
                            }
                        }
                        else
                        {
                            // Otherwise the held text is used as it was stored, including the
                            // space that was added when it was held.
                            line = callContinuation + line.Trim();
                        }

                        usingLineContinuation = false;
                    }
                    else
                    {
                        joinedWithPreviousLine = false;
                    }

                    if (!joinedWithPreviousLine && line.Length > 0)
                    {
                        // In comment lines only the leading tabs become indentation, so tabs
                        // inside the comment text are kept. In code lines, tabs anywhere are
                        // passed to Replace.
                        if (TextSearch.StartsWith(line.TrimStart(), App.SourceCommentMarker))
                        {
                            if (TextSearch.IndexOf(line, "\t") > -1)
                            {
                                int indentLength = line.Length - line.TrimStart().Length;
                                line = line.Substring(0, indentLength).Replace("\t", Formatting.Indent) + line.Substring(indentLength);
                            }
                        }
                        else
                        {
                            StringAndCharUtilities.Replace(ref line, "\t", Formatting.Indent, true, false, true);
                        }
                    }

                    // Reset on every pass. The code branch below sets it when it splits off an
                    // end-of-line comment.
                    eolComment = "";

                    if (!joinedWithPreviousLine && TextSearch.StartsWith(line.TrimStart(), App.SourceCommentMarker))
                    {
                        // Doc comments start with exactly three quotes. Four or more are handled
                        // as ordinary comments.
                        if (TextSearch.StartsWith(line.TrimStart(), "'''") && !TextSearch.StartsWith(line.TrimStart(), "''''"))
                        {
                            if (App.TargetLanguage == CodeLanguage.JavaCode)
                            {
                                string trimmedComment = line.Trim();
                                // For Java, a closing </summary> that is not followed by another
                                // doc-comment line is dropped.
                                if (trimmedComment.TrimStart('\'').Trim() == "</summary>" && index + 1 < lines.Count && !TextSearch.StartsWith(lines[index + 1].TrimStart(), "'''"))
                                {
                                    skipLine = true;
                                    break;
                                }
                            }
                            // ConvertDocComment rewrites the doc-comment line in place. The line
                            // then goes to the output step without the code cleanups.
                            SpecialLines.ConvertDocComment(ref line);
                        }
                        else
                        {
                            // An ordinary comment has extra whitespace removed first. If that
                            // leaves it blank, it is dropped and not counted.
                            TextUtilities.RemoveExtraWhitespace(ref line);
                            if (line.Trim().Length == 0)
                            {
                                skipLine = true;
                                break;
                            }

                            commentLineCount++;
                            // The counted comment gets the target's marker and then leaves the
                            // block to be emitted without any code cleanup.
                            StringAndCharUtilities.Replace(ref line, App.SourceCommentMarker, App.TargetCommentMarker, false, false, true);
                        }
                    }
                    else
                    {
                        // A REM statement becomes a target comment. "REM" is replaced by the
                        // comment marker and one following space is removed, so "REM note" becomes
                        // the marker directly followed by "note". It is counted as a comment and
                        // emitted without the code cleanups.
                        if (!joinedWithPreviousLine && IsRemStatement(line))
                        {
                            int charRem = StringAndCharUtilities.IndexOfKeyword(line, "Rem", 0, true, false);
                            if (charRem > -1)
                            {
                                StringAndCharUtilities.Replace(ref line, charRem, 3, App.TargetCommentMarker);
                                if (charRem + App.TargetCommentMarker.Length < line.Length
                                    && char.IsWhiteSpace(line[charRem + App.TargetCommentMarker.Length]))
                                {
                                    line = line.Remove(charRem + App.TargetCommentMarker.Length, 1);
                                }
                                commentLineCount++;
                                break;
                            }
                        }

                        SmartQuotes.Replace(ref line);
                        // Joined lines were already collapsed before joining, so only fresh lines
                        // are collapsed here.
                        if (!joinedWithPreviousLine)
                        {
                            StringAndCharUtilities.CollapseWhiteSpace(ref line);
                        }

                        if (line.Length > 0)
                        {
                            // The end-of-line comment is held in eolComment during the code
                            // cleanups and appended after the line at the output step.
                            LineUtilities.SplitEolComment(ref line, out eolComment);
                            // When either joining helper reports alreadyJoined, this line is not
                            // emitted in this pass.
                            StringLiterals.JoinFollowingLines(line, lines, index, out bool alreadyJoined);
                            if (alreadyJoined)
                            {
                                skipLine = true;
                                break;
                            }
                            StringLiterals.JoinInitializerLines(line, lines, index, out alreadyJoined);
                            if (alreadyJoined)
                            {
                                skipLine = true;
                                break;
                            }
                            // A literal left open at the end of the line is joined with later
                            // lines, which are then marked "ignore".
                            JoinMultilineStringLiteral(ref line, lines, index, out bool joinedMultilineLiteral, out bool missingLiteralClose);
                            // If the literal never closes, the placeholders are taken out again,
                            // the join markers become real line breaks, and the joined text is
                            // emitted behind a target comment marker.
                            if (missingLiteralClose)
                            {
                                LimitationComments.AddLimitation(LimitationDescription.StringLiteralCloseNotFound);
                                line = line.Replace(DorbevoTempMultilineOpenTag, "").Replace(DorbevoTempMultilineCloseTag, "").Replace(DorbevoTempMultilineSlashRSlashN, "").Replace(DorbevoTempMultilineDoubleQuote, "").Replace(DorbevoTempMultilineStringLiteralLineJoin, StringAndCharUtilities.LineBreak);
                                line = App.TargetCommentMarker + line;
                                break;
                            }
                        }

                        bool xmlLiteralFound = false;
                        bool endsWithUnderscoreEqualCommaPlusMinus = false;
                        bool skipXmlCheck = false;

                        // A trailing '_' is a line continuation, and a line ending in one skips
                        // the XML literal check. The cases below decide whether to drop the
                        // underscore and keep the line, or to hold the line for joining.
                        if (TextSearch.EndsWith(line.TrimEnd(), '_'))
                        {
                            skipXmlCheck = true;
                            // A lone "_" becomes an empty line, which is counted as blank further
                            // down.
                            if (line.Trim() == "_")
                            {
                                line = "";
                            }
                            else if (TextSearch.EndsWith(line.TrimEnd(), " _"))
                            {
                                // When the next line is a comment or a REM statement, the
                                // underscore is dropped and the line stands alone instead of being
                                // joined to the comment.
                                if (index + 1 < lines.Count && (TextSearch.StartsWith(lines[index + 1].TrimStart(), App.SourceCommentMarker) || IsRemStatement(lines[index + 1])))
                                {
                                    line = line.TrimEnd(' ', '_');
                                }
                                else if ((TextSearch.EndsWith(line.TrimEnd(), "= _") || TextSearch.EndsWith(line.TrimEnd(), "+ _") || TextSearch.EndsWith(line.TrimEnd(), "& _"))
                                    && index + 1 < lines.Count && TextSearch.StartsWith(lines[index + 1].TrimStart(), '"')
                                    && !CommonUtilities.IsNumericExpression(line.Trim(), true)
                                    && !StringAndCharUtilities.StartsWithWord(line.TrimStart(), Keywords.Const, false, false)
                                    && !StringAndCharUtilities.StartsWithWord(line.TrimStart(), Keywords.Throw, false, false)
                                    && !Brackets.IsInside(line, line.Length - 1, BracketType.Round))
                                {
                                    // For "= _", "+ _" or "& _" followed by a line starting with a
                                    // quote, the underscore is dropped, and
                                    // endsWithUnderscoreEqualCommaPlusMinus stops the general
                                    // continuation check from joining the next line in this pass.
                                    // Numeric expressions, Const and Throw statements, and lines
                                    // whose end lies inside parentheses are excluded.
                                    endsWithUnderscoreEqualCommaPlusMinus = true;
                                    line = line.TrimEnd(' ', '_');
                                }
                                else if (TextSearch.EndsWith(line.TrimEnd(), "\" _") && index + 1 < lines.Count
                                    && (TextSearch.StartsWith(lines[index + 1].TrimStart(), '+') || TextSearch.StartsWith(lines[index + 1].TrimStart(), '&'))
                                    && !CommonUtilities.IsNumericExpression(line.Trim(), true)
                                    && !StringAndCharUtilities.StartsWithWord(line.TrimStart(), Keywords.Const, false, false)
                                    && !StringAndCharUtilities.StartsWithWord(line.TrimStart(), Keywords.Throw, false, false)
                                    && !Brackets.IsInside(line, line.Length - 1, BracketType.Round))
                                {
                                    // The same treatment applies to a line ending in a quote and "
                                    // _" when the next line starts with '+' or '&'.
                                    endsWithUnderscoreEqualCommaPlusMinus = true;
                                    line = line.TrimEnd(' ', '_');
                                }
                                else
                                {
                                    // Any other " _" ending holds the line, minus the underscore,
                                    // in callContinuation and skips it, so the next pass joins it
                                    // to the following line. A line ending in '_' with no space
                                    // before it, such as an identifier "a_", takes none of these
                                    // branches.
                                    usingLineContinuation = true;
                                    callContinuation = line.TrimEnd(' ').TrimEnd('_');
                                    skipLine = true;
                                    break;
                                }
                            }
                        }

                        // XML literal handling applies only to lines that neither start with '<'
                        // nor end with an underscore.
                        if (!skipXmlCheck && !TextSearch.StartsWith(line.TrimStart(), '<'))
                        {
                            int firstLessThanPos = StringAndCharUtilities.FindNonComment(line, '<', 0);
                            if (firstLessThanPos > 0)
                            {
                                // An inline CDATA section becomes a CreateCDataSection call on a
                                // string literal. For "x = <![CDATA[abc]]>", '<' is at 4, pos
                                // lands on the '[' at 12, "]]>" starts at 16, the content is
                                // Substring(13, 3) = "abc", and posEnd is 18, the '>'. The line
                                // becomes x = new
                                // System.Xml.XmlDocument().CreateCDataSection("abc").
                                if (TextSearch.StartsWith(line.Substring(firstLessThanPos).TrimStart(), "<![CDATA["))
                                {
                                    int pos = firstLessThanPos + "<![CDATA[".Length - 1;
                                    int posEndCData = TextSearch.IndexOf(line, "]]>", pos);
                                    if (posEndCData > -1)
                                    {
                                        int posEnd = posEndCData + 2;
                                        string newCode = "\"" + line.Substring(pos + 1, posEndCData - pos - 1) + "\"";
                                        StringAndCharUtilities.Replace(ref line, firstLessThanPos, posEnd - firstLessThanPos + 1,
                                            "new System.Xml.XmlDocument().CreateCDataSection(" + newCode + ")");
                                    }
                                    else
                                    {
                                        // A CDATA section that runs past this line: its text and
                                        // that of the following lines up to "]]>" are gathered
                                        // into a verbatim string and stored in
                                        // DictionaryXMLVerbatim under a new key. The line gets
                                        // CreateCDataSection(key) in place of the section, and the
                                        // consumed lines become "ignore".
                                        string newCDataCode = "@\"" + line.Substring(pos + 1);
                                        for (int i = index + 1; i < lines.Count; i++)
                                        {
                                            string lineCDATA = lines[i].TrimEnd();
                                            posEndCData = TextSearch.IndexOf(lineCDATA, "]]>", 0);
                                            if (posEndCData > -1)
                                            {
                                                int posEnd = posEndCData + 2;
                                                newCDataCode = newCDataCode + StringAndCharUtilities.LineBreak + lineCDATA.Substring(0, posEndCData) + "\"";

                                                XMLVerbatimCount++;
                                                string dictionaryKey = XMLVerbatim + XMLVerbatimCount.ToString();
                                                DictionaryXMLVerbatim.Add(dictionaryKey, newCDataCode);

                                                line = line.Substring(0, firstLessThanPos)
                                                    + "new System.Xml.XmlDocument().CreateCDataSection("
                                                    + dictionaryKey + ")";
                                                // posEnd is the index of the '>' in "]]>", so
                                                // anything after it on the closing line is appended
                                                // to the rewritten line.
                                                if (posEnd < lineCDATA.Length - 1)
                                                {
                                                    line += lineCDATA.Substring(posEnd + 1);
                                                }
                                                // The closing line is consumed too, since its
                                                // remaining text was already appended.
                                                lines[i] = "ignore";
                                                break;
                                            }
                                            newCDataCode = newCDataCode + StringAndCharUtilities.LineBreak + lineCDATA;
                                            lines[i] = "ignore";
                                        }
                                    }
                                }
                                else
                                {
                                    // Decides whether the '<' starts an XML literal. It does after
                                    // '=', after "Select" or "Return", or as an argument: directly
                                    // after '(' or ',' inside parentheses, on a line with no
                                    // Function, Sub, Property, Operator, Declare or Event keyword.
                                    char priorToLessThanChar = StringAndCharUtilities.PreviousNonSpaceChar(line, firstLessThanPos - 1);
                                    bool insideParentheses = Brackets.IsInside(line, firstLessThanPos, BracketType.Round);
                                    bool isXMLVerbatim = priorToLessThanChar != '='
                                        && insideParentheses
                                        && (priorToLessThanChar == '(' || priorToLessThanChar == ',')
                                        && StringAndCharUtilities.IndexOfKeyword(line, Keywords.Function, 0, false, false) == -1
                                        && StringAndCharUtilities.IndexOfKeyword(line, Keywords.Sub, 0, false, false) == -1
                                        && StringAndCharUtilities.IndexOfKeyword(line, Keywords.Property, 0, false, false) == -1
                                        && StringAndCharUtilities.IndexOfKeyword(line, Keywords.Operator, 0, false, false) == -1
                                        && StringAndCharUtilities.IndexOfKeyword(line, Keywords.Declare, 0, false, false) == -1
                                        && StringAndCharUtilities.IndexOfKeyword(line, Keywords.Event, 0, false, false) == -1;
                                    if (priorToLessThanChar == '=' || isXMLVerbatim || StringAndCharUtilities.EndsWithWord(line.Substring(0, firstLessThanPos).TrimEnd(), "Select", false, false) || StringAndCharUtilities.EndsWithWord(line.Substring(0, firstLessThanPos).TrimEnd(), "Return", false, false))
                                    {
                                        // Once an XML literal is recognised, this loop appends
                                        // following lines until the literal looks complete,
                                        // marking each appended line "ignore". The first
                                        // iteration, with x equal to index, examines the current
                                        // line alone.
                                        ParsingState state = ParsingState.NoState;
                                        bool skipRest = false;
                                        int endTagPos = 0;
                                        bool isEmbeddedExpression = false;
                                        string tagName = "";
                                        xmlLiteralFound = true;
                                        // Colons and dashes are swapped for placeholders while the
                                        // literal is scanned. The finally block restores them even
                                        // when the loop breaks out or throws.
                                        SwapToTempComment(ref line);
                                        try
                                        {
                                            for (int x = index; x < lines.Count; x++)
                                            {
                                                if (x > index)
                                                {
                                                    // Before each following line is appended, a trailing
                                                    // underscore is removed from the text gathered so
                                                    // far.
                                                    bool endsWithUnderscore2 = TextSearch.EndsWith(line.TrimEnd(), '_');
                                                    if (endsWithUnderscore2)
                                                    {
                                                        line = line.TrimEnd('_', ' ');
                                                    }

                                                    bool concatenateXML = false;
                                                    // A next line that does not start with '<' is
                                                    // treated as text content, so a space separates it
                                                    // from what came before.
                                                    if (!TextSearch.StartsWith(lines[x].TrimStart(), '<'))
                                                    {
                                                        line += " ";
                                                        concatenateXML = true;
                                                    }

                                                    bool startsWithQuote = false;
                                                    bool endsWithQuote = false;
                                                    bool lineContinuationAdded;

                                                    // lineContinuationAdded only decides whether to add
                                                    // a separating space. It is computed only when the
                                                    // gathered text ends in neither '_' nor '>'.
                                                    if (endsWithUnderscore2)
                                                    {
                                                        lineContinuationAdded = false;
                                                    }
                                                    else if (TextSearch.EndsWith(line, '>'))
                                                    {
                                                        lineContinuationAdded = false;
                                                    }
                                                    else
                                                    {
                                                        lineContinuationAdded = LineContinuation.CommonLineContinuationCheck(line, lines, x, ref startsWithQuote, ref endsWithQuote);
                                                    }
                                                    if (!concatenateXML)
                                                    {
                                                        if (endsWithUnderscore2 || lineContinuationAdded)
                                                        {
                                                            line += " ";
                                                        }
                                                    }
                                                    // The appended text is swapped again because it
                                                    // still holds its own colons and dashes.
                                                    line += lines[x].Trim();
                                                    SwapToTempComment(ref line);
                                                    lines[x] = "ignore";
                                                }
                                                // After the first construct ends, the search for the
                                                // next '<' restarts at endTagPos.
                                                if (endTagPos < line.Length)
                                                {
                                                    if (firstLessThanPos == -1 || endTagPos > 0)
                                                    {
                                                        firstLessThanPos = StringAndCharUtilities.FindNonComment(line, '<', endTagPos);
                                                    }
                                                }
                                                // From NoState, the character after '<' picks the
                                                // state: '?' for a declaration such as <?xml ...?>,
                                                // "!--" for a comment, and anything else for an
                                                // element.
                                                if (state == ParsingState.NoState)
                                                {
                                                    if (firstLessThanPos < line.Length - 1)
                                                    {
                                                        if (line[firstLessThanPos + 1] == '?')
                                                        {
                                                            state = ParsingState.VersionState;
                                                        }
                                                        else if (TextSearch.StartsWith(line.Substring(firstLessThanPos + 1).TrimStart(), "!--"))
                                                        {
                                                            state = ParsingState.CommentState;
                                                        }
                                                        else
                                                        {
                                                            state = ParsingState.HierarchyState;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        state = ParsingState.NoState;
                                                    }

                                                    if (state == ParsingState.HierarchyState)
                                                    {
                                                        // An element whose name is an embedded expression
                                                        // ("<<%=" or "<<%:") is tracked by how the text ends
                                                        // rather than by tag counts. Otherwise the tag name
                                                        // is read, and a tag closed with "/>" right after
                                                        // its name ends the literal at once.
                                                        if (TextSearch.StartsWith(line.Substring(firstLessThanPos).TrimStart(), "<<%=") || TextSearch.StartsWith(line.Substring(firstLessThanPos).TrimStart(), "<<%:"))
                                                        {
                                                            isEmbeddedExpression = true;
                                                        }
                                                        else
                                                        {
                                                            tagName = Identifiers.GetLeadingQualifiedName(line.Substring(firstLessThanPos + 1));
                                                            int afterTagNamePos = TextSearch.IndexOf(line, tagName, firstLessThanPos + 1) + tagName.Length;
                                                            if (TextSearch.StartsWith(line.Substring(afterTagNamePos).TrimStart(), "/>"))
                                                            {
                                                                skipRest = true;
                                                            }
                                                        }
                                                    }
                                                }
                                                // A declaration or comment ends at "?>" or "-->". If
                                                // more text follows on the line and it starts with
                                                // '<', scanning goes on from there; other text ends
                                                // the literal. If the end tag closes the line, the
                                                // literal continues only when the line that
                                                // GetNextLineIndex returns starts with '<'.
                                                if (state == ParsingState.VersionState || state == ParsingState.CommentState)
                                                {
                                                    string endTag;
                                                    if (state == ParsingState.VersionState)
                                                    {
                                                        endTag = "?>";
                                                    }
                                                    else
                                                    {
                                                        endTag = "-->";
                                                    }
                                                    int foundEndTagPos = StringAndCharUtilities.FindNonComment(line, endTag, firstLessThanPos, false, false);
                                                    if (foundEndTagPos > -1)
                                                    {
                                                        endTagPos = foundEndTagPos;
                                                        state = ParsingState.NoState;

                                                        if (foundEndTagPos + endTag.Length < line.Length)
                                                        {
                                                            if (StringAndCharUtilities.NextNonSpaceChar(line, foundEndTagPos + endTag.Length) == '<')
                                                            {
                                                                firstLessThanPos = StringAndCharUtilities.FindNonComment(line, '<', foundEndTagPos);
                                                            }
                                                            else
                                                            {
                                                                skipRest = true;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            int continuationLineNumber = LineUtilities.GetNextLineIndex(lines, x + 1);
                                                            if (continuationLineNumber > -1)
                                                            {
                                                                if (!TextSearch.StartsWith(lines[continuationLineNumber].TrimStart(), '<'))
                                                                {
                                                                    skipRest = true;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                skipRest = true;
                                                            }
                                                        }
                                                    }
                                                }
                                                if (state == ParsingState.HierarchyState)
                                                {
                                                    // An embedded-expression element is complete once
                                                    // the gathered text ends with "/>" and the next line
                                                    // does not start with '<'.
                                                    if (isEmbeddedExpression)
                                                    {
                                                        if (TextSearch.EndsWith(line, "/>"))
                                                        {
                                                            int continuationLineNumber = LineUtilities.GetNextLineIndex(lines, x + 1);
                                                            if (continuationLineNumber <= -1 || !TextSearch.StartsWith(lines[continuationLineNumber].TrimStart(), '<'))
                                                            {
                                                                skipRest = true;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Tag counting covers closing tags "</name>", plain
                                                        // openings "<name>" (counted only when a closing tag
                                                        // exists) and openings with attributes "<name ",
                                                        // leaving out axis forms preceded by '.'. The
                                                        // literal is complete for a single self-closing
                                                        // element whose "/>" matches the first '<', for one
                                                        // attributed opening with one closing tag and no
                                                        // plain opening, or when openings and closings
                                                        // balance: "<a><a>x</a></a>" has 2 plain openings
                                                        // and 2 closings.
                                                        int endingTagCount = StringAndCharUtilities.CountNonComment(line, "</" + tagName + ">", false, false, true);
                                                        int startingOpenTagCount1 = 0;
                                                        if (endingTagCount > 0)
                                                        {
                                                            startingOpenTagCount1 = StringAndCharUtilities.CountNonComment(line, "<" + tagName + ">", false, false, true);
                                                            startingOpenTagCount1 -= StringAndCharUtilities.CountNonComment(line, ".<" + tagName + ">", false, false, true);
                                                        }

                                                        int startingOpenTagCount2 = StringAndCharUtilities.CountNonComment(line, "<" + tagName + " ", false, false, true);
                                                        startingOpenTagCount2 -= StringAndCharUtilities.CountNonComment(line, ".<" + tagName + " ", false, false, true);

                                                        int endingForwardSlashPos = StringAndCharUtilities.FindNonComment(line, "/>", firstLessThanPos + 1, false, false);
                                                        if (startingOpenTagCount2 == 1 && endingTagCount == 0 && endingForwardSlashPos > -1 && firstLessThanPos == Brackets.GetStartToken(line, endingForwardSlashPos + 1, BracketType.Angle))
                                                        {
                                                            skipRest = true;
                                                        }
                                                        else if (startingOpenTagCount2 == 1 && endingTagCount == 1 && startingOpenTagCount1 == 0)
                                                        {
                                                            skipRest = true;
                                                        }
                                                        else if (endingTagCount > 0 && startingOpenTagCount1 + startingOpenTagCount2 == endingTagCount)
                                                        {
                                                            skipRest = true;
                                                        }
                                                    }
                                                }
                                                if (skipRest)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                        finally
                                        {
                                            SwapFromTempComment(ref line);
                                        }
                                    }
                                }
                            }
                        }

                        if (!joinedWithPreviousLine)
                        {
                            // A blank line is counted for lineCount and emitted as it is. A line
                            // of only '\0' characters is emptied and handled the same way.
                            if (line.Trim().Length == 0)
                            {
                                blankLineCount++;
                                break;
                            }

                            string trimmedLine = line.Trim();

                            if (trimmedLine.Trim('\0').Length == 0)
                            {
                                line = "";
                                blankLineCount++;
                                break;
                            }
                        }

                        // The general continuation check runs for each line the underscore cases
                        // did not settle. When it reports a continuation, the line plus a space is
                        // held in callContinuation and joined to the next line in the next pass.
                        if (!endsWithUnderscoreEqualCommaPlusMinus && LineContinuation.CommonLineContinuationCheck(line, lines, index, ref continuationCheckFlag, ref continuationCheckFlag2))
                        {
                            usingLineContinuation = true;
                            callContinuation = line + " ";
                            skipLine = true;
                            break;
                        }

                        // Refreshed so that a failure from here on reports the text as joined so
                        // far.
                        LimitationComments.CurrentLine = line;

                        // A line left empty by whitespace removal is dropped without being counted
                        // as blank.
                        TextUtilities.RemoveExtraWhitespace(ref line);
                        if (line.Trim().Length == 0)
                        {
                            skipLine = true;
                            break;
                        }

                        Formatting.NormalizeSpacing(ref line);

                        // For a snippet, TryConvertSnippetLine gets the first chance at the line.
                        // When it converts the line, every cleanup in this block is skipped.
                        if (!convertingSnippet || !LineUtilities.TryConvertSnippetLine(ref line))
                        {
                            StringAndCharUtilities.ReplaceKeyword(ref line, "Assembly :", "Assembly:", false, false, false);

                            // Spacing around '=' before True, False and Nothing is normalized. The
                            // ": = " replacement that follows undoes the spacing for named
                            // arguments, so "x=True" becomes "x = True" while "f(a:=True)" passes
                            // through "f(a: = True)" back to "f(a:=True)".
                            if (line.IndexOf('=') > -1)
                            {
                                if (StringAndCharUtilities.IndexOfKeyword(line, "True", 0, false, false) > -1)
                                {
                                    StringAndCharUtilities.Replace(ref line, "=True", " = True", true, true, false);
                                    StringAndCharUtilities.Replace(ref line, ": = True", ":=True", true, true, false);
                                    StringAndCharUtilities.Replace(ref line, "  = True", " = True", true, true, false);
                                    StringAndCharUtilities.Replace(ref line, " =True", " = True", true, true, false);
                                }

                                if (StringAndCharUtilities.IndexOfKeyword(line, "False", 0, false, false) > -1)
                                {
                                    StringAndCharUtilities.Replace(ref line, "=False", " = False", true, true, false);
                                    StringAndCharUtilities.Replace(ref line, ": = False", ":=False", true, true, false);
                                    StringAndCharUtilities.Replace(ref line, "  = False", " = False", true, true, false);
                                    StringAndCharUtilities.Replace(ref line, " =False", " = False", true, true, false);
                                }

                                if (StringAndCharUtilities.IndexOfKeyword(line, "Nothing", 0, false, false) > -1)
                                {
                                    StringAndCharUtilities.Replace(ref line, "=Nothing", " = Nothing", true, true, false);
                                    StringAndCharUtilities.Replace(ref line, ": = Nothing", ":=Nothing", true, true, false);
                                    StringAndCharUtilities.Replace(ref line, "  = Nothing", " = Nothing", true, true, false);
                                    StringAndCharUtilities.Replace(ref line, " =Nothing", " = Nothing", true, true, false);
                                }

                                // Comparisons of Count or Length with zero get spaces around '=',
                                // so "Count=0" becomes "Count = 0".
                                if (line.IndexOf('0') > -1)
                                {
                                    if (StringAndCharUtilities.FindNonComment(line, "Count", 0, false, false) > -1)
                                    {
                                        StringAndCharUtilities.Replace(ref line, "Count=0", "Count = 0", true, true, false);
                                        StringAndCharUtilities.Replace(ref line, "Count =0", "Count = 0", true, true, false);
                                        StringAndCharUtilities.Replace(ref line, "Count= 0", "Count = 0", true, true, false);
                                    }

                                    if (StringAndCharUtilities.FindNonComment(line, "Length", 0, false, false) > -1)
                                    {
                                        StringAndCharUtilities.Replace(ref line, "Length=0", "Length = 0", true, true, false);
                                        StringAndCharUtilities.Replace(ref line, "Length =0", "Length = 0", true, true, false);
                                        StringAndCharUtilities.Replace(ref line, "Length= 0", "Length = 0", true, true, false);
                                    }
                                }
                            }
                            // The same spacing rules apply to "<>", and to ">" when Count or
                            // Length is compared with zero.
                            if (line.IndexOf('>') > -1)
                            {
                                if (StringAndCharUtilities.IndexOfKeyword(line, "True", 0, false, false) > -1)
                                {
                                    StringAndCharUtilities.Replace(ref line, "<>True", " <> True", true, true, false);
                                    StringAndCharUtilities.Replace(ref line, "  <> True", " <> True", true, true, false);
                                    StringAndCharUtilities.Replace(ref line, " <>True", " <> True", true, true, false);
                                }

                                if (StringAndCharUtilities.IndexOfKeyword(line, "False", 0, false, false) > -1)
                                {
                                    StringAndCharUtilities.Replace(ref line, "<>False", " <> False", true, true, false);
                                    StringAndCharUtilities.Replace(ref line, "  <> False", " <> False", true, true, false);
                                    StringAndCharUtilities.Replace(ref line, " <>False", " <> False", true, true, false);
                                }

                                if (StringAndCharUtilities.IndexOfKeyword(line, "Nothing", 0, false, false) > -1)
                                {
                                    StringAndCharUtilities.Replace(ref line, "<>Nothing", " <> Nothing", true, true, false);
                                    StringAndCharUtilities.Replace(ref line, "  <> Nothing", " <> Nothing", true, true, false);
                                    StringAndCharUtilities.Replace(ref line, " <>Nothing", " <> Nothing", true, true, false);
                                }

                                if (line.IndexOf('0') > -1)
                                {
                                    if (StringAndCharUtilities.FindNonComment(line, "Count", 0, false, false) > -1)
                                    {
                                        StringAndCharUtilities.Replace(ref line, "Count<>0", "Count <> 0", true, true, false);
                                        StringAndCharUtilities.Replace(ref line, "Count <>0", "Count <> 0", true, true, false);
                                        StringAndCharUtilities.Replace(ref line, "Count<> 0", "Count <> 0", true, true, false);
                                        StringAndCharUtilities.Replace(ref line, "Count>0", "Count > 0", true, true, false);
                                        StringAndCharUtilities.Replace(ref line, "Count >0", "Count > 0", true, true, false);
                                        StringAndCharUtilities.Replace(ref line, "Count> 0", "Count > 0", true, true, false);
                                    }

                                    if (StringAndCharUtilities.FindNonComment(line, "Length", 0, false, false) > -1)
                                    {
                                        StringAndCharUtilities.Replace(ref line, "Length<>0", "Length <> 0", true, true, false);
                                        StringAndCharUtilities.Replace(ref line, "Length <>0", "Length <> 0", true, true, false);
                                        StringAndCharUtilities.Replace(ref line, "Length<> 0", "Length <> 0", true, true, false);
                                        StringAndCharUtilities.Replace(ref line, "Length>0", "Length > 0", true, true, false);
                                        StringAndCharUtilities.Replace(ref line, "Length >0", "Length > 0", true, true, false);
                                        StringAndCharUtilities.Replace(ref line, "Length> 0", "Length > 0", true, true, false);
                                    }
                                }
                            }

                            LineUtilities.FixOperations(ref line);

                            // A declaration that writes Dim next to a modifier, on either side,
                            // keeps only the modifier, so "Private Dim x" and "Dim Private x" both
                            // become "Private x".
                            if (StringAndCharUtilities.IndexOfKeyword(line, Keywords.Dim, 0, false, false) > -1)
                            {
                                StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.Private + " " + Keywords.Dim, Keywords.Private, false, false, false);
                                StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.Dim + " " + Keywords.Private, Keywords.Private, false, false, false);
                                StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.Public + " " + Keywords.Dim, Keywords.Public, false, false, false);
                                StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.Dim + " " + Keywords.Public, Keywords.Public, false, false, false);
                                StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.Friend + " " + Keywords.Dim, Keywords.Friend, false, false, false);
                                StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.Dim + " " + Keywords.Friend, Keywords.Friend, false, false, false);
                                StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.Protected + " " + Keywords.Dim, Keywords.Protected, false, false, false);
                                StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.Dim + " " + Keywords.Protected, Keywords.Protected, false, false, false);
                                StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.Static + " " + Keywords.Dim, Keywords.Static, false, false, false);
                                StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.Dim + " " + Keywords.Static, Keywords.Static, false, false, false);
                                StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.WithEvents + " " + Keywords.Dim, Keywords.WithEvents, false, false, false);
                                StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.Dim + " " + Keywords.WithEvents, Keywords.WithEvents, false, false, false);
                                StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.ReadOnly + " " + Keywords.Dim, Keywords.ReadOnly, false, false, false);
                                StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.Dim + " " + Keywords.ReadOnly, Keywords.ReadOnly, false, false, false);
                                StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.Shared + " " + Keywords.Dim, Keywords.Shared, false, false, false);
                                StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.Dim + " " + Keywords.Shared, Keywords.Shared, false, false, false);
                            }

                            // Tracks Enum blocks. An Enum declaration preceded by nothing or by an
                            // access modifier alone starts one, and a line that is exactly End
                            // Enum ends it. Any other text in front of Enum leaves insideEnum
                            // unset.
                            if (!insideEnum && Declarations.IsEnumDeclaration(line))
                            {
                                int posEnum = StringAndCharUtilities.IndexOfKeyword(line, Keywords.Enum, 0, false, false);
                                string sub = line.Substring(0, posEnum).Trim();
                                if (sub.Length == 0
                                    || StringAndCharUtilities.IsEqual(sub, Keywords.Public)
                                    || StringAndCharUtilities.IsEqual(sub, Keywords.Private)
                                    || StringAndCharUtilities.IsEqual(sub, Keywords.Friend)
                                    || StringAndCharUtilities.IsEqual(sub, Keywords.Protected)
                                    || StringAndCharUtilities.IsEqual(sub, Keywords.Private + " " + Keywords.Protected)
                                    || StringAndCharUtilities.IsEqual(sub, Keywords.Protected + " " + Keywords.Friend))
                                {
                                    insideEnum = true;
                                }
                            }
                            else if (insideEnum && StringAndCharUtilities.IsEqual(line.Trim(), Keywords.EndEnum))
                            {
                                insideEnum = false;
                            }

                            StringAndCharUtilities.Replace(ref line, "( " + Keywords.Of, "(" + Keywords.Of, true, false, false);

                            if (TextSearch.StartsWith(line.TrimStart(), '#'))
                            {
                                SpecialLines.ConvertDirective(ref line);
                                if (line.Length == 0)
                                {
                                    skipLine = true;
                                    break;
                                }
                                if (TextSearch.StartsWith(line.TrimStart(), App.TargetCommentMarker))
                                {
                                    break;
                                }
                                if (App.TargetLanguage == CodeLanguage.CSharpCode || App.TargetLanguage == CodeLanguage.CPlusCode)
                                {
                                    if (TextSearch.StartsWith(line.TrimStart(), "#pragma warning"))
                                    {
                                        break;
                                    }
                                    if (App.TargetLanguage == CodeLanguage.CSharpCode && (TextSearch.StartsWith(line.TrimStart(), "#region") || TextSearch.StartsWith(line.TrimStart(), "#endregion")))
                                    {
                                        break;
                                    }
                                    if (App.TargetLanguage == CodeLanguage.CPlusCode && (TextSearch.StartsWith(line.TrimStart(), "#pragma region") || TextSearch.StartsWith(line.TrimStart(), "#pragma endregion")))
                                    {
                                        break;
                                    }
                                }
                            }

                            // Single-line If, Else and lambda bodies are split onto separate
                            // lines, except on lines that hold an XML literal.
                            if (!xmlLiteralFound)
                            {
                                SplitSingleLineStatements(ref line, ref insertIndex, lines);
                            }

                            // A colon outside angle brackets either separates statements or ends a
                            // label. XML literal lines and a colon at position 0 are skipped.
                            int colonPos = StringAndCharUtilities.FindNonComment(line, ':', 0);
                            if (colonPos > 0 && !xmlLiteralFound && !Brackets.IsInside(line, colonPos, BracketType.Angle))
                            {
                                // A trailing colon stays when what precedes it is a valid
                                // non-reserved identifier or a line number, so "Retry:" keeps it,
                                // while a reserved word before the colon loses it.
                                if (colonPos == line.Length - 1)
                                {
                                    string label = line.Substring(0, colonPos).Trim();
                                    if ((!Identifiers.IsValidIdentifier(label) || Commands.IsReservedWord(label)) && !Numbers.IsLineNumber(label))
                                    {
                                        line = line.TrimEnd(':').TrimEnd();
                                    }
                                }
                                else if (StringAndCharUtilities.FindNonComment(line, "Assembly:", 0, false, false) == -1 && StringAndCharUtilities.NextNonSpaceChar(line, colonPos + 1) != '=' && !Declarations.IsNamedArgumentColon(line, colonPos))
                                {
                                    // A mid-line colon splits the line, except for an "Assembly:"
                                    // attribute target, a ":=" named argument, or a colon that
                                    // IsNamedArgumentColon accepts. keepLine cancels the split
                                    // after the Dim merge below.
                                    bool keepLine = false;
                                    string rightOfColon = line.Substring(colonPos + 1).Trim();
                                    string leftOfColon = line.Substring(0, colonPos).TrimEnd();
                                    // "Dim x As Integer : x = 5" is merged into one declaration.
                                    // The variable name after the colon and the colon itself are
                                    // removed, leaving "Dim x As Integer   = 5", which collapses
                                    // to "Dim x As Integer = 5". If no further colon remains,
                                    // keepLine stops the split; otherwise rightOfColon is taken
                                    // from the next colon.
                                    if (StringAndCharUtilities.StartsWithWord(line.TrimStart(), Keywords.Dim, false, false) && leftOfColon.IndexOf('=') == -1)
                                    {
                                        int dimPos = StringAndCharUtilities.IndexOfKeyword(line, Keywords.Dim, 0, false, false);
                                        string variableName = Identifiers.GetLeadingIdentifier(line.Substring(dimPos + Keywords.Dim.Length));
                                        if (TextSearch.StartsWith(TextSearch.RemoveWhiteSpace(rightOfColon), variableName + "="))
                                        {
                                            int variablePos = TextSearch.IndexOf(line, variableName, colonPos);
                                            line = line.Remove(variablePos, variableName.Length);
                                            line = line.Remove(colonPos, 1);
                                            StringAndCharUtilities.CollapseWhiteSpace(ref line);
                                            colonPos = StringAndCharUtilities.FindNonComment(line, ':', 0);
                                            if (colonPos > -1 && StringAndCharUtilities.NextNonSpaceChar(line, colonPos + 1) != '=' && !Declarations.IsNamedArgumentColon(line, colonPos))
                                            {
                                                rightOfColon = line.Substring(colonPos + 1).Trim();
                                            }
                                            else
                                            {
                                                keepLine = true;
                                            }
                                        }
                                    }
                                    if (!keepLine)
                                    {
                                        // A label before the colon keeps its colon on this line,
                                        // so "Retry: x = 1" leaves "Retry:". Other text loses the
                                        // colon. The part after the colon goes to a new line at
                                        // the same indentation, and an End If moved this way is
                                        // outdented by one Indent.
                                        if (Identifiers.IsValidIdentifier(leftOfColon.Trim()) && !Commands.IsReservedWord(leftOfColon.Trim()))
                                        {
                                            line = line.Substring(0, colonPos + 1);
                                        }
                                        else
                                        {
                                            line = line.Substring(0, colonPos).TrimEnd(' ');
                                        }
                                        string newLine = StringAndCharUtilities.GetIndentation(line) + rightOfColon;
                                        if (rightOfColon == Keywords.EndIf && TextSearch.StartsWith(newLine, Formatting.Indent))
                                        {
                                            newLine = newLine.Substring(Formatting.Indent.Length);
                                        }
                                        insertIndex++;
                                        lines.Insert(insertIndex, newLine);
                                    }
                                }
                            }

                            // These three rewrites run on each line that reaches this point,
                            // including lines inside Enum blocks.
                            MoveAccessModifierToFront(ref line);
                            ConvertXmlAxisProperties(ref line);
                            ReplaceKeywordsThatNeedAnAtSignToEscape(ref line);

                            if (line.IndexOf('&') > -1)
                            {
                                if (StringAndCharUtilities.FindNonComment(line, "&H", 0, true, false) > -1)
                                {
                                    StringAndCharUtilities.Replace(ref line, "&H", "0x", true, true, false);
                                    int pos2 = -1;
                                    while ((pos2 = StringAndCharUtilities.FindNonComment(line, "0x", pos2 + 1, true, true)) > -1)
                                    {
                                        if (App.Cancelled) { return ""; }

                                        int endHex = Numbers.CountHexDigits(line.Substring(pos2));
                                        if (line.Length > pos2 + endHex)
                                        {
                                            int posOtherChar = pos2 + endHex;
                                            // The character is upper-cased for the test, so
                                            // lowercase i and s are removed as well.
                                            string suffix = line[posOtherChar].ToString().ToUpper();
                                            if (suffix == "I" || suffix == "S")
                                            {
                                                line = line.Remove(posOtherChar, 1);
                                            }
                                        }
                                    }
                                }
                                // Each &O literal found is rewritten as 0x followed by the hex
                                // value that OctalToHex gives for its digits. The rewritten text
                                // no longer matches "&O", so the loop moves on.
                                if (StringAndCharUtilities.FindNonComment(line, "&O", 0, true, false) > -1)
                                {
                                    int posOctal = -1;
                                    while ((posOctal = StringAndCharUtilities.FindNonComment(line, "&O", posOctal + 1, true, false)) > 0)
                                    {
                                        string octalStringDigits = Numbers.GetOctalDigits(line, posOctal + 2);
                                        StringAndCharUtilities.Replace(ref line, posOctal, "&O".Length + octalStringDigits.Length, "0x" + Numbers.OctalToHex(octalStringDigits));
                                    }
                                }
                                // &B literals starting with 0 or 1 become 0b literals.
                                if (StringAndCharUtilities.FindNonComment(line, "&B", 0, true, false) > -1)
                                {
                                    StringAndCharUtilities.Replace(ref line, "&B0", "0b0", true, true, false);
                                    StringAndCharUtilities.Replace(ref line, "&B1", "0b1", true, true, false);
                                }

                                // A remaining '&' that is directly followed by an identifier-start
                                // character or a digit gets a space inserted after it, except
                                // before O or o, so "a&b" becomes "a& b".
                                if (line.IndexOf('&') > -1)
                                {
                                    int posAmp = -1;
                                    while ((posAmp = StringAndCharUtilities.FindNonComment(line, '&', posAmp + 1)) > -1)
                                    {
                                        if (App.Cancelled) { return ""; }

                                        if (posAmp < line.Length - 1)
                                        {
                                            if (Identifiers.IsIdentifierStartChar(line[posAmp + 1]) || char.IsDigit(line[posAmp + 1]))
                                            {
                                                if (line[posAmp + 1] != 'O' && line[posAmp + 1] != 'o')
                                                {
                                                    line = line.Insert(posAmp + 1, " ");
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            if (line.IndexOf('.') > -1)
                            {
                                // For C++ and Java targets, "Global." qualifiers are removed. A
                                // "Namespace Global." declaration is first renamed to "Namespace
                                // xGlobal." and renamed back afterwards, so the blanket removal
                                // passes it over.
                                if (App.TargetLanguage == CodeLanguage.CPlusCode || App.TargetLanguage == CodeLanguage.JavaCode)
                                {
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "Global .", "Global.", true, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "Namespace Global.", "Namespace xGlobal.", false, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "Global.", "", true, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "Namespace xGlobal.", "Namespace Global.", false, false, false);
                                }
                                // Global.Microsoft.VisualBasic. is shortened to
                                // Microsoft.VisualBasic. for every target. The length test skips
                                // lines too short to hold it.
                                if (line.Length > "Global.Microsoft.VisualBasic.".Length)
                                {
                                    StringAndCharUtilities.Replace(ref line, "Global.Microsoft.VisualBasic.", "Microsoft.VisualBasic.", true, true, false);
                                }
                            }

                            if (line.IndexOf('\\') > -1)
                            {
                                // \= compound assignment: "n \= 2" becomes "n  = n \  2", which
                                // collapses to "n = n \ 2", with the preceding expression repeated
                                // on the right. Lines declaring an Operator \ overload are left
                                // alone.
                                int posDivideEquals = StringAndCharUtilities.FindNonComment(line, "\\=", 0, false, true);
                                if (posDivideEquals > -1
                                    && StringAndCharUtilities.FindNonComment(line, Keywords.Operator + " \\", 0, false, false) == -1
                                    && StringAndCharUtilities.FindNonComment(line, Keywords.Operator + "\\", 0, false, false) == -1)
                                {
                                    string left = LineUtilities.GetPrecedingExpression(line, posDivideEquals, ExpressionSearch.None).Trim();
                                    StringAndCharUtilities.Replace(ref line, posDivideEquals, 2, " = " + left + " \\ ");
                                    StringAndCharUtilities.CollapseWhiteSpace(ref line);
                                }
                            }

                            EnumerationsAndUserDefinedTypes.Convert(ref line);

                            // ^= is expanded the same way as \=, and ConvertOperator then rewrites
                            // '^' with System.Math.Pow. On an Operator ^ declaration nothing is
                            // rewritten and a limitation is recorded instead.
                            if (line.IndexOf('^') > -1)
                            {
                                bool exponentiationOperatorOverload = StringAndCharUtilities.FindNonComment(line, Keywords.Operator + " ^", 0, false, false) > -1
                                    || StringAndCharUtilities.FindNonComment(line, Keywords.Operator + "^", 0, false, false) > -1;
                                if (!exponentiationOperatorOverload)
                                {
                                    int posExpoEquals = StringAndCharUtilities.FindNonComment(line, "^=", 0, false, true);
                                    if (posExpoEquals > -1)
                                    {
                                        string left = LineUtilities.GetPrecedingExpression(line, posExpoEquals, ExpressionSearch.None).Trim();
                                        StringAndCharUtilities.Replace(ref line, posExpoEquals, 2, " = " + left + " ^ ");
                                        StringAndCharUtilities.CollapseWhiteSpace(ref line);
                                    }

                                    FunctionConversions.ConvertOperator(ref line, "^", "System.Math.Pow", "", true, Keywords.Operator);
                                }
                                if (exponentiationOperatorOverload)
                                {
                                    LimitationComments.AddLimitation(LimitationDescription.NoEquivalentToOverloadingExponentiationOperator);
                                }
                            }

                            // Inside an Enum block only CType conversion and attribute lines are
                            // handled. The cleanups in the else branch apply to all other lines.
                            if (insideEnum)
                            {
                                ConvertCTypeToConversionFunctions(ref line);
                                if (TextSearch.StartsWith(line.TrimStart(), '<'))
                                {
                                    SpecialLines.ConvertAttributeLine(ref line, out string attributeComment);
                                    if (attributeComment.Length > 0)
                                    {
                                        eolComment += attributeComment;
                                    }
                                }
                            }
                            else
                            {
                                // Integer conversions of True become -1, the value of True as a
                                // signed integer in Visual Basic. Unsigned conversions become the
                                // type's MaxValue, whose bits are all set.
                                if (line.IndexOf('(') > -1 && StringAndCharUtilities.IndexOfKeyword(line, "True", 0, false, false) > -1)
                                {
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "CShort(True)", "-1", true, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "CInt(True)", "-1", true, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "CLng(True)", "-1", true, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "CSByte(True)", "-1", true, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "CDec(True)", "-1", true, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "CDbl(True)", "-1", true, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "CSng(True)", "-1", true, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "CUShort(True)", "UShort.MaxValue", true, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "CUInt(True)", "UInteger.MaxValue", true, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "CULng(True)", "ULong.MaxValue", true, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "CByte(True)", "Byte.MaxValue", true, false, false);

                                    if (StringAndCharUtilities.IndexOfKeyword(line, "CType", 0, false, false) > -1)
                                    {
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, Short)", "-1", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, Int16)", "-1", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, System.Int16)", "-1", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, Integer)", "-1", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, Int32)", "-1", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, System.Int32)", "-1", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, Long)", "-1", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, Int64)", "-1", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, System.Int64)", "-1", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, SByte)", "-1", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, System.SByte)", "-1", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, Decimal)", "-1", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, System.Decimal)", "-1", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, Double)", "-1", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, System.Double)", "-1", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, Single)", "-1", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, System.Single)", "-1", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, UShort)", "UShort.MaxValue", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, UInt16)", "UShort.MaxValue", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, System.UInt16)", "UShort.MaxValue", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, UInteger)", "UInteger.MaxValue", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, UInt32)", "UInteger.MaxValue", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, System.UInt32)", "UInteger.MaxValue", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, ULong)", "ULong.MaxValue", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, UInt64)", "ULong.MaxValue", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, System.UInt64)", "ULong.MaxValue", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, Byte)", "Byte.MaxValue", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(True, System.Byte)", "Byte.MaxValue", true, false, false);
                                    }
                                }

                                // Conversions of False become 0 for each numeric type listed.
                                if (line.IndexOf('(') > -1 && StringAndCharUtilities.IndexOfKeyword(line, "False", 0, false, false) > -1)
                                {
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "CShort(False)", "0", true, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "CUShort(False)", "0", true, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "CInt(False)", "0", true, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "CUInt(False)", "0", true, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "CLng(False)", "0", true, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "CULng(False)", "0", true, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "CSByte(False)", "0", true, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "CByte(False)", "0", true, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "CDec(False)", "0", true, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "CDbl(False)", "0", true, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "CSng(False)", "0", true, false, false);

                                    if (StringAndCharUtilities.IndexOfKeyword(line, "CType", 0, false, false) > -1)
                                    {
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, Short)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, UShort)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, Int16)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, System.Int16)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, UInt16)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, System.UInt16)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, Integer)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, UInteger)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, Int32)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, System.Int32)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, UInt32)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, System.UInt32)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, Long)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, ULong)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, Int64)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, System.Int64)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, UInt64)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, System.UInt64)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, SByte)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, System.SByte)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, Byte)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, System.Byte)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, Decimal)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, System.Decimal)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, Double)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, System.Double)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, Single)", "0", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CType(False, System.Single)", "0", true, false, false);
                                    }
                                }

                                // A line that looks like a VB6 statement gets a limitation note
                                // and is still processed.
                                if (IsVB6Statement(line))
                                {
                                    LimitationComments.AddLimitation(LimitationDescription.AppConvertsFromVBDotNetNotVB6);
                                }

                                // Attribute lines are rewritten by ConvertAttributeLine, and any
                                // comment it returns is added to the end-of-line comment.
                                SpecialLines.ConvertAttributeLine(ref line, out string attributeComment);
                                if (attributeComment.Length > 0)
                                {
                                    eolComment += attributeComment;
                                }

                                FunctionConversions.ConvertFunction(ref line, "CObj", "object");

                                // The order matters here. Dictionary access turns "a?!b" into
                                // "a?["b"]". ConvertNullableSuffix passes over that '?' because
                                // '[' follows it, which leaves it for ConvertNullConditional.
                                // Backslash escaping runs last.
                                ConvertDictionaryAccess(ref line);
                                ConvertNullableSuffix(ref line);
                                ConvertNullConditional(ref line);
                                EscapeBackslashes(ref line);

                                // A "Class MyApplication" line whose next line, as
                                // GetNextLineIndex finds it, is "End Class" is commented out. That
                                // End Class line is rewritten with the source comment marker, so
                                // its own pass handles it as a comment.
                                if (TextSearch.EndsWith(line.Trim(), "Class MyApplication"))
                                {
                                    int endOfClass = LineUtilities.GetNextLineIndex(lines, index + 1);
                                    if (endOfClass > -1 && lines[endOfClass].Trim() == "End Class")
                                    {
                                        line = LineUtilities.CommentOut(line);
                                        lines[endOfClass] = App.SourceCommentMarker + StringAndCharUtilities.PrepareCommentText(lines[endOfClass].TrimEnd('\r'));
                                        break;
                                    }
                                }

                                // XML literals are rewritten for targets other than Java, on lines
                                // not starting with '<'. The quote placeholders that
                                // ConvertXmlLiterals leaves are turned back into quote characters
                                // even if it throws.
                                if (App.TargetLanguage != CodeLanguage.JavaCode && !TextSearch.StartsWith(line.TrimStart(), '<'))
                                {
                                    try
                                    {
                                        ConvertXmlLiterals(ref line);
                                    }
                                    finally
                                    {
                                        // The pair placeholder is replaced first.
                                        // "Dorbevo_temp_quote" is a prefix of
                                        // "Dorbevo_temp_quote_pair", so the other order would
                                        // leave "_pair" behind.
                                        line = line.Replace(Dorbevo_temp_quote_pair, "\"\"");
                                        line = line.Replace(Dorbevo_temp_quote, "\"");
                                    }
                                }

                                StringAndCharUtilities.Replace(ref line, "{ }", "{}", true, false, true);
                                if (line.IndexOf('(') > -1)
                                {
                                    StringAndCharUtilities.Replace(ref line, "(of ", "(Of ", true, false, true);
                                }
                                StringAndCharUtilities.Replace(ref line, "< >", "<>", true, false, true);
                                if (line.IndexOf('=') > -1)
                                {
                                    // "=<" and "=>" are turned into "<=" and ">=". The "<=%" rule
                                    // after them turns back the "=<%" that the first rule altered.
                                    StringAndCharUtilities.Replace(ref line, "=<", "<=", true, false, true);
                                    StringAndCharUtilities.Replace(ref line, "<=%", "=<%", true, false, true);   // for ASPX scripts
                                    StringAndCharUtilities.Replace(ref line, "=>", ">=", true, false, true);
                                    StringAndCharUtilities.Replace(ref line, "< =", "<=", true, false, true);
                                    StringAndCharUtilities.Replace(ref line, "> =", ">=", true, false, true);
                                    StringAndCharUtilities.Replace(ref line, ": =", ":=", true, false, true);
                                }

                                // Spaces just inside parentheses and before commas are removed,
                                // and ")As" gets its space back.
                                StringAndCharUtilities.Replace(ref line, ") (", ")(", true, false, true);
                                StringAndCharUtilities.Replace(ref line, "( ", "(", true, false, true);
                                StringAndCharUtilities.Replace(ref line, " )", ")", true, false, true);
                                StringAndCharUtilities.Replace(ref line, " ,", ",", true, false, true);
                                StringAndCharUtilities.Replace(ref line, ")" + Keywords.As, ") " + Keywords.As, true, false, false);

                                if (line.IndexOf('.') > -1)
                                {
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "System.EventArgs", "System.EventArgs", false, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "String.Empty", "String.Empty", true, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "Boolean.FalseString", "Boolean.FalseString", true, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, "Boolean.TrueString", "Boolean.TrueString", true, false, false);
                                    if (StringAndCharUtilities.FindNonComment(line, "Convert", 0, false, false) > -1)
                                    {
                                        StringAndCharUtilities.Replace(ref line, "Convert.ToInt16", "Convert.ToInt16", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "Convert.ToInt32", "Convert.ToInt32", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "Convert.ToInt64", "Convert.ToInt64", true, false, false);

                                        StringAndCharUtilities.Replace(ref line, "Convert.ToUInt16", "Convert.ToUInt16", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "Convert.ToUInt32", "Convert.ToUInt32", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "Convert.ToUInt64", "Convert.ToUInt64", true, false, false);

                                        StringAndCharUtilities.Replace(ref line, "Convert.ToString", "Convert.ToString", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "Convert.ToDecimal", "Convert.ToDecimal", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "Convert.ToBoolean", "Convert.ToBoolean", true, false, false);

                                        StringAndCharUtilities.Replace(ref line, "Convert.ToDouble", "Convert.ToDouble", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "Convert.ToSingle", "Convert.ToSingle", true, false, false);

                                        StringAndCharUtilities.Replace(ref line, "Convert.ToByte", "Convert.ToByte", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "Convert.ToSByte", "Convert.ToSByte", true, false, false);

                                        StringAndCharUtilities.Replace(ref line, "Convert.ToChar", "Convert.ToChar", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "Convert.ToDateTime", "Convert.ToDateTime", true, false, false);
                                    }

                                    // Lowercase console calls get their usual casing.
                                    StringAndCharUtilities.Replace(ref line, "console.", "Console.", true, false, false);
                                    StringAndCharUtilities.Replace(ref line, ".writeline(", ".WriteLine(", true, false, false);
                                    StringAndCharUtilities.Replace(ref line, ".readline()", ".ReadLine()", true, false, false);

                                    if (StringAndCharUtilities.IndexOfKeyword(line, "System", 0, false, false) > -1)
                                    {
                                        StringAndCharUtilities.Replace(ref line, "System.", "System.", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.CodeDom", "System.CodeDom", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Collections", "System.Collections", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Collections.Generic", "System.Collections.Generic", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.ComponentModel", "System.ComponentModel", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Configuration", "System.Configuration", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Data", "System.Data", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Design", "System.Design", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Diagnostics", "System.Diagnostics", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.DirectoryServices", "System.DirectoryServices", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Drawing", "System.Drawing", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.EnterpriseServices", "System.EnterpriseServices", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Globalization", "System.Globalization", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.IO", "System.IO", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Linq", "System.Linq", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Management", "System.Management", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Messaging", "System.Messaging", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Net", "System.Net", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Reflection", "System.Reflection", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Resources", "System.Resources", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Runtime", "System.Runtime", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Runtime.InteropServices", "System.Runtime.InteropServices", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Runtime.Remoting", "System.Runtime.Remoting", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Runtime.Serialization", "System.Runtime.Serialization", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Security", "System.Security", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.ServiceProcess", "System.ServiceProcess", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Text", "System.Text", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Threading", "System.Threading", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Threading.Tasks", "System.Threading.Tasks", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Timers", "System.Timers", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Web", "System.Web", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Web.Services", "System.Web.Services", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Web.UI", "System.Web.UI", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Windows", "System.Windows", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Windows.Forms", "System.Windows.Forms", true, false, false);
                                        StringAndCharUtilities.Replace(ref line, "System.Xml", "System.Xml", true, false, false);
                                    }
                                }

                                // An Operator declaration gets a space between the keyword and the
                                // operator symbol, so "Operator+" becomes "Operator +".
                                if (StringAndCharUtilities.IndexOfKeyword(line, Keywords.Operator, 0, false, false) > -1)
                                {
                                    StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.Operator + "&", Keywords.Operator + " &", false, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.Operator + "^", Keywords.Operator + " ^", false, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.Operator + "+", Keywords.Operator + " +", false, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.Operator + "-", Keywords.Operator + " -", false, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.Operator + "*", Keywords.Operator + " *", false, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.Operator + "/", Keywords.Operator + " /", false, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.Operator + "\\", Keywords.Operator + " \\", false, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.Operator + "=", Keywords.Operator + " =", false, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.Operator + "<", Keywords.Operator + " <", false, false, false);
                                    StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.Operator + ">", Keywords.Operator + " >", false, false, false);
                                }

                                if (line.IndexOf('(') > -1)
                                {
                                    // Conversions of the empty string to Char become vbNullChar.
                                    if (TextSearch.IndexOf(line, "\"") > -1)
                                    {
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "CChar(\"\")", "vbNullChar", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "System.Convert.ToChar(\"\")", "vbNullChar", true, false, false);
                                        StringAndCharUtilities.ReplaceKeyword(ref line, "Convert.ToChar(\"\")", "vbNullChar", true, false, false);
                                        if (StringAndCharUtilities.IndexOfKeyword(line, "CType", 0, false, false) > -1)
                                        {
                                            StringAndCharUtilities.ReplaceKeyword(ref line, "CType(\"\", Char)", "vbNullChar", true, false, false);
                                            StringAndCharUtilities.ReplaceKeyword(ref line, "CType(\"\",Char)", "vbNullChar", true, false, false);
                                            StringAndCharUtilities.ReplaceKeyword(ref line, "CType(\"\", System.Char)", "vbNullChar", true, false, false);
                                            StringAndCharUtilities.ReplaceKeyword(ref line, "CType(\"\",System.Char)", "vbNullChar", true, false, false);
                                        }
                                    }

                                    // CType calls to basic types are then turned into the matching
                                    // conversion functions.
                                    ConvertCTypeToConversionFunctions(ref line);
                                }

                                // A "Next i, j" line gets one bare Next inserted after it for each
                                // comma, at the same indentation. The line itself keeps its
                                // variable list.
                                if (StringAndCharUtilities.StartsWithWord(line.TrimStart(), Keywords.Next, false, false) && !StringAndCharUtilities.IsEqual(line.Trim(), Keywords.Next))
                                {
                                    int posNext = StringAndCharUtilities.IndexOfKeyword(line, Keywords.Next, 0, false, false);
                                    int posAfterNext = posNext + Keywords.Next.Length;
                                    string lineAfterNext = line.Substring(posAfterNext).Trim();
                                    int commaCount = StringAndCharUtilities.CountNonCommentChar(lineAfterNext, ',', false);
                                    if (commaCount > 0)
                                    {
                                        for (int i = 1; i <= commaCount; i++)
                                        {
                                            insertIndex++;
                                            lines.Insert(insertIndex, StringAndCharUtilities.GetIndentation(line) + Keywords.Next);
                                        }
                                    }
                                }
                            }
                        }
                    }
                } while (false);

                if (skipLine)
                {
                    continue;
                }

                // Pending limitation comments go ahead of the line they belong to.
                LimitationComments.AppendPending(outputText);

                // The first emitted line gets no leading break, and each later line brings its
                // own, so the output neither starts with an empty line nor ends with a line break.
                if (outputText.Length == 0)
                {
                    outputText.Append(line);
                }
                else
                {
                    outputText.Append(StringAndCharUtilities.LineBreak + line);
                }

                // The end-of-line comment split off earlier is re-attached after the code with the
                // target comment marker, unless whitespace removal leaves it empty.
                if (eolComment.Length > 0)
                {
                    TextUtilities.RemoveExtraWhitespace(ref eolComment);
                    if (eolComment.Length > 0)
                    {
                        outputText.Append(" " + App.TargetCommentMarker + eolComment);
                        eolComment = "";
                    }
                }
            }
            catch
            {
                LimitationComments.ConversionSucceeded = false;
                LimitationComments.AddComment(outputText, CommentType.ToDo, "The following line could not be converted:");
                outputText.Append(StringAndCharUtilities.LineBreak + LimitationComments.CurrentLine);
            }
        }

        // When the last line held a continuation, nothing was emitted for it in the loop. Pending
        // comments, then callContinuation followed by the last line's trimmed text, are written
        // here.
        if (usingLineContinuation)
        {
            LimitationComments.AppendPending(outputText);
            outputText.Append(StringAndCharUtilities.LineBreak + callContinuation + line.Trim());
        }

        // lines.Count includes lines inserted by splits and lines marked "ignore"; blank and
        // comment lines are subtracted from it.
        lineCount = lines.Count - (blankLineCount + commentLineCount);
        ConverterCommands.RecordPassTime(sourceName, Environment.TickCount - stopWatchStart, "CP");
        return outputText.ToString();
    }

    /// <summary>
    /// Doubles each backslash inside a string literal, except inside literals marked by
    /// JoinMultilineStringLiteral, which later become verbatim literals. Each search starts at
    /// pos+2, so after a backslash is doubled the next search begins past the inserted pair. For x
    /// = "a\b", the backslash at 6 becomes "\\" and the search resumes at 8.
    /// </summary>
    public static void EscapeBackslashes(ref string line)
    {
        int pos = -2;
        while ((pos = line.IndexOf('\\', pos + 2)) > 0)
        {
            if (App.Cancelled) { return; }
            if (StringAndCharUtilities.IsInsideStringLiteral(line, pos))
            {
                // FindStringLiteralStart gives the literal's opening quote, which
                // IsInsideMultilineLiteral then checks for the open tag.
                int literalStart = StringAndCharUtilities.FindStringLiteralStart(line);
                if (!IsInsideMultilineLiteral(line, literalStart))
                {
                    StringAndCharUtilities.Replace(ref line, pos, 1, "\\\\");
                }
            }
        }
    }

    /// <summary>
    /// True when the text right after the quote at literalStart begins with
    /// DorbevoTempMultilineOpenTag, the form JoinMultilineStringLiteral leaves. A literalStart of
    /// -1 gives false.
    /// </summary>
    public static bool IsInsideMultilineLiteral(string line, int literalStart)
    {
        return literalStart > -1 && TextSearch.StartsWith(line.Substring(literalStart + 1), DorbevoTempMultilineOpenTag);
    }

    /// <summary>
    /// Rewrites CType(expr, Type) as the matching conversion function when Type is a basic type.
    /// The comparison uses the lowercased name, so "Integer", "INTEGER", "Int32" and "System.Int32"
    /// all give CInt. Calls with other types, or without exactly two top-level arguments, are left
    /// alone. "CType(a + b, Long)" becomes "CLng(a + b)".
    /// </summary>
    private static void ConvertCTypeToConversionFunctions(ref string line)
    {
        if (line.IndexOf('(') > -1)
        {
            int pos = -1;
            // The search resumes one past the last match. A rewritten call now begins with the
            // function name rather than "CType(", so it is not found again.
            while ((pos = StringAndCharUtilities.IndexOfKeyword(line, "CType(", pos + 1, false, false)) > -1)
            {
                if (App.Cancelled) { return; }
                int openPos = line.IndexOf('(', pos);
                int closePos = Brackets.GetEndToken(line, openPos, BracketType.Round);
                if (closePos > -1)
                {
                    // GetContents gives the text between the parentheses. Splitting on top-level
                    // commas must yield exactly two parts: the expression and the type name.
                    string arguments = Brackets.GetContents(line, openPos, closePos).Trim();
                    string[] parts = StringAndCharUtilities.Split(arguments, ',', false);
                    if (parts.Length == 2)
                    {
                        string typeName = parts[1].Trim().ToLower();
                        string conversionFunction = null;
                        switch (typeName)
                        {
                            case "integer":
                            case "int32":
                            case "system.int32":
                                conversionFunction = "CInt";
                                break;
                            case "long":
                            case "int64":
                            case "system.int64":
                                conversionFunction = "CLng";
                                break;
                            case "short":
                            case "int16":
                            case "system.int16":
                                conversionFunction = "CShort";
                                break;
                            case "uinteger":
                            case "uint32":
                            case "system.uint32":
                                conversionFunction = "CUInt";
                                break;
                            case "ulong":
                            case "uint64":
                            case "system.uint64":
                                conversionFunction = "CULng";
                                break;
                            case "ushort":
                            case "uint16":
                            case "system.uint16":
                                conversionFunction = "CUShort";
                                break;
                            case "double":
                            case "system.double":
                                conversionFunction = "CDbl";
                                break;
                            case "single":
                            case "system.single":
                                conversionFunction = "CSng";
                                break;
                            case "byte":
                            case "system.byte":
                                conversionFunction = "CByte";
                                break;
                            case "sbyte":
                            case "system.sbyte":
                                conversionFunction = "CSByte";
                                break;
                            case "string":
                            case "system.string":
                                conversionFunction = "CStr";
                                break;
                            case "boolean":
                            case "system.boolean":
                                conversionFunction = "CBool";
                                break;
                            case "char":
                            case "system.char":
                                conversionFunction = "CChar";
                                break;
                            case "date":
                            case "datetime":
                            case "system.datetime":
                                conversionFunction = "CDate";
                                break;
                            case "decimal":
                            case "system.decimal":
                                conversionFunction = "CDec";
                                break;
                        }
                        if (conversionFunction != null)
                        {
                            // The whole call, from the C of CType to its closing parenthesis, is
                            // replaced.
                            StringAndCharUtilities.Replace(ref line, pos, 1 + closePos - pos, conversionFunction + "(" + parts[0].Trim() + ")");
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Detects lines that look like VB6 rather than VB.NET. Matches are Set, Let, Kill, Close or
    /// Open followed by an identifier ("Set x = y"), a bare BEGIN or "Unload Me" line, or "VERSION
    /// " followed by a digit at the very start of the line ("VERSION 5.00").
    /// </summary>
    private static bool IsVB6Statement(string line)
    {
        foreach (string keyword in VB6Keywords)
        {
            if (TextSearch.StartsWith(line.TrimStart(), keyword + " "))
            {
                // IndexOf finds the leading occurrence, because leading whitespace cannot contain
                // the word.
                int keywordPos = TextSearch.IndexOf(line, keyword);
                char nextChar = StringAndCharUtilities.NextNonSpaceChar(line, keywordPos + keyword.Length);
                if (Identifiers.IsIdentifierStartChar(nextChar))
                {
                    return true;
                }
            }
        }
        if (line.Trim() == "BEGIN")
        {
            return true;
        }
        if (line.Trim() == "Unload Me")
        {
            return true;
        }
        if (TextSearch.StartsWith(line, "VERSION "))
        {
            int versionPos = TextSearch.IndexOf(line, "VERSION ");
            char nextChar = StringAndCharUtilities.NextNonSpaceChar(line, versionPos + "VERSION ".Length);
            if (char.IsDigit(nextChar))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Rewrites '+' and '&amp;' so that concatenation ends up written with '+'. The first pass
    /// turns '+' into '&amp;' where an operand is a string expression, adding .ToString() to such
    /// operands or trimming a char literal's c suffix. The second pass puts parentheses around
    /// arithmetic next to an '&amp;' on lines that also use '+'. The third pass adds .ToString() to
    /// bare numbers next to '&amp;'. Each remaining '&amp;' is finally handed to Replace to become
    /// '+'.
    /// </summary>
    public static void ConvertStringConcatenation(ref string line)
    {
        int pos = -1;
        while ((pos = line.IndexOfAny(new char[] { '+', '&' }, pos + 1)) > -1)
        {
            if (App.Cancelled) { return; }

            // Operators inside strings or comments, and operators at either end of the line, are
            // skipped.
            if (StringAndCharUtilities.IsInsideStringOrComment(line, pos) || pos <= 0 || pos >= line.Length - 1)
            {
                continue;
            }

            string right = LineUtilities.GetFollowingExpression(line, pos + 1, ExpressionSearch.None).Trim();
            int rightPos = TextSearch.IndexOf(line, right, pos + 1);
            bool rightIsString = right.Length > 0 && TypeAnalysis.IsStringExpression(right);
            // For a compound assignment ('+=' or '&=') with a string right side, the right operand
            // gets .ToString() or loses the c of a char literal, and '+' becomes '&'.
            if (rightIsString && StringAndCharUtilities.NextNonSpaceChar(line, pos + 1) == '=')
            {
                if (StringAndCharUtilities.IsCharLiteral(right))
                {
                    StringAndCharUtilities.Replace(ref line, rightPos, right.Length, right.TrimEnd('c', 'C'));
                }
                else
                {
                    StringAndCharUtilities.Replace(ref line, rightPos, right.Length, right + ".ToString()");
                }
                if (line[pos] == '+')
                {
                    StringAndCharUtilities.Replace(ref line, pos, 1, "&");
                }
                continue;
            }

            string left;
            int leftPos;
            bool leftIsString;
            if (rightIsString)
            {
                left = LineUtilities.GetPrecedingExpression(line, pos, ExpressionSearch.None).Trim();
                leftPos = TextSearch.LastIndexOf(line, left, pos - 1);
                // If the left operand is itself preceded by '&', it is already part of an '&'
                // chain, so only the operator is changed to '&'.
                if (leftPos > 0 && StringAndCharUtilities.PreviousNonSpaceChar(line, leftPos - 1) == '&')
                {
                    if (line[pos] == '+')
                    {
                        StringAndCharUtilities.Replace(ref line, pos, 1, "&");
                    }
                    continue;
                }
                leftIsString = left.Length > 0 && TypeAnalysis.IsStringExpression(left);
            }
            else
            {
                left = "";
                leftPos = -1;
                leftIsString = false;
            }

            if (leftIsString || rightIsString)
            {
                if (line[pos] == '+')
                {
                    StringAndCharUtilities.Replace(ref line, pos, 1, "&");
                }
            }

            // When both sides are strings, each gets .ToString() or loses its char suffix, and pos
            // is moved forward by each .ToString() added.
            if (leftIsString && rightIsString)
            {
                if (StringAndCharUtilities.IsCharLiteral(right))
                {
                    StringAndCharUtilities.Replace(ref line, rightPos, right.Length, right.TrimEnd('c', 'C'));
                }
                else
                {
                    StringAndCharUtilities.Replace(ref line, rightPos, right.Length, right + ".ToString()");
                    pos += ".ToString()".Length;
                }
                if (StringAndCharUtilities.IsCharLiteral(left))
                {
                    StringAndCharUtilities.Replace(ref line, leftPos, left.Length, left.TrimEnd('c', 'C'));
                }
                else
                {
                    StringAndCharUtilities.Replace(ref line, leftPos, left.Length, left + ".ToString()");
                    pos += ".ToString()".Length;
                }
            }
        }

        // With no '&' left outside comments, the other passes have nothing to do.
        if (StringAndCharUtilities.FindNonComment(line, '&', 0) == -1)
        {
            return;
        }

        // The parenthesizing pass runs only when the line also has a '+'. "&=" is skipped, and a
        // trailing '&' ends the pass.
        if (StringAndCharUtilities.FindNonComment(line, '+', 0) > -1)
        {
            int ampPos = -1;
            while ((ampPos = StringAndCharUtilities.FindNonComment(line, '&', ampPos + 1)) > -1)
            {
                if (App.Cancelled) { return; }
                if (ampPos == line.Length - 1)
                {
                    break;
                }
                if (ampPos + 1 < line.Length && line[ampPos + 1] == '=')
                {
                    continue;
                }

                // Left side: if a '+' comes before the '&', the operands are walked leftwards
                // while they are joined by + - * /. If at least one such operator was crossed, the
                // group is wrapped in parentheses ending just before the space ahead of '&'. A
                // quoted operand stops the walk without wrapping. When the operands come back as b
                // and then a, "a + b & s" becomes "(a + b) & s".
                if (StringAndCharUtilities.LastIndexOfNonComment(line, '+', ampPos) > -1)
                {
                    if (line[ampPos - 1] != ' ')
                    {
                        line = line.Insert(ampPos, " ");
                        ampPos++;
                    }
                    bool wrapLeft = false;
                    int leftStart = -1;
                    int searchPos = ampPos;
                    while (true)
                    {
                        string operand = LineUtilities.GetPrecedingExpression(line, searchPos - 1, ExpressionSearch.None).Trim();
                        if (operand.Length == 0)
                        {
                            break;
                        }
                        if (TextSearch.StartsWith(operand, "\"") || TextSearch.EndsWith(operand, "\""))
                        {
                            wrapLeft = false;
                            break;
                        }
                        int operandPos = TextSearch.LastIndexOf(line, operand, searchPos);
                        char before = StringAndCharUtilities.PreviousNonSpaceChar(line, operandPos - 1);
                        if (operandPos - 1 > 0 && (before == '+' || before == '-' || before == '*' || before == '/'))
                        {
                            wrapLeft = true;
                            searchPos = StringAndCharUtilities.LastIndexOfNonComment(line, before, operandPos);
                            if (App.Cancelled) { return; }
                            continue;
                        }
                        if (wrapLeft)
                        {
                            leftStart = operandPos;
                        }
                        break;
                    }
                    if (wrapLeft)
                    {
                        line = line.Insert(ampPos - 1, ")");
                        line = line.Insert(leftStart, "(");
                        // Both inserted characters lie before the '&', so ampPos moves by 2 to
                        // keep pointing at it.
                        ampPos += 2;
                    }
                }

                // Right side, mirrored: operands after the '&' that are joined by + - * / are
                // wrapped, so "s & a + b" becomes "s & (a + b)", with '(' placed after the space
                // following '&'.
                if (StringAndCharUtilities.FindNonComment(line, '+', ampPos) > -1)
                {
                    if (line[ampPos + 1] != ' ')
                    {
                        line = line.Insert(ampPos + 1, " ");
                    }
                    bool wrapRight = false;
                    int rightEnd = -1;
                    int searchPos = ampPos;
                    while (true)
                    {
                        string operand = LineUtilities.GetFollowingExpression(line.Substring(searchPos + 1), -1, ExpressionSearch.None).Trim();
                        if (operand.Length == 0)
                        {
                            break;
                        }
                        if (TextSearch.StartsWith(operand, "\"") || TextSearch.EndsWith(operand, "\""))
                        {
                            wrapRight = false;
                            break;
                        }
                        int operandPos = StringAndCharUtilities.FindNonComment(line, operand, searchPos, false, false);
                        char after = StringAndCharUtilities.NextNonSpaceChar(line, operandPos + operand.Length);
                        if (operandPos - 1 > 0 && (after == '+' || after == '-' || after == '*' || after == '/'))
                        {
                            wrapRight = true;
                            searchPos = StringAndCharUtilities.FindNonComment(line, after, operandPos + operand.Length);
                            if (App.Cancelled) { return; }
                            continue;
                        }
                        if (wrapRight)
                        {
                            rightEnd = operandPos + operand.Length;
                        }
                        break;
                    }
                    // The ')' is inserted first because it lies after the '(' position; inserting
                    // '(' first would shift rightEnd by one.
                    if (wrapRight && rightEnd > ampPos + 2)
                    {
                        line = line.Insert(rightEnd, ")");
                        line = line.Insert(ampPos + 2, "(");
                    }
                }
            }
        }

        // Bare numbers next to an '&' get .ToString(). A number starting two characters after '&'
        // qualifies ("s & 5" gives "s & 5.ToString()"), as does a digit two characters before it
        // ("5 & s" gives "5.ToString() & s"). A number that is part of arithmetic, with * + - / on
        // its far side, is left alone.
        int numberAmpPos = -1;
        while ((numberAmpPos = StringAndCharUtilities.FindNonComment(line, '&', numberAmpPos + 1)) > -1)
        {
            if (App.Cancelled) { return; }
            if (numberAmpPos == line.Length - 1)
            {
                break;
            }
            if (numberAmpPos < line.Length - 1)
            {
                char nextChar = StringAndCharUtilities.NextNonSpaceChar(line, numberAmpPos + 1);
                if (char.IsDigit(nextChar))
                {
                    string number = LineUtilities.GetFollowingExpression(line, numberAmpPos, ExpressionSearch.None).Trim();
                    if (number.Length > 0 && Numbers.IsNumericLiteral(number))
                    {
                        int numberPos = TextSearch.IndexOf(line, number, numberAmpPos + 1);
                        // numberPos == numberAmpPos + 2 requires exactly one character, normally a
                        // space, between the '&' and the number.
                        if (numberPos == numberAmpPos + 2)
                        {
                            int afterNumberPos = numberPos + number.Length;
                            if (afterNumberPos < line.Length)
                            {
                                char afterChar = StringAndCharUtilities.NextNonSpaceChar(line, afterNumberPos);
                                if (afterChar == '*' || afterChar == '+' || afterChar == '-' || afterChar == '/')
                                {
                                    continue;
                                }
                            }
                            line = line.Insert(numberPos + number.Length, ".ToString()");
                        }
                    }
                }
            }
            if (numberAmpPos > 0)
            {
                char previousChar = StringAndCharUtilities.PreviousNonSpaceChar(line, numberAmpPos - 1);
                if (char.IsDigit(previousChar))
                {
                    int digitPos = line.LastIndexOf(previousChar, numberAmpPos - 1);
                    // The digit must sit exactly two places before the '&', one character apart,
                    // mirroring the test on the right.
                    if (digitPos == numberAmpPos - 2)
                    {
                        string number = LineUtilities.GetPrecedingExpression(line, numberAmpPos, ExpressionSearch.None).Trim();
                        if (number.Length > 0 && Numbers.IsNumericLiteral(number))
                        {
                            int numberPos = TextSearch.LastIndexOf(line, number, numberAmpPos);
                            if (numberPos > 0)
                            {
                                char beforeChar = StringAndCharUtilities.PreviousNonSpaceChar(line, numberPos - 1);
                                if (beforeChar == '*' || beforeChar == '+' || beforeChar == '-' || beforeChar == '/')
                                {
                                    continue;
                                }
                            }
                            line = line.Insert(digitPos + 1, ".ToString()");
                            // The insertion lies before the '&', so its position moves by the
                            // inserted length and the next search starts after it.
                            numberAmpPos += ".ToString()".Length;
                        }
                    }
                }
            }
        }
        StringAndCharUtilities.Replace(ref line, "&", "+", true, false, true);
    }

    /// <summary>
    /// Moves an access modifier that appears after other words to the front of the declaration.
    /// Compound modifiers are first put in their usual order: "Friend Protected" becomes "Protected
    /// Friend" and "Protected Private" becomes "Private Protected". The first of Public, Private,
    /// Protected Friend, Private Protected, Friend and Protected found with spaces on both sides is
    /// removed and placed after the indentation or a leading attribute block, so "Shared Public Sub
    /// X()" becomes "Public Shared Sub X()".
    /// </summary>
    private static void MoveAccessModifierToFront(ref string line)
    {
        StringAndCharUtilities.Replace(ref line, Keywords.Friend + " " + Keywords.Protected, Keywords.Protected + " " + Keywords.Friend, false, false, false);
        StringAndCharUtilities.Replace(ref line, Keywords.Protected + " " + Keywords.Private, Keywords.Private + " " + Keywords.Protected, false, false, false);
        // declaration is trimmed, so a modifier already in first place has no space in front of it
        // and is not matched, and the line is left unchanged.
        string declaration = line.Trim();
        string attributes;
        bool hasAttributes = AttributeBlocks.StartsWithAttribute(line);
        if (hasAttributes)
        {
            int attributeStart = line.IndexOf('<');
            int attributeEnd = AngleBrackets.FindClosing(line, attributeStart);
            attributes = line.Substring(attributeStart, 1 + attributeEnd - attributeStart);
            declaration = line.Substring(attributeEnd + 1).Trim();
            // A line holding only an attribute block has nothing to reorder.
            if (declaration.Length == 0)
            {
                return;
            }
        }
        else
        {
            attributes = "";
        }

        string modifier;
        if (StringAndCharUtilities.FindNonComment(declaration, " " + Keywords.Public + " ", 0, false, false) > -1)
        {
            modifier = Keywords.Public + " ";
        }
        else if (StringAndCharUtilities.FindNonComment(declaration, " " + Keywords.Private + " ", 0, false, false) > -1)
        {
            modifier = Keywords.Private + " ";
        }
        else if (StringAndCharUtilities.FindNonComment(declaration, " " + Keywords.Protected + " " + Keywords.Friend + " ", 0, false, false) > -1)
        {
            modifier = Keywords.Protected + " " + Keywords.Friend + " ";
        }
        else if (StringAndCharUtilities.FindNonComment(declaration, " " + Keywords.Private + " " + Keywords.Protected + " ", 0, false, false) > -1)
        {
            modifier = Keywords.Private + " " + Keywords.Protected + " ";
        }
        else if (StringAndCharUtilities.FindNonComment(declaration, " " + Keywords.Friend + " ", 0, false, false) > -1)
        {
            // Friend that is part of "Protected Friend" is not moved on its own; the same holds
            // for Protected inside either compound modifier.
            if (StringAndCharUtilities.FindNonComment(declaration, Keywords.Protected + " " + Keywords.Friend, 0, false, false) == -1)
            {
                modifier = Keywords.Friend + " ";
            }
            else
            {
                modifier = "";
            }
        }
        else if (StringAndCharUtilities.FindNonComment(declaration, " " + Keywords.Protected + " ", 0, false, false) > -1)
        {
            if (StringAndCharUtilities.FindNonComment(declaration, Keywords.Protected + " " + Keywords.Friend, 0, false, false) == -1 && StringAndCharUtilities.FindNonComment(declaration, Keywords.Private + " " + Keywords.Protected, 0, false, false) == -1)
            {
                modifier = Keywords.Protected + " ";
            }
            else
            {
                modifier = "";
            }
        }
        else
        {
            modifier = "";
        }

        if (modifier.Length > 0)
        {
            if (hasAttributes)
            {
                // With attributes, the modifier is removed from the declaration and placed between
                // the attribute block and the rest, keeping the line's indentation.
                StringAndCharUtilities.Replace(ref declaration, modifier, "", false, false, false);
                line = StringAndCharUtilities.GetIndentation(line) + attributes + " " + modifier + declaration;
                return;
            }
            StringAndCharUtilities.Replace(ref line, modifier, "", false, false, false);
            line = StringAndCharUtilities.GetIndentation(line) + modifier + line.Trim();
        }
    }

    /// <summary>
    /// Splits compound single-line forms onto separate lines inserted after the current one. This
    /// covers an If inside a Function or Sub lambda body, a single-line If or ElseIf with its
    /// statement and Else part, and an Else followed by a statement. Inserted lines go through
    /// their own passes in RunCleanupPass, where any further pieces are split.
    /// </summary>
    private static void SplitSingleLineStatements(ref string line, ref int insertIndex, List<string> lines)
    {
        // "Else If" is merged into ElseIf first, so it is not read as Else followed by an If
        // statement. Only where it starts the line: in a single-line If ("If a Then b Else If c
        // Then d") it is Else followed by an If statement, split off below.
        if (StringAndCharUtilities.StartsWithWord(line.TrimStart(), Keywords.ElseSpaceIf, false, false))
        {
            StringAndCharUtilities.ReplaceKeyword(ref line, Keywords.ElseSpaceIf, Keywords.ElseIf, true, false, false);
        }
        int thenPos = StringAndCharUtilities.IndexOfKeyword(line, Keywords.Then, 0, false, false);
        string lambdaKind;
        // Function( is checked before Sub(, so a line holding both is handled as a Function
        // lambda.
        int lambdaPos = StringAndCharUtilities.IndexOfKeyword(line, Keywords.Function + "(", 0, false, false);
        if (lambdaPos > -1)
        {
            lambdaKind = "Function";
        }
        else
        {
            lambdaPos = StringAndCharUtilities.IndexOfKeyword(line, Keywords.Sub + "(", 0, false, false);
            if (lambdaPos > -1)
            {
                lambdaKind = "Sub";
            }
            else
            {
                lambdaKind = "";
            }
        }

        if (lambdaPos > -1)
        {
            // A lambda line without Then is returned unsplit, skipping the If and Else steps below
            // as well.
            if (thenPos == -1)
            {
                return;
            }
            int openPos = line.IndexOf('(', lambdaPos);
            int closePos = Brackets.GetEndToken(line, openPos, BracketType.Round);
            if (closePos > -1 && closePos + 1 < line.Length)
            {
                // For a lambda whose body starts with If, the line is cut after the parameter
                // list. The body goes on an indented line, followed by End Function or End Sub,
                // then any closing parentheses of the enclosing call. Unmatched ')' at the end of
                // the body are counted and moved to that last line, so "Call(Sub(x) If x Then
                // y())" gives "Call(Sub(x)", "If x Then y()", "End Sub" and ")".
                string body = line.Substring(closePos + 1).TrimStart();
                if (StringAndCharUtilities.StartsWithWord(body, Keywords.If, false, false))
                {
                    line = line.Substring(0, closePos + 1);
                    int closingParenthesesCount = 0;
                    for (; TextSearch.EndsWith(body, ')'); body = body.Substring(0, body.Length - 1).TrimEnd())
                    {
                        if (App.Cancelled) { return; }
                        int matchingOpen = Brackets.GetStartToken(body, body.Length - 1, BracketType.Round);
                        if (matchingOpen != -1)
                        {
                            break;
                        }
                        closingParenthesesCount++;
                    }
                    string indentation = StringAndCharUtilities.GetIndentation(line);
                    insertIndex++;
                    lines.Insert(insertIndex, indentation + Formatting.Indent + body);
                    insertIndex++;
                    lines.Insert(insertIndex, indentation + "End " + lambdaKind);
                    if (closingParenthesesCount > 0)
                    {
                        insertIndex++;
                        lines.Insert(insertIndex, indentation + StringAndCharUtilities.Repeat(closingParenthesesCount, ")"));
                    }
                }
            }
        }

        // An If or ElseIf without Then gets Then appended. When a statement follows Then, it moves
        // to its own indented line. A ':' right after Then marks a block If, for which no End If
        // is added.
        if (StringAndCharUtilities.StartsWithWord(line.TrimStart(), Keywords.If, false, false) || StringAndCharUtilities.StartsWithWord(line.TrimStart(), Keywords.ElseIf, false, false))
        {
            if (thenPos == -1)
            {
                line = line + " " + Keywords.Then;
            }
            else if (!StringAndCharUtilities.EndsWithWord(line.TrimEnd(), Keywords.Then, false, false))
            {
                string statement = line.Substring(thenPos + Keywords.Then.Length).Trim();
                line = line.Substring(0, thenPos + Keywords.Then.Length).TrimEnd();
                bool singleLineIf;
                if (TextSearch.StartsWith(statement, ':'))
                {
                    statement = statement.Substring(1).TrimStart();
                    singleLineIf = false;
                }
                else
                {
                    singleLineIf = true;
                }
                string statementLine = StringAndCharUtilities.GetIndentation(line) + Formatting.Indent + statement;
                string elseLine = "";
                // In a single-line If, an Else left over (more Else than Then in the statement) is
                // split from the statement onto its own line at the If's indentation. "If a Then b
                // Else c" gives "If a Then", the indented "b", "Else c" and "End If", and the
                // "Else c" line is split again in its own pass.
                if (singleLineIf)
                {
                    int thenCount = StringAndCharUtilities.CountNonComment(statementLine, Keywords.Then, false, false, false);
                    int elseCount = StringAndCharUtilities.CountNonComment(statementLine, Keywords.Else, false, false, false);
                    if (elseCount > thenCount)
                    {
                        // LastIndexOfKeyword picks the last Else. In "If a Then If b Then c Else d
                        // Else e", the statement holds one Then and two Else, so only the last
                        // Else, which belongs to the outer If, is split off.
                        int elsePos = StringAndCharUtilities.LastIndexOfKeyword(statementLine, Keywords.Else, statementLine.Length - 1, false, false);
                        elseLine = StringAndCharUtilities.GetIndentation(line) + statementLine.Substring(elsePos);
                        statementLine = statementLine.Substring(0, elsePos).TrimEnd();
                    }
                }
                insertIndex++;
                lines.Insert(insertIndex, statementLine);
                if (elseLine.Length > 0)
                {
                    insertIndex++;
                    lines.Insert(insertIndex, elseLine);
                }
                // End If is added only for a single-line If, not for ElseIf, and not when the
                // statement already ends with End If.
                if (singleLineIf && StringAndCharUtilities.StartsWithWord(line.TrimStart(), Keywords.If, false, false) && !StringAndCharUtilities.EndsWithWord(statementLine.TrimEnd(), Keywords.EndIf, false, false))
                {
                    insertIndex++;
                    lines.Insert(insertIndex, StringAndCharUtilities.GetIndentation(line) + Keywords.EndIf);
                }
            }
        }

        int elseKeywordPos = StringAndCharUtilities.IndexOfKeyword(line, Keywords.Else, 0, false, false);
        // Else handling is skipped for Case lines, so "Case Else" is not split, and for an Else
        // inside square brackets.
        if (elseKeywordPos > -1 && !StringAndCharUtilities.StartsWithWord(line.TrimStart(), Keywords.Case, false, false) && !Brackets.IsInside(line, elseKeywordPos, BracketType.Square))
        {
            // A line starting with Else followed by a statement becomes "Else" plus the statement
            // on an indented line. A ':' right after Else is dropped.
            if (StringAndCharUtilities.StartsWithWord(line.TrimStart(), Keywords.Else, false, false) && !StringAndCharUtilities.IsEqual(line.Trim(), Keywords.Else) && !StringAndCharUtilities.StartsWithWord(line.TrimStart(), Keywords.ElseIf, false, false))
            {
                string statement = line.Substring(elseKeywordPos + Keywords.Else.Length).Trim();
                line = line.Substring(0, elseKeywordPos + Keywords.Else.Length).TrimEnd();
                if (TextSearch.StartsWith(statement, ':'))
                {
                    statement = statement.Substring(1);
                }
                string statementLine = StringAndCharUtilities.GetIndentation(line) + Formatting.Indent + statement;
                insertIndex++;
                lines.Insert(insertIndex, statementLine);
                return;
            }
            int indentLength = line.Length - line.TrimStart().Length;
            // Otherwise a later Else is searched for past the indentation. If no colon comes
            // before it, the part from Else on moves to a new line, outdented by one Indent from
            // the current line.
            elseKeywordPos = StringAndCharUtilities.IndexOfKeyword(line, Keywords.Else, indentLength + 1, false, false);
            int colonPos = StringAndCharUtilities.FindNonComment(line, ':', 0);
            if (elseKeywordPos > -1)
            {
                if (colonPos == -1 || colonPos > elseKeywordPos)
                {
                    string elsePart = line.Substring(elseKeywordPos).Trim();
                    line = line.Substring(0, elseKeywordPos).TrimEnd();
                    string elseLine = StringAndCharUtilities.GetIndentation(line) + elsePart;
                    if (TextSearch.StartsWith(elseLine, Formatting.Indent))
                    {
                        elseLine = elseLine.Substring(Formatting.Indent.Length);
                    }
                    insertIndex++;
                    lines.Insert(insertIndex, elseLine);
                }
            }
        }
    }

    /// <summary>
    /// Rewrites XML axis properties as method calls. ".@name" and ".@&lt;name&gt;" become
    /// Attribute("name"), or SetAttributeValue("name", value) when assigned. "...&lt;name&gt;"
    /// becomes Descendants("name") and ".&lt;name&gt;" becomes Elements("name"). An index right
    /// after either call gets .ElementAtOrDefault in front of it.
    /// </summary>
    private static void ConvertXmlAxisProperties(ref string line)
    {
        int pos = -1;
        while ((pos = StringAndCharUtilities.FindNonComment(line, ".@", pos + 1, true, true)) > -1)
        {
            if (App.Cancelled) { return; }
            string attributeName;
            if (StringAndCharUtilities.NextNonSpaceChar(line, pos + ".@".Length) == '<')
            {
                int openPos = line.IndexOf('<', pos);
                // GetAngleEnd gives the '>' for this '<', and the text must read exactly ".@<" +
                // name + ">" for the rewrite to proceed.
                int closePos = Brackets.GetAngleEnd(line, openPos);
                attributeName = Brackets.GetContents(line, openPos, closePos).Trim();
                if (attributeName.Length == 0 || !TextSearch.StartsWith(line.Substring(pos).TrimStart(), ".@<" + attributeName + ">"))
                {
                    continue;
                }
                // "Foo" stands in for the attribute access so that IsAssignmentTarget can look for
                // an assignment to it at pos + 1.
                StringAndCharUtilities.Replace(ref line, pos + 1, closePos - pos, "Foo");
            }
            else
            {
                attributeName = Identifiers.GetLeadingIdentifier(line.Substring(pos + 2));
                if (attributeName.Length == 0 || !TextSearch.StartsWith(line.Substring(pos).TrimStart(), ".@" + attributeName))
                {
                    continue;
                }
                StringAndCharUtilities.Replace(ref line, pos + 1, 1 + attributeName.Length, "Foo");
            }

            // An assignment is rebuilt as a SetAttributeValue call, so "e.@id = v" becomes
            // "e.SetAttributeValue("id", v)".
            if (FunctionConversions.IsAssignmentTarget(line, "Foo", pos + 1, out string assignedValue, out string remainder))
            {
                line = line.Substring(0, pos + 1) + "SetAttributeValue(\"" + attributeName + "\", " + assignedValue + ")";
            }
            else
            {
                // On a read, the access becomes Attribute("name") wrapped in DirectCast(...,
                // String). For "x = e.@id", ", String)" goes after Foo and "DirectCast(" goes
                // before e. pos then moves by the inserted text so it still points at the '.',
                // giving "x = DirectCast(e.Attribute("id"), String)".
                string target = LineUtilities.GetPrecedingExpression(line, pos, ExpressionSearch.None);
                if (target.Length > 0)
                {
                    int targetPos = TextSearch.LastIndexOf(line, target, pos);
                    line = line.Insert(pos + 1 + "Foo".Length, ", String)");
                    line = line.Insert(targetPos, "DirectCast(");
                    pos += "DirectCast(".Length;
                }
                StringAndCharUtilities.Replace(ref line, pos + 1, "Foo".Length, "Attribute(\"" + attributeName + "\")");
            }
        }

        // Descendants are converted before Elements because "...<a>" also contains ".<a>". The
        // replacement covers the last two dots and the bracketed name, so "e...<a>" becomes
        // "e.Descendants("a")".
        int descendantsPos = -1;
        while ((descendantsPos = StringAndCharUtilities.FindNonComment(line, "...<", descendantsPos + 1, true, true)) > -1)
        {
            if (App.Cancelled) { return; }
            int openPos = descendantsPos + 3;
            int closePos = Brackets.GetAngleEnd(line, openPos);
            if (closePos > -1)
            {
                string elementName = Brackets.GetContents(line, openPos, closePos).Trim();
                if (elementName.Length > 0)
                {
                    StringAndCharUtilities.Replace(ref line, descendantsPos + 1, closePos - descendantsPos, "Descendants(\"" + elementName + "\")");
                }
            }
        }

        // An index directly after the call, as in "e.Descendants("a")(0)", becomes
        // ".ElementAtOrDefault(0)".
        int descendantsCallPos = -1;
        while ((descendantsCallPos = StringAndCharUtilities.FindNonComment(line, "Descendants(", descendantsCallPos + 1, false, true)) > -1)
        {
            if (App.Cancelled) { return; }
            int openPos = line.IndexOf('(', descendantsCallPos);
            int closePos = Brackets.GetEndToken(line, openPos, BracketType.Round);
            if (closePos > -1 && closePos + 1 < line.Length && StringAndCharUtilities.NextNonSpaceChar(line, closePos + 1) == '(')
            {
                line = line.Insert(closePos + 1, ".ElementAtOrDefault");
            }
        }

        // ".<a>" is replaced from the '<' through the '>', so "e.<a>" becomes "e.Elements("a")".
        int elementsPos = -1;
        while ((elementsPos = StringAndCharUtilities.FindNonComment(line, ".<", elementsPos + 1, true, true)) > -1)
        {
            if (App.Cancelled) { return; }
            int openPos = elementsPos + 1;
            int closePos = Brackets.GetAngleEnd(line, openPos);
            if (closePos > -1)
            {
                string elementName = Brackets.GetContents(line, openPos, closePos).Trim();
                if (elementName.Length > 0)
                {
                    StringAndCharUtilities.Replace(ref line, elementsPos + 1, closePos - elementsPos, "Elements(\"" + elementName + "\")");
                }
            }
        }

        int elementsCallPos = -1;
        while ((elementsCallPos = StringAndCharUtilities.FindNonComment(line, "Elements(", elementsCallPos + 1, false, true)) > -1)
        {
            if (App.Cancelled) { return; }
            int openPos = line.IndexOf('(', elementsCallPos);
            int closePos = Brackets.GetEndToken(line, openPos, BracketType.Round);
            if (closePos > -1 && closePos + 1 < line.Length && StringAndCharUtilities.NextNonSpaceChar(line, closePos + 1) == '(')
            {
                line = line.Insert(closePos + 1, ".ElementAtOrDefault");
            }
        }
    }

    /// <summary>
    /// Replaces every ':' and '-' with placeholders, then restores the pairs that mark XML syntax:
    /// "%:" of an embedded expression, "!--" opening a comment and "--&gt;" closing one. Replacing
    /// ':' first cannot disturb the '-' step, because neither placeholder contains ':' or '-'.
    /// </summary>
    private static void SwapToTempComment(ref string line)
    {
        line = line.Replace(":", Dorbevo_temp_colon);
        line = line.Replace("-", Dorbevo_temp_dash);
        line = line.Replace("%" + Dorbevo_temp_colon, "%:");
        line = line.Replace("!" + Dorbevo_temp_dash + Dorbevo_temp_dash, "!--");
        line = line.Replace(Dorbevo_temp_dash + Dorbevo_temp_dash + ">", "-->");
    }

    /// <summary>
    /// Undoes SwapToTempComment by turning both placeholders back into ':' and '-'.
    /// </summary>
    private static void SwapFromTempComment(ref string line)
    {
        line = line.Replace(Dorbevo_temp_colon, ":");
        line = line.Replace(Dorbevo_temp_dash, "-");
    }

    /// <summary>
    /// Replaces XML literal elements in a line with a parse call on a string literal:
    /// System.Xml.Linq.XElement.Parse for C# and the '::' form for C++. Comments and
    /// "&lt;?...?&gt;" declarations are cut out into prolog and placed at the start of the next
    /// element's literal. The string is delimited with Dorbevo_temp_quote and inner quotes become
    /// Dorbevo_temp_quote_pair, which RunCleanupPass turns into '"' and '""'. Embedded &lt;%= %&gt;
    /// and &lt;%: %&gt; expressions are converted recursively and spliced in with '+'.
    /// </summary>
    private static void ConvertXmlLiterals(ref string line)
    {
        SwapToTempComment(ref line);
        try
        {
            string prolog = "";
            int pos = -1;
            while ((pos = StringAndCharUtilities.FindNonComment(line, '<', pos + 1)) > -1)
            {
                if (App.Cancelled) { return; }
                // Closing tags are skipped, since they are taken in with the element that opens
                // them.
                if (line[pos + 1] == '/')
                {
                    continue;
                }

                int endPos = -1;
                // An element whose name is an embedded expression runs to the last "/>" on the
                // line. Without one, the method returns and leaves the line as it is.
                if (TextSearch.StartsWith(line.Substring(pos + 1).TrimStart(), "<%=") || TextSearch.StartsWith(line.Substring(pos + 1).TrimStart(), "<%:"))
                {
                    int closePos = StringAndCharUtilities.LastIndexOfNonComment(line, "/>", line.Length - 1, false, true);
                    if (closePos > -1)
                    {
                        endPos = "/>".Length - 1 + closePos;
                    }
                    else
                    {
                        return;
                    }
                }
                else if (TextSearch.StartsWith(line.Substring(pos + 1).TrimStart(), "!--"))
                {
                    // A comment or declaration is moved into prolog. pos-- makes the next search
                    // start at the same index, where the text that followed it now sits.
                    int commentEnd = StringAndCharUtilities.FindNonComment(line, "-->", pos, false, false);
                    if (commentEnd > -1)
                    {
                        int lastPos = "-->".Length - 1 + commentEnd;
                        int length = 1 + lastPos - pos;
                        prolog += line.Substring(pos, length);
                        line = line.Remove(pos, length);
                        pos--;
                        continue;
                    }
                    return;
                }
                else if (TextSearch.StartsWith(line.Substring(pos + 1), '?'))
                {
                    int declarationEnd = StringAndCharUtilities.FindNonComment(line, "?>", pos, false, false);
                    if (declarationEnd > -1)
                    {
                        int lastPos = "?>".Length - 1 + declarationEnd;
                        int length = 1 + lastPos - pos;
                        prolog += line.Substring(pos, length);
                        line = line.Remove(pos, length);
                        pos--;
                        continue;
                    }
                    return;
                }
                else
                {
                    // For a named element, a self-closing tag ends at its '>'. Otherwise stray
                    // spaces in "</ name" and "name >" are removed, and the element runs to the
                    // last "</name>" on the line, or else to the first "/>" after it; if neither
                    // exists it is not converted.
                    string tagName = Identifiers.GetLeadingQualifiedName(line.Substring(pos + 1));
                    if (tagName.Length > 0)
                    {
                        int tagNamePos = TextSearch.IndexOf(line, tagName, pos + 1);
                        int afterTagNamePos = tagNamePos + tagName.Length;
                        if (TextSearch.StartsWith(line.Substring(afterTagNamePos).TrimStart(), "/>"))
                        {
                            endPos = line.IndexOf('>', afterTagNamePos);
                        }
                        else
                        {
                            StringAndCharUtilities.Replace(ref line, "</ " + tagName, "</" + tagName, false, false, false);
                            StringAndCharUtilities.Replace(ref line, tagName + " >", tagName + ">", false, false, false);
                            int closingTagPos = StringAndCharUtilities.LastIndexOfNonComment(line, "</" + tagName + ">", line.Length - 1, false, true);
                            if (closingTagPos > -1)
                            {
                                // closingTagPos plus 2 plus the name's length is the index of the
                                // closing tag's '>'.
                                endPos = closingTagPos + "</".Length + tagName.Length;
                            }
                            else
                            {
                                int selfClosePos = StringAndCharUtilities.FindNonComment(line, "/>", pos + 1, false, false);
                                if (selfClosePos > -1)
                                {
                                    endPos = selfClosePos + 1;
                                }
                                else
                                {
                                    endPos = -1;
                                }
                            }
                        }
                    }
                }

                if (endPos != -1)
                {
                    // For x = <a b="1"/>, the literal is the quote placeholder, then <a b=, a pair
                    // placeholder, 1, another pair placeholder, />, and the quote placeholder.
                    // After restoration this reads "<a b=""1""/>", so C# gets
                    // System.Xml.Linq.XElement.Parse("<a b=""1""/>").
                    string element = line.Substring(pos, 1 + endPos - pos);
                    string literal = Dorbevo_temp_quote;
                    if (prolog.Length > 0)
                    {
                        // A pending prolog is quoted the same way, placed at the front of the
                        // literal, and then cleared so it is used once.
                        prolog = prolog.Replace("\"", Dorbevo_temp_quote_pair);
                        literal += prolog;
                        prolog = "";
                    }
                    literal += element.Replace("\"", Dorbevo_temp_quote_pair);
                    literal += Dorbevo_temp_quote;

                    int expressionPos = -1;
                    // Embedded expressions are code, not text. Each one is converted recursively,
                    // placed between a closing and a reopening quote placeholder joined by " + ",
                    // and any pair placeholders inside it become single quotes again.
                    while ((expressionPos = StringAndCharUtilities.FindNonComment(literal, "<%=", expressionPos + 1, false, false)) > -1)
                    {
                        if (App.Cancelled) { return; }
                        int expressionEnd = Brackets.GetAngleEnd(literal, expressionPos);
                        if (expressionEnd > -1 && literal[expressionEnd - 1] == '%')
                        {
                            int start = expressionPos + "<%=".Length;
                            int last = expressionEnd - "%>".Length;
                            string expression = literal.Substring(start, 1 + last - start);
                            ConvertXmlLiterals(ref expression);
                            expression = Dorbevo_temp_quote + " + " + expression + " + " + Dorbevo_temp_quote;
                            expression = expression.Replace(Dorbevo_temp_quote_pair, "\"");
                            StringAndCharUtilities.Replace(ref literal, expressionPos, 1 + expressionEnd - expressionPos, expression);
                        }
                    }

                    expressionPos = -1;
                    while ((expressionPos = StringAndCharUtilities.FindNonComment(literal, "<%:", expressionPos + 1, false, false)) > -1)
                    {
                        if (App.Cancelled) { return; }
                        int expressionEnd = Brackets.GetAngleEnd(literal, expressionPos);
                        if (expressionEnd > -1 && literal[expressionEnd - 1] == '%')
                        {
                            int start = expressionPos + "<%:".Length;
                            int last = expressionEnd - "%>".Length;
                            string expression = literal.Substring(start, 1 + last - start);
                            ConvertXmlLiterals(ref expression);
                            expression = Dorbevo_temp_quote + " + " + expression + " + " + Dorbevo_temp_quote;
                            expression = expression.Replace(Dorbevo_temp_quote_pair, "\"");
                            StringAndCharUtilities.Replace(ref literal, expressionPos, 1 + expressionEnd - expressionPos, expression);
                        }
                    }

                    // Runs of whitespace inside the literal are collapsed before it is placed in
                    // the line.
                    StringAndCharUtilities.CollapseWhiteSpace(ref literal);
                    int lengthBefore = line.Length;
                    if (App.TargetLanguage == CodeLanguage.CSharpCode)
                    {
                        StringAndCharUtilities.Replace(ref line, pos, 1 + endPos - pos, "System.Xml.Linq.XElement.Parse(" + literal + ")");
                    }
                    else if (App.TargetLanguage == CodeLanguage.CPlusCode)
                    {
                        StringAndCharUtilities.Replace(ref line, pos, 1 + endPos - pos, "System::Xml::Linq::XElement::Parse(" + literal + ")");
                    }
                    // pos moves past the replacement by adding the change in line length to
                    // endPos. For other targets the line is unchanged and pos becomes endPos.
                    pos = endPos + (line.Length - lengthBefore);
                }
            }
        }
        finally
        {
            SwapFromTempComment(ref line);
        }
    }

    /// <summary>
    /// Switches XElement.Parse to XDocument.Parse where the result goes to an XDocument. One case
    /// is an assignment "name = System.Xml.Linq.XElement.Parse" whose left side is a single
    /// identifier that TypeAnalysis.GetVariableType reports as XDocument. The other is a line
    /// starting "return System.Xml.Linq.XElement.Parse(" when returnType is XDocument. Lines
    /// without '.' or '(' return at once.
    /// </summary>
    public static void FixXDocumentParse(ref string line, string returnType)
    {
        if (line.IndexOf('.') == -1 || line.IndexOf('(') == -1)
        {
            return;
        }
        int parsePos = StringAndCharUtilities.FindNonComment(line, "= System.Xml.Linq.XElement.Parse", 0, false, false);
        if (parsePos > -1)
        {
            // The whole text before "= " must be one valid identifier for the variable's type to
            // be looked up.
            string variableName = line.Substring(0, parsePos).TrimEnd();
            if (Identifiers.IsValidIdentifier(variableName))
            {
                string variableType = TypeAnalysis.GetVariableType(variableName, true);
                if (variableType == "System.Xml.Linq.XDocument" || variableType == "XDocument")
                {
                    StringAndCharUtilities.Replace(ref line, "System.Xml.Linq.XElement.Parse(", "System.Xml.Linq.XDocument.Parse(", false, false, false);
                    return;
                }
            }
        }
        if (returnType.Length > 0 && TextSearch.StartsWith(line.TrimStart(), "return System.Xml.Linq.XElement.Parse("))
        {
            if (returnType == "System.Xml.Linq.XDocument" || returnType == "XDocument")
            {
                StringAndCharUtilities.Replace(ref line, "System.Xml.Linq.XElement.Parse(", "System.Xml.Linq.XDocument.Parse(", false, false, false);
            }
        }
    }

    /// <summary>
    /// Turns dictionary member access "a!key" into a["key"]. Directive lines are skipped, and a '!'
    /// at the end of the line ends the scan. Unless the '!' follows '?', it needs a preceding
    /// expression that is not a numeric literal, so a type character on a number such as "1.5!" is
    /// left alone.
    /// </summary>
    private static void ConvertDictionaryAccess(ref string line)
    {
        if (TextSearch.StartsWith(line.TrimStart(), '#'))
        {
            return;
        }
        int pos = -1;
        while ((pos = StringAndCharUtilities.FindNonComment(line, '!', pos + 1)) > -1)
        {
            if (App.Cancelled) { return; }
            if (pos + 1 == line.Length)
            {
                return;
            }
            if (pos <= 0 || StringAndCharUtilities.PreviousNonSpaceChar(line, pos - 1) != '?')
            {
                string preceding = LineUtilities.GetPrecedingExpression(line, pos, ExpressionSearch.None).Trim();
                if (preceding.Length > 0 && Numbers.IsNumericLiteral(preceding) || preceding.Length == 0)
                {
                    continue;
                }
            }
            string key = Identifiers.GetLeadingIdentifier(line.Substring(pos + 1));
            if (key.Length > 0)
            {
                // A single space after the '!' is removed before the replacement, which then
                // covers the '!' and the key.
                if (line[pos + 1] == ' ')
                {
                    line = line.Remove(pos + 1, 1);
                }
                StringAndCharUtilities.Replace(ref line, pos, 1 + key.Length, "[\"" + key + "\"]");
            }
        }
    }

    /// <summary>
    /// Turns '?' nullable suffixes into Nullable(Of T), so "x As Integer?" and "x? As Integer" both
    /// end up with Nullable(Of Integer) as the type. A '?' followed by '.' or '[' is left for
    /// ConvertNullConditional, as is "?(" unless it belongs to a declaration. A '?' inside angle
    /// brackets is skipped.
    /// </summary>
    private static void ConvertNullableSuffix(ref string line)
    {
        int pos = -1;
        while ((pos = StringAndCharUtilities.FindNonComment(line, '?', pos + 1)) > -1)
        {
            if (App.Cancelled) { return; }
            if (pos + 1 < line.Length)
            {
                char nextChar = StringAndCharUtilities.NextNonSpaceChar(line, pos + 1);
                if (nextChar == '.' || nextChar == '[')
                {
                    continue;
                }
                if (nextChar == '(')
                {
                    // For "name?(...)": an As after the parentheses, or ByVal or As before the
                    // name, makes it a nullable declaration. Dim or a modifier before the name
                    // only removes the '?' and ends processing of the line. Anything else is left
                    // for ConvertNullConditional.
                    bool isNullableDeclaration = false;
                    int openPos = line.IndexOf('(', pos + 1);
                    int closePos = Brackets.FindEndToken(line, openPos, BracketType.Round);
                    if (closePos > -1)
                    {
                        if (closePos + 1 < line.Length && StringAndCharUtilities.StartsWithWord(line.Substring(closePos + 1).TrimStart(), Keywords.As, false, false))
                        {
                            isNullableDeclaration = true;
                        }
                        else
                        {
                            string name = Identifiers.GetTrailingIdentifier(line.Substring(0, pos));
                            if (name.Length > 0)
                            {
                                // previousWord is the word before the name, read from the text
                                // ahead of the name's last occurrence before the '?'.
                                int namePos = TextSearch.LastIndexOf(line, name, pos);
                                string previousWord = Identifiers.GetTrailingIdentifier(line.Substring(0, namePos).TrimEnd());
                                if (previousWord.Length > 0)
                                {
                                    if (StringAndCharUtilities.IsEqual(previousWord, Keywords.ByVal) || StringAndCharUtilities.IsEqual(previousWord, Keywords.As))
                                    {
                                        isNullableDeclaration = true;
                                    }
                                    else if (StringAndCharUtilities.IsEqual(previousWord, Keywords.Dim) || StringAndCharUtilities.IsEqual(previousWord, Keywords.Public) || StringAndCharUtilities.IsEqual(previousWord, Keywords.Private) || StringAndCharUtilities.IsEqual(previousWord, Keywords.Protected) || StringAndCharUtilities.IsEqual(previousWord, Keywords.Friend) || StringAndCharUtilities.IsEqual(previousWord, Keywords.Static) || StringAndCharUtilities.IsEqual(previousWord, Keywords.ReadOnly))
                                    {
                                        line = line.Remove(pos, 1);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    if (!isNullableDeclaration)
                    {
                        continue;
                    }
                }
            }

            if (!Brackets.IsInside(line, pos, BracketType.Angle))
            {
                bool converted = false;
                if (pos + 1 < line.Length)
                {
                    int afterPos = pos + 1;
                    if (StringAndCharUtilities.NextNonSpaceChar(line, pos + 1) == '(')
                    {
                        int openPos = line.IndexOf('(', pos);
                        int closePos = Brackets.GetEndToken(line, openPos, BracketType.Round);
                        if (closePos > -1 && closePos + 1 < line.Length)
                        {
                            afterPos = closePos + 1;
                        }
                    }
                    // The type after As is wrapped before the '?' is removed, because removing the
                    // '?' first would shift typePos, which lies after it.
                    if (StringAndCharUtilities.StartsWithWord(line.Substring(afterPos).TrimStart(), Keywords.As, false, false))
                    {
                        int asPos = StringAndCharUtilities.FindNonComment(line, Keywords.As, afterPos, false, false);
                        string typeName = LineUtilities.GetFollowingExpression(line, asPos + Keywords.As.Length, ExpressionSearch.None);
                        int typePos = TextSearch.IndexOf(line, typeName, asPos + Keywords.As.Length);
                        StringAndCharUtilities.Replace(ref line, typePos, typeName.Length, "Nullable(Of " + typeName + ")");
                        line = line.Remove(pos, 1);
                        converted = true;
                    }
                }
                if (!converted)
                {
                    // Without As, the type is the name before the '?'. For a generic type ending
                    // in ')', the name before its '(' is used, so "As Foo(Of T)?" becomes "As
                    // Nullable(Of Foo(Of T))". The ')' is inserted at pos before "Nullable(Of "
                    // goes in at the earlier typePos, so neither insertion shifts the other.
                    if (StringAndCharUtilities.PreviousNonSpaceChar(line, pos - 1) == ')')
                    {
                        int closePos = line.LastIndexOf(')', pos - 1);
                        int openPos = Brackets.GetStartToken(line, closePos, BracketType.Round);
                        if (openPos > -1)
                        {
                            string typeName = Identifiers.GetTrailingIdentifier(line.Substring(0, openPos));
                            if (typeName.Length > 0)
                            {
                                int typePos = TextSearch.LastIndexOf(line, typeName, openPos);
                                line = line.Remove(pos, 1);
                                line = line.Insert(pos, ")");
                                line = line.Insert(typePos, "Nullable(Of ");
                            }
                        }
                    }
                    else
                    {
                        string typeName = Identifiers.GetTrailingIdentifier(line.Substring(0, pos));
                        if (typeName.Length > 0)
                        {
                            int typePos = TextSearch.LastIndexOf(line, typeName, pos);
                            line = line.Remove(pos, 1);
                            line = line.Insert(pos, ")");
                            line = line.Insert(typePos, "Nullable(Of ");
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Puts stored CDATA text back. When the argument of a CreateCDataSection( call starts with the
    /// XML Verbatim prefix and is a dictionary key, it is replaced by the verbatim string and the
    /// entry is removed, so each key is restored once. An empty line returns at once.
    /// </summary>
    public static void RestoreCDataSections(ref string line)
    {
        if (line.Length == 0)
        {
            return;
        }
        int pos = -1;
        while ((pos = StringAndCharUtilities.FindNonComment(line, "CreateCDataSection(", pos + 1, false, true)) > -1)
        {
            if (App.Cancelled) { return; }
            int openPos = line.IndexOf('(', pos);
            string dictionaryKey = Brackets.GetContents(line, openPos, BracketType.Round).Trim();
            if (TextSearch.StartsWith(dictionaryKey, XMLVerbatim) && DictionaryXMLVerbatim.ContainsKey(dictionaryKey))
            {
                int closePos = Brackets.GetEndToken(line, openPos, BracketType.Round);
                // Only the text between the parentheses is replaced, so the CreateCDataSection(
                // call itself stays.
                StringAndCharUtilities.Replace(ref line, openPos + 1, closePos - openPos - 1, DictionaryXMLVerbatim[dictionaryKey]);
                DictionaryXMLVerbatim.Remove(dictionaryKey);
            }
        }
    }

    /// <summary>
    /// Finds string literals that do not close on this line and joins the following lines into
    /// them, marking those lines "ignore". The opening quote gets DorbevoTempMultilineOpenTag after
    /// it, and each joined line is preceded by the line-join marker. The closing quote gets the
    /// close tag in front of it, and doubled quotes inside become DorbevoTempMultilineDoubleQuote.
    /// joinedLines tells whether any line was taken; missingClose is set when the lines run out
    /// first.
    /// </summary>
    private static void JoinMultilineStringLiteral(ref string line, List<string> lines, int index, out bool joinedLines, out bool missingClose)
    {
        joinedLines = false;
        missingClose = false;
        int nextLineIndex = index + 1;
        int literalEnd = -1;
        int quotePos = -1;
        // Each search starts after the end of the last literal found, so literals that close on
        // the line are passed over one by one.
        while ((quotePos = StringAndCharUtilities.FindNonComment(line, "\"", literalEnd + 1, false, true)) > -1)
        {
            if (App.Cancelled) { return; }
            literalEnd = StringAndCharUtilities.FindStringLiteralEnd(line, quotePos);
            // A literalEnd that is not past quotePos means the literal does not close on this
            // line.
            if (literalEnd <= quotePos)
            {
                line = line.Insert(quotePos + 1, DorbevoTempMultilineOpenTag);
                for (int i = nextLineIndex; i < lines.Count; i++)
                {
                    // joinPos is the last index before the marker is added, so 1 + joinPos + the
                    // marker's length is where the appended text starts and where the end search
                    // begins. An empty line is joined but cannot end the literal.
                    int joinPos = line.Length - 1;
                    string nextText = lines[i].TrimEnd('\r');
                    line = line + DorbevoTempMultilineStringLiteralLineJoin + nextText;
                    joinedLines = true;
                    lines[i] = "ignore";
                    if (nextText.Length > 0)
                    {
                        literalEnd = StringAndCharUtilities.FindStringLiteralEnd(line, 1 + joinPos + DorbevoTempMultilineStringLiteralLineJoin.Length);
                        if (literalEnd > -1)
                        {
                            nextLineIndex = i + 1;
                            break;
                        }
                    }
                }
                if (literalEnd == -1)
                {
                    missingClose = true;
                    return;
                }
                // The close tag goes in front of the closing quote, so the quote stays where
                // ConvertMultilineStringLiterals looks for it, and literalEnd moves to the quote's
                // new index.
                line = line.Insert(literalEnd, DorbevoTempMultilineCloseTag);
                literalEnd += DorbevoTempMultilineCloseTag.Length;

                // Concatenations with an empty literal, "+ "" +" and "& "" &", shrink to a single
                // operator, and literalEnd moves back by the removed length.
                int plusPos = -1;
                while ((plusPos = StringAndCharUtilities.FindNonComment(line, "+ \"\" +", plusPos + 1, false, true)) > -1)
                {
                    if (App.Cancelled) { return; }
                    StringAndCharUtilities.Replace(ref line, plusPos, "+ \"\" +".Length, "+");
                    literalEnd -= "+ \"\" +".Length - "+".Length;
                }

                int ampersandPos = -1;
                while ((ampersandPos = StringAndCharUtilities.FindNonComment(line, "& \"\" &", ampersandPos + 1, false, true)) > -1)
                {
                    if (App.Cancelled) { return; }
                    StringAndCharUtilities.Replace(ref line, ampersandPos, "& \"\" &".Length, "&");
                    literalEnd -= "& \"\" &".Length - "&".Length;
                }

                // Doubled quotes between the opening quote and literalEnd become the placeholder.
                // literalEnd grows by the length difference, and a pair at or beyond the end stops
                // the loop.
                int doubleQuotePos = quotePos;
                while (doubleQuotePos + 2 < line.Length && (doubleQuotePos = TextSearch.IndexOf(line, "\"\"", doubleQuotePos + 2)) > -1)
                {
                    if (App.Cancelled) { return; }
                    if (doubleQuotePos + 1 >= literalEnd)
                    {
                        break;
                    }
                    StringAndCharUtilities.Replace(ref line, doubleQuotePos, 2, DorbevoTempMultilineDoubleQuote);
                    literalEnd += DorbevoTempMultilineDoubleQuote.Length - 2;
                }
            }
        }
    }

    /// <summary>
    /// Turns each marked multiline literal into a verbatim literal. The text between the open and
    /// close tags is taken, with doubled-quote placeholders turned back into "" and join markers
    /// into line breaks. Everything from the opening quote to the first quote after the close tag
    /// is replaced by @"...". For source lines x = "abc and def", the result is x = @"abc, a line
    /// break, then def". A missing close tag or closing quote stops the loop with the line as it
    /// is.
    /// </summary>
    public static void ConvertMultilineStringLiterals(ref string line)
    {
        int pos = -1;
        while ((pos = TextSearch.IndexOf(line, "\"" + DorbevoTempMultilineOpenTag, pos + 1)) > -1)
        {
            if (App.Cancelled) { return; }
            int closeTagPos = TextSearch.IndexOf(line, DorbevoTempMultilineCloseTag, pos + DorbevoTempMultilineOpenTag.Length);
            if (closeTagPos == -1)
            {
                return;
            }
            int contentStart = pos + "\"".Length + DorbevoTempMultilineOpenTag.Length;
            string content = line.Substring(contentStart, closeTagPos - contentStart);
            content = content.Replace(DorbevoTempMultilineDoubleQuote, "\"\"");
            content = content.Replace(DorbevoTempMultilineStringLiteralLineJoin, StringAndCharUtilities.LineBreak);
            // closingQuotePos is the first quote after the close tag, the one
            // JoinMultilineStringLiteral left in place.
            int closingQuotePos = TextSearch.IndexOf(line, "\"", closeTagPos);
            if (closingQuotePos == -1)
            {
                return;
            }
            StringAndCharUtilities.Replace(ref line, pos, 1 + closingQuotePos - pos, "@\"" + content + "\"");
        }
    }

    /// <summary>
    /// "a?.b" becomes DorbevoTempNullPropagationOperator(a Is null, null, a.b). The '?' is
    /// removed, and the whole chain up to FindNullConditionalEnd is used as the third argument.
    /// </summary>
    private static void ConvertNullConditional(ref string line)
    {
        int pos = -1;
        while ((pos = StringAndCharUtilities.FindNonComment(line, '?', pos + 1)) > -1)
        {
            if (App.Cancelled) { return; }
            // A '?' at the end of the line ends the scan.
            if (pos + 1 > line.Length - 1)
            {
                return;
            }
            // Only a '?' directly followed by '.', '(' or '[' starts a chain; any other '?' is
            // passed over.
            if (line[pos + 1] == '.' || line[pos + 1] == '(' || line[pos + 1] == '[')
            {
                // For "x = a?.b.c", the chain ends at 9 and the target "a" is at 4. After the '?'
                // is removed, the end moves to 8 and the expression is "a.b.c", giving x =
                // DorbevoTempNullPropagationOperator(a Is null, null, a.b.c) when
                // GetLeadingQualifiedName returns "b.c".
                int endPos = FindNullConditionalEnd(line, pos);
                if (endPos > -1)
                {
                    string target = LineUtilities.GetPrecedingExpression(line, pos, ExpressionSearch.None);
                    // With no target before the '?', the method returns and the rest of the line
                    // is left unconverted.
                    if (target.Length == 0)
                    {
                        return;
                    }
                    int targetPos = TextSearch.LastIndexOf(line, target, pos);
                    line = line.Remove(pos, 1);
                    endPos--;
                    int length = 1 + endPos - targetPos;
                    string expression = line.Substring(targetPos, length);
                    StringAndCharUtilities.Replace(ref line, targetPos, length, DorbevoTempNullPropagationOperator + "(" + target + " Is null, null, " + expression + ")");
                }
            }
        }
    }

    /// <summary>
    /// Finds the last index of a member chain after a '?'. It steps over ".name" members with an
    /// optional "(Of ...)" type argument list and a following "(...)" argument list, over bare
    /// "(...)" groups, and over further '?' marks. On a character that continues none of these it
    /// returns lastCompletePos, the end of the last complete part. A missing ')' returns the end
    /// reached so far, and reaching the end of the line returns that index.
    /// </summary>
    private static int FindNullConditionalEnd(string line, int questionPos)
    {
        int endPos = questionPos;
        int lastCompletePos = questionPos;
        char nextChar = StringAndCharUtilities.NextNonSpaceChar(line, questionPos + 1);
        while (true)
        {
            if (App.Cancelled)
            {
                return endPos;
            }
            if (nextChar == '.')
            {
                // IndexOf finds the same character that NextNonSpaceChar reported, since only
                // spaces lie between endPos and it.
                int dotPos = line.IndexOf(nextChar, endPos + 1);
                string memberName = Identifiers.GetLeadingQualifiedName(line.Substring(dotPos + 1));
                if (memberName.Length == 0)
                {
                    return lastCompletePos;
                }
                // endPos lands on the member's last character: dotPos plus the name's length.
                endPos = dotPos + memberName.Length;
                if (endPos == line.Length - 1)
                {
                    return endPos;
                }
                lastCompletePos = endPos;
                nextChar = StringAndCharUtilities.NextNonSpaceChar(line, endPos + 1);
                if (nextChar == '(' && TextSearch.StartsWith(line.Substring(endPos + 1).TrimStart(), "(Of "))
                {
                    int openPos = line.IndexOf(nextChar, endPos + 1);
                    int closePos = Brackets.GetEndToken(line, openPos, BracketType.Round);
                    if (closePos == -1)
                    {
                        return endPos;
                    }
                    endPos = closePos;
                    if (endPos == line.Length - 1)
                    {
                        return endPos;
                    }
                    lastCompletePos = closePos;
                    nextChar = StringAndCharUtilities.NextNonSpaceChar(line, closePos + 1);
                }
                if (nextChar == '(')
                {
                    int openPos = line.IndexOf(nextChar, endPos + 1);
                    int closePos = Brackets.GetEndToken(line, openPos, BracketType.Round);
                    if (closePos == -1)
                    {
                        return endPos;
                    }
                    endPos = closePos;
                    if (endPos == line.Length - 1)
                    {
                        return endPos;
                    }
                    lastCompletePos = closePos;
                    nextChar = StringAndCharUtilities.NextNonSpaceChar(line, closePos + 1);
                }
            }
            else if (nextChar == '(')
            {
                int openPos = line.IndexOf(nextChar, endPos + 1);
                int closePos = Brackets.GetEndToken(line, openPos, BracketType.Round);
                if (closePos == -1)
                {
                    return endPos;
                }
                endPos = closePos;
                if (endPos == line.Length - 1)
                {
                    return endPos;
                }
                lastCompletePos = closePos;
                nextChar = StringAndCharUtilities.NextNonSpaceChar(line, closePos + 1);
            }
            else if (nextChar == '?')
            {
                // A further '?' extends the chain while staying in the text.
                // ConvertNullConditional's scan, which resumes after the first '?', finds it again
                // inside the replacement.
                endPos = line.IndexOf(nextChar, endPos + 1);
                if (endPos == line.Length - 1)
                {
                    return endPos;
                }
                lastCompletePos = endPos;
                nextChar = StringAndCharUtilities.NextNonSpaceChar(line, endPos + 1);
            }
            else
            {
                return lastCompletePos;
            }
        }
    }
}
