/*
 * Exposes each conversion setting as a static property backed by a string-keyed option store. Each
 * getter passes its key constant and a value for use as the default to GetBoolOption, GetIntOption
 * or GetEnumOption. Each setter writes under the same key through the matching Put call, so the
 * store is the only state the properties share. Two members do more than store values:
 * PeformStrictHandlesConversion combines three settings with project and session state and a scan
 * of the code text, and AppendNullCoalescingToEmptyString rewrites expression text.
 * ProjectLevelImportsConversion also reads a second key to choose its default.
 */
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using static OptionStore;

namespace Options
{
    /// <summary>
    /// CodeFileUsingStatements is 0. The dictionary in PersistOptions spells these three member
    /// names as its string keys, so renaming a member here needs a matching edit there.
    /// </summary>
    public enum ModuleLevelImportsPlacement
    {
        CodeFileUsingStatements,
        ProjectFileUsingIncludes,
        Ignore
    }

    /// <summary>
    /// Holds no mutable fields, only key constants and one read-only lookup table, so every setting
    /// lives in the option store and is read again on each property access.
    /// </summary>
    public static class PersistOptions
    {

#region General Options

    /// <summary>
    /// Every key constant is used by both the getter and the setter of its property. Changing the
    /// string makes the getter read a different entry from the one written under the old name.
    /// </summary>
    const string IncludeProjectsOutsideOfSolutionFolderKeyName = "include_projects_outside_of_solution_folder";
    /// <summary>
    /// Defaults to true.
    /// </summary>
    public static bool bIncludeProjectsOutsideOfSolutionFolder
    {
        get { return GetBoolOption(IncludeProjectsOutsideOfSolutionFolderKeyName, true); }
        set { PutBoolOption(IncludeProjectsOutsideOfSolutionFolderKeyName, value); }
    }

    const string AddRootNamespaceKeyName = "add_root_namespace_to_files";
    /// <summary>
    /// Defaults to true, while RootNamespaceTypeChecked below defaults to false. The two are stored
    /// under separate keys, so neither setter changes the other.
    /// </summary>
    public static bool RootNamespaceChecked
    {
        get { return GetBoolOption(AddRootNamespaceKeyName, true); }
        set { PutBoolOption(AddRootNamespaceKeyName, value); }
    }

    const string RootNamespaceChoiceKeyName = "add_root_namespace_as_file_scoped_if_possible";
    /// <summary>
    /// Defaults to false and has its own key, independent of RootNamespaceChecked.
    /// </summary>
    public static bool RootNamespaceTypeChecked
    {
        get { return GetBoolOption(RootNamespaceChoiceKeyName, false); }
        set { PutBoolOption(RootNamespaceChoiceKeyName, value); }
    }

    const string ChangeBitwisesOperatorsToLogicalOperatorsKeyName = "change_bitwise_operators_to_logical_operators";
    /// <summary>
    /// Defaults to true.
    /// </summary>
    public static bool bChangeBitwisesOperatorsToLogicalOperators
    {
        get { return GetBoolOption(ChangeBitwisesOperatorsToLogicalOperatorsKeyName, true); }
        set { PutBoolOption(ChangeBitwisesOperatorsToLogicalOperatorsKeyName, value); }
    }

    const string CollectionClassKeyName = "convert_vb_collection";
    /// <summary>
    /// Defaults to false, unlike most general options here.
    /// </summary>
    public static bool bCollection
    {
        get { return GetBoolOption(CollectionClassKeyName, false); }
        set { PutBoolOption(CollectionClassKeyName, value); }
    }

    const string ReproduceProjectIntegerOverflowSettingKeyName = "reproduce_project_integer_overflow_setting";
    /// <summary>
    /// Defaults to true.
    /// </summary>
    public static bool ReproduceProjectIntegerOverflowSettingChecked
    {
        get { return GetBoolOption(ReproduceProjectIntegerOverflowSettingKeyName, true); }
        set { PutBoolOption(ReproduceProjectIntegerOverflowSettingKeyName, value); }
    }

    /// <summary>
    /// This key is the first gate in PeformStrictHandlesConversion below: when it reads false, that
    /// method returns false without checking anything else.
    /// </summary>
    const string ConvertHandlesStrictlyKeyName = "convert_handles_strictly";
    /// <summary>
    /// Defaults to true, so the strict handles check is on unless someone stores false.
    /// </summary>
    public static bool ConvertHandlesStrictlyChecked
    {
        get { return GetBoolOption(ConvertHandlesStrictlyKeyName, true); }
        set { PutBoolOption(ConvertHandlesStrictlyKeyName, value); }
    }

