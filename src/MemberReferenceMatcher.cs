internal static partial class MemberReferenceMatcher
{
	/// <summary>
	/// Returns true when the text at position is a usable reference to the member, with start at
	/// the beginning of any qualifier and end just past the name, its call parentheses or whatever
	/// FindMemberEnd takes in. Start, end and suffix are meaningful only on a true result, because
	/// some false returns leave end already set. The qualifier is assigned on every path, including
	/// early returns, so callers can always read it.
	/// </summary>
	public static bool IsMemberReference(string line, string memberName, int position, ReplacementScope scope, bool isStatic, string declaringType, bool isGeneric, string baseTypes, out string qualifier, out string suffix, string currentClass, out int start, out int end, MemberDescriptor member, bool allowArguments, bool checkAssignment, CodeOrigin origin, bool rejectArguments = false)
	{
		suffix = "";
		start = -1;
		end = -1;
		bool isQualified;
		// Global scope only accepts qualified occurrences; a bare name there is rejected before
		// any other work.
		if (IdentifierHelper.IsQualified(line, position))
		{
			qualifier = QualifierParser.GetQualifier(line, position);
			isQualified = true;
		}
		else
		{
			if (scope == ReplacementScope.Global)
			{
				qualifier = "";
				return false;
			}
			qualifier = "";
			isQualified = false;
		}
		// Context filters run before any end position is computed, so a rejected occurrence costs
		// no bracket scanning.
		if (IsExcludedOccurrence(line, position, memberName, qualifier, false, allowArguments, checkAssignment, origin, scope, member, isStatic, rejectArguments))
		{
			return false;
		}
		// For non-indexer methods, the end covers the argument list. For example, with
		// MaxParameters 0, "Foo()" at 0 gives parenIndex 3 and end 5. "Foo(x)" with MaxParameters
		// 0 keeps end at 3, so only the name is matched.
		if (member != null && member.IsMethod && !member.IsIndexer)
		{
			if (position + memberName.Length < line.Length && TextHelper.NextNonSpaceChar(line, position + memberName.Length) == '(')
			{
				int parenIndex = line.IndexOf('(', position + memberName.Length);
				if (member != null && member.MaxParameters == 0)
				{
					if (TextHelper.NextNonSpaceChar(line, parenIndex + 1) == ')')
					{
						end = 1 + line.IndexOf(')', parenIndex + 1);
					}
					else
					{
						end = position + memberName.Length;
					}
				}
				else
				{
					// If the closing search gives -1, end becomes 0, which is never past the
					// position, so an unbalanced call is rejected.
					end = 1 + BracketHelper.FindClosing(line, parenIndex, BracketKind.Round);
					if (end <= position)
					{
						return false;
					}
				}
			}
			else
			{
				end = position + memberName.Length;
			}
		}
		else
		{
			// Fields, properties and indexers take their end and any trailing suffix from
			// FindMemberEnd; a result not past the position means no member text was found.
			end = ExpressionParser.FindMemberEnd(line, memberName, position, false, out suffix);
			if (end <= position)
			{
				return false;
			}
		}
		// Qualifiers are only checked against the declaring type in ClassLevel and Global scopes,
		// and constructors skip the check entirely.
		if (isQualified)
		{
			if (member == null || !member.IsConstructor)
			{
				if (scope == ReplacementScope.ClassLevel || scope == ReplacementScope.Global)
				{
					if (qualifier.Length == 0)
					{
						return false;
					}
					// Without a declaring type, the only test is whether the qualifier is a
					// tracked local variable; with one, the type hierarchy decides.
					if (declaringType.Length == 0)
					{
						if (IsLocalQualifier(line, qualifier, memberName, position))
						{
							return false;
						}
					}
					else if (IsQualifierMismatch(scope, declaringType, isGeneric, baseTypes, isStatic, qualifier, currentClass, origin, (member == null) ? "" : member.GenericArguments))
					{
						return false;
					}
				}
			}
			// Start moves back to the beginning of the qualifier so that a replacement covers the
			// whole "qualifier.name" text.
			start = TextMatching.FindQualifierStart(line, qualifier, position - 1);
		}
		else
		{
			start = position;
		}
		return true;
	}

	/// <summary>
	/// Mirrors IsMemberReference for type names, but Global scope rejects both qualified and
	/// unqualified occurrences. The end is always just past the name and never includes arguments.
	/// </summary>
	public static bool IsTypeReference(string line, string typeName, int position, ReplacementScope scope, bool isStatic, string declaringType, bool isGeneric, string baseTypes, out string qualifier, string currentClass, out int start, out int end, bool allowArguments, bool checkAssignment, CodeOrigin origin)
	{
		start = -1;
		end = -1;
		bool isQualified;
		if (IdentifierHelper.IsQualified(line, position))
		{
			if (scope == ReplacementScope.Global)
			{
				qualifier = "";
				return false;
			}
			qualifier = QualifierParser.GetQualifier(line, position);
			isQualified = true;
		}
		else
		{
			if (scope == ReplacementScope.Global)
			{
				qualifier = "";
				return false;
			}
			qualifier = "";
			isQualified = false;
		}
		// A null member together with isTypeReference set to true selects the type-specific
		// branches of the exclusion filters.
		if (IsExcludedOccurrence(line, position, typeName, qualifier, true, allowArguments, checkAssignment, origin, scope, null, isStatic, false))
		{
			return false;
		}
		if (isQualified)
		{
			if (scope == ReplacementScope.ClassLevel || scope == ReplacementScope.Global)
			{
				if (qualifier.Length == 0)
				{
					return false;
				}
				if (declaringType.Length == 0)
				{
					if (IsLocalQualifier(line, qualifier, typeName, position))
					{
						return false;
					}
				}
				else if (IsQualifierMismatch(scope, declaringType, isGeneric, baseTypes, isStatic, qualifier, currentClass, origin, ""))
				{
					return false;
				}
			}
			start = TextMatching.FindQualifierStart(line, qualifier, position - 1);
		}
		else
		{
			start = position;
		}
		end = position + typeName.Length;
		return true;
	}

	/// <summary>
	/// Runs an ordered chain of filters over one occurrence and returns true as soon as any says
	/// the text is not a reference. The filters look at what follows the name, assignment position,
	/// qualifier and preceding keyword, declaration shapes, typeof-like contexts, and finally
	/// argument counts and assignments to the member. The line parameter is a local copy, so
	/// removing generic arguments here does not affect the caller.
	/// </summary>
	public static bool IsExcludedOccurrence(string line, int position, string name, string qualifier, bool isTypeReference, bool allowArguments, bool checkAssignment, CodeOrigin origin, ReplacementScope scope, MemberDescriptor member, bool isStatic, bool rejectArguments = false)
	{
		int nameEnd = position + name.Length;
		char nextChar;
		if (nameEnd < line.Length)
		{
			nextChar = TextHelper.NextNonSpaceChar(line, nameEnd);
			// Generic arguments after a name exclude it for types and methods. For other members
			// the angle group is cut from the local line so later checks see what follows it; for
			// example "Items<int> = x" becomes "Items = x" with nextChar '='.
			if (nextChar == '<')
			{
				int angleStart = line.IndexOf('<', nameEnd);
				int angleEnd = BracketHelper.FindClosingAngle(line, angleStart);
				if (angleEnd > -1)
				{
					if (member == null || member.IsMethod)
					{
						return true;
					}
					line = line.Remove(angleStart, 1 + angleEnd - angleStart);
					nextChar = TextHelper.NextNonSpaceChar(line, nameEnd);
				}
			}
			else if (nextChar == '(')
			{
				// The VB "(Of ...)" form of type arguments gets the same treatment as angle
				// brackets.
				if (TextHelper.StartsWithWord(line.Substring(nameEnd).TrimStart(new char[0]), "(Of ", false, false))
				{
					if (member == null || member.IsMethod)
					{
						return true;
					}
					int parenStart = line.IndexOf('(', nameEnd);
					int parenEnd = BracketHelper.FindClosing(line, parenStart, BracketKind.Round);
					if (parenEnd > -1)
					{
						line = line.Remove(parenStart, 1 + parenEnd - parenStart);
						nextChar = TextHelper.NextNonSpaceChar(line, nameEnd);
					}
				}
			}
			else if (nextChar == ':' && TextMatching.StartsWith(line.Substring(nameEnd).TrimStart(new char[0]), ":="))
			{
				return true;
			}
		}
		else
		{
			nextChar = '\0';
		}
		// With checkAssignment, only right-hand-side occurrences survive. Outside VB input, a type
		// left of '=' is excluded unless '=' or ',' follows it; with no '=' on the line it must
		// end the line or precede ';' or ','. For example, "Foo x = 1" at 0 is excluded because
		// nextChar is 'x'.
		if (checkAssignment)
		{
			int equalsIndex = TextHelper.IndexOfOutsideStrings(line, '=', 0);
			if (isTypeReference)
			{
				if (App.InputLanguage != CodeLanguage.VBCode)
				{
					if (equalsIndex > -1)
					{
						if (position < equalsIndex && nextChar != '=' && nextChar != ',')
						{
							return true;
						}
					}
					else if (nextChar != '\0' && nextChar != ';' && nextChar != ',')
					{
						return true;
					}
				}
			}
			else if (equalsIndex == -1 || position < equalsIndex)
			{
				return true;
			}
		}
		bool hasQualifier;
		int qualifierStart;
		string precedingWord;
		// With a qualifier, the preceding word is read only for constructors, where it is needed
		// to check for "new". Positions 0 and 1 leave no room for a preceding word.
		if (position > 1)
		{
			hasQualifier = (qualifier.Length > 0);
			if (hasQualifier)
			{
				qualifierStart = TextMatching.FindQualifierStart(line, qualifier, position - 1);
				if (!hasQualifier || (member != null && member.IsConstructor))
				{
					precedingWord = IdentifierHelper.GetLastWord(line.Substring(0, qualifierStart));
				}
				else
				{
					precedingWord = "";
				}
				// The first-character test is a cheap gate before the string comparisons. "System"
				// itself is always excluded, while "System." prefixes are excluded only for code
				// that is not of system-assembly origin.
				if (qualifier[0] == 'S')
				{
					if (qualifier == "System")
					{
						return true;
					}
					if (origin != CodeOrigin.SystemAssemblyCode && qualifier.IndexOf('.') > -1 && TextMatching.StartsWith(qualifier, "System."))
					{
						return true;
					}
				}
			}
			else
			{
				hasQualifier = false;
				precedingWord = IdentifierHelper.GetLastWord(line.Substring(0, position));
				qualifierStart = position;
			}
		}
		else
		{
			hasQualifier = false;
			precedingWord = "";
			qualifierStart = position;
		}
		// A constructor must follow "new", or be this, super or base at the start of the trimmed
		// line as a chained call. For example, "base(x)" at line start passes, but "x = base(y)"
		// does not.
		if (member != null && member.IsConstructor)
		{
			if (precedingWord.Length == 0)
			{
				if (name == "this" || name == "super" || name == "base")
				{
					if (!TextMatching.StartsWith(line.TrimStart(new char[0]), name))
					{
						return true;
					}
				}
				else
				{
					return true;
				}
			}
			else if (precedingWord != Keywords.New)
			{
				return true;
			}
		}
		// Keyword-preceded, unqualified names are filtered here. "new" before a non-constructor
		// means object creation, while modifiers, "as" and the like mark a declaration or type
		// position.
		if (precedingWord.Length > 0 && !hasQualifier)
		{
			if (KeywordHelper.IsKeyword(precedingWord))
			{
				if ((member == null || !member.IsConstructor) && precedingWord == Keywords.New)
				{
					return true;
				}
				switch (precedingWord)
				{
				case "private":
				case "public":
				case "protected":
				case "internal":
				case "static":
				case "const":
				case "abstract":
					return true;
				default:
					if (precedingWord == "readonly" || precedingWord == "as" || precedingWord == "sealed" || precedingWord == "override")
					{
						return true;
					}
					break;
				}
			}
			// AddressOf and Of, matched case-insensitively, put the name in VB delegate or
			// type-argument positions.
			if (TextHelper.EqualsIgnoreCase(precedingWord, "addressof"))
			{
				return true;
			}
			if (TextHelper.EqualsIgnoreCase(precedingWord, "of"))
			{
				return true;
			}
			// After Is or IsNot, a name whose text at the position differs from name is excluded
			// when a TypeOf keyword appears earlier on the line.
			if (TextHelper.EqualsIgnoreCase(precedingWord, "is") || TextHelper.EqualsIgnoreCase(precedingWord, "isnot"))
			{
				string actualName = line.Substring(position, name.Length);
				if (actualName != name)
				{
					int typeOfIndex = TextHelper.IndexOfKeyword(line, Keywords.TypeOf, 0, false, false);
					if (typeOfIndex > -1 && typeOfIndex < position)
					{
						return true;
					}
				}
			}
		}
		if (!hasQualifier)
		{
			// Types, methods and members needing no arguments get the declaration and context
			// checks below when they appear without a qualifier.
			if (isTypeReference || (member != null && member.IsMethod) || (member != null && member.MinParameters == 0))
			{
				if (position > 1 && DeclarationHelper.IsDeclaredName(line, name, position))
				{
					return true;
				}
				if (position > 2)
				{
					char previousChar = TextHelper.PreviousNonSpaceChar(line, position - 1);
					if (previousChar != '=')
					{
						// A type right after "using(" or "foreach (" is the declared type of the
						// statement's variable.
						if (isTypeReference && previousChar == '(')
						{
							string textBefore = line.Substring(0, position).TrimEnd(new char[0]);
							if (TextHelper.EndsWithWord(textBefore, Keywords.Using + "(", false, false))
							{
								return true;
							}
							if (TextHelper.EndsWithWord(textBefore, "foreach (", false, false))
							{
								return true;
							}
						}
					}
					else
					{
						// A name used as the right operand of == or != is excluded when the left
						// side is the TypeOf keyword followed by one identifier, as in "TypeOf x
						// == Name".
						string textBefore = line.Substring(0, position).TrimEnd(new char[0]);
						if (TextMatching.EndsWith(textBefore, "==") || TextMatching.EndsWith(textBefore, "!="))
						{
							int typeOfIndex = TextHelper.IndexOfKeyword(textBefore, Keywords.TypeOf, 0, false, false);
							if (typeOfIndex > -1)
							{
								// LastIndexOf('=') finds the second character of the two-character
								// operator, so subtracting 1 gives its first character.
								int operatorStart = textBefore.LastIndexOf('=') - 1;
								string leftSide = textBefore.Substring(0, operatorStart).TrimEnd(new char[0]);
								if (IdentifierHelper.IsIdentifier(leftSide.Substring(typeOfIndex + Keywords.TypeOf.Length).Trim()))
								{
									return true;
								}
							}
						}
					}
				}
				if (nameEnd < line.Length)
				{
					// A name inside angle brackets that directly follows '<' or ',' is a generic
					// type argument.
					if (nextChar == '>' || nextChar == ',' || nextChar == '<')
					{
						if (line.IndexOf('<') > -1 && position > 0 && BracketHelper.IsInside(line, position, BracketKind.Angle))
						{
							char charBefore = TextHelper.PreviousNonSpaceChar(line, position - 1);
							if (charBefore == '<' || charBefore == ',')
							{
								return true;
							}
						}
					}
					else if (nextChar == ')' && position > 0)
					{
						char charBefore = TextHelper.PreviousNonSpaceChar(line, position - 1);
						if (charBefore == '(')
						{
							int closeIndex = line.IndexOf(')', nameEnd);
							if (closeIndex + 1 < line.Length && IdentifierHelper.IsIdentifierStart(TextHelper.NextNonSpaceChar(line, closeIndex + 1)))
							{
								string wordAfter = IdentifierHelper.GetFirstWord(line.Substring(closeIndex + 1));
								if (!KeywordHelper.IsKeyword(wordAfter) && !KeywordHelper.IsTypeKeyword(wordAfter))
								{
									return true;
								}
							}
						}
					}
				}
				if (position > 1)
				{
					if (App.OutputLanguage == CodeLanguage.CSharpCode || App.InputLanguage == CodeLanguage.CSharpCode)
					{
						// A member access such as ".typeof(" or ".GetType(" is kept apart from the
						// bare operator by the extra EndsWith test.
						if (TextHelper.PreviousNonSpaceChar(line, position - 1) == '(' && TextMatching.EndsWith(line.Substring(0, position), "typeof(") && !TextMatching.EndsWith(line.Substring(0, position), ".typeof("))
						{
							return true;
						}
					}
					if (App.OutputLanguage == CodeLanguage.VBCode || App.InputLanguage == CodeLanguage.VBCode)
					{
						if (TextHelper.PreviousNonSpaceChar(line, position - 1) == '(' && TextMatching.EndsWith(line.Substring(0, position), "GetType(") && !TextMatching.EndsWith(line.Substring(0, position), ".GetType("))
						{
							return true;
						}
					}
					if (App.OutputLanguage == CodeLanguage.JavaCode || App.InputLanguage == CodeLanguage.JavaCode)
					{
						if (nameEnd < line.Length && line[nameEnd] == '.' && TextMatching.StartsWith(line.Substring(nameEnd), ".class"))
						{
							return true;
						}
					}
					// With no preceding word, a name followed by a space and another word reads as
					// "Type variable" and is excluded, unless that word is an operator of the
					// input language. A space with nothing after it also excludes the name.
					if (precedingWord.Length == 0 && IdentifierHelper.IsSpace(nextChar))
					{
						string nextWord = IdentifierHelper.GetFirstWord(line.Substring(nameEnd));
						if (nextWord.Length == 0)
						{
							return true;
						}
						bool isOperator = false;
						if (App.InputLanguage == CodeLanguage.CSharpCode)
						{
							if (nextWord == "is" || nextWord == "as" || nextWord == "in")
							{
								isOperator = true;
							}
						}
						else if (App.InputLanguage == CodeLanguage.VBCode)
						{
							switch (nextWord)
							{
							case "Is":
							case "IsNot":
							case "Or":
							case "OrElse":
							case "And":
							case "AndAlso":
							case "Then":
							case "In":
							case "As":
								isOperator = true;
								break;
							}
						}
						else if (App.InputLanguage == CodeLanguage.JavaCode)
						{
							if (nextWord == "instanceof" || nextWord == "is")
							{
								isOperator = true;
							}
						}
						// Is, IsNot and DorbevoIntDiv count as operators whatever the input
						// language is.
						if (!isOperator)
						{
							if (nextWord == "Is" || nextWord == "IsNot")
							{
								isOperator = true;
							}
							else if (nextWord == "DorbevoIntDiv")
							{
								isOperator = true;
							}
						}
						if (!isOperator)
						{
							return true;
						}
					}
				}
			}
		}
		// A type followed by '(' is excluded when arguments are not allowed. With allowed,
		// non-empty arguments, it is also excluded when the span from the qualifier start to the
		// end of the bracket chain is as long as the trimmed line.
		if (isTypeReference && nextChar == '(')
		{
			if (!allowArguments)
			{
				return true;
			}
			if (allowArguments)
			{
				int argsStart = line.IndexOf('(', position);
				int argsEnd = BracketHelper.FindClosing(line, argsStart, BracketKind.Round);
				if (argsEnd > -1 && BracketHelper.GetContents(line, argsStart, argsEnd).Trim().Length > 0)
				{
					int chainEnd = BracketHelper.FindChainEnd(line, argsStart, BracketKind.Round);
					if (line.Substring(qualifierStart, 1 + chainEnd - qualifierStart).Length == line.Trim().Length)
					{
						return true;
					}
				}
			}
		}
		// In ClassLevel scope, an unqualified name that the registry knows as a type is left
		// alone.
		if (!hasQualifier && scope == ReplacementScope.ClassLevel && TypeRegistry.IsKnownType(name))
		{
			return true;
		}
		if (member != null)
		{
			if (qualifierStart > 0)
			{
				// For plain fields and properties, text before the qualifier is only accepted
				// when, with spaces removed, it is exactly "for(".
				if (!member.IsMethod && !member.IsExpressionMember && !member.IsConstructor)
				{
					string textBefore = line.Substring(0, qualifierStart).Trim();
					if (textBefore.Length > 0 && (textBefore.IndexOf('(') == -1 || TextMatching.RemoveSpaces(textBefore) != "for("))
					{
						return true;
					}
				}
				if (!member.IsConstructor && TextMatching.EndsWith(line.Substring(0, qualifierStart).TrimEnd(new char[0]), Keywords.New))
				{
					return true;
				}
			}
			if (!member.IsIndexer)
			{
				// Non-empty call arguments are rejected outright by rejectArguments, and a call
				// whose chain fills the whole trimmed line is treated like a standalone statement.
				if (nextChar == '(')
				{
					if (allowArguments)
					{
						int argsStart = line.IndexOf('(', position);
						int argsEnd = BracketHelper.FindClosing(line, argsStart, BracketKind.Round);
						if (argsEnd > -1 && BracketHelper.GetContents(line, argsStart, argsEnd).Trim().Length > 0)
						{
							if (rejectArguments)
							{
								return true;
							}
							int chainEnd = BracketHelper.FindChainEnd(line, argsStart, BracketKind.Round);
							if (line.Substring(qualifierStart, 1 + chainEnd - qualifierStart).Length == line.Trim().Length)
							{
								return true;
							}
						}
					}
				}
				// Without allowArguments, any non-empty parenthesised list after the member
				// excludes it.
				if (nextChar == '(' && !allowArguments)
				{
					int argsStart = line.IndexOf('(', position);
					if (BracketHelper.GetContents(line, argsStart, BracketKind.Round).Trim().Length > 0)
					{
						return true;
					}
				}
				else if (hasQualifier)
				{
					string qualifiedName = line.Substring(qualifierStart, nameEnd - qualifierStart);
					if (TypeRegistry.IsKnownQualifiedType(qualifiedName))
					{
						return true;
					}
				}
				else
				{
					if (TypeRegistry.IsKnownType(name))
					{
						return true;
					}
					if (TypeRegistry.IsKnownGenericType(name, out bool isGenericType))
					{
						return true;
					}
				}
			}
			// Non-methods and indexed methods are excluded when assigned or compared. "Count += 1"
			// and "Count = 1" are always excluded, while "Count == 1" is excluded unless the
			// member is an expression member or an indexed method.
			bool isIndexedMethod = member.IsMethod && member.IsIndexer;
			if (!member.IsMethod || isIndexedMethod)
			{
				if (line.Length > nameEnd)
				{
					string textAfter = line.Substring(nameEnd).Trim();
					if (textAfter.Length >= 2)
					{
						if (textAfter[1] == '=')
						{
							if (textAfter[0] == '=' || textAfter[0] == '!' || textAfter[0] == '<' || textAfter[0] == '>')
							{
								if (!member.IsExpressionMember && !isIndexedMethod)
								{
									return true;
								}
							}
							else
							{
								return true;
							}
						}
						else if (textAfter[0] == '=')
						{
							return true;
						}
					}
					string argumentsText;
					// When an argument list follows, its comma count, split outside brackets, must
					// fit the parameter range. For example, with Min 1 and Max 2, "Item(a, b, c)"
					// gives 3 and is excluded; a param array only checks the lower bound.
					int argumentsStart = QualifierParser.FindArgumentsStart(line, position, name, out argumentsText);
					if (argumentsStart > -1)
					{
						if (member.MaxParameters > 0)
						{
							int argumentsEnd = BracketHelper.FindClosing(line, argumentsStart, BracketKind.Round);
							string arguments = BracketHelper.GetContents(line, argumentsStart, argumentsEnd).Trim();
							int argumentCount;
							if (arguments.Length == 0)
							{
								argumentCount = 0;
							}
							else
							{
								argumentCount = TextHelper.SplitOutsideBrackets(arguments, ',', false).Length;
							}
							if (member.HasParamArray)
							{
								if (argumentCount < member.MinParameters)
								{
									return true;
								}
							}
							else if (argumentCount > member.MaxParameters || argumentCount < member.MinParameters)
							{
								return true;
							}
						}
						// A call result that is immediately dotted into, as in "Item(0).X", is
						// excluded for non-expression members.
						if (!member.IsExpressionMember && !isIndexedMethod)
						{
							int closingIndex = BracketHelper.FindClosing(line, argumentsStart, BracketKind.Round);
							if (closingIndex > -1 && closingIndex + 1 < line.Length && line[closingIndex + 1] == '.')
							{
								return true;
							}
						}
					}
					else
					{
						// With no argument list, members that need arguments are excluded, as are
						// members that are neither expression members nor methods.
						if (member.MinParameters > 0)
						{
							return true;
						}
						if (!member.IsExpressionMember && !member.IsMethod)
						{
							return true;
						}
					}
				}
				else if (member.IsIndexer && member.MinParameters > 0)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Reduces an expression to its final member name and qualifier by peeling trailing layers in
	/// order: ElementAt calls, square-bracket indexes, call parentheses, then generic arguments.
	/// All outputs stay empty or false when the shape is not recognised.
	/// </summary>
	public static void SplitMemberExpression(ref string expression, out string memberName, out string qualifier, out bool isQualified, out bool hadElementAt)
	{
		memberName = "";
		qualifier = "";
		isQualified = false;
		hadElementAt = false;
		expression = expression.Trim();
		if (expression.Length == 0)
		{
			return;
		}
		// ElementAt is stripped first, so its argument list is not mistaken for the member's own
		// call.
		hadElementAt = StripElementAtCall(ref expression);
		char firstChar = expression[0];
		if (!IdentifierHelper.IsIdentifierStart(firstChar) && firstChar != '(')
		{
			return;
		}
		// A leading parenthesised group followed by an identifier has a cast shape, as in
		// "(Foo)bar", and yields no member.
		if (firstChar == '(')
		{
			int closeIndex = BracketHelper.FindClosing(expression, 0, BracketKind.Round);
			if (closeIndex > -1 && closeIndex < expression.Length - 1)
			{
				char afterChar = TextHelper.NextNonSpaceChar(expression, closeIndex + 1);
				if (IdentifierHelper.IsIdentifierStart(afterChar))
				{
					return;
				}
			}
		}
		string trimmed = expression;
		// An index chain starting at 0 means the whole expression is bracketed, so there is no
		// name before it.
		if (trimmed[trimmed.Length - 1] == ']')
		{
			int bracketStart = BracketHelper.FindChainStart(trimmed, trimmed.Length - 1, BracketKind.Square);
			if (bracketStart > 0)
			{
				trimmed = trimmed.Substring(0, bracketStart).TrimEnd(new char[0]);
			}
			else
			{
				return;
			}
		}
		if (trimmed[trimmed.Length - 1] == ')')
		{
			int parenStart = BracketHelper.FindOpening(trimmed, trimmed.Length - 1, BracketKind.Round);
			if (parenStart > 0)
			{
				trimmed = trimmed.Substring(0, parenStart).TrimEnd(new char[0]);
			}
			else
			{
				return;
			}
		}
		// Generic arguments are cut after the call is removed, so "Foo<int>()" ends as "Foo"; VB
		// "(Of T)" groups are cut the same way.
		if (trimmed.Length > 0)
		{
			if (trimmed[trimmed.Length - 1] == '>')
			{
				int angleStart = BracketHelper.FindOpeningAngle(trimmed, trimmed.Length - 1);
				if (angleStart > -1)
				{
					trimmed = trimmed.Substring(0, angleStart).TrimEnd(new char[0]);
				}
			}
			else if (trimmed[trimmed.Length - 1] == ')')
			{
				int parenStart = BracketHelper.FindOpening(trimmed, trimmed.Length - 1, BracketKind.Round);
				if (parenStart > -1 && TextMatching.StartsWith(trimmed.Substring(parenStart), "(Of "))
				{
					trimmed = trimmed.Substring(0, parenStart).TrimEnd(new char[0]);
				}
			}
		}
		int dotIndex = TextHelper.LastIndexOfOutsideBrackets(trimmed, '.', trimmed.Length - 1);
		if (dotIndex > -1)
		{
			// A dotted text that is wholly a known type is returned as the member name, with no
			// qualifier.
			if (TypeRegistry.IsKnownType(trimmed))
			{
				memberName = trimmed;
				return;
			}
			if (QualifierParser.GetLastSegment(trimmed, dotIndex, ParseOptions.None) == trimmed.Substring(dotIndex + 1))
			{
				memberName = IdentifierHelper.CleanIdentifier(trimmed.Substring(dotIndex + 1));
				qualifier = QualifierParser.GetQualifierPart(trimmed, dotIndex, ParseOptions.None);
				if (qualifier.Length > 0)
				{
					// A qualifier shorter than the text before the dot means the parser did not
					// consume all of it, so no member name is reported.
					if (qualifier.Length < trimmed.Substring(0, dotIndex).Length)
					{
						memberName = "";
						return;
					}
					isQualified = true;
					// A qualifier that starts with a parenthesised group followed by more text is
					// reduced to the text after that group.
					if (qualifier[0] == '(' && TextHelper.NextNonSpaceChar(qualifier, 0) != '(')
					{
						int closeIndex = BracketHelper.FindClosing(qualifier, 0, BracketKind.Round);
						if (closeIndex > -1 && closeIndex != qualifier.Length - 1 && closeIndex + 1 < qualifier.Length)
						{
							qualifier = qualifier.Substring(closeIndex + 1).Trim();
							return;
						}
					}
				}
			}
		}
		else if (QualifierParser.GetLastSegment(trimmed, -1, ParseOptions.None) == trimmed)
		{
			memberName = IdentifierHelper.CleanIdentifier(trimmed);
		}
	}

	/// <summary>
	/// Removes a trailing ".ElementAt(...)" or ".ElementAtOrDefault(...)" call, cutting at the
	/// position FindQualifierStart returns for the suffix, and reports whether it did so. The two
	/// suffixes cannot both match, because EndsWith ".ElementAt" fails on text ending "OrDefault".
	/// </summary>
	private static bool StripElementAtCall(ref string expression)
	{
		if (expression.Length > 0 && expression[expression.Length - 1] == ')')
		{
			int openIndex = BracketHelper.FindOpening(expression, expression.Length - 1, BracketKind.Round);
			if (openIndex > -1)
			{
				if (TextMatching.EndsWith(expression.Substring(0, openIndex), ".ElementAt"))
				{
					int length = TextMatching.FindQualifierStart(expression, ".ElementAt", openIndex);
					expression = expression.Substring(0, length);
					return true;
				}
				if (TextMatching.EndsWith(expression.Substring(0, openIndex), ".ElementAtOrDefault"))
				{
					int length = TextMatching.FindQualifierStart(expression, ".ElementAtOrDefault", openIndex);
					expression = expression.Substring(0, length);
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Tests whether the trailing brackets of an expression fit a member of the given kind and
	/// parameter range. isIndexed reports a trailing square index, or a call whose result is
	/// indexed.
	/// </summary>
	public static bool ArgumentsMatch(string expression, MemberKind kind, string name, int maxParameters, int minParameters, bool allowArguments, bool hasParamArray, out bool isIndexed)
	{
		isIndexed = false;
		if (expression.Length == 0)
		{
			return false;
		}
		// A trailing index sets isIndexed even when its chain starts at 0, in which case nothing
		// is trimmed.
		if (expression[expression.Length - 1] == ']')
		{
			int bracketStart = BracketHelper.FindChainStart(expression, expression.Length - 1, BracketKind.Square);
			if (bracketStart > 0)
			{
				expression = expression.Substring(0, bracketStart).TrimEnd(new char[0]);
			}
			isIndexed = true;
		}
		bool endsWithParen = expression[expression.Length - 1] == ')';
		if (endsWithParen)
		{
			int openIndex = BracketHelper.FindOpening(expression, expression.Length - 1, BracketKind.Round);
			if (openIndex == -1)
			{
				return false;
			}
			if (kind == MemberKind.Methods)
			{
				// For methods, "Foo(a)(b)" treats the second group as an index into the result and
				// trims it, unless the earlier group is a VB "(Of ...)" type-argument list.
				if (TextHelper.PreviousNonSpaceChar(expression, openIndex - 1) == ')' && BracketHelper.GetContents(expression, openIndex, expression.Length - 1).Trim().Length > 0)
				{
					int innerClose = expression.LastIndexOf(')', openIndex - 1);
					int innerOpen = BracketHelper.FindOpening(expression, innerClose, BracketKind.Round);
					if (!TextMatching.StartsWith(expression.Substring(innerOpen), "(Of "))
					{
						isIndexed = true;
						expression = expression.Substring(0, openIndex).TrimEnd(new char[0]);
					}
				}
			}
			else if (kind == MemberKind.Fields || kind == MemberKind.Properties)
			{
				// Fields and properties with non-empty parentheses count as indexed and match at
				// once. Empty parentheses fail for fields, while properties go on to the count
				// checks.
				if (BracketHelper.GetContents(expression, openIndex, expression.Length - 1).Trim().Length > 0)
				{
					isIndexed = true;
					return true;
				}
				if (kind == MemberKind.Fields)
				{
					return false;
				}
			}
		}
		if (kind == MemberKind.Methods || kind == MemberKind.Properties)
		{
			if (endsWithParen)
			{
				int openIndex = BracketHelper.FindOpening(expression, expression.Length - 1, BracketKind.Round);
				if (openIndex == -1)
				{
					return false;
				}
				// For a chain such as "Foo(a)(b)", the expression is cut back to its first group.
				// A leading "(Of T)" group is skipped, so "Foo(Of T)(a)" keeps "(a)".
				int chainStart = BracketHelper.FindChainStart(expression, expression.Length - 1, BracketKind.Round);
				if (openIndex != chainStart)
				{
					if (TextMatching.StartsWith(expression.Substring(chainStart), "(Of "))
					{
						int closeIndex = BracketHelper.FindClosing(expression, chainStart, BracketKind.Round);
						if (closeIndex > -1 && TextHelper.NextNonSpaceChar(expression, closeIndex + 1) == '(')
						{
							chainStart = expression.IndexOf('(', closeIndex + 1);
						}
					}
					int chainEnd = BracketHelper.FindClosing(expression, chainStart, BracketKind.Round);
					if (chainEnd > -1)
					{
						expression = expression.Substring(0, chainEnd + 1).TrimEnd(new char[0]);
						openIndex = BracketHelper.FindOpening(expression, expression.Length - 1, BracketKind.Round);
					}
					else
					{
						return false;
					}
				}
				string arguments = BracketHelper.GetContents(expression, openIndex, BracketKind.Round).Trim();
				// Counts the arguments against the range. For example, with Min 1 and Max 2,
				// "Foo()" and "Foo(a, b, c)" both fail, unless a param array is present for the
				// latter. Arguments on a member with no parameters only pass for an indexed
				// property.
				if (arguments.Length == 0)
				{
					if (minParameters > 0)
					{
						return false;
					}
				}
				else if (maxParameters == 0)
				{
					if (!isIndexed || kind != MemberKind.Properties)
					{
						return false;
					}
				}
				else
				{
					string[] parts = TextHelper.SplitOutsideBrackets(arguments, ',', false);
					if (parts.Length < minParameters)
					{
						return false;
					}
					if (parts.Length > maxParameters && !hasParamArray)
					{
						return false;
					}
				}
			}
			else if (kind == MemberKind.Methods && minParameters > 0)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Reports whether the qualifier is a tracked local variable, but only when the name is not
	/// followed by '(' or '=', the name is not ToString or GetEnumerator, and the character two
	/// places before the position is not ')'. Position - 2 is the character before the separator at
	/// position - 1.
	/// </summary>
	private static bool IsLocalQualifier(string line, string qualifier, string name, int position)
	{
		char nextChar;
		if (position + name.Length < line.Length)
		{
			nextChar = TextHelper.NextNonSpaceChar(line, position + name.Length);
		}
		else
		{
			nextChar = '\0';
		}
		switch (nextChar)
		{
		case '(':
		case '=':
			break;
		default:
			if (position > 1)
			{
				if (line[position - 2] != ')' && name != "ToString" && name != "GetEnumerator")
				{
					if (LocalVariableTracker.IsLocalVariable(qualifier))
					{
						return true;
					}
				}
			}
			break;
		}
		return false;
	}

	/// <summary>
	/// Returns true when the qualifier cannot denote the declaring type of the member. An empty
	/// qualifier is always a mismatch, and for static members a qualifier containing ')' is a call
	/// result, not a type name.
	/// </summary>
	public static bool IsQualifierMismatch(ReplacementScope scope, string declaringType, bool isGeneric, string baseTypes, bool isStatic, string qualifier, string currentClass, CodeOrigin origin, string genericArguments)
	{
		if (qualifier.Length == 0)
		{
			return true;
		}
		if (isStatic && TextMatching.Contains(qualifier, ')'))
		{
			return true;
		}
		if (scope == ReplacementScope.ClassLevel)
		{
			// Static members in class scope need the declaring type, this or base, or one of the
			// base types listed in baseTypes separated by ';'. For example, "A;B<T>;" is trimmed
			// and split into "A" and "B<T>".
			if (isStatic)
			{
				if (TypeNameHelper.NamesMatch(qualifier, declaringType))
				{
					return false;
				}
				if (qualifier == Keywords.This || qualifier == Keywords.Base)
				{
					return false;
				}
				if (baseTypes.Length > 0)
				{
					string[] types = TextHelper.SplitOutsideBrackets(baseTypes.Trim(new char[]
					{
						';'
					}), ';', false);
					for (int i = 0; i < types.Length; i++)
					{
						if (TypeNameHelper.NamesMatch(qualifier, types[i]))
						{
							return false;
						}
					}
				}
				return true;
			}
			// Instance members in class scope accept this, base, the object type, or any type the
			// current class inherits from, with generic parameter counts taken into account.
			if (qualifier == Keywords.This || qualifier == Keywords.Base)
			{
				return false;
			}
			string typeName;
			string genericParameters;
			string genericArgs;
			if (TypeNameHelper.TryParseTypeName(qualifier, false, out typeName, out genericParameters, out genericArgs))
			{
				if (TypeNameHelper.NamesMatch(typeName, KnownTypes.ObjectTypeName))
				{
					return false;
				}
				int genericCount = GenericHelper.CountGenericParameters(genericParameters);
				if (TypeHierarchy.InheritsFrom(typeName, genericCount, genericParameters.Length > 0, currentClass, isGeneric))
				{
					return false;
				}
				return true;
			}
			return true;
		}
		else
		{
			// Outside class scope, a static qualifier matches the declaring type directly or
			// through inheritance before the parsed-name checks run.
			if (isStatic)
			{
				if (TypeNameHelper.NamesMatch(qualifier, declaringType))
				{
					return false;
				}
				if (TypeHierarchy.InheritsFrom(qualifier, 0, false, declaringType, isGeneric))
				{
					return false;
				}
			}
			string qualifierType;
			string qualifierParameters;
			string qualifierArguments;
			// Code of assembly origin is parsed with the flag set; an empty parsed type name falls
			// through to a mismatch.
			TypeNameHelper.TryParseTypeName(qualifier, origin == CodeOrigin.SystemAssemblyCode || origin == CodeOrigin.CustomAssemblyCode, out qualifierType, out qualifierParameters, out qualifierArguments);
			if (qualifierType.Length > 0)
			{
				// Generic arguments must agree. A qualifier with arguments is a mismatch for a
				// member without them, except when the declaring type is System.Array, and the
				// reverse is also a mismatch. Generic parameters must match isGeneric, and finally
				// the names must match.
				if (qualifierArguments.Length > 0 && genericArguments.Length == 0)
				{
					if (declaringType == "System.Array")
					{
						return false;
					}
					return true;
				}
				else
				{
					if (qualifierArguments.Length == 0 && genericArguments.Length > 0)
					{
						return true;
					}
					if (isGeneric != qualifierParameters.Length > 0)
					{
						return true;
					}
					if (TypeNameHelper.NamesMatch(qualifierType, declaringType))
					{
						return false;
					}
				}
			}
			return true;
		}
	}
}
