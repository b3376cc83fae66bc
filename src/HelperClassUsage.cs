/// <summary>The helper classes the converted code calls, which the output must get (the declaration converter's name for the HelperClassManager's tracker).</summary>
internal static partial class HelperClassUsage
{
	/// <summary>Records that the converted code calls the helper class.</summary>
	public static void Register(HelperKind kind)
	{
		HelperClassManager.MarkNeeded(kind);
	}
}
