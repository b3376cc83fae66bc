/// <summary>
/// Eight key strings, each the lowercase, underscore-separated form of its own constant name, for
/// example LastSaveSnippetDir and last_save_snippet_dir.
/// </summary>
public static class HistorySettingKeys
{
    /// <summary>
    /// Without an access modifier these consts are private, so only this class reads them.
    /// </summary>
    const string LastSaveSnippetDir = "last_save_snippet_dir";
    const string LastInsertFileDir = "last_insert_file_dir";
    const string LastOptionsFolder = "last_options_folder";
    const string LastSourceFolder = "last_source_folder";
    const string LastTargetFolder = "last_target_folder";
    const string LastSourceProjectFolder = "last_source_project_folder";
    const string PreferredHistorySortColumn = "preferred_history_sort_column";
    const string PreferHistorySortDescending = "prefer_history_sort_descending";
}
