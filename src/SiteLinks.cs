/// <summary>
/// The vendor's web pages (help, purchase, Free Edition download). Every help topic and web link
/// of the program opens through Open, which hands the address to MainModule.ShellExecute; the
/// addresses come from LatestReleases.
/// </summary>
internal static class SiteLinks
{
	public static string HelpPageUrl => LatestReleases.HelpLink;
	public static string PurchasePageUrl => LatestReleases.OrderLink;
	public static string FreeEditionDownloadUrl => LatestReleases.DownloadLink;

	/// <summary>Opens the address in the browser; where the system has no browser to hand it to,
	/// shows the address instead.</summary>
	public static void Open(string url)
	{
		try
		{
			MainModule.ShellExecute(url);
		}
		catch (System.ComponentModel.Win32Exception)
		{
			Messages.Information(url);
		}
	}
}

/// <summary>Opens a topic (an anchor of the help page) by name.</summary>
internal static class HelpTopics
{
	public static void Show(string topic) => App.ShowHelp(topic);
}

/// <summary>The name LoadHTML other versions use for the help topic opener.</summary>
internal static class LoadHTML
{
	public static void LoadWebPage(string topic) => App.ShowHelp(topic);
}

/// <summary>HelpURL is the site's root; callers append the page.</summary>
internal static class HelpManager
{
	public static string HelpURL => LatestReleases.Server;

	public static void showHelpTopic(string url) => SiteLinks.Open(url);
}

/// <summary>g_strHelpURL is the help page; callers append "#topic".</summary>
internal static class modHTMLHelpSupport
{
	public static string g_strHelpURL => SiteLinks.HelpPageUrl;

	public static void ShowHelp(string url) => SiteLinks.Open(url);
}
