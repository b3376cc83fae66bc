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
	/// <summary>CommentListForm: the list's one column (the comment name); Delete and Edit act on
	/// exactly one selected comment; Create needs a name of at least one character.</summary>
	public const int CommentColumnIndex = 0;
	public const int DeleteSelectionCount = 1;
	public const int EditSelectionCount = 1;
	public const int MinimumNameLength = 0;
	/// <summary>StartupNoticeForm: a display-only notice hides the accept option with the decline
	/// option (the notice box grows by both their heights).</summary>
	public const int ShowAcceptOption = 0;
	/// <summary>FindAndReplaceDevelopmentTool: showing the window lifts the resize suppression, so
	/// that resizing refreshes the rule file's view from then on.</summary>
	public const int FindReplaceSuppressResize = 0;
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
	/// <summary>ConversionRunner: the busy flag set while a job runs (compared with != 0).</summary>
	public const int BusyFlag = 1;
	/// <summary>The first file of a job's file lists (targets start at the same index).</summary>
	public const int FirstFileIndex = 0;
	/// <summary>frmProg: the progress bar runs from 0 to 100 in steps of 10, wrapping around.</summary>
	public const int ProgressMaximum = 100;
	public const int ProgressStep = 10;
	/// <summary>AssemblyReferences: a root folder is known once its path is longer than gw.</summary>
	public const int gw = 0;
	/// <summary>AssemblyReferences: the AssemblySource option's value for .NET Core (gx) and a project's
	/// "is .NET Core" flag read as 0 for the .NET Framework (gy).</summary>
	public const int gx = (int)AssemblySource.DotNetCore;
	public const int gy = 0;
	/// <summary>AssemblyReferences: a name has a namespace prefix when the prefix is longer than hb (hl).</summary>
	public const int hb = 0;
	public const int hl = 0;
	/// <summary>AssemblyReferences: the version separator '.', the ',' that ends an assembly's name in a
	/// reference ("System.Xml, Version=..."), and Cecil's nested type separator '/' (hu, ia).</summary>
	public const int hd = '.';
	public const int hq = ',';
	public const int hu = '/';
	public const int ia = '/';
	/// <summary>AssemblyReferences: a property has no getter until one is found (compared with != 0).</summary>
	public const int hx = 0;
	/// <summary>AssemblyReferences: the position of a type that is no generic parameter of the type (hy) or method (hz).</summary>
	public const int hy = -1;
	public const int hz = -1;
	/// <summary>AssemblyReferences: an out parameter is out-only (compared with != 0).</summary>
	public const int id = 1;
	/// <summary>AssemblyReferences: an existing file is newer than no file (compared with != 0).</summary>
	public const int iq = 1;
	/// <summary>ImportAlias: an entry with a namespace (longer than MinimumAliasLength) is matched by its
	/// namespace, one without by its alias.</summary>
	public const int MinimumAliasLength = 0;
	/// <summary>FileRange: setting the start or end line marks it set, and marking the end marks the range
	/// as having a start (compared with != 0).</summary>
	public const int DefaultStartLineSet = 1;
	public const int DefaultEndLineSet = 1;
	public const int DefaultHasStart = 1;
	/// <summary>ArgumentHelper: no argument is missing until one is found (compared with != 0).</summary>
	public const int DefaultMissingRequired = 0;
	/// <summary>BracketConverter: the last character is Length - ju.</summary>
	public const int ju = 1;
	/// <summary>BracketConverter: the not-found position of an opening bracket.</summary>
	public const int kc = -1;
	public const int kd = -1;
	/// <summary>CommentRemover: the comment marker character of the Visual Basic code.</summary>
	public const int mk = '\'';
	/// <summary>LinePositions: no current line at the start, -1 for an unset position.</summary>
	public const int StartLine = -1;
	public const int NoCurrentLine = -1;
	public const int UnsetLineIndex = -1;
	public const int EmptyLineIndex = -1;
	/// <summary>LinePositions: the line index a mark sets (the first line).</summary>
	public const int MarkedLine = 0;
	/// <summary>NegationExpr: a condition holding a space is more than one operand and is negated in parentheses.</summary>
	public const int alj = ' ';
	public const int alk = ' ';
	/// <summary>_g4373: a "let " that ends the text starts no binding (compared with != 0).</summary>
	public const int btx = 0;
	/// <summary>_g4373: a clause position at or below bug was not found.</summary>
	public const int bug = -1;
	/// <summary>_g4373: a range variable with a name no longer than bul is unnamed, a method name longer than bum is one.</summary>
	public const int bul = 0;
	public const int bum = 0;
	/// <summary>ConversionSettingsForm: its info panels are resized once the form is shown (compared
	/// with != 0); OK with the .NET Framework choice stores DotNetFramework.</summary>
	public const int InitialShownFlag = 1;
	public const int DefaultTargetFramework = (int)AssemblySource.DotNetFramework;
	/// <summary>ConversionSettingsForm: Check All and Uncheck All cover the framework assemblies from the first.</summary>
	public const int FirstAssemblyIndex = 0;
	public const int FirstAssemblyIndexToClear = 0;
	/// <summary>ConversionSettingsForm: with no reference or import selected, Remove is disabled (compared with != 0).</summary>
	public const int ReferenceButtonDefaultState = 0;
	public const int ImportButtonDefaultState = 0;
	/// <summary>ConversionSettingsForm: the item lists and their Check All buttons act on the first selected reference or import.</summary>
	public const int SelectedReferenceIndex = 0;
	public const int SelectedImportIndex = 0;
	public const int ReferenceCheckAllIndex = 0;
	public const int ReferenceUncheckAllIndex = 0;
	public const int ImportCheckAllIndex = 0;
	public const int ImportUncheckAllIndex = 0;
	/// <summary>_g1269: Add closes the list asking for a new application, and the content view follows
	/// resizes once the form is shown (both compared with != 0); Open needs one selected application.</summary>
	public const int us = 1;
	public const int ut = 1;
	public const int uu = 1;
	/// <summary>ScopeState: a reset scope is active (compared with != 0).</summary>
	public const int bed = 1;
	/// <summary>ConverterBase: ResetDefaultMode turns the default mode on (tested with "is not 0", which
	/// a const would turn into a warning that the test always holds).</summary>
	public static readonly int it = 1;
	/// <summary>CasingRule: the member a rule names is no constructor (MemberDescriptor's isConstructor,
	/// compared with != 0).</summary>
	public const int CasingFlag = 0;
	/// <summary>ReferencedAssemblyClassExpr: a class has generic parameters when it has more than all.</summary>
	public const int all = 0;
	/// <summary>ConversionSettings: outside loading, LangCS and UseNamespace are on for a C# file
	/// (compared with != 0); ExtraOption is off unless it is set.</summary>
	public const int LanguageFlag = 1;
	public const int NamespaceFlag = 1;
	public const int ExtraFlag = 0;
	/// <summary>NestingCounter: the depth starts at InitialDepth, rises by DepthStep and is lowered (and
	/// reported) only while above MinimumDepth.</summary>
	public const int InitialDepth = 0;
	public const int DepthStep = 1;
	public const int MinimumDepth = 0;
}
