/*
 * Offers five project flags under the names the conversion run uses. Each forwards to a
 * ConversionOptions property that Project, ProjectConversion or Instance also exposes.
 */
namespace Options
{
	/// <summary>
	/// The project conversion options under the names ProjectConversionInfo and TranslationTask
	/// use; ConversionOptions keeps them.
	/// </summary>
	internal static class Settings
	{
		/// <summary>
		/// Despite its name, this writes SuppressCaseAdjustments, the flag
		/// Instance.SuppressCaseAdjustments also exposes.
		/// </summary>
		public static bool KeepOriginalCase { get { return ConversionOptions.SuppressCaseAdjustments; } set { ConversionOptions.SuppressCaseAdjustments = value; } }
		public static ProjectImportsConversionKind GlobalImportsHandling { get { return ConversionOptions.ProjectLevelImportsConversion; } set { ConversionOptions.ProjectLevelImportsConversion = value; } }
		public static bool AddVisualBasicReference { get { return ConversionOptions.IncludeVbProjectReference; } set { ConversionOptions.IncludeVbProjectReference = value; } }
		/// <summary>
		/// Reads and writes ReproduceProjectIntegerOverflowSetting, the same flag as Project's
		/// alias of that name.
		/// </summary>
		public static bool CheckIntegerOverflow { get { return ConversionOptions.ReproduceProjectIntegerOverflowSetting; } set { ConversionOptions.ReproduceProjectIntegerOverflowSetting = value; } }
		public static int WarningLevel { get { return ConversionOptions.WarningLevel; } set { ConversionOptions.WarningLevel = value; } }
	}
}
