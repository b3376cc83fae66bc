/*
 * Declares the enumerations that classify code, passes, blocks, types and conversion options.
 * Several enums give one value two names through alias members. C# numbers a member without an
 * initializer as the previous member plus one, so an alias placed mid-list leaves the later values
 * unchanged.
 */
using System;

internal enum TypeKind
{
	ClassType,
	DotNetStructType,
	/// <summary>The name the declaration scan uses for DotNetStructType.</summary>
	StructType = DotNetStructType,

	/// <summary>
	/// Takes the value after the alias StructType, so InterfaceType is 2, just as it would be
	/// without the alias.
	/// </summary>
	InterfaceType,

	EnumType,

	ModuleType,

	None,

	/// <summary>A delegate declared in the code (the declaration scan registers it as a type).</summary>
	DelegateType
}

internal enum VbBlockType
{
	None,
	DoBlock,
	ForBlock,
	IfBlock,
	SelectBlock,
	TryBlock,
	WhileBlock,
	UsingBlock
}

internal enum MemberCategory
{
	None,
	Fields,
	Methods,
	Properties
}

internal enum NameConflictKind
{
	None,
	MemberSameNameAsEnclosingType
}

internal enum LocationKind
{
	SampleLocation,
	FileLocation
}

internal enum CommentKind
{
	Note,
	Warning,
	ToDo
}

/// <summary>
/// Values run in declared order from UnaryOps at 0 to None at 10, so moving a member renumbers
/// every member after it.
/// </summary>
internal enum OperatorPrecedence
{
	UnaryOps,
	MultiplicativeOrHigher,
	VBIntegerDivisionOrHigher,
	VBModulusOrHigher,
	AdditiveOrHigher,
	BitShiftsOrHigher,
	RelationalOrHigher,
	EqualityOrHigher,
	BitwiseOrHigher,
	LogicalOrHigher,
	None
}

internal enum BlockKind
{
	NoBlock,
	IfBlock,
	ElseIfBlock,
	ForBlock,
	WhileBlock,
	DoWhileBlock,
	SwitchBlock,
	OtherBlock,
	/// <summary>The names the main pass gives the blocks it opens (LineConverter's block records).</summary>
	None = NoBlock,
	DoBlock = DoWhileBlock,
	SelectBlock = SwitchBlock,
	/// <summary>
	/// The explicit value is needed because without it TryBlock would follow SelectBlock (5) and
	/// get 6, colliding with DoWhileBlock. With it, TryBlock is 8, UsingBlock is 9 and
	/// SyncLockBlock is 10.
	/// </summary>
	TryBlock = OtherBlock + 1,
	UsingBlock,
	SyncLockBlock
}

internal enum IndexedTypeKind
{
	ArrayObjectType,
	GenericTypeWithIndexer,
	NonGenericTypeWithIndexer,
	None
}

internal enum CodeVersion
{
	OriginalCode,
	ConvertedCode
}

internal enum ScopeRelation
{
	SameScope,
	SecondIsOutsideOfFirst,
	SecondIsNestedWithinFirst
}

internal enum CollectionKind
{
	ListType,
	DictionaryType,
	ArrayType
}

internal enum CodeOrigin
{
	UserCode,
	CustomAssemblyCode,
	SystemAssemblyCode,
	/// <summary>A replacement entry that names an event.</summary>
	Event,
	/// <summary>A replacement entry that names anything else.</summary>
	Error
}

internal enum VariableScope
{
	Local,
	ClassLevel,
	Global
}

internal enum PrimitiveType
{
	None,
	Int,
	Long,
	Short,
	Byte,
	SByte,
	Double,
	Float,
	Decimal,
	Char,
	String,
	Boolean,
	UnsignedInt,
	UnsignedLong,
	UnsignedShort,
	IntPtr,
	UIntPtr,
	Date,
	Object
}

internal enum IdentifierKind
{
	PrivateField,
	NonPrivateField,
	Method,
	Local,
	None
}

internal enum AnalysisPass
{
	TypesIndexersStaticsAndAssemblyBaseClassMembers,
	BaseClasses,
	Members,
	UserBaseClassMembers,
	Fields,
	/// <summary>The name the declaration scan uses for the first pass.</summary>
	Types = TypesIndexersStaticsAndAssemblyBaseClassMembers
}

internal enum LineKind
{
	Other,
	AbstractMethodHeader,
	DelegateDeclaration,
	OlderStyleAPIDeclaration,
	MethodHeader,
	AutomaticProperty,
	/// <summary>The name the declaration scan uses for AutomaticProperty.</summary>
	ShorthandProperty = AutomaticProperty,
	/// <summary>
	/// ClassHeader is 6, one past the alias ShorthandProperty (5), so the alias shifts no header
	/// values.
	/// </summary>
	ClassHeader,
	StructureHeader,
	ModuleHeader,
	InterfaceHeader,
	EnumHeader,
	CustomEvent,
	EventDeclaration,
	FieldDeclaration,
	ImportsStatement,
	NamespaceStatement
}

internal enum VbStatementKind
{
	None,
	ContinueFor,
	ContinueDo,
	ContinueWhile,
	Else,
	End,
	EndAddHandler,
	EndClass,
	EndCustomEvent,
	EndEnum,
	EndFunction,
	EndGet,
	EndIf,
	EndInterface,
	EndModule,
	EndNamespace,
	EndOperator,
	EndProperty,
	EndRemoveHandler,
	EndSelect,
	EndSet,
	EndStructure,
	EndSub,
	EndTry,
	EndUsing,
	EndWhile,
	EndWith,
	EndSyncLock,
	ExitDo,
	ExitFor,
	ExitFunction,
	ExitOperator,
	ExitProperty,
	ExitSelect,
	ExitSub,
	ExitTry,
	ExitWhile,
	Finally,
	Get,
	OnErrorGotoMinusOne,
	OnErrorResumeNext,
	Resume,
	ResumeNext,
	Return,
	Set,
	Stop,
	Try
}

/// <summary>
/// Member names must match the string keys of the VbCrLfConversionValues map in ConversionOptions,
/// which maps stored names to these values.
/// </summary>
internal enum VbCrLfConversionKind
{
	CrLfToBackslashRBackslashN,
	CrLfToNewLine
}

/// <summary>
/// Member names match the keys of the ProjectLevelImportsConversionValues map in ConversionOptions.
/// "Ignore" is the fallback name passed when IncludeProjectLevelImports is off.
/// </summary>
internal enum ProjectImportsConversionKind
{
	CodeFileUsingStatements,
	ProjectFileUsingIncludes,
	Ignore
}

internal enum HelperFileKind
{
	None,
	Collection,
	MyComputer,
	MyApplication,
	MyApplicationPartial,
	ThreadSafeObjectProvider,
	ConversionHelper,
	NumericHelper,
	DateHelper,
	VBStrings,
	VBCasting
}

internal enum ProjectBaseKind
{
	NoBase,
	WindowsFormBase,
	ConsoleBase,
	SomeOtherBase
}
