using System.Collections.Generic;

/// <summary>The helper classes the converted code calls, which the output must get.</summary>
internal static partial class HelperClassUsage
{
	/// <summary>The helper classes needed so far.</summary>
	public static readonly HashSet<HelperKind> Required = new HashSet<HelperKind>();

	/// <summary>Records that the converted code calls the helper class.</summary>
	public static void Register(HelperKind kind)
	{
		Required.Add(kind);
	}
}