    /// <summary>
    /// Read in PeformStrictHandlesConversion: when true, that method returns true without scanning
    /// the code for initialization.
    /// </summary>
    const string StrictHandlesConversionForFieldsCreatedInInitializeComponentKeyName = "apply_convert_handles_strictly_to_fields_initialized_in_initializecomponent";
    /// <summary>
    /// Defaults to false, so by default the code text is scanned before strict handles conversion
    /// applies.
    /// </summary>
    public static bool StrictHandlesConversionForFieldsCreatedInInitializeComponent
    {
        get { return GetBoolOption(StrictHandlesConversionForFieldsCreatedInInitializeComponentKeyName, false); }
        set { PutBoolOption(StrictHandlesConversionForFieldsCreatedInInitializeComponentKeyName, value); }
    }

    /// <summary>
    /// One of three alternatives in the second gate of PeformStrictHandlesConversion.
    /// </summary>
    const string ApplyStrictHandlesConversionToDesignerFilesKeyName = "apply_convert_handles_strictly_to_designer_files";
    /// <summary>
    /// Defaults to false.
    /// </summary>
    public static bool ApplyStrictHandlesConversionToDesignerFiles
    {
        get { return GetBoolOption(ApplyStrictHandlesConversionToDesignerFilesKeyName, false); }
        set { PutBoolOption(ApplyStrictHandlesConversionToDesignerFilesKeyName, value); }
    }

    // The following method is used to determine whether "Strict Handles Conversion" needs to
    // be performed on the given code, based on the settings and other given information.
    public static bool PeformStrictHandlesConversion(string code)
    {
        // First gate: with this setting false the method falls through to return false, whatever
        // the project, file or code.
        if (ConvertHandlesStrictlyChecked)
        {
            // The second gate passes when any one of three holds: the project is a Windows Forms
            // project, designer files are opted in, or the current session's file type is not a
            // designer file to be converted. With default settings, a designer file in a
            // non-Windows Forms project fails this gate and gets false.
            if (App.IsWindowsFormsProject || ApplyStrictHandlesConversionToDesignerFiles ||
            !ConvertTypeHelper.IsDesignerFileToBeConverted(ConversionSession.Current.ObjFileConvertType))
            {
                // When fields created in InitializeComponent are included, the result is true
                // without looking at the code.
                if (StrictHandlesConversionForFieldsCreatedInInitializeComponent)
                {
                    return true;
                }
                else
                {
                    // Otherwise the code text decides: the result is true only when the code
                    // contains no component-initialization code. For example, with all defaults
                    // and a non-designer file, code that holds InitializeComponent setup gives
                    // false and code without it gives true.
                    if (!ValviTo.VB.InitializeComponentMethodParsingSltnLvl.ContainsComponentInitializationCode(code))
                        return true;
                }
            }
        }
        // Reached whenever any gate above fails, or when the code holds component-initialization
        // code and the InitializeComponent option is off.
        return false;
    }

    /// <summary>
    /// Both getter branches and the setter use this one key; only the default passed to the getter
    /// varies.
    /// </summary>
    const string ProjectLevelImportsConversionKeyName = "project_level_imports_conversion";
    /// <summary>
    /// Maps stored strings to enum values. The two defaults passed in the getter,
    /// "CodeFileUsingStatements" and "Ignore", are keys of this map.
    /// </summary>
    readonly static Dictionary<string, Options.ModuleLevelImportsPlacement> ProjectLevelImportsConversionStringValues = new Dictionary<string, Options.ModuleLevelImportsPlacement>()
        {{"CodeFileUsingStatements", ModuleLevelImportsPlacement.CodeFileUsingStatements},
         {"ProjectFileUsingIncludes", ModuleLevelImportsPlacement.ProjectFileUsingIncludes},
         {"Ignore", ModuleLevelImportsPlacement.Ignore}};

