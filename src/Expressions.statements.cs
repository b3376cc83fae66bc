/// <summary>
/// The operand reads of the statement converters of other versions, which call this class
/// Operands and ExpressionHelper.
/// </summary>
internal static partial class Expressions
{
	/// <summary>The operand that ends before index (with level None: one operand with its member accesses, calls and indexes).</summary>
	public static string GetLeft(string text, int index, OperatorPrecedence level) { return GetExpressionOnLeft(text, index, level); }
	public static string GetPrecedingExpression(string text, int index, OperatorPrecedence level) { return GetExpressionOnLeft(text, index, level); }

	/// <summary>The operand that starts after index.</summary>
	public static string GetRight(string text, int index, OperatorPrecedence level) { return GetExpressionOnRight(text, index, level); }

	/// <summary>The expression without the parentheses that enclose all of it.</summary>
	public static string RemoveOuterParentheses(string expression) { return _g1036._g1083(expression); }

	/// <summary>The expression in its simplest written form: without parentheses around all of it.</summary>
	public static string Simplify(string expression) { return RemoveOuterParentheses(expression); }
}
