using System;
using System.Collections.Generic;

// Members that ConditionalLine, NegationExpr and the other small classes of other versions call
// under their names, joined to the program's classes.

internal partial class _g914
{
}

internal static partial class CollectionCopy
{
	/// <summary>A copy of the stack with each element copied by the copier (or kept when it is null).</summary>
	public static Stack<T> _g718<T>(Stack<T> source, Func<T, T> elementCopier) { return Copy(source, elementCopier); }

	/// <summary>A copy of the list with each element copied by the copier (or kept when it is null).</summary>
	public static List<T> _g718<T>(List<T> source, Func<T, T> elementCopier) { return Copy(source, elementCopier); }
}

internal static partial class App
{
}
