/// <summary>
/// Holds one shared static list of MemberReplacement rules and applies them in the order they were
/// added, each rule working on the output of the previous one.
/// </summary>
internal static class MemberReplacements
{
	public static void Clear()
	{
		_replacements.Clear();
	}
	public static void Add(MemberReplacement replacement)
	{
		_replacements.Add(replacement);
	}
	public static void ApplyAll(ref string code)
	{
		foreach (MemberReplacement replacement in _replacements)
			replacement.Apply(ref code);
	}
	private static System.Collections.Generic.List<MemberReplacement> _replacements = new System.Collections.Generic.List<MemberReplacement>();
}
