/// <summary>
/// Visual Basic 6 user-defined types: a "Type" block is a Structure in Visual Basic .NET, so its
/// first and last lines are rewritten before the later passes see them.
/// </summary>
internal static partial class EnumerationsAndUserDefinedTypes
{
	private static readonly string[] Modifiers = { "Public", "Private", "Friend" };

	public static void Convert(ref string line)
	{
		string trimmed = line.Trim();
		if (StringAndCharUtilities.IsEqual(trimmed, "End Type"))
		{
			line = StringAndCharUtilities.GetIndentation(line) + "End Structure";
			return;
		}
		string rest = trimmed;
		string modifier = "";
		foreach (string word in Modifiers)
		{
			if (StringAndCharUtilities.StartsWithWord(rest, word, false, false))
			{
				modifier = rest.Substring(0, word.Length) + " ";
				rest = rest.Substring(word.Length).TrimStart();
				break;
			}
		}
		if (!StringAndCharUtilities.StartsWithWord(rest, "Type", false, false))
			return;
		string name = rest.Substring("Type".Length).Trim();
		if (Identifiers.IsValidIdentifier(name))
			line = StringAndCharUtilities.GetIndentation(line) + modifier + "Structure " + name;
	}
}
