/// <summary>
/// The C# words that the keyword table (Keywords) lacks, under the names of the obfuscated
/// rewriter family; one of them may be reached under several spellings of its name.
/// </summary>
internal static partial class _g2229
{
	/// <summary>The C# null literal.</summary>
	public const string _g2415 = "null";
	public const string Copyright_LorriVik_g2415 = _g2415;
	public const string ElvaLin_g2415 = _g2415;
	/// <summary>The C# base-class qualifier.</summary>
	public const string _g2416 = "base";
	/// <summary>The C# current-instance qualifier.</summary>
	public const string _g2417 = "this";
	/// <summary>The C# object-creation keyword.</summary>
	public const string _g2418 = "new";
}
