/// <summary>
/// Named constants that the code uses in place of literal numbers and characters: not-found
/// sentinels, start indexes, 0/1 flags compared with != 0, and character codes.
/// </summary>
internal static partial class Module1
{
	/// <summary>Not-found position; searches start at NoPosition + 1.</summary>
	public const int NoPosition = -1;
	/// <summary>CompareForm: the text panel is anchored on all four sides.</summary>
	public const int TextPanelAnchor = (int)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
	/// <summary>CompareForm: resizing lays the panes out once the form is shown.</summary>
	public const int ResizeEnabledFlag = 1;
	/// <summary>CompareForm: the source pane takes half the panel.</summary>
	public const int PanelWidthDivisor = 2;
	/// <summary>CompareForm: longer texts are shown without keyword colours.</summary>
	public const int MaxSourceHighlightLength = 100000;
	public const int MaxConvertedHighlightLength = 100000;
	/// <summary>CompareForm: the converted pane's label sits this far right of the splitter.</summary>
	public const int ConvertedLabelOffset = 6;
	/// <summary>CompareForm: the Find dialogs search with no extra options (RichTextBoxFinds.None).</summary>
	public const int SourceFindMode = 0;
	public const int ConvertedFindMode = 0;
	/// <summary>InfoForm: Select All is enabled while not all the text is selected.</summary>
	public const int AllSelectedFlag = 0;
	/// <summary>NameListForm: Remove acts on exactly one selected row.</summary>
	public const int RemovableSelectionCount = 1;
	public const int RemoveEnabledSelectionCount = 1;
	/// <summary>SnippetColorsDialog: the SnippetColorItem of a tab (aco and acp the keywords tab,
	/// then the types, third, fourth, fifth and sixth tabs).</summary>
	public const int aco = (int)SnippetColorItem.KeywordItems;
	public const int acp = (int)SnippetColorItem.KeywordItems;
	public const int acq = (int)SnippetColorItem.TypeItems;
	public const int acr = (int)SnippetColorItem.CommentItems;
	public const int acs = (int)SnippetColorItem.StringLiteralItems;
	public const int act = (int)SnippetColorItem.PreprocessorTermItems;
	public const int acu = (int)SnippetColorItem.IncludeFilesOrModuleNames;
	/// <summary>1: the snippet converter's pre-pass converts a snippet (compared with != 0).</summary>
	public const int bod = 1;
}
