/*
 * Keeps static state for conversion comments: counters for notes, warnings and tasks, a lookup of
 * comment descriptions by kind, and removed entries tracked both by kind and by text. ResetCounts
 * and Reset each clear only their own part of this state, so a full restart needs both calls.
 */
using System.Collections.Generic;

public static class ConversionComments
{
    private const string OriginalLinePrefix = "ORIGINAL LINE: ";

    private static int _noteCount;
    private static int _warningCount;
    private static int _taskCount;
    private static readonly Dictionary<CommentKind, CommentInfo> _commentInfos;
    private static bool _flag;
    private static readonly List<string> _removedTexts;
    private static readonly HashSet<CommentKind> _removedKinds;

    public static void GetCounts(out int notes, out int warnings, out int tasks)
    {
        notes = _noteCount;
        warnings = _warningCount;
        tasks = _taskCount;
    }

    public static IReadOnlyDictionary<CommentKind, CommentInfo> CommentInfos
    {
        get
        {
            return _commentInfos;
        }
    }

    /// <summary>
    /// Notes restart at Module1.InitialCount while warnings and tasks restart at zero.
    /// </summary>
    public static void ResetCounts()
    {
        _noteCount = Module1.InitialCount;
        _warningCount = 0;
        _taskCount = 0;
    }

    public static void Reset()
    {
        _flag = Module1.DefaultFlagValue != 0;
        _removedTexts.Clear();
        _removedKinds.Clear();
    }

    /// <summary>
    /// A kind absent from CommentInfos is never enabled; for a known kind its own setting decides,
    /// with Module1.DefaultSettingValue != 0 passed as the default.
    /// </summary>
    public static bool IsEnabled(CommentKind kind)
    {
        if (_commentInfos.ContainsKey(kind))
            return Settings.GetBoolean(CommentInfo.GetSettingKey(kind), Module1.DefaultSettingValue != 0);

        return false;
    }

    /// <summary>
    /// A recorded kind takes priority and only it is dropped; otherwise the kind's text is dropped
    /// from the text list. The kind must be a CommentInfos key, or the indexer throws
    /// KeyNotFoundException.
    /// </summary>
    internal static void Remove(CommentKind kind)
    {
        if (_removedKinds.Contains(kind))
        {
            _removedKinds.Remove(kind);
            return;
        }

        string text = _commentInfos[kind].Text;
        if (_removedTexts.Contains(text))
            _removedTexts.Remove(text);
    }

    internal static bool Contains(CommentKind kind)
    {
        return _removedKinds.Contains(kind);
    }

    /// <summary>
    /// Notes advance by Module1.NoteIncrement, warnings and tasks by one, and any other category
    /// changes nothing.
    /// </summary>
    private static void IncrementCount(CommentCategory category)
    {
        switch (category)
        {
            case CommentCategory.Note:
                _noteCount += Module1.NoteIncrement;
                break;
            case CommentCategory.Warning:
                _warningCount++;
                break;
            case CommentCategory.Task:
                _taskCount++;
                break;
        }
    }

    /// <summary>
    /// Drops only the first stored text containing the given text; returning right after the
    /// removal ends the enumeration before the list is read again.
    /// </summary>
    internal static void Remove(string text)
    {
        foreach (string removedText in _removedTexts)
        {
            if (removedText.Contains(text))
            {
                _removedTexts.Remove(removedText);
                return;
            }
        }
    }
}
