/*
 * Gathers file paths into one shared static set from three sources: single paths, comma-separated
 * quoted values inside angle-bracket tags, and quoted values after the include keyword. The tag
 * and keyword scans pass each value to AddPath, which normalizes and filters it, while AddFileName
 * stores a name exactly as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Instant_CSharp.Module1;

namespace Instant_CSharp
{
    internal static class FileNameCollector
    {
        public static readonly HashSet<string> FileNames = new HashSet<string>();

        public static void AddFileName(string source, string fileName)
        {
            FileNames.Add(fileName);
        }

        /// <summary>
        /// Each guard returns without adding anything: collection is switched off, the path is no
        /// longer than the minimum, it is empty after normalizing, it is already stored, or the
        /// filter ignores it. The duplicate check runs before the filter call, so a path that is
        /// already stored never reaches the filter again.
        /// </summary>
        public static void AddPath(string path)
        {
            if (!App.CollectFileNames)
            {

                return;
            }

            if (path.Length <= Module1.MinimumPathLength)
            {

                return;
            }

            string normalizedPath = PathUtilities.Normalize(path);

            if (normalizedPath.Length <= 0)
            {

                return;
            }

            if (FileNames.Contains(normalizedPath))
            {

                return;
            }

            if (FileFilter.IsIgnored(normalizedPath))
            {

                return;
            }

            FileNames.Add(normalizedPath);
        }

        public static void AddTagFileNames(string text)
        {

            int tagStart = Module1.TagSearchStart;
            // When a tag has no end, the loop continues from one past this '<', so a later '<' can
            // still start a tag.
            while ((tagStart = TextUtilities.IndexOfChar(text, '<', tagStart + 1)) > -1)
            {
                int tagEnd = TagParser.FindTagEnd(text, tagStart);
                if (tagEnd <= -1)
                {
                    continue;
                }

                string tagContent = TagParser.GetTagContent(text, tagStart, tagEnd);
                if (tagContent.Length <= 0)
                {
                    continue;
                }

                string[] parts = TextUtilities.Split(tagContent, ',', false);
                for (int partIndex = 0; partIndex < parts.Length; partIndex++)
                {
                    string fileName = QuotedValue.Read(parts[partIndex], 0);
                    if (fileName.Length > 0)
                    {
                        AddPath(fileName);
                    }
                }
            }
        }

        public static void AddKeywordFileNames(string text)
        {

            string fileName = null;
            int keywordIndex = Module1.KeywordSearchStart;
            while ((keywordIndex = TextUtilities.IndexOfWord(text, FileFilter.IncludeKeyword, keywordIndex + 1, true)) > -1)
            {
                int valueStart = keywordIndex + FileFilter.IncludeKeyword.Length;
                // A keyword that ends the text leaves no room for a value, so the whole scan stops
                // here instead of searching further.
                if (valueStart >= text.Length)
                {

                    return;
                }

                fileName = QuotedValue.Read(text, valueStart);
                if (fileName.Length > 0)
                {
                    AddPath(fileName);
                }
            }
        }
    }
}
