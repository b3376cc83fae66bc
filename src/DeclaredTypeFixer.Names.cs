/// <summary>
/// DeclaredTypeFixer under the member names of the obfuscated rewriter family (_g1267): they are
/// numbered in the declaration order of its public members.
/// </summary>
partial class DeclaredTypeFixer
{
	public static bool _g1298(ref string expression) => FixBoolean(ref expression);
	public static bool _g1301(ref string expression) => FixNullableBooleanComparison(ref expression);
}
