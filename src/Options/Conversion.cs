/*
 * Gives the conversion stages and the miscellaneous options screen short names for stored
 * conversion options. No property keeps state of its own: each getter reads and each setter writes
 * the backing ConversionOptions or ConversionSettings property at once. Some names share one
 * stored value, so writing through one changes what the others read. The two WithEvents queries
 * both return ConversionOptions.ShouldConvertHandlesStrictly for the field name they are given.
 */
namespace Options
{
	/// <summary>
	/// The conversion options under the names the conversion stages (LineConverter,
	/// VB2CSharpConvertOperators) and the miscellaneous options screen use; ConversionOptions and
	/// ConversionSettings keep them.
	/// </summary>
	internal static class Conversion
	{
		/// <summary>
		/// The enum is passed through unchanged; no value is checked or mapped here.
		/// </summary>
		public static ProjectImportsConversionKind ImportsMode { get { return ConversionOptions.ProjectLevelImportsConversion; } set { ConversionOptions.ProjectLevelImportsConversion = value; } }
		public static bool TrackVBCasting { get { return ConversionOptions.ConvertVbNumericCastsStrictly; } set { ConversionOptions.ConvertVbNumericCastsStrictly = value; } }
		public static bool KeepOriginalNames { get { return ConversionOptions.SuppressCaseAdjustments; } set { ConversionOptions.SuppressCaseAdjustments = value; } }
		public static bool UseCollectionHelper { get { return ConversionOptions.ConvertVbCollection; } set { ConversionOptions.ConvertVbCollection = value; } }
		public static bool UseVerbatimStrings { get { return ConversionOptions.UseVerbatimStringsInsteadOfEscapedChars; } set { ConversionOptions.UseVerbatimStringsInsteadOfEscapedChars = value; } }
		public static bool ConvertStringFormat { get { return ConversionOptions.ConvertFormat; } set { ConversionOptions.ConvertFormat = value; } }
		public static bool WriteRootNamespace { get { return ConversionOptions.AddRootNamespaceToFiles; } set { ConversionOptions.AddRootNamespaceToFiles = value; } }
		public static bool UseFileScopedNamespace { get { return ConversionOptions.AddRootNamespaceAsFileScopedIfPossible; } set { ConversionOptions.AddRootNamespaceAsFileScopedIfPossible = value; } }
		/// <summary>
		/// CommentOutStatics and CommentOutUnusedLocals both store into
		/// ConversionOptions.CommentUnusedLocalVariables, so setting either one to true makes both
		/// read true.
		/// </summary>
		public static bool CommentOutStatics { get { return ConversionOptions.CommentUnusedLocalVariables; } set { ConversionOptions.CommentUnusedLocalVariables = value; } }
		/// <summary>
		/// DropStatics and RemoveUnusedLocals likewise share
		/// ConversionOptions.RemoveUnusedLocalVariables. Commenting out and removing unused locals
		/// are two separate stored flags, and no setter here turns the other one off.
		/// </summary>
		public static bool DropStatics { get { return ConversionOptions.RemoveUnusedLocalVariables; } set { ConversionOptions.RemoveUnusedLocalVariables = value; } }
		public static bool CommentOutUnusedLocals { get { return ConversionOptions.CommentUnusedLocalVariables; } set { ConversionOptions.CommentUnusedLocalVariables = value; } }
		public static bool RemoveUnusedLocals { get { return ConversionOptions.RemoveUnusedLocalVariables; } set { ConversionOptions.RemoveUnusedLocalVariables = value; } }
		public static bool ExplicitInterfaceEvents { get { return ConversionOptions.ExplicitInterfaceImplementation; } set { ConversionOptions.ExplicitInterfaceImplementation = value; } }
		/// <summary>
		/// InferObjectLocalTypes and UseVarForObjectLocals are separate stored flags, and neither
		/// setter clears the other.
		/// </summary>
		public static bool InferObjectLocalTypes { get { return ConversionOptions.ConvertInitializedLocalObjectVariablesToActualType; } set { ConversionOptions.ConvertInitializedLocalObjectVariablesToActualType = value; } }
		public static bool UseVarForObjectLocals { get { return ConversionOptions.ConvertInitializedLocalObjectVariablesToVar; } set { ConversionOptions.ConvertInitializedLocalObjectVariablesToVar = value; } }
		/// <summary>
		/// From here down the values live in ConversionSettings rather than ConversionOptions.
		/// </summary>
		public static bool AssumeOptionStrictOn { get { return ConversionSettings.AssumeOptionStrictOnForSnippets; } set { ConversionSettings.AssumeOptionStrictOnForSnippets = value; } }
		/// <summary>
		/// OptionInfer.IsOn reads this only for snippets. With App.IsSnippet true and this false,
		/// IsOn is false; for any conversion that is not a snippet, IsOn is true whatever this
		/// holds.
		/// </summary>
		public static bool AssumeOptionInferOn { get { return ConversionSettings.AssumeOptionInferOnForSnippets; } set { ConversionSettings.AssumeOptionInferOnForSnippets = value; } }
		public static bool PostfixSelfIncrement { get { return ConversionSettings.SelfAssignmentPostfix; } set { ConversionSettings.SelfAssignmentPostfix = value; } }
		public static bool InsertForLoopEndingConditionVariable { get { return ConversionSettings.InsertForLoopEndingConditionVariable; } set { ConversionSettings.InsertForLoopEndingConditionVariable = value; } }

		/// <summary>True when the WithEvents field's Handles methods are wired up strictly (see
		/// ConversionOptions.ShouldConvertHandlesStrictly).</summary>
		public static bool HandlesWithEvents(string fieldName) => ConversionOptions.ShouldConvertHandlesStrictly(fieldName);

		/// <summary>A WithEvents field's initializer moves to the constructor when its handlers are wired up
		/// strictly.</summary>
		public static bool MoveInitializerToConstructor(string fieldName) => ConversionOptions.ShouldConvertHandlesStrictly(fieldName);
	}
}
