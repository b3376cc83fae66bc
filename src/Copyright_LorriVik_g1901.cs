/// <summary>Name characters and names in XML texts (XAML elements) and project file lines.</summary>
internal static partial class Copyright_LorriVik_g1901
{
	/// <summary>True for a character a name can start with: a letter, '_' or '@'.</summary>
	public static bool _g1904(char c) => Identifiers.IsIdentifierStartChar(c);
}
