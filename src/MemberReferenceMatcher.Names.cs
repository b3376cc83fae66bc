/// <summary>
/// MemberReferenceMatcher under the member names of the obfuscated rewriter family (_g701): they
/// are numbered in the declaration order of its public members.
/// </summary>
internal static partial class MemberReferenceMatcher
{
	public static bool _g704(string line, int position, string name, string qualifier, bool isTypeReference, bool allowArguments, bool checkAssignment, CodeOrigin origin, ReplacementScope scope, MemberDescriptor member, bool isStatic, bool rejectArguments) => IsExcludedOccurrence(line, position, name, qualifier, isTypeReference, allowArguments, checkAssignment, origin, scope, member, isStatic, rejectArguments);
	public static void Copyright_LorriVik_g705(ref string expression, out string memberName, out string qualifier, out bool isQualified, out bool hadElementAt) => SplitMemberExpression(ref expression, out memberName, out qualifier, out isQualified, out hadElementAt);
	public static bool _g706(string expression, MemberKind kind, string name, int maxParameters, int minParameters, bool allowArguments, bool hasParamArray, out bool isIndexed) => ArgumentsMatch(expression, kind, name, maxParameters, minParameters, allowArguments, hasParamArray, out isIndexed);
	public static bool _g707(ReplacementScope scope, string declaringType, bool isGeneric, string baseTypes, bool isStatic, string qualifier, string currentClass, CodeOrigin origin, string genericArguments) => IsQualifierMismatch(scope, declaringType, isGeneric, baseTypes, isStatic, qualifier, currentClass, origin, genericArguments);
}
