/// <summary>
/// Named constants that the code uses in place of literal numbers and characters: not-found
/// sentinels, start indexes, 0/1 flags compared with != 0, and character codes.
/// </summary>
internal static partial class Module1
{
	/// <summary>SnippetColorsDialog: the SnippetColorItem of a tab (aco and acp the keywords tab,
	/// then the types, third, fourth, fifth and sixth tabs).</summary>
	public const int aco = (int)SnippetColorItem.KeywordItems;
	public const int acp = (int)SnippetColorItem.KeywordItems;
	public const int acq = (int)SnippetColorItem.TypeItems;
	public const int acr = (int)SnippetColorItem.CommentItems;
	public const int acs = (int)SnippetColorItem.StringLiteralItems;
	public const int act = (int)SnippetColorItem.PreprocessorTermItems;
	public const int acu = (int)SnippetColorItem.IncludeFilesOrModuleNames;
}
