using System;
using System.Collections.Generic;

/// <summary>
/// Visual Basic aware text search. String literals and the trailing comment of a line are told
/// apart from code: searches skip the comment always and skip literals unless asked not to, and
/// keyword searches match whole words only. Matching ignores case unless matchCase is set.
/// </summary>
internal static partial class VbText
{
    /// <summary>
    /// The layout of the line the declaration scan is on. Searches on that same text reuse it
    /// instead of reading the line again.
    /// </summary>
    public static LineInfo CurrentLineInfo;

    public static LineInfo AnalyzeLine(string line)
    {
        return new LineInfo(line);
    }

    /// <summary>The layout of text: CurrentLineInfo when it describes the same text.</summary>
    internal static LineInfo Layout(string text)
    {
        LineInfo info = CurrentLineInfo;
        if (info != null && string.Equals(info.Text, text, StringComparison.Ordinal))
            return info;

        return new LineInfo(text);
    }

    public static bool EqualsIgnoreCase(string first, string second)
    {
        return string.Equals(first, second, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Position of value at or after start, or -1. A match inside a string literal counts only
    /// with inLiterals; a match in the comment never counts.
    /// </summary>
    public static int Find(string text, string value, int start, bool matchCase, bool inLiterals)
    {
        if (value.Length == 0 || start >= text.Length)
            return -1;

        LineInfo info = Layout(text);
        StringComparison comparison = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
        int position = Math.Max(start, 0);
        while ((position = text.IndexOf(value, position, comparison)) > -1)
        {
            if (position >= info.CommentStart)
                return -1;
            if (inLiterals || !info.IsInLiteral(position))
                return position;
            position++;
        }

        return -1;
    }

    /// <summary>Position of the first code character value at or after start, or -1.</summary>
    public static int Find(string text, char value, int start)
    {
        LineInfo info = Layout(text);
        for (int position = Math.Max(start, 0); position < text.Length && position < info.CommentStart; position++)
        {
            if (text[position] == value && !info.IsInLiteral(position))
                return position;
        }

        return -1;
    }

    /// <summary>
    /// Like Find, but the match must stand as a whole word: an identifier character (or a dot of a
    /// member access) before it, or an identifier character after it, rejects the match.
    /// </summary>
    public static int FindKeyword(string text, string keyword, int start, bool matchCase, bool inLiterals)
    {
        int position = start;
        while ((position = Find(text, keyword, position, matchCase, inLiterals)) > -1)
        {
            if (IsWordAt(text, position, keyword.Length))
                return position;
            position++;
        }

        return -1;
    }

    public static bool StartsWithKeyword(string text, string keyword, bool matchCase, bool inLiterals)
    {
        return Find(text, keyword, 0, matchCase, inLiterals) == 0 && IsWordAt(text, 0, keyword.Length);
    }

    public static string ReplaceKeyword(string text, string find, string replacement, bool replaceAll, bool matchCase, bool inLiterals)
    {
        ReplaceWord(ref text, find, replacement, replaceAll, matchCase, inLiterals);
        return text;
    }

    public static void ReplaceKeywordIn(ref string text, string find, string replacement, bool replaceAll, bool matchCase, bool inLiterals)
    {
        ReplaceWord(ref text, find, replacement, replaceAll, matchCase, inLiterals);
    }

    /// <summary>
    /// Replaces whole-word matches of find: the first one only, or every one with replaceAll.
    /// </summary>
    public static void ReplaceWord(ref string text, string find, string replacement, bool replaceAll, bool matchCase, bool inLiterals)
    {
        int position = 0;
        while ((position = FindKeyword(text, find, position, matchCase, inLiterals)) > -1)
        {
            text = text.Substring(0, position) + replacement + text.Substring(position + find.Length);
            if (!replaceAll)
                return;
            position += replacement.Length;
        }
    }

    /// <summary>
    /// Splits text at separator characters in code. Separators inside brackets split only with
    /// insideBrackets, so "A, B(Of C, D)" gives two parts.
    /// </summary>
    public static string[] Split(string text, char separator, bool insideBrackets)
    {
        List<string> parts = new List<string>();
        LineInfo info = Layout(text);
        int depth = 0;
        int partStart = 0;
        for (int position = 0; position < text.Length && position < info.CommentStart; position++)
        {
            if (info.IsInLiteral(position))
                continue;

            char c = text[position];
            if (c == '(' || c == '[' || c == '{')
                depth++;
            else if ((c == ')' || c == ']' || c == '}') && depth > 0)
                depth--;
            else if (c == separator && (depth == 0 || insideBrackets))
            {
                parts.Add(text.Substring(partStart, position - partStart));
                partStart = position + 1;
            }
        }

        parts.Add(text.Substring(partStart, Math.Min(text.Length, info.CommentStart) - partStart));
        return parts.ToArray();
    }

    /// <summary>Counts value in code; inside brackets only with insideBrackets.</summary>
    public static int Count(string text, char value, bool insideBrackets)
    {
        return Split(text, value, insideBrackets).Length - 1;
    }

    /// <summary>The first character at or after position that is not a space or tab, or '\0'.</summary>
    public static char CharAt(string text, int position)
    {
        for (int index = Math.Max(position, 0); index < text.Length; index++)
        {
            if (text[index] != ' ' && text[index] != '\t')
                return text[index];
        }

        return '\0';
    }

    /// <summary>The first character at or before position that is not a space or tab, or '\0'.</summary>
    public static char CharBefore(string text, int position)
    {
        for (int index = Math.Min(position, text.Length - 1); index >= 0; index--)
        {
            if (text[index] != ' ' && text[index] != '\t')
                return text[index];
        }

        return '\0';
    }

    private static bool IsWordAt(string text, int position, int length)
    {
        if (length == 0)
            return false;

        if (IsIdentifierChar(text[position]) && position > 0 &&
            (IsIdentifierChar(text[position - 1]) || text[position - 1] == '.'))
            return false;

        int end = position + length;
        if (IsIdentifierChar(text[end - 1]) && end < text.Length && IsIdentifierChar(text[end]))
            return false;

        return true;
    }

    private static bool IsIdentifierChar(char c)
    {
        return Instant_VB.StringProcessingMethods.IsValidIdentifierIncludingNumeric(c);
    }

    /// <summary>
    /// Which characters of a line are string literal text and where its comment starts. A literal
    /// runs from a quote to the next quote that is not doubled; the comment starts at the first
    /// comment marker in code.
    /// </summary>
    internal sealed class LineInfo
    {
        public readonly string Text;
        /// <summary>The position of the comment marker, or the length of the text.</summary>
        public readonly int CommentStart;
        private readonly bool[] _inLiteral;

        public LineInfo(string text)
        {
            Text = text;
            _inLiteral = new bool[text.Length];
            CommentStart = text.Length;
            string marker = App.CommentMarker;
            for (int position = 0; position < text.Length; position++)
            {
                if (text[position] == '"')
                {
                    int end = position + 1;
                    while (end < text.Length && (text[end] != '"' || end + 1 < text.Length && text[end + 1] == '"'))
                        end += text[end] == '"' ? 2 : 1;
                    for (int index = position; index <= end && index < text.Length; index++)
                        _inLiteral[index] = true;
                    position = end;
                }
                else if (string.CompareOrdinal(text, position, marker, 0, marker.Length) == 0)
                {
                    CommentStart = position;
                    return;
                }
            }
        }

        public bool IsInLiteral(int position)
        {
            return position < _inLiteral.Length && _inLiteral[position];
        }
    }
}
