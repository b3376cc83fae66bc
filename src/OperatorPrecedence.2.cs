/// <summary>
/// Operator precedence tiers from unary down to logical, plus None.
/// </summary>
internal enum OperatorPrecedence
{
    UnaryOps,
    MultiplicativeOrHigher,
    AdditiveOrHigher,
    BitShiftsOrHigher,
    RelationalOrHigher,
    EqualityOrHigher,
    BitwiseOrHigher,
    LogicalOrHigher,
    None
}
