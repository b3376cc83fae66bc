/*
 * Converts Visual Basic source into C# text one line at a time. MainPass walks a mutable list of
 * source lines, keeps per-file context in a ConversionState (namespace, pending type or
 * constructor header, current method, open blocks, scopes, return paths), classifies each line and
 * sends it through a fixed chain of converter helpers, and then appends braces, semicolons,
 * attributes and trailing comments to one StringBuilder. Helpers can insert lines ahead of the
 * cursor or overwrite lines with the "ignore" sentinel, which both passes skip. ConvertFragment
 * runs MainPass again on a piece of text, optionally seeded with a deep copy of the caller's state
 * through a static stack. FinalPass is a separate pass over C#-shaped text that hoists top-level
 * #define/#undef lines, rewrites placeholder tokens, applies style and verbatim-string rules, and
 * strips the temporary flag prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

internal static partial class LineConverter {
	/// <summary>
	/// Placeholder statement text. CloseClass writes "oninit_token;" into a generated OnInit body,
	/// and FinalPass drops a line with exactly that text once Initializers.HandleComment has
	/// processed its trailing comment.
	/// </summary>
	private const string OnInitToken = "oninit_token";
	/// <summary>
	/// Name of the generated instance flag field; OpenTypeBody and both init-check builders spell
	/// this name out literally rather than reading it from here.
	/// </summary>
	private const string InstanceDataInitializedName = "InstanceDataInitialized";

    /// <summary>
    /// Converts a snippet in the context of the caller. A null state makes MainPass start from a
    /// fresh state whose InMethodBody is inMethodBody. Otherwise the nested pass works on a deep
    /// copy, so nothing it changes (scopes, blocks, method context) leaks back into the caller's
    /// state.
    /// </summary>
    public static string ConvertFragment(string code, bool inMethodBody = true, LineConverter.ConversionState state = null, bool trackMessages = false) {
		try {
			// Push and Pop are paired through try/finally, so the stack stays balanced even when
			// MainPass throws or returns early on cancellation.
			StateStack.Push(state == null ? null : state.DeepCopy);
			return MainPass(code, true, trackMessages, inMethodBody, "");
		}
		finally {
			StateStack.Pop();
		}
	}

	/// <summary>
	/// Seed states for nested fragment passes; MainPass only looks at the top entry, and a null
	/// entry means "start fresh".
	/// </summary>
	private static readonly Stack<LineConverter.ConversionState> StateStack = new Stack<LineConverter.ConversionState>();
	/// <summary>
	/// Main conversion loop. isFragment turns off the file-level work: namespace and import setup,
	/// per-line App tracking, extra namespace indenting, On Error processing, message flushing
	/// unless trackMessages is set, and the using block. The method returns an empty string as soon
	/// as cancellation is requested.
	/// </summary>
	public static string MainPass(string source, bool isFragment, bool trackMessages, bool startInMethod, string fileName = "") {
		int startTicks = Environment.TickCount;
		StringBuilder output = new StringBuilder();
		LineConverter.ConversionState state;
		// Only a fragment pass reuses the pushed state; a full file pass always starts from a new
		// ConversionState.
		if (isFragment && StateStack.Count > 0 && StateStack.Peek() != null)
			state = StateStack.Peek();
		else {
			state = new LineConverter.ConversionState();
			state.InMethodBody = startInMethod;
		}
		// These two stacks are only handed to Format.ProcessDirective, which can save and restore
		// conversion and type state across conditional-compilation branches.
		Stack<LineConverter.ConversionState> stateStack = new Stack<LineConverter.ConversionState>();
		Stack<TypeContext> typeStack = new Stack<TypeContext>();
		// The list is modified during the loop: helpers insert lines after the cursor or replace
		// lines with "ignore", and the loop re-reads lines.Count on every iteration.
		List<string> lines = new List<string>(StringUtils.SplitLines(source));
		DirectiveTracker directives = new DirectiveTracker();
		if (! isFragment) {
			// A case-insensitive search for "End Namespace" anywhere in the file counts as an
			// explicit namespace. WriteNamespace then uses a block namespace instead of a
			// file-scoped one, because the file will add braces of its own.
			state.HasExplicitNamespace = ! App.IsSnippet && TextUtils.IndexOfIgnoreCase(source, "End Namespace") > -1;
			TypeContext.Instance.BeginFile(fileName);
			LocalScope.Reset();
			LocalScope.Clear();
			LocalScope.ClearMember();
			if (App.IsSnippet) {
				LineClassifier.Reset();
			}
			// Project-level imports are run through the same declaration converter only for their
			// side effects on state.Replacements and HasStaticImports; the converted import text
			// is thrown away.
			if (ProjectContext.Instance.IsProjectConversion && Options.Conversion.ImportsMode == ImportsHandling.ProjectFileUsingIncludes) {
				foreach (string projectImport in ProjectContext.Instance.ProjectImports) {
					string importLine = "Imports " + projectImport;
					bool ignored;
					string imported;
					bool isStatic;
					DeclarationConverter.ConvertDeclarationParts(ref importLine, out ignored, out imported, state.Replacements, out _, out isStatic, ref state.HasStaticImports);
				}
			}
		}
		// The index starts at -1 and is incremented at the top of the loop body, so every
		// "continue" moves to the next line. Helpers that take index by ref can step it back to
		// revisit lines.
		int index = -1;
		bool trace = ConversionTrace.TraceEnabled;
		bool trackCasting = Options.Conversion.TrackVBCasting;
		bool keepNames = Options.Conversion.KeepOriginalNames;
		bool renameFields = Options.Naming.RenameFields;
		string line = "";
		while (index < lines.Count - 1) {
			if (App.CancelRequested)
				return "";
			if (! isFragment || trackMessages)
				Messages.BeginLine();
			// Per-line results, reset on each iteration. The converters set them, and the emit
			// stage after the big try block reads them to decide on a semicolon, a closing brace
			// before the line, a break, an opening brace after the line, and block-close hooks.
			string comment = "";
			string attributes = "";
			string extraOutput = "";
			bool endMethod = false;
			bool endClass = false;
			bool endStructure = false;
			bool endInterface = false;
			bool openBrace = false;
			bool closePrevious = false;
			bool needsSemicolon = false;
			bool closeCase = false;
			bool closeSelect = false;
			BlockKind closedBlock = BlockKind.None;
			bool isDeclaration = false;
			string forEachSetup = "";
			bool isCondition = false;
			bool hasSpecialAttributes = false;
			string fieldName = "";
			try {
				// At this point line still holds the converted text of the previous iteration. It
				// becomes PreviousLine unless it was a directive, an alternate-prefix comment or
				// "ignore". PreviousLine later supplies the indent for deferred braces and the
				// text that ConvertRaiseEvent checks for an existing null guard.
				if (line.Length > 0)
					if (line.IndexOf('#') <= -1 || ! StringUtils.StartsWithToken(line, 0, '#', true))
						if (line.IndexOf('/') <= -1 || ! StringUtils.StartsWithToken(line, 0, CommentUtils.AlternatePrefix, true, true, true))
							if (line != "ignore")
								state.PreviousLine = line;
				index++;
				int lineIndex = index;
				// Lines may end in a stray carriage return if the splitter kept it, so it is
				// stripped before any comparison.
				line = lines[index].TrimEnd('\r');
				// "ignore" marks a line that a helper has already consumed or moved; it produces
				// no output.
				if (line == "ignore")
					continue;
				if (!isFragment)
					App.CurrentRawLine = line;
				if (trace)
					ConversionTrace.TraceLine(line, "MainPass", fileName, isFragment);
				if (! isFragment)
					StringUtils.CurrentIndent = StringUtils.GetIndent(line);
				// Once WriteNamespace has opened a braced root namespace, each non-blank,
				// non-directive line gets one more indent level. Message lines, comments of the
				// form "//#", and lines that start with "Namespace Global" or "Namespace Global."
				// are left as they are. A line like "Namespace GlobalData" still matches the
				// prefix test.
				if (state.NamespaceOpen && ! isFragment && line.TrimStart().Length > 0)
					if (line.IndexOf('#') <= -1 || ! StringUtils.StartsWithToken(line, 0, '#', true))
						if (TextUtils.FirstCharIs(line, '/') && TextUtils.StartsWithTrimmed(line, CommentUtils.CommentPrefix)) {
							if ((line.IndexOf('#') <= -1 || ! StringUtils.StartsWithToken(line, 0, "//#", true, true, true)) && ! Messages.IsMessageLine(line))
								line = Format.Indent + line;
						}
						else if (line.Length >= "Namespace Global".Length && TextUtils.IndexOfIgnoreCase(line, "Namespace Global") > -1) {
							if (! StringUtils.SameText(line.TrimStart(), "Namespace Global") && ! StringUtils.StartsWithToken(line, 0, "Namespace Global.", true, true, false))
								line = Format.Indent + line;
						}
						else
							line = Format.Indent + line;
				// On Error rewriting sees each raw file line before classification, so it can
				// track labels and handler regions across the method.
				if (! isFragment)
					state.ErrorHandling.ProcessLine(ref line);
				// While a type header or a constructor header is still waiting for its opening
				// brace, comment lines and blank lines are buffered in PendingHeaderText. The
				// header's base list or constructor initializer can then still be appended to the
				// header line, and the buffered text is written after the "{".
				if (state.InClassHeader || state.InStructureHeader || state.InInterfaceHeader || state.Method.ConstructorPending)
					if (line.IndexOf('/') > -1 && StringUtils.StartsWithToken(line, 0, CommentUtils.CommentPrefix, true, true, true)) {
						state.PendingHeaderText += "\r\n" + line;
						continue;
					}
					else if (line.Trim().Length == 0) {
						state.PendingHeaderText += "\r\n";
						continue;
					}

				// Lines inside a parameterized property can be taken over by MethodContext, which
				// builds the get_/set_ methods itself.
				if (state.Method.IsParameterizedProperty) {
					bool propertyLineHandled;
					state.Method.ProcessPropertyLine(ref line, out propertyLineHandled);
					if (propertyLineHandled)
						continue;
				}

				// Whole-line comments get no semicolon and are un-indented by one level for each
				// open With. When no namespace has been written yet, a header comment opens the
				// namespace (except the project-imports notice), and a "///" doc comment opens it
				// with the comment indented, so the doc comment lands inside the namespace
				// together with the type it documents.
				if (line.IndexOf('/') > -1 && StringUtils.StartsWithToken(line, 0, CommentUtils.CommentPrefix, true, true, true)) {
					needsSemicolon = false;
					if (state.WithTargets.Count > 0)
						line = StringUtils.Unindent(line, Options.Formatting.IndentSize * state.WithTargets.Count);
					if (! state.NamespaceWritten)
						if (Messages.IsHeaderComment(line, lines, index)) {
							if (TextUtils.IndexOfOrdinal(lines[index], "Formerly VB project-level imports:") == -1)
								WriteNamespace(ref line, state, output, false);
						}
						else if (TextUtils.StartsWithTrimmed(line, "///"))
							WriteNamespace(ref line, state, output, true);
				}
				else {
					if (!isFragment)
						App.CurrentLine = line;
					if (line.Trim().Length == 0)
						needsSemicolon = false;
					else {
						// Code lines only. The trailing comment is split off here and attached
						// again after conversion, so no converter ever sees comment text.
						LocalScope.BeginLine();
						CommentUtils.SplitTrailingComment(ref line, out comment);
						// This step can pull an assignment from a later line into this
						// declaration, and can change the comment as well.
						if (Options.ConversionOptions.MoveFollowingInitializationToVariableDeclaration)
							MoveFollowingInitialization(ref line, lines, index, ref comment);
						// Option statements are looked for only until one is handled; after that,
						// OptionsHandled skips the check for the rest of the file.
						if (! state.OptionsHandled && OptionStatements.TryHandle(line, ref state.OptionsHandled))
							continue;
						ExpressionConverter.Normalize(ref line);
						// Enum members are emitted without semicolons; every other code line
						// starts out expecting one.
						if (state.InEnum)
							needsSemicolon = false;
						else
							needsSemicolon = true;
						// Text-level preprocessing, run before classification so that
						// classification and every later step see normalized text.
						// ApplyReplacements here is undone by RestoreReplacements near the end of
						// the chain.
						MemberRegistry.Instance.PreProcess(ref line, state.InMethodBody);
						SymbolConverter.Instance.PreProcess(ref line, state.InMethodBody);
						StatementConverter.ConvertOperators(ref line);
						ConvertCharToString(ref line);
						LinqConverter.Prepare(ref line);
						StatementConverter.ApplyReplacements(ref line, state.Replacements);
						bool lineDone = false;
						// Attributes are removed from the line into the attributes string and
						// written on their own lines before the converted line. A line that held
						// only attributes is finished here.
						if (LineClassifier.HasAttribute(line)) {
							bool attributeOnly;
							bool dropAttributes;
							ConvertAttributes(ref line, state, ref hasSpecialAttributes, ref attributes, ref needsSemicolon, out attributeOnly, out dropAttributes);
							if (attributeOnly)
								lineDone = true;
							else {
								if (dropAttributes)
									attributes = "";
								if (! isFragment)
									App.CurrentLine = line;
							}
						}
						// HandleDirective claims every line that starts with '#'. continueLoop
						// means OpenTypeBody inserted lines and stepped the index back, so the
						// loop must restart without emitting anything.
						if (! lineDone) {
							if (! state.InEnum)
								MemberRegistry.Instance.ScanLine(ref line);
							bool continueLoop;
							if (HandleDirective(ref line, ref state, output, lines, ref index, directives, stateStack, typeStack, ref needsSemicolon, ref comment, out continueLoop)) {
								if (continueLoop)
									continue;
								lineDone = true;
							}
						}
						if (! lineDone) {
							// Lines after an Interface, Class or Structure header are checked for
							// Inherits or Implements. A handled line is folded into the header.
							// Any other line closes the header by writing the body brace and then
							// carries on through normal conversion.
							if (state.InInterfaceHeader) {
								bool headerHandled;
								HandleInterfaceHeaderLine(ref line, state, output, lines, index, ref comment, out headerHandled);
								if (headerHandled)
									continue;
							}
							else if (state.InClassHeader || state.InStructureHeader) {
								bool headerHandled;
								HandleTypeHeaderLine(ref line, state, output, lines, ref index, comment, out headerHandled);
								if (headerHandled)
									continue;
							}

							bool isBlockStatement;
							bool skipLine;
							// Handles the End, Exit, Continue, Else, Try, Get, Set and similar
							// statements. It may turn the line into "}" or a keyword, mark the end
							// of a method or type, or ask for the line to be skipped.
							ConvertBlockStatement(ref line, state, out isBlockStatement, out skipLine, output, lines, index, ref lineIndex, out endMethod, out endClass, out endStructure, out endInterface, ref needsSemicolon, ref openBrace, ref closePrevious, ref closedBlock, ref closeSelect);
							if (skipLine)
								continue;
							// Inside With blocks the body is indented by the With nesting, so it
							// is un-indented. Non-block lines get leading-dot member accesses
							// qualified with the innermost With target.
							if (state.WithTargets.Count > 0) {
								line = StringUtils.Unindent(line, Options.Formatting.IndentSize * state.WithTargets.Count);
								if (! isBlockStatement)
									StatementConverter.QualifyWithTarget(ref line, state.WithTargets.Peek());
							}
							// A constructor header still waiting for its body forces even block
							// statements through this path, so ConvertConstructorStart sees the
							// first body line.
							if (! isBlockStatement || state.Method.ConstructorPending) {
								string access;
								// Access modifiers only have meaning at type level. Inside a
								// method body or an enum they stay empty, and interface members
								// keep their own modifiers instead of having them extracted.
								if (state.InMethodBody || state.InEnum)
									access = "";
								else {
									access = LineClassifier.GetAccessModifier(line);
									if (access.Length == 0 && TypeContext.Instance.CurrentTypeKind != TypeKind.InterfaceType)
										StatementConverter.ExtractModifiers(ref line, ref access);
								}
								// A handled constructor line was a base or this call that is now a
								// constructor initializer on the header, so it produces no line of
								// its own.
								if (state.Method.ConstructorPending) {
									bool constructorHandled;
									ConvertConstructorStart(ref line, state, lines, index, output, ref comment, out constructorHandled);
									if (constructorHandled)
										continue;
								}
								if (state.InEnum && line.Trim().Length > 0)
									StatementConverter.ConvertEnumMember(ref line, lines, index, state.EnumBaseType);
								else {
									LineKind kind;
									// Inside an interface, method headers are classified in
									// interface mode and converted without bodies, so they bypass
									// the general classifier.
									if (TypeContext.Instance.CurrentTypeKind == TypeKind.InterfaceType && LineClassifier.Classify(line, access, lines, index, true) == LineKind.MethodHeader) {
										kind = LineKind.MethodHeader;
										bool memberHandled;
										ConvertInterfaceMember(ref line, output, lines, ref lineIndex, attributes, isFragment, ref needsSemicolon, out memberHandled);
										if (memberHandled)
											continue;
									} else {
										// Mid, line joining and Erase run before classification
										// because they can reshape the statement or consume
										// following lines.
										StatementConverter.ConvertMid(ref line);
										LineJoiner.Prepare(ref line, lines, index, state);
										StatementConverter.ConvertErase(ref line, lines, index);
										// Inside a method body every line is treated as a
										// statement; the member classifier runs only at type or
										// namespace level.
										if (state.InMethodBody)
											kind = LineKind.Other;
										else
											kind = LineClassifier.Classify(line, access, lines, index, false);
										switch (kind) {
										
										// Abstract members have no body. A setter-only
										// parameterized property is consumed completely, so the
										// loop moves on.
										case LineKind.AbstractMethodHeader:
											bool abstractHandled;
											ConvertAbstractMethodHeader(ref line, output, lines, ref lineIndex, hasSpecialAttributes, access, attributes, isFragment, ref needsSemicolon, out abstractHandled);
											if (abstractHandled)
												continue;
											break;
										
										case LineKind.DelegateDeclaration:
											ConvertDelegate(ref line, access, state, output, hasSpecialAttributes, isFragment);
											break;
										
										case LineKind.OlderStyleAPIDeclaration:
											DeclarationConverter.ConvertDeclareStatement(access, ref line, out extraOutput);
											break;
										
										// Both kinds go through ConvertMethodHeader; for an
										// auto-property, kind tells it to split off and convert
										// the initializer.
										case LineKind.MethodHeader:
										case LineKind.AutomaticProperty:
											bool methodHandled;
											ConvertMethodHeader(ref line, state, kind, output, lines, index, ref lineIndex, isFragment, access, ref attributes, hasSpecialAttributes, ref needsSemicolon, ref openBrace, directives, out methodHandled);
											if (methodHandled)
												continue;
											break;
										
										// Local-scope tracking is cleared when a class, module or
										// structure begins, so names from a previous type are not
										// seen as locals.
										case LineKind.ClassHeader:
										case LineKind.ModuleHeader:
											LocalScope.Clear();
											ConvertClassHeader(ref line, kind, state, output, access, ref needsSemicolon);
											lineDone = true;
											break;
										
										case LineKind.StructureHeader:
											LocalScope.Clear();
											ConvertStructureHeader(ref line, state, output, access, ref needsSemicolon);
											lineDone = true;
											break;
										
										case LineKind.InterfaceHeader:
											ConvertInterfaceHeader(ref line, state, output, access, ref needsSemicolon);
											lineDone = true;
											break;
										
										case LineKind.EnumHeader:
											// Enums are not allowed inside interfaces, so only a
											// message is added. Otherwise the root namespace is
											// opened first if needed, and InEnum switches member
											// lines to ConvertEnumMember until End Enum.
											if (TypeContext.Instance.CurrentTypeKind == TypeKind.InterfaceType)
												Messages.Add(MessageKind.EnumsWithinInterface);
											else if (! state.NamespaceWritten)
												WriteNamespace(ref line, state, output, true);
											state.InEnum = true;
											DeclarationConverter.ConvertEnumDecl(access, ref line, out state.EnumBaseType);
											openBrace = true;
											needsSemicolon = false;
											lineDone = true;
											break;
										
										case LineKind.CustomEvent:
											ConvertCustomEvent(ref line, output, access, state, ref openBrace, ref needsSemicolon);
											break;
										
										case LineKind.EventDeclaration:
											string eventDeclaration;
											string eventExtra;
											DeclarationConverter.ConvertEventDeclaration(access, ref line, output, out eventDeclaration, out eventExtra, false);
											// Events declared inside an interface are collected
											// and written after the interface's closing brace by
											// CloseInterface; other events are appended to the
											// output right away.
											if (eventDeclaration.Length > 0) {
												if (TypeContext.Instance.CurrentTypeKind == TypeKind.InterfaceType)
													state.InterfaceEvents.Add(eventDeclaration.TrimStart());
												else
													output.Append("\r\n" + eventDeclaration);
											}
											break;
										
										// Fields set isDeclaration for the later array,
										// initializer and naming steps. A WithEvents field turned
										// into a full property is already written out, so the loop
										// moves on.
										case LineKind.FieldDeclaration:
											isDeclaration = true;
											bool fieldHandled;
											ConvertField(ref line, state, lines, index, ref lineIndex, output, access, directives, out fieldHandled, out fieldName);
											if (fieldHandled)
												continue;
											break;
										
										case LineKind.ImportsStatement:
											bool ignoreImport;
											string importedNamespace;
											string importExtra;
											bool isStaticImport;
											DeclarationConverter.ConvertDeclarationParts(ref line, out ignoreImport, out importedNamespace, state.Replacements, out importExtra, out isStaticImport, ref state.HasStaticImports);
											// An ignored import becomes "ignore" for this
											// iteration, and the continue skips emitting it.
											if (ignoreImport) {
												line = "ignore";
												continue;
											}
											// Imports of My.Resources become a static using of
											// Properties.Resources. For example, a converted
											// "using My.Resources" turns into "using static
											// Properties.Resources", and the import is recorded as
											// static.
											if (TextUtils.ContainsText(line, "My.Resources")) {
												isStaticImport = true;
												importedNamespace = StringUtils.ReplaceFirst(importedNamespace, "My.Resources", "Properties.Resources", false, false, false);
												line = StringUtils.ReplaceFirst(line, "My.Resources", "Properties.Resources", false, false, false);
												line = StringUtils.ReplaceFirst(line, "using ", "using static ", false, false, true);
											}
											// Imports are recorded per file at project level
											// except in snippet mode.
											if (importedNamespace.Length > 0 && ! App.IsSnippet)
												ProjectContext.Instance.AddImport(importedNamespace, fileName, isStaticImport);
											if (importExtra.Length > 0)
												output.Append("\r\n" + importExtra);
											if (StringUtils.StartsWithToken(line, 0, CommentUtils.CommentPrefix, true, true, true))
												needsSemicolon = false;
											// ImportTracker collects the using lines that are
											// later put at the head of the file.
											state.Imports.Process(ref line);
											lineDone = true;
											break;
										
										case LineKind.NamespaceStatement:
											bool globalOnly;
											// globalOnly means a bare "Namespace Global" line that
											// opens no C# namespace, so nothing is emitted for it.
											ConvertNamespace(ref line, output, state, out globalOnly);
											if (globalOnly)
												continue;
											openBrace = true;
											needsSemicolon = false;
											lineDone = true;
											break;
										}
										if (! lineDone) {
											bool isLocalDeclaration;
											if (kind == LineKind.Other) {
												// Drops the Call keyword while keeping the indent,
												// for example "    Call Save(x)" becomes "
												// Save(x)".
												if (Tokenizer.WordAt(line, 0) == "Call")
													line = StringUtils.GetIndent(line) + line.TrimStart().Substring("Call".Length).TrimStart();
												// Whether the statement declares locals decides how
												// the member and symbol registries treat names on
												// it: declarations define names, other lines
												// reference them.
												isLocalDeclaration = LineClassifier.IsLocalDeclaration(line);
												MemberRegistry.Instance.ProcessReferences(ref line, isLocalDeclaration);
												SymbolConverter.Instance.ProcessReferences(ref line, isLocalDeclaration);
											}
											else
												isLocalDeclaration = false;
											if (kind == LineKind.Other || kind == LineKind.FieldDeclaration) {
												// Enum qualification needs a dot and array-access
												// conversion needs a parenthesis, so each is skipped
												// when its character is missing.
												if (line.IndexOf('.') > -1)
													EnumQualifier.Qualify(ref line, state.HasStaticImports);
												if (line.IndexOf('(') > -1)
													StatementConverter.ConvertArrayAccess(ref line);
											}
											if (kind == LineKind.Other) {
												// Any statement line means the converter is now
												// inside a method body; Classify is skipped for the
												// following lines.
												state.InMethodBody = true;
												state.Method.ProcessStatement(ref line);
												if (isLocalDeclaration) {
													isDeclaration = true;
													bool commentedOut;
													bool removed;
													// removed drops the line completely (a Static local
													// under DropStatics). commentedOut keeps the line as
													// a comment or a moved declaration and stops further
													// conversion of it.
													ConvertLocalDeclaration(ref line, state, lines, index, ref lineIndex, directives, ref needsSemicolon, out commentedOut, out removed, startInMethod);
													if (removed)
														continue;
													if (commentedOut) {
														needsSemicolon = false;
														lineDone = true;
													}
													else if (line.IndexOf('>') > -1) {
														int lambdaPos = TextUtils.IndexOfOrdinal(line, "=>");
														if (lambdaPos > -1 && ! Brackets.IsInside(line, lambdaPos, BracketType.Round) && StringUtils.StartsWithToken(line, 0, "var ", true, true, true))
															Messages.Add(MessageKind.CannotAssignLambdaToVar);
													}
												}
												if (! lineDone) {
													// Local renaming and tracking depend on how many
													// method frames are nested.
													state.Method.ConvertLocals(ref line, lines, index, state.MethodFrames.Count);
													string firstWord = Tokenizer.WordAt(line, 0);
													// Control-flow openers. Each pushes a BlockInfo and
													// a scope level, and each sets openBrace so "{"
													// follows the converted header. The matching closers
													// are handled in ConvertBlockStatement, or further
													// down for Next and Loop.
													if (! isLocalDeclaration)
														if (firstWord == VBKeywords.If) {
															// An If opens a new return-path level. Each later
															// ElseIf or Else adds a branch to it, and End If
															// pops it.
															state.Blocks.Add(new BlockInfo(BlockKind.IfBlock));
															StatementConverter.ConvertIf(ref line);
															state.Scopes.Push();
															if (state.TrackReturns)
																state.ReturnPaths.Push(true);
															isCondition = true;
															openBrace = true;
															needsSemicolon = false;
														}
														else if (firstWord == VBKeywords.ElseIf) {
															// An ElseIf closes the previous branch's brace and
															// starts a fresh scope, so locals from the earlier
															// branch go out of scope.
															StatementConverter.ConvertElseIf(ref line);
															state.Scopes.Pop();
															state.Scopes.Push();
															closePrevious = true;
															if (state.TrackReturns)
																state.ReturnPaths.Branch(false);
															isCondition = true;
															openBrace = true;
															needsSemicolon = false;
														}
														else if (firstWord == VBKeywords.For) {
															// For Each and counted For both open a ForBlock. The
															// For Each path may produce setup statements that
															// are written right after the opening brace.
															if (StringUtils.StartsWithToken(line, 0, VBKeywords.ForEach, true, false, true)) {
																state.Blocks.Add(new BlockInfo(BlockKind.ForBlock));
																state.Scopes.Push();
																string loopVariable;
																bool declaresVariable;
																DeclarationConverter.ConvertForEachStatement(ref line, state, lines, index, output, out loopVariable, out declaresVariable);
																openBrace = true;
																needsSemicolon = false;
																state.Method.HandleForEach(declaresVariable, loopVariable, lines, index, ref forEachSetup);
															}
															else {
																state.Blocks.Add(new BlockInfo(BlockKind.ForBlock));
																state.Scopes.Push();
																string stepVariable;
																string stepExpression;
																StatementConverter.ConvertFor(ref line, state.Scopes.Depth, lines, index, output, out stepVariable, out stepExpression);
																if (stepExpression.Length > 0)
																	StatementConverter.AddForStep(ref line, stepExpression, ref stepVariable, lines, index, output);
																// A counted For pushes a dummy entry so the
																// LoopVariables.Pop at Next stays in step with the
																// loop depth.
																state.Method.LoopVariables.Push("ignore");
																openBrace = true;
																needsSemicolon = false;
															}
														}
														else if (firstWord == VBKeywords.Next) {
															// Next closes the loop brace itself and sets
															// closedBlock, so the ForBlock's BeforeClose and
															// AfterClose hooks run and the block is removed from
															// state.Blocks.
															state.Scopes.Pop();
															line = StringUtils.GetIndent(line) + "}";
															closedBlock = BlockKind.ForBlock;
															state.Method.LoopVariables.Pop();
															needsSemicolon = false;
															lineDone = true;
														}
														else if (firstWord == VBKeywords.While) {
															state.Blocks.Add(new BlockInfo(BlockKind.WhileBlock));
															state.Scopes.Push();
															StatementConverter.ConvertWhile(ref line, lines, index, output);
															isCondition = true;
															openBrace = true;
															needsSemicolon = false;
														}
														else if (firstWord == VBKeywords.Do) {
															// Each Do pushes a flag onto InfiniteDoLoops: false
															// for "Do While" or "Do Until", which become while
															// loops, and true for a bare "Do", which becomes
															// "do".
															if (StringUtils.StartsWithToken(line, 0, VBKeywords.DoWhile, true, false, true) || StringUtils.StartsWithToken(line, 0, VBKeywords.DoUntil, true, false, true)) {
																state.Blocks.Add(new BlockInfo(BlockKind.DoBlock));
																state.Scopes.Push();
																state.InfiniteDoLoops.Push(false);
																StatementConverter.ConvertWhile(ref line, lines, index, output);
																isCondition = true;
																openBrace = true;
																needsSemicolon = false;
															}
															else if (line.TrimStart() == VBKeywords.Do) {
																state.Blocks.Add(new BlockInfo(BlockKind.DoBlock));
																state.Scopes.Push();
																state.InfiniteDoLoops.Push(true);
																line = StringUtils.ReplaceFirst(line, VBKeywords.Do, "do", false, false, true);
																openBrace = true;
																needsSemicolon = false;
																lineDone = true;
															}
														}
														else if (firstWord == VBKeywords.Loop) {
															if (StringUtils.StartsWithToken(line, 0, VBKeywords.LoopWhile, true, false, true)) {
																// Loop While and Loop Until carry the condition, so
																// the flag pushed at the matching Do is popped and
																// discarded.
																StatementConverter.ConvertLoopWhile(ref line);
																if (state.InfiniteDoLoops.Count > 0)
																	state.InfiniteDoLoops.Pop();
																isCondition = true;
																state.Scopes.Pop();
																closedBlock = BlockKind.DoBlock;
															}
															else if (StringUtils.StartsWithToken(line, 0, VBKeywords.LoopUntil, true, false, true)) {
																StatementConverter.ConvertLoopUntil(ref line);
																if (state.InfiniteDoLoops.Count > 0)
																	state.InfiniteDoLoops.Pop();
																isCondition = true;
																state.Scopes.Pop();
																closedBlock = BlockKind.DoBlock;
															}
															else if (line.TrimStart() == VBKeywords.Loop) {
																// A bare Loop reads the flag from its Do. After a
																// bare Do it becomes "} while (true);", and after
																// "Do While/Until" it becomes "}". For example, "Do
																// ... Loop" becomes "do {" ... "} while (true);".
																if (state.InfiniteDoLoops.Count > 0 && state.InfiniteDoLoops.Pop())
																	line = StringUtils.ReplaceFirst(line, VBKeywords.Loop, "} while (true);", false, false, true);
																else
																	line = StringUtils.ReplaceFirst(line, VBKeywords.Loop, "}", false, false, true);
																state.Scopes.Pop();
																closedBlock = BlockKind.DoBlock;
																needsSemicolon = false;
																lineDone = true;
															}
														}
														else if (firstWord == VBKeywords.Case) {
															bool caseDone;
															// Case lines are handled by ConvertCase, which
															// decides between a switch label and an if or
															// else-if branch and whether the previous branch
															// needs closing.
															ConvertCase(ref line, state, ref needsSemicolon, ref openBrace, ref closePrevious, ref closeCase, out caseDone);
															if (caseDone)
																lineDone = true;
														}
														else if (firstWord == "Select") {
															// SelectJustStarted lets the first Case know that no
															// branch is open before it. When caseAsIf is true,
															// the Select line itself produces nothing: it is
															// either commented out with a SelectCase message, or
															// dropped if that message kind is disabled.
															state.Scopes.Push();
															needsSemicolon = false;
															state.SelectJustStarted = true;
															bool caseAsIf;
															StatementConverter.ConvertSelect(ref line, lines, index, state, ref openBrace, out caseAsIf);
															state.Blocks.Add(new BlockInfo(BlockKind.SelectBlock, caseAsIf));
															if (caseAsIf) {
																if (Messages.IsEnabled(MessageKind.SelectCase)) {
																	Messages.Add(MessageKind.SelectCase);
																	line = CommentUtils.CommentOut(App.CurrentLine);
																	lineDone = true;
																}
																else
																	continue;
															}
														}
														else if (firstWord == VBKeywords.Catch) {
															// A Catch ends the Try scope and starts its own,
															// closes the previous brace, and starts a new
															// return-path branch. A bare "catch" needs no
															// further conversion.
															state.Scopes.Pop();
															state.Scopes.Push();
															DeclarationConverter.ConvertCatchStatement(ref line, state);
															closePrevious = true;
															openBrace = true;
															needsSemicolon = false;
															if (state.TrackReturns)
																state.ReturnPaths.Branch(false);
															if (line.TrimStart() == "catch")
																lineDone = true;
														}
														else if (firstWord == VBKeywords.Throw) {
															line = StringUtils.ReplaceFirst(line, VBKeywords.Throw, "throw", false, false, true);
															// A Throw ends its path, so that path no longer
															// needs a return statement.
															if (state.TrackReturns)
																state.ReturnPaths.NeedsReturn = false;
															if (line.TrimStart() == "throw")
																lineDone = true;
														}
														else if (firstWord == VBKeywords.With) {
															// With emits an optional temp variable and pushes
															// the With target; the With line itself is never
															// emitted.
															ConvertWith(ref line, state, lines, index, output);
															continue;
														}
														else if (firstWord == VBKeywords.RaiseEvent) {
															if (state.InCustomEvent) {
																// Inside a Custom Event, a RaiseEvent block is moved
																// out into a separate Sub. When the move succeeds,
																// this line is consumed.
																if (MoveRaiseEventBlock(line, lines, index, state.CustomEventName)) {
																	line = "ignore";
																	continue;
																}
															}
															else {
																// A plain RaiseEvent becomes a direct delegate call.
																// The keyword is removed, "()" is added when the
																// line does not end in ")", and ConvertRaiseEvent
																// adds a null guard.
																line = StringUtils.ReplaceFirst(line, VBKeywords.RaiseEvent + " ", "", false, false, true);
																if (! TextUtils.EndsWithOrdinal(line, ")"))
																	line += "()";
																ConvertRaiseEvent(ref line, state, output);
															}
														}
														else if (state.InCustomEvent && StringUtils.IndexOfWord(line, VBKeywords.AddHandler, 0, true) > -1) {
															// In a custom event, AddHandler(...) and
															// RemoveHandler(...) become the add and remove
															// accessors. Their parameter name is remembered, so
															// uses of it in the body are renamed to "value"
															// further down.
															if (StringUtils.StartsWithToken(line.Replace(" (", "("), 0, VBKeywords.AddHandler + "(", true, true, true)) {
																state.AccessorParameter = GetAccessorParameter(line);
																line = StringUtils.GetIndent(line) + "add";
																needsSemicolon = false;
																openBrace = true;
																lineDone = true;
															}
														}
														else if (state.InCustomEvent && StringUtils.IndexOfWord(line, VBKeywords.RemoveHandler, 0, true) > -1) {
															if (StringUtils.StartsWithToken(line.Replace(" (", "("), 0, VBKeywords.RemoveHandler + "(", true, true, true)) {
																state.AccessorParameter = GetAccessorParameter(line);
																line = StringUtils.GetIndent(line) + "remove";
																needsSemicolon = false;
																openBrace = true;
																lineDone = true;
															}
														}
														else if (StringUtils.SameText(firstWord, "Yield") && ! StringUtils.StartsWithToken(line, 0, "Yield =", true, true, true))
															line = StringUtils.ReplaceWord(line, "Yield", "yield return", false, false);
														else if (firstWord == "Resume") {
															// "Resume label" is rewritten as "goto label".
															line = StringUtils.ReplaceFirst(line, "Resume ", "goto ", false, false, true);
															lineDone = true;
														}
														else if (StringUtils.StartsWithToken(line, 0, "On Error GoTo", true, false, true)) {
															// On Error GoTo is only converted when the
															// error-handling converter is active for this
															// method. An empty result means the statement is
															// fully absorbed into the generated try structure
															// and is skipped.
															if (state.ErrorHandling.IsActive) {
																state.ErrorHandling.ConvertGoto(ref line);
																if (line.Length == 0)
																	continue;
															}
															else
																Messages.Add(MessageKind.FollowingOnErrorGotoCannotBeConverted);
															needsSemicolon = false;
															lineDone = true;
														}
														else if (TextUtils.LastCharIs(line, ':')) {
															// Label lines are reported to the error-handling
															// converter, which may ask for one indent level
															// less. Purely numeric labels are not valid in C#,
															// so they are commented out with a message.
															string label = line.TrimStart().TrimEnd(':');
															bool unindent;
															state.ErrorHandling.ProcessLabel(output, label, out unindent);
															if (unindent && TextUtils.StartsWithTrimmed(line, Format.Indent))
																line = line.Substring(Format.Indent.Length);
															if (NumberHelper.IsNumber(label)) {
																Messages.Add(MessageKind.NumericLabels);
																line = CommentUtils.CommentOut(line);
															}
															needsSemicolon = false;
															lineDone = true;
														}
														else if (firstWord == VBKeywords.SyncLock) {
															state.Blocks.Add(new BlockInfo(BlockKind.SyncLockBlock));
															// The SyncLock target is wrapped in parentheses
															// unless it already starts with one, for example
															// "SyncLock obj" becomes "lock (obj)".
															int syncLockPos = StringUtils.IndexOfWord(line, VBKeywords.SyncLock, 0, true);
															string lockTarget = line.Substring(syncLockPos + VBKeywords.SyncLock.Length).Trim();
															if (! TextUtils.FirstCharIs(lockTarget, '('))
																lockTarget = "(" + lockTarget + ")";
															line = StringUtils.GetIndent(line) + "lock " + lockTarget;
															openBrace = true;
															needsSemicolon = false;
														}
														else if (firstWord == VBKeywords.Using) {
															state.Blocks.Add(new BlockInfo(BlockKind.UsingBlock));
															state.Scopes.Push();
															DeclarationConverter.ConvertUsingStatement(ref line, state, lines, ref lineIndex, startInMethod);
															openBrace = true;
															needsSemicolon = false;
														}
														else if (line.IndexOf('(') == -1 && StringUtils.SameText(line.TrimStart(), "InitializeComponent")) {
															line += "()";
															lineDone = true;
														}
														else
															ExpressionConverter.ConvertCall(ref line, lines, ref lineIndex);
													// AddressOf, return-variable and keyword conversion
													// for statements that are not finished yet.
													if (! lineDone) {
														DeclarationConverter.ConvertAddressOf(ref line);
														state.Method.ReplaceReturnVariable(ref line);
														// Inside custom-event accessors, the named accessor
														// parameter becomes "value". Without a name, the
														// word "Value" is lowercased instead.
														if (state.InCustomEvent)
															if (state.AccessorParameter.Length > 0)
																line = StringUtils.ReplaceWord(line, state.AccessorParameter, "value", true, false);
															else
																line = StringUtils.ReplaceWord(line, "Value", "value", true, true);

														// Setters use the same rule for their declared
														// parameter name.
														if (state.Method.IsSetter)
															if (state.Method.SetterParameter.Length > 0)
																line = StringUtils.ReplaceWord(line, state.Method.SetterParameter, "value", true, false);
															else
																line = StringUtils.ReplaceWord(line, "Value", "value", true, true);

														StatementConverter.ConvertKeywords(ref line);
													}
												}
											}
											if (! lineDone) {
												if (kind == LineKind.Other || kind == LineKind.FieldDeclaration) {
													DeclarationConverter.ConvertObjectInitializers(ref line);
													if (line.IndexOf('{') > -1)
														DeclarationConverter.ConvertArrayInitializers(ref line, isDeclaration);
													// The number and hex-literal scans run only when the
													// text contains a '0' character.
													if (line.IndexOf('0') > -1) {
														StatementConverter.ConvertNumbers(ref line);
														DeclarationConverter.ConvertLargeHexLiterals(ref line);
													}
													StatementConverter.ConvertNothing(ref line);
													StatementConverter.ConvertLogicalOperators(ref line);
												}
												LinqConverter.Convert(ref line, isDeclaration);
												StringConverter.ConvertStrings(ref line);
												if (kind == LineKind.Other || kind == LineKind.FieldDeclaration) {
													int appSettingsPos = -1;
													// Each ConfigurationManager.AppSettings or
													// ConnectionStrings occurrence is converted to
													// indexer form. The search restarts one character
													// past the last match, so every occurrence is
													// visited even when the conversion changes the
													// line's length.
													while ((appSettingsPos = StringUtils.IndexOfWord(line, "ConfigurationManager.AppSettings", appSettingsPos + 1, false)) > -1) {
														int appSettingsEnd = appSettingsPos + "ConfigurationManager.AppSettings".Length;
														StatementConverter.ConvertIndexer(ref line, "ConfigurationManager.AppSettings", ref appSettingsPos, ref appSettingsEnd, 1, 1, "AppSettings", false, false, false, false, false);
													}
													int connectionStringsPos = -1;
													while ((connectionStringsPos = StringUtils.IndexOfWord(line, "ConfigurationManager.ConnectionStrings", connectionStringsPos + 1, false)) > -1) {
														int connectionStringsEnd = connectionStringsPos + "ConfigurationManager.ConnectionStrings".Length;
														StatementConverter.ConvertIndexer(ref line, "ConfigurationManager.ConnectionStrings", ref connectionStringsPos, ref connectionStringsEnd, 1, 1, "ConnectionStrings", false, false, false, false, false);
													}
													StringConverter.ConvertFunctions(ref line, kind, isDeclaration);
													ResourceConverter.Convert(ref line, false);
													if (line.IndexOf('{') > -1)
														DeclarationConverter.ConvertAnonymousTypes(ref line);
													if (kind == LineKind.Other)
														LambdaConverter.ConvertLambdas(ref line, lines, index);
													TrackStringHelpers(line);
													if (line.IndexOf('(') > -1)
														DeclarationConverter.ConvertConversionCalls(ref line);
													if (trackCasting)
														TrackCastingHelpers(line);
													if (line.IndexOf('(') > -1)
														FixResourceManager(ref line);
													if (line.IndexOf('.') > -1 && line.Length > "Assembly.GetManifestResourceNames".Length && StringUtils.IndexOfText(line, "Assembly.GetManifestResourceNames", 0, false, true) > -1)
														Messages.Add(MessageKind.DifferentFormatsForEmbeddedResourceNames);
													// Nested type names are qualified only while inside
													// at least one type.
													if (TypeContext.Instance.TypeDepth > 0)
														StatementConverter.QualifyNestedTypes(ref line, keepNames);
													string typeName = TypeContext.Instance.GetCurrentTypeName();
													bool inConstructor = state.Method != null && state.Method.IsConstructor;
													// The four registry passes share closePrevious and
													// needsSemicolon, so a pass that splits a call
													// across statements can change how the line is
													// closed. Their order follows the helpers' naming:
													// plain methods, properties, indexed members, and
													// then qualified calls.
													MemberRegistry.Instance.ConvertMethodCalls(ref line, state, inConstructor, output, typeName, lines, index, isDeclaration, ref closePrevious, needsSemicolon);
													MemberRegistry.Instance.ConvertPropertyCalls(ref line, state, inConstructor, output, typeName, lines, index, isDeclaration, ref closePrevious, needsSemicolon);
													MemberRegistry.Instance.ConvertIndexedCalls(ref line, state, inConstructor, output, typeName, lines, index, isDeclaration, ref closePrevious, needsSemicolon);
													if (line.IndexOf('.') > -1)
														MemberRegistry.Instance.ConvertQualifiedCalls(ref line, state, inConstructor, output, typeName, lines, index, isDeclaration, ref closePrevious, needsSemicolon);
													LambdaConverter.ConvertDelegates(ref line, state);
													if (line.IndexOf('(') > -1)
														DeclarationConverter.ConvertIIf(ref line);
													if (line.IndexOf('.') > -1) {
														DeclarationConverter.ConvertSharedCalls(ref line);
														if (line.IndexOf('(') > -1)
															SymbolConverter.Instance.ConvertCalls(ref line, isDeclaration, typeName);
														SymbolConverter.Instance.ProcessMemberAccess(ref line, isDeclaration, typeName);
													}
													DeclarationConverter.ConvertTernary(ref line);
													if (line.IndexOf('.') > -1)
														SymbolConverter.Instance.ConvertMembers(ref line, isDeclaration, typeName);
													if (line.IndexOf('(') > -1)
														SymbolConverter.Instance.ConvertArguments(ref line, output, lines, index, ref closePrevious, needsSemicolon, state);
													if (line.IndexOf('.') > -1)
														SymbolConverter.Instance.ConvertQualified(ref line, output, lines, index, isDeclaration, typeName, ref closePrevious, needsSemicolon, state);
												}
											}
										}
									}
									if (! lineDone) {
										DeclarationConverter.ConvertGenerics(ref line);
										// A "return" statement satisfies the current return path,
										// and the method context can rewrite the returned value.
										if (kind == LineKind.Other && StringUtils.StartsWithToken(line, 0, "return ", true, false, true)) {
											if (state.TrackReturns)
												state.ReturnPaths.NeedsReturn = false;
											if (state.Method != null)
												state.Method.ConvertReturn(ref line);
										}
										if (kind == LineKind.Other || kind == LineKind.FieldDeclaration) {
											StatementConverter.ConvertConcatenation(ref line);
											string typeName = TypeContext.Instance.GetCurrentTypeName();
											// Assignments are converted after concatenation, so
											// the right-hand side is already in C# form.
											if (line.IndexOf('=') > -1)
												StatementConverter.ConvertAssignment(ref line);
											MemberRegistry.Instance.ConvertAssignments(ref line, state, typeName, output, lines, index, isDeclaration);
											MemberRegistry.Instance.ConvertEventAccess(ref line, state, typeName, output, lines, index, isDeclaration);
											if (line.IndexOf('.') > -1)
												MemberRegistry.Instance.ConvertMemberAccess(ref line, state, typeName, output, lines, index, isDeclaration);
											if (kind == LineKind.Other)
												MemberRegistry.Instance.ConvertStatementCalls(ref line, state, typeName, output, lines, index, isDeclaration);
											// A ReDim that reaches this point was not resolved by
											// the earlier steps, so a message is attached.
											if (StringUtils.StartsWithToken(line, 0, VBKeywords.ReDim, true, false, true))
												Messages.Add(MessageKind.ReDimCouldNotBeResolved);
											MemberRegistry.Instance.FixArrayBounds(ref line);
											if (line.IndexOf('(') > -1) {
												DeclarationConverter.ConvertArrayCreation(ref line);
												StatementConverter.ConvertTypeOf(ref line);
												StatementConverter.ConvertGetType(ref line);
											}
											if (isCondition)
												DeclarationConverter.FixCondition(ref line);
											// ":=" named arguments are only searched for when the
											// line contains a colon.
											if (line.IndexOf(':') > -1)
												ConvertNamedArguments(ref line);
											if (line.IndexOf('_') > -1)
												StatementConverter.ConvertUnderscores(ref line);
											if (StringUtils.IndexOfWord(line, "Like", 0, true) > -1)
												Messages.Add(MessageKind.LikeOperator);
											line = StringUtils.ReplaceWord(line, "GoTo", "goto", false, true);
											if (line.IndexOf('.') > -1)
												TypeNameConverter.Convert(ref line, state.Method == null ? null : state.Method.ReturnType);
											StatementConverter.ConvertComparisons(ref line);
											if (line.IndexOf('/') > -1)
												StatementConverter.ConvertDivision(ref line, isDeclaration);
											StatementConverter.ConvertExponent(ref line);
											if (line.IndexOf('.') > -1)
												line = StringUtils.ReplaceWord(line, "Date.", "System.Convert.DateTime.", false, false);
											if (OptionStatements.StrictOff)
												StatementConverter.AddLateBindingNotes(ref line);
											if (line.IndexOf('{') > -1)
												DeclarationConverter.ConvertListCollectionInitializers(ref line, lines, ref lineIndex, state.NamespaceOpen, fieldName);
											if (line.IndexOf('(') > -1)
												StatementConverter.ConvertParentheses(ref line);
											if (line.IndexOf('.') > -1)
												StatementConverter.ConvertMemberCalls(ref line);
										}
										// Lambda state is reset after each ordinary statement
										// unless the line still holds the lambda marker token. The
										// length comparison is a quick check before the Contains
										// scan.
										if (kind == LineKind.Other && ! isFragment)
											if (line.Length <= "DorbevoLambdaToken".Length || ! line.Contains("DorbevoLambdaToken"))
												MemberRegistry.Instance.ResetLambdaState();
										// Undoes ApplyReplacements from the preprocessing stage
										// once all converters have run.
										StatementConverter.RestoreReplacements(ref line, state.Replacements);
										if (kind == LineKind.Other || kind == LineKind.FieldDeclaration) {
											StatementConverter.ConvertCasts(ref line);
											if (line.IndexOf('(') > -1 && TextUtils.IndexOfOrdinal(line, "typeof") > -1) {
												// A typeof of the Void type, with or without the
												// System prefix, becomes C#'s "typeof(void)".
												line = StringUtils.ReplaceWord(line, "typeof(System.Void)", "typeof(void)", true, true);
												line = StringUtils.ReplaceWord(line, "typeof(Void)", "typeof(void)", true, true);
											}
										}
										if (isDeclaration)
											if (renameFields)
												FieldNamer.Apply(ref line);
										if (line.IndexOf('.') > -1) {
											LinqConverter.Finish(ref line);
											state.Imports.Process(ref line);
											if (kind == LineKind.Other || kind == LineKind.FieldDeclaration)
												EnumQualifier.Finish(ref line);
										}
										if (isDeclaration && Options.Syntax.UseTargetTypedNew)
											StatementConverter.UseTargetTypedNew(ref line);
									}
								}
							}
						}
					}
				}
				// The semicolon is added after trimming trailing whitespace, and never doubled.
				if (needsSemicolon && ! TextUtils.LastCharIs(line, ';'))
					line = line.TrimEnd() + ";";
				// A switch section or switch that is being closed gets its break written before
				// this line. PreviousLine lets AppendBreak tell whether the previous statement
				// already leaves the section.
				if (closeCase | closeSelect)
					StatementConverter.AppendBreak(output, state.PreviousLine);
				if (closePrevious)
					StatementConverter.CloseBefore(line, output);
				// BodyStartIndex records the output offset at which the first method-body content
				// begins; it is reset to -1 at the end of a type or of an instance member.
				if (state.InMethodBody && state.BodyStartIndex == -1)
					state.BodyStartIndex = output.Length;
				if (! isFragment || trackMessages)
					Messages.Flush(output);
				// Each bracketed attribute group goes on its own line at the indent of the line it
				// decorates, for example "[A][B]" becomes two lines.
				if (attributes.Length > 0)
					foreach (string attribute in SplitAttributes(attributes))
						output.Append("\r\n" + StringUtils.GetIndent(line) + attribute);
				if (state.Blocks.Count > 0 && closedBlock != BlockKind.None)
					state.Blocks[state.Blocks.Count - 1].BeforeClose(line, output, closedBlock);
				// The End line of a class, structure or interface is not written here; its brace
				// and trailing members are written after the try block.
				if (! (endClass || endStructure || endInterface)) {
					if (extraOutput.Length > 0)
						output.Append("\r\n" + extraOutput);
					// LineJoiner may merge this line into the previous output line. Otherwise the
					// line is appended, with a line break in front except at the very start of the
					// output.
					if (! LineJoiner.TryAppend(ref line, output, state))
						if (output.Length == 0)
							output.Append(line);
						else
							output.Append("\r\n" + line);
					if (comment.Length > 0) {
						// While a header is still pending, the trailing comment is held in
						// PendingComment and written after the header is complete, so it is not
						// separated from its header.
						if (! endMethod || ! state.Method.IsTypeMember)
							if (state.InClassHeader || state.InStructureHeader || state.InInterfaceHeader || state.Method.ConstructorPending)
								state.PendingComment = comment;
							else
								output.Append(" " + CommentUtils.CommentPrefix + comment);
					}
					comment = "";
				}
				if (state.Blocks.Count > 0 && closedBlock != BlockKind.None) {
					BlockInfo closed = state.Blocks[state.Blocks.Count - 1];
					closed.AfterClose(line, output, closedBlock);
					state.Blocks.RemoveAt(state.Blocks.Count - 1);
					// A Finally block turned return tracking off and saved the previous value.
					// When the try block closes, tracking is restored only if no enclosing try
					// also has a finally, because inside that finally it must stay off.
					if (closed.HasFinally && ! state.TrackReturns && closed.SavedTrackReturns) {
						bool outerFinally = false;
						foreach (BlockInfo block in state.Blocks)
							if (block.Kind == BlockKind.TryBlock && block.HasFinally) {
								outerFinally = true;
								break;
							}
						if (! outerFinally)
							state.TrackReturns = closed.SavedTrackReturns;
					}
				}
				if (openBrace) {
					// The opening brace goes on its own line at the line's indent, followed by any
					// For Each setup statements.
					output.Append("\r\n" + StringUtils.GetIndent(line) + "{");
					if (forEachSetup.Length > 0)
						output.Append("\r\n" + forEachSetup);
				}
			}
			catch (Exception ex) {
				// An exception while converting one line is reported into the output, and the loop
				// goes on with the next line.
				Messages.ReportError(output, isFragment, ex);
			}
			// End Class and End Structure (and End Module, which also sets endClass) leave the
			// method body. A type with no members still has its header open, so the body brace is
			// written first. If OpenTypeBody inserted init lines and stepped the index back, the
			// loop restarts before the type is closed.
			if (endClass || endStructure) {
				state.InMethodBody = false;
				LocalScope.Clear();
				if (state.InClassHeader || state.InStructureHeader) {
					bool restart;
					OpenTypeBody(output, lines, ref index, state, out restart);
					if (restart)
						continue;
				}
				DeclarationConverter.AppendPendingMembers(output, state);
				// Only classes and modules get CloseClass. It can append resource members, startup
				// code and generated constructors, and it puts a flag marker into the closing
				// brace's comment.
				if (endClass)
					CloseClass(line, output, ref comment);
				output.Append("\r\n" + StringUtils.GetIndent(line) + "}");
				if (comment.Length > 0)
					output.Append(" " + CommentUtils.CommentPrefix + comment);
				state.BodyStartIndex = -1;
				TypeContext.Instance.EndType();
			}
			else if (endInterface) {
				bool interfaceHandled;
				CloseInterface(state, ref line, output, lines, index, ref comment, out interfaceHandled);
			}
			else if (endMethod) {
				// The method context is replaced after EndMethod. BodyStartIndex is reset only for
				// instance members of a named type; shared members and members outside a type keep
				// it.
				state.InMethodBody = false;
				state.Method.EndMethod(output);
				if (! state.Method.IsShared && TypeContext.Instance.GetCurrentTypeName().Length > 0 && state.Method.IsTypeMember)
					state.BodyStartIndex = -1;
				state.Method = new MethodContext();
			}
		}
		
		// File-level wrap-up. In snippet mode, instance or static initializers that have no
		// constructor to live in get a generated constructor named with Format.MissingClassName
		// and a message.
		if (! isFragment)
			try {
				if (state.NamespaceOpen)
					output.Append("\r\n}");
				if (App.IsSnippet && state.BodyStartIndex > -1) {
					DeclarationConverter.AppendPendingMembers(output, state);
					if (MemberRegistry.Instance.GetInstanceInitializers("").Count > 0) {
						// With no constructor in the snippet, a generated instance constructor
						// calls the init method, and AppendInstance then writes the initializer
						// method.
						if (MemberRegistry.Instance.ConstructorCount == 0) {
							Messages.AppendNow(output, MessageKind.ConstructorButNoType);
							output.Append("\r\n" + Format.Indent + "public " + Format.MissingClassName + "()");
							output.Append("\r\n" + Format.Indent + "{");
							output.Append("\r\n" + Format.Indent + Format.Indent + Initializers.InitMethodName + "();");
							output.Append("\r\n" + Format.Indent + "}");
						}
						Initializers.AppendInstance("", output, "");
					}
					if (MemberRegistry.Instance.GetStaticInitializers("").Count > 0 && ! MemberRegistry.Instance.HasStaticConstructor) {
						Messages.AppendNow(output, MessageKind.ConstructorButNoType);
						output.Append("\r\n" + Format.Indent + "static " + Format.MissingClassName + "()");
						output.Append("\r\n" + Format.Indent + "{");
						Initializers.AppendStatic("", output, Format.Indent + Format.Indent);
						output.Append("\r\n" + Format.Indent + "}");
					}
				}
			}
			catch {
			}
		
		if (trace)
			ConversionTrace.TraceTiming(fileName, Environment.TickCount - startTicks, "MP");
		
		// Usings are put in front of the output, with a blank line before the code unless the
		// output already starts with a using.
		string result = output.ToString();
		if (! isFragment && ! trackMessages) {
			string usings = state.Imports.GetUsings(output);
			if (usings.Length > 0)
				if (StringUtils.StartsWithToken(result, 0, "using ", true, true, true))
					result = usings + "\r\n" + result;
				else
					result = usings + "\r\n\r\n" + result;
		}
		return result;
	}

	/// <summary>
	/// Second pass over converted C# lines. bodyStart returns the output offset of the first header
	/// comment or first code line, whichever comes first. A line limit can end the pass early
	/// unless ignoreLineLimit is set.
	/// </summary>
	public static string FinalPass(string source, out int bodyStart, string fileName, bool ignoreLineLimit = false) {
		int startTicks = Environment.TickCount;
		StringBuilder output = new StringBuilder();
		bodyStart = 0;
		bool bodyFound = false;
		// conditions collects every #if and #elif expression seen so far. defines collects
		// top-level #define and #undef lines that are moved to the head of the result.
		// conditionDepth counts open #if blocks.
		List<string> conditions = new List<string>();
		List<string> defines = new List<string>();
		int conditionDepth = 0;
		List<string> lines = new List<string>(StringUtils.SplitLines(source));
		int lineCount = 0;
		bool trace = ConversionTrace.TraceEnabled;
		int index = -1;
		while (index < lines.Count - 1) {
			if (App.CancelRequested)
				return "";
			index++;
			int lineIndex = index;
			string line = lines[index].TrimEnd('\r');
			if (line == "ignore")
				continue;
			if (trace)
				ConversionTrace.TraceLine(line, "FinalPass", fileName, false);
			Messages.BeginLine();
			string comment = "";
			try {
				bool isComment = false;
				// Lines with fewer than two non-blank characters skip classification but still go
				// through the shared finishing steps further down.
				if (line.Trim().Length >= 2)
					if (line.IndexOf('/') > -1 && StringUtils.StartsWithToken(line, 0, CommentUtils.CommentPrefix, true, true, true)) {
						if (!bodyFound && Messages.IsHeaderComment(line, lines, index)) {
							// Later lines are appended as "\r\n" plus the line, so a line's start
							// is the current length plus two. For example, with 10 characters
							// already written the next line begins at offset 12.
							if (output.Length == 0)
								bodyStart = 0;
							else
								bodyStart = output.Length + "\r\n".Length;
							bodyFound = true;
						}
						isComment = true;
					}
					else {
						if (! ignoreLineLimit)
							if (App.HasLineLimit)
								if (App.LineLimitReached(++lineCount, output))
									break;
						App.CurrentLine = line;
						if (line.IndexOf('#') > -1 && StringUtils.StartsWithToken(line, 0, '#', true)) {
							// At top level, a #define or #undef is moved out of the body into the
							// defines list (duplicates kept once). If its symbol already appeared
							// in an earlier #if or #elif condition, the line stays where it is and
							// a message is added. Inside an #if block it is left alone.
							bool isDefine = StringUtils.StartsWithToken(line, 0, "#define ", true, true, true);
							bool isUndefine = ! isDefine && StringUtils.StartsWithToken(line, 0, "#undef ", true, true, true);
							if (isDefine || isUndefine) {
								if (conditionDepth == 0) {
									bool testedBefore = false;
									string symbol;
									if (isDefine)
										symbol = Tokenizer.WordAfter(line.TrimStart(), "#define ".Length);
									else
										symbol = Tokenizer.WordAfter(line.TrimStart(), "#undef ".Length);
									foreach (string condition in conditions)
										if (StringUtils.IndexOfWord(condition, symbol, 0, true) > -1) {
											testedBefore = true;
											break;
										}
									if (testedBefore)
										Messages.Add(MessageKind.TestForThisDefineOccursBeforeTheDefine);
									else {
										if (! defines.Contains(line.TrimStart()))
											defines.Add(line.TrimStart());
										continue;
									}
								}
							}
							else if (StringUtils.StartsWithToken(line, 0, "#if ", true, true, true) || StringUtils.StartsWithToken(line, 0, "#elif ", true, true, true)) {
								// The text after the first space is stored as the condition. Only
								// #if increases the depth; #elif continues the same block.
								int spacePos = line.TrimStart().IndexOf(' ');
								string condition = line.TrimStart().Substring(spacePos + 1).Trim();
								conditions.Add(condition);
								if (StringUtils.StartsWithToken(line, 0, "#if ", true, true, true))
									conditionDepth++;
							}
							else if (StringUtils.StartsWithToken(line, 0, "#endif", true, true, true))
								if (conditionDepth > 0)
									conditionDepth--;
						}
						else {
							int tokenPos = line.Length;
							// Rewrites the three-argument null-propagation placeholder call into
							// "?." form. For example, a call with arguments (x == null, _, x.Name)
							// becomes "x?.Name", and a third argument of "(x).Name" gives
							// "(x)?.Name". The second argument is ignored. Scanning from the end
							// backwards keeps earlier positions valid after each replacement.
							while ((tokenPos = StringUtils.LastIndexOfWord(line, "DorbevoTempNullPropagationOperator", tokenPos - 1, true)) > -1)
								if (StringUtils.NextNonSpaceChar(line, tokenPos + "DorbevoTempNullPropagationOperator".Length) == '(') {
									int open = line.IndexOf('(', tokenPos);
									int close = Brackets.FindClosing(line, open);
									if (close > -1) {
										string arguments = Brackets.Inner(line, open, close);
										if (arguments.Length > 0) {
											string[] parts = StringUtils.SplitTopLevel(arguments, ',', false);
											if (parts.Length == 3) {
												string test = parts[0].Trim();
												if (TextUtils.EndsWithOrdinal(test, "== null")) {
													string target = test.Substring(0, test.Length - "== null".Length).TrimEnd();
													string access = parts[2].Trim();
													if (TextUtils.StartsWithTrimmed(access, target)) {
														string member = access.Substring(target.Length);
														string replacement = target + "?" + member;
														line = TextUtils.ReplaceAt(line, tokenPos, 1 + close - tokenPos, replacement);
													}
													else {
														string wrappedTarget = "(" + target + ")";
														if (TextUtils.StartsWithTrimmed(access, wrappedTarget)) {
															string member = access.Substring(wrappedTarget.Length);
															string replacement = wrappedTarget + "?" + member;
															line = TextUtils.ReplaceAt(line, tokenPos, 1 + close - tokenPos, replacement);
														}
													}
												}
											}
										}
									}
								}
							
							// The first non-comment line also marks the body start if no header
							// comment came first.
							if (! bodyFound) {
								if (output.Length == 0)
									bodyStart = 0;
								else
									bodyStart = output.Length + "\r\n".Length;
								bodyFound = true;
							}
							CommentUtils.SplitTrailingComment(ref line, out comment);
							if (comment.Length > 0) {
								// HandleComment acts on the trailing comment; a line that is only
								// the OnInit placeholder is then dropped from the output.
								Initializers.HandleComment(line, output, ref comment);
								if (line.Trim() == "oninit_token;")
									continue;
							}
							// With the collection helper turned on, generic uses of the helper
							// class are renamed to Collection<, and any remaining use records that
							// the helper is needed. Without the helper, the fully qualified
							// generic collection name is shortened to Collection<.
							if (Options.Conversion.UseCollectionHelper) {
								if (line.IndexOf('<') > -1 && StringUtils.IndexOfWord(line, HelperClasses.VBCollectionClassName + "<", 0, true) > -1)
									line = StringUtils.ReplaceWord(line, HelperClasses.VBCollectionClassName + "<", "Collection<", true, true);
								if (StringUtils.IndexOfWord(line, HelperClasses.VBCollectionClassName, 0, true) > -1)
									HelperUsage.Require(HelperKind.Collection);
							}
							else if (line.IndexOf('<') > -1)
								line = StringUtils.ReplaceWord(line, "Microsoft.VisualBasic.Collection<", "Collection<", true, true);
							// Designer-specific lines may be fully handled, and may consume
							// following lines, through lineIndex.
							if (LineScanner.TryHandleDesigner(line, lines, ref lineIndex, comment))
								continue;
							LambdaConverter.FinalizeLambdas(ref line, lines, index);
							// On lines that contain a lambda arrow, the word Async is lowercased
							// to the C# keyword.
							if (TextUtils.IndexOfOrdinal(line, "=>") > -1)
								line = StringUtils.ReplaceWord(line, "Async", "async", false, true);
							StringConverter.FinalizeStrings(ref line);
							StatementConverter.FinalizeCasts(ref line);
							if (line.IndexOf('(') > -1)
								StatementConverter.FinalizeCalls(ref line);
							StatementConverter.FinalizeNew(ref line);
							StatementConverter.FinalizeArrays(ref line);
							// Lines that IsPassThroughLine claims skip the remaining literal,
							// operator and formatting rewrites.
							if (! DeclarationConverter.IsPassThroughLine(ref line)) {
								StatementConverter.FinalizeNulls(ref line);
								StatementConverter.FinalizeBooleans(ref line);
								if (line.IndexOf('.') > -1 && line.Length > "Microsoft.VisualBasic.MsgBoxResult".Length)
									line = StringUtils.ReplaceWord(line, "Microsoft.VisualBasic.MsgBoxResult", "DialogResult", true, false);
								NumberHelper.ConvertLiterals(ref line);
								LineScanner.Convert(ref line);
								// A label directly followed by a closing brace gets an empty
								// statement, because a C# label must precede a statement.
								if (TextUtils.LastCharIs(line, ':')) {
									int nextLine = LineScanner.NextNonBlank(lines, index + 1);
									if (nextLine > -1 && StringUtils.StartsWithToken(lines[nextLine], 0, '}', true))
										line += " ;";
								}
								StatementConverter.FinalizeLabels(ref line);
								OperatorConverter.Convert(ref line);
								Options.Style.ApplyRules(ref line);
								Options.Formatting.Apply(ref line, lines, index);
								// A string literal whose content holds an escaped backslash pair
								// or a doubled quote is turned into a verbatim string, with each
								// escaped backslash pair collapsed to one: "C:\\Temp" becomes
								// @"C:\Temp". A literal directly followed by c or C is left alone,
								// and scanning stops at an interpolated string or an unterminated
								// literal.
								if (Options.Conversion.UseVerbatimStrings) {
									int quotePos = -1;
									while ((quotePos = StringUtils.IndexOfText(line, '"', quotePos + 1)) > -1) {
										if (App.CancelRequested)
											return "";
										int endQuote = StringUtils.FindStringEnd(line, quotePos);
										if (endQuote <= -1)
											break;
										if (endQuote >= line.Length - 1 || line[endQuote + 1] != 'c' && line[endQuote + 1] != 'C') {
											if (ExpressionConverter.IsInsideInterpolation(line, quotePos))
												break;
											bool makeVerbatim = false;
											string content = line.Substring(quotePos + 1, endQuote - quotePos - 1);
											if (TextUtils.IndexOfOrdinal(content, "\\\\") > -1) {
												makeVerbatim = true;
												content = content.Replace("\\\\", "\\");
											}
											if (TextUtils.IndexOfOrdinal(content, "\"\"") > -1)
												makeVerbatim = true;
											if (makeVerbatim)
												if (endQuote == line.Length - 1) {
													line = line.Substring(0, quotePos) + "@\"" + content + "\"";
													break;
												}
												else {
													string head = line.Substring(0, quotePos) + "@\"" + content + "\"";
													line = head + line.Substring(endQuote + 1);
													// Scanning goes on right after the rewritten
													// literal's closing quote, so its content is not
													// scanned again.
													quotePos = head.Length - 1;
												}
										}
									}
								}
								StatementConverter.FinalizeStrings(ref line);
								StatementConverter.FinalizeChars(ref line);
								CharConverter.Convert(ref line);
								if (Options.Conversion.ConvertStringFormat)
									DeclarationConverter.ConvertStringFormat(ref line);
							}
						}
					}
				// Every line, comments included, goes through line finishing and the global-scope
				// marker replacement.
				DeclarationConverter.FinalizeLine(ref line);
				if (line.IndexOf('.') > -1 && line.Length > "DorbevoGlobalScope".Length)
					line = StringUtils.ReplaceWord(line, "DorbevoGlobalScope.", "global::", true, true);
				if (isComment)
					line = Options.Style.FormatComment(line);
				Messages.Flush(output);
				if (!isComment)
					Options.Style.FormatLine(ref line, lines, index, false);
				// Comment lines go through the comment style and CommentConverter; code lines go
				// through line formatting, type-name finishing and ProcessLine, which can drop a
				// line.
				if (isComment)
					CommentConverter.Convert(ref line, ref comment);
				line = StringUtils.NormalizeTabs(line);
				if (!isComment && Options.Style.OmitSingleLineBraces)
					Options.Style.CheckLine(line, lines, index);
				if (!isComment && ! StringUtils.StartsWithToken(line, 0, '#', true)) {
					TypeNameConverter.Finalize(ref line);
					bool skip;
					Options.Style.ProcessLine(ref line, lines, ref index, out skip);
					if (skip)
						continue;
				}
				if (output.Length == 0)
					output.Append(line);
				else
					output.Append("\r\n" + line);
				if (comment.Length > 0)
					output.Append(" " + Options.Style.FormatComment(CommentUtils.CommentPrefix + comment));
			}
			catch {
				Messages.ReportFinalPassError(output);
			}
		}
		// Removes the temporary flag prefix from the marker comments added by CloseClass and
		// OpenTypeBody once every line has been processed.
		output.Replace("DorbevoTempFlag_", "");
		string result = "";
		// Hoisted defines come first, followed by one blank line; C# requires #define and #undef
		// to come before other code in a file.
		if (defines.Count > 0) {
			foreach (string define in defines)
				result += define + "\r\n";
			result += "\r\n";
		}
		result += output.ToString();
		// The result ends with a line break except in snippet mode; the header text is added only
		// when converting a named file.
		if (! App.IsSnippet && ! TextUtils.EndsWithOrdinal(result, "\r\n"))
			result += "\r\n";
		OutputCleaner.Clean(ref result);
		if (trace)
			ConversionTrace.TraceTiming(fileName, Environment.TickCount - startTicks, "FP");
		AdditionsAndOmissions.FinalPass(ref result);
		if (fileName.Length > 0 && Options.Formatting.HeaderText.Length > 0)
			return Options.Formatting.HeaderText + result;
		return result;
	}

	/// <summary>
	/// Converts Sub, Function, Property, Operator and auto-property headers. It builds a fresh
	/// MethodContext, sets up return tracking and On Error handling for the body, and decides
	/// between a body brace and a bodiless declaration that ends in a semicolon. handled is true
	/// only for a setter-only parameterized property, whose header line is dropped.
	/// </summary>
	private static void ConvertMethodHeader(ref string line, ConversionState state, LineKind kind, StringBuilder output, List<string> lines, int index, ref int lineIndex, bool isFragment, string access, ref string attributes, bool hasSpecialAttributes, ref bool needsSemicolon, ref bool openBrace, DirectiveTracker directives, out bool handled) {
		handled = false;
		state.Scopes.Reset();
		bool isAutoProperty = kind == LineKind.AutomaticProperty;
		string initializer = "";
		// An auto-property initializer is split off the header and converted on its own. For
		// example, "Property X As Integer = 5 Implements I.X" becomes the header "Property X As
		// Integer Implements I.X" and the initializer " = 5".
		if (isAutoProperty) {
			int equalsPos = line.IndexOf('=');
			if (equalsPos > -1 && ! Brackets.IsInside(line, equalsPos, BracketType.Curly)) {
				string tail = line.Substring(equalsPos);
				int implementsPos = StringUtils.IndexOfWord(tail, VBKeywords.Implements, 0, true);
				if (implementsPos > -1) {
					string implementsClause = " " + tail.Substring(implementsPos).Trim();
					initializer = " " + tail.Substring(0, implementsPos).Trim();
					line = line.Substring(0, equalsPos).TrimEnd() + implementsClause;
				} else {
					initializer = " " + line.Substring(equalsPos);
					line = line.Substring(0, equalsPos).TrimEnd();
				}
			} else {
				// The "As New" form becomes an explicit initializer. For "Property L As New
				// List(Of Integer)", the header becomes "Property L As List(Of Integer)" and the
				// initializer "= new List(Of Integer)", with "()" added because the text ends with
				// the type arguments.
				int asNewPos = StringUtils.IndexOfText(line, " As new ", 0, false, true);
				if (asNewPos > -1) {
					int implementsPos = StringUtils.IndexOfWord(line, VBKeywords.Implements, asNewPos, true);
					if (implementsPos > -1)
						line = line.Substring(0, implementsPos).TrimEnd();
					string newType = line.Substring(asNewPos + " As new ".Length).Trim();
					initializer = " = " + line.Substring(asNewPos + (" " + VBKeywords.As + " ").Length);
					string typeName = Tokenizer.WordAt(newType, 0);
					int afterName = TextUtils.IndexOfOrdinal(newType, typeName) + typeName.Length;
					string typeArguments = "";
					if (afterName < line.Length && StringUtils.StartsWithToken(newType, afterName, "(Of ", true, true, true)) {
						int open = newType.IndexOf('(', afterName);
						int close = Brackets.FindClosing(newType, open);
						if (close > -1) {
							typeArguments = newType.Substring(open, 1 + close - open);
							if (TextUtils.EndsWithOrdinal(initializer, typeArguments))
								initializer += "()";
						}
					}
					line = line.Substring(0, asNewPos) + " " + VBKeywords.As + " " + typeName + typeArguments;
				}
			}
			if (initializer.Length > 0) {
				// The initializer of a writable property may be moved into a constructor, in which
				// case it is cleared here.
				if (StringUtils.IndexOfWord(line, VBKeywords.ReadOnly, 0, true) == -1) {
					string combined = line + initializer;
					string movedInitializer;
					if (DeclarationConverter.MoveInitializerToConstructor(ref combined, false, out movedInitializer))
						initializer = "";
				}
				if (initializer.Length > 0) {
					string placeholder = "dorbevo_temp";
					// The remaining initializer is converted as an assignment to a placeholder
					// name, and whatever follows the placeholder in the result becomes the C#
					// initializer.
					string converted = ConvertFragment(placeholder + initializer, state.InMethodBody, null, false).Trim();
					int placeholderPos = TextUtils.IndexOfOrdinal(converted, placeholder);
					initializer = converted.Substring(placeholderPos + placeholder.Length);
				}
			}
		} else {
			state.InMethodBody = true;
		}
		state.Method = new MethodContext();
		bool madePartial = false;
		if (! isAutoProperty) {
			// A header with the Partial keyword (not used as "Partial(") is a partial method. A
			// method that the registry knows as partial but that lacks the keyword gets one added.
			if (StringUtils.IndexOfWord(line, VBKeywords.Partial, 0, true) > -1 && StringUtils.IndexOfWord(line, VBKeywords.Partial + "(", 0, true) == -1) {
				state.IsPartialMethod = true;
			} else {
				state.IsPartialMethod = false;
				if (MemberRegistry.Instance.IsPartialMethod(LineClassifier.GetMethodName(App.CurrentLine))) {
					line = StringUtils.GetIndent(line) + VBKeywords.Partial + " " + line.TrimStart();
					madePartial = true;
				}
			}
		}
		// DllImport stubs and partial method declarations have no body, so they end with a
		// semicolon and get no brace.
		if (state.IsDllImport || state.IsPartialMethod)
			needsSemicolon = true;
		else
			needsSemicolon = false;
		state.Method.ParseModifiers(ref line, isFragment);
		bool wiresEvent;
		state.Method.ParseEventSignature(ref line, out wiresEvent);
		bool handlesEvents;
		string handledEvent;
		StatementConverter.ExtractHandles(ref line, out handlesEvents, out handledEvent);
		// A Finalize override becomes a destructor named after the enclosing type, or after the
		// missing-class placeholder with a message when there is no type.
		if (StringUtils.IndexOfText(line, "Protected Overrides Sub finalize", 0, false, false) > -1) {
			if (TypeContext.Instance.GetCurrentTypeName().Length == 0) {
				line = StringUtils.ReplaceFirst(line, "Protected Overrides Sub finalize", "~ " + Format.MissingClassName, false, false, false);
				Messages.Add(MessageKind.DestructorButNoType);
			} else {
				line = StringUtils.ReplaceFirst(line, "Protected Overrides Sub finalize", "~" + TypeContext.Instance.GetCurrentTypeName(), false, false, false);
			}
		} else {
			if (! Options.Conversion.KeepOriginalNames)
				StatementConverter.ConvertMethodName(ref line, false);
			TypeContext.Instance.BeginMember(line);
			state.Method.ConvertHeader(access, ref line, false, TypeContext.Instance.IsModule, TypeContext.Instance.CurrentTypeKind == TypeKind.DotNetStructType, true, hasSpecialAttributes, TypeContext.Instance.GetCurrentTypeName(), false, isAutoProperty, output, lines, index);
			attributes = attributes + state.Method.TrailingAttributes;
			int returnLine;
			// A Function or Operator that contains no Return statement gets return-path tracking,
			// so any path that ends without a return can be completed from the return variable.
			if ((state.Method.IsFunction || state.Method.IsOperator) && ! BlockFinder.Find(lines, VBKeywords.Return, Scope.Local, index, false, true, out returnLine, "")) {
				state.TrackReturns = true;
				state.ReturnPaths = new ReturnTracker();
			}
		}
		bool constructorCalled = false;
		if (state.Method.ConstructorPending) {
			state.Method.ConvertConstructorHeader(ref line, out constructorCalled);
		} else {
			// Outside constructors, Shadows becomes C#'s "new" modifier, and Object method names
			// that are hidden get "new" added.
			line = StringUtils.ReplaceWord(line, VBKeywords.Shadows, "new", false, true);
			if (! state.IsDllImport && ! state.IsPartialMethod && ! isAutoProperty)
				openBrace = true;
			AddNewModifier(ref line, state.Method.Name);
		}
		// A shared, non-single-line Main is registered as the entry point when the project tracks
		// one.
		if (ProjectContext.Instance.TracksMainMethod && state.Method.IsShared && ! state.Method.IsSingleLine && StringUtils.SameText(state.Method.Name, "Main"))
			ProjectContext.Instance.RegisterMainMethod();
		if (state.Method.IsFunction || state.Method.HasGetter) {
			if (! isAutoProperty)
				state.Method.ScanReturnVariable(lines, index, ref lineIndex);
		}
		// On Error handling is set up for each method with a body, and also for a parameterized
		// property with a getter.
		if (! state.Method.IsSingleLine || state.Method.IsParameterizedProperty && state.Method.HasGetter)
			state.ErrorHandling.BeginMethod(lines, index, ref lineIndex, StringUtils.NextLine(lines, index + 1), state.Method.IsSingleLine);
		if (handlesEvents) {
			// On Web Forms page types, a handler of Initialized on base or this becomes an
			// OnInitialized override that calls the base method first. Other Handles clauses are
			// registered for wiring, and an empty parameter list is filled in from the event
			// signature.
			if ((handledEvent == "base.Initialized" || handledEvent == "this.Initialized") && WebFormsInfo.IsPageType(TypeContext.Instance.BaseTypeName)) {
				line = line.Replace("void " + state.Method.Name, "override void OnInitialized");
				line = StringUtils.ReplaceWord(line, "public", "protected", false, true);
				line = StringUtils.ReplaceWord(line, "private", "protected", false, true);
				lines.Insert(index + 1, StringUtils.GetIndent(line) + Format.Indent + "base.OnInitialized(e);");
			} else {
				Initializers.RegisterHandler(line, state, handledEvent, directives);
				AddEventHandlerParameters(ref line, handledEvent, state.Method.Name);
			}
		}
		if (state.Method.HasImplements && ! constructorCalled && state.Method.NeedsExplicitImplementation)
			state.Method.AppendImplementations(line, output, StringUtils.GetIndent(line), wiresEvent, attributes);
		bool wasParameterizedProperty = state.Method.IsParameterizedProperty;
		if (! state.Method.ConstructorPending && ! state.Method.IsOperator) {
			HandlesTarget target = MemberRegistry.Instance.HandlesTarget;
			if (target != null) {
				if (wiresEvent)
					state.Method.AppendHandlerWiring(ref line, output, target.Target, target.EventName);
			}
		}
		// DllImport methods become extern. For example, "public static" first becomes "public
		// extern static" and then is reordered to "public static extern".
		if (state.IsDllImport) {
			string csAccess = AccessConverter.ToCSharp(access);
			line = StringUtils.ReplaceFirst(line, csAccess, csAccess + " extern", false, false, true);
			if (state.Method.IsShared)
				line = StringUtils.ReplaceFirst(line, "extern static", "static extern", false, false, true);
		}
		// Partial methods lose the private modifier, which C# partial methods must not have, and
		// the keyword is lowercased.
		if (state.IsPartialMethod | madePartial) {
			line = StringUtils.ReplaceWord(line, "private ", "", false, true);
			line = StringUtils.ReplaceWord(line, VBKeywords.Partial, "partial", false, true);
		}
		// A parameterized property is emitted as a get_ method. In "Name Name", where the type has
		// the same name as the property, only the second word is renamed. A setter-only property
		// produces no header line; its set_ method is built by AppendSetter at End Property.
		if (state.Method.IsParameterizedProperty) {
			if (wasParameterizedProperty)
				state.Method.SplitAccessors();
			if (state.Method.HasGetter) {
				string methodName = state.Method.Name;
				if (StringUtils.IndexOfWord(line, methodName + " " + methodName, 0, true) > -1)
					line = StringUtils.ReplaceWord(line, methodName + " " + methodName, methodName + " get_" + methodName, false, true);
				else
					line = StringUtils.ReplaceWord(line, methodName, "get_" + methodName, false, true);
			} else if (state.Method.HasSetter) {
				line = "ignore";
				Messages.Flush(output);
				handled = true;
				return;
			}
		}
		if (isAutoProperty && initializer.Length > 0)
			line = line + initializer;
	}

	/// <summary>
	/// Starts a class or module. Its opening brace is deferred: InClassHeader makes MainPass fold
	/// following Inherits and Implements lines into the header, and OpenTypeBody writes the brace
	/// when the first other line arrives.
	/// </summary>
	private static void ConvertClassHeader(ref string line, LineKind kind, ConversionState state, StringBuilder output, string access, ref bool needsSemicolon) {
		if (TypeContext.Instance.CurrentTypeKind == TypeKind.InterfaceType)
			Messages.Add(MessageKind.ClassesWithinInterface);
		else if (! state.NamespaceWritten)
			WriteNamespace(ref line, state, output, true);
		state.InClassHeader = true;
		string className;
		if (kind == LineKind.ClassHeader)
			className = LineClassifier.GetClassName(line);
		else
			className = LineClassifier.GetModuleName(line);
		// Read before BeginType pushes the new type, so the declaration converter knows whether
		// this type is nested.
		bool wasInsideType = TypeContext.Instance.IsInsideType;
		List<string> typeParameters;
		Dictionary<string, List<string>> constraints;
		GenericsParser.Parse(line, out typeParameters, out constraints);
		int typeParameterCount;
		if (typeParameters != null)
			typeParameterCount = typeParameters.Count;
		else
			typeParameterCount = 0;
		TypeContext.Instance.BeginType(className, typeParameters, constraints, TypeKind.ClassType, typeParameterCount, kind == LineKind.ModuleHeader, StringUtils.GetIndent(line));
		DeclarationConverter.ConvertClassDeclaration(kind, access, ref line, wasInsideType, out state.PendingHeaderSuffix);
		// Designer forms are registered with the project so startup code can refer to them;
		// snippet mode skips this.
		if (! App.IsSnippet) {
			FormInfo form = MemberRegistry.Instance.CurrentForm;
			if (form != null && form.IsForm && MemberRegistry.Instance.IsDesignerType)
				ProjectContext.Instance.RegisterForm(className);
		}
		needsSemicolon = false;
	}

	/// <summary>
	/// Starts a structure and defers its body brace in the same way as a class. The type is pushed
	/// only after its declaration has been converted.
	/// </summary>
	private static void ConvertStructureHeader(ref string line, ConversionState state, StringBuilder output, string access, ref bool needsSemicolon) {
		if (TypeContext.Instance.CurrentTypeKind == TypeKind.InterfaceType)
			Messages.Add(MessageKind.StructuresWithinInterface);
		else if (! state.NamespaceWritten)
			WriteNamespace(ref line, state, output, true);
		state.InStructureHeader = true;
		string structureName = LineClassifier.GetStructureName(line);
		List<string> typeParameters;
		Dictionary<string, List<string>> constraints;
		GenericsParser.Parse(line, out typeParameters, out constraints);
		int typeParameterCount;
		if (typeParameters != null)
			typeParameterCount = typeParameters.Count;
		else
			typeParameterCount = 0;
		DeclarationConverter.ConvertStructureDeclaration(access, ref line, out state.PendingHeaderSuffix);
		needsSemicolon = false;
		TypeContext.Instance.BeginType(structureName, typeParameters, constraints, TypeKind.DotNetStructType, typeParameterCount, false, StringUtils.GetIndent(line));
	}

	/// <summary>
	/// Runs on the first line after a constructor header. A base, this or MyClass constructor call
	/// there becomes a C# constructor initializer appended to the header line, and the line is
	/// consumed. Otherwise the body brace is written and the line is converted as an ordinary
	/// statement. Either way, instance constructors then call the instance-data initializer when
	/// one is needed.
	/// </summary>
	private static void ConvertConstructorStart(ref string line, ConversionState state, List<string> lines, int index, StringBuilder output, ref string comment, out bool handled) {
		handled = false;
		state.Method.SetConstructorPending(false);
		int baseCall, thisCall, myClassCall;
		if (LineClassifier.IsConstructorCall(line, out baseCall, out thisCall, out myClassCall)) {
			string initializer;
			// For example, "base.New(a, b)" becomes "base(a, b)", and "MyClass.New()" becomes
			// "this()".
			if (baseCall > -1)
				initializer = StringUtils.ReplaceFirst(line.Trim(), "base.New", "base", false, false, false);
			else if (thisCall > -1)
				initializer = StringUtils.ReplaceFirst(line.Trim(), "this.New", "this", false, false, false);
			else if (myClassCall > -1)
				initializer = StringUtils.ReplaceFirst(line.Trim(), "MyClass.New", "this", false, false, false);
			else
				initializer = "";
			if (! TextUtils.LastCharIs(initializer, ')'))
				initializer += "()";
			bool multiLine = false;
			int open = initializer.IndexOf('(');
			// If the call's parenthesis does not close on this line, following lines are joined
			// until it does. Each joined line is marked "ignore" so the loop does not emit it
			// again.
			if (Brackets.FindClosing(initializer, open) == -1) {
				multiLine = true;
				for (int next = index + 1; next < lines.Count; next++) {
					string nextLine = lines[next].TrimEnd();
					initializer = initializer + "\r\n" + nextLine;
					lines[next] = "ignore";
					if (Brackets.FindClosing(initializer, open) > -1)
						break;
				}
			}
			if (! TextUtils.EndsWithOrdinal(initializer, "()")) {
				if (multiLine)
					initializer = StringUtils.GetIndent(line) + initializer;
				// Arguments other than "()" are converted as a fragment with a copy of the current
				// state; the trailing semicolon from that conversion is removed.
				initializer = ConvertFragment(initializer, state.InMethodBody, state, multiLine);
				initializer = initializer.Trim().TrimEnd(';');
			}
			// If the fragment conversion turned the call into indexer syntax, the brackets are
			// changed back to parentheses: "this[1, 2]" becomes "this(1, 2)".
			if (initializer.IndexOf('[') > -1 && StringUtils.StartsWithToken(initializer, 0, "this[", true, true, true)) {
				int close = Brackets.FindClosing(initializer, "this".Length);
				initializer = TextUtils.SetCharAt(initializer, "this".Length, '(');
				initializer = TextUtils.SetCharAt(initializer, close, ')');
			}
			// After a preprocessor line, the initializer starts on its own line so it does not end
			// up on the directive.
			if (index > 0 && StringUtils.StartsWithToken(lines[index - 1], 0, '#', true))
				output.Append("\r\n" + StringUtils.GetIndent(line) + " : " + initializer);
			else
				output.Append(" : " + initializer);
			if (state.PendingComment.Length > 0) {
				output.Append(" //" + state.PendingComment);
				state.PendingComment = "";
			}
			if (comment.Length > 0) {
				output.Append(" //" + comment);
				comment = "";
			}
			int nextCode = LineScanner.NextNonBlank(lines, index + 1);
			// When a directive comes next, the constructor stays pending, so the brace is written
			// after the conditional lines have been seen.
			if (nextCode > -1 && StringUtils.StartsWithToken(lines[nextCode], 0, '#', true))
				state.Method.SetConstructorPending(true);
			else
				output.Append("\r\n" + StringUtils.GetIndent(state.PreviousLine) + "{");
			output.Append(state.PendingHeaderText);
			state.PendingHeaderText = "";
			line = "ignore";
			handled = true;
		} else {
			// A non-shared structure constructor without an explicit call gets ": this()", which
			// assigns all fields before the body runs.
			if (TypeContext.Instance.CurrentTypeKind == TypeKind.DotNetStructType && ! state.Method.IsShared)
				output.Append(" : this()");
			if (state.PendingComment.Length > 0) {
				output.Append(" //" + state.PendingComment);
				state.PendingComment = "";
			}
			if (comment.Length > 0) {
				output.Append(" //" + comment);
				comment = "";
			}
			output.Append("\r\n" + StringUtils.GetIndent(state.PreviousLine) + "{");
			output.Append(state.PendingHeaderText);
			state.PendingHeaderText = "";
		}
		if (! state.Method.IsShared && MemberRegistry.Instance.NeedsInstanceInit)
			AppendInstanceInitCheck(output, state.Method.Indent);
	}

	/// <summary>
	/// True only for a form that the registry knows about, in a file whose name ends in
	/// ".Designer.cs".
	/// </summary>
	private static bool IsDesignerForm() {
		FormInfo form = MemberRegistry.Instance.CurrentForm;
		return form != null && form.IsForm && StringUtils.EndsWithText(TypeContext.Instance.FileName, -1, ".Designer.cs", false, false, false);
	}

	/// <summary>
	/// Writes a guard into a constructor body that calls the instance-data initializer once and
	/// then sets the flag that OpenTypeBody declares.
	/// </summary>
	private static void AppendInstanceInitCheck(StringBuilder output, string indent) {
		output.Append("\r\n" + indent + Format.Indent + "if ( ! InstanceDataInitialized)");
		output.Append("\r\n" + indent + Format.Indent + "{");
		output.Append("\r\n" + indent + Format.Indent + Format.Indent + Format.InitializeInstanceDataName + "();");
		output.Append("\r\n" + indent + Format.Indent + Format.Indent + "InstanceDataInitialized = true;");
		output.Append("\r\n" + indent + Format.Indent + "}");
	}

	/// <summary>
	/// String form of the same guard, indented one level deeper than the appended form because it
	/// goes inside a constructor that is being built as text.
	/// </summary>
	private static void AddInstanceInitCheck(ref string code, string indent) {
		code = code + "\r\n" + indent + Format.Indent + Format.Indent + "if ( ! InstanceDataInitialized)\r\n" + indent + Format.Indent + Format.Indent + "{\r\n" + indent + Format.Indent + Format.Indent + Format.Indent + Format.InitializeInstanceDataName + "();\r\n" + indent + Format.Indent + Format.Indent + Format.Indent + "InstanceDataInitialized = true;\r\n" + indent + Format.Indent + Format.Indent + "}";
	}

	/// <summary>
	/// Handles a line after an interface header. Inherits becomes the " : bases" list appended to
	/// the header, and the blank line after it is dropped. Any other line writes the pending
	/// suffix, the comments and the body brace, and then goes on to normal conversion, because
	/// handled stays false.
	/// </summary>
	private static void HandleInterfaceHeaderLine(ref string line, ConversionState state, StringBuilder output, List<string> lines, int index, ref string comment, out bool handled) {
		handled = false;
		if (StringUtils.StartsWithToken(line, 0, VBKeywords.Inherits, true, false, true)) {
			if (index + 1 < lines.Count && lines[index + 1].Trim().Length == 0)
				lines[index + 1] = "ignore";
			string baseTypes = StringUtils.ReplaceFirst(line.Trim(), VBKeywords.Inherits + " ", "", false, false, true);
			DeclarationConverter.ConvertGenerics(ref baseTypes);
			string baseList = " : " + baseTypes;
			if (index > 0 && StringUtils.StartsWithToken(lines[index - 1], 0, '#', true))
				output.Append("\r\n" + StringUtils.GetIndent(line) + baseList);
			else
				output.Append(baseList);
			line = "ignore";
			handled = true;
			return;
		}
		if (state.PendingHeaderSuffix.Length > 0) {
			output.Append(state.PendingHeaderSuffix);
			state.PendingHeaderSuffix = "";
		}
		if (state.PendingComment.Length > 0) {
			output.Append(" //" + state.PendingComment);
			state.PendingComment = "";
		}
		if (comment.Length > 0) {
			output.Append(" //" + comment);
			comment = "";
		}
		output.Append("\r\n" + StringUtils.GetIndent(state.PreviousLine) + "{");
		state.InInterfaceHeader = false;
		output.Append(state.PendingHeaderText);
		state.PendingHeaderText = "";
	}

	/// <summary>
	/// Same role for classes and structures. Inherits (classes only) and Implements are appended to
	/// the header line. The first other line opens the body through OpenTypeBody, whose restart
	/// result becomes handled.
	/// </summary>
	private static void HandleTypeHeaderLine(ref string line, ConversionState state, StringBuilder output, List<string> lines, ref int index, string comment, out bool handled) {
		handled = false;
		if (state.InClassHeader && StringUtils.StartsWithToken(line, 0, VBKeywords.Inherits, true, false, true)) {
			if (index + 1 < lines.Count && lines[index + 1].Trim().Length == 0)
				lines[index + 1] = "ignore";
			string baseType = StringUtils.ReplaceFirst(line.Trim(), VBKeywords.Inherits + " ", "", false, false, true);
			DeclarationConverter.ConvertGenerics(ref baseType);
			string baseList;
			List<string> nestedTypes;
			// Inside a type, nested type names in the base list are qualified with the current
			// type name, for example "Inner" becomes "Outer.Inner".
			if (TypeContext.Instance.TypeDepth > 0 && MemberRegistry.Instance.TryGetNestedTypes(TypeContext.Instance.GetCurrentTypeName(), out nestedTypes)) {
				foreach (string nestedType in nestedTypes)
					baseType = StringUtils.ReplaceWord(baseType, nestedType, TypeContext.Instance.GetCurrentTypeName() + "." + nestedType, false, false);
			}
			baseList = " : " + baseType;
			if (index > 0 && StringUtils.StartsWithToken(lines[index - 1], 0, '#', true))
				output.Append("\r\n" + StringUtils.GetIndent(line) + baseList);
			else
				output.Append(baseList);
			if (comment.Length > 0)
				output.Append(" " + CommentUtils.CommentPrefix + comment);
			// The base type and its number of type arguments are recorded for nested-type lookups;
			// for example, "Inherits Base(Of A, B)" records Base with two arguments.
			if (TypeContext.Instance.TypeDepth > 0) {
				string baseName;
				string typeArguments;
				LineClassifier.ParseBaseType(line, out baseName, out typeArguments);
				TypeContext.Instance.SetBaseType(baseName, typeArguments);
				int argumentCount = typeArguments.Length > 0 ? GenericsParser.CountArguments(typeArguments) : 0;
				TypeContext.Instance.SetBaseTypeArgumentCount(baseName, argumentCount);
			}
			TypeContext.Instance.HasBaseList = true;
			line = "ignore";
			handled = true;
			return;
		}
		if (StringUtils.StartsWithToken(line, 0, VBKeywords.Implements, true, false, true)) {
			if (index + 1 < lines.Count && lines[index + 1].Trim().Length == 0)
				lines[index + 1] = "ignore";
			string interfaces = StringUtils.ReplaceFirst(line.Trim(), VBKeywords.Implements + " ", "", false, false, true);
			DeclarationConverter.ConvertGenerics(ref interfaces);
			string implementsList;
			List<string> interfaceNames;
			List<string> nestedTypes;
			if (TypeContext.Instance.TypeDepth > 0 && MemberRegistry.Instance.TryGetNestedTypes(TypeContext.Instance.GetCurrentTypeName(), out nestedTypes)) {
				foreach (string nestedType in nestedTypes)
					interfaces = StringUtils.ReplaceWord(interfaces, nestedType, TypeContext.Instance.GetCurrentTypeName() + "." + nestedType, false, false);
			}
			// HasBaseList picks the separator, so Inherits Base followed by Implements IFoo gives
			// " : Base, IFoo".
			if (TypeContext.Instance.HasBaseList)
				implementsList = ", " + interfaces;
			else
				implementsList = " : " + interfaces;
			if (index > 0 && StringUtils.StartsWithToken(lines[index - 1], 0, '#', true))
				output.Append("\r\n" + StringUtils.GetIndent(line) + implementsList);
			else
				output.Append(implementsList);
			if (comment.Length > 0)
				output.Append(" " + CommentUtils.CommentPrefix + comment);
			interfaceNames = new List<string>();
			foreach (string interfaceName in StringUtils.SplitTopLevel(interfaces, ',', false))
				interfaceNames.Add(interfaceName.Trim());
			TypeContext.Instance.SetInterfaces(interfaceNames);
			TypeContext.Instance.HasBaseList = true;
			line = "ignore";
			handled = true;
			return;
		}
		OpenTypeBody(output, lines, ref index, state, out handled);
	}

	/// <summary>
	/// Converts an interface member header with a throwaway MethodContext; BeginMember and
	/// EndMember bracket the conversion. Return attributes are written as a separate "[return:
	/// ...]" line made from ReturnAttributes minus its first character. A parameterized property
	/// becomes a get_ signature plus a set_ signature, and with no getter the header line is
	/// dropped.
	/// </summary>
	private static void ConvertInterfaceMember(ref string line, StringBuilder output, List<string> lines, ref int lineIndex, string attributes, bool isFragment, ref bool needsSemicolon, out bool handled) {
		handled = false;
		MethodContext member = new MethodContext();
		member.ParseModifiers(ref line, isFragment);
		TypeContext.Instance.BeginMember(line);
		member.ConvertHeader("", ref line, true, false, TypeContext.Instance.CurrentTypeKind == TypeKind.DotNetStructType, false, false, TypeContext.Instance.GetCurrentTypeName(), false, false, output, null, -1);
		TypeContext.Instance.EndMember();
		line = StringUtils.ReplaceWord(line, VBKeywords.Shadows, "new", false, true);
		if (member.IsFunction || member.HasGetter) {
			if (member.ReturnAttributes.Length > 0)
				output.Append("\r\n" + StringUtils.GetIndent(line) + "[return: " + member.ReturnAttributes.Substring(1));
		}
		if (member.HasImplements && member.NeedsExplicitImplementation)
			member.AppendImplementations(line, output, StringUtils.GetIndent(line), false, attributes);
		if (member.IsSingleLine && ! member.IsParameterizedProperty)
			needsSemicolon = false;
		if (member.IsParameterizedProperty) {
			member.SplitAccessors();
			if (member.HasGetter) {
				if (StringUtils.IndexOfWord(line, member.Name + " " + member.Name, 0, true) > -1)
					line = StringUtils.ReplaceWord(line, member.Name + " " + member.Name, member.Name + " get_" + member.Name, false, true);
				else
					line = StringUtils.ReplaceWord(line, member.Name, "get_" + member.Name, false, true);
			}
			if (member.HasSetter) {
				member.AppendSetter(line, lines, ref lineIndex, true);
				if (! member.HasGetter) {
					line = "ignore";
					Messages.Flush(output);
					handled = true;
					return;
				}
			}
		}
	}

	/// <summary>
	/// Starts an interface. Interfaces nested in interfaces only get a message; otherwise the root
	/// namespace is opened first if needed. The body brace is deferred until
	/// HandleInterfaceHeaderLine sees a line other than Inherits.
	/// </summary>
	private static void ConvertInterfaceHeader(ref string line, ConversionState state, StringBuilder output, string access, ref bool needsSemicolon) {
		if (TypeContext.Instance.CurrentTypeKind == TypeKind.InterfaceType)
			Messages.Add(MessageKind.InterfaceWithinInterface);
		else if (! state.NamespaceWritten)
			WriteNamespace(ref line, state, output, true);
		state.InInterfaceHeader = true;
		string interfaceName = LineClassifier.GetInterfaceName(line);
		List<string> typeParameters;
		Dictionary<string, List<string>> constraints;
		GenericsParser.Parse(line, out typeParameters, out constraints);
		int typeParameterCount;
		if (typeParameters != null)
			typeParameterCount = typeParameters.Count;
		else
			typeParameterCount = 0;
		DeclarationConverter.ConvertInterfaceDeclaration(access, ref line, out state.PendingHeaderSuffix);
		TypeContext.Instance.BeginType(interfaceName, typeParameters, constraints, TypeKind.InterfaceType, typeParameterCount, false, StringUtils.GetIndent(line));
		needsSemicolon = false;
	}

	/// <summary>
	/// Converts a bodiless (abstract) member header in the same way as an interface member, but
	/// keeps the access modifier and also adds event-handler wiring when the registry has a Handles
	/// target.
	/// </summary>
	private static void ConvertAbstractMethodHeader(ref string line, StringBuilder output, List<string> lines, ref int lineIndex, bool hasSpecialAttributes, string access, string attributes, bool isFragment, ref bool needsSemicolon, out bool handled) {
		handled = false;
		MethodContext member = new MethodContext();
		member.ParseModifiers(ref line, isFragment);
		bool wiresEvent;
		member.ParseEventSignature(ref line, out wiresEvent);
		TypeContext.Instance.BeginMember(line);
		member.ConvertHeader(access, ref line, false, false, TypeContext.Instance.CurrentTypeKind == TypeKind.DotNetStructType, false, hasSpecialAttributes, TypeContext.Instance.GetCurrentTypeName(), false, false, output, null, -1);
		TypeContext.Instance.EndMember();
		if (member.IsFunction || member.HasGetter) {
			if (member.ReturnAttributes.Length > 0)
				output.Append("\r\n" + StringUtils.GetIndent(line) + "[return: " + member.ReturnAttributes.Substring(1));
		}
		if (member.HasImplements && member.NeedsExplicitImplementation)
			member.AppendImplementations(line, output, StringUtils.GetIndent(line), wiresEvent, attributes);
		HandlesTarget target = MemberRegistry.Instance.HandlesTarget;
		if (target != null) {
			if (wiresEvent)
				member.AppendHandlerWiring(ref line, output, target.Target, target.EventName);
		}
		if (member.IsSingleLine && ! member.IsParameterizedProperty)
			needsSemicolon = false;
		if (member.IsParameterizedProperty) {
			member.SplitAccessors();
			if (member.HasGetter) {
				if (StringUtils.IndexOfWord(line, member.Name + " " + member.Name, 0, true) > -1)
					line = StringUtils.ReplaceWord(line, member.Name + " " + member.Name, member.Name + " get_" + member.Name, false, true);
				else
					line = StringUtils.ReplaceWord(line, member.Name, "get_" + member.Name, false, true);
			}
			if (member.HasSetter) {
				member.AppendSetter(line, lines, ref lineIndex, false);
				if (! member.HasGetter) {
					line = "ignore";
					Messages.Flush(output);
					handled = true;
					return;
				}
			}
		}
	}

	/// <summary>
	/// Opens the project root namespace at most once per file, and never inside a Global namespace.
	/// With file-scoped namespaces enabled and no explicit namespace in the file, it writes
	/// "namespace Root;". Otherwise it writes a braced block, sets NamespaceOpen so MainPass
	/// indents lines and closes the brace at the end, and can indent the current line.
	/// </summary>
	private static void WriteNamespace(ref string line, ConversionState state, StringBuilder output, bool indentLine) {
		if (state.InGlobalNamespace)
			return;
		state.NamespaceOpen = false;
		if (ProjectContext.Instance.RootNamespace.Length > 0) {
			if (Options.Conversion.WriteRootNamespace) {
				if (! TextUtils.EndsWithOrdinal(output.ToString(), "\r\n"))
					output.Append("\r\n");
				if (Options.Conversion.UseFileScopedNamespace && ! state.HasExplicitNamespace) {
					output.Append("\r\nnamespace " + ProjectContext.Instance.RootNamespace + ";\r\n");
				} else {
					output.Append("\r\nnamespace " + ProjectContext.Instance.RootNamespace + "\r\n{");
					state.NamespaceOpen = true;
					if (indentLine)
						line = Format.Indent + line;
				}
			}
			// The root namespace is pushed for type-name resolution even when WriteRootNamespace
			// keeps it out of the output.
			TypeContext.Instance.PushNamespace(ProjectContext.Instance.RootNamespace);
		}
		state.NamespaceWritten = true;
	}

	/// <summary>
	/// Converts a field declaration. Extra declarators such as the b in "Dim a, b As Integer" are
	/// split into a new line inserted right after this one, so the next iteration converts it. A
	/// WithEvents field may be replaced by a backing field and property.
	/// </summary>
	private static void ConvertField(ref string line, ConversionState state, List<string> lines, int index, ref int lineIndex, StringBuilder output, string access, DirectiveTracker directives, out bool handled, out string fieldName) {
		handled = false;
		string remainingDeclarators;
		ExpressionConverter.SplitDeclarators(access, ref line, out remainingDeclarators);
		if (remainingDeclarators.Length > 0) {
			lineIndex = lineIndex + 1;
			lines.Insert(lineIndex, remainingDeclarators);
		}
		string arrayBrackets;
		bool isWithEvents;
		DeclarationConverter.ConvertFieldDeclaration(access, ref line, state, TypeContext.Instance.CurrentTypeKind == TypeKind.DotNetStructType, TypeContext.Instance.IsModule, out fieldName, TypeContext.Instance.GetCurrentTypeName(), false, out arrayBrackets, out isWithEvents, lines, lineIndex, directives);
		if (isWithEvents && Options.Conversion.HandlesWithEvents(fieldName)) {
			ConvertWithEventsField(ref line, fieldName, output, access, out handled);
			if (handled)
				return;
		}
		MemberRegistry.Instance.ProcessReferences(ref line, true);
		SymbolConverter.Instance.ProcessReferences(ref line, true);
	}

	/// <summary>
	/// Converts Dim, Static and Const local declarations. Tuple types are swapped for a placeholder
	/// while the declaration is converted and put back in the finally block, so the restore also
	/// happens on every early return.
	/// </summary>
	private static void ConvertLocalDeclaration(ref string line, ConversionState state, List<string> lines, int index, ref int lineIndex, DirectiveTracker directives, ref bool needsSemicolon, out bool commentedOut, out bool removed, bool startInMethod) {
		commentedOut = false;
		removed = false;
		string declaredType;
		bool isDim, isStatic, isConst;
		LineClassifier.AnalyzeDeclaration(line, out declaredType, out isDim, out isStatic, out isConst);
		string remainingDeclarators;
		ExpressionConverter.SplitDeclarators(declaredType, ref line, out remainingDeclarators);
		if (remainingDeclarators.Length > 0) {
			lineIndex = lineIndex + 1;
			lines.Insert(lineIndex, remainingDeclarators);
		}
		int asPos = StringUtils.IndexOfWord(line, VBKeywords.As, 0, true);
		bool hasTuple = asPos > -1 && StringUtils.NextNonSpaceChar(line, asPos + VBKeywords.As.Length) == '(';
		string tupleType = "";
		// For "Dim t As (a As Integer, b As String)", the parenthesized list is converted on its
		// own and the parentheses are replaced by the placeholder. An empty conversion leaves the
		// tuple text in place.
		if (hasTuple) {
			int open = line.IndexOf('(', asPos);
			int close = Brackets.FindClosing(line, open);
			if (close > -1) {
				bool hasNames, isNested;
				tupleType = DeclarationConverter.ConvertParameterList(Brackets.Inner(line, open, close), out hasNames, out isNested, false, false, true, lines, index);
				if (tupleType.Length > 0)
					line = TextUtils.ReplaceAt(line, open, 1 + close - open, "DorbevoTuplePlaceholder");
				else
					hasTuple = false;
			}
		}
		try {
			if (isDim) {
				string variableName, variableType;
				DeclarationConverter.ConvertLocalDeclaration(ref line, state, out variableName, out variableType, lines, index, true, startInMethod);
				// Under the statics options, a declaration may come back commented out or empty,
				// and is reported as commentedOut or removed.
				if (Options.Conversion.CommentOutStatics && StringUtils.StartsWithToken(line, 0, "//", true, true, true)) {
					commentedOut = true;
					return;
				}
				if (Options.Conversion.DropStatics && line.Length == 0) {
					removed = true;
					return;
				}
				// A local that serves as the function's return variable is taken over by the
				// method context, which can emit it and its return itself.
				if (LineClassifier.IsReturnVariable(variableName, lines, index)) {
					state.Method.DeclareReturnVariable(ref line, variableName);
					commentedOut = true;
					return;
				}
				if (LineClassifier.IsResultVariable(variableName, lines, index)) {
					bool replaced;
					state.Method.HandleReturnAssignment(ref line, variableName, lines, index, variableType, out replaced);
					if (replaced) {
						commentedOut = true;
						return;
					}
				}
			} else {
				// A Static local becomes a class-level field named method_local. For example,
				// "Static count As Integer" in method Foo becomes a private field Foo_count,
				// declared Shared when the method is shared or the type is a module. The field
				// text is converted as a fragment and stored in StaticLocals, and the original
				// line is commented out with a message.
				if (isStatic) {
					string staticLine = line;
					string convertedCopy, variableName, variableType;
					if (state.Method.Name.Length > 0) {
						string localName = Tokenizer.WordAfter(staticLine.Trim(), "static".Length);
						state.Method.RegisterStaticLocal(localName);
						string fieldName = state.Method.Name + "_" + localName;
						staticLine = StringUtils.ReplaceFirst(staticLine, localName, fieldName, false, false, false);
					}
					convertedCopy = staticLine;
					// This conversion of a copy registers the local's type and name; its output is
					// not used.
					DeclarationConverter.ConvertLocalDeclaration(ref convertedCopy, state, out variableName, out variableType, lines, index, true, startInMethod);
					if (state.Method.IsShared || TypeContext.Instance.IsModule) {
						staticLine = StringUtils.ReplaceWord(staticLine, VBKeywords.Static, VBKeywords.Private + " Shared", false, true);
					} else {
						staticLine = StringUtils.ReplaceWord(staticLine, VBKeywords.Static, VBKeywords.Private, false, true);
					}
					staticLine = state.Method.Indent + staticLine.TrimStart();
					staticLine = ConvertFragment(staticLine, false, null, false);
					if (Options.Conversion.CommentOutStatics && StringUtils.StartsWithToken(staticLine, 0, "//", true, true, true)) {
						line = staticLine;
						commentedOut = true;
						return;
					}
					if (Options.Conversion.DropStatics && staticLine.Length == 0) {
						line = "";
						removed = true;
						return;
					}
					state.StaticLocals.Add(new StaticLocal(staticLine, directives));
					Messages.Add(MessageKind.LocalStaticVariableMovedToClassLevel);
					line = CommentUtils.CommentOut(App.CurrentLine);
					needsSemicolon = false;
					commentedOut = true;
					return;
				}
				if (isConst) {
					string variableName, variableType;
					DeclarationConverter.ConvertLocalDeclaration(ref line, state, out variableName, out variableType, lines, index, false, startInMethod);
				}
			}
		} finally {
			if (hasTuple)
				line = StringUtils.ReplaceWord(line, "DorbevoTuplePlaceholder", "(" + tupleType + ")", true, true);
		}
	}

	/// <summary>
	/// Converts a Case line for the innermost Select. In an as-if Select it becomes an if or
	/// else-if branch, closing the previous branch after the first Case. In a switch it becomes a
	/// label, and a break is needed before every label except the first. Return paths get a new
	/// level at the first Case and a branch at each later one.
	/// </summary>
	private static void ConvertCase(ref string line, ConversionState state, ref bool needsSemicolon, ref bool openBrace, ref bool closePrevious, ref bool closeCase, out bool done) {
		done = false;
		bool lineFinished;
		if (state.SelectBlocks.Count > 0) {
			if (state.SelectBlocks.Peek().AsIf) {
				// Drops the most recent message when SelectCase messages are enabled, so that
				// message is not also attached to the Case line.
				if (Messages.IsEnabled(MessageKind.SelectCase))
					Messages.RemoveLast();
				StatementConverter.ConvertCaseToIf(ref line, state.SelectBlocks.Peek(), state.SelectJustStarted, out lineFinished);
				openBrace = true;
				if (! state.SelectJustStarted)
					closePrevious = true;
			} else {
				StatementConverter.ConvertCaseLabel(ref line, state.SelectBlocks, out lineFinished);
				if (! state.SelectJustStarted) {
					closeCase = true;
					if (state.SelectBlocks.Count > 0 && state.SelectBlocks.Peek().HasBraces)
						closePrevious = true;
				}
				if (state.SelectBlocks.Count > 0 && state.SelectBlocks.Peek().HasBraces)
					openBrace = true;
			}
		} else {
			lineFinished = false;
		}
		if (state.TrackReturns) {
			if (state.SelectJustStarted)
				state.ReturnPaths.Push(true);
			else
				state.ReturnPaths.Branch(lineFinished);
		}
		needsSemicolon = false;
		state.SelectJustStarted = false;
		if (lineFinished)
			done = true;
	}

	/// <summary>
	/// Pulls attributes off the line. DesignerGenerated attributes are dropped, DLLImport marks the
	/// method as extern, and class-only attributes are removed while hasSpecialAttributes is set.
	/// For example, "[A, B]" with A class-only leaves "[B]". A line that held only attributes
	/// becomes the attribute text itself.
	/// </summary>
	private static void ConvertAttributes(ref string line, ConversionState state, ref bool hasSpecialAttributes, ref string attributes, ref bool needsSemicolon, out bool attributeOnly, out bool dropAttributes) {
		attributeOnly = false;
		dropAttributes = false;
		DeclarationConverter.ConvertAttributes(ref line, out attributes);
		if (attributes.IndexOf('.') > -1 && StringUtils.IndexOfText(attributes, "VisualBasic.CompilerServices.DesignerGenerated", 0, false, false) > -1) {
			dropAttributes = true;
			return;
		}
		if (StringUtils.IndexOfText(attributes, "DLLIMPORT", 0, false, false) > -1 || StringUtils.IndexOfText(attributes, "DLLIMPORTATTRIBUTE", 0, false, false) > -1)
			state.IsDllImport = true;
		string[] parts = StringUtils.SplitTopLevel(Brackets.InnerAt(attributes, 0), ',', false);
		string kept = "";
		for (int i = 0; i < parts.Length; i++) {
			string attribute = parts[i].Trim();
			if (LineClassifier.IsClassOnlyAttribute(attribute)) {
				hasSpecialAttributes = true;
			} else {
				if (kept.Length > 0)
					kept += ", ";
				kept += attribute;
			}
		}
		if (hasSpecialAttributes) {
			if (kept.Length > 0) {
				attributes = "[" + kept + "]";
				return;
			}
			attributes = "";
			return;
		}
		if (line.Trim().Length == 0) {
			line = attributes;
			attributes = "";
			needsSemicolon = false;
			attributeOnly = true;
		}
	}

	/// <summary>
	/// Opens a With block. When the target needs a temp variable, a declaration such as "var tmp =
	/// target" is written at the line's indent and the variable becomes the target. The target is
	/// pushed for qualifying leading-dot accesses until End With pops it.
	/// </summary>
	private static void ConvertWith(ref string line, ConversionState state, List<string> lines, int index, StringBuilder output) {
		string target, variableName, variableType;
		StatementConverter.ConvertWithStatement(ref line, state.Scopes.Depth, lines, index, output, out target, out variableName, out variableType);
		if (variableName.Length > 0) {
			string assignment = variableName + " = " + target;
			assignment = ConvertFragment(assignment, true, null, false).Trim();
			if (string.IsNullOrEmpty(variableType))
				variableType = "var";
			output.Append("\r\n" + StringUtils.GetIndent(line) + variableType + " " + assignment);
			target = variableName;
		}
		state.WithTargets.Push(target);
		line = "ignore";
	}

	/// <summary>
	/// A ResourceManager created with a string-literal base name and at least one more argument
	/// gets a message. A base name of exactly "My.Resources" is changed to "Properties.Resources",
	/// keeping the other arguments.
	/// </summary>
	private static void FixResourceManager(ref string line) {
		if (TextUtils.IndexOfOrdinal(line, "ResourceManager") > -1) {
			int newPos = StringUtils.IndexOfText(line, "new ResourceManager", 0, false, false);
			if (newPos == -1)
				newPos = StringUtils.IndexOfText(line, "new System.Resources.ResourceManager", 0, false, false);
			if (newPos > -1) {
				int open = line.IndexOf('(', newPos);
				if (open > -1) {
					int close = Brackets.FindClosing(line, open);
					if (close > -1) {
						string arguments = Brackets.Inner(line, open, close);
						if (arguments.Length > 0) {
							string[] parts = StringUtils.SplitTopLevel(arguments, ',', false);
							if (parts.Length > 1) {
								string baseName = parts[0].Trim();
								if (ExpressionTyper.IsStringLiteral(baseName)) {
									if (baseName[0] == '"' && baseName == "\"My.Resources\"") {
										string newArguments = "\"Properties.Resources\"";
										for (int i = 1; i < parts.Length; i++)
											newArguments = newArguments + ", " + parts[i].Trim();
										line = TextUtils.ReplaceAt(line, open + 1, close - open - 1, newArguments);
									}
									Messages.Add(MessageKind.ResourceManagerConstructor);
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Turns a WithEvents field that has handler bindings into a private "_name" backing field and
	/// a property. For example, "public Button btn = new Button();" becomes "private Button _btn =
	/// new Button();" plus "public Button btn" with get and set. The setter detaches every handler
	/// from the old value and attaches it to the new one. The braces around the handler lines are
	/// left out only for a single binding under OmitSingleLineBraces.
	/// </summary>
	private static void ConvertWithEventsField(ref string line, string fieldName, StringBuilder output, string access, out bool handled) {
		handled = false;
		List<HandlerBinding> bindings;
		EventWiring.GetBindings(fieldName, out bindings);
		if (bindings != null && bindings.Count > 0) {
			string original = line;
			string indent = StringUtils.GetIndent(line);
			output.Append("\r\n" + indent + "[System.Runtime.CompilerServices.AccessedThroughProperty(nameof(" + fieldName + "))]");
			if (access != VBKeywords.Private) {
				line = StringUtils.ReplaceWord(line, "public", "private", false, true);
				line = StringUtils.ReplaceWord(line, "protected internal", "private", false, true);
				line = StringUtils.ReplaceWord(line, "protected", "private", false, true);
				line = StringUtils.ReplaceWord(line, "internal", "private", false, true);
			}
			string backingField = "_" + fieldName;
			int namePos = StringUtils.LastIndexOfWord(line, fieldName, -1, true);
			line = TextUtils.ReplaceAt(line, namePos, fieldName.Length, backingField);
			// A "new" that comes before any "=" is a modifier, not the initializer's constructor
			// call, so it is removed from the backing field.
			int newPos = StringUtils.IndexOfWord(line, "new ", 0, true);
			string propertyHeader;
			int equalsPos;
			if (newPos > -1) {
				int assignPos = line.IndexOf('=');
				if (assignPos == -1 || newPos < assignPos)
					line = line.Remove(newPos, "new ".Length);
			}
			output.Append("\r\n" + line + ";");
			equalsPos = original.IndexOf('=');
			if (equalsPos > -1)
				propertyHeader = original.Substring(0, equalsPos).TrimEnd();
			else
				propertyHeader = original.TrimEnd(';');
			output.Append("\r\n" + propertyHeader);
			output.Append("\r\n" + indent + "{");
			output.Append("\r\n" + indent + Format.Indent + "[System.Diagnostics.DebuggerNonUserCode]");
			output.Append("\r\n" + indent + Format.Indent + "get");
			output.Append("\r\n" + indent + Format.Indent + "{");
			output.Append("\r\n" + indent + Format.Indent + Format.Indent + "return " + backingField + ";");
			output.Append("\r\n" + indent + Format.Indent + "}");
			output.Append("\r\n" + indent + Format.Indent + "[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized), System.Diagnostics.DebuggerNonUserCode]");
			output.Append("\r\n" + indent + Format.Indent + "set");
			output.Append("\r\n" + indent + Format.Indent + "{");
			output.Append("\r\n" + indent + Format.Indent + Format.Indent + "if (" + backingField + " != null)");
			if (bindings.Count > 1 || ! Options.Style.OmitSingleLineBraces)
				output.Append("\r\n" + indent + Format.Indent + Format.Indent + "{");
			foreach (HandlerBinding binding in bindings)
				binding.AppendRemove(output, indent, backingField);
			if (bindings.Count > 1 || ! Options.Style.OmitSingleLineBraces)
				output.Append("\r\n" + indent + Format.Indent + Format.Indent + "}");
			output.Append("\r\n");
			output.Append("\r\n" + indent + Format.Indent + Format.Indent + backingField + " = value;");
			output.Append("\r\n");
			output.Append("\r\n" + indent + Format.Indent + Format.Indent + "if (value != null)");
			if (bindings.Count > 1 || ! Options.Style.OmitSingleLineBraces)
				output.Append("\r\n" + indent + Format.Indent + Format.Indent + "{");
			foreach (HandlerBinding binding in bindings)
				binding.AppendAdd(output, indent, backingField);
			if (bindings.Count > 1 || ! Options.Style.OmitSingleLineBraces)
				output.Append("\r\n" + indent + Format.Indent + Format.Indent + "}");
			output.Append("\r\n" + indent + Format.Indent + "}");
			output.Append("\r\n" + indent + "}");
			handled = true;
		}
	}

	/// <summary>
	/// A custom event is raised through its Name_RaiseEvent method. Any other event gets "if (Name
	/// != null)" and one extra indent level, unless the previous line, with spaces removed, already
	/// ends in "Name!=null)" or "Name)!=null)".
	/// </summary>
	private static void ConvertRaiseEvent(ref string line, ConversionState state, StringBuilder output) {
		string eventName = Tokenizer.WordAt(line.Trim(), 0);
		if (MemberRegistry.Instance.IsCustomEvent(eventName)) {
			line = StringUtils.ReplaceWord(line, eventName, eventName + "_RaiseEvent", false, false);
			return;
		}
		string nullCheck = eventName + "!=null)";
		string wrappedNullCheck = eventName + ")!=null)";
		if (! TextUtils.EndsWithOrdinal(TextUtils.RemoveSpaces(state.PreviousLine), nullCheck) && ! TextUtils.EndsWithOrdinal(TextUtils.RemoveSpaces(state.PreviousLine), wrappedNullCheck)) {
			output.Append("\r\n" + StringUtils.GetIndent(line) + "if (" + eventName + " != null)");
			line = Format.Indent + line;
		}
	}

	/// <summary>
	/// Turns named arguments into C# form by removing the '=' after each ":=" match, for example
	/// "f(x:=1)" becomes "f(x:1)".
	/// </summary>
	private static void ConvertNamedArguments(ref string line) {
		int pos = -1;
		while ((pos = StringUtils.IndexOfText(line, ":=", pos + 1, false, true)) > -1)
			line = line.Remove(pos + 1, 1);
	}

	/// <summary>
	/// A custom event is treated as a member body. InCustomEvent stays set until End Event, and the
	/// accessor parameter is cleared so AddHandler or RemoveHandler can set it.
	/// </summary>
	private static void ConvertCustomEvent(ref string line, StringBuilder output, string access, ConversionState state, ref bool openBrace, ref bool needsSemicolon) {
		state.InMethodBody = true;
		state.InCustomEvent = true;
		state.AccessorParameter = "";
		openBrace = true;
		needsSemicolon = false;
		string eventDeclaration, eventName;
		DeclarationConverter.ConvertEventDeclaration(access, ref line, output, out eventDeclaration, out eventName, true);
		state.CustomEventName = eventName;
		line = StringUtils.ReplaceFirst(line, "Custom ", "", false, false, false);
	}

	/// <summary>
	/// Converts a delegate declaration with a throwaway MethodContext. Delegates inside interfaces
	/// only get a message; otherwise the root namespace is opened first if needed.
	/// </summary>
	private static void ConvertDelegate(ref string line, string access, ConversionState state, StringBuilder output, bool hasSpecialAttributes, bool isFragment) {
		if (TypeContext.Instance.CurrentTypeKind == TypeKind.InterfaceType)
			Messages.Add(MessageKind.DelegatesWithinInterface);
		else if (! state.NamespaceWritten)
			WriteNamespace(ref line, state, output, true);
		MethodContext member = new MethodContext();
		member.ParseModifiers(ref line, isFragment);
		TypeContext.Instance.BeginMember(line);
		member.ConvertHeader(access, ref line, false, false, TypeContext.Instance.CurrentTypeKind == TypeKind.DotNetStructType, false, hasSpecialAttributes, TypeContext.Instance.GetCurrentTypeName(), true, false, output, null, -1);
		TypeContext.Instance.EndMember();
		line = StringUtils.ReplaceFirst(line, VBKeywords.Shadows + " ", "new ", false, false, true);
	}

	/// <summary>
	/// Records that the casting helper is needed when the line calls one of its numeric conversion
	/// functions, CDbl through CSByte.
	/// </summary>
	private static void TrackCastingHelpers(string line) {
		if (line.IndexOf('.') > -1 && line.Length > HelperClasses.VBCastingClassName.Length && TextUtils.IndexOfOrdinal(line, HelperClasses.VBCastingClassName) > -1) {
			if (TextUtils.IndexOfOrdinal(line, HelperClasses.VBCastingClassName + ".CDbl") > -1 || TextUtils.IndexOfOrdinal(line, HelperClasses.VBCastingClassName + ".CSng") > -1 || TextUtils.IndexOfOrdinal(line, HelperClasses.VBCastingClassName + ".CShort") > -1 || TextUtils.IndexOfOrdinal(line, HelperClasses.VBCastingClassName + ".CInt") > -1 || TextUtils.IndexOfOrdinal(line, HelperClasses.VBCastingClassName + ".CLng") > -1 || TextUtils.IndexOfOrdinal(line, HelperClasses.VBCastingClassName + ".CUShort") > -1 || TextUtils.IndexOfOrdinal(line, HelperClasses.VBCastingClassName + ".CUInt") > -1 || TextUtils.IndexOfOrdinal(line, HelperClasses.VBCastingClassName + ".CULng") > -1 || TextUtils.IndexOfOrdinal(line, HelperClasses.VBCastingClassName + ".CByte") > -1 || TextUtils.IndexOfOrdinal(line, HelperClasses.VBCastingClassName + ".CSByte") > -1)
				HelperUsage.Require(HelperKind.VBCasting);
		}
	}

	/// <summary>
	/// Records that the string helper is needed when the line uses its Right, Left, Mid or Replace
	/// members.
	/// </summary>
	private static void TrackStringHelpers(string line) {
		if (line.IndexOf('.') > -1 && TextUtils.IndexOfOrdinal(line, HelperClasses.VBStringsClassName) > -1) {
			if (TextUtils.IndexOfOrdinal(line, HelperClasses.VBStringsClassName + ".Right") > -1)
				HelperUsage.Require(HelperKind.VBStrings);
			if (TextUtils.IndexOfOrdinal(line, HelperClasses.VBStringsClassName + ".Left") > -1)
				HelperUsage.Require(HelperKind.VBStrings);
			if (TextUtils.IndexOfOrdinal(line, HelperClasses.VBStringsClassName + ".Mid") > -1)
				HelperUsage.Require(HelperKind.VBStrings);
			if (TextUtils.IndexOfOrdinal(line, HelperClasses.VBStringsClassName + ".Replace") > -1)
				HelperUsage.Require(HelperKind.VBStrings);
		}
	}

	/// <summary>
	/// Fills an empty parameter list on a Handles method. For "Handles btn.Click", the sender "btn"
	/// is typed and the Click event's parameters are looked up, with System.Object and
	/// System.EventArgs shortened to object and EventArgs. If the lookup fails, common event names
	/// such as Click or Load get "object sender, EventArgs e". Only the first handled event is
	/// used.
	/// </summary>
	private static void AddEventHandlerParameters(ref string line, string handledEvents, string methodName) {
		if (TextUtils.LastCharIs(line, ')')) {
			int open = Brackets.FindOpening(line, line.Length - 1);
			if (open > -1 && Brackets.Inner(line, open, line.Length - 1).Length == 0) {
				string firstHandled = StringUtils.SplitTopLevel(handledEvents, ',', false)[0];
				string eventName = Tokenizer.LastSegment(firstHandled, -1);
				string senderType, senderName, senderMember;
				if (ExpressionTyper.TryGetType(firstHandled.Substring(0, firstHandled.Length - eventName.Length).TrimEnd('.'), out senderType, out senderName, out senderMember, false, false)) {
					bool isStatic;
					List<ParameterInfo> parameters = TypeLookup.GetParameters(TypeLookup.FindEvent(senderType, 0, eventName, methodName, out isStatic), 0);
					if (parameters != null) {
						string parameterList = "";
						foreach (ParameterInfo parameter in parameters) {
							if (parameterList.Length > 0)
								parameterList += ", ";
							string parameterType;
							if (parameter.TypeName == "System.Object")
								parameterType = "object";
							else if (parameter.TypeName == "System.EventArgs")
								parameterType = "EventArgs";
							else
								parameterType = parameter.TypeName;
							parameterList = parameterList + parameterType + parameter.ArraySuffix + parameter.NullableSuffix + " " + parameter.Name;
						}
						line = line.Insert(open + 1, parameterList);
						return;
					}
				}
				switch (eventName) {
				case "Click":
				case "Enter":
				case "DoubleClick":
				case "Load":
				case "CheckedChanged":
				case "SelectedIndexChanged":
				case "SelectedValueChanged":
					line = line.Insert(open + 1, "object sender, EventArgs e");
					break;
				}
			}
		}
	}

	/// <summary>
	/// Adds "new" to a method that hides a System.Object member without override or new. Equals
	/// qualifies with one or two parameters, and the other Object methods only with none.
	/// </summary>
	private static void AddNewModifier(ref string line, string methodName) {
		if (ObjectMembers.IsObjectMethod(methodName) && StringUtils.IndexOfWord(line, "override", 0, true) == -1 && StringUtils.IndexOfWord(line, "new", 0, true) == -1) {
			int open = line.IndexOf('(');
			if (open > -1) {
				string parameters = Brackets.Inner(line, open);
				if (StringUtils.SameText(methodName, "Equals")) {
					if (parameters.Length > 0) {
						string[] parts = StringUtils.SplitTopLevel(parameters, ',', false);
						if (parts.Length == 1 || parts.Length == 2) {
							line = StringUtils.GetIndent(line) + "new " + line.Trim();
							return;
						}
					}
				} else if (parameters.Length == 0) {
					line = StringUtils.GetIndent(line) + "new " + line.Trim();
				}
			}
		}
	}

	/// <summary>
	/// Moves a custom event's RaiseEvent block into a "Public Sub On&lt;event&gt;" (with the same
	/// parameters) placed after the block start that FindBlockStart returns. Body lines are copied,
	/// one indent level lighter when the RaiseEvent line starts with an indent, and End Sub is
	/// added. The moved lines and the End RaiseEvent line are set to "ignore". Returns false,
	/// changing nothing, when either boundary is not found.
	/// </summary>
	private static bool MoveRaiseEventBlock(string line, List<string> lines, int index, string eventName) {
		int blockEnd;
		if (BlockFinder.Find(lines, VBKeywords.End + " " + VBKeywords.RaiseEvent, Scope.ClassLevel, index + 1, true, false, out blockEnd, "") && blockEnd > -1) {
			int insertAt = BlockFinder.FindBlockStart(lines, index);
			if (insertAt > -1) {
				int inserted = 0;
				inserted++;
				if (eventName.Length > 0) {
					line = StringUtils.ReplaceWord(line, VBKeywords.RaiseEvent, "On" + eventName, false, true);
					lines.Insert(insertAt + 1, StringUtils.GetIndent(lines[insertAt]) + VBKeywords.Public + " " + VBKeywords.Sub + " " + line.Trim());
				} else {
					lines.Insert(insertAt + 1, StringUtils.GetIndent(lines[insertAt]) + VBKeywords.Public + " " + VBKeywords.Sub + " " + (eventName.Length > 0 ? eventName + "_" : "") + line.Trim());
				}
				bool unindent = TextUtils.StartsWithTrimmed(line, Format.Indent);
				for (int i = index + 1; i < blockEnd; i++) {
					string bodyLine = lines[i];
					if (unindent)
						bodyLine = StringUtils.Unindent(bodyLine, Format.Indent.Length);
					inserted++;
					lines.Insert(insertAt + inserted, bodyLine);
					lines[i] = "ignore";
				}
				inserted++;
				lines.Insert(insertAt + inserted, StringUtils.GetIndent(lines[insertAt]) + VBKeywords.EndSub);
				lines[blockEnd] = "ignore";
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// "Namespace Global" closes any open root namespace and opens nothing, and globalOnly tells
	/// MainPass to skip the line. "Namespace Global.X" becomes "namespace X" outside the root. Any
	/// other namespace first opens the root namespace, so it ends up nested inside it.
	/// </summary>
	private static void ConvertNamespace(ref string line, StringBuilder output, ConversionState state, out bool globalOnly) {
		globalOnly = false;
		string declaredName = LineClassifier.GetNamespaceName(line);
		string namespaceName = declaredName;
		if (TextUtils.StartsWithTrimmed(namespaceName, "Global.") || namespaceName == "Global") {
			if (state.NamespaceOpen) {
				output.Append("\r\n}\r\n");
				state.NamespaceOpen = false;
				TypeContext.Instance.PopNamespace();
			}
			state.InGlobalNamespace = true;
			state.NamespaceWritten = false;
			if (TextUtils.StartsWithTrimmed(declaredName, "Global.")) {
				namespaceName = namespaceName.Substring("Global.".Length);
				line = StringUtils.ReplaceWord(line, "Global.", "", false, false);
			} else {
				globalOnly = true;
				return;
			}
		} else if (! state.NamespaceWritten) {
			WriteNamespace(ref line, state, output, true);
		}
		TypeContext.Instance.PushNamespace(namespaceName);
		line = StringUtils.ReplaceFirst(line, VBKeywords.Namespace + " ", "namespace ", false, false, true);
	}

	/// <summary>
	/// Appends the members that close a class. A flag marker tagged with the type key goes into the
	/// closing brace's comment. A static constructor is added when there are static initializers
	/// but none exists. Outside designer files, a page with instance initializers gets an OnInit
	/// override containing the OnInit placeholder, and a type with instance members or (non-page)
	/// instance initializers but no constructor gets an empty public one. The empty generated
	/// bodies carry flag markers with the type key.
	/// </summary>
	private static void CloseClass(string line, StringBuilder output, ref string comment) {
		string indent = StringUtils.GetIndent(line);
		ResourceConverter.AppendMembers(output, indent);
		if (ProjectContext.Instance.TracksMainMethod)
			ProjectContext.Instance.AppendStartupCode(output, indent);
		comment = comment + "DorbevoTempFlag_" + Initializers.TypeFlag + TypeContext.Instance.TypeKey;
		string typeName = TypeContext.Instance.GetCurrentTypeName();
		if (typeName.Length == 0)
			typeName = "<missing class>";
		if (! MemberRegistry.Instance.HasStaticConstructor && MemberRegistry.Instance.GetStaticInitializers(TypeContext.Instance.TypeKey).Count > 0) {
			string typeIndent = TypeContext.Instance.TypeIndent;
			string staticConstructor = "\r\n\r\n" + typeIndent + Format.Indent + "static " + typeName + "()\r\n" + typeIndent + Format.Indent + "{\r\n\r\n" + typeIndent + Format.Indent + "} //DorbevoTempFlag_" + Initializers.StaticConstructorFlag + TypeContext.Instance.TypeKey;
			output.Append(staticConstructor);
			MemberRegistry.Instance.MarkStaticConstructorAdded();
		}
		if (! StringUtils.EndsWithText(TypeContext.Instance.FileName, -1, ".Designer.cs", false, false, false)) {
			bool isPage = TypeContext.Instance.TypeDepth > 0 && TypeLookup.IsPage(TypeContext.Instance.BaseTypeName);
			if (isPage && MemberRegistry.Instance.GetInstanceInitializers(TypeContext.Instance.TypeKey).Count > 0) {
				FormInfo form = MemberRegistry.Instance.CurrentForm;
				if (form == null || ! form.HasOnInit) {
					string typeIndent = TypeContext.Instance.TypeIndent;
					string onInit = "\r\n\r\n" + typeIndent + Format.Indent + "override protected void OnInit(EventArgs e)\r\n" + typeIndent + Format.Indent + "{\r\n" + typeIndent + Format.Indent + "oninit_token; //DorbevoTempFlag_" + Initializers.OnInitFlag + TypeContext.Instance.TypeKey + "\r\n\r\n" + typeIndent + Format.Indent + Format.Indent + "base.OnInit(e);\r\n" + typeIndent + Format.Indent + "}";
					output.Append(onInit);
					if (form != null)
						form.MarkOnInit();
				}
			}
			if (MemberRegistry.Instance.GetInstanceMembers(TypeContext.Instance.TypeKey).Count > 0 || ! isPage && MemberRegistry.Instance.GetInstanceInitializers(TypeContext.Instance.TypeKey).Count > 0) {
				if (MemberRegistry.Instance.ConstructorCount == 0) {
					string typeIndent = TypeContext.Instance.TypeIndent;
					string constructor = "\r\n\r\n" + typeIndent + Format.Indent + "public " + typeName + "()\r\n" + typeIndent + Format.Indent + "{\r\n" + typeIndent + Format.Indent + "} //DorbevoTempFlag_" + Initializers.ConstructorFlag + TypeContext.Instance.TypeKey;
					output.Append(constructor);
					MarkConstructorAdded();
				}
			}
		}
	}

	/// <summary>
	/// An interface that ends while its header is still open gets its body brace first. Collected
	/// interface events are then written after the closing brace, internal at top level and private
	/// when nested.
	/// </summary>
	private static void CloseInterface(ConversionState state, ref string line, StringBuilder output, List<string> lines, int index, ref string comment, out bool handled) {
		handled = false;
		if (state.InInterfaceHeader) {
			HandleInterfaceHeaderLine(ref line, state, output, lines, index, ref comment, out handled);
			if (handled)
				return;
		}
		TypeContext.Instance.EndType();
		output.Append("\r\n" + StringUtils.GetIndent(line) + "}");
		if (state.InterfaceEvents.Count > 0) {
			foreach (string interfaceEvent in state.InterfaceEvents) {
				if (TypeContext.Instance.TypeDepth == 0)
					output.Append("\r\n" + StringUtils.GetIndent(line) + "internal " + interfaceEvent);
				else
					output.Append("\r\n" + StringUtils.GetIndent(line) + "private " + interfaceEvent);
			}
			state.InterfaceEvents.Clear();
		}
	}

	/// <summary>
	/// Handles a preprocessor line and returns true for every line starting with '#'. Logical
	/// operators are converted except in #region, #endregion and #Const lines.
	/// Format.ProcessDirective can replace the state through the ref parameter, which is why
	/// MainPass passes its own state variable by reference.
	/// </summary>
	private static bool HandleDirective(ref string line, ref LineConverter.ConversionState state, StringBuilder output, List<string> lines, ref int index, DirectiveTracker directives, Stack<LineConverter.ConversionState> stateStack, Stack<TypeContext> typeStack, ref bool needsSemicolon, ref string comment, out bool continueLoop) {
		continueLoop = false;
		if (line.IndexOf('#') > -1 && StringUtils.StartsWithToken(line, 0, '#', true)) {
			needsSemicolon = false;
			bool isRegion = StringUtils.StartsWithToken(line, 0, "#region", true, true, true) || StringUtils.StartsWithToken(line, 0, "#endregion", true, true, true);
			if (!isRegion && !StringUtils.StartsWithToken(line, 0, "#Const", true, true, true))
				StatementConverter.ConvertLogicalOperators(ref line);
			directives.Track(line);
			bool openBody = false;
			// A directive after a type header opens the body first unless the next code line is
			// Inherits or Implements, so the directive ends up inside the braces; #else, #elif and
			// #endif do not trigger this. Interfaces get their brace written directly.
			if (state.InClassHeader || state.InStructureHeader || state.InInterfaceHeader) {
				if (!StringUtils.StartsWithToken(line, 0, "#endif", true, false, true) && !StringUtils.StartsWithToken(line, 0, "#else", true, false, true) && !StringUtils.StartsWithToken(line, 0, "#elif", true, false, true)) {
					int nextCode = LineScanner.NextCodeLine(lines, index, true);
					if (nextCode > -1 && !StringUtils.StartsWithToken(lines[nextCode], 0, VBKeywords.Implements, true, false, true) && !StringUtils.StartsWithToken(lines[nextCode], 0, VBKeywords.Inherits, true, false, true)) {
						if (state.InInterfaceHeader) {
							output.Append("\r\n" + StringUtils.GetIndent(state.PreviousLine) + "{");
							state.InInterfaceHeader = false;
						} else {
							openBody = true;
						}
					}
				}
			}
			if (openBody) {
				bool restart;
				OpenTypeBody(output, lines, ref index, state, out restart);
				if (restart) {
					continueLoop = true;
					return true;
				}
			}
			if (DeclarationConverter.ConvertTypeCheckingPreprocessorDirectives(ref line))
				return true;
			// The root namespace is opened before the first non-region directive, unless the next
			// code line is an assembly attribute, which must stay outside the namespace.
			if (!state.NamespaceWritten && !isRegion) {
				int nextCode = LineScanner.NextCodeLine(lines, index + 1, true);
				if (nextCode > -1 && !StringUtils.StartsWithToken(lines[nextCode], 0, "<Assembly:", true, true, true))
					WriteNamespace(ref line, state, output, false);
			}
			// When a constructor is pending and an #if follows, a next code line that is not a
			// constructor call is passed to ConvertConstructorStart now, so the body brace is
			// written before the conditional block. The converted copy of that line is thrown
			// away.
			if (state.Method.ConstructorPending && StringUtils.StartsWithToken(line, 0, "#if", true, true, true)) {
				int nextCode = LineScanner.NextCodeLine(lines, index + 1, true);
				if (nextCode > -1 && !LineClassifier.IsConstructorCall(lines[nextCode])) {
					string nextLine = lines[nextCode];
					bool constructorHandled;
					ConvertConstructorStart(ref nextLine, state, lines, nextCode, output, ref comment, out constructorHandled);
				}
			}
			Format.ProcessDirective(line.Trim(), lines, index, stateStack, ref state, typeStack);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Converts block-boundary statements and reports the result through its out flags. When the
	/// line is not a block statement, only isBlockStatement is set.
	/// </summary>
	private static void ConvertBlockStatement(ref string line, ConversionState state, out bool isBlockStatement, out bool skipLine, StringBuilder output, List<string> lines, int index, ref int lineIndex, out bool endMethod, out bool endClass, out bool endStructure, out bool endInterface, ref bool needsSemicolon, ref bool openBrace, ref bool closePrevious, ref BlockKind closedBlock, ref bool closeSelect) {
		skipLine = false;
		endMethod = false;
		endClass = false;
		endStructure = false;
		endInterface = false;
		BlockStatement statement = LineClassifier.GetBlockStatement(line, state.InMethodBody);
		if (statement == BlockStatement.None) {
			isBlockStatement = false;
			return;
		}
		isBlockStatement = true;
		switch (statement) {
		case BlockStatement.ExitFunction:
		case BlockStatement.ExitOperator:
		case BlockStatement.ExitProperty:
		case BlockStatement.ExitSub:
		case BlockStatement.Return:
			// Exit and Return inside an iterator become "yield break"; in other methods the method
			// context rewrites them.
			if (state.MethodFrames.Count > 0 && state.MethodFrames.Peek().IsIterator) {
				line = StringUtils.GetIndent(line) + "yield break";
				return;
			}
			state.Method.ConvertExit(ref line, state);
			return;
		case BlockStatement.EndIf:
			needsSemicolon = false;
			line = StringUtils.GetIndent(line) + "}";
			// End If closes the brace, the scope and the If's return-path level, and closedBlock
			// runs the block's close hooks.
			closedBlock = BlockKind.IfBlock;
			state.Scopes.Pop();
			if (state.TrackReturns)
				state.ReturnPaths.Pop();
			return;
		// Else closes the previous branch and opens a new scope and return-path branch.
		case BlockStatement.Else:
			line = StringUtils.GetIndent(line) + "else";
			openBrace = true;
			closePrevious = true;
			needsSemicolon = false;
			state.Scopes.Pop();
			state.Scopes.Push();
			if (state.TrackReturns)
				state.ReturnPaths.Branch(true);
			return;
		case BlockStatement.EndClass:
			endClass = true;
			needsSemicolon = false;
			return;
		case BlockStatement.EndStructure:
			endStructure = true;
			needsSemicolon = false;
			return;
		case BlockStatement.EndInterface:
			endInterface = true;
			needsSemicolon = false;
			return;
		case BlockStatement.EndEnum:
			needsSemicolon = false;
			line = StringUtils.GetIndent(line) + "}";
			state.InEnum = false;
			state.EnumBaseType = PrimitiveType.None;
			return;
		case BlockStatement.EndModule:
			endClass = true;
			needsSemicolon = false;
			line = StringUtils.GetIndent(line) + "}";
			return;
		// If the namespace stack yields an empty name (for example the Global namespace that
		// pushed nothing), the closing line is skipped. Leaving the outermost namespace clears
		// InGlobalNamespace.
		case BlockStatement.EndNamespace:
			needsSemicolon = false;
			line = StringUtils.GetIndent(line) + "}";
			if (TypeContext.Instance.PopNamespace().Length == 0)
				skipLine = true;
			if (state.InGlobalNamespace && TypeContext.Instance.NamespaceDepth == 0)
				state.InGlobalNamespace = false;
			return;
		case BlockStatement.EndCustomEvent:
		case BlockStatement.EndFunction:
		case BlockStatement.EndOperator:
		case BlockStatement.EndProperty:
		case BlockStatement.EndSub:
			// Ends a method, property, operator or custom event. Per-member counters and scopes
			// are reset, and bodiless DllImport or partial stubs are dropped. A constructor that
			// never saw a body line gets its brace here. Page constructors without
			// InitializeComponent get a call to it. Parameterized properties append their setter
			// method, and functions and operators that end without a return get one appended.
			endMethod = true;
			needsSemicolon = false;
			if (state.Method.IsSingleLine)
				state.Method.FinishAccessor(output);
			line = StringUtils.GetIndent(line) + "}";
			state.ErrorHandling.EndMethod();
			LocalScope.ClearMember();
			state.TempCounter = 0;
			state.MethodCounter = 0;
			TypeContext.Instance.EndMember();
			if (state.IsDllImport || state.IsPartialMethod) {
				line = "ignore";
				state.IsDllImport = false;
				state.InMethodBody = false;
				skipLine = true;
				return;
			}
			if (state.Method.ConstructorPending) {
				state.Method.SetConstructorPending(false);
				if (state.PendingComment.Length > 0) {
					output.Append(" " + CommentUtils.CommentPrefix + state.PendingComment);
					state.PendingComment = "";
				}
				output.Append("\r\n" + StringUtils.GetIndent(state.PreviousLine) + "{");
				output.Append(state.PendingHeaderText);
				state.PendingHeaderText = "";
				if (!state.Method.IsShared && MemberRegistry.Instance.NeedsInstanceInit)
					AppendInstanceInitCheck(output, state.Method.Indent);
			}
			if (WebFormsInfo.Enabled && TypeContext.Instance.TypeDepth > 0 && state.Method.IsConstructor && WebFormsInfo.IsPageType(TypeContext.Instance.BaseTypeName) && TextUtils.IndexOfOrdinal(output.ToString(), "InitializeComponent") == -1) {
				string bodyIndent = StringUtils.NormalizeTabs(StringUtils.GetIndent(line) + "\t");
				output.Append("\r\n" + bodyIndent + "InitializeComponent();");
			}
			if (statement == BlockStatement.EndCustomEvent)
				state.InCustomEvent = false;
			if (state.Method.IsParameterizedProperty) {
				state.Method.AppendSetter(line, lines, ref lineIndex, false);
				state.InMethodBody = false;
				if (!state.Method.HasGetter) {
					state.Method = new MethodContext();
					line = "ignore";
					skipLine = true;
					return;
				}
			}
			if (state.Method.IsFunction && statement == BlockStatement.EndFunction || state.Method.IsOperator && statement == BlockStatement.EndOperator)
				state.Method.AppendReturn(state, StringUtils.GetIndent(line), output);
			return;
		case BlockStatement.Get:
		case BlockStatement.Set:
			// Get and Set start an accessor body with fresh scopes. Inside a parameterized
			// property, MethodContext builds the accessor itself and the line is skipped.
			state.InMethodBody = true;
			state.Scopes.Reset();
			if (state.Method.IsParameterizedProperty)
				state.Method.FinishAccessor(lines, ref lineIndex);
			else
				state.ErrorHandling.BeginMethod(lines, index, ref lineIndex, StringUtils.NextLine(lines, index + 1), state.Method.IsSingleLine);
			if (statement == BlockStatement.Get) {
				int returnLine;
				if (line.Trim() == VBKeywords.Get) {
					line = StringUtils.GetIndent(line) + "get";
				} else {
					string getterAccess = LineClassifier.GetAccessModifier(line);
					if (getterAccess.Length > 0 && StringUtils.StartsWithToken(line, 0, getterAccess + " " + VBKeywords.Get, true, false, true)) {
						line = StringUtils.ReplaceFirst(line, getterAccess, AccessConverter.ToCSharp(getterAccess), false, false, false);
						line = StringUtils.ReplaceFirst(line, VBKeywords.Get, "get", false, false, true);
					}
				}
				openBrace = true;
				needsSemicolon = false;
				state.Method.BeginGetter(StringUtils.GetIndent(line).Length);
				if (state.Method.GetterSetup.Length > 0) {
					lineIndex = lineIndex + 1;
					lines.Insert(lineIndex, Format.Indent + state.Method.GetterSetup);
				}
				// A getter with no Return statement gets return-path tracking, like a function.
				if (!BlockFinder.Find(lines, VBKeywords.Return, Scope.Local, index, false, true, out returnLine, "")) {
					state.TrackReturns = true;
					state.ReturnPaths = new ReturnTracker();
				}
			} else if (statement == BlockStatement.Set) {
				string parameterName;
				int setPos;
				if (StringUtils.StartsWithToken(line, 0, VBKeywords.Public + " " + VBKeywords.Set, true, false, true)) {
					line = StringUtils.ReplaceFirst(line, VBKeywords.Public, "public", false, false, true);
				} else {
					string setterAccess = LineClassifier.GetAccessModifier(line);
					if (setterAccess.Length > 0 && StringUtils.StartsWithToken(line, 0, setterAccess + " " + VBKeywords.Set, true, false, true))
						line = StringUtils.ReplaceFirst(line, setterAccess, AccessConverter.ToCSharp(setterAccess), false, false, false);
				}
				// The setter parameter name is kept, so body uses of it become "value". The header
				// is cut right after the Set keyword, dropping its parameter list, and "value" is
				// registered as a local with the property's type.
				parameterName = GetAccessorParameter(line);
				setPos = StringUtils.IndexOfText(line, VBKeywords.Set, 0, false, true);
				line = line.Substring(0, setPos + VBKeywords.Set.Length);
				line = StringUtils.ReplaceFirst(line, VBKeywords.Set, "set", false, false, true);
				openBrace = true;
				needsSemicolon = false;
				state.Method.BeginSetter(StringUtils.GetIndent(line).Length, LineClassifier.GetAccessModifier(App.CurrentLine), parameterName);
				MemberRegistry.Instance.AddLocal("value", state.Scopes.Depth, state.Method.ReturnType, state.Method.ValueIsArray, state.Method.ValueIsNullable, false, false, false, false, false);
			}
			if (state.Method.IsParameterizedProperty) {
				openBrace = false;
				line = "ignore";
				skipLine = true;
			}
			return;
		case BlockStatement.EndGet:
		case BlockStatement.EndSet:
			needsSemicolon = false;
			line = StringUtils.GetIndent(line) + "}";
			state.ErrorHandling.EndMethod();
			// End Get appends the return of the return variable when there is one. Inside a
			// parameterized property the End line produces no output.
			if (statement == BlockStatement.EndGet) {
				if (state.Method.HasReturnVariable)
					state.Method.AppendReturn(state, StringUtils.GetIndent(line), output);
				state.Method.EndGetter();
			} else if (statement == BlockStatement.EndSet) {
				state.Method.EndSetter();
			}
			if (state.Method.IsParameterizedProperty) {
				openBrace = false;
				line = "ignore";
				skipLine = true;
			}
			return;
		case BlockStatement.EndAddHandler:
		case BlockStatement.EndRemoveHandler:
			needsSemicolon = false;
			line = StringUtils.GetIndent(line) + "}";
			return;
		case BlockStatement.End:
			// End becomes a process exit with code 1.
			line = StringUtils.GetIndent(line) + "System.Environment.Exit(1)";
			return;
		case BlockStatement.EndTry:
			needsSemicolon = false;
			line = StringUtils.GetIndent(line) + "}";
			state.Scopes.Pop();
			// End Try pops the return-path level opened by Try. When tracking was turned off by
			// Finally but had been on before, that level is still popped.
			if (state.TrackReturns) {
				state.ReturnPaths.Pop();
			} else if (state.Blocks.Count > 0) {
				BlockInfo tryBlock = state.Blocks[state.Blocks.Count - 1];
				if (tryBlock.HasFinally && tryBlock.SavedTrackReturns)
					state.ReturnPaths.Pop();
			}
			closedBlock = BlockKind.TryBlock;
			return;
		case BlockStatement.EndWhile:
			needsSemicolon = false;
			line = StringUtils.GetIndent(line) + "}";
			state.Scopes.Pop();
			closedBlock = BlockKind.WhileBlock;
			return;
		// Exit For, Do, While and Try become "break" unless StatementConverter emits something
		// else, such as a jump out of nested blocks.
		case BlockStatement.ExitFor:
			if (!StatementConverter.ConvertExit(ref line, state, BlockKind.ForBlock, VBKeywords.ExitFor))
				line = StringUtils.GetIndent(line) + "break";
			return;
		case BlockStatement.ExitDo:
			if (!StatementConverter.ConvertExit(ref line, state, BlockKind.DoBlock, VBKeywords.ExitDo))
				line = StringUtils.GetIndent(line) + "break";
			return;
		case BlockStatement.ExitWhile:
			if (!StatementConverter.ConvertExit(ref line, state, BlockKind.WhileBlock, VBKeywords.ExitWhile))
				line = StringUtils.GetIndent(line) + "break";
			return;
		case BlockStatement.ExitTry:
			if (!StatementConverter.ConvertExit(ref line, state, BlockKind.TryBlock, VBKeywords.ExitTry))
				line = StringUtils.GetIndent(line) + "break";
			return;
		case BlockStatement.ExitSelect:
			// In a Select converted to if/else, an Exit Select directly before the next Case, Case
			// Else or End Select is a no-op and is skipped. Anywhere else it needs manual work, so
			// a message is added.
			if (state.SelectBlocks.Count > 0 && state.SelectBlocks.Peek().AsIf) {
				int nextCode = LineScanner.NextCodeLine(lines, index + 1, true);
				if (nextCode > -1) {
					if (StringUtils.StartsWithToken(lines[nextCode], 0, VBKeywords.Case, true, false, true) || StringUtils.StartsWithToken(lines[nextCode], 0, VBKeywords.CaseElse, true, false, true) || StringUtils.StartsWithToken(lines[nextCode], 0, VBKeywords.EndSelect, true, false, true)) {
						skipLine = true;
						return;
					}
				}
				Messages.Add(MessageKind.ExitSelectMustBeManuallyConverted);
				return;
			}
			if (!StatementConverter.ConvertExit(ref line, state, BlockKind.SelectBlock, VBKeywords.ExitSelect))
				line = StringUtils.ReplaceFirst(line, VBKeywords.ExitSelect, "break", false, false, true);
			return;
		case BlockStatement.ContinueFor:
			if (!StatementConverter.ConvertContinue(ref line, state, BlockKind.ForBlock, VBKeywords.ContinueFor))
				line = StringUtils.GetIndent(line) + "continue";
			return;
		case BlockStatement.ContinueDo:
			if (!StatementConverter.ConvertContinue(ref line, state, BlockKind.DoBlock, VBKeywords.ContinueDo))
				line = StringUtils.GetIndent(line) + "continue";
			return;
		case BlockStatement.ContinueWhile:
			if (!StatementConverter.ConvertContinue(ref line, state, BlockKind.WhileBlock, VBKeywords.ContinueWhile))
				line = StringUtils.GetIndent(line) + "continue";
			return;
		case BlockStatement.Stop:
			line = StringUtils.GetIndent(line) + "System.Diagnostics.Debugger.Break()";
			return;
		case BlockStatement.Resume:
			Messages.Add(MessageKind.ResumeStatementNotConverted);
			needsSemicolon = false;
			return;
		case BlockStatement.ResumeNext:
			Messages.Add(MessageKind.ResumeNextStatementNotConverted);
			needsSemicolon = false;
			return;
		case BlockStatement.OnErrorResumeNext:
			Messages.Add(MessageKind.OnErrorResumeNextStatementNotConverted);
			needsSemicolon = false;
			return;
		case BlockStatement.OnErrorGotoMinusOne:
			Messages.Add(MessageKind.OnErrorGotoNegativeOneNotConverted);
			needsSemicolon = false;
			return;
		case BlockStatement.EndSelect:
			needsSemicolon = false;
			line = StringUtils.GetIndent(line) + "}";
			closedBlock = BlockKind.SelectBlock;
			if (state.SelectBlocks.Count > 0) {
				// End Select pops the scope and return level unless the Select was already
				// converted. A switch adds its final break, and for sections with braces the
				// previous brace is closed as well.
				if (!state.SelectBlocks.Peek().Converted) {
					state.Scopes.Pop();
					if (state.TrackReturns)
						state.ReturnPaths.Pop();
				}
				if (!state.SelectBlocks.Peek().AsIf) {
					if (!state.SelectBlocks.Peek().Converted)
						closeSelect = true;
					if (state.SelectBlocks.Peek().HasBraces)
						closePrevious = true;
				}
				state.SelectBlocks.Pop();
			}
			return;
		case BlockStatement.EndUsing:
			needsSemicolon = false;
			line = StringUtils.GetIndent(line) + "}";
			state.Scopes.Pop();
			closedBlock = BlockKind.UsingBlock;
			return;
		case BlockStatement.EndWith:
			if (state.WithTargets.Count > 0)
				state.WithTargets.Pop();
			line = "ignore";
			skipLine = true;
			return;
		case BlockStatement.EndSyncLock:
			line = StringUtils.GetIndent(line) + "}";
			needsSemicolon = false;
			closedBlock = BlockKind.SyncLockBlock;
			return;
		// Try opens its own scope and a return-path level that starts false; Finally ends the
		// try's scope.
		case BlockStatement.Try:
			line = StringUtils.GetIndent(line) + "try";
			openBrace = true;
			needsSemicolon = false;
			state.InMethodBody = true;
			state.Scopes.Push();
			if (state.TrackReturns)
				state.ReturnPaths.Push(false);
			state.Blocks.Add(new BlockInfo(BlockKind.TryBlock));
			return;
		case BlockStatement.Finally:
			line = StringUtils.GetIndent(line) + "finally";
			closePrevious = true;
			openBrace = true;
			needsSemicolon = false;
			// Returns inside a finally are not tracked: the current setting is saved in the try
			// block and restored by MainPass when the block closes.
			if (state.Blocks.Count > 0)
				state.Blocks[state.Blocks.Count - 1].BeginFinally(state.TrackReturns);
			state.TrackReturns = false;
			state.Scopes.Pop();
			state.Scopes.Push();
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// Writes a type's body opening and clears the header flags. The pending suffix and comment go
	/// on the header line, followed by the brace and the buffered header text. When instance data
	/// must be initialized, it declares the flag field (except in designer forms), and it can add a
	/// constructor for designer types or for types with no constructor. When the flag was added,
	/// init lines are inserted into the source and the index is stepped back one, so restart makes
	/// the caller run the loop again from there.
	/// </summary>
	private static void OpenTypeBody(StringBuilder output, List<string> lines, ref int index, ConversionState state, out bool restart) {
		state.InClassHeader = false;
		state.InStructureHeader = false;
		TypeContext.Instance.HasBaseList = false;
		restart = false;
		string indent = StringUtils.GetIndent(state.PreviousLine);
		if (state.PendingHeaderSuffix.Length > 0) {
			output.Append(state.PendingHeaderSuffix);
			state.PendingHeaderSuffix = "";
		}
		if (state.PendingComment.Length > 0) {
			output.Append(" " + CommentUtils.CommentPrefix + state.PendingComment);
			state.PendingComment = "";
		}
		output.Append("\r\n" + indent + "{");
		output.Append(state.PendingHeaderText);
		state.PendingHeaderText = "";
		bool addInitFlag = MemberRegistry.Instance.NeedsInstanceInit && !MemberRegistry.Instance.DeclaresInstanceInitFlag && !IsDesignerForm();
		if (addInitFlag) {
			output.Append("\r\n" + indent + Format.Indent + "private bool InstanceDataInitialized = false;");
			output.Append("\r\n");
		}
		if (!IsDesignerForm()) {
			string constructor = "";
			int initializeLine;
			if (!MemberRegistry.Instance.HasConstructor && MemberRegistry.Instance.IsDesignerType && !BlockFinder.Find(lines, "InitializeComponent()", Scope.ClassLevel, index, false, true, out initializeLine, "")) {
				constructor = indent + Format.Indent + "public " + TypeContext.Instance.GetCurrentTypeName() + "()\r\n" + indent + Format.Indent + "{";
				if (MemberRegistry.Instance.NeedsInstanceInit) {
					AddInstanceInitCheck(ref constructor, indent);
					constructor += "\r\n";
				}
				constructor = constructor + "\r\n" + indent + Format.Indent + Format.Indent + "InitializeComponent();\r\n" + indent + Format.Indent + "} //DorbevoTempFlag_" + Initializers.ConstructorFlag + TypeContext.Instance.TypeKey + "\r\n";
				MarkConstructorAdded();
			} else if (MemberRegistry.Instance.NeedsInstanceInit && MemberRegistry.Instance.ConstructorCount == 0) {
				constructor = indent + Format.Indent + "public " + TypeContext.Instance.GetCurrentTypeName() + "()\r\n" + indent + Format.Indent + "{";
				AddInstanceInitCheck(ref constructor, indent);
				constructor = constructor + "\r\n" + indent + Format.Indent + "} //DorbevoTempFlag_" + Initializers.ConstructorFlag + TypeContext.Instance.TypeKey + "\r\n";
				MarkConstructorAdded();
			}
			if (constructor.Length > 0)
				output.Append("\r\n" + constructor);
		}
		if (addInitFlag) {
			MemberRegistry.Instance.InsertInstanceInit(lines, index);
			index = index - 1;
			restart = true;
		}
	}

	private static void MarkConstructorAdded() {
		FormInfo form = MemberRegistry.Instance.CurrentForm;
		if (form != null)
			form.MarkConstructorAdded();
	}

	/// <summary>
	/// Gets the parameter name from an accessor's parenthesized list, for example "Set(ByVal v As
	/// Integer)" gives "v", and gives an empty string when there are no parentheses.
	/// </summary>
	private static string GetAccessorParameter(string line) {
		int open = line.IndexOf('(');
		if (open > -1)
			return LineClassifier.GetParameterName(Brackets.InnerAt(line, open));
		return "";
	}

	/// <summary>
	/// Convert.ToString calls whose single argument is typed as Char (through a member access) have
	/// the method name replaced by "new string", so the call becomes a string constructor.
	/// </summary>
	private static void ConvertCharToString(ref string line) {
		if (line.IndexOf('(') == -1 || line.IndexOf('.') == -1)
			return;
		foreach (string methodName in ConvertToStringNames) {
			int pos = -1;
			while ((pos = StringUtils.IndexOfWord(line, methodName, pos + 1, true)) > -1) {
				if (App.CancelRequested)
					return;
				if (StringUtils.NextNonSpaceChar(line, pos + methodName.Length) == '(') {
					int open = line.IndexOf('(', pos);
					int close = Brackets.FindClosing(line, open);
					string argumentType, argumentName, argumentMember;
					if (close > -1 && ExpressionTyper.TryGetType(Brackets.Inner(line, open, close), out argumentType, out argumentName, out argumentMember, false, false) && ExpressionTyper.GetPrimitive(argumentType) == PrimitiveType.Char && argumentMember.Length > 0)
						line = TextUtils.ReplaceAt(line, pos, methodName.Length, "new string");
				}
			}
		}
	}

	/// <summary>
	/// Splits consecutive attribute groups, for example "[A] [B]" gives "[A]" and "[B]". It stops
	/// at the first group not followed by '[', and returns null on cancellation or on an unclosed
	/// bracket.
	/// </summary>
	private static List<string> SplitAttributes(string attributes) {
		List<string> result = new List<string>();
		int open = -1;
		while ((open = attributes.IndexOf('[', open + 1)) > -1) {
			if (App.CancelRequested)
				return null;
			int close = Brackets.FindClosing(attributes, open);
			if (close == -1)
				return null;
			result.Add(attributes.Substring(open, 1 + close - open));
			if (close + 1 == attributes.Length || StringUtils.NextNonSpaceChar(attributes, close + 1) != '[')
				break;
			open = close;
		}
		return result;
	}

	internal sealed partial class ConversionState {
		/// <summary>
		/// MemberwiseClone copies the value and string fields. Each collection and nested tracker
		/// is then replaced by a copy, element-wise deep for blocks, selects and static locals, so
		/// a fragment pass cannot change the original state.
		/// </summary>
		public LineConverter.ConversionState DeepCopy {
			get {
				LineConverter.ConversionState copy = (LineConverter.ConversionState) MemberwiseClone();
				copy.Method = this.Method.DeepCopy;
				copy.Replacements = 
					CollectionCopy.Copy<string, string>(this.Replacements);
				copy.MethodFrames = 
					CollectionCopy.Copy<MethodFrame>(this.MethodFrames);
				copy.InfiniteDoLoops = 
					CollectionCopy.Copy<bool>(this.InfiniteDoLoops);
				copy.InterfaceEvents = 
					CollectionCopy.Copy<string>(this.InterfaceEvents);
				copy.Scopes = this.Scopes.DeepCopy;
				copy.Blocks = 
					CollectionCopy.Copy<BlockInfo>(this.Blocks, (block) => block.DeepCopy);
				copy.SelectBlocks = 
					CollectionCopy.Copy<SelectInfo>(this.SelectBlocks, (select) => select.DeepCopy);
				copy.StaticLocals = 
					CollectionCopy.Copy<StaticLocal>(this.StaticLocals, (local) => local.DeepCopy);
				copy.Imports = this.Imports.DeepCopy;
				copy.ReturnPaths = this.ReturnPaths.DeepCopy;
				copy.ErrorHandling = this.ErrorHandling.DeepCopy;
				copy.WithTargets = 
					CollectionCopy.Copy<string>(this.WithTargets);
				return copy;
			}
		}

		/// <summary>
		/// Context of the member being converted; it is replaced with a fresh instance at each
		/// method header and method end.
		/// </summary>
		public MethodContext Method = new MethodContext();
		public bool OptionsHandled;
		/// <summary>
		/// Output offset where method-body content starts, or -1 when not inside a body.
		/// </summary>
		public int BodyStartIndex = -1;
		public Dictionary<string, string> Replacements = new Dictionary<string, string>();
		public PrimitiveType EnumBaseType;
		public int MethodCounter;
		public Stack<MethodFrame> MethodFrames = new Stack<MethodFrame>();
		public string CustomEventName = "";
		public string AccessorParameter = "";
		/// <summary>
		/// One entry per open Do: true for a bare Do, which closes as "} while (true);", and false
		/// for Do While or Do Until.
		/// </summary>
		public Stack<bool> InfiniteDoLoops = new Stack<bool>();
		public int TempCounter;
		/// <summary>
		/// True between a Select line and its first Case, so that Case does not close a previous
		/// branch.
		/// </summary>
		public bool SelectJustStarted;
		public bool NamespaceWritten;
		/// <summary>
		/// Header text such as constraints, held until the Inherits and Implements lines have been
		/// appended.
		/// </summary>
		public string PendingHeaderSuffix = "";
		/// <summary>
		/// Trailing comment of a header line, held until the header's last line has been written.
		/// </summary>
		public string PendingComment = "";
		public List<string> InterfaceEvents = new List<string>();
		public bool HasStaticImports;
		public bool InGlobalNamespace;
		/// <summary>
		/// Converted text of the last emitted code line; it supplies the indent for deferred
		/// braces.
		/// </summary>
		public string PreviousLine = "";
		public ScopeTracker Scopes = new ScopeTracker();
		public List<BlockInfo> Blocks = new List<BlockInfo>();
		public bool IsDllImport;
		public bool HasExplicitNamespace;
		public bool IsPartialMethod;
		/// <summary>
		/// True while a braced root namespace written by WriteNamespace is open; MainPass then
		/// indents lines and closes the brace at the end of the file.
		/// </summary>
		public bool NamespaceOpen;
		public Stack<SelectInfo> SelectBlocks = new Stack<SelectInfo>();
		public List<StaticLocal> StaticLocals = new List<StaticLocal>();
		/// <summary>
		/// Whether return paths are tracked in the current function or getter; turned off inside
		/// Finally blocks.
		/// </summary>
		public bool TrackReturns;
		public ImportTracker Imports = new ImportTracker();
		public ReturnTracker ReturnPaths = new ReturnTracker();
		public OnErrorConverter ErrorHandling = new OnErrorConverter();
		public bool InClassHeader;
		public bool InCustomEvent;
		public bool InEnum;
		/// <summary>
		/// Comment and blank lines buffered while a header is pending, written after the body
		/// brace.
		/// </summary>
		public string PendingHeaderText = "";
		public bool InInterfaceHeader;
		public bool InMethodBody;
		public bool InStructureHeader;
		/// <summary>
		/// Targets of the open With blocks, innermost on top, used to qualify leading-dot member
		/// accesses.
		/// </summary>
		public Stack<string> WithTargets = new Stack<string>();
	}

	/// <summary>
	/// Both the unqualified and the System-qualified spelling are checked by ConvertCharToString.
	/// </summary>
	private static readonly List<string> ConvertToStringNames = new List<string> { "Convert.ToString", "System.Convert.ToString" };
}
