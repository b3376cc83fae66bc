/// <summary>
/// Kinds of code block, with NoBlock as the zero default value.
/// </summary>
internal enum BlockKind : int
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
