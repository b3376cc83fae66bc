using System.Collections.Generic;
using System.Text;

/// <summary>
/// An open block as the main pass keeps it (LineConverter names it BlockInfo): the rewriters'
/// block record with its Exit and Continue labels, the kind the main pass gave it and the state of
/// its Finally.
/// </summary>
internal partial class BlockInfo
{
	/// <summary>The kind of block, as the main pass names it.</summary>
	public BlockKind Kind;

	/// <summary>The Try block has reached its Finally.</summary>
	public bool HasFinally;

	/// <summary>Whether return paths were tracked when the Finally started (tracking pauses inside it).</summary>
	public bool SavedTrackReturns;

	public BlockInfo(BlockKind kind) : this(ToBlockType(kind))
	{
		Kind = kind;
	}

	/// <summary>A Select block; caseAsIf when it is converted to an if/else chain, which an Exit may pass through.</summary>
	public BlockInfo(BlockKind kind, bool caseAsIf) : this(kind)
	{
		_g1821 = caseAsIf;
	}

	/// <summary>A copy with the same labels and state.</summary>
	public BlockInfo DeepCopy
	{
		get { return (BlockInfo)MemberwiseClone(); }
	}

	/// <summary>Finally starts: tracking of return paths was trackReturns until now.</summary>
	public void BeginFinally(bool trackReturns)
	{
		HasFinally = true;
		SavedTrackReturns = trackReturns;
	}

	/// <summary>Before the closing line of a block of kind closed: the label a Continue jumps to, at the end of the body.</summary>
	public void BeforeClose(string line, StringBuilder output, BlockKind closed)
	{
		if (closed == Kind)
			_g1323._g1371(line, output, ToBlockType(closed), this);
	}

	/// <summary>After the closing line of a block of kind closed: the label an Exit jumps to.</summary>
	public void AfterClose(string line, StringBuilder output, BlockKind closed)
	{
		if (closed == Kind)
			_g1323._g1372(line, output, ToBlockType(closed), new List<BlockInfo> { this });
	}

	/// <summary>The rewriters' block type of a main-pass block kind (a SyncLock block is none of theirs).</summary>
	public static VbBlockType ToBlockType(BlockKind kind)
	{
		switch (kind)
		{
			case BlockKind.IfBlock:
				return VbBlockType.IfBlock;
			case BlockKind.ForBlock:
				return VbBlockType.ForBlock;
			case BlockKind.WhileBlock:
				return VbBlockType.WhileBlock;
			case BlockKind.DoBlock:
				return VbBlockType.DoBlock;
			case BlockKind.SelectBlock:
				return VbBlockType.SelectBlock;
			case BlockKind.TryBlock:
				return VbBlockType.TryBlock;
			case BlockKind.UsingBlock:
				return VbBlockType.UsingBlock;
			default:
				return VbBlockType.None;
		}
	}
}

/// <summary>
/// An open Select as the main pass keeps it (LineConverter names it SelectInfo): the rewriters'
/// Select record.
/// </summary>
internal partial class SelectInfo
{
	/// <summary>The Select is converted to an if/else chain (not a switch).</summary>
	public bool AsIf
	{
		get { return _g1844; }
	}

	/// <summary>The Select has no Case (End Select follows it), so nothing opened a section to close.</summary>
	public bool Converted
	{
		get { return Copyright_LorriVik_g1850; }
	}

	/// <summary>Each case section is written in braces, because a section declares locals of its own.</summary>
	public bool HasBraces;

	/// <summary>A copy of the record.</summary>
	public SelectInfo DeepCopy
	{
		get { return (SelectInfo)MemberwiseClone(); }
	}
}

/// <summary>The nesting depth of the blocks open in the method being converted.</summary>
internal sealed class ScopeTracker
{
	/// <summary>The number of blocks open (0: the method body).</summary>
	public int Depth { get; private set; }

	public void Push()
	{
		Depth++;
	}

	/// <summary>Closes the innermost block (the depth stays at 0 when none is open).</summary>
	public void Pop()
	{
		if (Depth > 0)
			Depth--;
	}

	/// <summary>A new member starts with no block open.</summary>
	public void Reset()
	{
		Depth = 0;
	}

	public ScopeTracker DeepCopy
	{
		get { return new ScopeTracker { Depth = Depth }; }
	}
}

/// <summary>
/// Whether the paths through a function still need a return at its end: every block (If, Try,
/// Select) keeps whether each of its branches returned and whether its branches cover every case.
/// </summary>
internal sealed class ReturnTracker
{
	private sealed class Frame
	{
		public bool OuterNeedsReturn;
		public bool AllBranchesReturn = true;
		public bool Exhaustive;
	}

	private Stack<Frame> frames = new Stack<Frame>();

	/// <summary>The path being converted has not returned yet.</summary>
	public bool NeedsReturn = true;

	/// <summary>A block opens; conditional when its first branch may not run (If, Case), not for a Try body.</summary>
	public void Push(bool conditional)
	{
		frames.Push(new Frame { OuterNeedsReturn = NeedsReturn, Exhaustive = !conditional });
	}

	/// <summary>The next branch of the block starts; isElse for the branch that runs when no other does (Else, Case Else).</summary>
	public void Branch(bool isElse)
	{
		if (frames.Count == 0)
			return;
		Frame frame = frames.Peek();
		frame.AllBranchesReturn &= !NeedsReturn;
		if (isElse)
			frame.Exhaustive = true;
		NeedsReturn = frame.OuterNeedsReturn;
	}

