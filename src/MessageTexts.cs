/// <summary>
/// Holds a flat set of public static readonly message and path fragments, many written with
/// underscore-wrapped two-character codes between words, followed by 36 fields with no initializer.
/// Being readonly, each field is fixed once the type initializer has run. Because they are static
/// readonly rather than const, values are read at run time, so editing one does not require
/// recompiling callers. Initializers run in declaration order, but none refers to another, so
/// reordering fields changes no value.
/// </summary>
public static class MessageTexts
{
    /// <summary>
    /// Close to NoSdkTemplatesDirWhileCopying, which lacks the SDK word and reads copying instead
    /// of substituting.
    /// </summary>
    public static readonly string NoSdkTemplatesDirWhileSubstituting = "While_20_substituting_SDK_templates,_found_no_sdk_templates_dir_20";
    /// <summary>
    /// Shares the _3a_while_ prefix with WhileSubstituteSecond, WhileSubstituteTags, WhileReadLink,
    /// WhileConvertSnippet, the three WhileReadTagFile fields and the two WhileConvertFilePattern
    /// fields.
    /// </summary>
    public static readonly string WhileSubstituteFirst = "_3a_while_substitute_first_20";
    public static readonly string WhileSubstitutingSdkTemplates = "While_20_substituting_SDK_templates_20";
    public static readonly string WhileFindingTargetTemplate = "While_20_finding_target_template_20";
    public static readonly string NoSdkTemplatesDirWhileCopying = "While_20_copying_templates,_found_no_sdk_templates_dir_20";
    /// <summary>
    /// Differs from UnexpectedError2, which capitalizes Error and ends differently, so the two are
    /// not interchangeable.
    /// </summary>
    public static readonly string UnexpectedError = "Unexpected_20_error_20";
    /// <summary>
    /// BadSampleFile and BadTestFile share one layout and differ only in the word sample versus
    /// test.
    /// </summary>
    public static readonly string BadSampleFile = "Bad_20_sample_20_file_5f_20";
    public static readonly string BadTestFile = "Bad_20_test_20_file_5f_20";
    /// <summary>
    /// Period and Period2 hold the same value but are separate fields; changing one leaves the
    /// other as it was.
    /// </summary>
    public static readonly string Period = "_2e_";
    /// <summary>
    /// Equals Backslash + "Samples" + Backslash as text: "_5c_" + "Samples" + "_5c_" gives
    /// "_5c_Samples_5c_".
    /// </summary>
    public static readonly string SamplesFolder = "_5c_Samples_5c_";
    /// <summary>
    /// Backslash, Backslash2, Backslash3 and Backslash4 all hold _5c_ as independent fields, so an
    /// edit must be repeated in each to keep them equal.
    /// </summary>
    public static readonly string Backslash = "_5c_";
    public static readonly string ThreeSpaces = "_20__20__20";
    public static readonly string FiveSpaces = "_20__20__20__20__20";
    public static readonly string TwelveSpaces = "_20__20__20__20__20__20__20__20__20__20__20__20";
    public static readonly string Backslash2 = "_5c_";
    public static readonly string UnrecognizedEquivalentTag = "Unrecognized_20_equivalent_20_tag_20";
    public static readonly string InvalidTagStringPassedDash = "An_20_invalid_20_tag_20_string_20_was_20_passed_20_2d_20_";
    public static readonly string UnrecognizedIncludeFileSubstitution = "Unrecognized_20_include_file_20_substitution_20";
    public static readonly string Period2 = "_2e_";
    public static readonly string Backslash3 = "_5c_";
    public static readonly string TagStringHasNoNodeValue = "The_20_tag_20_string_20_you_20_passed_20_does_20_not_20_include_20_a_20_node_20_value_20";
    /// <summary>
    /// This value is the leading part of InvalidTagStringPassedDash, which adds more text after it.
    /// </summary>
    public static readonly string InvalidTagStringPassed = "An_20_invalid_20_tag_20_string_20_was_20_passed_20";
    public static readonly string WhileFindingMatchingTransform = "While_20_trying_20_to_20_find_20_a_20_transform_20_that_20_matches_20_";
    public static readonly string BadTagName = "Bad_20_tag_20_name_20_202c__20__22_";
    public static readonly string TagValueSeparator = "_22__20__61__20_:_20";
    public static readonly string WhileFindingTagNamesAndValues = "While_20_finding_20_tag_20_names_20_and_20_substituted_20_values_20";
    public static readonly string WhileSubstituteSecond = "_3a_while_substitute_second_20";
    public static readonly string WhileSubstitutingTagStrings = "While_20_substituting_20_tag_20_strings_20_20__2f__20_file_20_namespace_20_20__2f__20_namespace_20_20__2f__20_null_20_file_20_namespace_20";
    public static readonly string ErrorReadingTagFile = "Error_20_reading_20_a_20_tag_20_file_3a_20";
    public static readonly string WhileSubstituteTags = "_3a_while_substitute_tags_20";
    /// <summary>
    /// Differs from UnexpectedErrorCuttingToClipboard only in the verb, pasting versus cutting.
    /// </summary>
    public static readonly string UnexpectedErrorPastingToClipboard = "Unexpected_20_error_20_while_20_pasting_20_to_20_clipboard_20";
    public static readonly string ClipboardTooLarge = "Clipboard_20_contains_20_more_20_than_20_100_2c_000_20_characters_2e_20";
    public static readonly string CutFailedCheckBackup = "Cut_20_Failed_21_20_Check_20_backup_20_folder_20";
    public static readonly string ClipboardNotAvailable = "Clipboard_20_not_20_available_20_at_20_this_20_time_2e_20_Please_20_try_20_again_20_shortly_2e_20";
    public static readonly string UnexpectedErrorCuttingToClipboard = "Unexpected_20_error_20_while_20_cutting_20_to_20_clipboard_20";
    /// <summary>
    /// FilePathIs and FilePathIs2 hold identical text in separate fields.
    /// </summary>
    public static readonly string FilePathIs = "_0d__0a_File_20_path_20_is_20";
    public static readonly string Backslash4 = "_5c_";
    public static readonly string UnexpectedErrorIdentifyingBackupDirectory = "Unexpected_20_error_20_while_20_identifying_20_backup_20_directory_2e_20";
    public static readonly string FilePathIs2 = "_0d__0a_File_20_path_20_is_20";
    public static readonly string UnexpectedErrorRespondingToProtectionError = "Unexpected_20_error_20_while_20_responding_20_to_20_protection_20_error_20";
    public static readonly string CopyToClipboard = "Copy_20_to_20_Clipboard_20";
    public static readonly string CopyFailedBackupFileNamed = "Copy_20_to_20__22__20__20__20__22__20_failed_2e_20_A_20_backup_20_file_20_named_20_20__22__20__20__20_20_282n__5c_20_number_29_20_20__22__20__20__20__20_20__22__20_has_20";
    /// <summary>
    /// Together with the seven ShortcutKey fields after it, this forms a run of eight, and every
    /// ShortcutKey value starts with _0a_.
    /// </summary>
    public static readonly string ShortcutNoteP = "_20_This_20_is_20_a_20_lot_20_like_20_that_20_but_20__22_P_22__2c__20_not_20_10_3f__2c__27__20";
    public static readonly string ShortcutKeyB = "_0a_B_20_instead_20_of_20_127_3f__2c__28_B_20_Bash_29_2c__27__20_1";
    public static readonly string ShortcutKeyA = "_0a_a_20_instead_20_of_20_97_20_lowercase_20_A_20_for_20_Autohotkey_2c__28_Alt-_5c__20_toggles_20_2c__20_Alt-Ctrl-_5c__27__20_22__22__20_selection_20";
    public static readonly string ShortcutKeyS = "_0a_S_20_instead_20_of_20_83_3f__2c__28_Snippet_29_20";
    public static readonly string ShortcutKeyDescr = "_0a_Descr_20_instead_20_of_20_68_3f__2c__28_Shortcut_20_description_29_2c__27__20_";
    public static readonly string ShortcutKeyHelp = "_0a_Help_20_instead_20_of_20_72_3f__2c__28_Help_29_2c__27__20_";
    public static readonly string ShortcutKeyC = "_0a_C_20_instead_20_of_20_67_3f__2c__28_Comment_29_2c__27__20_";
    public static readonly string ShortcutKeyQ = "_0a_Q_20_instead_20_of_20_86_3f__2c__28_Code_29_2c__27__20_";
    public static readonly string UnexpectedErrorCreatingShortcut = "Unexpected_20_error_20_creating_20_shortcut_2e_20_20";
    public static readonly string FilePatternIdTagDescription = "_20_file_20_pattern_20_id_20_tag_20_string_20_delimited_20_20__22_{}_22__20_value.";
    public static readonly string IdStringSeparator = "_20__22__3f__22_,_20id_20_string_20";
    public static readonly string TagSeparator = "_20__22_|_22_,_20tag_20";
    public static readonly string EquivalentFieldPattern = "_20__22_{._22__20__2b__20_myEquivalentField_20__2b__20__22_._22__20__2b__20_myEquivalentHeader_20__2b__20__22__7d_{_22__20_and_20contains_20";
    public static readonly string UnexpectedErrorReadingEquivalents = "Unexpected_20_error_20_reading_20_equivalents_20";
    /// <summary>
    /// WhileReadTagFile, WhileReadTagFile2 and WhileReadTagFile3 hold the same value as three
    /// separate fields.
    /// </summary>
    public static readonly string WhileReadTagFile = "_3a_while_read_tag_file_20";
    public static readonly string UnexpectedErrorReadingTagFile = "Unexpected_20_error_20_reading_20_tag_20_file_20";
    public static readonly string WhileReadLink = "_3a_while_52_readLink_20";
    /// <summary>
    /// WhileReadingEquivalentsFile and WhileReadingEquivalentsFile2 hold identical text.
    /// </summary>
    public static readonly string WhileReadingEquivalentsFile = "While_20_attempting_20_to_20_read_20_an_20_equivalents_20_file_2c_20";
    public static readonly string UnexpectedErrorReading = "Unexpected_20_error_20_reading_20_";
    public static readonly string WhileReadTagFile2 = "_3a_while_read_tag_file_20";
    public static readonly string FileHasNoEquivalents = "This_20_file_20_does_20_not_20_contain_20_equivalents_20";
    public static readonly string UnexpectedErrorSearching = "Unexpected_20_error_20_searching_20_";
    public static readonly string SearchErrorFileHandles = "Search_20_error_20_suggests_20_file_20_handle_20_issues_2e_0d__0a_";
    public static readonly string WhileInDirectory = "_0d__0a__0d__0a_While_20_in_20_directory_20";
    public static readonly string UnexpectedErrorEncountered = "Unexpected_20_error_20_encountered_2e_20_20";
    public static readonly string WhileReadingEquivalentsFile2 = "While_20_attempting_20_to_20_read_20_an_20_equivalents_20_file_2c_20";
    public static readonly string UnexpectedErrorConvertingSnippet = "Unexpected_20_error_20_converting_20_snippet_20_to_20_";
    public static readonly string UnexpectedErrorConvertingEquivalents = "Unexpected_error_20_converting_20_equivalents_20";
    public static readonly string UnexpectedErrorParsing = "Unexpected_20_error_20_parsing_20_";
    public static readonly string UnableToLocate = "Unable_20_to_20_locate_20_";
    public static readonly string UnexpectedErrorLocating = "Unexpected_20_error_20_locating_20_";
    public static readonly string UnrecognizedCodeLanguage = "Unrecognized_20_code_20_language_20";
    public static readonly string ExceptionParsing = "Exception_20_parsing_20_3a_20";
    public static readonly string ErrorConvertingFile = "Error_20_converting_20_file_3a_20";
    public static readonly string WhileConvertSnippet = "_3a_while_convert_snippet_20";
    public static readonly string UnexpectedError2 = "Unexpected_20_Error_20_20";
    public static readonly string OutputFileWasNull = "Output_20_file_20_was_20_null_20";
    public static readonly string ColumnPrefix = "_3a_c_3a__09_";
    public static readonly string CommaTab = "_2c__09_";
    public static readonly string NotFound = "Not_20_found_20_";
    /// <summary>
    /// WhilePerformingOperation and WhilePerformingOperation2 hold identical text.
    /// </summary>
    public static readonly string WhilePerformingOperation = "While_20_performing_20_operation_20_";
    public static readonly string RenameFileFailed = "Attempt_20_to_20_rename_20_file_20_failed_20_";
    /// <summary>
    /// NotFoundConvertWillNotTarget and NotFoundConvertWillNot share their opening text and diverge
    /// after the words will and not.
    /// </summary>
    public static readonly string NotFoundConvertWillNotTarget = "_20_not_20_found_2e_20_Convert_20_will_20_not_20_the_20_target_20_file_2e_20";
    public static readonly string UnexpectedErrorConvertingFile = "Unexpected_20_error_20_while_20_converting_20_file_20_";
    public static readonly string UnexpectedErrorSubstitutingCode = "Unexpected_20_error_20_substituting_20_code_20_20";
    public static readonly string WhileReadTagFile3 = "_3a_while_read_tag_file_20";
    public static readonly string UnexpectedErrorSubstitutingTags = "Unexpected_20_error_20_substituting_20_tags_20";
    public static readonly string UnexpectedErrorOccurred = "Unexpected_20_error_20_occurred_20_20";
    /// <summary>
    /// WhileConvertFilePattern and WhileConvertFilePattern2 hold identical text.
    /// </summary>
    public static readonly string WhileConvertFilePattern = "_3a_while_convert_file_pattern_20";
    public static readonly string CopyFileFailed = "Attempt_20_to_20_copy_20_file_20_failed_20_";
    public static readonly string NotFoundConvertWillNot = "_20_not_20_found_2e_20_Convert_20_will_20_not_20_2c_20";
    public static readonly string WhilePerformingOperation2 = "While_20_performing_20_operation_20_";
    public static readonly string WhileConvertFilePattern2 = "_3a_while_convert_file_pattern_20";
    public static readonly string UnexpectedErrorCopyingTemplate = "Unexpected_20_error_20_copying_20_template_20";
    /// <summary>
    /// AdditionalMessage01 to AdditionalMessage36 have no initializer, so each starts as null, and
    /// as readonly fields they could be assigned only by a static constructor of this class.
    /// Readers must allow for null: "x" + AdditionalMessage01 yields "x", while
    /// AdditionalMessage01.Length throws NullReferenceException.
    /// </summary>
    public static readonly string AdditionalMessage01;
    public static readonly string AdditionalMessage02;
    public static readonly string AdditionalMessage03;
    public static readonly string AdditionalMessage04;
    public static readonly string AdditionalMessage05;
    public static readonly string AdditionalMessage06;
    public static readonly string AdditionalMessage07;
    public static readonly string AdditionalMessage08;
    public static readonly string AdditionalMessage09;
    public static readonly string AdditionalMessage10;
    public static readonly string AdditionalMessage11;
    public static readonly string AdditionalMessage12;
    public static readonly string AdditionalMessage13;
    public static readonly string AdditionalMessage14;
    public static readonly string AdditionalMessage15;
    public static readonly string AdditionalMessage16;
    public static readonly string AdditionalMessage17;
    public static readonly string AdditionalMessage18;
    public static readonly string AdditionalMessage19;
    public static readonly string AdditionalMessage20;
    public static readonly string AdditionalMessage21;
    public static readonly string AdditionalMessage22;
    public static readonly string AdditionalMessage23;
    public static readonly string AdditionalMessage24;
    public static readonly string AdditionalMessage25;
    public static readonly string AdditionalMessage26;
    public static readonly string AdditionalMessage27;
    public static readonly string AdditionalMessage28;
    public static readonly string AdditionalMessage29;
    public static readonly string AdditionalMessage30;
    public static readonly string AdditionalMessage31;
    public static readonly string AdditionalMessage32;
    public static readonly string AdditionalMessage33;
    public static readonly string AdditionalMessage34;
    public static readonly string AdditionalMessage35;
    public static readonly string AdditionalMessage36;
}
