/*
 * Holds the option key strings as private constants, a static Flags table keyed by string, and one
 * query, ShouldConvertHandlesStrictly, that returns a bool for a file name. Each key is a
 * lowercase snake_case literal, and since the class is static and partial, every part of
 * ConversionOptions shares these constants and Flags. The query reads static state held by other
 * types: it waits on global::App._g3, then uses _g4050 and _g4052 to choose between a global
 * numeric value, Module1.dql, and a per-file test. Until some code sets App._g3 to true, a call
 * that passes the first check does not return.
 */
using System.Collections.Generic;

namespace Options
{
    public static partial class ConversionOptions
    {
        /// <summary>
        /// Each literal is the constant's name split into lowercase words joined by underscores;
        /// this pair for snippets differs only in strict versus infer.
        /// </summary>
        private const string AssumeOptionStrictOnForSnippets = "assume_option_strict_on_for_snippets";
        private const string AssumeOptionInferOnForSnippets = "assume_option_infer_on_for_snippets";
        private const string SelfAssignmentPostfix = "self_assignment_postfix";
        private const string InsertForLoopEndingConditionVariable = "insert_for_loop_ending_condition_variable";
        private const string IncludeProjectsOutsideOfSolutionFolder = "include_projects_outside_of_solution_folder";
        private const string AddRootNamespaceToFiles = "add_root_namespace_to_files";
        private const string AddRootNamespaceAsFileScopedIfPossible = "add_root_namespace_as_file_scoped_if_possible";
        private const string ChangeBitwiseOperatorsToLogicalOperators = "change_bitwise_operators_to_logical_operators";
        private const string ConvertVbCollection = "convert_vb_collection";
        private const string ReproduceProjectIntegerOverflowSetting = "reproduce_project_integer_overflow_setting";
        private const string ConvertHandlesStrictly = "convert_handles_strictly";
        /// <summary>
        /// The literal writes the method name as one lowercase word, initializecomponent, unlike
        /// the constant's split name, so any code matching this key must use that exact spelling.
        /// </summary>
        private const string ApplyConvertHandlesStrictlyToFieldsInitializedInInitializeComponent = "apply_convert_handles_strictly_to_fields_initialized_in_initializecomponent";
        private const string ApplyConvertHandlesStrictlyToDesignerFiles = "apply_convert_handles_strictly_to_designer_files";
        /// <summary>
        /// Being static readonly, the reference can be set only in a field initializer or the
        /// static constructor of ConversionOptions, across all its partial parts; the dictionary's
        /// entries can still be added or removed afterwards.
        /// </summary>
        private static readonly Dictionary<string, _g4027> Flags;
        private const string ProjectLevelImportsConversion = "project_level_imports_conversion";
        private const string UseVerbatimStringsInsteadOfEscapedChars = "use_verbatim_strings_instead_of_escaped_chars";
        private const string CommentUnusedLocalVariables = "comment_unused_local_variables";
        private const string RemoveUnusedLocalVariables = "remove_unused_local_variables";
        private const string ConvertInitializedLocalObjectVariablesToActualType = "convert_initialized_local_object_variables_to_actual_type";
        private const string ConvertInitializedLocalObjectVariablesToVar = "convert_initialized_local_object_variables_to_var";
        private const string IncludeVbProjectReference = "include_vb_project_reference";
        /// <summary>
        /// The product word is written as one lowercase word, mycomputer, in the key.
        /// </summary>
        private const string IncludeMyComputerHelperFile = "include_mycomputer_helper_file";
        private const string StartLinqQueriesOnNewLine = "start_linq_queries_on_new_line";
        private const string BreakLinqQueriesOnKeywords = "break_linq_queries_on_keywords";
        private const string SuppressCaseAdjustments = "suppress_case_adjustments";
        private const string SuppressCasting = "suppress_casting";
        private const string ExplicitInterfaceImplementation = "explicit_interface_implementation";
        private const string ConvertVbNumericCastsStrictly = "convert_vb_numeric_casts_strictly";
        private const string ConvertAscW = "convert_ascw";
        private const string ConvertChrW = "convert_chrw";
        private const string ConvertFormat = "convert_format";
        private const string ConvertFormatCurrency = "convert_formatcurrency";
        private const string ConvertFormatDateTime = "convert_formatdatetime";
        private const string ConvertFormatNumber = "convert_formatnumber";
        private const string ConvertGetChar = "convert_getchar";
        /// <summary>
        /// Several functions have two keys: a base key and a variant ending in
        /// _using_null_coalescing or _using_helper_method, as convert_instr and
        /// convert_instr_using_null_coalescing show here.
        /// </summary>
        private const string ConvertInStr = "convert_instr";
        private const string ConvertInStrUsingNullCoalescing = "convert_instr_using_null_coalescing";
        private const string ConvertInStrRev = "convert_instrrev";
        private const string ConvertInStrRevUsingNullCoalescing = "convert_instrrev_using_null_coalescing";
        private const string ConvertJoin = "convert_join";
        private const string ConvertLCase = "convert_lcase";
        private const string ConvertLCaseUsingNullCoalescing = "convert_lcase_using_null_coalescing";
        private const string ConvertLeft = "convert_left";
        private const string ConvertLeftUsingHelperMethod = "convert_left_using_helper_method";
        private const string ConvertLen = "convert_len";
        private const string ConvertLenUsingNullCoalescing = "convert_len_using_null_coalescing";
        private const string ConvertLTrim = "convert_ltrim";
        private const string ConvertLTrimUsingNullCoalescing = "convert_ltrim_using_null_coalescing";
        private const string ConvertMid = "convert_mid";
        private const string ConvertMidUsingHelperMethod = "convert_mid_using_helper_method";
        private const string ConvertReplace = "convert_replace";
        private const string ConvertReplaceUsingHelperMethod = "convert_replace_using_helper_method";
        private const string ConvertRight = "convert_right";
        private const string ConvertRightUsingHelperMethod = "convert_right_using_helper_method";
        private const string ConvertRTrim = "convert_rtrim";
        private const string ConvertRTrimUsingNullCoalescing = "convert_rtrim_using_null_coalescing";
        private const string ConvertSpace = "convert_space";
        private const string ConvertSplit = "convert_split";
        private const string ConvertSplitUsingNullCoalescing = "convert_split_using_null_coalescing";
        private const string ConvertStrComp = "convert_strcomp";
        private const string ConvertStrDup = "convert_strdup";
        private const string ConvertTrim = "convert_trim";
        private const string ConvertTrimUsingNullCoalescing = "convert_trim_using_null_coalescing";
        private const string ConvertUCase = "convert_ucase";
        private const string ConvertUCaseUsingNullCoalescing = "convert_ucase_using_null_coalescing";
        /// <summary>
        /// Keys from here to convert_year name date and time functions; convert_datediff_function
        /// keeps a _function suffix, as do the Val, IsNumeric and IsDate keys below.
        /// </summary>
        private const string ConvertDateAdd = "convert_dateadd";
        private const string ConvertDateDiffFunction = "convert_datediff_function";
        private const string ConvertDatePart = "convert_datepart";
        private const string ConvertDateValue = "convert_datevalue";
        private const string ConvertDay = "convert_day";
        private const string ConvertHour = "convert_hour";
        private const string ConvertMinute = "convert_minute";
        private const string ConvertMonth = "convert_month";
        private const string ConvertNow = "convert_now";
        private const string ConvertSecond = "convert_second";
        private const string ConvertToday = "convert_today";
        private const string ConvertYear = "convert_year";
        private const string StrictConversionOfStringComparisons = "strict_conversion_of_string_comparisons";
        private const string ConvertValFunction = "convert_val_function";
        private const string ConvertIsNumericFunction = "convert_isnumeric_function";
        private const string ConvertIsDateFunction = "convert_isdate_function";
        private const string WarningLevel = "warning_level";
        private const string NullableShortSyntax = "nullable_short_syntax";

        /// <summary>
        /// fileName matters only on the path where _g4050 is true and _g4052 is false; on every
        /// other path the answer comes from static state alone.
        /// </summary>
        public static bool ShouldConvertHandlesStrictly(string fileName)
        {
            // When _g4050 is false the result is false for every fileName, and no waiting happens.
            if (_g4050)
            {
                // The loop body is empty, so execution stays here until global::App._g3 reads
                // true; the checks below run only after that flag is set.
                while (!global::App._g3)
                {
                }
                // _g4052 picks the global answer: a nonzero Module1.dql gives true, so dql 3
                // yields true and dql 0 yields false, with fileName ignored.
                if (_g4052)
                    return global::Module1.dql != 0;
                // Otherwise the per-file test decides, inverted: if _g4627._g3910._g4685 returns
                // true for the name, the method returns false, and a false result gives true.
                return !global::_g4627._g3910._g4685(fileName);
            }
            return false;
        }
    }
}