    /// <summary>
    /// The getter reads two keys: a separate flag that chooses the default, and this property's own
    /// key.
    /// </summary>
    public static ModuleLevelImportsPlacement ProjectLevelImportsConversion
    {
        get { 
            // The flag, stored under the literal key "include_project_level_imports" with a
            // default of true, does not change which key is read. It only changes the default
            // handed to GetEnumOption: CodeFileUsingStatements when the flag is true, and Ignore
            // when it is false.
            if (GetBoolOption("include_project_level_imports", true))
                return GetEnumOption<ModuleLevelImportsPlacement>(ProjectLevelImportsConversionKeyName, "CodeFileUsingStatements", ProjectLevelImportsConversionStringValues);
            else
                return GetEnumOption<ModuleLevelImportsPlacement>(ProjectLevelImportsConversionKeyName, "Ignore", ProjectLevelImportsConversionStringValues);
        }
        // Writes only the placement key. It leaves the "include_project_level_imports" flag
        // unchanged, and it does not pass the string map.
        set { PutEnumOption<ModuleLevelImportsPlacement>(ProjectLevelImportsConversionKeyName, value); }
    }

    /// <summary>
    /// Defaults to false.
    /// </summary>
    const string VerbatimStringLiteralsKeyName = "use_verbatim_strings_instead_of_escaped_chars";
    public static bool UseVerbatimStringLiterals
    {
        get { return GetBoolOption(VerbatimStringLiteralsKeyName, false); }
        set { PutBoolOption(VerbatimStringLiteralsKeyName, value); }
    }

    /// <summary>
    /// Defaults to false. It is stored apart from RemoveUnusedVariables, so nothing here stops both
    /// from being true at once.
    /// </summary>
    const string ConvertUnusedVariablesToCommentsKeyName = "comment_unused_local_variables";
    public static bool ConvertUnusedVariablesToComments
    {
        get { return GetBoolOption(ConvertUnusedVariablesToCommentsKeyName, false); }
        set { PutBoolOption(ConvertUnusedVariablesToCommentsKeyName, value); }
    }

    /// <summary>
    /// Defaults to false, under its own key and independent of ConvertUnusedVariablesToComments.
    /// </summary>
    const string RemoveUnusedVariablesKeyName = "remove_unused_local_variables";
    public static bool RemoveUnusedVariables
    {
        get { return GetBoolOption(RemoveUnusedVariablesKeyName, false); }
        set { PutBoolOption(RemoveUnusedVariablesKeyName, value); }
    }

    /// <summary>
    /// Defaults to false. It is stored independently of the var option below, so both can be true
    /// together as far as this class is concerned.
    /// </summary>
    const string ConvertToActualTypeKeyName = "convert_initialized_local_object_variables_to_actual_type";
    public static bool ConvertInitializedLocalObjectVariablesToActualType
    {
        get { return GetBoolOption(ConvertToActualTypeKeyName, false); }
        set { PutBoolOption(ConvertToActualTypeKeyName, value); }
    }

    /// <summary>
    /// Defaults to false, under a separate key from the actual-type option.
    /// </summary>
    const string ConvertToVarKeyName = "convert_initialized_local_object_variables_to_var";
    public static bool ConvertInitializedLocalObjectVariablesToVar
    {
        get { return GetBoolOption(ConvertToVarKeyName, false); }
        set { PutBoolOption(ConvertToVarKeyName, value); }
    }

    /// <summary>
    /// Defaults to true.
    /// </summary>
    const string IncludeVBProjectReferenceKeyName = "include_vb_project_reference";
    public static bool IncludeVBProjectReference
    {
        get { return GetBoolOption(IncludeVBProjectReferenceKeyName, true); }
        set { PutBoolOption(IncludeVBProjectReferenceKeyName, value); }
    }

    /// <summary>
    /// Defaults to true.
    /// </summary>
    const string IncludeMyComputerFileKeyName = "include_mycomputer_helper_file";
    public static bool IncludeMyComputerFile
    {
        get { return GetBoolOption(IncludeMyComputerFileKeyName, true); }
        set { PutBoolOption(IncludeMyComputerFileKeyName, value); }
    }

    /// <summary>
    /// Defaults to false, while BreakQueriesOnKeyWords defaults to true.
    /// </summary>
    const string StartQueriesOnNewLineKeyName = "start_linq_queries_on_new_line";
    public static bool StartQueriesOnNewLine
    {
        get { return GetBoolOption(StartQueriesOnNewLineKeyName, false); }
        set { PutBoolOption(StartQueriesOnNewLineKeyName, value); }
    }

