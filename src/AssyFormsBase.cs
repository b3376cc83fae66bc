/// <summary>Text helpers shared by the option forms.</summary>
internal static class AssyFormsBase
{
	/// <summary>The position of value in text ignoring case, or -1.</summary>
	public static int __IndexOf(string text, string value) => text.IndexOf(value, System.StringComparison.OrdinalIgnoreCase);
}
