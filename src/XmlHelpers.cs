/*
 * Turns VB XML literals in a line of code into System.Xml.Linq.XElement.Parse calls on a string,
 * and keeps verbatim XML text aside under generated keys. ConvertXmlLiterals walks each '<', works
 * out where the literal ends, and builds a string from it using quote placeholders.
 * ConvertEmbeddedExpressions splits <%= and <%: expressions out of that string, recursing into
 * ConvertXmlLiterals with nested set so the placeholders stay until the outermost call replaces
 * them. SetupXmlDocumentReplacements switches the Parse call to XDocument when the target is an
 * XDocument. StoreVerbatimXml and RestoreVerbatimXml share the static counter and dictionary at
 * the bottom.
 */
using System;
using System.Collections.Generic;

internal static class XmlHelpers
{
    /// <summary>
    /// Prefix of every generated key. RestoreVerbatimXml also uses it to filter CreateCDataSection
    /// arguments.
    /// </summary>
    private const string VerbatimKeyPrefix = "XML Verbatim";

    /// <summary>
    /// The counter is raised before use, so the first key is XML Verbatim1 and the next XML
    /// Verbatim2. Dictionary.Add throws if the key is already present.
    /// </summary>
    public static void StoreVerbatimXml(string verbatimXml, out string key)
    {
        verbatimCount++;
        key = VerbatimKeyPrefix + verbatimCount.ToString();
        verbatimXmlByKey.Add(key, verbatimXml);
    }