    /// <summary>
    /// Defaults to true.
    /// </summary>
    const string BreakQueriesOnKeyWordsKeyName = "break_linq_queries_on_keywords";
    public static bool BreakQueriesOnKeyWords
    {
        get { return GetBoolOption(BreakQueriesOnKeyWordsKeyName, true); }
        set { PutBoolOption(BreakQueriesOnKeyWordsKeyName, value); }
    }

    /// <summary>
    /// Defaults to false.
    /// </summary>
    const string SuppressCaseAdjustmentsKeyName = "suppress_case_adjustments";
    public static bool SuppressCaseAdjustments
    {
        get { return GetBoolOption(SuppressCaseAdjustmentsKeyName, false); }
        set { PutBoolOption(SuppressCaseAdjustmentsKeyName, value); }
    }

    /// <summary>
    /// Defaults to false.
    /// </summary>
    const string SuppressCastingKeyName = "suppress_casting";
    public static bool SuppressCasting
    {
        get { return GetBoolOption(SuppressCastingKeyName, false); }
        set { PutBoolOption(SuppressCastingKeyName, value); }
    }

    /// <summary>
    /// Defaults to false.
    /// </summary>
    const string UseExplicitInterfaceImplementationKeyName = "explicit_interface_implementation";
    public static bool ExplicitInterfaceImplementation
    {
        get { return GetBoolOption(UseExplicitInterfaceImplementationKeyName, false); }
        set { PutBoolOption(UseExplicitInterfaceImplementationKeyName, value); }
    }

    /// <summary>
    /// Defaults to false, unlike the per-function switches that follow.
    /// </summary>
    const string ConvertVbNumericCastsStrictlyKeyName = "convert_vb_numeric_casts_strictly";
    public static bool ConvertVbNumericCastsStrictlyChecked
    {
        get { return GetBoolOption(ConvertVbNumericCastsStrictlyKeyName, false); }
        set { PutBoolOption(ConvertVbNumericCastsStrictlyKeyName, value); }
    }

#endregion
#region Visual Basic Members

#region Member Access

    /// <summary>
    /// Each VB function in this region has a main switch that defaults to true. Where a variant
    /// exists, its UsingNullCoalescing or UsingHelperMethod switch defaults to false under a key of
    /// its own. Nothing here links a variant to its main switch, so turning a variant on does not
    /// turn the main switch on.
    /// </summary>
    const string ConvertVbAscwKeyName = "convert_ascw";
    /// <summary>
    /// Defaults to true.
    /// </summary>
    public static bool ConvertVbAscw
    {
        get { return GetBoolOption(ConvertVbAscwKeyName, true); }
        set { PutBoolOption(ConvertVbAscwKeyName, value); }
    }

    const string ConvertVbChrwKeyName = "convert_chrw";
    public static bool ConvertVbChrw
    {
        get { return GetBoolOption(ConvertVbChrwKeyName, true); }
        set { PutBoolOption(ConvertVbChrwKeyName, value); }
    }

    const string ConvertVbFormatKeyName = "convert_format";
    /// <summary>
    /// Defaults to true. The FormatCurrency, FormatDateTime and FormatNumber switches that follow
    /// are stored separately and all default to true as well.
    /// </summary>
    public static bool ConvertVbFormat
    {
        get { return GetBoolOption(ConvertVbFormatKeyName, true); }
        set { PutBoolOption(ConvertVbFormatKeyName, value); }
    }

    const string ConvertVbFormatCurrencyKeyName = "convert_formatcurrency";
    public static bool ConvertVbFormatCurrency
    {
        get { return GetBoolOption(ConvertVbFormatCurrencyKeyName, true); }
        set { PutBoolOption(ConvertVbFormatCurrencyKeyName, value); }
    }

    const string ConvertVbFormatDateTimeKeyName = "convert_formatdatetime";
    public static bool ConvertVbFormatDateTime
    {
        get { return GetBoolOption(ConvertVbFormatDateTimeKeyName, true); }
        set { PutBoolOption(ConvertVbFormatDateTimeKeyName, value); }
    }

    const string ConvertVbFormatNumberKeyName = "convert_formatnumber";
    public static bool ConvertVbFormatNumber
    {
        get { return GetBoolOption(ConvertVbFormatNumberKeyName, true); }
        set { PutBoolOption(ConvertVbFormatNumberKeyName, value); }
    }

    const string ConvertVbGetCharKeyName = "convert_getchar";
    public static bool ConvertVbGetChar
    {
        get { return GetBoolOption(ConvertVbGetCharKeyName, true); }
        set { PutBoolOption(ConvertVbGetCharKeyName, value); }
    }

