using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Net;
using System.Threading;

internal static class LatestReleases
{
	/// <summary>
	/// The static constructor runs both downloads on first use of the class, so that first access
	/// blocks for as long as the network takes, including the two second pause before each retry.
	/// </summary>
	static LatestReleases()
	{
		releasesPageName = ProductInfo.GetReleasesPageName();
		latestBuildDate = "";
		// Failures are swallowed, so LatestBuildDate stays empty when the support page cannot be
		// read or parsed.
		CheckLatestBuildDate();
		LoadReleasesPage();
	}

	private static readonly string releasesPageName;

//*****************************************************************************

	// latest releases
	public const int MaxLanguageNumber = 7;  // maximum language number
	public const string SupportPage = "support.html";

	public static void OpenLink( string link )
	{
		Process.Start( link );
	}

	// SERVER LINKS
	public static string Server { get { return server; } }
	static readonly string server = App.SiteAddress;
	public static string HelpLink { get { return Server + "/help/instant-csharp-help.html"; } }
	public static string OrderLink { get { return Server + "/order/order-instant-csharp.html"; } }
	public static string DownloadLink { get { return Server + "/download-instant-csharp.html"; } }
	public static string SupportLink { get { return Server + "/support.html"; } }

//	EMAIL
	public static string SupportEmail { get { return "mailto:support@converter-vendor.example"; } }

	public static string LatestBuildDate { get { return latestBuildDate; } }
	static string latestBuildDate;

	//  get the latest build date from the support page
	static void CheckLatestBuildDate()
	{
		try
		{
			string page = "";	// string

			NetworkActivity.Add();
			WebClient client = new WebClient();
			client.Proxy = null;
			// One retry after a two second pause; if both attempts fail, page stays empty and
			// parsing is skipped.
			try
			{
				page = client.DownloadString( SupportLink );
			}
			catch
			{
				Thread.Sleep( 2000 );
				try
				{
					page = client.DownloadString( SupportLink );
				}
				catch { }
			}
			finally
			{
				// Runs on success or failure so every NetworkActivity.Add is matched by a Remove.
				client.Dispose();
				NetworkActivity.Remove();
			}

			if ( page.Length > 0 )
			{
				int start;
				start = FindBuildDate( page, App.ProductName );
				if ( start > -1 )
				{
					int end;
					// The date runs from the marker up to the next period, so a date containing a
					// period would be cut short.
					end = page.IndexOf( '.', start );
					if ( end > -1 )
					{
						string date;
						date = page.Substring( start, end - start );

						try
						{
							// A date that DateTime.Parse cannot read is kept as raw text rather
							// than left empty.
							latestBuildDate = DateTime.Parse( date ).ToLongDateString();
						}
						catch
						{
							latestBuildDate = date;
						}
					}
				}
			}
		}
		catch { }
	}

	/// <summary>
	/// This page contains information about the latest releases (so they don't 
	/// have to be hard-coded).
	/// </summary>
	static string releasesPage;	// this string variable will contain the contents of that page so that it only needs to be retrieved once

	//  This routine will download the contents of the page one time and store its contents
	//  so that the page only needs to be retrieved a single time.
	static void LoadReleasesPage()
	{
		string address = Server + "/" + releasesPageName;
		releasesPage = "";

		NetworkActivity.Add();
		WebClient client = new WebClient();
		client.Proxy = null;
		try
		{
			releasesPage = client.DownloadString( address );
		}
		catch
		{
			Thread.Sleep( 2000 );
			try
			{
				releasesPage = client.DownloadString( address );
			}
			catch { }
		}
		finally
		{
			client.Dispose();
			NetworkActivity.Remove();
		}
	}

//*****************************************************************************

	//  Get the position of the build date of the given product in the page
	static int FindBuildDate( string page, string productName )
	{
		int versionIndex = FindCurrentVersion( page, productName );
		int buildIndex = FindLatestBuild( page, productName, versionIndex );

		return buildIndex;
	}

	public static int FindCurrentVersion( string page, string productName )
	{
		string text = "The current version of <b>" + productName + "</b> is ";
		int index = StringUtils.IndexOfText( page, text );
		return index;
	}

	/// <summary>
	/// With a version marker found, the build text is searched only after it; otherwise the older
	/// per-product wording is tried from the start. Returns the index just past the marker text, or
	/// -1.
	/// </summary>
	public static int FindLatestBuild( string page, string productName, int versionIndex )
	{
		if ( versionIndex > -1 )
		{
			int index = StringUtils.IndexOfText( page, "The latest build is ", versionIndex );
			if ( index > -1 )
			{
				return index + "The latest build is ".Length;
			}
		}
		//  Earlier versions
		else
		{
			string text = "The latest build date for <b>" + productName + "</b> is ";
			int index = StringUtils.IndexOfText( page, text, 0 );
			if ( index > -1 )
			{
				return index + text.Length;
			}
		}

		return -1;
	}

