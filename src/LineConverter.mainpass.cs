using System.Collections.Generic;

/// <summary>The entries to the main pass that other parts of the program use.</summary>
internal static partial class LineConverter
{
	/// <summary>The flag field that marks instance data as initialized.</summary>
	public static string InstanceDataFlagName
	{
		get { return InstanceDataInitializedName; }
	}

	/// <summary>
	/// The main pass with a state to continue from: a fragment with a state converts as a part of
	/// the code that state stands in; without one it is converted on its own.
	/// </summary>
	public static string MainPass(string source, bool isFragment, bool trackMessages, ConversionState state, bool startInMethod, string fileName)
	{
		if (state == null)
			return MainPass(source, isFragment, trackMessages, startInMethod, fileName);
		try
		{
			StateStack.Push(state.DeepCopy);
			return MainPass(source, true, trackMessages, startInMethod, fileName);
		}
		finally
		{
			StateStack.Pop();
		}
	}
}

/// <summary>What the main pass's state keeps for multi-line lambda blocks (DorbevoLambdaToken).</summary>
internal static partial class LineConverter
{
	internal sealed partial class ConversionState
	{
		/// <summary>The frames of the multi-line lambdas being converted (DorbevoLambdaToken's name for MethodFrames).</summary>
		public Stack<MethodFrame> ConversionStack
		{
			get { return MethodFrames; }
		}

		/// <summary>The text being converted is the body of a multi-line lambda.</summary>
		public bool BlockTextInLambda;
	}

	/// <summary>Converts code as the main pass does, continuing from a state (DorbevoLambdaToken's name for the main pass).</summary>
	public static string ConvertUsingCommentsInCode(string source, bool isFragment, bool trackMessages, ConversionState state, bool startInMethod, string fileName)
	{
		return MainPass(source, isFragment, trackMessages, state, startInMethod, fileName);
	}
}
