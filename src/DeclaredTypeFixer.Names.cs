/// <summary>
/// DeclaredTypeFixer under the member names of the obfuscated rewriter family (_g1267): they are
/// numbered in the declaration order of its public members.
/// </summary>
partial class DeclaredTypeFixer
{
	public bool _g1292(ref string expression, string sourceText, bool isOperand) => Fix(ref expression, sourceText, isOperand);
	public static bool _g1294(ref string expression, string typeName, PrimitiveType targetType, bool isOperand, bool skipIntegerConversion, bool isNullable) => FixInteger(ref expression, typeName, targetType, isOperand, skipIntegerConversion, isNullable);
	public static bool Copyright_LorriVik_g1295(ref string expression, string typeName, bool isOperand, bool isNullable) => FixEnum(ref expression, typeName, isOperand, isNullable);
	public static bool _g1296(ref string expression, bool convertBoolean, bool isOperand) => FixString(ref expression, convertBoolean, isOperand);
	public static bool _g1298(ref string expression) => FixBoolean(ref expression);
	public static bool _g1301(ref string expression) => FixNullableBooleanComparison(ref expression);
}
