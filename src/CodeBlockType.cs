/// <summary>
/// Kinds of code block, including NoBlock and a catch-all OtherBlock.
/// </summary>
internal enum CodeBlockType
{
    NoBlock,
    IfBlock,
    ElseIfBlock,
    ForBlock,
    WhileBlock,
    DoWhileBlock,
    SwitchBlock,
    OtherBlock
}
