using System;
using System.Collections.Generic;

namespace InstantCSharp {
/// <summary>The members of StringExtensions that its callers use and its first part lacks.</summary>
public static partial class StringExtensions
{
    /// <summary>True when str starts with beginning, compared ordinally.</summary>
    public static bool StartsWith(this string str, string beginning)
    {
        return StartsWithExact(str, beginning);
    }

    /// <summary>True when str ends with ending, compared ordinally.</summary>
    public static bool EndsWith(this string str, string ending)
    {
        return EndsWithExact(str, ending);
    }

    /// <summary>The first ordinal occurrence of str2 in str1, or -1.</summary>
    public static int IndexOf(this string str1, string str2)
    {
        return IndexOfExact(str1, str2);
    }

    /// <summary>True when str ends with ch (the name StringMatch callers use).</summary>
    public static bool EndsWithChar(this string str, char ch)
    {
        return EndsWith(str, ch);
    }

    /// <summary>The last ordinal occurrence of str2 that ends at or before startIndex, or -1.</summary>
    public static int LastIndexOfBefore(this string str1, string str2, int startIndex)
    {
        return LastIndexOfExact(str1, str2, startIndex);
    }

    /// <summary>The first ordinal occurrence of str2 at or after startIndex, or -1.</summary>
    public static int IndexOfFrom(this string str1, string str2, int startIndex)
    {
        return IndexOfExact(str1, str2, startIndex);
    }

    /// <summary>
    /// The first position at or after startIndex where one of the strings of strArray starts, or
    /// -1; match receives that string ("" when there is none). Where several start at the same
    /// position, the first in the list wins.
    /// </summary>
    public static int IndexOfAny(this string str, int startIndex, List<string> strArray, out string match)
    {
        int found = -1;
        match = "";
        foreach (string item in strArray)
        {
            if (item.Length == 0)
                continue;
            int index = str.IndexOf(item, startIndex, StringComparison.Ordinal);
            if (index > -1 && (found == -1 || index < found))
            {
                found = index;
                match = item;
            }
        }
        return found;
    }
}
}
