/*
 * Exposes named options as static properties, read and written through DorbevoSettings under fixed
 * keys with defaults for unset values, plus a root namespace held only in memory.
 */
using System;

internal static class ProjectSettings
{
    #region dialog settings

    private const string BypassAssemblyResolutionDialogsKey = "Bypass assembly resolution dialogs";

    public static Boolean BypassAssemblyResolutionDialogs {
        // The value is stored as lowercase "true" or "false", and "false" is the default when the
        // option is unset.
        get { return Convert.ToBoolean(DorbevoSettings.GetOptionValue(BypassAssemblyResolutionDialogsKey, "false")); }
        set { DorbevoSettings.SetOptionValue(BypassAssemblyResolutionDialogsKey, value.ToString().ToLower()); }
    }

    #endregion

    #region user settings
    private const string ConvertedLinkedFolderSuffixKey = "Converted linked folder suffix";
    #endregion

    #region source settings

    public static String ConvertedLinkedFolderSuffix {
        // When unset, the default is " - " followed by the target language name.
        get { return DorbevoSettings.GetOptionValue(ConvertedLinkedFolderSuffixKey, " - " + App.TargetLanguageName); }
        set { DorbevoSettings.SetOptionValue(ConvertedLinkedFolderSuffixKey, value); }
    }

    #endregion

    #region project being converted

    /// <summary>
    /// The root namespace of the VB project being converted, set by the project conversion; empty
    /// for snippets, files and folders.
    /// </summary>
    public static String RootNamespace { get; set; } = "";

    #endregion
}
