/// <summary>The expression tests of the statement converters of other versions, over the rewriters' operand reader.</summary>
internal static partial class ExpressionParser
{
	/// <summary>True when the expression is more than one operand (a cast or member access on it needs parentheses).</summary>
	public static bool IsComplexExpression(string expression) { return _g1036._g1084(expression); }

	/// <summary>True when the whole expression is enclosed in one pair of parentheses.</summary>
	public static bool IsParenthesized(string expression) { return _g1036._g1082(expression); }

	/// <summary>True when the expression joins operands with a binary operator (a leading sign or Not does not count).</summary>
	public static bool ContainsBinaryOperator(string expression)
	{
		string text = expression.Trim();
		if (text.StartsWith("-") || text.StartsWith("+") || text.StartsWith("!"))
			text = text.Substring(1).TrimStart();
		else if (StringAndCharUtilities.StartsWithWord(text, "Not", false, false))
			text = text.Substring(3).TrimStart();
		return text.Length > 0 && Expressions.GetExpressionOnRight(text, -1, OperatorPrecedence.None).Length != text.Length;
	}
}
