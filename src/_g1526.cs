/// <summary>
/// The base of the scope and file records of another version's numbering (CodeScope.cs, and
/// SingleFileInfo in Compiler.cs); none of its members is used.
/// </summary>
internal abstract class _g1526
{
}

/// <summary>An element that CodeScope (CodeScope.cs) holds in its set; none of its members is used.</summary>
internal class _g927
{
}
