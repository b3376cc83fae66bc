/// <summary>Tests of declaration lines in the cleanup pass.</summary>
internal static partial class Declarations
{
	private static readonly string[] EnumModifiers = { "Public", "Private", "Protected", "Friend", "Shadows" };

	/// <summary>True for an Enum declaration: modifiers, then Enum and its name ("End Enum" is not one).</summary>
	public static bool IsEnumDeclaration(string line)
	{
		string rest = line.Trim();
		bool found = true;
		while (found)
		{
			found = false;
			foreach (string modifier in EnumModifiers)
			{
				if (StringAndCharUtilities.StartsWithWord(rest, modifier, false, false))
				{
					rest = rest.Substring(modifier.Length).TrimStart();
					found = true;
				}
			}
		}
		return StringAndCharUtilities.StartsWithWord(rest, Keywords.Enum, false, false) && Identifiers.GetLeadingIdentifier(rest.Substring(Keywords.Enum.Length)).Length > 0;
	}

	/// <summary>True when the colon at colonPos belongs to a named argument, "name:=value".</summary>
	public static bool IsNamedArgumentColon(string line, int colonPos)
	{
		return StringAndCharUtilities.NextNonSpaceChar(line, colonPos + 1) == '='
			&& Identifiers.GetTrailingIdentifier(line.Substring(0, colonPos)).Length > 0;
	}
}