    const string ConvertVbInstrKeyName = "convert_instr";
    /// <summary>
    /// Defaults to true.
    /// </summary>
    public static bool ConvertVbInstr
    {
        get { return GetBoolOption(ConvertVbInstrKeyName, true); }
        set { PutBoolOption(ConvertVbInstrKeyName, value); }
    }

    const string ConvertVbInstrUsingNullCoalescingKeyName = "convert_instr_using_null_coalescing";
    /// <summary>
    /// Defaults to false and is independent of ConvertVbInstr.
    /// </summary>
    public static bool ConvertVbInstrUsingNullCoalescing
    {
        get { return GetBoolOption(ConvertVbInstrUsingNullCoalescingKeyName, false); }
        set { PutBoolOption(ConvertVbInstrUsingNullCoalescingKeyName, value); }
    }

    const string ConvertVbInstrRevKeyName = "convert_instrrev";
    public static bool ConvertVbInstrRev
    {
        get { return GetBoolOption(ConvertVbInstrRevKeyName, true); }
        set { PutBoolOption(ConvertVbInstrRevKeyName, value); }
    }

    const string ConvertVbInstrRevUsingNullCoalescingKeyName = "convert_instrrev_using_null_coalescing";
    /// <summary>
    /// Defaults to false and is independent of ConvertVbInstrRev.
    /// </summary>
    public static bool ConvertVbInstrRevUsingNullCoalescing
    {
        get { return GetBoolOption(ConvertVbInstrRevUsingNullCoalescingKeyName, false); }
        set { PutBoolOption(ConvertVbInstrRevUsingNullCoalescingKeyName, value); }
    }

    const string ConvertVbJoinKeyName = "convert_join";
    public static bool ConvertVbJoin
    {
        get { return GetBoolOption(ConvertVbJoinKeyName, true); }
        set { PutBoolOption(ConvertVbJoinKeyName, value); }
    }

    const string ConvertVbLcaseKeyName = "convert_lcase";
    public static bool ConvertVbLcase
    {
        get { return GetBoolOption(ConvertVbLcaseKeyName, true); }
        set { PutBoolOption(ConvertVbLcaseKeyName, value); }
    }

    const string ConvertVbLcaseUsingNullCoalescingKeyName = "convert_lcase_using_null_coalescing";
    public static bool ConvertVbLcaseUsingNullCoalescing
    {
        get { return GetBoolOption(ConvertVbLcaseUsingNullCoalescingKeyName, false); }
        set { PutBoolOption(ConvertVbLcaseUsingNullCoalescingKeyName, value); }
    }

    const string ConvertVbLeftKeyName = "convert_left";
    /// <summary>
    /// Defaults to true.
    /// </summary>
    public static bool ConvertVbLeft
    {
        get { return GetBoolOption(ConvertVbLeftKeyName, true); }
        set { PutBoolOption(ConvertVbLeftKeyName, value); }
    }

    const string ConvertVbLeftUsingHelperMethodKeyName = "convert_left_using_helper_method";
    /// <summary>
    /// Defaults to false, stored apart from ConvertVbLeft.
    /// </summary>
    public static bool ConvertVbLeftUsingHelperMethod
    {
        get { return GetBoolOption(ConvertVbLeftUsingHelperMethodKeyName, false); }
        set { PutBoolOption(ConvertVbLeftUsingHelperMethodKeyName, value); }
    }

    const string ConvertVbLenKeyName = "convert_len";
    public static bool ConvertVbLen
    {
        get { return GetBoolOption(ConvertVbLenKeyName, true); }
        set { PutBoolOption(ConvertVbLenKeyName, value); }
    }

    const string ConvertVbLenUsingNullCoalescingKeyName = "convert_len_using_null_coalescing";
    /// <summary>
    /// Defaults to false, stored apart from ConvertVbLen.
    /// </summary>
    public static bool ConvertVbLenUsingNullCoalescing
    {
        get { return GetBoolOption(ConvertVbLenUsingNullCoalescingKeyName, false); }
        set { PutBoolOption(ConvertVbLenUsingNullCoalescingKeyName, value); }
    }

    const string ConvertVbLtrimKeyName = "convert_ltrim";
    public static bool ConvertVbLtrim
    {
        get { return GetBoolOption(ConvertVbLtrimKeyName, true); }
        set { PutBoolOption(ConvertVbLtrimKeyName, value); }
    }

