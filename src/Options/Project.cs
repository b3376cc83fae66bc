/*
 * Exposes six project conversion flags under older names, each a plain pass-through to
 * ConversionOptions. ProjectConversion and Settings wrap most of the same targets, so all three
 * classes see one another's writes.
 */
namespace Options
{
	/// <summary>
	/// The project conversion options under the names of the older project options screen;
	/// ConversionOptions keeps them.
	/// </summary>
	internal static class Project
	{
		public static bool IncludeMicrosoftVisualBasicReference { get { return ConversionOptions.IncludeVbProjectReference; } set { ConversionOptions.IncludeVbProjectReference = value; } }
		public static bool IncludeMyComputerHelperFile { get { return ConversionOptions.IncludeMyComputerHelperFile; } set { ConversionOptions.IncludeMyComputerHelperFile = value; } }
		public static bool ReproduceProjectIntegerOverflowSetting { get { return ConversionOptions.ReproduceProjectIntegerOverflowSetting; } set { ConversionOptions.ReproduceProjectIntegerOverflowSetting = value; } }
		public static bool AddRootNamespace { get { return ConversionOptions.AddRootNamespaceToFiles; } set { ConversionOptions.AddRootNamespaceToFiles = value; } }
		/// <summary>
		/// Any int is passed through unchanged; no range check happens here.
		/// </summary>
		public static int WarningLevel { get { return ConversionOptions.WarningLevel; } set { ConversionOptions.WarningLevel = value; } }
		/// <summary>
		/// Same value as ProjectConversion.ProjectLevelImportsHandling and
		/// Settings.GlobalImportsHandling.
		/// </summary>
		public static ProjectImportsConversionKind ProjectLevelImports { get { return ConversionOptions.ProjectLevelImportsConversion; } set { ConversionOptions.ProjectLevelImportsConversion = value; } }
	}
}
