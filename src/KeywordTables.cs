/*
 * Holds keyword and word sets for several languages and answers membership questions about them.
 * The App source and target flags choose which set or list applies, and a null result means no
 * flag matched. VB keywords are kept twice, as written and lowercased, and VB lookups use the
 * lowercased copy. RemoveUnneededAtPrefixes uses the target lookup to strip '@' prefixes that no
 * keyword needs.
 */
using System.Collections.Generic;

public static partial class KeywordTables
{
    private static readonly HashSet<string> _lowerCaseVbKeywords;
    private static readonly HashSet<string> _vbKeywords;
    private static readonly List<string> _vbKeywordList;
    private static readonly HashSet<string> _otherWordsA;
    private static readonly HashSet<string> _languageBKeywords;
    private static readonly HashSet<string> _otherWordsB;
    private static readonly List<string> _languageBKeywordList;
    private static readonly HashSet<string> _otherWordsC;
    private static readonly HashSet<string> _languageAKeywords;
    private static readonly List<string> _languageAKeywordList;
    private static readonly HashSet<string> _languageCKeywords;
    private static readonly HashSet<string> _languageDKeywords;
    private static readonly HashSet<string> _otherWordsD;

    /// <summary>
    /// Keeps the two VB sets in step: the lowercased copy serves the VB branches of IsTargetKeyword
    /// and IsSourceKeyword, and the exact copy serves IsVbKeyword.
    /// </summary>
    private static void AddVbKeyword(string keyword)
    {
        _lowerCaseVbKeywords.Add(keyword.ToLower());
        _vbKeywords.Add(keyword);
    }

    internal static bool IsLanguageCKeyword(string word)
    {
        return _languageCKeywords.Contains(word);
    }

    internal static bool IsLanguageDKeyword(string word)
    {
        return _languageDKeywords.Contains(word);
    }

    internal static bool IsLowerCaseVbKeyword(string word)
    {
        return _lowerCaseVbKeywords.Contains(word);
    }

    internal static bool IsVbKeyword(string word)
    {
        return _vbKeywords.Contains(word);
    }

    internal static bool IsOtherWordA(string word)
    {
        return _otherWordsA.Contains(word);
    }

    internal static bool IsLanguageBKeyword(string word)
    {
        return _languageBKeywords.Contains(word);
    }

    internal static bool IsOtherWordB(string word)
    {
        return _otherWordsB.Contains(word);
    }

    internal static bool IsOtherWordC(string word)
    {
        return _otherWordsC.Contains(word);
    }

    internal static bool IsLanguageAKeyword(string word)
    {
        return _languageAKeywords.Contains(word);
    }

    internal static bool IsOtherWordD(string word)
    {
        return _otherWordsD.Contains(word);
    }

    internal static HashSet<string> LowerCaseVbKeywordSet
    {
        get
        {
            return _lowerCaseVbKeywords;
        }
    }

    public static HashSet<string> TargetKeywords
    {
        get
        {
            // Flags are tested in order and the first true one picks the set; with none true the
            // result is null.
            if (App.TargetIsLanguageA)
                return _languageAKeywords;
            if (App.TargetIsLanguageB)
                return _languageBKeywords;
            if (App.TargetIsLanguageC)
                return _languageCKeywords;
            if (App.TargetIsVb)
                return _vbKeywords;
            if (App.TargetIsLanguageD)
                return _languageDKeywords;
            return null;
        }
    }

    public static HashSet<string> SourceKeywords
    {
        get
        {
            if (App.SourceIsLanguageA)
                return _languageAKeywords;
            if (App.SourceIsLanguageB)
                return _languageBKeywords;
            if (App.SourceIsLanguageC)
                return _languageCKeywords;
            if (App.SourceIsVb)
                return _vbKeywords;
            return null;
        }
    }

    /// <summary>
    /// For a VB target the word is looked up as given in the lowercased set, so a mixed-case word
    /// misses unless the caller lowercases it. Other targets need one target flag set so that
    /// TargetKeywords is not null.
    /// </summary>
    public static bool IsTargetKeyword(string word)
    {
        if (App.TargetIsVb)
            return _lowerCaseVbKeywords.Contains(word);

        return TargetKeywords.Contains(word);
    }

    /// <summary>
    /// Follows the same rule as IsTargetKeyword, driven by the source flags.
    /// </summary>
    public static bool IsSourceKeyword(string word)
    {
        if (App.SourceIsVb)
            return _lowerCaseVbKeywords.Contains(word);

        return SourceKeywords.Contains(word);
    }

    internal static HashSet<string> VbKeywordSet
    {
        get
        {
            return _vbKeywords;
        }
    }

    /// <summary>
    /// Only languages A and B and VB have ordered lists; language C and D targets get null here.
    /// </summary>
    public static List<string> TargetKeywordList
    {
        get
        {
            if (App.TargetIsLanguageA)
                return _languageAKeywordList;
            if (App.TargetIsLanguageB)
                return _languageBKeywordList;
            if (App.TargetIsVb)
                return _vbKeywordList;
            return null;
        }
    }

    public static List<string> SourceKeywordList
    {
        get
        {
            if (App.SourceIsLanguageA)
                return _languageAKeywordList;
            if (App.SourceIsLanguageB)
                return _languageBKeywordList;
            if (App.SourceIsVb)
                return _vbKeywordList;
            return null;
        }
    }

    internal static void RemoveUnneededAtPrefixes(ref string line)
    {
        int atIndex = Module1.NoPosition;
        while ((atIndex = CodeText.IndexOf(line, '@', atIndex + 1)) > -1)
        {
            // With KeepAtPrefixes set, the method returns at the first '@' found and leaves the
            // line unchanged.
            if (App.KeepAtPrefixes)
                return;

            if (atIndex + 1 < line.Length && IdentifierHelper.IsIdentifierChar(line[atIndex + 1]) && !IsTargetKeyword(IdentifierHelper.GetIdentifierAt(line, atIndex + 1)))
                line = line.Remove(atIndex, 1);
        }
    }
}