    const string ConvertVbLtrimUsingNullCoalescingKeyName = "convert_ltrim_using_null_coalescing";
    public static bool ConvertVbLtrimUsingNullCoalescing
    {
        get { return GetBoolOption(ConvertVbLtrimUsingNullCoalescingKeyName, false); }
        set { PutBoolOption(ConvertVbLtrimUsingNullCoalescingKeyName, value); }
    }

    const string ConvertVbMidKeyName = "convert_mid";
    public static bool ConvertVbMid
    {
        get { return GetBoolOption(ConvertVbMidKeyName, true); }
        set { PutBoolOption(ConvertVbMidKeyName, value); }
    }

    const string ConvertVbMidUsingHelperMethodKeyName = "convert_mid_using_helper_method";
    /// <summary>
    /// Defaults to false, stored apart from ConvertVbMid.
    /// </summary>
    public static bool ConvertVbMidUsingHelperMethod
    {
        get { return GetBoolOption(ConvertVbMidUsingHelperMethodKeyName, false); }
        set { PutBoolOption(ConvertVbMidUsingHelperMethodKeyName, value); }
    }

    const string ConvertVbReplaceKeyName = "convert_replace";
    public static bool ConvertVbReplace
    {
        get { return GetBoolOption(ConvertVbReplaceKeyName, true); }
        set { PutBoolOption(ConvertVbReplaceKeyName, value); }
    }

    const string ConvertVbReplaceUsingHelperMethodKeyName = "convert_replace_using_helper_method";
    /// <summary>
    /// Defaults to false, stored apart from ConvertVbReplace.
    /// </summary>
    public static bool ConvertVbReplaceUsingHelperMethod
    {
        get { return GetBoolOption(ConvertVbReplaceUsingHelperMethodKeyName, false); }
        set { PutBoolOption(ConvertVbReplaceUsingHelperMethodKeyName, value); }
    }

    const string ConvertVbRightKeyName = "convert_right";
    public static bool ConvertVbRight
    {
        get { return GetBoolOption(ConvertVbRightKeyName, true); }
        set { PutBoolOption(ConvertVbRightKeyName, value); }
    }

    const string ConvertVbRightUsingHelperMethodKeyName = "convert_right_using_helper_method";
    /// <summary>
    /// Defaults to false, stored apart from ConvertVbRight.
    /// </summary>
    public static bool ConvertVbRightUsingHelperMethod
    {
        get { return GetBoolOption(ConvertVbRightUsingHelperMethodKeyName, false); }
        set { PutBoolOption(ConvertVbRightUsingHelperMethodKeyName, value); }
    }

    const string ConvertVbRtrimKeyName = "convert_rtrim";
    public static bool ConvertVbRtrim
    {
        get { return GetBoolOption(ConvertVbRtrimKeyName, true); }
        set { PutBoolOption(ConvertVbRtrimKeyName, value); }
    }

    const string ConvertVbRtrimUsingNullCoalescingKeyName = "convert_rtrim_using_null_coalescing";
    public static bool ConvertVbRtrimUsingNullCoalescing
    {
        get { return GetBoolOption(ConvertVbRtrimUsingNullCoalescingKeyName, false); }
        set { PutBoolOption(ConvertVbRtrimUsingNullCoalescingKeyName, value); }
    }

    const string ConvertVbSpaceKeyName = "convert_space";
    public static bool ConvertVbSpace
    {
        get { return GetBoolOption(ConvertVbSpaceKeyName, true); }
        set { PutBoolOption(ConvertVbSpaceKeyName, value); }
    }

    const string ConvertVbSplitKeyName = "convert_split";
    public static bool ConvertVbSplit
    {
        get { return GetBoolOption(ConvertVbSplitKeyName, true); }
        set { PutBoolOption(ConvertVbSplitKeyName, value); }
    }

    const string ConvertVbSplitUsingNullCoalescingKeyName = "convert_split_using_null_coalescing";
    /// <summary>
    /// Defaults to false, stored apart from ConvertVbSplit.
    /// </summary>
    public static bool ConvertVbSplitUsingNullCoalescing
    {
        get { return GetBoolOption(ConvertVbSplitUsingNullCoalescingKeyName, false); }
        set { PutBoolOption(ConvertVbSplitUsingNullCoalescingKeyName, value); }
    }

