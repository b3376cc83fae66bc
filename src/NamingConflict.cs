/// <summary>
/// Naming conflicts, currently only a member named like its enclosing type.
/// </summary>
internal enum NamingConflict
{
    None,
    MemberSameNameAsEnclosingType
}
