/// <summary>
/// Built-in value and reference types that converted code recognises, with None first.
/// </summary>
internal enum BuiltInType
{
    None,
    Int,
    Long,
    Short,
    Byte,
    SByte,
    Double,
    Float,
    Decimal,
    Char,
    String,
    Boolean,
    UnsignedInt,
    UnsignedLong,
    UnsignedShort,
    IntPtr,
    UIntPtr,
    Date,
    Object
}