    const string ConvertVbStrCompKeyName = "convert_strcomp";
    public static bool ConvertVbStrComp
    {
        get { return GetBoolOption(ConvertVbStrCompKeyName, true); }
        set { PutBoolOption(ConvertVbStrCompKeyName, value); }
    }

    const string ConvertVbStrDupKeyName = "convert_strdup";
    public static bool ConvertVbStrDup
    {
        get { return GetBoolOption(ConvertVbStrDupKeyName, true); }
        set { PutBoolOption(ConvertVbStrDupKeyName, value); }
    }

    const string ConvertVbTrimKeyName = "convert_trim";
    public static bool ConvertVbTrim
    {
        get { return GetBoolOption(ConvertVbTrimKeyName, true); }
        set { PutBoolOption(ConvertVbTrimKeyName, value); }
    }

    const string ConvertVbTrimUsingNullCoalescingKeyName = "convert_trim_using_null_coalescing";
    public static bool ConvertVbTrimUsingNullCoalescing
    {
        get { return GetBoolOption(ConvertVbTrimUsingNullCoalescingKeyName, false); }
        set { PutBoolOption(ConvertVbTrimUsingNullCoalescingKeyName, value); }
    }

    const string ConvertVbUcaseKeyName = "convert_ucase";
    public static bool ConvertVbUcase
    {
        get { return GetBoolOption(ConvertVbUcaseKeyName, true); }
        set { PutBoolOption(ConvertVbUcaseKeyName, value); }
    }

    const string ConvertVbUcaseUsingNullCoalescingKeyName = "convert_ucase_using_null_coalescing";
    public static bool ConvertVbUcaseUsingNullCoalescing
    {
        get { return GetBoolOption(ConvertVbUcaseUsingNullCoalescingKeyName, false); }
        set { PutBoolOption(ConvertVbUcaseUsingNullCoalescingKeyName, value); }
    }

    const string ConvertVbDateAddKeyName = "convert_dateadd";
    /// <summary>
    /// The date and time switches from here to ConvertVbYear all default to true.
    /// </summary>
    public static bool ConvertVbDateAdd
    {
        get { return GetBoolOption(ConvertVbDateAddKeyName, true); }
        set { PutBoolOption(ConvertVbDateAddKeyName, value); }
    }

    const string ConvertVbDatePartKeyName = "convert_datepart";
    public static bool ConvertVbDatePart
    {
        get { return GetBoolOption(ConvertVbDatePartKeyName, true); }
        set { PutBoolOption(ConvertVbDatePartKeyName, value); }
    }

    const string ConvertVbDateDiffFunctionKeyName = "convert_datediff_function";
    public static bool ConvertVbDateDiffFunction
    {
        get { return GetBoolOption(ConvertVbDateDiffFunctionKeyName, true); }
        set { PutBoolOption(ConvertVbDateDiffFunctionKeyName, value); }
    }

    const string ConvertVbDateValueKeyName = "convert_datevalue";
    public static bool ConvertVbDateValue
    {
        get { return GetBoolOption(ConvertVbDateValueKeyName, true); }
        set { PutBoolOption(ConvertVbDateValueKeyName, value); }
    }

    const string ConvertVbDayKeyName = "convert_day";
    public static bool ConvertVbDay
    {
        get { return GetBoolOption(ConvertVbDayKeyName, true); }
        set { PutBoolOption(ConvertVbDayKeyName, value); }
    }

    const string ConvertVbHourKeyName = "convert_hour";
    public static bool ConvertVbHour
    {
        get { return GetBoolOption(ConvertVbHourKeyName, true); }
        set { PutBoolOption(ConvertVbHourKeyName, value); }
    }

    const string ConvertVbMinuteKeyName = "convert_minute";
    public static bool ConvertVbMinute
    {
        get { return GetBoolOption(ConvertVbMinuteKeyName, true); }
        set { PutBoolOption(ConvertVbMinuteKeyName, value); }
    }

    const string ConvertVbMonthKeyName = "convert_month";
    public static bool ConvertVbMonth
    {
        get { return GetBoolOption(ConvertVbMonthKeyName, true); }
        set { PutBoolOption(ConvertVbMonthKeyName, value); }
    }

    const string ConvertVbNowKeyName = "convert_now";
    public static bool ConvertVbNow
    {
        get { return GetBoolOption(ConvertVbNowKeyName, true); }
        set { PutBoolOption(ConvertVbNowKeyName, value); }
    }

