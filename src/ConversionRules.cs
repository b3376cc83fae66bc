/// <summary>
/// Small facts about the Visual Basic constructs the conversion passes meet.
/// </summary>
internal static partial class ConversionRules
{
    /// <summary>Whether the base class is the Web Forms Page class or derives from it.</summary>
    public static bool IsPageBaseClass(string baseClass)
    {
        return baseClass.Length > 0 && TypeHierarchy.InheritsFrom(baseClass, 0, false, "System.Web.UI.Page", false);
    }

    /// <summary>
    /// The C# access for a Visual Basic one: Friend is internal, Dim private. No access gives ""
    /// or, with emptyIsPrivate, "private".
    /// </summary>
    public static string ToCSharpAccess(string access, bool emptyIsPrivate)
    {
        string[] words = access.ToLowerInvariant().Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int index = 0; index < words.Length; index++)
        {
            if (words[index] == Keywords.Friend)
                words[index] = Keywords.Internal;
            else if (words[index] == Keywords.Dim.ToLowerInvariant())
                words[index] = Keywords.Private;
        }

        string csAccess = string.Join(" ", words);
        return csAccess.Length == 0 && emptyIsPrivate ? Keywords.Private : csAccess;
    }
}
