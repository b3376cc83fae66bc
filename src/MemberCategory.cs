/// <summary>
/// Member groupings (fields, methods, properties), with None meaning no group.
/// </summary>
internal enum MemberCategory
{
    None,
    Fields,
    Methods,
    Properties
}
