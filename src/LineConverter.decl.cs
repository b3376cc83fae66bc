using System;
using System.Collections.Generic;

/// <summary>
/// The part of the main pass the declaration converter uses. LineConverter.cs declares Method,
/// StaticLocals and ConvertFragment too; when it joins the build its members stay and the ones
/// marked below go.
/// </summary>
internal static partial class LineConverter
{
	internal sealed partial class ConversionState
	{
		/// <summary>The method being converted (LineConverter.cs declares it too).</summary>
		public MethodContext Method = new MethodContext();

		/// <summary>The Static locals of the type, written at StaticLocalsIndex (LineConverter.cs declares it too).</summary>
		public List<StaticLocal> StaticLocals = new List<StaticLocal>();

		/// <summary>The output position where the type's Static locals are inserted (-1: none yet).</summary>
		public int StaticLocalsIndex = -1;

		/// <summary>The variables already declared in the block being converted.</summary>
		public DeclaredVariables Block = new DeclaredVariables();

		/// <summary>True while the lines converted belong to a type and not to a method.</summary>
		public bool IsClassLevel;
	}

	/// <summary>
	/// A Visual Basic expression (such as attribute arguments) in C#, with the expression steps of
	/// the declaration converter, ending in ';' as a converted statement does. ConvertFragment of
	/// LineConverter.cs is the full conversion: when it joins the build this forwards to it.
	/// </summary>
	public static string ConvertExpression(string code, bool inMethodBody, ConversionState state, bool trackMessages)
	{
		string line = code;
		VB2CSharpConvertOperators.ReplaceVbLiterals(ref line);
		VB2CSharpConvertOperators.ConvertCasts(ref line);
		VB2CSharpConvertOperators.ConvertTryCasts(ref line);
		VB2CSharpConvertOperators.ConvertTypeOfAndGetType(ref line);
		VB2CSharpConvertOperators.ConvertNewExpressions(ref line);
		VB2CSharpConvertOperators.ConvertArrayInitializers(ref line, false);
		return line + ";";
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