    public static void ConvertXmlLiterals(ref string htmlModDefProject, bool nested)
    {
        // String literals are protected for the whole walk, and the finally block restores them on
        // every exit. That includes the early returns on cancel or unterminated markup.
        StringLiteralProtector.Protect(ref htmlModDefProject);
        try
        {
            string skippedMarkup = "";
            int tagStart = -1;
            while ((tagStart = StringExtensionConv.IndexOfWithOptions(htmlModDefProject, '<', tagStart + 1)) > -1)
            {
                if (App.Cancelled)
                    return;

                // A '<' as the last character cannot start a literal, so the walk ends and the
                // text is left as is.
                if (tagStart + 1 == htmlModDefProject.Length)
                    return;

                // Closing tags are skipped here; a closing tag is covered as the end of the
                // element that opened it.
                if (htmlModDefProject[tagStart + 1] == '/')
                    continue;

                int tagEnd = -1;
                if (StringExtensionConv.StartsWithIgnoreCase(htmlModDefProject, tagStart + 1, "<%=", true, true, true) ||
                    StringExtensionConv.StartsWithIgnoreCase(htmlModDefProject, tagStart + 1, "<%:", true, true, true))
                {
                    // When an embedded expression starts right after the '<', the literal is taken
                    // to run to the last /> in the text. tagEnd is then the index of that '>',
                    // which is lastSelfClose + 1; with no /> at all, the walk ends.
                    int lastSelfClose = StringExtensionConv.LastIndexOfWithOptions(htmlModDefProject, "/>", -1, true);
                    if (lastSelfClose > -1)
                        tagEnd = "/>".Length - 1 + lastSelfClose;
                    else
                        return;
                }
                else
                {
                    // Comments and processing instructions are cut out of the text and collected
                    // in skippedMarkup, which is placed at the front of the next literal's string.
                    // An unterminated one ends the walk.
                    if (StringExtensionConv.StartsWithIgnoreCase(htmlModDefProject, tagStart + 1, "!--", true, true, true))
                    {
                        int commentClose = StringExtensionConv.IndexOfWithOptions(htmlModDefProject, "-->", tagStart, false, true);
                        if (commentClose > -1)
                        {
                            int commentEnd = "-->".Length - 1 + commentClose;
                            // Length from '<' through the final '>'. A comment at 5 whose -->
                            // starts at 20 ends at 22 and spans 18 characters.
                            int commentLength = 1 + commentEnd - tagStart;
                            skippedMarkup += htmlModDefProject.Substring(tagStart, commentLength);
                            htmlModDefProject = htmlModDefProject.Remove(tagStart, commentLength);
                            // After the removal, new text starts at the old index. Stepping back
                            // one lets the next search, which begins at tagStart + 1, look at that
                            // same position.
                            tagStart--;
                            continue;
                        }
                        return;
                    }

                    if (StringExtensionConv.StartsWithIgnoreCase(htmlModDefProject, tagStart + 1, '?', true))
                    {
                        int instructionClose = StringExtensionConv.IndexOfWithOptions(htmlModDefProject, "?>", tagStart, false, true);
                        if (instructionClose > -1)
                        {
                            int instructionEnd = "?>".Length - 1 + instructionClose;
                            int instructionLength = 1 + instructionEnd - tagStart;
                            skippedMarkup += htmlModDefProject.Substring(tagStart, instructionLength);
                            htmlModDefProject = htmlModDefProject.Remove(tagStart, instructionLength);
                            tagStart--;
                            continue;
                        }
                        return;
                    }

                    string elementName = IdentifierHelper.GetIdentifierAt(htmlModDefProject, tagStart + 1);
                    if (elementName.Length > 0)
                    {
                        // Index just past the element name, found by searching for the name from
                        // the '<'.
                        int afterName = StringRoutines.IndexOfOrdinal(htmlModDefProject, elementName, tagStart + 1) + elementName.Length;
                        if (StringExtensionConv.StartsWithIgnoreCase(htmlModDefProject, afterName, "/>", true, true, true))
                        {
                            tagEnd = htmlModDefProject.IndexOf('>', afterName);
                        }
                        else
                        {
                            // Spaces in the '</ name' and 'name >' forms are removed first, so the
                            // closing tag can then be found by its exact text.
                            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, "</ " + elementName, "</" + elementName, false, false, true);
                            htmlModDefProject = StringExtensionConv.ReplaceWithOptions(htmlModDefProject, elementName + " >", elementName + ">", false, false, true);
                            int closingTag = StringExtensionConv.LastIndexOfWithOptions(htmlModDefProject, "</" + elementName + ">", -1, true);
                            if (closingTag > -1)
                            {
                                // Points at the closing tag's '>': </a> found at 30 gives 30 + 2 +
                                // 1 = 33. The last matching closing tag in the text is used, so a
                                // nested element with the same name falls inside the literal.
                                tagEnd = closingTag + "</".Length + elementName.Length;
                            }
                            else
                            {
                                // Without a closing tag, the first /> after the '<' ends the
                                // literal, and selfClose + 1 is its '>'. If there is none, this
                                // '<' is left alone.
                                int selfClose = StringExtensionConv.IndexOfWithOptions(htmlModDefProject, "/>", tagStart + 1, false, true);
                                if (selfClose > -1)
                                    tagEnd = selfClose + 1;
                                else
                                    tagEnd = -1;
                            }
                        }
                    }
                }

                if (tagEnd == -1)
                    continue;

                string xmlText = htmlModDefProject.Substring(tagStart, 1 + tagEnd - tagStart);
                // Placeholders stand in for quotes until the outermost call replaces them. The
                // plain one marks the string's ends, and the _pair one marks quotes that were
                // inside the XML.
                string quotedXml = "Dorbevo_temp_quote";
                if (skippedMarkup.Length > 0)
                {
                    skippedMarkup = skippedMarkup.Replace("\"", "Dorbevo_temp_quote_pair");
                    quotedXml += skippedMarkup;
                    skippedMarkup = "";
                }
                quotedXml += xmlText.Replace("\"", "Dorbevo_temp_quote_pair");
                quotedXml += "Dorbevo_temp_quote";

                ConvertEmbeddedExpressions(ref quotedXml, "<%=");
                if (App.Cancelled)
                    return;
                ConvertEmbeddedExpressions(ref quotedXml, "<%:");
                if (App.Cancelled)
                    return;

                StringExtensionConv.CleanUpConcatenation(ref quotedXml);
                int previousLength = htmlModDefProject.Length;
                htmlModDefProject = StringRoutines.ReplaceRange(htmlModDefProject, tagStart, 1 + tagEnd - tagStart, "System.Xml.Linq.XElement.Parse(" + quotedXml + ")");
                // Resumes after the replacement by shifting the old end by the change in length.
                // For example, tagEnd 20 with the text growing from 100 to 130 gives tagStart 50.
                tagStart = tagEnd + (htmlModDefProject.Length - previousLength);
            }
        }
        finally
        {
            StringLiteralProtector.Restore(ref htmlModDefProject);
            if (!nested)
            {
                // The _pair placeholder is replaced first because the plain placeholder is a
                // prefix of it. Doing the plain one first would leave a quote followed by _pair.
                htmlModDefProject = htmlModDefProject.Replace("Dorbevo_temp_quote_pair", "\"\"");
                htmlModDefProject = htmlModDefProject.Replace("Dorbevo_temp_quote", "\"");
            }
        }
    }

    /// <summary>
    /// Replaces each &lt;%= or &lt;%: span inside the quoted literal with text that closes the
    /// string, concatenates the converted expression, and reopens the string.
    /// </summary>
    private static void ConvertEmbeddedExpressions(ref string quotedXml, string expressionStart)
    {
        int expressionPos = -1;
        while ((expressionPos = StringExtensionConv.IndexOfWithOptions(quotedXml, expressionStart, expressionPos + 1, false, true)) > -1)
        {
            if (App.Cancelled)
                return;

            int closePos = StringExtensions.FindClosingParenthesis(quotedXml, expressionPos);
            // A span counts only when FindClosingParenthesis returns a position directly preceded
            // by '%'.
            if (closePos > -1 && quotedXml[closePos - 1] == '%')
            {
                int innerStart = expressionPos + expressionStart.Length;
                // The inner text lies between the opener and %>. For <%= x %> at 0, innerStart is
                // 3, closePos is 7 and innerEnd is 5, giving three characters: space, x, space.
                int innerEnd = closePos - "%>".Length;
                string expression = quotedXml.Substring(innerStart, 1 + innerEnd - innerStart);
                // Passing true makes the inner call leave the placeholders for the outermost call
                // to replace.
                ConvertXmlLiterals(ref expression, true);
                expression = "Dorbevo_temp_quote + " + expression + " + Dorbevo_temp_quote";
                // Pair placeholders in the expression become single quote characters, because the
                // expression ends up outside the string.
                expression = expression.Replace("Dorbevo_temp_quote_pair", "\"");
                quotedXml = StringRoutines.ReplaceRange(quotedXml, expressionPos, 1 + closePos - expressionPos, expression);
            }
        }
    }

    /// <summary>
    /// The statement is changed only in two cases. Either it assigns XElement.Parse to a local
    /// whose declared type is XDocument, or it starts with return XElement.Parse and withThese
    /// names XDocument. Text without both '.' and '(' is left alone.
    /// </summary>
    public static void SetupXmlDocumentReplacements(ref string replaceThese, string withThese)
    {
        if (replaceThese.IndexOf('.') == -1 || replaceThese.IndexOf('(') == -1)
            return;

        int xmlVariableDecl = StringExtensionConv.IndexOfWithOptions(replaceThese, "= System.Xml.Linq.XElement.Parse", 0, false, false);
        if (xmlVariableDecl > -1)
        {
            // The text before the = must be a bare identifier for its declared type to be looked
            // up.
            string potentiallyXmlVar = replaceThese.Substring(0, xmlVariableDecl).TrimEnd();
            if (IdentifierHelper.IsIdentifier(potentiallyXmlVar))
            {
                string typeName = VarsInfo.GetTypeFromLocalVariableDeclaration(potentiallyXmlVar, false);
                if (typeName == "System.Xml.Linq.XDocument" || typeName == "XDocument")
                {
                    replaceThese = StringExtensionConv.ReplaceWithOptions(replaceThese, "System.Xml.Linq.XElement.Parse(",
                        "System.Xml.Linq.XDocument.Parse(", false, false, false);
                    return;
                }
            }
        }


        if (withThese.Length > 0 && StringExtensionConv.StartsWithIgnoreCase(replaceThese, 0,
                "return System.Xml.Linq.XElement.Parse(", true, true, true))
        {
            if (withThese == "System.Xml.Linq.XDocument" || withThese == "XDocument")
            {
                replaceThese = StringExtensionConv.ReplaceWithOptions(replaceThese, "System.Xml.Linq.XElement.Parse(",
                    "System.Xml.Linq.XDocument.Parse(", false, false, false);
                return;
            }
        }
    }

    /// <summary>
    /// Puts stored verbatim XML back as the argument of each CreateCDataSection call whose argument
    /// is a stored key. The entry is then removed, so each key is restored at most once.
    /// </summary>
    public static void RestoreVerbatimXml(ref string htmlModDefProject)
    {
        if (htmlModDefProject.Length == 0)
            return;

        int cdataCreation = -1;
        while ((cdataCreation = StringExtensionConv.IndexOfWithOptions(htmlModDefProject, "CreateCDataSection(", cdataCreation + 1, false, true)) > -1)
        {
            if (App.Cancelled)
                return;

            int startBracket = htmlModDefProject.IndexOf('(', cdataCreation);
            int closeBracket = StringExtensions.FindClosingParenthesis(htmlModDefProject, startBracket);
            if (closeBracket > -1)
            {
                string argInsideParenthesis = StringExtensions.Substring(htmlModDefProject, startBracket, closeBracket);
                if (StringRoutines.StartsWithOrdinal(argInsideParenthesis, VerbatimKeyPrefix) && verbatimXmlByKey.ContainsKey(argInsideParenthesis))
                {
                    // Replaces only the text between the parentheses: with ( at 10 and ) at 25,
                    // the 14 characters starting at 11 are replaced.
                    htmlModDefProject = StringRoutines.ReplaceRange(htmlModDefProject, startBracket + 1, closeBracket - startBracket - 1,
                        verbatimXmlByKey[argInsideParenthesis]);
                    verbatimXmlByKey.Remove(argInsideParenthesis);
                }
            }
        }
    }

    /// <summary>
    /// Shared by StoreVerbatimXml and RestoreVerbatimXml. Being static, keys and unrestored entries
    /// persist across calls.
    /// </summary>
    private static int verbatimCount = 0;
    private static readonly Dictionary<string, string> verbatimXmlByKey = new Dictionary<string, string>();
}
