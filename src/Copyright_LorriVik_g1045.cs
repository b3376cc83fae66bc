/*
 * Declares two enums: MemberSearchStage, five stages numbered 0 to 4 in declared order, and
 * BuiltInType, whose zero default is None.
 */
using System;

internal enum MemberSearchStage : int
{
    TypesIndexersStaticsAndAssemblyBaseClassMembers,
    BaseClasses,
    Members,
    UserBaseClassMembers,
    Fields
}
public enum BuiltInType : int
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
