/// <summary>Expression tests shared by the conversion passes.</summary>
internal static partial class CommonUtilities
{
	/// <summary>
	/// True when an expression holds only numeric literals, operators and brackets (a trailing
	/// " _" continuation is ignored). With rightOfAssignment the part after the first '=' in code
	/// is tested instead of the whole text.
	/// </summary>
	public static bool IsNumericExpression(string text, bool rightOfAssignment)
	{
		if (rightOfAssignment)
		{
			int equalsPos = StringAndCharUtilities.FindNonComment(text, '=', 0);
			if (equalsPos > -1)
				text = text.Substring(equalsPos + 1);
		}
		text = text.Trim();
		if (TextSearch.EndsWith(text, " _") || text == "_")
			text = text.TrimEnd('_').TrimEnd();
		bool hasNumber = false;
		int position = 0;
		while (position < text.Length)
		{
			char c = text[position];
			if (char.IsWhiteSpace(c) || "+-*/\\^()".IndexOf(c) > -1)
			{
				position++;
				continue;
			}
			string operand = LineUtilities.GetFollowingExpression(text, position - 1, ExpressionSearch.None);
			if (operand.Length == 0 || !Numbers.IsNumericLiteral(operand) && !StringAndCharUtilities.IsEqual(operand, "Mod"))
				return false;
			hasNumber = true;
			position += operand.Length;
		}
		return hasNumber;
	}
}
