/// <summary>
/// Keeps seven message strings in a private static array; readonly fixes the array reference, but
/// its elements can still be replaced.
/// </summary>
internal static class InternalErrorMessages
{
    static readonly string[] knownErrorMessages = { "Equality error comparing enums",
        "Comparison error comparing enums",
        "Equality error on comparison with correct enum value on hadn_2nd instance of same type",
        "Object initializer first error", 
        "Object initialization list problem", 
        "Expression list type constant 2a", 
        "Type constant, skipping Else" };
}
