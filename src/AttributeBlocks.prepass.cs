/// <summary>Part of AttributeBlocks (owned by the declaration scan): the test the cleanup pass makes.</summary>
internal static partial class AttributeBlocks
{
	/// <summary>True when the line starts with a closed attribute block "&lt;...&gt;".</summary>
	public static bool StartsWithAttribute(string line)
	{
		int open = line.Length - line.TrimStart().Length;
		return open < line.Length && line[open] == '<' && Brackets.FindClosing(line, open, BracketType.Angle) > -1;
	}
}
