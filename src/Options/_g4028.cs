/*
 * Gives ConversionOptions flags numbered names, each property forwarding its get and set to one
 * ConversionOptions property and holding nothing itself. Besides the function flags also found in
 * VisualBasicNamespace, it reaches two other flags. IncludeMyComputerHelperFile is shared with
 * Project and ProjectConversion, and SuppressCaseAdjustments with Instance and Settings. Every
 * alias reads its target on each call, so a value set through a numbered name here is what the
 * other classes return next, and the reverse.
 */
namespace Options
{
	/// <summary>
	/// ConversionOptions under the numbered names of the obfuscated version's conversion options
	/// screen (OptionsForm.3.cs). The numbers follow the key order of Options/ConversionOptions.cs;
	/// the parent and child check boxes of that screen (e.g. InStr and its null coalescing) confirm
	/// the pairs.
	/// </summary>
	internal static class _g4028
	{
		/// <summary>
		/// Writes ConversionOptions.ConvertVbCollection, the flag behind
		/// VisualBasicNamespace.convertVBCollection and
		/// Instance.ReplaceVBCollectionWithHelperClass.
		/// </summary>
		public static bool Copyright_LorriVik_g4046 { get { return ConversionOptions.ConvertVbCollection; } set { ConversionOptions.ConvertVbCollection = value; } }
		/// <summary>
		/// Not a function flag: the target is IncludeMyComputerHelperFile, which Project and
		/// ProjectConversion expose under that same name.
		/// </summary>
		public static bool _g4072 { get { return ConversionOptions.IncludeMyComputerHelperFile; } set { ConversionOptions.IncludeMyComputerHelperFile = value; } }
		/// <summary>
		/// Same flag as Settings.KeepOriginalCase and Instance.SuppressCaseAdjustments.
		/// </summary>
		public static bool _g4078 { get { return ConversionOptions.SuppressCaseAdjustments; } set { ConversionOptions.SuppressCaseAdjustments = value; } }
		/// <summary>
		/// The function flags begin here. Each alias maps to the ConversionOptions property that
		/// VisualBasicNamespace exposes under a readable name, here ConvertAscW (convertChrWAsc
		/// there).
		/// </summary>
		public static bool Copyright_LorriVik_g4086 { get { return ConversionOptions.ConvertAscW; } set { ConversionOptions.ConvertAscW = value; } }
		public static bool _g4088 { get { return ConversionOptions.ConvertChrW; } set { ConversionOptions.ConvertChrW = value; } }
		public static bool _g4090 { get { return ConversionOptions.ConvertFormat; } set { ConversionOptions.ConvertFormat = value; } }
		public static bool _g4092 { get { return ConversionOptions.ConvertFormatCurrency; } set { ConversionOptions.ConvertFormatCurrency = value; } }
		public static bool _g4094 { get { return ConversionOptions.ConvertFormatDateTime; } set { ConversionOptions.ConvertFormatDateTime = value; } }
		public static bool Copyright_LorriVik_g4096 { get { return ConversionOptions.ConvertFormatNumber; } set { ConversionOptions.ConvertFormatNumber = value; } }
		public static bool _g4098 { get { return ConversionOptions.ConvertGetChar; } set { ConversionOptions.ConvertGetChar = value; } }
		/// <summary>
		/// _g4100 and _g4102 pair InStr with its null coalescing flag; they are separate
		/// properties, so setting _g4100 leaves _g4102 unchanged.
		/// </summary>
		public static bool _g4100 { get { return ConversionOptions.ConvertInStr; } set { ConversionOptions.ConvertInStr = value; } }
		public static bool _g4102 { get { return ConversionOptions.ConvertInStrUsingNullCoalescing; } set { ConversionOptions.ConvertInStrUsingNullCoalescing = value; } }
		public static bool _g4104 { get { return ConversionOptions.ConvertInStrRev; } set { ConversionOptions.ConvertInStrRev = value; } }
		public static bool Copyright_LorriVik_g4106 { get { return ConversionOptions.ConvertInStrRevUsingNullCoalescing; } set { ConversionOptions.ConvertInStrRevUsingNullCoalescing = value; } }
		public static bool _g4108 { get { return ConversionOptions.ConvertJoin; } set { ConversionOptions.ConvertJoin = value; } }
		/// <summary>
		/// Maps to ConvertLCase; its null coalescing partner is on the next line.
		/// </summary>
		public static bool Copyright_LorriVik_g3596 { get { return ConversionOptions.ConvertLCase; } set { ConversionOptions.ConvertLCase = value; } }
		public static bool Copyright_LorriVik_g4111 { get { return ConversionOptions.ConvertLCaseUsingNullCoalescing; } set { ConversionOptions.ConvertLCaseUsingNullCoalescing = value; } }
		/// <summary>
		/// For Left, the second flag of the pair picks the helper method instead of null
		/// coalescing; Mid, Replace and Right follow the same pattern below.
		/// </summary>
		public static bool _g4113 { get { return ConversionOptions.ConvertLeft; } set { ConversionOptions.ConvertLeft = value; } }
		public static bool _g4115 { get { return ConversionOptions.ConvertLeftUsingHelperMethod; } set { ConversionOptions.ConvertLeftUsingHelperMethod = value; } }
		public static bool _g4117 { get { return ConversionOptions.ConvertLen; } set { ConversionOptions.ConvertLen = value; } }
		public static bool _g4119 { get { return ConversionOptions.ConvertLenUsingNullCoalescing; } set { ConversionOptions.ConvertLenUsingNullCoalescing = value; } }
		public static bool Copyright_LorriVik_g4121 { get { return ConversionOptions.ConvertLTrim; } set { ConversionOptions.ConvertLTrim = value; } }
		public static bool _g4123 { get { return ConversionOptions.ConvertLTrimUsingNullCoalescing; } set { ConversionOptions.ConvertLTrimUsingNullCoalescing = value; } }
		public static bool _g4125 { get { return ConversionOptions.ConvertMid; } set { ConversionOptions.ConvertMid = value; } }
		public static bool _g4127 { get { return ConversionOptions.ConvertMidUsingHelperMethod; } set { ConversionOptions.ConvertMidUsingHelperMethod = value; } }
		public static bool _g4129 { get { return ConversionOptions.ConvertReplace; } set { ConversionOptions.ConvertReplace = value; } }
		public static bool Copyright_LorriVik_g4131 { get { return ConversionOptions.ConvertReplaceUsingHelperMethod; } set { ConversionOptions.ConvertReplaceUsingHelperMethod = value; } }
		/// <summary>
		/// Right's flag; _g4135 on the next line is its helper method partner.
		/// </summary>
		public static bool _g4133 { get { return ConversionOptions.ConvertRight; } set { ConversionOptions.ConvertRight = value; } }
		public static bool _g4135 { get { return ConversionOptions.ConvertRightUsingHelperMethod; } set { ConversionOptions.ConvertRightUsingHelperMethod = value; } }
		public static bool _g4137 { get { return ConversionOptions.ConvertRTrim; } set { ConversionOptions.ConvertRTrim = value; } }
		public static bool _g4139 { get { return ConversionOptions.ConvertRTrimUsingNullCoalescing; } set { ConversionOptions.ConvertRTrimUsingNullCoalescing = value; } }
		/// <summary>
		/// Space has no second flag here or in VisualBasicNamespace; only ConvertSpace is reached.
		/// </summary>
		public static bool Copyright_LorriVik_g4141 { get { return ConversionOptions.ConvertSpace; } set { ConversionOptions.ConvertSpace = value; } }
		public static bool _g4143 { get { return ConversionOptions.ConvertSplit; } set { ConversionOptions.ConvertSplit = value; } }
		public static bool _g4145 { get { return ConversionOptions.ConvertSplitUsingNullCoalescing; } set { ConversionOptions.ConvertSplitUsingNullCoalescing = value; } }
		/// <summary>
		/// StrComp and StrDup, on this line and the next, have no null coalescing or helper
		/// partners.
		/// </summary>
		public static bool _g4147 { get { return ConversionOptions.ConvertStrComp; } set { ConversionOptions.ConvertStrComp = value; } }
		public static bool _g4149 { get { return ConversionOptions.ConvertStrDup; } set { ConversionOptions.ConvertStrDup = value; } }
		/// <summary>
		/// Trim's flag; its null coalescing partner _g4153 follows.
		/// </summary>
		public static bool Copyright_LorriVik_g4151 { get { return ConversionOptions.ConvertTrim; } set { ConversionOptions.ConvertTrim = value; } }
		public static bool _g4153 { get { return ConversionOptions.ConvertTrimUsingNullCoalescing; } set { ConversionOptions.ConvertTrimUsingNullCoalescing = value; } }
		public static bool _g3597 { get { return ConversionOptions.ConvertUCase; } set { ConversionOptions.ConvertUCase = value; } }
		public static bool Copyright_LorriVik_g4156 { get { return ConversionOptions.ConvertUCaseUsingNullCoalescing; } set { ConversionOptions.ConvertUCaseUsingNullCoalescing = value; } }
		/// <summary>
		/// The date flags start here. Unlike in VisualBasicNamespace, DateDiff comes right after
		/// DateAdd, and its target is ConvertDateDiffFunction.
		/// </summary>
		public static bool _g4158 { get { return ConversionOptions.ConvertDateAdd; } set { ConversionOptions.ConvertDateAdd = value; } }
		public static bool _g3645 { get { return ConversionOptions.ConvertDateDiffFunction; } set { ConversionOptions.ConvertDateDiffFunction = value; } }
		public static bool Copyright_LorriVik_g4161 { get { return ConversionOptions.ConvertDatePart; } set { ConversionOptions.ConvertDatePart = value; } }
		/// <summary>
		/// ConvertDateValue, reached through _g3594; the Day to Year flags follow, one alias each.
		/// </summary>
		public static bool _g3594 { get { return ConversionOptions.ConvertDateValue; } set { ConversionOptions.ConvertDateValue = value; } }
		public static bool _g4164 { get { return ConversionOptions.ConvertDay; } set { ConversionOptions.ConvertDay = value; } }
		public static bool Copyright_LorriVik_g4166 { get { return ConversionOptions.ConvertHour; } set { ConversionOptions.ConvertHour = value; } }
		public static bool _g4168 { get { return ConversionOptions.ConvertMinute; } set { ConversionOptions.ConvertMinute = value; } }
		public static bool _g4170 { get { return ConversionOptions.ConvertMonth; } set { ConversionOptions.ConvertMonth = value; } }
		/// <summary>
		/// Now's flag, kept apart from Today's further down.
		/// </summary>
		public static bool _g4172 { get { return ConversionOptions.ConvertNow; } set { ConversionOptions.ConvertNow = value; } }
		public static bool _g4174 { get { return ConversionOptions.ConvertSecond; } set { ConversionOptions.ConvertSecond = value; } }
		public static bool Copyright_LorriVik_g4176 { get { return ConversionOptions.ConvertToday; } set { ConversionOptions.ConvertToday = value; } }
		public static bool _g4178 { get { return ConversionOptions.ConvertYear; } set { ConversionOptions.ConvertYear = value; } }
		/// <summary>
		/// The last three aliases reach the Function-suffixed targets: ConvertValFunction here,
		/// then ConvertIsNumericFunction and ConvertIsDateFunction.
		/// </summary>
		public static bool Copyright_LorriVik_g3636 { get { return ConversionOptions.ConvertValFunction; } set { ConversionOptions.ConvertValFunction = value; } }
		/// <summary>
		/// IsNumeric's flag is independent of Val's on the line above; no setter here changes more
		/// than one ConversionOptions property.
		/// </summary>
		public static bool _g3637 { get { return ConversionOptions.ConvertIsNumericFunction; } set { ConversionOptions.ConvertIsNumericFunction = value; } }
		/// <summary>
		/// IsDate's flag, the last alias; ConvertIsDateFunction is also convertIsDate in
		/// VisualBasicNamespace.
		/// </summary>
		public static bool Copyright_LorriVik_g3641 { get { return ConversionOptions.ConvertIsDateFunction; } set { ConversionOptions.ConvertIsDateFunction = value; } }
	}
}
