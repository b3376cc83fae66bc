/// <summary>
/// Visual Basic block kinds, with None as the zero default value.
/// </summary>
internal enum VBBlockType : int
{
    None,
    DoBlock,
    ForBlock,
    IfBlock,
    SelectBlock,
    TryBlock,
    WhileBlock,
    UsingBlock,
    SyncLockBlock
}