    const string ConvertVbSecondKeyName = "convert_second";
    public static bool ConvertVbSecond
    {
        get { return GetBoolOption(ConvertVbSecondKeyName, true); }
        set { PutBoolOption(ConvertVbSecondKeyName, value); }
    }

    const string ConvertVbTodayKeyName = "convert_today";
    public static bool ConvertVbToday
    {
        get { return GetBoolOption(ConvertVbTodayKeyName, true); }
        set { PutBoolOption(ConvertVbTodayKeyName, value); }
    }

    const string ConvertVbYearKeyName = "convert_year";
    public static bool ConvertVbYear
    {
        get { return GetBoolOption(ConvertVbYearKeyName, true); }
        set { PutBoolOption(ConvertVbYearKeyName, value); }
    }

    #endregion

    /// <summary>
    /// Stored outside the member-access region and defaults to false.
    /// </summary>
    const string StrictStringComparisonsKeyName = "strict_conversion_of_string_comparisons";
    public static bool StrictStringComparisons
    {
        get { return GetBoolOption(StrictStringComparisonsKeyName, false); }
        set { PutBoolOption(StrictStringComparisonsKeyName, value); }
    }

    /// <summary>
    /// Returns the expression text unchanged or with " ?? string.Empty" appended. It reads no
    /// stored option. The enclose flag matters because ?? binds loosely in C#: if a caller appends
    /// ".Trim()" to unenclosed text, the call applies only to string.Empty. For example, "name"
    /// becomes "(name ?? string.Empty)" with enclose true, or "name ?? string.Empty" with it false.
    /// </summary>
    public static string AppendNullCoalescingToEmptyString(string expression, bool enclose)
    {
        // The prefix test is purely textual, so both the short form and the System-qualified form
        // are listed. An expression written in either form comes back as is.
        if (StringHelper.BeginsWith(expression, "Convert.ToString(") || StringHelper.BeginsWith(expression, "System.Convert.ToString("))
            return expression;

        // Expressions that ExpressionHelper judges never null are also returned untouched, so no
        // redundant coalescing is added.
        if (ExpressionHelper.IsNeverNull(expression))
            return expression;

        // Reached only when neither check above returned early.
        if (enclose)
            return "(" + expression + " ?? string.Empty)";
        else
            return expression + " ?? string.Empty";
    }

    const string ConvertNonSupportedValFunctionKeyName = "convert_val_function";
    /// <summary>
    /// Defaults to true.
    /// </summary>
    public static bool ConvertNonSupportedValFunction
    {
        get { return GetBoolOption(ConvertNonSupportedValFunctionKeyName, true); }
        set { PutBoolOption(ConvertNonSupportedValFunctionKeyName, value); }
    }

    const string ConvertNonSupportedIsNumericFunctionKeyName = "convert_isnumeric_function";
    /// <summary>
    /// Defaults to true.
    /// </summary>
    public static bool ConvertNonSupportedIsNumericFunction
    {
        get { return GetBoolOption(ConvertNonSupportedIsNumericFunctionKeyName, true); }
        set { PutBoolOption(ConvertNonSupportedIsNumericFunctionKeyName, value); }
    }

    const string ConvertNonSupportedIsDateFunctionKeyName = "convert_isdate_function";
    /// <summary>
    /// Defaults to true.
    /// </summary>
    public static bool ConvertNonSupportedIsDateFunction
    {
        get { return GetBoolOption(ConvertNonSupportedIsDateFunctionKeyName, true); }
        set { PutBoolOption(ConvertNonSupportedIsDateFunctionKeyName, value); }
    }

#endregion

    /// <summary>
    /// The key for the one integer setting in this class.
    /// </summary>
    const string WarningLevelKeyName = "warning_level";
    /// <summary>
    /// Defaults to 4. The setter passes any int straight to PutIntOption with no range check.
    /// </summary>
    public static int WarningLevel
    {
        get { return GetIntOption(WarningLevelKeyName, 4); }
        set { PutIntOption(WarningLevelKeyName, value); }
    }

    const string UseNullableShortSyntaxKeyName = "nullable_short_syntax";
    /// <summary>
    /// Defaults to true.
    /// </summary>
    public static bool NullableShortSyntax
    {
        get { return GetBoolOption(UseNullableShortSyntaxKeyName, true); }
        set { PutBoolOption(UseNullableShortSyntaxKeyName, value); }
    }
    }
}
