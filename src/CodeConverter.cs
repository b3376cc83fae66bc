/*
 * Holds the mutable state of converting one source file line by line, plus helpers that rewrite a
 * line passed by reference. AddLineToConvertedLines runs header extraction and conversion, then
 * applies pending replacements. HandleDeclarationSpace rewrites a declaration against the
 * innermost declaration space and updates decimal-constant simplification state. ApplyFixups runs
 * the current conversion's line fixups. Clone gives a snapshot whose collections and cloneable
 * members are copied.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal sealed partial class CodeConverter
{
	public const string ONINIT_TOKEN = "oninit_token";
	private const string INSTANCEDATA_INITIALIZED = "InstanceDataInitialized";

	public SourceFile SourceFile;
	public Dictionary<string, string> Defines;
	public int CommentState;
	public bool InTemplate;
	public Stack<BaseObject> CurrentScope;
	public int LineNumber;
	public string CurrentMethodName;
	public string FileName;
	public Stack<bool> SelectBlocks;
	public Method Method;
	public int AnonymousMethodLevel;
	public bool NeedToFixConst;
	public bool HadErrors;
	public string CurrentLine;
	public string CsLine;
	public List<string> ConvertedLines;
	public bool InObjectInitializer;
	public bool HasWhenClauses;
	public string OriginalCsLine;
	public Statement WithLoopStatement;
	public List<DecimalConstant> DecimalConstants;
	public bool InsideAnonymousMethod;
	public bool NeedToFixStaticConst;
	public bool InConstantExpression;
	public bool HasDecimalConstantAttributes;
	public Stack<DeclarationSpace> CurrentDeclarationSpace;
	public List<ModifierDeclarationSpace> ModifierDeclarationSpaces;
	public bool FoundStaticModifier;
	public ProjectProperties ProjectProperties;
	public SimplificationState DecimalConstantNeedsSimplification;
	public ConversionTypes ConversionType;
	public bool FoundEvent;
	public bool InOperator;
	public bool InEventConstructor;
	public string BackingFieldToDisambiguate;
	public bool HadEvents;
	public bool HasInlineAssign;
	public bool HasAggressiveInlineOption;
	public Stack<string> NameStack;

	private static readonly Stack<CodeConverter> SavedConverters;
	private static readonly List<string> SplitLines;
	private static readonly char[] LineBreaks;
	private static readonly List<string> FakeConstructors;
	private static readonly List<string> BaseTypeNames;
	private static readonly HashSet<string> KnownIdentifiers;

	public CodeConverter Clone
	{
		get
		{
			// MemberwiseClone copies every field shallowly, and the lines below replace the
			// collection and cloneable members with copies; fields not reassigned, such as Method,
			// still refer to the same object as in the source converter.
			CodeConverter clone = (CodeConverter) MemberwiseClone();
			clone.SourceFile = SourceFile.Clone;
			clone.Defines = CollectionCloner.Clone<string, string>(Defines);
			clone.CurrentScope = CollectionCloner.Clone<BaseObject>(CurrentScope, null);
			clone.SelectBlocks = CollectionCloner.Clone<bool>(SelectBlocks, null);
			clone.ConvertedLines = CollectionCloner.Clone<string>(ConvertedLines, null);
			clone.WithLoopStatement = WithLoopStatement.Clone;
			clone.DecimalConstants = CollectionCloner.Clone<DecimalConstant>(DecimalConstants, curr => curr.Clone);
			clone.CurrentDeclarationSpace = CollectionCloner.Clone<DeclarationSpace>(CurrentDeclarationSpace, curr => curr.Clone);
			clone.ModifierDeclarationSpaces = CollectionCloner.Clone<ModifierDeclarationSpace>(ModifierDeclarationSpaces, curr => curr.Clone);
			clone.ProjectProperties = ProjectProperties.Clone;
			clone.DecimalConstantNeedsSimplification = DecimalConstantNeedsSimplification.Clone;
			clone.ConversionType = ConversionType.Clone;
			clone.NameStack = CollectionCloner.Clone<string>(NameStack, null);
			return clone;
		}
	}

	private static void AddLineToConvertedLines(ref string line, CodeConverter codeConverter, List<string> convertedLines, int lineCount, ref int indentCount, StringBuilder sb, string vbLine, FileLocation currentLocation, out bool headerProcessed, out string headerCSharp)
	{
		string tempLine;
		bool converted;

		headerProcessed = false;
		// ExtractHeader may move part of the line into tempLine; non-empty text goes into
		// convertedLines just after the current indent index, which is advanced first so later
		// inserts land below it.
		Convert.Library.ExtractHeader(vbLine, ref line, out tempLine);
		if (tempLine.Length > 0)
		{
			indentCount++;
			convertedLines.Insert(indentCount, tempLine);
		}

		HeaderConverter.Convert(vbLine, ref line, codeConverter, Conversion.Current.FileType == FileType.DotNetStructType, Conversion.Current.TwinImplementsMethods, out headerCSharp, Conversion.Current.GetExportedDefinitions(), false, out string headerText, out converted, convertedLines, indentCount, currentLocation);
		// If the converted header passes the header filter and ProcessHeader handles it, the
		// method returns early and the pending replacements below are skipped for this line.
		if (converted && Options.HeaderFilter.Matches(headerCSharp))
		{
			ProcessHeader(ref line, headerCSharp, sb, vbLine, out headerProcessed);
			if (headerProcessed)
			{
				return;
			}
		}

		// Header replacements run before statement replacements, so statement replacements see the
		// line already rewritten.
		PendingHeaders.Current.ApplyReplacements(ref line, true);
		PendingStatements.Current.ApplyReplacements(ref line, true);
	}

	/// <summary>
	/// Rewrites a declaration line using the innermost declaration space and reports through the
	/// ref flags what kind of declaration was seen; the flags are only set to true here, so the
	/// caller accumulates them. NeedToFixConst and pendingDeclaration are cleared at the end, so a
	/// constant-fix request lasts one call.
	/// </summary>
	private static void HandleDeclarationSpace(ref string line, CodeConverter codeConverter, ref bool pendingDeclaration, ref bool foundConstant, ref bool foundStatic, ref bool foundInstance, out bool lineChanged)
	{
		bool changed;

		lineChanged = false;
		if (codeConverter.CurrentDeclarationSpace.Count > 0)
		{
			if (codeConverter.CurrentDeclarationSpace.Peek().IsConstant)
			{
				if (Features.IsEnabled(Feature.ConstantConversion))
				{
					Features.RecordUse();
				}
				DeclarationFixer.FixConstant(ref line, codeConverter.CurrentDeclarationSpace.Peek(), codeConverter.NeedToFixConst, out changed);
				foundConstant = true;
				if (!codeConverter.NeedToFixConst)
				{
					foundStatic = true;
				}
			}
			else
			{
				// The stack is tested for entries again before each Peek below instead of relying
				// on the earlier test.
				DeclarationFixer.FixFromScope(ref line, codeConverter.CurrentDeclarationSpace, out changed);
				if (!codeConverter.NeedToFixConst)
				{
					foundInstance = true;
					if (codeConverter.CurrentDeclarationSpace.Count > 0 && codeConverter.CurrentDeclarationSpace.Peek().IsStatic)
					{
						foundStatic = true;
					}
				}
				if (codeConverter.CurrentDeclarationSpace.Count > 0 && codeConverter.CurrentDeclarationSpace.Peek().IsStatic)
				{
					foundConstant = true;
				}
			}
		}
		else
		{
			changed = false;
		}

		// With a static modifier seen, a normal line appends whether it changed, while a line
		// needing a constant fix marks the current entry instead.
		if (codeConverter.FoundStaticModifier)
		{
			if (!codeConverter.NeedToFixConst)
			{
				codeConverter.DecimalConstantNeedsSimplification.Add(changed);
			}
			else
			{
				codeConverter.DecimalConstantNeedsSimplification.MarkCurrent(true);
			}
		}

		pendingDeclaration = false;
		codeConverter.NeedToFixConst = false;
		if (changed)
		{
			lineChanged = true;
		}
	}

	/// <summary>
	/// Does nothing without a fixup list; otherwise fixups run in list order on the same line, so
	/// later ones see earlier rewrites.
	/// </summary>
	private static void ApplyFixups(ref string line, bool isFinal)
	{
		if (Conversion.Current.Fixups == null)
		{
			return;
		}

		foreach (LineFixup fixup in Conversion.Current.Fixups)
		{
			fixup.ApplyFixups(ref line, isFinal);
		}
	}

	private static void FlushPendingHeaders()
	{
		HeaderBuffer buffer = PendingHeaders.Current.Buffer;
		if (buffer != null)
		{
			buffer.FlushPendingHeaders();
		}
	}

	/// <summary>
	/// Collects the run of adjacent bracketed groups starting at the first '[' after
	/// Module1.BracketSearchStart; returns null on abort or an unmatched bracket, and an empty list
	/// if no '[' is found.
	/// </summary>
	private static List<string> SplitBracketedGroups(string text)
	{
		int start, end = 0;
		var groups = new List<string>();

		start = Module1.BracketSearchStart;
		while ((start = text.IndexOf('[', start + 1)) > -1)
		{
			if (App.ConversionAborted)
			{
				return null;
			}

			end = BracketMatcher.FindClosingBracket(text, start);
			if (end == -1)
			{
				return null;
			}

			groups.Add(text.Substring(start, 1 + end - start));
			// For "x [a] [b] c" searched from before index 2, "[a]" and "[b]" are taken and 'c'
			// ends the loop.
			if (end + 1 == text.Length || TextScanner.NextNonSpaceChar(text, end + 1) != '[')
			{
				break;
			}

			start = end;
		}

		return groups;
	}
}
