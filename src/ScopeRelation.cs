/// <summary>
/// How a second scope relates to a first; SameScope is value 0.
/// </summary>
internal enum ScopeRelation : int
{
    SameScope,
    SecondIsOutsideOfFirst,
    SecondIsNestedWithinFirst
}
