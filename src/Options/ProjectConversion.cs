/*
 * Repeats the Project class's six pass-throughs under this form's property names and adds two more
 * flags. Because both classes forward to the same ConversionOptions properties, a value set
 * through either class is read back by the other.
 */
namespace Options
{
	/// <summary>
	/// The project conversion options under the names of ProjectConversionOptionsForm;
	/// ConversionOptions keeps them.
	/// </summary>
	internal static class ProjectConversion
	{
		public static bool IncludeMicrosoftVisualBasicReference { get { return ConversionOptions.IncludeVbProjectReference; } set { ConversionOptions.IncludeVbProjectReference = value; } }
		public static bool IncludeMyComputerHelperFile { get { return ConversionOptions.IncludeMyComputerHelperFile; } set { ConversionOptions.IncludeMyComputerHelperFile = value; } }
		public static bool ReproduceProjectIntegerOverflowSetting { get { return ConversionOptions.ReproduceProjectIntegerOverflowSetting; } set { ConversionOptions.ReproduceProjectIntegerOverflowSetting = value; } }
		public static bool AddRootNamespace { get { return ConversionOptions.AddRootNamespaceToFiles; } set { ConversionOptions.AddRootNamespaceToFiles = value; } }
		/// <summary>
		/// No range check: any int given is stored as is in ConversionOptions.WarningLevel, which
		/// Project and Settings also expose.
		/// </summary>
		public static int WarningLevel { get { return ConversionOptions.WarningLevel; } set { ConversionOptions.WarningLevel = value; } }
		public static ProjectImportsConversionKind ProjectLevelImportsHandling { get { return ConversionOptions.ProjectLevelImportsConversion; } set { ConversionOptions.ProjectLevelImportsConversion = value; } }
		/// <summary>
		/// A separate flag from AddRootNamespaceToFiles; setting either one leaves the other as it
		/// was.
		/// </summary>
		public static bool RootNamespaceFileScopedIfPossible { get { return ConversionOptions.AddRootNamespaceAsFileScopedIfPossible; } set { ConversionOptions.AddRootNamespaceAsFileScopedIfPossible = value; } }
		public static bool IncludeProjectsOutsideOfSolutionFolder { get { return ConversionOptions.IncludeProjectsOutsideOfSolutionFolder; } set { ConversionOptions.IncludeProjectsOutsideOfSolutionFolder = value; } }
	}
}
