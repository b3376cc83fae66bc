/// <summary>
/// Kinds of base class a converted class can derive from.
/// </summary>
internal enum ClassBaseType
{
    NoBase,
    WindowsFormBase,
    ConsoleBase,
    SomeOtherBase,
}
