/*
 * Extension helpers that give string edits and searches fixed rules. The Replace and ReplaceAt
 * overloads splice text in with Remove followed by Insert, and return the input unchanged instead
 * of throwing when the range runs past the end. The search wrappers pass an explicit ordinal or
 * ordinal-ignore-case comparison to the framework overloads, so results never depend on the
 * current culture.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace InstantCSharp {
public static partial class StringExtensions
{
    public static string Replace(this string str, int start, int length, string replacement)
    {
        // Example: "abcdef".Replace(1, 2, "XY") removes "bc" to get "adef", then inserts at 1 to
        // give "aXYdef". With start 5 and length 2 on that six-character string, 7 > 6, so the
        // original is returned. A negative start passes the check and is left to Remove to reject.
        return (start + length <= str.Length) ? str.Remove(start, length).Insert(start, replacement) : str;
    }

    public static string Replace(this string str, int start, int length, char replacement)
    {
        return (start + length <= str.Length) ? str.Remove(start, length).Insert(start, replacement.ToString()) : str;
    }

    public static string ReplaceAt(this string str, int index, char ch)
    {
        // Replaces exactly one character, so a longer replacement makes the string grow. An index
        // equal to or beyond the length returns the input unchanged.
        return (index < str.Length) ? str.Remove(index, 1).Insert(index, ch.ToString()) : str;
    }

    public static string ReplaceAt(this string str, int index, string replacement)
    {
        return (index < str.Length) ? str.Remove(index, 1).Insert(index, replacement) : str;
    }

    [DebuggerStepThrough]
    public static bool StartsWith(this string str, char ch)
    {
        // The length check makes an empty string return false rather than index past the end.
        return (str.Length > 0) && (str[0] == ch);
    }

    [DebuggerStepThrough]
    public static bool EndsWith(this string str, char ch)
    {
        return (str.Length > 0) && (str[str.Length - 1] == ch);
    }

    [DebuggerStepThrough]
    public static bool StartsWithIgnoreCase(this string str, string beginning)
    {
        // Resolves to the framework's instance StartsWith because an explicit comparison is
        // passed, so it does not recurse into these extensions.
        return str.StartsWith(beginning, StringComparison.OrdinalIgnoreCase);
    }

    [DebuggerStepThrough]
    public static bool StartsWithExact(this string str, string beginning)
    {
        return str.StartsWith(beginning, StringComparison.Ordinal);
    }

    [DebuggerStepThrough]
    public static bool EndsWithIgnoreCase(this string str, string ending)
    {
        return str.EndsWith(ending, StringComparison.OrdinalIgnoreCase);
    }

    [DebuggerStepThrough]
    public static bool EndsWithExact(this string str, string ending)
    {
        return str.EndsWith(ending, StringComparison.Ordinal);
    }

    [DebuggerStepThrough]
    public static int IndexOfCaseInsensitive(this string str1, string str2)
    {
        return str1.IndexOf(str2, StringComparison.OrdinalIgnoreCase);
    }

    [DebuggerStepThrough]
    public static int IndexOfCaseInsensitive(this string str1, string str2, int startIndex)
    {
        return str1.IndexOf(str2, startIndex, StringComparison.OrdinalIgnoreCase);
    }

    [DebuggerStepThrough]
    public static int IndexOfExact(this string str1, string str2)
    {
        return str1.IndexOf(str2, StringComparison.Ordinal);
    }

    [DebuggerStepThrough]
    public static int IndexOfExact(this string str1, string str2, int startIndex)
    {
        return str1.IndexOf(str2, startIndex, StringComparison.Ordinal);
    }

    [DebuggerStepThrough]
    public static int IndexOfExact(this string str1, string str2, int startIndex, int count)
    {
        return str1.IndexOf(str2, startIndex, count, StringComparison.Ordinal);
    }

    [DebuggerStepThrough]
    public static int IndexOfAny(this string str, int startIndex, List<string> strArray)
    {
        string match;
        // The matched string is collected through the out overload and discarded, so only the
        // position reaches the caller.
        return IndexOfAny(str, startIndex, strArray, out match);
    }

    [DebuggerStepThrough]
    public static int LastIndexOfExact(this string str1, string str2)
    {
        return str1.LastIndexOf(str2, StringComparison.Ordinal);
    }

    [DebuggerStepThrough]
    public static int LastIndexOfExact(this string str1, string str2, int startIndex)
    {
        // The search runs backward from startIndex, so only matches that lie at or before that
        // position are found.
        return str1.LastIndexOf(str2, startIndex, StringComparison.Ordinal);
    }
}
}
