using System;
using System.Collections.Generic;

/// <summary>The part of the main pass's state the declaration converter uses.</summary>
internal static partial class LineConverter
{
	internal sealed partial class ConversionState
	{
		/// <summary>The output position where the type's Static locals are inserted (-1: none yet): where the first member body of the type starts.</summary>
		public int StaticLocalsIndex
		{
			get { return BodyStartIndex; }
			set { BodyStartIndex = value; }
		}

		/// <summary>The variables already declared in the block being converted.</summary>
		public DeclaredVariables Block = new DeclaredVariables();

		/// <summary>True while the lines converted belong to a type and not to a method.</summary>
		public bool IsClassLevel
		{
			get { return !InMethodBody; }
		}

		/// <summary>The number of Exit labels handed out in the file.</summary>
		public int ExitLabelCount;

		/// <summary>The number of Continue labels handed out in the file.</summary>
		public int ContinueLabelCount;

		/// <summary>The state as the statement rewriters take it: the same method, blocks and Selects.</summary>
		public _g2133 RewriterState
		{
			get
			{
				_g2133 rewriterState = new _g2133();
				rewriterState._g2134 = Method;
				rewriterState._g2136 = SelectBlocks;
				rewriterState._g2137 = Blocks;
				rewriterState._g2144 = MethodFrames;
				rewriterState._g2149 = ExitLabelCount;
				rewriterState.Copyright_LorriVik_g2150 = ContinueLabelCount;
				return rewriterState;
			}
		}
	}

	/// <summary>
	/// Enhancement "Move initialization to variable declaration if immediately following the
	/// declaration": a Dim of one variable without a value ("Dim x As T") whose next line gives it
	/// a value that does not read it ("x = value") takes that value as its initializer, and the
	/// assignment line is consumed. A comment of either line stays (the lines are left apart when
	/// both have one).
	/// </summary>
	private static void MoveFollowingInitialization(ref string line, List<string> lines, int index, ref string comment)
	{
		if (index + 1 >= lines.Count || !StringUtils.StartsWithToken(line, 0, VBKeywords.Dim, true, false, false))
			return;
		string declaration = line.Trim().Substring(VBKeywords.Dim.Length).Trim();
		string name = Identifiers.GetLeadingIdentifier(declaration);
		string type = declaration.Substring(name.Length).TrimStart();
		if (name.Length == 0 || !StringUtils.StartsWithToken(type, 0, VBKeywords.As, false, false, false) || type.IndexOf('=') > -1
			|| StringUtils.IndexOfWord(type, "New", 0, false) > -1 || StringUtils.SplitTopLevel(type, ',', false).Length > 1)
			return;
		string next = lines[index + 1].TrimEnd('\r');
		string nextComment;
		CommentUtils.SplitTrailingComment(ref next, out nextComment);
		next = next.Trim();
		if (!StringUtils.StartsWithToken(next, 0, name, false, false, false) || (comment.Length > 0 && nextComment.Length > 0))
			return;
		string assignment = next.Substring(name.Length).TrimStart();
		string value = assignment.Length > 1 && assignment[0] == '=' && assignment[1] != '=' ? assignment.Substring(1).Trim() : "";
		if (value.Length == 0 || StringUtils.IndexOfWord(value, name, 0, false) > -1)
			return;
		line = line.TrimEnd() + " = " + value;
		comment += nextComment;
		lines[index + 1] = "ignore";
	}

	/// <summary>A Visual Basic expression (such as attribute arguments) converted as a fragment of the main pass.</summary>
	public static string ConvertExpression(string code, bool inMethodBody, ConversionState state, bool trackMessages)
	{
		return ConvertFragment(code, inMethodBody, state, trackMessages);
	}
}

/// <summary>The variables declared so far in the block being converted.</summary>
internal sealed class DeclaredVariables
{
	/// <summary>The names declared in the block.</summary>
	public readonly HashSet<string> DeclaredNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

	/// <summary>The variables a Catch without "As" can name.</summary>
	public readonly List<VariableRecord> CatchVariables = new List<VariableRecord>();

	/// <summary>The variables a For Each without "As" can name.</summary>
	public readonly List<VariableRecord> LoopVariables = new List<VariableRecord>();
}
