/// <summary>Items of a project file line.</summary>
internal static partial class _g455
{
	/// <summary>
	/// The Include value of the element that starts at position (e.g. "System.Data" from
	/// &lt;Import Include="System.Data" /&gt;), or "" when the line has none.
	/// </summary>
	public static string _g459(string line, string element, int position)
	{
		int includePos = _g659._g667(line, "Include", position);
		if (includePos == -1)
			return "";
		int quotePos = line.IndexOfAny(new[] { '"', '\'' }, includePos);
		if (quotePos == -1)
			return "";
		int endPos = line.IndexOf(line[quotePos], quotePos + 1);
		if (endPos == -1)
			return "";
		return line.Substring(quotePos + 1, endPos - quotePos - 1).Trim();
	}
}
