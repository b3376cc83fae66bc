/// <summary>
/// Tiers numbered from UnaryOps at 0 up to None at 9, so numeric comparisons follow declaration
/// order.
/// </summary>
internal enum OperatorPrecedence : int
{
    UnaryOps,
    MultiplicativeOrHigher,
    VBIntegerDivisionOrHigher,
    VBModulusOrHigher,
    AdditiveOrHigher,
    BitShiftsOrHigher,
    RelationalOrHigher,
    EqualityOrHigher,
    BitwiseAndLogicalOrHigher,
    None
}
