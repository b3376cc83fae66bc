/*
 * Exposes a flag for each Microsoft.VisualBasic function handled in conversion, forwarding every
 * get and set to one ConversionOptions property with no state of its own. The flags come in
 * groups. Each function has its own flag, several string functions add a second flag that picks
 * null coalescing, and Left, Mid, Replace and Right add one that picks a helper method. These
 * second flags are separate ConversionOptions properties, so setting a function's flag here leaves
 * its partner as it was. _g4028 exposes the same flags under numbered names, so a write through
 * either class is read back by the other.
 */
namespace Options
{
	/// <summary>
	/// The Microsoft.VisualBasic namespace options under the names of the other version's
	/// frmVBNamespaceOptions; ConversionOptions keeps them.
	/// </summary>
	internal static class VisualBasicNamespace
	{
		/// <summary>
		/// The name puts ChrW first, but the target is ConversionOptions.ConvertAscW; ChrW has its
		/// own flag on the next line.
		/// </summary>
		public static bool convertChrWAsc { get { return ConversionOptions.ConvertAscW; } set { ConversionOptions.ConvertAscW = value; } }
		public static bool convertChrW { get { return ConversionOptions.ConvertChrW; } set { ConversionOptions.ConvertChrW = value; } }
		/// <summary>
		/// ConvertFormat and the three format flags after it are separate properties; turning this
		/// one off does not touch FormatCurrency, FormatDateTime or FormatNumber.
		/// </summary>
		public static bool convertFormat { get { return ConversionOptions.ConvertFormat; } set { ConversionOptions.ConvertFormat = value; } }
		public static bool convertFormatCurrency { get { return ConversionOptions.ConvertFormatCurrency; } set { ConversionOptions.ConvertFormatCurrency = value; } }
		public static bool convertFormatDateTime { get { return ConversionOptions.ConvertFormatDateTime; } set { ConversionOptions.ConvertFormatDateTime = value; } }
		public static bool convertFormatNumber { get { return ConversionOptions.ConvertFormatNumber; } set { ConversionOptions.ConvertFormatNumber = value; } }
		public static bool convertGetChar { get { return ConversionOptions.ConvertGetChar; } set { ConversionOptions.ConvertGetChar = value; } }
		/// <summary>
		/// Paired with convertInStrNullCoalescing below; the two are stored apart, so a caller that
		/// wants both must set both.
		/// </summary>
		public static bool convertInStr { get { return ConversionOptions.ConvertInStr; } set { ConversionOptions.ConvertInStr = value; } }
		public static bool convertInStrRev { get { return ConversionOptions.ConvertInStrRev; } set { ConversionOptions.ConvertInStrRev = value; } }
		public static bool convertJoin { get { return ConversionOptions.ConvertJoin; } set { ConversionOptions.ConvertJoin = value; } }
		public static bool convertLCase { get { return ConversionOptions.ConvertLCase; } set { ConversionOptions.ConvertLCase = value; } }
		/// <summary>
		/// Left's second flag is convertLeftHelperMethod rather than a null coalescing one; Mid,
		/// Replace and Right are paired the same way.
		/// </summary>
		public static bool convertLeft { get { return ConversionOptions.ConvertLeft; } set { ConversionOptions.ConvertLeft = value; } }
		/// <summary>
		/// Len's null coalescing choice lives in convertLenNullCoalescing further down.
		/// </summary>
		public static bool convertLen { get { return ConversionOptions.ConvertLen; } set { ConversionOptions.ConvertLen = value; } }
		public static bool convertLTrim { get { return ConversionOptions.ConvertLTrim; } set { ConversionOptions.ConvertLTrim = value; } }
		public static bool convertMid { get { return ConversionOptions.ConvertMid; } set { ConversionOptions.ConvertMid = value; } }
		/// <summary>
		/// Replace's helper choice is convertReplaceHelperMethod, stored apart from this flag.
		/// </summary>
		public static bool convertReplace { get { return ConversionOptions.ConvertReplace; } set { ConversionOptions.ConvertReplace = value; } }
		public static bool convertRight { get { return ConversionOptions.ConvertRight; } set { ConversionOptions.ConvertRight = value; } }
		public static bool convertRTrim { get { return ConversionOptions.ConvertRTrim; } set { ConversionOptions.ConvertRTrim = value; } }
		public static bool convertSpace { get { return ConversionOptions.ConvertSpace; } set { ConversionOptions.ConvertSpace = value; } }
		public static bool convertSplit { get { return ConversionOptions.ConvertSplit; } set { ConversionOptions.ConvertSplit = value; } }
		/// <summary>
		/// StrComp has its own flag, separate from Instance.StrictConversionOfVBStringComparisons,
		/// which goes to StrictConversionOfStringComparisons.
		/// </summary>
		public static bool convertStrComp { get { return ConversionOptions.ConvertStrComp; } set { ConversionOptions.ConvertStrComp = value; } }
		public static bool convertStrDup { get { return ConversionOptions.ConvertStrDup; } set { ConversionOptions.ConvertStrDup = value; } }
		public static bool convertTrim { get { return ConversionOptions.ConvertTrim; } set { ConversionOptions.ConvertTrim = value; } }
		public static bool convertUCase { get { return ConversionOptions.ConvertUCase; } set { ConversionOptions.ConvertUCase = value; } }
		/// <summary>
		/// The date and time flags start here; each maps to a ConversionOptions property with the
		/// same stem.
		/// </summary>
		public static bool convertDateAdd { get { return ConversionOptions.ConvertDateAdd; } set { ConversionOptions.ConvertDateAdd = value; } }
		public static bool convertDatePart { get { return ConversionOptions.ConvertDatePart; } set { ConversionOptions.ConvertDatePart = value; } }
		public static bool convertDateValue { get { return ConversionOptions.ConvertDateValue; } set { ConversionOptions.ConvertDateValue = value; } }
		public static bool convertDay { get { return ConversionOptions.ConvertDay; } set { ConversionOptions.ConvertDay = value; } }
		public static bool convertHour { get { return ConversionOptions.ConvertHour; } set { ConversionOptions.ConvertHour = value; } }
		public static bool convertMinute { get { return ConversionOptions.ConvertMinute; } set { ConversionOptions.ConvertMinute = value; } }
		public static bool convertMonth { get { return ConversionOptions.ConvertMonth; } set { ConversionOptions.ConvertMonth = value; } }
		/// <summary>
		/// Now and Today are separate flags; setting one does not change the other.
		/// </summary>
		public static bool convertNow { get { return ConversionOptions.ConvertNow; } set { ConversionOptions.ConvertNow = value; } }
		public static bool convertSecond { get { return ConversionOptions.ConvertSecond; } set { ConversionOptions.ConvertSecond = value; } }
		public static bool convertToday { get { return ConversionOptions.ConvertToday; } set { ConversionOptions.ConvertToday = value; } }
		public static bool convertYear { get { return ConversionOptions.ConvertYear; } set { ConversionOptions.ConvertYear = value; } }
		/// <summary>
		/// From here the targets carry a Function suffix (ConvertDateDiffFunction and the three
		/// after it), so a search for ConvertDateDiff alone misses this one.
		/// </summary>
		public static bool convertDateDiff { get { return ConversionOptions.ConvertDateDiffFunction; } set { ConversionOptions.ConvertDateDiffFunction = value; } }
		public static bool convertIsDate { get { return ConversionOptions.ConvertIsDateFunction; } set { ConversionOptions.ConvertIsDateFunction = value; } }
		public static bool convertIsNumeric { get { return ConversionOptions.ConvertIsNumericFunction; } set { ConversionOptions.ConvertIsNumericFunction = value; } }
		/// <summary>
		/// Also reachable through one of _g4028's numbered aliases. No property here has a backing
		/// field, so the latest write through any alias wins.
		/// </summary>
		public static bool convertVal { get { return ConversionOptions.ConvertValFunction; } set { ConversionOptions.ConvertValFunction = value; } }
		/// <summary>
		/// The null coalescing group begins. Each target ends in UsingNullCoalescing and is read
		/// independently of the function's own flag above.
		/// </summary>
		public static bool convertInStrNullCoalescing { get { return ConversionOptions.ConvertInStrUsingNullCoalescing; } set { ConversionOptions.ConvertInStrUsingNullCoalescing = value; } }
		public static bool convertInStrRevNullCoalescing { get { return ConversionOptions.ConvertInStrRevUsingNullCoalescing; } set { ConversionOptions.ConvertInStrRevUsingNullCoalescing = value; } }
		public static bool convertLCaseNullCoalescing { get { return ConversionOptions.ConvertLCaseUsingNullCoalescing; } set { ConversionOptions.ConvertLCaseUsingNullCoalescing = value; } }
		public static bool convertLenNullCoalescing { get { return ConversionOptions.ConvertLenUsingNullCoalescing; } set { ConversionOptions.ConvertLenUsingNullCoalescing = value; } }
		public static bool convertLTrimNullCoalescing { get { return ConversionOptions.ConvertLTrimUsingNullCoalescing; } set { ConversionOptions.ConvertLTrimUsingNullCoalescing = value; } }
		public static bool convertRTrimNullCoalescing { get { return ConversionOptions.ConvertRTrimUsingNullCoalescing; } set { ConversionOptions.ConvertRTrimUsingNullCoalescing = value; } }
		public static bool convertSplitNullCoalescing { get { return ConversionOptions.ConvertSplitUsingNullCoalescing; } set { ConversionOptions.ConvertSplitUsingNullCoalescing = value; } }
		public static bool convertTrimNullCoalescing { get { return ConversionOptions.ConvertTrimUsingNullCoalescing; } set { ConversionOptions.ConvertTrimUsingNullCoalescing = value; } }
		public static bool convertUCaseNullCoalescing { get { return ConversionOptions.ConvertUCaseUsingNullCoalescing; } set { ConversionOptions.ConvertUCaseUsingNullCoalescing = value; } }
		/// <summary>
		/// The helper method group; each target ends in UsingHelperMethod.
		/// </summary>
		public static bool convertLeftHelperMethod { get { return ConversionOptions.ConvertLeftUsingHelperMethod; } set { ConversionOptions.ConvertLeftUsingHelperMethod = value; } }
		public static bool convertMidHelperMethod { get { return ConversionOptions.ConvertMidUsingHelperMethod; } set { ConversionOptions.ConvertMidUsingHelperMethod = value; } }
		public static bool convertReplaceHelperMethod { get { return ConversionOptions.ConvertReplaceUsingHelperMethod; } set { ConversionOptions.ConvertReplaceUsingHelperMethod = value; } }
		public static bool convertRightHelperMethod { get { return ConversionOptions.ConvertRightUsingHelperMethod; } set { ConversionOptions.ConvertRightUsingHelperMethod = value; } }
		/// <summary>
		/// Same flag as Instance.ReplaceVBCollectionWithHelperClass; writing either one changes
		/// what the other returns.
		/// </summary>
		public static bool convertVBCollection { get { return ConversionOptions.ConvertVbCollection; } set { ConversionOptions.ConvertVbCollection = value; } }
	}
}
