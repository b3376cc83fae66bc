/// <summary>A Visual Basic Static local, converted to a field that is written at the type level.</summary>
internal sealed class StaticLocal
{
	/// <summary>The converted field declaration.</summary>
	public readonly string Line;

	/// <summary>The directives the local stood in.</summary>
	public readonly MemberContext Context;

	public StaticLocal(string line, MemberContext context)
	{
		Line = line;
		Context = context;
	}
}
