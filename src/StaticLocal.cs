/// <summary>A Visual Basic Static local, converted to a field that is written at the type level.</summary>
internal sealed partial class StaticLocal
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

/// <summary>A copy for a nested conversion of the state that holds the local.</summary>
internal sealed partial class StaticLocal
{
	public StaticLocal DeepCopy
	{
		get { return new StaticLocal(Line, Context); }
	}
}
