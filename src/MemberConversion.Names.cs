/// <summary>
/// MemberConversion under the member names of the obfuscated rewriter family (_g771): they are
/// numbered in the declaration order of its public members.
/// </summary>
internal static partial class MemberConversion
{
	public static bool _g773(string line, int precedingEnd, int afterStart) => IsTypeContext(line, precedingEnd, afterStart);
	public static bool _g774(string line, int start, string typeName, string replacement, out bool nullableAccess) => IsTypeReference(line, start, typeName, replacement, out nullableAccess);
	public static void _g779(ref string line, string qualifier, string property, string setter, string getter, bool ignoreCase) => ConvertPropertyAccess(ref line, qualifier, property, setter, getter, ignoreCase);
	public static void _g781(ref string line, string property, int start, string op, string right, string setter) => ConvertAssignmentToSetter(ref line, property, start, op, right, setter);
	public static bool Copyright_LorriVik_g785(ref string line, string function, string replacement, int argCount) => ReplaceFunctionName(ref line, function, replacement, argCount);
}
