namespace Instant_CSharp.Options
{
	/// <summary>
	/// The options of frmMiscOptions under the names its version uses (Instant_CSharp.Options.X);
	/// each forwards to the option of that name in namespace Options, which keeps it.
	/// </summary>
	internal static class Config
	{
		public static string ConflictRenamingTag { get { return global::Options.Config.ConflictRenamingTag; } set { global::Options.Config.ConflictRenamingTag = value; } }
		public static bool TagIsSuffix { get { return global::Options.Config.TagIsSuffix; } set { global::Options.Config.TagIsSuffix = value; } }
		public static bool ConflictRenamingTagValid(string tag) => global::Options.Config.ConflictRenamingTagValid(tag);
	}

	internal static class Syntax
	{
		public static MultilineStringStyle MultilineStringLiteralsSyntax { get { return global::Options.Syntax.MultilineStringLiteralsSyntax; } set { global::Options.Syntax.MultilineStringLiteralsSyntax = value; } }
		public static bool UseTargetTypedNew { get { return global::Options.Syntax.UseTargetTypedNew; } set { global::Options.Syntax.UseTargetTypedNew = value; } }
	}

	/// <summary>The values of MultilineStringStyle under the name frmMiscOptions uses.</summary>
	internal static class MultilineStringLiteralsSyntaxKind
	{
		public const MultilineStringStyle VerbatimString = MultilineStringStyle.VerbatimString;
		public const MultilineStringStyle RawStringLiteral = MultilineStringStyle.RawStringLiteral;
	}

	internal static class Instance
	{
		public static bool UseShortNullableTypeSyntax { get { return global::Options.Instance.UseShortNullableTypeSyntax; } set { global::Options.Instance.UseShortNullableTypeSyntax = value; } }
		public static bool UseHelperClassForNumericCasts { get { return global::Options.Instance.UseHelperClassForNumericCasts; } set { global::Options.Instance.UseHelperClassForNumericCasts = value; } }
		public static bool SuppressCaseAdjustments { get { return global::Options.Instance.SuppressCaseAdjustments; } set { global::Options.Instance.SuppressCaseAdjustments = value; } }
		public static bool ExplicitInterfaceImplementation { get { return global::Options.Instance.ExplicitInterfaceImplementation; } set { global::Options.Instance.ExplicitInterfaceImplementation = value; } }
		public static bool SuppressTypeCasts { get { return global::Options.Instance.SuppressTypeCasts; } set { global::Options.Instance.SuppressTypeCasts = value; } }
		public static bool EscapedCharsToVerbatimStrings { get { return global::Options.Instance.EscapedCharsToVerbatimStrings; } set { global::Options.Instance.EscapedCharsToVerbatimStrings = value; } }
		public static bool StrictConversionOfVBStringComparisons { get { return global::Options.Instance.StrictConversionOfVBStringComparisons; } set { global::Options.Instance.StrictConversionOfVBStringComparisons = value; } }
		public static bool ConvertWithEventsAndHandlesStrictly { get { return global::Options.Instance.ConvertWithEventsAndHandlesStrictly; } set { global::Options.Instance.ConvertWithEventsAndHandlesStrictly = value; } }
		public static bool ApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent { get { return global::Options.Instance.ApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent; } set { global::Options.Instance.ApplyStrictHandlesConversionToFieldsInitializedInInitializeComponent = value; } }
		public static bool ApplyStrictHandlesConversionToDesignerFiles { get { return global::Options.Instance.ApplyStrictHandlesConversionToDesignerFiles; } set { global::Options.Instance.ApplyStrictHandlesConversionToDesignerFiles = value; } }
	}

	internal static class Conversion
	{
		public static bool PostfixSelfIncrement { get { return global::Options.Conversion.PostfixSelfIncrement; } set { global::Options.Conversion.PostfixSelfIncrement = value; } }
		public static bool InsertForLoopEndingConditionVariable { get { return global::Options.Conversion.InsertForLoopEndingConditionVariable; } set { global::Options.Conversion.InsertForLoopEndingConditionVariable = value; } }
		public static bool AssumeOptionStrictOn { get { return global::Options.Conversion.AssumeOptionStrictOn; } set { global::Options.Conversion.AssumeOptionStrictOn = value; } }
		public static bool AssumeOptionInferOn { get { return global::Options.Conversion.AssumeOptionInferOn; } set { global::Options.Conversion.AssumeOptionInferOn = value; } }
	}
}
