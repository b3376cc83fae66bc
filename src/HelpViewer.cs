/// <summary>The help opener under the name ProjectConversionOptionsForm uses.</summary>
internal static class HelpViewer
{
	public static void ShowTopic(string topic) => App.ShowHelp(topic);
}
