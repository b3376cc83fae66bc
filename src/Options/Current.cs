/*
 * Maps the option names used by the namespace, enhancement and conversion settings screens onto
 * ConversionOptions and AssemblyOptionKeys. Each property reads and writes its backing property
 * directly, so the class holds no state. Two screens bound to different names for one option, such
 * as KeepKeywords and Conversion.KeepOriginalNames, therefore stay in step without any copying.
 * Most names match the backing property; the rest drop a Function, UsingNullCoalescing or
 * UsingHelperMethod suffix or are renamed outright. Anyone adding an option here must pick the
 * backing property by hand.
 */
namespace Options
{
	/// <summary>
	/// The conversion options under the names of the option screens of another version
	/// (frmVBNamespaceOptions, frmEnhancementOptions, ConversionSettingsForm); ConversionOptions keeps them.
	/// Every change is stored at once; Save writes the settings file again.
	/// </summary>
	internal static class Current
	{
		/// <summary>
		/// ConvertAscW down to ConvertYear keep the backing property's exact name, with one flag
		/// for each Visual Basic function.
		/// </summary>
		public static bool ConvertAscW { get { return ConversionOptions.ConvertAscW; } set { ConversionOptions.ConvertAscW = value; } }
		public static bool ConvertChrW { get { return ConversionOptions.ConvertChrW; } set { ConversionOptions.ConvertChrW = value; } }
		/// <summary>
		/// ConvertFormat is the same value that Conversion.ConvertStringFormat exposes; the
		/// Currency, DateTime and Number variants are separate flags.
		/// </summary>
		public static bool ConvertFormat { get { return ConversionOptions.ConvertFormat; } set { ConversionOptions.ConvertFormat = value; } }
		public static bool ConvertFormatCurrency { get { return ConversionOptions.ConvertFormatCurrency; } set { ConversionOptions.ConvertFormatCurrency = value; } }
		public static bool ConvertFormatDateTime { get { return ConversionOptions.ConvertFormatDateTime; } set { ConversionOptions.ConvertFormatDateTime = value; } }
		public static bool ConvertFormatNumber { get { return ConversionOptions.ConvertFormatNumber; } set { ConversionOptions.ConvertFormatNumber = value; } }
		public static bool ConvertGetChar { get { return ConversionOptions.ConvertGetChar; } set { ConversionOptions.ConvertGetChar = value; } }
		public static bool ConvertInStr { get { return ConversionOptions.ConvertInStr; } set { ConversionOptions.ConvertInStr = value; } }
		/// <summary>
		/// InStr and InStrRev are separate flags, as are LTrim, RTrim and Trim below, so each
		/// function can be switched on its own.
		/// </summary>
		public static bool ConvertInStrRev { get { return ConversionOptions.ConvertInStrRev; } set { ConversionOptions.ConvertInStrRev = value; } }
		public static bool ConvertJoin { get { return ConversionOptions.ConvertJoin; } set { ConversionOptions.ConvertJoin = value; } }
		public static bool ConvertLCase { get { return ConversionOptions.ConvertLCase; } set { ConversionOptions.ConvertLCase = value; } }
		public static bool ConvertLeft { get { return ConversionOptions.ConvertLeft; } set { ConversionOptions.ConvertLeft = value; } }
		public static bool ConvertLen { get { return ConversionOptions.ConvertLen; } set { ConversionOptions.ConvertLen = value; } }
		public static bool ConvertLTrim { get { return ConversionOptions.ConvertLTrim; } set { ConversionOptions.ConvertLTrim = value; } }
		public static bool ConvertMid { get { return ConversionOptions.ConvertMid; } set { ConversionOptions.ConvertMid = value; } }
		public static bool ConvertReplace { get { return ConversionOptions.ConvertReplace; } set { ConversionOptions.ConvertReplace = value; } }
		public static bool ConvertRight { get { return ConversionOptions.ConvertRight; } set { ConversionOptions.ConvertRight = value; } }
		public static bool ConvertRTrim { get { return ConversionOptions.ConvertRTrim; } set { ConversionOptions.ConvertRTrim = value; } }
		public static bool ConvertSpace { get { return ConversionOptions.ConvertSpace; } set { ConversionOptions.ConvertSpace = value; } }
		public static bool ConvertSplit { get { return ConversionOptions.ConvertSplit; } set { ConversionOptions.ConvertSplit = value; } }
		public static bool ConvertStrComp { get { return ConversionOptions.ConvertStrComp; } set { ConversionOptions.ConvertStrComp = value; } }
		public static bool ConvertStrDup { get { return ConversionOptions.ConvertStrDup; } set { ConversionOptions.ConvertStrDup = value; } }
		public static bool ConvertTrim { get { return ConversionOptions.ConvertTrim; } set { ConversionOptions.ConvertTrim = value; } }
		public static bool ConvertUCase { get { return ConversionOptions.ConvertUCase; } set { ConversionOptions.ConvertUCase = value; } }
		/// <summary>
		/// The date flags are one for each function, with no shared switch, so turning all date
		/// conversion off means clearing each flag in turn.
		/// </summary>
		public static bool ConvertDateAdd { get { return ConversionOptions.ConvertDateAdd; } set { ConversionOptions.ConvertDateAdd = value; } }
		public static bool ConvertDatePart { get { return ConversionOptions.ConvertDatePart; } set { ConversionOptions.ConvertDatePart = value; } }
		public static bool ConvertDateValue { get { return ConversionOptions.ConvertDateValue; } set { ConversionOptions.ConvertDateValue = value; } }
		public static bool ConvertDay { get { return ConversionOptions.ConvertDay; } set { ConversionOptions.ConvertDay = value; } }
		public static bool ConvertHour { get { return ConversionOptions.ConvertHour; } set { ConversionOptions.ConvertHour = value; } }
		public static bool ConvertMinute { get { return ConversionOptions.ConvertMinute; } set { ConversionOptions.ConvertMinute = value; } }
		public static bool ConvertMonth { get { return ConversionOptions.ConvertMonth; } set { ConversionOptions.ConvertMonth = value; } }
		public static bool ConvertNow { get { return ConversionOptions.ConvertNow; } set { ConversionOptions.ConvertNow = value; } }
		public static bool ConvertSecond { get { return ConversionOptions.ConvertSecond; } set { ConversionOptions.ConvertSecond = value; } }
		public static bool ConvertToday { get { return ConversionOptions.ConvertToday; } set { ConversionOptions.ConvertToday = value; } }
		public static bool ConvertYear { get { return ConversionOptions.ConvertYear; } set { ConversionOptions.ConvertYear = value; } }
		/// <summary>
		/// Here the backing names carry a Function suffix that these names drop, so ConvertDateDiff
		/// maps to ConversionOptions.ConvertDateDiffFunction.
		/// </summary>
		public static bool ConvertDateDiff { get { return ConversionOptions.ConvertDateDiffFunction; } set { ConversionOptions.ConvertDateDiffFunction = value; } }
		public static bool ConvertIsDate { get { return ConversionOptions.ConvertIsDateFunction; } set { ConversionOptions.ConvertIsDateFunction = value; } }
		public static bool ConvertIsNumeric { get { return ConversionOptions.ConvertIsNumericFunction; } set { ConversionOptions.ConvertIsNumericFunction = value; } }
		public static bool ConvertVal { get { return ConversionOptions.ConvertValFunction; } set { ConversionOptions.ConvertValFunction = value; } }
		/// <summary>
		/// The NullCoalescing flags are stored apart from the matching Convert flags above, so
		/// setting InStrNullCoalescing does not change ConvertInStr, and the reverse also holds.
		/// </summary>
		public static bool InStrNullCoalescing { get { return ConversionOptions.ConvertInStrUsingNullCoalescing; } set { ConversionOptions.ConvertInStrUsingNullCoalescing = value; } }
		public static bool InStrRevNullCoalescing { get { return ConversionOptions.ConvertInStrRevUsingNullCoalescing; } set { ConversionOptions.ConvertInStrRevUsingNullCoalescing = value; } }
		public static bool LCaseNullCoalescing { get { return ConversionOptions.ConvertLCaseUsingNullCoalescing; } set { ConversionOptions.ConvertLCaseUsingNullCoalescing = value; } }
		public static bool LenNullCoalescing { get { return ConversionOptions.ConvertLenUsingNullCoalescing; } set { ConversionOptions.ConvertLenUsingNullCoalescing = value; } }
		public static bool LTrimNullCoalescing { get { return ConversionOptions.ConvertLTrimUsingNullCoalescing; } set { ConversionOptions.ConvertLTrimUsingNullCoalescing = value; } }
		public static bool RTrimNullCoalescing { get { return ConversionOptions.ConvertRTrimUsingNullCoalescing; } set { ConversionOptions.ConvertRTrimUsingNullCoalescing = value; } }
		public static bool SplitNullCoalescing { get { return ConversionOptions.ConvertSplitUsingNullCoalescing; } set { ConversionOptions.ConvertSplitUsingNullCoalescing = value; } }
		public static bool TrimNullCoalescing { get { return ConversionOptions.ConvertTrimUsingNullCoalescing; } set { ConversionOptions.ConvertTrimUsingNullCoalescing = value; } }
		public static bool UCaseNullCoalescing { get { return ConversionOptions.ConvertUCaseUsingNullCoalescing; } set { ConversionOptions.ConvertUCaseUsingNullCoalescing = value; } }
		/// <summary>
		/// This class gives helper-method flags only for Left, Mid, Replace and Right. Each is a
		/// separate value from the matching ConvertLeft, ConvertMid, ConvertReplace or ConvertRight
		/// flag.
		/// </summary>
		public static bool LeftHelperMethod { get { return ConversionOptions.ConvertLeftUsingHelperMethod; } set { ConversionOptions.ConvertLeftUsingHelperMethod = value; } }
		public static bool MidHelperMethod { get { return ConversionOptions.ConvertMidUsingHelperMethod; } set { ConversionOptions.ConvertMidUsingHelperMethod = value; } }
		public static bool ReplaceHelperMethod { get { return ConversionOptions.ConvertReplaceUsingHelperMethod; } set { ConversionOptions.ConvertReplaceUsingHelperMethod = value; } }
		public static bool RightHelperMethod { get { return ConversionOptions.ConvertRightUsingHelperMethod; } set { ConversionOptions.ConvertRightUsingHelperMethod = value; } }
		/// <summary>
		/// The only enum among the ConversionOptions values here; it passes through unmapped.
		/// </summary>
		public static VbCrLfConversionKind CrLfConversion { get { return ConversionOptions.VbCrLfConversion; } set { ConversionOptions.VbCrLfConversion = value; } }
		/// <summary>
		/// Same stored value as _g3990 in the numbered class.
		/// </summary>
		public static bool ChangeBitwiseToLogicalOperators { get { return ConversionOptions.ChangeBitwiseOperatorsToLogicalOperators; } set { ConversionOptions.ChangeBitwiseOperatorsToLogicalOperators = value; } }
		/// <summary>
		/// Same stored values as Conversion.CommentOutUnusedLocals and
		/// Conversion.RemoveUnusedLocals, and so also as their other names in that class.
		/// </summary>
		public static bool CommentUnusedLocalVariables { get { return ConversionOptions.CommentUnusedLocalVariables; } set { ConversionOptions.CommentUnusedLocalVariables = value; } }
		public static bool RemoveUnusedLocalVariables { get { return ConversionOptions.RemoveUnusedLocalVariables; } set { ConversionOptions.RemoveUnusedLocalVariables = value; } }
		/// <summary>
		/// Same stored values as Conversion.InferObjectLocalTypes and
		/// Conversion.UseVarForObjectLocals.
		/// </summary>
		public static bool ConvertLocalObjectVariableToActualType { get { return ConversionOptions.ConvertInitializedLocalObjectVariablesToActualType; } set { ConversionOptions.ConvertInitializedLocalObjectVariablesToActualType = value; } }
		public static bool ConvertLocalObjectVariableToVar { get { return ConversionOptions.ConvertInitializedLocalObjectVariablesToVar; } set { ConversionOptions.ConvertInitializedLocalObjectVariablesToVar = value; } }
		/// <summary>
		/// Despite its name, this is ConversionOptions.SuppressCaseAdjustments, the value that
		/// Conversion.KeepOriginalNames also reads and writes.
		/// </summary>
		public static bool KeepKeywords { get { return ConversionOptions.SuppressCaseAdjustments; } set { ConversionOptions.SuppressCaseAdjustments = value; } }
		/// <summary>
		/// Goes to AssemblyOptionKeys rather than ConversionOptions. Its getter passes
		/// AssemblySource.DotNetFramework to TorbeLio.GetEnum as the default.
		/// </summary>
		public static AssemblySource TargetFramework { get { return AssemblyOptionKeys.SnippetAndFolderAssemblySource; } set { AssemblyOptionKeys.SnippetAndFolderAssemblySource = value; } }

		/// <summary>
		/// None of the setters above call Save, so it runs only when a caller asks for it.
		/// </summary>
		public static void Save()
		{
			// No exception is caught here, so a failing write reaches the caller.
			InstantCSharp.UserSettingsV2.Save();
		}
	}
}
