/// <summary>
/// Type categories such as class, struct, interface, enum and delegate, plus None.
/// </summary>
internal enum TypeScope
{
    ClassType,
    StructType,
    InterfaceType,
    EnumType,
    DelegateType,
    None
}
