namespace Options
{
	/// <summary>
	/// General options under the names of the older project options screen; ProjectSettings
	/// keeps them.
	/// </summary>
	internal static class General
	{
		public static bool BypassAssemblyResolutionDialogs { get { return ProjectSettings.BypassAssemblyResolutionDialogs; } set { ProjectSettings.BypassAssemblyResolutionDialogs = value; } }
	}
}
