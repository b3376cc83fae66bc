/// <summary>
/// The help opener as the option screens call it. The screens part of the program provides the
/// same members (App.ShowHelp over SiteLinks); this file gives way to it when the parts join.
/// </summary>
internal static partial class App
{
	/// <summary>Opens a topic (an anchor of the help page).</summary>
	public static void ShowHelp(string topic) => SiteLinks.Open(SiteLinks.HelpPageUrl + "#" + topic);
	public static void _g130(string topic) => ShowHelp(topic);
}

/// <summary>Every help topic opens through Open, which hands the address to MainModule.ShellExecute.</summary>
internal static partial class SiteLinks
{
	public static string HelpPageUrl => "https://www.converter-vendor.example/help/instant-csharp-help.html";

	public static void Open(string url) => MainModule.ShellExecute(url);
}
