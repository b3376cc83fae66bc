/*
 * FindSpans finds namespace spans first, then import spans. It then passes the import spans,
 * together with new empty alias and usage lists, to FindAliasSpans, which fills those lists.
 */
using System;
using System.Collections.Generic;

namespace Instant_CSharp
{
    public static partial class TextSpanFinder
    {
        public static void FindSpans(HashSet<string> importedNames, string text, SourceLanguage language, List<string> aliasNames, out List<TextSpan> importSpans, out List<TextSpan> namespaceSpans, out List<TextSpan> aliasSpans, out List<TextSpan> usageSpans)
        {
            namespaceSpans = FindNamespaceSpans(text, language);
            importSpans = FindImportSpans(importedNames, text, language);
            aliasSpans = new List<TextSpan>();
            usageSpans = new List<TextSpan>();
            FindAliasSpans(text, language, aliasNames, importSpans, aliasSpans, usageSpans);
        }

        /// <summary>
        /// Each match not preceded by a Visual Basic '[' becomes a span, and the search resumes
        /// past the word so matches never overlap. For example, in "[Foo] Foo", a Visual Basic
        /// match at 1 is skipped, the search resumes at 4, and a match at 6 adds span (6, 3). A
        /// cancellation request stops the scan between matches.
        /// </summary>
        private static void AddWordSpans(List<TextSpan> spans, string text, string word, SourceLanguage language)
        {
            int index = 0;

            if (text.IndexOf(word) == Module1.NotFoundIndex)
            {

                return;
            }

            while ((index = TextUtilities.IndexOfWord(text, word, index, true)) > -1)
            {
                if (App.CancelRequested)
                {

                    return;
                }

                if (!(language == SourceLanguage.VisualBasic && index > 0 && text[index - 1] == '['))
                {
                    spans.Add(new TextSpan(index, word.Length));
                }

                index += word.Length;
            }
        }
    }
}
