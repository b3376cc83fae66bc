using System.Collections.Generic;

/// <summary>The preprocessor directives a member stands in, so code moved away from it can be wrapped in the same ones.</summary>
internal sealed partial class MemberContext
{
	/// <summary>The #if lines (converted) open around the member, outermost first.</summary>
	public readonly List<string> OpenDirectives = new List<string>();
}
