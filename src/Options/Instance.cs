/*
 * Gives conversion flags a second set of names. Every property here holds nothing itself: its get
 * and set go straight to one ConversionOptions property. A value written through this class is
 * therefore what ConversionOptions, and any other alias of the same target, returns on the next
 * read. Several of these targets are also exposed by other classes in Options, so changing one
 * here changes those too.
 */
namespace Options
{
	/// <summary>
	/// The conversion options under the names of the enhancement and miscellaneous option
	/// screens of other versions; ConversionOptions keeps them.
	/// </summary>
	internal static class Instance
	{
		/// <summary>
		/// The alias is shorter than its target; the flag read and written is
		/// ConversionOptions.ChangeBitwiseOperatorsToLogicalOperators.
		/// </summary>
		public static bool mChangeBitwiseOperators { get { return ConversionOptions.ChangeBitwiseOperatorsToLogicalOperators; } set { ConversionOptions.ChangeBitwiseOperatorsToLogicalOperators = value; } }
		/// <summary>
		/// Commenting out and removing unused locals are two separate ConversionOptions flags;
		/// nothing in this class ties one to the other when either is set.
		/// </summary>
		public static bool mCommentOutUnusedLocalVariables { get { return ConversionOptions.CommentUnusedLocalVariables; } set { ConversionOptions.CommentUnusedLocalVariables = value; } }
		public static bool mRemoveUnusedLocalVariables { get { return ConversionOptions.RemoveUnusedLocalVariables; } set { ConversionOptions.RemoveUnusedLocalVariables = value; } }
		/// <summary>
		/// This alias and the next write two separate ConversionOptions flags,
		/// ConvertInitializedLocalObjectVariablesToActualType and
		/// ConvertInitializedLocalObjectVariablesToVar; neither setter changes the other.
		/// </summary>
		public static bool mUseActualObjectTypeOfVariableWhenInitializerIsADynamicObject { get { return ConversionOptions.ConvertInitializedLocalObjectVariablesToActualType; } set { ConversionOptions.ConvertInitializedLocalObjectVariablesToActualType = value; } }
		public static bool mUseVarWhenTypeIsInitializerType { get { return ConversionOptions.ConvertInitializedLocalObjectVariablesToVar; } set { ConversionOptions.ConvertInitializedLocalObjectVariablesToVar = value; } }
		/// <summary>
		/// Same flag as VisualBasicNamespace.convertVBCollection and _g4028's first alias, so
		/// setting it here changes what those return.
		/// </summary>
		public static bool ReplaceVBCollectionWithHelperClass { get { return ConversionOptions.ConvertVbCollection; } set { ConversionOptions.ConvertVbCollection = value; } }
		public static bool ConvertWithEventsAndHandlesStrictly { get { return ConversionOptions.ConvertHandlesStrictly; } set { ConversionOptions.ConvertHandlesStrictly = value; } }
		/// <summary>
		/// A flag of its own, apart from ConvertHandlesStrictly; setting
		/// ConvertWithEventsAndHandlesStrictly leaves this and the designer-file flag below as they
		/// were.
		/// </summary>
		public static bool ApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent { get { return ConversionOptions.ApplyConvertHandlesStrictlyToInitializeComponentFields; } set { ConversionOptions.ApplyConvertHandlesStrictlyToInitializeComponentFields = value; } }
		public static bool ApplyStrictHandlesConversionToDesignerFiles { get { return ConversionOptions.ApplyConvertHandlesStrictlyToDesignerFiles; } set { ConversionOptions.ApplyConvertHandlesStrictlyToDesignerFiles = value; } }
		public static bool EscapedCharsToVerbatimStrings { get { return ConversionOptions.UseVerbatimStringsInsteadOfEscapedChars; } set { ConversionOptions.UseVerbatimStringsInsteadOfEscapedChars = value; } }
		public static bool ExplicitInterfaceImplementation { get { return ConversionOptions.ExplicitInterfaceImplementation; } set { ConversionOptions.ExplicitInterfaceImplementation = value; } }
		public static bool StrictConversionOfVBStringComparisons { get { return ConversionOptions.StrictConversionOfStringComparisons; } set { ConversionOptions.StrictConversionOfStringComparisons = value; } }
		/// <summary>
		/// Shared with Settings.KeepOriginalCase and _g4028._g4078; all three read and write
		/// ConversionOptions.SuppressCaseAdjustments.
		/// </summary>
		public static bool SuppressCaseAdjustments { get { return ConversionOptions.SuppressCaseAdjustments; } set { ConversionOptions.SuppressCaseAdjustments = value; } }
		/// <summary>
		/// Alias and target names differ: the flag behind this property is
		/// ConversionOptions.SuppressCasting.
		/// </summary>
		public static bool SuppressTypeCasts { get { return ConversionOptions.SuppressCasting; } set { ConversionOptions.SuppressCasting = value; } }
		/// <summary>
		/// Goes to ConversionOptions.ConvertVbNumericCastsStrictly, whose name does not mention a
		/// helper class.
		/// </summary>
		public static bool UseHelperClassForNumericCasts { get { return ConversionOptions.ConvertVbNumericCastsStrictly; } set { ConversionOptions.ConvertVbNumericCastsStrictly = value; } }
		public static bool UseShortNullableTypeSyntax { get { return ConversionOptions.NullableShortSyntax; } set { ConversionOptions.NullableShortSyntax = value; } }
	}
}
