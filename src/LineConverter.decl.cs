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
