/// <summary>
/// Block kinds such as Do, For, If, Select, Try, While and Using, with None first.
/// </summary>
internal enum UnknownFormBlock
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
