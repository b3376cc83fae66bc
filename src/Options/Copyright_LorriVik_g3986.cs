/*
 * Exposes a set of ConversionOptions properties under numbered names, so code that uses those
 * names reaches the same stored settings as the rest of the program. Every property is a
 * pass-through: the getter returns the ConversionOptions property and the setter assigns it, with
 * nothing cached or checked in between. A write through a numbered name is therefore visible at
 * once through Conversion, Current and ConversionOptions itself, and the reverse also holds.
 */
namespace Options
{
	/// <summary>
	/// ConversionOptions under the obfuscated version's names: the numbers follow the order of
	/// ConversionOptions.Designer.cs (key, then property), e.g. _g3990 ChangeBitwiseOperators...,
	/// _g4029 SuppressCaseAdjustments, _g4148 WarningLevel.
	/// </summary>
	internal static class Copyright_LorriVik_g3986
	{
		/// <summary>
		/// Same stored value as Current.ChangeBitwiseToLogicalOperators.
		/// </summary>
		public static bool _g3990 { get { return ConversionOptions.ChangeBitwiseOperatorsToLogicalOperators; } set { ConversionOptions.ChangeBitwiseOperatorsToLogicalOperators = value; } }
		public static bool _g3995 { get { return ConversionOptions.ReproduceProjectIntegerOverflowSetting; } set { ConversionOptions.ReproduceProjectIntegerOverflowSetting = value; } }
		/// <summary>
		/// This and the next two properties are three separate stored flags: the strict Handles
		/// option, and whether it also applies to InitializeComponent fields and to designer files.
		/// This class only passes each one through.
		/// </summary>
		public static bool _g3997 { get { return ConversionOptions.ConvertHandlesStrictly; } set { ConversionOptions.ConvertHandlesStrictly = value; } }
		public static bool _g3999 { get { return ConversionOptions.ApplyConvertHandlesStrictlyToInitializeComponentFields; } set { ConversionOptions.ApplyConvertHandlesStrictlyToInitializeComponentFields = value; } }
		public static bool Copyright_LorriVik_g4001 { get { return ConversionOptions.ApplyConvertHandlesStrictlyToDesignerFiles; } set { ConversionOptions.ApplyConvertHandlesStrictlyToDesignerFiles = value; } }
		/// <summary>
		/// Same enum value as Conversion.ImportsMode, passed through unmapped.
		/// </summary>
		public static ProjectImportsConversionKind _g4007 { get { return ConversionOptions.ProjectLevelImportsConversion; } set { ConversionOptions.ProjectLevelImportsConversion = value; } }
		public static bool _g4009 { get { return ConversionOptions.UseVerbatimStringsInsteadOfEscapedChars; } set { ConversionOptions.UseVerbatimStringsInsteadOfEscapedChars = value; } }
		public static bool Copyright_LorriVik_g4011 { get { return ConversionOptions.MoveFollowingInitializationToVariableDeclaration; } set { ConversionOptions.MoveFollowingInitializationToVariableDeclaration = value; } }
		/// <summary>
		/// This and _g4015 hold the same values as Conversion.CommentOutUnusedLocals and
		/// Conversion.RemoveUnusedLocals.
		/// </summary>
		public static bool _g4013 { get { return ConversionOptions.CommentUnusedLocalVariables; } set { ConversionOptions.CommentUnusedLocalVariables = value; } }
		public static bool _g4015 { get { return ConversionOptions.RemoveUnusedLocalVariables; } set { ConversionOptions.RemoveUnusedLocalVariables = value; } }
		public static bool _g4017 { get { return ConversionOptions.ConvertInitializedLocalObjectVariablesToActualType; } set { ConversionOptions.ConvertInitializedLocalObjectVariablesToActualType = value; } }
		public static bool _g4019 { get { return ConversionOptions.ConvertInitializedLocalObjectVariablesToVar; } set { ConversionOptions.ConvertInitializedLocalObjectVariablesToVar = value; } }
		public static bool Copyright_LorriVik_g4021 { get { return ConversionOptions.IncludeVbProjectReference; } set { ConversionOptions.IncludeVbProjectReference = value; } }
		public static bool _g4023 { get { return ConversionOptions.IncludeMyComputerHelperFile; } set { ConversionOptions.IncludeMyComputerHelperFile = value; } }
		/// <summary>
		/// Shares storage with Conversion.KeepOriginalNames and Current.KeepKeywords.
		/// ConversionOptions.KeepOriginalCase, LeaveCaseAsIs and PreserveCase also read this value.
		/// </summary>
		public static bool _g4029 { get { return ConversionOptions.SuppressCaseAdjustments; } set { ConversionOptions.SuppressCaseAdjustments = value; } }
		public static bool Copyright_LorriVik_g4031 { get { return ConversionOptions.SuppressCasting; } set { ConversionOptions.SuppressCasting = value; } }
		public static bool _g4033 { get { return ConversionOptions.ExplicitInterfaceImplementation; } set { ConversionOptions.ExplicitInterfaceImplementation = value; } }
		public static bool _g4035 { get { return ConversionOptions.ConvertVbNumericCastsStrictly; } set { ConversionOptions.ConvertVbNumericCastsStrictly = value; } }
		public static bool _g4139 { get { return ConversionOptions.StrictConversionOfStringComparisons; } set { ConversionOptions.StrictConversionOfStringComparisons = value; } }
		/// <summary>
		/// The only int here; any value is passed through, and this class checks no range.
		/// </summary>
		public static int _g4148 { get { return ConversionOptions.WarningLevel; } set { ConversionOptions.WarningLevel = value; } }
		public static bool _g4150 { get { return ConversionOptions.NullableShortSyntax; } set { ConversionOptions.NullableShortSyntax = value; } }
	}
}
