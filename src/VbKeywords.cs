/// <summary>
/// Visual Basic keywords as Visual Basic writes them. The statement converters compare and
/// replace them with the exact case (Keywords holds the lower-case texts of both languages,
/// which only a comparison that ignores case can use).
/// </summary>
internal static class VbKeywords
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
}
