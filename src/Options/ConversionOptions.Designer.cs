namespace Options
{
	internal static partial class ConversionOptions
	{
		private const string AddRootNamespaceToFilesKey = "add_root_namespace_to_files";

		public static bool AddRootNamespaceToFiles
		{
			get { return TorbeLio.GetBoolean(AddRootNamespaceToFilesKey, true); }
			set { TorbeLio.SetBoolean(AddRootNamespaceToFilesKey, value); }
		}

		private const string ChangeBitwiseOperatorsToLogicalOperatorsKey = "change_bitwise_operators_to_logical_operators";

		public static bool ChangeBitwiseOperatorsToLogicalOperators
		{
			get { return TorbeLio.GetBoolean(ChangeBitwiseOperatorsToLogicalOperatorsKey, true); }
			set { TorbeLio.SetBoolean(ChangeBitwiseOperatorsToLogicalOperatorsKey, value); }
		}

		private const string VbCrLfConversionKey = "vbcrlf_conversion";

		private static readonly System.Collections.Generic.Dictionary<string, VbCrLfConversionKind> VbCrLfConversionValues = new System.Collections.Generic.Dictionary<string, VbCrLfConversionKind>()
		{
			{ "CrLfToBackslashRBackslashN", VbCrLfConversionKind.CrLfToBackslashRBackslashN },
			{ "CrLfToNewLine", VbCrLfConversionKind.CrLfToNewLine },
		};

		public static VbCrLfConversionKind VbCrLfConversion
		{
			get { return TorbeLio.GetEnum<VbCrLfConversionKind>(VbCrLfConversionKey, "CrLfToBackslashRBackslashN", VbCrLfConversionValues); }
			set { TorbeLio.SetEnum<VbCrLfConversionKind>(VbCrLfConversionKey, value); }
		}

		private const string ReproduceProjectIntegerOverflowSettingKey = "reproduce_project_integer_overflow_setting";

		public static bool ReproduceProjectIntegerOverflowSetting
		{
			get { return TorbeLio.GetBoolean(ReproduceProjectIntegerOverflowSettingKey, true); }
			set { TorbeLio.SetBoolean(ReproduceProjectIntegerOverflowSettingKey, value); }
		}

		private const string ConvertHandlesStrictlyKey = "convert_handles_strictly";

		public static bool ConvertHandlesStrictly
		{
			get { return TorbeLio.GetBoolean(ConvertHandlesStrictlyKey, true); }
			set { TorbeLio.SetBoolean(ConvertHandlesStrictlyKey, value); }
		}

		private const string ApplyConvertHandlesStrictlyToInitializeComponentFieldsKey = "apply_convert_handles_strictly_to_fields_initialized_in_initializecomponent";

		public static bool ApplyConvertHandlesStrictlyToInitializeComponentFields
		{
			get { return TorbeLio.GetBoolean(ApplyConvertHandlesStrictlyToInitializeComponentFieldsKey, false); }
			set { TorbeLio.SetBoolean(ApplyConvertHandlesStrictlyToInitializeComponentFieldsKey, value); }
		}

		private const string ApplyConvertHandlesStrictlyToDesignerFilesKey = "apply_convert_handles_strictly_to_designer_files";

		public static bool ApplyConvertHandlesStrictlyToDesignerFiles
		{
			get { return TorbeLio.GetBoolean(ApplyConvertHandlesStrictlyToDesignerFilesKey, false); }
			set { TorbeLio.SetBoolean(ApplyConvertHandlesStrictlyToDesignerFilesKey, value); }
		}

		public static bool ShouldConvertHandlesStrictly(string fieldName)
		{
			if (ConvertHandlesStrictly)
			{
				if (App.IsSnippetMode || ApplyConvertHandlesStrictlyToDesignerFiles || !DesignerFiles.Instance.IsDesignerFile(CurrentFile.Instance.FileName))
				{
					if (ApplyConvertHandlesStrictlyToInitializeComponentFields)
					{
						return true;
					}

					if (!InitializeComponentFields.Instance.IsInitializedInInitializeComponent(fieldName))
					{
						return true;
					}
				}

			}

			return false;
		}

		
		private const string IncludeProjectLevelImportsKey = "include_project_level_imports";
		private static bool IncludeProjectLevelImports
		{
			get { return TorbeLio.GetBoolean(IncludeProjectLevelImportsKey, true); }
		}

		private static readonly System.Collections.Generic.Dictionary<string, ProjectImportsConversionKind> ProjectLevelImportsConversionValues = new System.Collections.Generic.Dictionary<string, ProjectImportsConversionKind>()
		{
			{ "CodeFileUsingStatements", ProjectImportsConversionKind.CodeFileUsingStatements },
			{ "ProjectFileUsingIncludes", ProjectImportsConversionKind.ProjectFileUsingIncludes },
			{ "Ignore", ProjectImportsConversionKind.Ignore },
		};

		private const string ProjectLevelImportsConversionKey = "project_level_imports_conversion";

		public static ProjectImportsConversionKind ProjectLevelImportsConversion
		{
			get
			{
				if (IncludeProjectLevelImports)
					return TorbeLio.GetEnum<ProjectImportsConversionKind>(ProjectLevelImportsConversionKey, "CodeFileUsingStatements", ProjectLevelImportsConversionValues);
				else
					return TorbeLio.GetEnum<ProjectImportsConversionKind>(ProjectLevelImportsConversionKey, "Ignore", ProjectLevelImportsConversionValues);
			}
			set { TorbeLio.SetEnum<ProjectImportsConversionKind>(ProjectLevelImportsConversionKey, value); }
		}

		private const string UseVerbatimStringsInsteadOfEscapedCharsKey = "use_verbatim_strings_instead_of_escaped_chars";

		public static bool UseVerbatimStringsInsteadOfEscapedChars
		{
			get { return TorbeLio.GetBoolean(UseVerbatimStringsInsteadOfEscapedCharsKey, false); }
			set { TorbeLio.SetBoolean(UseVerbatimStringsInsteadOfEscapedCharsKey, value); }
		}

		private const string MoveFollowingInitializationToVariableDeclarationKey = "move_following_initialization_to_variable_declaration";

		public static bool MoveFollowingInitializationToVariableDeclaration
		{
			get { return TorbeLio.GetBoolean(MoveFollowingInitializationToVariableDeclarationKey, true); }
			set { TorbeLio.SetBoolean(MoveFollowingInitializationToVariableDeclarationKey, value); }
		}

		private const string CommentUnusedLocalVariablesKey = "comment_unused_local_variables";

		public static bool CommentUnusedLocalVariables
		{
			get { return TorbeLio.GetBoolean(CommentUnusedLocalVariablesKey, false); }
			set { TorbeLio.SetBoolean(CommentUnusedLocalVariablesKey, value); }
		}

		private const string RemoveUnusedLocalVariablesKey = "remove_unused_local_variables";

		public static bool RemoveUnusedLocalVariables
		{
			get { return TorbeLio.GetBoolean(RemoveUnusedLocalVariablesKey, false); }
			set { TorbeLio.SetBoolean(RemoveUnusedLocalVariablesKey, value); }
		}

		private const string ConvertInitializedLocalObjectVariablesToActualTypeKey = "convert_initialized_local_object_variables_to_actual_type";

		public static bool ConvertInitializedLocalObjectVariablesToActualType
		{
			get { return TorbeLio.GetBoolean(ConvertInitializedLocalObjectVariablesToActualTypeKey, false); }
			set { TorbeLio.SetBoolean(ConvertInitializedLocalObjectVariablesToActualTypeKey, value); }
		}

		private const string ConvertInitializedLocalObjectVariablesToVarKey = "convert_initialized_local_object_variables_to_var";

		public static bool ConvertInitializedLocalObjectVariablesToVar
		{
			get { return TorbeLio.GetBoolean(ConvertInitializedLocalObjectVariablesToVarKey, false); }
			set { TorbeLio.SetBoolean(ConvertInitializedLocalObjectVariablesToVarKey, value); }
		}

		private const string IncludeVbProjectReferenceKey = "include_vb_project_reference";

		public static bool IncludeVbProjectReference
		{
			get { return TorbeLio.GetBoolean(IncludeVbProjectReferenceKey, true); }
			set { TorbeLio.SetBoolean(IncludeVbProjectReferenceKey, value); }
		}

		private const string IncludeMyComputerHelperFileKey = "include_mycomputer_helper_file";

		public static bool IncludeMyComputerHelperFile
		{
			get { return TorbeLio.GetBoolean(IncludeMyComputerHelperFileKey, true); }
			set { TorbeLio.SetBoolean(IncludeMyComputerHelperFileKey, value); }
		}

		private const string StartLinqQueriesOnNewLineKey = "start_linq_queries_on_new_line";

		public static bool StartLinqQueriesOnNewLine
		{
			get { return TorbeLio.GetBoolean(StartLinqQueriesOnNewLineKey, false); }
			set { TorbeLio.SetBoolean(StartLinqQueriesOnNewLineKey, value); }
		}

		private const string BreakLinqQueriesOnKeywordsKey = "break_linq_queries_on_keywords";

		public static bool BreakLinqQueriesOnKeywords
		{
			get { return TorbeLio.GetBoolean(BreakLinqQueriesOnKeywordsKey, true); }
			set { TorbeLio.SetBoolean(BreakLinqQueriesOnKeywordsKey, value); }
		}

		private const string SuppressCaseAdjustmentsKey = "suppress_case_adjustments";

		public static bool SuppressCaseAdjustments
		{
			get { return TorbeLio.GetBoolean(SuppressCaseAdjustmentsKey, false); }
			set { TorbeLio.SetBoolean(SuppressCaseAdjustmentsKey, value); }
		}

		private const string SuppressCastingKey = "suppress_casting";

		public static bool SuppressCasting
		{
			get { return TorbeLio.GetBoolean(SuppressCastingKey, false); }
			set { TorbeLio.SetBoolean(SuppressCastingKey, value); }
		}

		private const string ExplicitInterfaceImplementationKey = "explicit_interface_implementation";

		public static bool ExplicitInterfaceImplementation
		{
			get { return TorbeLio.GetBoolean(ExplicitInterfaceImplementationKey, false); }
			set { TorbeLio.SetBoolean(ExplicitInterfaceImplementationKey, value); }
		}

		private const string ConvertVbNumericCastsStrictlyKey = "convert_vb_numeric_casts_strictly";

		public static bool ConvertVbNumericCastsStrictly
		{
			get { return TorbeLio.GetBoolean(ConvertVbNumericCastsStrictlyKey, false); }
			set { TorbeLio.SetBoolean(ConvertVbNumericCastsStrictlyKey, value); }
		}

		private const string ConvertStringFunctionsKey = "convert_string_functions";

		private static bool ConvertStringFunctions
		{
			get { return TorbeLio.GetBoolean(ConvertStringFunctionsKey, true); }
		}

		private const string StrictConversionOfStringFunctionCallsKey = "strict_conversion_of_string_function_calls";

		private static bool StrictConversionOfStringFunctionCalls
		{
			get { return TorbeLio.GetBoolean(StrictConversionOfStringFunctionCallsKey, false); }
		}

		public static void RemoveGroupSettings()
		{
			// Store each per-function value as currently resolved, so umbrella choices carry over.
			ConvertAscW = ConvertAscW; ConvertChrW = ConvertChrW; ConvertFormat = ConvertFormat;
			ConvertFormatCurrency = ConvertFormatCurrency; ConvertFormatDateTime = ConvertFormatDateTime;
			ConvertFormatNumber = ConvertFormatNumber; ConvertGetChar = ConvertGetChar; ConvertInStr = ConvertInStr;
			ConvertInStrRev = ConvertInStrRev; ConvertJoin = ConvertJoin; ConvertLCase = ConvertLCase;
			ConvertLeft = ConvertLeft; ConvertLen = ConvertLen; ConvertLTrim = ConvertLTrim; ConvertMid = ConvertMid;
			ConvertReplace = ConvertReplace; ConvertRight = ConvertRight; ConvertRTrim = ConvertRTrim;
			ConvertSpace = ConvertSpace; ConvertSplit = ConvertSplit; ConvertStrComp = ConvertStrComp;
			ConvertStrDup = ConvertStrDup; ConvertTrim = ConvertTrim; ConvertUCase = ConvertUCase;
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
			ConvertDateAdd = ConvertDateAdd; ConvertDatePart = ConvertDatePart; ConvertDateValue = ConvertDateValue;
			ConvertDay = ConvertDay; ConvertHour = ConvertHour; ConvertMinute = ConvertMinute;
			ConvertMonth = ConvertMonth; ConvertNow = ConvertNow; ConvertSecond = ConvertSecond;
			ConvertToday = ConvertToday; ConvertYear = ConvertYear;

			TorbeLio.Remove(ConvertStringFunctionsKey);

			TorbeLio.Remove(StrictConversionOfStringFunctionCallsKey);

			TorbeLio.Remove(ConvertDateFunctionsKey);
		}

		private const string ConvertAscWKey = "convert_ascw";

		public static bool ConvertAscW
		{
			get { return TorbeLio.GetBoolean(ConvertAscWKey, ConvertStringFunctions); }
			set { TorbeLio.SetBoolean(ConvertAscWKey, value); }
		}

		private const string ConvertChrWKey = "convert_chrw";

		public static bool ConvertChrW
		{
			get { return TorbeLio.GetBoolean(ConvertChrWKey, ConvertStringFunctions); }
			set { TorbeLio.SetBoolean(ConvertChrWKey, value); }
		}

		private const string ConvertFormatKey = "convert_format";

		public static bool ConvertFormat
		{
			get { return TorbeLio.GetBoolean(ConvertFormatKey, ConvertStringFunctions); }
			set { TorbeLio.SetBoolean(ConvertFormatKey, value); }
		}

		private const string ConvertFormatCurrencyKey = "convert_formatcurrency";

		public static bool ConvertFormatCurrency
		{
			get { return TorbeLio.GetBoolean(ConvertFormatCurrencyKey, ConvertStringFunctions); }
			set { TorbeLio.SetBoolean(ConvertFormatCurrencyKey, value); }
		}

		private const string ConvertFormatDateTimeKey = "convert_formatdatetime";

		public static bool ConvertFormatDateTime
		{
			get { return TorbeLio.GetBoolean(ConvertFormatDateTimeKey, ConvertStringFunctions); }
			set { TorbeLio.SetBoolean(ConvertFormatDateTimeKey, value); }
		}

		private const string ConvertFormatNumberKey = "convert_formatnumber";

		public static bool ConvertFormatNumber
		{
			get { return TorbeLio.GetBoolean(ConvertFormatNumberKey, ConvertStringFunctions); }
			set { TorbeLio.SetBoolean(ConvertFormatNumberKey, value); }
		}

		private const string ConvertGetCharKey = "convert_getchar";

		public static bool ConvertGetChar
		{
			get { return TorbeLio.GetBoolean(ConvertGetCharKey, ConvertStringFunctions); }
			set { TorbeLio.SetBoolean(ConvertGetCharKey, value); }
		}

		private const string ConvertInStrKey = "convert_instr";

		public static bool ConvertInStr
		{
			get { return TorbeLio.GetBoolean(ConvertInStrKey, ConvertStringFunctions); }
			set { TorbeLio.SetBoolean(ConvertInStrKey, value); }
		}

		private const string ConvertInStrUsingNullCoalescingKey = "convert_instr_using_null_coalescing";

		public static bool ConvertInStrUsingNullCoalescing
		{
			get { return TorbeLio.GetBoolean(ConvertInStrUsingNullCoalescingKey, StrictConversionOfStringFunctionCalls); }
			set { TorbeLio.SetBoolean(ConvertInStrUsingNullCoalescingKey, value); }
		}

		private const string ConvertInStrRevKey = "convert_instrrev";

		public static bool ConvertInStrRev
		{
			get { return TorbeLio.GetBoolean(ConvertInStrRevKey, ConvertStringFunctions); }
			set { TorbeLio.SetBoolean(ConvertInStrRevKey, value); }
		}

		private const string ConvertInStrRevUsingNullCoalescingKey = "convert_instrrev_using_null_coalescing";

		public static bool ConvertInStrRevUsingNullCoalescing
		{
			get { return TorbeLio.GetBoolean(ConvertInStrRevUsingNullCoalescingKey, StrictConversionOfStringFunctionCalls); }
			set { TorbeLio.SetBoolean(ConvertInStrRevUsingNullCoalescingKey, value); }
		}

		private const string ConvertJoinKey = "convert_join";

		public static bool ConvertJoin
		{
			get { return TorbeLio.GetBoolean(ConvertJoinKey, ConvertStringFunctions); }
			set { TorbeLio.SetBoolean(ConvertJoinKey, value); }
		}

		private const string ConvertLCaseKey = "convert_lcase";

		public static bool ConvertLCase
		{
			get { return TorbeLio.GetBoolean(ConvertLCaseKey, ConvertStringFunctions); }
			set { TorbeLio.SetBoolean(ConvertLCaseKey, value); }
		}

		private const string ConvertLCaseUsingNullCoalescingKey = "convert_lcase_using_null_coalescing";

		public static bool ConvertLCaseUsingNullCoalescing
		{
			get { return TorbeLio.GetBoolean(ConvertLCaseUsingNullCoalescingKey, StrictConversionOfStringFunctionCalls); }
			set { TorbeLio.SetBoolean(ConvertLCaseUsingNullCoalescingKey, value); }
		}

		private const string ConvertLeftKey = "convert_left";

		public static bool ConvertLeft
		{
			get { return TorbeLio.GetBoolean(ConvertLeftKey, ConvertStringFunctions); }
			set { TorbeLio.SetBoolean(ConvertLeftKey, value); }
		}

		private const string ConvertLeftUsingHelperMethodKey = "convert_left_using_helper_method";

		public static bool ConvertLeftUsingHelperMethod
		{
			get { return TorbeLio.GetBoolean(ConvertLeftUsingHelperMethodKey, StrictConversionOfStringFunctionCalls); }
			set { TorbeLio.SetBoolean(ConvertLeftUsingHelperMethodKey, value); }
		}

		private const string ConvertLenKey = "convert_len";

		public static bool ConvertLen
		{
			get { return TorbeLio.GetBoolean(ConvertLenKey, ConvertStringFunctions); }
			set { TorbeLio.SetBoolean(ConvertLenKey, value); }
		}

		private const string ConvertLenUsingNullCoalescingKey = "convert_len_using_null_coalescing";

		public static bool ConvertLenUsingNullCoalescing
		{
			get { return TorbeLio.GetBoolean(ConvertLenUsingNullCoalescingKey, StrictConversionOfStringFunctionCalls); }
			set { TorbeLio.SetBoolean(ConvertLenUsingNullCoalescingKey, value); }
		}

		private const string ConvertLTrimKey = "convert_ltrim";

		public static bool ConvertLTrim
		{
			get { return TorbeLio.GetBoolean(ConvertLTrimKey, ConvertStringFunctions); }
			set { TorbeLio.SetBoolean(ConvertLTrimKey, value); }
		}

		private const string ConvertLTrimUsingNullCoalescingKey = "convert_ltrim_using_null_coalescing";

		public static bool ConvertLTrimUsingNullCoalescing
		{
			get { return TorbeLio.GetBoolean(ConvertLTrimUsingNullCoalescingKey, StrictConversionOfStringFunctionCalls); }
			set { TorbeLio.SetBoolean(ConvertLTrimUsingNullCoalescingKey, value); }
		}

		private const string ConvertMidKey = "convert_mid";

		public static bool ConvertMid
		{
			get { return TorbeLio.GetBoolean(ConvertMidKey, ConvertStringFunctions); }
			set { TorbeLio.SetBoolean(ConvertMidKey, value); }
		}

		private const string ConvertMidUsingHelperMethodKey = "convert_mid_using_helper_method";

		public static bool ConvertMidUsingHelperMethod
		{
			get { return TorbeLio.GetBoolean(ConvertMidUsingHelperMethodKey, StrictConversionOfStringFunctionCalls); }
			set { TorbeLio.SetBoolean(ConvertMidUsingHelperMethodKey, value); }
		}

		private const string ConvertReplaceKey = "convert_replace";

		public static bool ConvertReplace
		{
			get { return TorbeLio.GetBoolean(ConvertReplaceKey, ConvertStringFunctions); }
			set { TorbeLio.SetBoolean(ConvertReplaceKey, value); }
		}

		private const string ConvertReplaceUsingHelperMethodKey = "convert_replace_using_helper_method";

		public static bool ConvertReplaceUsingHelperMethod
		{
			get { return TorbeLio.GetBoolean(ConvertReplaceUsingHelperMethodKey, StrictConversionOfStringFunctionCalls); }
			set { TorbeLio.SetBoolean(ConvertReplaceUsingHelperMethodKey, value); }
		}

		private const string ConvertRightKey = "convert_right";

		public static bool ConvertRight
		{
			get { return TorbeLio.GetBoolean(ConvertRightKey, ConvertStringFunctions); }
			set { TorbeLio.SetBoolean(ConvertRightKey, value); }
		}

		private const string ConvertRightUsingHelperMethodKey = "convert_right_using_helper_method";

		public static bool ConvertRightUsingHelperMethod
		{
			get { return TorbeLio.GetBoolean(ConvertRightUsingHelperMethodKey, StrictConversionOfStringFunctionCalls); }
			set { TorbeLio.SetBoolean(ConvertRightUsingHelperMethodKey, value); }
		}

		private const string ConvertRTrimKey = "convert_rtrim";

		public static bool ConvertRTrim
		{
			get { return TorbeLio.GetBoolean(ConvertRTrimKey, ConvertStringFunctions); }
			set { TorbeLio.SetBoolean(ConvertRTrimKey, value); }
		}

		private const string ConvertRTrimUsingNullCoalescingKey = "convert_rtrim_using_null_coalescing";

		public static bool ConvertRTrimUsingNullCoalescing
		{
			get { return TorbeLio.GetBoolean(ConvertRTrimUsingNullCoalescingKey, StrictConversionOfStringFunctionCalls); }
			set { TorbeLio.SetBoolean(ConvertRTrimUsingNullCoalescingKey, value); }
		}

		private const string ConvertSpaceKey = "convert_space";

		public static bool ConvertSpace
		{
			get { return TorbeLio.GetBoolean(ConvertSpaceKey, ConvertStringFunctions); }
			set { TorbeLio.SetBoolean(ConvertSpaceKey, value); }
		}

		private const string ConvertSplitKey = "convert_split";

		public static bool ConvertSplit
		{
			get { return TorbeLio.GetBoolean(ConvertSplitKey, ConvertStringFunctions); }
			set { TorbeLio.SetBoolean(ConvertSplitKey, value); }
		}

		private const string ConvertSplitUsingNullCoalescingKey = "convert_split_using_null_coalescing";

		public static bool ConvertSplitUsingNullCoalescing
		{
			get { return TorbeLio.GetBoolean(ConvertSplitUsingNullCoalescingKey, StrictConversionOfStringFunctionCalls); }
			set { TorbeLio.SetBoolean(ConvertSplitUsingNullCoalescingKey, value); }
		}

		private const string ConvertStrCompKey = "convert_strcomp";

		public static bool ConvertStrComp
		{
			get { return TorbeLio.GetBoolean(ConvertStrCompKey, ConvertStringFunctions); }
			set { TorbeLio.SetBoolean(ConvertStrCompKey, value); }
		}

		private const string ConvertStrDupKey = "convert_strdup";

		public static bool ConvertStrDup
		{
			get { return TorbeLio.GetBoolean(ConvertStrDupKey, ConvertStringFunctions); }
			set { TorbeLio.SetBoolean(ConvertStrDupKey, value); }
		}

		private const string ConvertTrimKey = "convert_trim";

		public static bool ConvertTrim
		{
			get { return TorbeLio.GetBoolean(ConvertTrimKey, ConvertStringFunctions); }
			set { TorbeLio.SetBoolean(ConvertTrimKey, value); }
		}

		private const string ConvertTrimUsingNullCoalescingKey = "convert_trim_using_null_coalescing";

		public static bool ConvertTrimUsingNullCoalescing
		{
			get { return TorbeLio.GetBoolean(ConvertTrimUsingNullCoalescingKey, StrictConversionOfStringFunctionCalls); }
			set { TorbeLio.SetBoolean(ConvertTrimUsingNullCoalescingKey, value); }
		}

		private const string ConvertUCaseKey = "convert_ucase";

		public static bool ConvertUCase
		{
			get { return TorbeLio.GetBoolean(ConvertUCaseKey, ConvertStringFunctions); }
			set { TorbeLio.SetBoolean(ConvertUCaseKey, value); }
		}

		private const string ConvertUCaseUsingNullCoalescingKey = "convert_ucase_using_null_coalescing";

		public static bool ConvertUCaseUsingNullCoalescing
		{
			get { return TorbeLio.GetBoolean(ConvertUCaseUsingNullCoalescingKey, StrictConversionOfStringFunctionCalls); }
			set { TorbeLio.SetBoolean(ConvertUCaseUsingNullCoalescingKey, value); }
		}

		private const string ConvertDateFunctionsKey = "convert_date_functions";

		private static bool ConvertDateFunctions
		{
			get { return TorbeLio.GetBoolean(ConvertDateFunctionsKey, true); }
		}

		private const string ConvertDateAddKey = "convert_dateadd";

		public static bool ConvertDateAdd
		{
			get { return TorbeLio.GetBoolean(ConvertDateAddKey, ConvertDateFunctions); }
			set { TorbeLio.SetBoolean(ConvertDateAddKey, value); }
		}

		private const string ConvertDateDiffFunctionKey = "convert_datediff_function";

		public static bool ConvertDateDiffFunction
		{
			get { return TorbeLio.GetBoolean(ConvertDateDiffFunctionKey, true); }
			set { TorbeLio.SetBoolean(ConvertDateDiffFunctionKey, value); }
		}

		private const string ConvertDatePartKey = "convert_datepart";

		public static bool ConvertDatePart
		{
			get { return TorbeLio.GetBoolean(ConvertDatePartKey, ConvertDateFunctions); }
			set { TorbeLio.SetBoolean(ConvertDatePartKey, value); }
		}

		private const string ConvertDateValueKey = "convert_datevalue";

		public static bool ConvertDateValue
		{
			get { return TorbeLio.GetBoolean(ConvertDateValueKey, ConvertDateFunctions); }
			set { TorbeLio.SetBoolean(ConvertDateValueKey, value); }
		}

		private const string ConvertDayKey = "convert_day";

		public static bool ConvertDay
		{
			get { return TorbeLio.GetBoolean(ConvertDayKey, ConvertDateFunctions); }
			set { TorbeLio.SetBoolean(ConvertDayKey, value); }
		}

		private const string ConvertHourKey = "convert_hour";

		public static bool ConvertHour
		{
			get { return TorbeLio.GetBoolean(ConvertHourKey, ConvertDateFunctions); }
			set { TorbeLio.SetBoolean(ConvertHourKey, value); }
		}

		private const string ConvertMinuteKey = "convert_minute";

		public static bool ConvertMinute
		{
			get { return TorbeLio.GetBoolean(ConvertMinuteKey, ConvertDateFunctions); }
			set { TorbeLio.SetBoolean(ConvertMinuteKey, value); }
		}

		private const string ConvertMonthKey = "convert_month";

		public static bool ConvertMonth
		{
			get { return TorbeLio.GetBoolean(ConvertMonthKey, ConvertDateFunctions); }
			set { TorbeLio.SetBoolean(ConvertMonthKey, value); }
		}

		private const string ConvertNowKey = "convert_now";

		public static bool ConvertNow
		{
			get { return TorbeLio.GetBoolean(ConvertNowKey, ConvertDateFunctions); }
			set { TorbeLio.SetBoolean(ConvertNowKey, value); }
		}

		private const string ConvertSecondKey = "convert_second";

		public static bool ConvertSecond
		{
			get { return TorbeLio.GetBoolean(ConvertSecondKey, ConvertDateFunctions); }
			set { TorbeLio.SetBoolean(ConvertSecondKey, value); }
		}

		private const string ConvertTodayKey = "convert_today";

		public static bool ConvertToday
		{
			get { return TorbeLio.GetBoolean(ConvertTodayKey, ConvertDateFunctions); }
			set { TorbeLio.SetBoolean(ConvertTodayKey, value); }
		}

		private const string ConvertYearKey = "convert_year";

		public static bool ConvertYear
		{
			get { return TorbeLio.GetBoolean(ConvertYearKey, ConvertDateFunctions); }
			set { TorbeLio.SetBoolean(ConvertYearKey, value); }
		}

		private const string StrictConversionOfStringComparisonsKey = "strict_conversion_of_string_comparisons";

		public static bool StrictConversionOfStringComparisons
		{
			get { return TorbeLio.GetBoolean(StrictConversionOfStringComparisonsKey, false); }
			set { TorbeLio.SetBoolean(StrictConversionOfStringComparisonsKey, value); }
		}

		// "?? String.Empty" code addition
		//
		// This routine determines whether and how "?? string.Empty" is added to the
		// passed expression, and then makes the modification.
		public static string AddNullCoalescing(string expression, bool isComparison)
		{
			// Don't append "?? String.Empty" if the expression already uses Convert.ToString.
			if (TextHelper.Contains(expression, "Convert.ToString(") || TextHelper.Contains(expression, "System.Convert.ToString("))
				return expression;
			else if (KnownStrings.IsKnownString(expression))
				return expression;
			// In a comparison, we prepend "(" and append ") ?? string.Empty" to the left-side string, so that we don't get a warning the
			// check always returns false.
			else if (isComparison)
				return "(" + expression + " ?? " + "string.Empty" + ")";
			// In all other cases we append " ?? String.Empty".
			else
				return expression + " ?? " + "string.Empty";
		}

		private const string ConvertValFunctionKey = "convert_val_function";

		public static bool ConvertValFunction
		{
			get { return TorbeLio.GetBoolean(ConvertValFunctionKey, true); }
			set { TorbeLio.SetBoolean(ConvertValFunctionKey, value); }
		}

		private const string ConvertIsNumericFunctionKey = "convert_isnumeric_function";

		public static bool ConvertIsNumericFunction
		{
			get { return TorbeLio.GetBoolean(ConvertIsNumericFunctionKey, true); }
			set { TorbeLio.SetBoolean(ConvertIsNumericFunctionKey, value); }
		}

		private const string ConvertIsDateFunctionKey = "convert_isdate_function";

		public static bool ConvertIsDateFunction
		{
			get { return TorbeLio.GetBoolean(ConvertIsDateFunctionKey, true); }
			set { TorbeLio.SetBoolean(ConvertIsDateFunctionKey, value); }
		}

		private const string WarningLevelKey = "warning_level";

		public static int WarningLevel
		{
			get { return TorbeLio.GetInteger(WarningLevelKey, 1); }
			set { TorbeLio.SetInteger(WarningLevelKey, value); }
		}

		private const string NullableShortSyntaxKey = "nullable_short_syntax";

		public static bool NullableShortSyntax
		{
			get { return TorbeLio.GetBoolean(NullableShortSyntaxKey, true); }
			set { TorbeLio.SetBoolean(NullableShortSyntaxKey, value); }
		}
	}
}
