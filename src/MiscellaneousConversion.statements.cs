/// <summary>The members of MiscellaneousConversion that its first part calls and lacks.</summary>
internal static partial class MiscellaneousConversion
{
	/// <summary>
	/// The conversion options this class reads. The program keeps no option against
	/// System.Array.Resize, so ReDim Preserve of a one-dimensional array always uses it.
	/// </summary>
	private static class Options
	{
		public const bool AvoidArrayResize = false;
	}

	/// <summary>
	/// A comparison with null written null first, "(null == x)" or "(null != x)", in the order C#
	/// code keeps ("(x == null)"); negate turns == into != and back. The first such comparison at
	/// or after start (-1: the start of the line) and before end (-1: the end) is converted;
	/// comparison receives it as converted, or "" when there is none.
	/// </summary>
	public static void ConvertNullComparison(ref string line, out string comparison, bool negate, int start, int end)
	{
		comparison = "";
		int limit = end < 0 || end > line.Length ? line.Length : end;
		int open = start < 0 ? -1 : start - 1;
		while ((open = StringAndCharUtilities.FindNonComment(line, "(" + Keywords.Null, open + 1, false, true)) > -1 && open < limit)
		{
			int close = Brackets.FindClosing(line, open, BracketType.Round);
			if (close == -1)
				return;
			string inner = line.Substring(open + 1 + Keywords.Null.Length, close - open - 1 - Keywords.Null.Length).Trim();
			string op = inner.StartsWith("==") ? "==" : inner.StartsWith("!=") ? "!=" : "";
			if (op.Length == 0)
				continue;
			string operand = inner.Substring(2).Trim();
			if (operand.Length == 0 || !TypeInference.IsOperand(operand))
				continue;
			if (negate)
				op = op == "==" ? "!=" : "==";
			comparison = operand + " " + op + " " + Keywords.Null;
			line = line.Substring(0, open + 1) + comparison + line.Substring(close);
			return;
		}
	}
}
