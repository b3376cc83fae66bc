/// <summary>
/// Represents a block with its text, level and flags, up to three child blocks and a converter
/// list. TryConvertWith hands text by reference to each converter in turn and stops at the first
/// one that rewrites it.
/// </summary>
internal sealed class CodeBlock : BlockBase
{
	#region Fields

	private readonly BlockContext context;

	private readonly bool optionA;
	private readonly bool optionB;
	private readonly bool optionC;
	private readonly bool optionD;
	private readonly bool optionE;
	private readonly bool optionF;
	private readonly bool optionG;
	private readonly bool optionH;
	private readonly System.Collections.Generic.List<BlockConverter> converters;
	private readonly bool isTerminal;

	private bool stateA;
	private bool stateB;
	private bool stateC;
	private bool stateD;
	private bool stateE;

	private CodeBlock firstChild;
	private CodeBlock middleChild;
	private CodeBlock lastChild;

	public readonly bool IsMarked;
	public readonly int Level;
	public readonly string Text;
	public readonly bool IsNested;

	private static System.Collections.Generic.List<BlockConverter> sharedConverters;
	#endregion
	#region Private Properties

	private static bool TryConvertWith(ref string text, string name, string suffix, System.Collections.Generic.List<BlockConverter> blockConverters, int start, int position)
	{
		// Text without the search character skips every converter and returns false at once.
		if (text.IndexOf((char)Module1.SearchCharCode) == -1) return false;

		// A position past the end of text, or a null or empty list, also yields false; otherwise
		// the first converter to succeed wins.
		if (position < text.Length && blockConverters != null && blockConverters.Count > 0)
			foreach (BlockConverter converter in blockConverters)
			{
				if ( converter .TryConvert(ref text, name, start, position, suffix) )
					return true;
			}

		return false;
	}
	#endregion
	#region Public Properties

	public bool IsProcessed { get; private set; }

	public bool IsTerminal
	{
		get
		{
			return isTerminal;
		}
	}

	public bool IsMiddleClosed
	{
		get
		{
			if (middleChild != null)
				return middleChild.IsClosed;

			// With no middle child, any nonzero DefaultClosedValue counts as closed, and zero as
			// open.
			return Module1.DefaultClosedValue != 0;
		}
	}
	#endregion
	#region Fields

	private static bool initialized;
	#endregion
}
