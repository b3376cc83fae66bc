/// <summary>
/// Declares three enums for type kinds, variable kinds and code languages; TypeKind and
/// VariableKind put None last, not first.
/// </summary>
public enum TypeKind : int
{
    ClassType,
    DotNetStructType,
    InterfaceType,
    EnumType,
    ElaboratedType,
    None
}
internal enum VariableKind : int
{
    Field,
    Method,
    Local,
    None
}
public enum CodeLanguage : int
{
    VBCode,
    CPlusCode,
    JavaCode,
    CSharpCode,
    PythonCode,
    FooCode
}
