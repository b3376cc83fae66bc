namespace csConvert
{
	/// <summary>
	/// The rule file of FindAndReplaceDevelopmentTool, which refreshes it when the window loads and
	/// resizes. The tool never assigns its instance, and nothing names the file or what it holds,
	/// so Refresh has nothing to reload.
	/// </summary>
	internal class FindAndReplaceFileIO
	{
		public void Refresh()
		{
		}
	}
}
