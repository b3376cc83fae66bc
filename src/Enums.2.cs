/// <summary>
/// Declares shared enumerations and one small interface. Every enum is backed by int and numbers
/// its members explicitly from zero in the listed order, so a cast to or from int maps to exactly
/// these members. Some enums keep None at zero, which makes None the value of any unset field or
/// array slot of that type. Others put None last, so their default is the first listed member.
/// INumberedItem pairs a number with text through getters only.
/// </summary>
internal enum SourceLocationKind : int
{
    SampleLocation = 0,
    FileLocation = 1,
}

internal enum CodeBlockType : int
{
    NoBlock = 0,
    IfBlock = 1,
    ElseIfBlock = 2,
    ForBlock = 3,
    WhileBlock = 4,
    DoWhileBlock = 5,
    SwitchBlock = 6,
    OtherBlock = 7,
}

internal enum MemberCategory : int
{
    None = 0,
    Fields = 1,
    Methods = 2,
    Properties = 3,
}

internal enum CodeLanguage : int
{
    VBCode = 0,
    CPlusCode = 1,
    JavaCode = 2,
    CSharpCode = 3,
    PythonCode = 4,
}

internal enum ProjectImportsConversion : int
{
    CodeFileUsingStatements = 0,
    ProjectFileUsingIncludes = 1,
    Ignore = 2,
}

internal enum CommentKind : int
{
    Note = 0,
    Warning = 1,
    ToDo = 2,
}

/// <summary>
/// Values rise one step per member, from UnaryOps at 0 to LogicalOrHigher at 9, so comparing two
/// members as numbers follows the listed order. None, at 10, compares greater than every other
/// member.
/// </summary>
internal enum OperatorPrecedence : int
{
    UnaryOps = 0,
    MultiplicativeOrHigher = 1,
    VBIntegerDivisionOrHigher = 2,
    VBModulusOrHigher = 3,
    AdditiveOrHigher = 4,
    BitShiftsOrHigher = 5,
    RelationalOrHigher = 6,
    EqualityOrHigher = 7,
    BitwiseOrHigher = 8,
    LogicalOrHigher = 9,
    None = 10,
}

/// <summary>
/// None is 3 here, not 0, so a field of this type that is never assigned holds ArrayObjectType
/// rather than None.
/// </summary>
internal enum IndexerTargetType : int
{
    ArrayObjectType = 0,
    GenericTypeWithIndexer = 1,
    NonGenericTypeWithIndexer = 2,
    None = 3,
}

internal enum CodeSide : int
{
    OriginalCode = 0,
    ConvertedCode = 1,
}

internal enum VBBlockType : int
{
    None = 0,
    DoBlock = 1,
    ForBlock = 2,
    IfBlock = 3,
    SelectBlock = 4,
    TryBlock = 5,
    WhileBlock = 6,
    UsingBlock = 7,
}

/// <summary>
/// Only getters are exposed, so code holding an INumberedItem can read its number and text but
/// cannot change them through this interface.
/// </summary>
internal interface INumberedItem
{
    int Number { get; }
    string Text { get; }
}

internal enum DeclarationScope : int
{
    Local = 0,
    ClassLevel = 1,
    Global = 2,
}

internal enum PrimitiveType : int
{
    None = 0,
    Int = 1,
    Long = 2,
    Short = 3,
    Byte = 4,
    SByte = 5,
    Double = 6,
    Float = 7,
    Decimal = 8,
    Char = 9,
    String = 10,
    Boolean = 11,
    UnsignedInt = 12,
    UnsignedLong = 13,
    UnsignedShort = 14,
    IntPtr = 15,
    UIntPtr = 16,
    Date = 17,
    Object = 18,
}

/// <summary>
/// None sits last at 5, so default(TypeKind) is ClassType.
/// </summary>
internal enum TypeKind : int
{
    ClassType = 0,
    DotNetStructType = 1,
    InterfaceType = 2,
    EnumType = 3,
    DelegateType = 4,
    None = 5,
}

/// <summary>
/// None is 4, so default(IdentifierKind) is PrivateField, not None.
/// </summary>
internal enum IdentifierKind : int
{
    PrivateField = 0,
    NonPrivateField = 1,
    Method = 2,
    Local = 3,
    None = 4,
}

internal enum SymbolScanPass : int
{
    TypesIndexersStaticsAndAssemblyBaseClassMembers = 0,
    BaseClasses = 1,
    Members = 2,
    UserBaseClassMembers = 3,
    Fields_VBToCSharp = 4,
}

internal enum VBLineType : int
{
    Other = 0,
    AbstractMethodHeader = 1,
    DelegateDeclaration = 2,
    OlderStyleAPIDeclaration = 3,
    MethodHeader = 4,
    AutomaticProperty = 5,
    ClassHeader = 6,
    StructureHeader = 7,
    ModuleHeader = 8,
    InterfaceHeader = 9,
    EnumHeader = 10,
    CustomEvent = 11,
    EventDeclaration = 12,
    FieldDeclaration = 13,
    ImportsStatement = 14,
    NamespaceStatement = 15,
}

/// <summary>
/// The 47 members run from 0 to 46 with no gaps, and None at 0 is the default. Casting an int
/// outside 0 to 46 does not fail; it yields a value that matches no member.
/// </summary>
internal enum VBKeywordStatement : int
{
    None = 0,
    ContinueFor = 1,
    ContinueDo = 2,
    ContinueWhile = 3,
    Else = 4,
    End = 5,
    EndAddHandler = 6,
    EndClass = 7,
    EndCustomEvent = 8,
    EndEnum = 9,
    EndFunction = 10,
    EndGet = 11,
    EndIf = 12,
    EndInterface = 13,
    EndModule = 14,
    EndNamespace = 15,
    EndOperator = 16,
    EndProperty = 17,
    EndRemoveHandler = 18,
    EndSelect = 19,
    EndSet = 20,
    EndStructure = 21,
    EndSub = 22,
    EndTry = 23,
    EndUsing = 24,
    EndWhile = 25,
    EndWith = 26,
    EndSyncLock = 27,
    ExitDo = 28,
    ExitFor = 29,
    ExitFunction = 30,
    ExitOperator = 31,
    ExitProperty = 32,
    ExitSelect = 33,
    ExitSub = 34,
    ExitTry = 35,
    ExitWhile = 36,
    Finally = 37,
    Get = 38,
    OnErrorGotoMinusOne = 39,
    OnErrorResumeNext = 40,
    Resume = 41,
    ResumeNext = 42,
    Return = 43,
    Set = 44,
    Stop = 45,
    Try = 46,
}

internal enum VbCrLfConversionMode : int
{
    CrLfToBackslashRBackslashN = 0,
    CrLfToNewLine = 1,
}

internal enum ProjectBaseType : int
{
    NoBase = 0,
    WindowsFormBase = 1,
    ConsoleBase = 2,
    SomeOtherBase = 3,
}

internal enum NameConflict : int
{
    None = 0,
    MemberSameNameAsEnclosingType = 1,
}
