/*
 * Exposes the converter's settings as static properties over string keys held by TorbeLio. Each
 * getter asks TorbeLio for its key with a fallback value, and each setter writes the new value
 * under the same key, so the class keeps no setting state of its own beyond two name-to-enum maps.
 * Enum settings go through GetEnum and SetEnum with those maps, and WarningLevel goes through
 * GetInt and SetInt. The per-function string and date flags take their fallback from private
 * umbrella keys, which RemoveDeprecatedSettings folds into the per-function keys before deleting
 * them. ShouldConvertHandlesStrictly combines three handle options with snippet, project and
 * InitializeComponent state, and AddNullCoalescing builds null-safe text for a string expression.
 */
namespace Options
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The class is static, so every option is read and written through the type itself. Each
    /// getter calls TorbeLio on every access rather than caching a value in this class.
    /// </summary>
    internal static class ConversionOptions
    {
        #region Conversion Options

        /// <summary>
        /// The getter and setter share this constant, so editing its text changes the stored entry
        /// that both of them read and write. The same holds for every key constant below.
        /// </summary>
        private const string ChangeBitwiseOperatorsKey = "change_bitwise_operators_to_logical_operators";

        /// <summary>
        /// The fallback is true, so the option counts as on until false is stored.
        /// </summary>
        public static bool ChangeBitwiseOperatorsToLogicalOperators
        {
            get { return TorbeLio.GetBool(ChangeBitwiseOperatorsKey, true); }
            set { TorbeLio.SetBool(ChangeBitwiseOperatorsKey, value); }
        }

        private const string VbCrLfConversionKey = "vbcrlf_conversion";
        /// <summary>
        /// The keys spell the enum member names exactly, and the fallback name passed to GetEnum
        /// below is one of them. A member added to VbCrLfConversionMode needs a matching entry here
        /// so that its stored name can be mapped back to a value.
        /// </summary>
        private static readonly Dictionary<string, VbCrLfConversionMode> VbCrLfConversionValues =
            new Dictionary<string, VbCrLfConversionMode>()
                {
                    { "CrLfToBackslashRBackslashN", VbCrLfConversionMode.CrLfToBackslashRBackslashN },
                    { "CrLfToNewLine",              VbCrLfConversionMode.CrLfToNewLine }
                };

        public static VbCrLfConversionMode VbCrLfConversion
        {
            get { return TorbeLio.GetEnum(VbCrLfConversionKey, "CrLfToBackslashRBackslashN", VbCrLfConversionValues); }
            // The setter passes the enum value itself rather than its name, and no map is handed
            // to SetEnum.
            set { TorbeLio.SetEnum(VbCrLfConversionKey, value); }
        }

        private const string ReproduceIntegerOverflowKey = "reproduce_project_integer_overflow_setting";

        public static bool ReproduceProjectIntegerOverflowSetting
        {
            get { return TorbeLio.GetBool(ReproduceIntegerOverflowKey, true); }
            set { TorbeLio.SetBool(ReproduceIntegerOverflowKey, value); }
        }

        private const string ConvertHandlesStrictlyKey = "convert_handles_strictly";

        /// <summary>
        /// This is the master switch for ShouldConvertHandlesStrictly: while it is false, that
        /// method returns false for every field whatever the two options below hold.
        /// </summary>
        public static bool ConvertHandlesStrictly
        {
            get { return TorbeLio.GetBool(ConvertHandlesStrictlyKey, true); }
            set { TorbeLio.SetBool(ConvertHandlesStrictlyKey, value); }
        }

        private const string ApplyToInitializeComponentFieldsKey = "apply_convert_handles_strictly_to_fields_initialized_in_initializecomponent";

        /// <summary>
        /// The fallback is false. When true, ShouldConvertHandlesStrictly skips the
        /// InitializeComponent lookup and answers true for any field once its outer test passes.
        /// </summary>
        public static bool ApplyConvertHandlesStrictlyToInitializeComponentFields
        {
            get { return TorbeLio.GetBool(ApplyToInitializeComponentFieldsKey, false); }
            set { TorbeLio.SetBool(ApplyToInitializeComponentFieldsKey, value); }
        }

        private const string ApplyToDesignerFilesKey = "apply_convert_handles_strictly_to_designer_files";

        /// <summary>
        /// The fallback is false. When true, a project that IsFormsProject reports as a Forms
        /// project still passes the outer test of ShouldConvertHandlesStrictly. Otherwise only
        /// snippet conversions and non-Forms projects pass it.
        /// </summary>
        public static bool ApplyConvertHandlesStrictlyToDesignerFiles
        {
            get { return TorbeLio.GetBool(ApplyToDesignerFilesKey, false); }
            set { TorbeLio.SetBool(ApplyToDesignerFilesKey, value); }
        }

        /// <summary>
        /// Decides per field in two stages. The first is an outer test on the master switch and the
        /// project context. The second is a field test that either accepts every field or rejects
        /// those that InitializeComponentFields reports as initialized in InitializeComponent.
        /// </summary>
        public static bool ShouldConvertHandlesStrictly(string fieldName)
        {
            // The conditions short-circuit. With ConvertHandlesStrictly off, nothing after it is
            // evaluated, and a snippet conversion never consults ProjectTypeDetector. Example:
            // strict on, not a snippet, designer option off and a Forms project gives false for
            // any field.
            if (ConvertHandlesStrictly
                && (App.IsSnippetConversion
                    || ApplyConvertHandlesStrictlyToDesignerFiles
                    || !ProjectTypeDetector.Instance.IsFormsProject(ProjectState.Instance.ProjectPath)))
            {
                // With this option on, fieldName is never examined. With it off, only a field that
                // is not initialized in InitializeComponent gets true. Example: non-Forms project,
                // option off: a field set in InitializeComponent gives false, and a field not set
                // there gives true.
                if (ApplyConvertHandlesStrictlyToInitializeComponentFields)
                    return true;

                if (!InitializeComponentFields.Instance.IsInitializedInInitializeComponent(fieldName))
                    return true;
            }

            // Reached when the outer test fails, or when the field is initialized in
            // InitializeComponent while the InitializeComponent option is off.
            return false;
        }

        /// <summary>
        /// Two keys feed one property: the flag under the first key only chooses which fallback
        /// name is offered when the enum is read under the second key.
        /// </summary>
        private const string IncludeProjectLevelImportsKey = "include_project_level_imports";
        private const string ProjectLevelImportsConversionKey = "project_level_imports_conversion";
        /// <summary>
        /// As with VbCrLfConversionValues, the keys equal the member names. Both fallback names
        /// used by the getter, CodeFileUsingStatements and Ignore, are among them.
        /// </summary>
        private static readonly Dictionary<string, ProjectImportsConversion> ProjectLevelImportsConversionValues =
            new Dictionary<string, ProjectImportsConversion>()
                {
                    { "CodeFileUsingStatements",    ProjectImportsConversion.CodeFileUsingStatements },
                    { "ProjectFileUsingIncludes",   ProjectImportsConversion.ProjectFileUsingIncludes },
                    { "Ignore",                     ProjectImportsConversion.Ignore }
                };

        /// <summary>
        /// The getter falls back on true, and there is no setter. Nothing in this class writes or
        /// removes this key.
        /// </summary>
        private static bool IncludeProjectLevelImports
        {
            get { return TorbeLio.GetBool(IncludeProjectLevelImportsKey, true); }
        }

        public static ProjectImportsConversion ProjectLevelImportsConversion
        {
            get
            {
                // Both branches read the same key; the flag changes only the fallback. Example:
                // flag absent (so true) and no stored enum gives CodeFileUsingStatements. Flag
                // stored false and no stored enum gives Ignore.
                if (IncludeProjectLevelImports)
                    return TorbeLio.GetEnum(ProjectLevelImportsConversionKey, "CodeFileUsingStatements", ProjectLevelImportsConversionValues);

                return TorbeLio.GetEnum(ProjectLevelImportsConversionKey, "Ignore", ProjectLevelImportsConversionValues);
            }
            // Writes only the enum key and leaves the IncludeProjectLevelImports flag as stored.
            // From then on, that flag affects only which fallback accompanies the read.
            set { TorbeLio.SetEnum(ProjectLevelImportsConversionKey, value); }
        }

        private const string UseVerbatimStringsKey = "use_verbatim_strings_instead_of_escaped_chars";

        /// <summary>
        /// The fallback is false.
        /// </summary>
        public static bool UseVerbatimStrings
        {
            get { return TorbeLio.GetBool(UseVerbatimStringsKey, false); }
            set { TorbeLio.SetBool(UseVerbatimStringsKey, value); }
        }

        private const string MoveFollowingInitializationKey = "move_following_initialization_to_variable_declaration";

        public static bool MoveFollowingInitializationToDeclaration
        {
            get { return TorbeLio.GetBool(MoveFollowingInitializationKey, true); }
            set { TorbeLio.SetBool(MoveFollowingInitializationKey, value); }
        }

        private const string CommentUnusedLocalsKey = "comment_unused_local_variables";

        public static bool CommentUnusedLocalVariables
        {
            get { return TorbeLio.GetBool(CommentUnusedLocalsKey, false); }
            set { TorbeLio.SetBool(CommentUnusedLocalsKey, value); }
        }

        /// <summary>
        /// This key is separate from CommentUnusedLocalVariables. Each is read on its own here, and
        /// nothing in this class keeps both from being true at once.
        /// </summary>
        private const string RemoveUnusedLocalsKey = "remove_unused_local_variables";

        public static bool RemoveUnusedLocalVariables
        {
            get { return TorbeLio.GetBool(RemoveUnusedLocalsKey, false); }
            set { TorbeLio.SetBool(RemoveUnusedLocalsKey, value); }
        }

        private const string ConvertLocalsToActualTypeKey = "convert_initialized_local_object_variables_to_actual_type";

        public static bool ConvertInitializedLocalObjectsToActualType
        {
            get { return TorbeLio.GetBool(ConvertLocalsToActualTypeKey, false); }
            set { TorbeLio.SetBool(ConvertLocalsToActualTypeKey, value); }
        }

        private const string ConvertLocalsToVarKey = "convert_initialized_local_object_variables_to_var";

        /// <summary>
        /// This key is independent of ConvertInitializedLocalObjectsToActualType. Both fall back on
        /// false, and this class does not relate the two.
        /// </summary>
        public static bool ConvertInitializedLocalObjectsToVar
        {
            get { return TorbeLio.GetBool(ConvertLocalsToVarKey, false); }
            set { TorbeLio.SetBool(ConvertLocalsToVarKey, value); }
        }

        private const string IncludeVBProjectReferenceKey = "include_vb_project_reference";

        /// <summary>
        /// The fallback is true, as it is for IncludeMyComputerHelperFile below.
        /// </summary>
        public static bool IncludeVBProjectReference
        {
            get { return TorbeLio.GetBool(IncludeVBProjectReferenceKey, true); }
            set { TorbeLio.SetBool(IncludeVBProjectReferenceKey, value); }
        }

        private const string IncludeMyComputerHelperKey = "include_mycomputer_helper_file";

        public static bool IncludeMyComputerHelperFile
        {
            get { return TorbeLio.GetBool(IncludeMyComputerHelperKey, true); }
            set { TorbeLio.SetBool(IncludeMyComputerHelperKey, value); }
        }

        private const string StartLinqOnNewLineKey = "start_linq_queries_on_new_line";

        /// <summary>
        /// The two LINQ layout flags are independent: this one falls back on false and
        /// BreakLinqQueriesOnKeywords falls back on true.
        /// </summary>
        public static bool StartLinqQueriesOnNewLine
        {
            get { return TorbeLio.GetBool(StartLinqOnNewLineKey, false); }
            set { TorbeLio.SetBool(StartLinqOnNewLineKey, value); }
        }

        private const string BreakLinqOnKeywordsKey = "break_linq_queries_on_keywords";

        public static bool BreakLinqQueriesOnKeywords
        {
            get { return TorbeLio.GetBool(BreakLinqOnKeywordsKey, true); }
            set { TorbeLio.SetBool(BreakLinqOnKeywordsKey, value); }
        }

        private const string SuppressCaseAdjustmentsKey = "suppress_case_adjustments";

        public static bool SuppressCaseAdjustments
        {
            get { return TorbeLio.GetBool(SuppressCaseAdjustmentsKey, false); }
            set { TorbeLio.SetBool(SuppressCaseAdjustmentsKey, value); }
        }

        private const string SuppressCastingKey = "suppress_casting";

        public static bool SuppressCasting
        {
            get { return TorbeLio.GetBool(SuppressCastingKey, false); }
            set { TorbeLio.SetBool(SuppressCastingKey, value); }
        }

        private const string ExplicitInterfaceImplementationKey = "explicit_interface_implementation";

        public static bool ExplicitInterfaceImplementation
        {
            get { return TorbeLio.GetBool(ExplicitInterfaceImplementationKey, false); }
            set { TorbeLio.SetBool(ExplicitInterfaceImplementationKey, value); }
        }

        private const string ConvertNumericCastsStrictlyKey = "convert_vb_numeric_casts_strictly";

        public static bool ConvertVBNumericCastsStrictly
        {
            get { return TorbeLio.GetBool(ConvertNumericCastsStrictlyKey, false); }
            set { TorbeLio.SetBool(ConvertNumericCastsStrictlyKey, value); }
        }

        #endregion Conversion Options

        #region String Function Conversion Option

        /// <summary>
        /// No setter writes either umbrella key. They are read only as fallbacks by the
        /// per-function getters, and RemoveDeprecatedSettings deletes them.
        /// </summary>
        private const string ConvertStringFunctionsKey = "convert_string_functions";
        private const string StrictStringFunctionCallsKey = "strict_conversion_of_string_function_calls";

        // deprecated settings, replaced by the per-function options below
        public static void RemoveDeprecatedSettings()
        {
            // Store each per-function value as currently resolved, so umbrella choices carry over.
            ConvertAscW = ConvertAscW; ConvertChrW = ConvertChrW; ConvertFormat = ConvertFormat;
            // Each self-assignment runs the getter, which resolves the umbrella fallback, and then
            // the setter, which stores that result under the per-function key. Example:
            // convert_string_functions is stored false and there is no convert_left entry.
            // ConvertLeft reads false and writes false to convert_left, so it stays false after
            // the umbrella is removed instead of falling back to true.
            ConvertFormatCurrency = ConvertFormatCurrency; ConvertFormatDateTime = ConvertFormatDateTime;
            ConvertFormatNumber = ConvertFormatNumber; ConvertGetChar = ConvertGetChar; ConvertInStr = ConvertInStr;
            ConvertInStrRev = ConvertInStrRev; ConvertJoin = ConvertJoin; ConvertLCase = ConvertLCase;
            ConvertLeft = ConvertLeft; ConvertLen = ConvertLen; ConvertLTrim = ConvertLTrim; ConvertMid = ConvertMid;
            ConvertReplace = ConvertReplace; ConvertRight = ConvertRight; ConvertRTrim = ConvertRTrim;
            ConvertSpace = ConvertSpace; ConvertSplit = ConvertSplit; ConvertStrComp = ConvertStrComp;
            ConvertStrDup = ConvertStrDup; ConvertTrim = ConvertTrim; ConvertUCase = ConvertUCase;
            // The null-coalescing and helper-method flags fall back on StrictStringFunctionCalls,
            // so they are stored as well before that key is removed.
            ConvertInStrUsingNullCoalescing = ConvertInStrUsingNullCoalescing;
            ConvertInStrRevUsingNullCoalescing = ConvertInStrRevUsingNullCoalescing;
            ConvertLCaseUsingNullCoalescing = ConvertLCaseUsingNullCoalescing;
            ConvertLenUsingNullCoalescing = ConvertLenUsingNullCoalescing;
            ConvertLTrimUsingNullCoalescing = ConvertLTrimUsingNullCoalescing;
            ConvertRTrimUsingNullCoalescing = ConvertRTrimUsingNullCoalescing;
            ConvertSplitUsingNullCoalescing = ConvertSplitUsingNullCoalescing;
            ConvertTrimUsingNullCoalescing = ConvertTrimUsingNullCoalescing;
            ConvertUCaseUsingNullCoalescing = ConvertUCaseUsingNullCoalescing;
            ConvertLeftUsingHelperMethod = ConvertLeftUsingHelperMethod;
            ConvertMidUsingHelperMethod = ConvertMidUsingHelperMethod;
            ConvertReplaceUsingHelperMethod = ConvertReplaceUsingHelperMethod;
            ConvertRightUsingHelperMethod = ConvertRightUsingHelperMethod;
            // The date flags fall back on ConvertDateFunctions. ConvertDateDiff is not in this
            // list: its fallback is a constant true rather than that umbrella, so removing the
            // umbrella does not change what it reads.
            ConvertDateAdd = ConvertDateAdd; ConvertDatePart = ConvertDatePart; ConvertDateValue = ConvertDateValue;
            ConvertDay = ConvertDay; ConvertHour = ConvertHour; ConvertMinute = ConvertMinute;
            ConvertMonth = ConvertMonth; ConvertNow = ConvertNow; ConvertSecond = ConvertSecond;
            ConvertToday = ConvertToday; ConvertYear = ConvertYear;
            // The removals must come after all the assignments above. If they ran first, each
            // getter would fall back on the hard-coded umbrella defaults (true for string and date
            // functions, false for strict calls) instead of the user's stored umbrella choice.
            TorbeLio.Remove(ConvertStringFunctionsKey);
            TorbeLio.Remove(StrictStringFunctionCallsKey);
            // ConvertDateFunctionsKey is declared further down in the date region. A C# constant
            // can be used before its declaration in the class.
            TorbeLio.Remove(ConvertDateFunctionsKey);
        }

        /// <summary>
        /// This is the umbrella fallback for the 24 base per-function flags, ConvertAscW through
        /// ConvertUCase. It falls back on true itself, so with nothing stored every one of those
        /// flags reads true.
        /// </summary>
        private static bool ConvertStringFunctions
        {
            get { return TorbeLio.GetBool(ConvertStringFunctionsKey, true); }
        }
        /// <summary>
        /// This is the umbrella fallback for the nine UsingNullCoalescing flags and the four
        /// UsingHelperMethod flags. It falls back on false, so with nothing stored those variants
        /// read false.
        /// </summary>
        private static bool StrictStringFunctionCalls
        {
            get { return TorbeLio.GetBool(StrictStringFunctionCallsKey, false); }
        }

        private const string ConvertAscWKey = "convert_ascw";

        public static bool ConvertAscW
        {
            // The argument is evaluated before GetBool runs, so the umbrella key is read on every
            // call, even when convert_ascw is already stored. The same holds for each per-function
            // getter below.
            get { return TorbeLio.GetBool(ConvertAscWKey, ConvertStringFunctions); }
            set { TorbeLio.SetBool(ConvertAscWKey, value); }
        }

        private const string ConvertChrWKey = "convert_chrw";

        public static bool ConvertChrW
        {
            get { return TorbeLio.GetBool(ConvertChrWKey, ConvertStringFunctions); }
            set { TorbeLio.SetBool(ConvertChrWKey, value); }
        }

        private const string ConvertFormatKey = "convert_format";

        public static bool ConvertFormat
        {
            get { return TorbeLio.GetBool(ConvertFormatKey, ConvertStringFunctions); }
            set { TorbeLio.SetBool(ConvertFormatKey, value); }
        }

        private const string ConvertFormatCurrencyKey = "convert_formatcurrency";

        public static bool ConvertFormatCurrency
        {
            get { return TorbeLio.GetBool(ConvertFormatCurrencyKey, ConvertStringFunctions); }
            set { TorbeLio.SetBool(ConvertFormatCurrencyKey, value); }
        }

        private const string ConvertFormatDateTimeKey = "convert_formatdatetime";

        public static bool ConvertFormatDateTime
        {
            get { return TorbeLio.GetBool(ConvertFormatDateTimeKey, ConvertStringFunctions); }
            set { TorbeLio.SetBool(ConvertFormatDateTimeKey, value); }
        }

        private const string ConvertFormatNumberKey = "convert_formatnumber";

        public static bool ConvertFormatNumber
        {
            get { return TorbeLio.GetBool(ConvertFormatNumberKey, ConvertStringFunctions); }
            set { TorbeLio.SetBool(ConvertFormatNumberKey, value); }
        }

        private const string ConvertGetCharKey = "convert_getchar";

        public static bool ConvertGetChar
        {
            get { return TorbeLio.GetBool(ConvertGetCharKey, ConvertStringFunctions); }
            set { TorbeLio.SetBool(ConvertGetCharKey, value); }
        }

        private const string ConvertInStrKey = "convert_instr";

        public static bool ConvertInStr
        {
            get { return TorbeLio.GetBool(ConvertInStrKey, ConvertStringFunctions); }
            set { TorbeLio.SetBool(ConvertInStrKey, value); }
        }

        private const string ConvertInStrNullCoalescingKey = "convert_instr_using_null_coalescing";

        /// <summary>
        /// This variant is independent of ConvertInStr: its getter never reads convert_instr, so it
        /// can be stored true while the base flag is false.
        /// </summary>
        public static bool ConvertInStrUsingNullCoalescing
        {
            get { return TorbeLio.GetBool(ConvertInStrNullCoalescingKey, StrictStringFunctionCalls); }
            set { TorbeLio.SetBool(ConvertInStrNullCoalescingKey, value); }
        }

        private const string ConvertInStrRevKey = "convert_instrrev";

        public static bool ConvertInStrRev
        {
            get { return TorbeLio.GetBool(ConvertInStrRevKey, ConvertStringFunctions); }
            set { TorbeLio.SetBool(ConvertInStrRevKey, value); }
        }

        private const string ConvertInStrRevNullCoalescingKey = "convert_instrrev_using_null_coalescing";

        public static bool ConvertInStrRevUsingNullCoalescing
        {
            get { return TorbeLio.GetBool(ConvertInStrRevNullCoalescingKey, StrictStringFunctionCalls); }
            set { TorbeLio.SetBool(ConvertInStrRevNullCoalescingKey, value); }
        }

        private const string ConvertJoinKey = "convert_join";

        public static bool ConvertJoin
        {
            get { return TorbeLio.GetBool(ConvertJoinKey, ConvertStringFunctions); }
            set { TorbeLio.SetBool(ConvertJoinKey, value); }
        }

        private const string ConvertLCaseKey = "convert_lcase";

        public static bool ConvertLCase
        {
            get { return TorbeLio.GetBool(ConvertLCaseKey, ConvertStringFunctions); }
            set { TorbeLio.SetBool(ConvertLCaseKey, value); }
        }

        private const string ConvertLCaseNullCoalescingKey = "convert_lcase_using_null_coalescing";

        public static bool ConvertLCaseUsingNullCoalescing
        {
            get { return TorbeLio.GetBool(ConvertLCaseNullCoalescingKey, StrictStringFunctionCalls); }
            set { TorbeLio.SetBool(ConvertLCaseNullCoalescingKey, value); }
        }

        private const string ConvertLeftKey = "convert_left";

        public static bool ConvertLeft
        {
            get { return TorbeLio.GetBool(ConvertLeftKey, ConvertStringFunctions); }
            set { TorbeLio.SetBool(ConvertLeftKey, value); }
        }

        private const string ConvertLeftHelperKey = "convert_left_using_helper_method";

        /// <summary>
        /// Like the null-coalescing variants, this helper-method flag falls back on
        /// StrictStringFunctionCalls, not on ConvertStringFunctions.
        /// </summary>
        public static bool ConvertLeftUsingHelperMethod
        {
            get { return TorbeLio.GetBool(ConvertLeftHelperKey, StrictStringFunctionCalls); }
            set { TorbeLio.SetBool(ConvertLeftHelperKey, value); }
        }

        private const string ConvertLenKey = "convert_len";

        public static bool ConvertLen
        {
            get { return TorbeLio.GetBool(ConvertLenKey, ConvertStringFunctions); }
            set { TorbeLio.SetBool(ConvertLenKey, value); }
        }

        private const string ConvertLenNullCoalescingKey = "convert_len_using_null_coalescing";

        public static bool ConvertLenUsingNullCoalescing
        {
            get { return TorbeLio.GetBool(ConvertLenNullCoalescingKey, StrictStringFunctionCalls); }
            set { TorbeLio.SetBool(ConvertLenNullCoalescingKey, value); }
        }

        private const string ConvertLTrimKey = "convert_ltrim";

        public static bool ConvertLTrim
        {
            get { return TorbeLio.GetBool(ConvertLTrimKey, ConvertStringFunctions); }
            set { TorbeLio.SetBool(ConvertLTrimKey, value); }
        }

        private const string ConvertLTrimNullCoalescingKey = "convert_ltrim_using_null_coalescing";

        public static bool ConvertLTrimUsingNullCoalescing
        {
            get { return TorbeLio.GetBool(ConvertLTrimNullCoalescingKey, StrictStringFunctionCalls); }
            set { TorbeLio.SetBool(ConvertLTrimNullCoalescingKey, value); }
        }

        private const string ConvertMidKey = "convert_mid";

        public static bool ConvertMid
        {
            get { return TorbeLio.GetBool(ConvertMidKey, ConvertStringFunctions); }
            set { TorbeLio.SetBool(ConvertMidKey, value); }
        }

        private const string ConvertMidHelperKey = "convert_mid_using_helper_method";

        public static bool ConvertMidUsingHelperMethod
        {
            get { return TorbeLio.GetBool(ConvertMidHelperKey, StrictStringFunctionCalls); }
            set { TorbeLio.SetBool(ConvertMidHelperKey, value); }
        }

        private const string ConvertReplaceKey = "convert_replace";

        public static bool ConvertReplace
        {
            get { return TorbeLio.GetBool(ConvertReplaceKey, ConvertStringFunctions); }
            set { TorbeLio.SetBool(ConvertReplaceKey, value); }
        }

        private const string ConvertReplaceHelperKey = "convert_replace_using_helper_method";

        public static bool ConvertReplaceUsingHelperMethod
        {
            get { return TorbeLio.GetBool(ConvertReplaceHelperKey, StrictStringFunctionCalls); }
            set { TorbeLio.SetBool(ConvertReplaceHelperKey, value); }
        }

        private const string ConvertRightKey = "convert_right";

        public static bool ConvertRight
        {
            get { return TorbeLio.GetBool(ConvertRightKey, ConvertStringFunctions); }
            set { TorbeLio.SetBool(ConvertRightKey, value); }
        }

        private const string ConvertRightHelperKey = "convert_right_using_helper_method";

        /// <summary>
        /// This is the last of the four helper-method flags (Left, Mid, Replace, Right).
        /// RemoveDeprecatedSettings re-stores all four.
        /// </summary>
        public static bool ConvertRightUsingHelperMethod
        {
            get { return TorbeLio.GetBool(ConvertRightHelperKey, StrictStringFunctionCalls); }
            set { TorbeLio.SetBool(ConvertRightHelperKey, value); }
        }

        private const string ConvertRTrimKey = "convert_rtrim";

        public static bool ConvertRTrim
        {
            get { return TorbeLio.GetBool(ConvertRTrimKey, ConvertStringFunctions); }
            set { TorbeLio.SetBool(ConvertRTrimKey, value); }
        }

        private const string ConvertRTrimNullCoalescingKey = "convert_rtrim_using_null_coalescing";

        public static bool ConvertRTrimUsingNullCoalescing
        {
            get { return TorbeLio.GetBool(ConvertRTrimNullCoalescingKey, StrictStringFunctionCalls); }
            set { TorbeLio.SetBool(ConvertRTrimNullCoalescingKey, value); }
        }

        private const string ConvertSpaceKey = "convert_space";

        /// <summary>
        /// Space, like AscW, ChrW, GetChar, Join, StrComp, StrDup and the four Format flags, has
        /// only a base flag here and no strict variant.
        /// </summary>
        public static bool ConvertSpace
        {
            get { return TorbeLio.GetBool(ConvertSpaceKey, ConvertStringFunctions); }
            set { TorbeLio.SetBool(ConvertSpaceKey, value); }
        }

        private const string ConvertSplitKey = "convert_split";

        public static bool ConvertSplit
        {
            get { return TorbeLio.GetBool(ConvertSplitKey, ConvertStringFunctions); }
            set { TorbeLio.SetBool(ConvertSplitKey, value); }
        }

        private const string ConvertSplitNullCoalescingKey = "convert_split_using_null_coalescing";

        public static bool ConvertSplitUsingNullCoalescing
        {
            get { return TorbeLio.GetBool(ConvertSplitNullCoalescingKey, StrictStringFunctionCalls); }
            set { TorbeLio.SetBool(ConvertSplitNullCoalescingKey, value); }
        }

        private const string ConvertStrCompKey = "convert_strcomp";

        public static bool ConvertStrComp
        {
            get { return TorbeLio.GetBool(ConvertStrCompKey, ConvertStringFunctions); }
            set { TorbeLio.SetBool(ConvertStrCompKey, value); }
        }

        private const string ConvertStrDupKey = "convert_strdup";

        public static bool ConvertStrDup
        {
            get { return TorbeLio.GetBool(ConvertStrDupKey, ConvertStringFunctions); }
            set { TorbeLio.SetBool(ConvertStrDupKey, value); }
        }

        private const string ConvertTrimKey = "convert_trim";

        public static bool ConvertTrim
        {
            get { return TorbeLio.GetBool(ConvertTrimKey, ConvertStringFunctions); }
            set { TorbeLio.SetBool(ConvertTrimKey, value); }
        }

        private const string ConvertTrimNullCoalescingKey = "convert_trim_using_null_coalescing";

        public static bool ConvertTrimUsingNullCoalescing
        {
            get { return TorbeLio.GetBool(ConvertTrimNullCoalescingKey, StrictStringFunctionCalls); }
            set { TorbeLio.SetBool(ConvertTrimNullCoalescingKey, value); }
        }

        private const string ConvertUCaseKey = "convert_ucase";

        public static bool ConvertUCase
        {
            get { return TorbeLio.GetBool(ConvertUCaseKey, ConvertStringFunctions); }
            set { TorbeLio.SetBool(ConvertUCaseKey, value); }
        }

        private const string ConvertUCaseNullCoalescingKey = "convert_ucase_using_null_coalescing";

        /// <summary>
        /// This is the last of the nine null-coalescing flags. AddNullCoalescing below is the only
        /// method in this class that emits the ?? string.Empty form.
        /// </summary>
        public static bool ConvertUCaseUsingNullCoalescing
        {
            get { return TorbeLio.GetBool(ConvertUCaseNullCoalescingKey, StrictStringFunctionCalls); }
            set { TorbeLio.SetBool(ConvertUCaseNullCoalescingKey, value); }
        }

        #endregion String Function Conversion Options

        #region DateTime and Year and Month Function Conversion Options

        private const string ConvertDateFunctionsKey = "convert_date_functions";

        /// <summary>
        /// Private and getter only, with a fallback of true. It is the fallback for all eleven date
        /// flags except ConvertDateDiff.
        /// </summary>
        private static bool ConvertDateFunctions
        {
            get { return TorbeLio.GetBool(ConvertDateFunctionsKey, true); }
        }

        private const string ConvertDateAddKey = "convert_dateadd";

        public static bool ConvertDateAdd
        {
            get { return TorbeLio.GetBool(ConvertDateAddKey, ConvertDateFunctions); }
            set { TorbeLio.SetBool(ConvertDateAddKey, value); }
        }

        private const string ConvertDateDiffKey = "convert_datediff_function";

        /// <summary>
        /// The fallback is a constant true rather than ConvertDateFunctions, so a stored date
        /// umbrella never affects this flag.
        /// </summary>
        public static bool ConvertDateDiff
        {
            get { return TorbeLio.GetBool(ConvertDateDiffKey, true); }
            set { TorbeLio.SetBool(ConvertDateDiffKey, value); }
        }

        private const string ConvertDatePartKey = "convert_datepart";

        public static bool ConvertDatePart
        {
            get { return TorbeLio.GetBool(ConvertDatePartKey, ConvertDateFunctions); }
            set { TorbeLio.SetBool(ConvertDatePartKey, value); }
        }

        private const string ConvertDateValueKey = "convert_datevalue";

        public static bool ConvertDateValue
        {
            get { return TorbeLio.GetBool(ConvertDateValueKey, ConvertDateFunctions); }
            set { TorbeLio.SetBool(ConvertDateValueKey, value); }
        }

        private const string ConvertDayKey = "convert_day";

        public static bool ConvertDay
        {
            get { return TorbeLio.GetBool(ConvertDayKey, ConvertDateFunctions); }
            set { TorbeLio.SetBool(ConvertDayKey, value); }
        }

        private const string ConvertHourKey = "convert_hour";

        public static bool ConvertHour
        {
            get { return TorbeLio.GetBool(ConvertHourKey, ConvertDateFunctions); }
            set { TorbeLio.SetBool(ConvertHourKey, value); }
        }

        private const string ConvertMinuteKey = "convert_minute";

        public static bool ConvertMinute
        {
            get { return TorbeLio.GetBool(ConvertMinuteKey, ConvertDateFunctions); }
            set { TorbeLio.SetBool(ConvertMinuteKey, value); }
        }

        private const string ConvertMonthKey = "convert_month";

        public static bool ConvertMonth
        {
            get { return TorbeLio.GetBool(ConvertMonthKey, ConvertDateFunctions); }
            set { TorbeLio.SetBool(ConvertMonthKey, value); }
        }

        private const string ConvertNowKey = "convert_now";

        public static bool ConvertNow
        {
            get { return TorbeLio.GetBool(ConvertNowKey, ConvertDateFunctions); }
            set { TorbeLio.SetBool(ConvertNowKey, value); }
        }

        private const string ConvertSecondKey = "convert_second";

        public static bool ConvertSecond
        {
            get { return TorbeLio.GetBool(ConvertSecondKey, ConvertDateFunctions); }
            set { TorbeLio.SetBool(ConvertSecondKey, value); }
        }

        private const string ConvertTodayKey = "convert_today";

        public static bool ConvertToday
        {
            get { return TorbeLio.GetBool(ConvertTodayKey, ConvertDateFunctions); }
            set { TorbeLio.SetBool(ConvertTodayKey, value); }
        }

        private const string ConvertYearKey = "convert_year";

        public static bool ConvertYear
        {
            get { return TorbeLio.GetBool(ConvertYearKey, ConvertDateFunctions); }
            set { TorbeLio.SetBool(ConvertYearKey, value); }
        }

        #endregion DateTime and Year and Month Function Conversion Option

        #region String Comparison Conversion Option

        private const string StrictStringComparisonsKey = "strict_conversion_of_string_comparisons";

        /// <summary>
        /// The fallback is false.
        /// </summary>
        public static bool StrictStringComparisons
        {
            get { return TorbeLio.GetBool(StrictStringComparisonsKey, false); }
            set { TorbeLio.SetBool(StrictStringComparisonsKey, value); }
        }

        /// <summary>
        /// Returns the expression text unchanged when StringUtils.StartsWith reports that it begins
        /// with Convert.ToString( (with or without the System. prefix), or when
        /// ExpressionUtils.IsStringLiteral accepts it. Otherwise it appends ?? string.Empty.
        /// Example: name gives (name ?? string.Empty) when parenthesize is true and name ??
        /// string.Empty when it is false.
        /// </summary>
        public static string AddNullCoalescing(string expression, bool parenthesize)
        {
            if (StringUtils.StartsWith(expression, "Convert.ToString(")
                    || StringUtils.StartsWith(expression, "System.Convert.ToString("))
                return expression;

            if (ExpressionUtils.IsStringLiteral(expression)) return expression;

            // ?? binds more loosely than member access and the arithmetic and comparison
            // operators. The parentheses are needed whenever the result is followed by something
            // like .Length or sits inside a larger expression. Unwrapped, s ?? string.Empty.Length
            // would apply Length to string.Empty.
            if (parenthesize)
                return "(" + expression + " ?? string.Empty)";

            // The bare form fits only where nothing binds to the result afterwards.
            return expression + " ?? string.Empty";
        }

        #endregion String Comparison Conversion Option

        #region Value Type Function Conversion Options

        private const string ConvertValKey = "convert_val_function";

        /// <summary>
        /// These three value-function flags fall back on a constant true and have no umbrella key,
        /// so RemoveDeprecatedSettings leaves them alone.
        /// </summary>
        public static bool ConvertVal
        {
            get { return TorbeLio.GetBool(ConvertValKey, true); }
            set { TorbeLio.SetBool(ConvertValKey, value); }
        }

        private const string ConvertIsNumericKey = "convert_isnumeric_function";

        public static bool ConvertIsNumeric
        {
            get { return TorbeLio.GetBool(ConvertIsNumericKey, true); }
            set { TorbeLio.SetBool(ConvertIsNumericKey, value); }
        }

        private const string ConvertIsDateKey = "convert_isdate_function";

        public static bool ConvertIsDate
        {
            get { return TorbeLio.GetBool(ConvertIsDateKey, true); }
            set { TorbeLio.SetBool(ConvertIsDateKey, value); }
        }

        #endregion Value Type Function Conversion Options

        #region Warning Level

        private const string WarningLevelKey = "warning_level";

        /// <summary>
        /// This is a plain int with a fallback of 1, read through GetInt. Neither accessor checks a
        /// range; the setter hands any int straight to SetInt.
        /// </summary>
        public static int WarningLevel
        {
            get { return TorbeLio.GetInt(WarningLevelKey, 1); }
            set { TorbeLio.SetInt(WarningLevelKey, value); }
        }

        #endregion Warning Level

        private const string NullableShortSyntaxKey = "nullable_short_syntax";

        /// <summary>
        /// The fallback is true.
        /// </summary>
        public static bool UseNullableShortSyntax
        {
            get { return TorbeLio.GetBool(NullableShortSyntaxKey, true); }
            set { TorbeLio.SetBool(NullableShortSyntaxKey, value); }
        }
    }
}