	//  Get the latest build number from the latest releases web page
	[DebuggerHidden]
	public static long GetLatestBuildNumber( string productName, out bool notFound, out bool isFreeBuild )
	{
		notFound = false;	//  not found
		isFreeBuild = false;	//  false means that it wasn't a free build

		// A failed load leaves the page empty, so each later call tries the download again.
		if ( releasesPage.Length == 0 )
	{
		LoadReleasesPage();
	}

		if ( releasesPage.Length > 0 )
		{
			int productIndex;
			// Only the first seven characters of the product name are matched, so products sharing
			// that prefix share one line; a name shorter than seven characters throws.
			productIndex = StringUtils.IndexOfText( releasesPage, productName.Substring( 0, 7 ) + "-" );
			if ( productIndex == -1 )
			{
				notFound = true;
			}
			else
			{
				int dashIndex;
				dashIndex = releasesPage.IndexOf( '-', productIndex );
				if ( dashIndex > -1 )
				{
					int endIndex;
					endIndex = StringUtils.IndexOfText( releasesPage, CodeText.BreakTag, dashIndex );
					if ( endIndex == -1 )
					{
						endIndex = StringUtils.IndexOfText( releasesPage, "\n", dashIndex );
					}
					if ( endIndex > -1 )
					{
						// The length includes the terminator's first character, which Trim removes
						// only when it is whitespace.
						string build = releasesPage.Substring( dashIndex + 1, endIndex - dashIndex ).Trim();

						//  is it a free version?
						if ( StringUtils.StartsWithText( build, "0-" ) )
						{
							isFreeBuild = true;
						}
						else
						{
							int buildDash = build.IndexOf( '-' );

							try
							{
								// Only the text before the first dash is the build number, e.g.
								// "1234-8-2" gives 1234. A parse failure falls through to 0.
								if ( buildDash > -1 )
									return Convert.ToInt64( build.Substring( 0, buildDash ) );
								else
									return Convert.ToInt64( build );
							}
							catch { }
						}
					}
				}
			}
		}

		return 0;
	}

	//  Get the latest version from the latest releases web page
	[DebuggerHidden]
	public static void GetLatestVersion( string productName, out int majorVersion, out int minorVersion )
	{
		majorVersion = 0;
		minorVersion = 0;

		if ( releasesPage.Length == 0 )
	{
		LoadReleasesPage();
	}

		if ( releasesPage.Length > 0 )
		{
			int productIndex;
			// use first 7 chars: "Instant"   (non free versions can have different build #s, but same major version#)
			productIndex = StringUtils.IndexOfText( releasesPage, productName.Substring( 0, 7 ) + "-" );
			if ( productIndex > -1 )
			{
				int dashIndex;
				dashIndex = releasesPage.IndexOf( '-', productIndex );
				if ( dashIndex > -1 )
				{
					int endIndex;
					endIndex = StringUtils.IndexOfText( releasesPage, CodeText.BreakTag, dashIndex );
					if ( endIndex == -1 )
					{
						endIndex = StringUtils.IndexOfText( releasesPage, "\n", dashIndex );
					}
					if ( endIndex > -1 )
					{
						string build = releasesPage.Substring( dashIndex + 1, endIndex - dashIndex - 1 ).Trim();
						int firstDash = build.IndexOf( '-' );
						if ( firstDash > -1 )
						{
							int secondDash = build.IndexOf( '-', firstDash + 1 );
							if ( secondDash > -1 )
							{
								// ok, there is a major version# and a minor version#
								int.TryParse( build.Substring( firstDash + 1, secondDash - firstDash - 1 ), out majorVersion );
								int asteriskIndex = build.IndexOf( '*', secondDash + 1 );
								if ( asteriskIndex > -1 )
									int.TryParse( build.Substring( secondDash + 1, asteriskIndex - secondDash - 1 ), out minorVersion );
								else
									int.TryParse( build.Substring( secondDash + 1 ), out minorVersion );
							}
						}
					}
				}
			}
		}
	}

	//  return true if the product's line contains the string version of the product version provided
	//  the version will be preceded by an asterisk for custom versions
	[DebuggerHidden]
	public static bool HasCustomVersion( string productName, string version )
	{
		// An empty version always gives false without touching the page.
		if ( version.Length > 0 )
		{
			if ( releasesPage.Length == 0 )
		{
			LoadReleasesPage();
		}

			if ( releasesPage.Length > 0 )
			{
				int productIndex;
				productIndex = StringUtils.IndexOfText( releasesPage, productName.Substring( 0, 7 ) + "-" );
				if ( productIndex > -1 )
				{
					int endIndex;
					endIndex = StringUtils.IndexOfText( releasesPage, CodeText.BreakTag, productIndex );
					if ( endIndex == -1 )
					{
						endIndex = StringUtils.IndexOfText( releasesPage, "\n", productIndex );
					}
					if ( endIndex > -1 )
					{
						// The line runs from the product prefix through the first character of the
						// terminator, so the match covers the whole product entry.
						string line = releasesPage.Substring( productIndex, 1 + endIndex - productIndex ).Trim();
						if ( line.Contains( "*" + version ) )
						{
							return true;
						}
					}
				}
			}
		}

		return false;
	}
}