	/// <summary>The block closes: the path after it has returned when every branch returned and one of them always runs.</summary>
	public void Pop()
	{
		if (frames.Count == 0)
			return;
		Frame frame = frames.Pop();
		frame.AllBranchesReturn &= !NeedsReturn;
		NeedsReturn = frame.OuterNeedsReturn && !(frame.Exhaustive && frame.AllBranchesReturn);
	}

	public ReturnTracker DeepCopy
	{
		get
		{
			ReturnTracker copy = new ReturnTracker { NeedsReturn = NeedsReturn };
			Frame[] open = frames.ToArray();
			for (int i = open.Length - 1; i >= 0; i--)
				copy.frames.Push(new Frame { OuterNeedsReturn = open[i].OuterNeedsReturn, AllBranchesReturn = open[i].AllBranchesReturn, Exhaustive = open[i].Exhaustive });
			return copy;
		}
	}
}

/// <summary>
/// The using directives of the file: the ones the converted code writes, and the project-level
/// imports a C# file has to state itself.
/// </summary>
internal sealed class ImportTracker
{
	private HashSet<string> written = new HashSet<string>();

	/// <summary>Notes the namespace of a converted using directive.</summary>
	public void Process(ref string line)
	{
		string code = line.Trim().TrimEnd(';');
		if (code.StartsWith("using ", System.StringComparison.Ordinal) && code.IndexOf('=') == -1)
			written.Add(code.Substring("using ".Length).Replace("static ", "").Trim());
	}

	/// <summary>
	/// The using directives of the project-level imports the file does not write itself, when the
	/// project's imports are converted to using directives in each file ("" otherwise).
	/// </summary>
	public string GetUsings(StringBuilder output)
	{
		if (!ProjectContext.Instance.IsProjectConversion || Options.Conversion.ImportsMode != ImportsHandling.CodeFileUsingStatements)
			return "";
		StringBuilder usings = new StringBuilder();
		foreach (string projectImport in ProjectContext.Instance.ProjectImports)
		{
			if (written.Contains(projectImport) || projectImport.IndexOf('=') > -1)
				continue;
			if (usings.Length > 0)
				usings.Append("\r\n");
			usings.Append("using " + projectImport + ";");
		}
		return usings.ToString();
	}

	public ImportTracker DeepCopy
	{
		get { return new ImportTracker { written = new HashSet<string>(written) }; }
	}
}

/// <summary>
/// On Error GoTo handling of the method being converted, as an object of the conversion state;
/// the On Error rewriter (_g1777) keeps the state of the one method converted at a time.
/// </summary>
internal sealed class OnErrorConverter
{
	/// <summary>A handler of the method is active: its body is in the try and the handler label gets the catch.</summary>
	public bool IsActive
	{
		get { return _g1777._g1781; }
	}

	/// <summary>
	/// A method (or accessor, with isAccessor) starts at index: when it has an On Error GoTo, a try
	/// is inserted after the header (lineIndex moves past the inserted lines), indented like the
	/// first body line nextLine.
	/// </summary>
	public void BeginMethod(List<string> lines, int index, ref int lineIndex, string nextLine, bool isAccessor)
	{
		_g1777._g1778(lines, index + 1, ref lineIndex, StringUtils.GetIndent(nextLine), isAccessor);
	}

	/// <summary>The method ends: no handler is active after it.</summary>
	public void EndMethod()
	{
		_g1777._g1779();
	}

	/// <summary>Rewrites an On Error GoTo line: removed, or an assignment of the active handler.</summary>
	public void ConvertGoto(ref string line)
	{
		_g1777.ElvaLin_g1780(ref line);
	}

	/// <summary>Writes the catch at the handler label; unindent tells that the label closes the try body.</summary>
	public void ProcessLabel(StringBuilder output, string label, out bool unindent)
	{
		_g1777._g1783(output, label, out unindent);
	}

	/// <summary>Indents a body line into the try while a handler is active.</summary>
	public void ProcessLine(ref string line)
	{
		_g1777._g1784(ref line);
	}

	/// <summary>Another view of the same handler state (the rewriter converts one method at a time).</summary>
	public OnErrorConverter DeepCopy
	{
		get { return new OnErrorConverter(); }
	}
}

/// <summary>The preprocessor directives the lines being converted stand in (LineConverter names it DirectiveTracker).</summary>
internal sealed partial class MemberContext
{
	/// <summary>Follows a converted directive line: #if opens a section, #elif and #else replace its condition, #endif closes it.</summary>
	public void Track(string line)
	{
		string code = line.Trim();
		if (StringTools.StartsWithAt(code, 0, "#if", false, false, true))
			OpenDirectives.Add(code);
		else if (StringTools.StartsWithAt(code, 0, "#elif", false, false, true) && OpenDirectives.Count > 0)
			OpenDirectives[OpenDirectives.Count - 1] = "#if" + code.Substring("#elif".Length);
		else if (StringTools.StartsWithAt(code, 0, "#else", false, false, true) && OpenDirectives.Count > 0)
			OpenDirectives[OpenDirectives.Count - 1] = "#if !(" + OpenDirectives[OpenDirectives.Count - 1].Substring("#if".Length).Trim() + ")";
		else if (StringTools.StartsWithAt(code, 0, "#endif", false, false, true) && OpenDirectives.Count > 0)
			OpenDirectives.RemoveAt(OpenDirectives.Count - 1);
	}
}
