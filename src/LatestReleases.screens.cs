using System.Threading;

/// <summary>What the vendor's site calls this product's pages.</summary>
internal static class ProductInfo
{
	/// <summary>The page listing the latest release of each product, one "name-build-major-minor" line each.</summary>
	public static string GetReleasesPageName() => "latest-releases.html";
}

/// <summary>Counts the downloads in progress (the update check runs them in the background).</summary>
internal static class NetworkActivity
{
	private static int count;

	public static void Add() => Interlocked.Increment(ref count);

	public static void Remove() => Interlocked.Decrement(ref count);
}
