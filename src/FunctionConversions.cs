/// <summary>Rewrites of Visual Basic conversion functions and operators that have no target form.</summary>
internal static partial class FunctionConversions
{
	/// <summary>
	/// Each call functionName(x) in code becomes CType(x, typeName), which the later passes turn
	/// into a cast.
	/// </summary>
	public static void ConvertFunction(ref string line, string functionName, string typeName)
	{
		int position = -1;
		while ((position = StringAndCharUtilities.IndexOfKeyword(line, functionName + "(", position + 1, false, false)) > -1)
		{
			if (App.Cancelled)
				return;
			int open = position + functionName.Length;
			int close = Brackets.FindClosing(line, open, BracketType.Round);
			if (close == -1)
				return;
			string argument = Brackets.GetContents(line, open, close).Trim();
			StringAndCharUtilities.Replace(ref line, position, 1 + close - position, "CType(" + argument + ", " + typeName + ")");
		}
	}

	/// <summary>
	/// Each binary use of op in code becomes prefix + functionName(left, right). With leftToRight
	/// the leftmost operator goes first, so a ^ b ^ c becomes Pow(Pow(a, b), c) as Visual Basic
	/// evaluates it. A line holding skipWord (an operator declaration) is left alone, and so is an
	/// operator without an operand on each side.
	/// </summary>
	public static void ConvertOperator(ref string line, string op, string functionName, string prefix, bool leftToRight, string skipWord)
	{
		if (skipWord.Length > 0 && StringAndCharUtilities.IndexOfKeyword(line, skipWord, 0, false, false) > -1)
			return;
		int position;
		while ((position = leftToRight ? StringAndCharUtilities.FindNonComment(line, op, 0, true, true) : StringAndCharUtilities.LastIndexOfNonComment(line, op, line.Length - 1, true, true)) > -1)
		{
			if (App.Cancelled)
				return;
			string left = LineUtilities.GetPrecedingExpression(line, position, ExpressionSearch.None);
			string right = LineUtilities.GetFollowingExpression(line, position + op.Length - 1, ExpressionSearch.None);
			if (left.Length == 0 || right.Length == 0)
				return;
			int leftStart = TextSearch.LastIndexOf(line, left, position - 1);
			int rightStart = TextSearch.IndexOf(line, right, position + op.Length);
			StringAndCharUtilities.Replace(ref line, leftStart, rightStart + right.Length - leftStart, prefix + functionName + "(" + left + ", " + right + ")");
		}
	}

	/// <summary>
	/// True when target, at position, is what the statement assigns to: the statement starts with
	/// the name chain that ends in target, and '=' follows it. assignedValue gets the value up to
	/// the end of the statement and remainder what follows the statement (a ':' and more) on the line.
	/// </summary>
	public static bool IsAssignmentTarget(string line, string target, int position, out string assignedValue, out string remainder)
	{
		assignedValue = "";
		remainder = "";
		int after = position + target.Length;
		if (after > line.Length || StringAndCharUtilities.NextNonSpaceChar(line, after) != '=')
			return false;
		string chain = LineUtilities.GetPrecedingExpression(line, position, ExpressionSearch.None);
		int chainStart = chain.Length > 0 ? TextSearch.LastIndexOf(line, chain, position - 1) : position;
		string before = line.Substring(0, chainStart).Trim();
		if (before.Length > 0 && !StringAndCharUtilities.IsEqual(before, "Let"))
			return false;
		int equalsPos = line.IndexOf('=', after);
		int end = line.Length;
		int colonPos = equalsPos;
		while ((colonPos = StringAndCharUtilities.FindNonComment(line, ':', colonPos + 1)) > -1)
		{
			if (StringAndCharUtilities.NextNonSpaceChar(line, colonPos + 1) != '=' && !Brackets.IsInside(line, colonPos, BracketType.Round))
			{
				end = colonPos;
				break;
			}
		}
		assignedValue = line.Substring(equalsPos + 1, end - equalsPos - 1).Trim();
		remainder = line.Substring(end);
		return true;
	}
}
