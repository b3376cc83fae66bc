namespace Options
{
	/// <summary>
	/// The assembly resolution option of ProjectConversionOptionsForm; ProjectSettings keeps it.
	/// </summary>
	internal static class AssemblyResolution
	{
		public static bool BypassDialogs { get { return ProjectSettings.BypassAssemblyResolutionDialogs; } set { ProjectSettings.BypassAssemblyResolutionDialogs = value; } }
	}
}
