/// <summary>
/// Visual Basic keywords as Visual Basic writes them. The statement converters compare and
/// replace them with the exact case (Keywords holds the lower-case texts of both languages,
/// which only a comparison that ignores case can use).
/// </summary>
internal static partial class VbKeywords
{
	public const string AddHandler = "AddHandler";
	public const string AddressOf = "AddressOf";
	public const string As = "As";
	public const string Catch = "Catch";
	public const string Class = "Class";
	public const string Const = "Const";
	public const string Delegate = "Delegate";
	public const string Dim = "Dim";
	public const string EndFunction = "End Function";
	public const string EndUsing = "End Using";
	public const string Enum = "Enum";
	public const string Event = "Event";
	public const string ForEach = "For Each";
	public const string Friend = "Friend";
	public const string Function = "Function";
	/// <summary>The keyword that starts a function declaration.</summary>
	public const string FunctionDeclaration = Function;
	public const string If = "If";
	public const string Implements = "Implements";
	public const string Imports = "Imports";
	public const string In = "In";
	/// <summary>The line that opens a block inserted by the converter; the main pass keeps it as it is.</summary>
	public const string InnerBlockStart = "{";
	/// <summary>The line that closes a block inserted by the converter.</summary>
	public const string InnerBlockEnd = "}";
	public const string Interface = "Interface";
	public const string Module = "Module";
	public const string MustInherit = "MustInherit";
	public const string NotInheritable = "NotInheritable";
	public const string Partial = "Partial";
	public const string Private = "Private";
	public const string Protected = "Protected";
	public const string Public = "Public";
	public const string ReadOnly = "ReadOnly";
	public const string RemoveHandler = "RemoveHandler";
	public const string Shadows = "Shadows";
	public const string Shared = "Shared";
	public const string Structure = "Structure";
	public const string Sub = "Sub";
	public const string Then = "Then";
	public const string TypeOf = "TypeOf";
	public const string Using = "Using";
	public const string With = "With";
	public const string WithEvents = "WithEvents";
	public const string Case = "Case";
	public const string CaseElse = "Case Else";
	public const string ContinueDo = "Continue Do";
	public const string ContinueFor = "Continue For";
	public const string ContinueWhile = "Continue While";
	public const string Do = "Do";
	public const string DoUntil = "Do Until";
	public const string DoWhile = "Do While";
	public const string ElseIf = "ElseIf";
	public const string End = "End";
	public const string EndSelect = "End Select";
	public const string EndSub = "End Sub";
	public const string ExitDo = "Exit Do";
	public const string ExitFor = "Exit For";
	public const string ExitSelect = "Exit Select";
	public const string ExitTry = "Exit Try";
	public const string ExitWhile = "Exit While";
	public const string For = "For";
	public const string Get = "Get";
	public const string Inherits = "Inherits";
	public const string Loop = "Loop";
	public const string LoopUntil = "Loop Until";
	public const string LoopWhile = "Loop While";
	public const string Namespace = "Namespace";
	public const string Next = "Next";
	public const string RaiseEvent = "RaiseEvent";
	public const string ReDim = "ReDim";
	public const string Return = "Return";
	public const string Set = "Set";
	public const string Static = "Static";
	public const string SyncLock = "SyncLock";
	public const string Throw = "Throw";
	public const string While = "While";
}
