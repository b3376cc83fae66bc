/*
 * Provides static helpers that classify and slice statement text from the source language. Import,
 * option and attribute lines are recognised, and declarations are sorted into a DeclarationType by
 * an ordered chain of tests. The text after keywords such as Namespace, Imports, Inherits,
 * Implements and Handles is cut out, and tokens and event statements are looked up in read-only
 * sets and tables. RegisterProjectImports passes project imports to NamespaceRegistry, which keeps
 * them for later name resolution.
 */
using System;
using System.Collections.Generic;

internal static partial class JavaFunctions {
	public const String GetterPrefix = "get_";
	public const String SetterPrefix = "set_";
	public const String TEMP_NULL_PROPAGATOR = "DorbevoTempNullPropagationOperator";

	private static readonly HashSet<String> _operatorTokens;
	private static readonly HashSet<String> _unaryOperatorTokens;
	private static readonly HashSet<String> _wordOperatorTokens;

	private static readonly Dictionary<String, EventFunctionName> _customEvents;
	private static readonly Dictionary<String, EventFunctionName> _supportedEvents;

	/// <summary>
	/// Adds each import from the project options to NamespaceRegistry's imported list.
	/// NamespaceRegistry.Clear empties that list, so calling Clear after this drops these imports.
	/// </summary>
	public static void RegisterProjectImports() {
		foreach (var importName in ProjectOptions.Imports) {
			NamespaceRegistry.AddImportedNamespace(importName);
		}
	}
	public static bool IsUnaryOperatorToken(String token) {
		return _unaryOperatorTokens.Contains(token);
	}
	public static bool IsOperatorToken(String token) {
		return _operatorTokens.Contains(token);
	}

	/// <summary>
	/// Only leading whitespace is trimmed, so indented lines still match. The imports keyword is
	/// searched from Module1.ImportsStatementStart, while the option and attribute keywords must
	/// start at position 0 of the trimmed text.
	/// </summary>
	public static bool IsImportStatement(String statement) {
		var trimmedStatement = statement.TrimStart();
		return StringFunctions.StartsWithWord(trimmedStatement, Module1.ImportsStatementStart, Keywords.ImportsStatement, false, false, true)
			|| StringFunctions.StartsWithWord(trimmedStatement, 0, Keywords.OptionStatement, false, false, true)
			|| StringFunctions.StartsWithWord(trimmedStatement, 0, Keywords.AttributeStatement, false, false, true);
	}

	/// <summary>
	/// The first test that matches wins, so the order of checks decides the result. For example, a
	/// statement that would pass both the sub test and the field test becomes a SubDeclaration.
	/// When isParameter is true, the type, event, property and constant tests and the variable
	/// fallbacks are skipped, so parameters can only produce delegate, method, operator,
	/// constructor, external, enum-member, field or Other results.
	/// </summary>
	public static DeclarationType GetDeclarationType(String statement, String typeName, List<String> modifierTokens, int variableNameIndex, bool isParameter) {
		if (!isParameter && IsTypeDeclaration(statement))
			return DeclarationType.TypeDeclaration;
		if (IsDelegateDeclaration(statement))
			return DeclarationType.DelegateDeclaration;
		if (!isParameter) {
			if (IsEventDeclaration(statement))
				return DeclarationType.EventDeclaration;
			if (IsPropertyDeclaration(statement, modifierTokens, variableNameIndex))
				return DeclarationType.PropertyDeclaration;
		}
		if (IsSubDeclaration(statement))
			return DeclarationType.SubDeclaration;
		if (IsFunctionDeclaration(statement))
			return DeclarationType.FunctionDeclaration;
		if (IsOperatorDeclaration(statement))
			return DeclarationType.OperatorDeclaration;
		if (IsConstructorDeclaration(statement))
			return DeclarationType.ConstructorDeclaration;
		if (IsExternalDeclaration(statement))
			return DeclarationType.ExternalDeclaration;
		if (IsEnumMemberDeclaration(statement))
			return DeclarationType.EnumMemberDeclaration;
		if (!isParameter && IsConstantDeclaration(statement))
			return DeclarationType.ConstantDeclaration;
		if (IsFieldDeclaration(statement))
			return DeclarationType.FieldDeclaration;
		// A non-parameter that matched nothing above is sorted here. A non-empty typeName wins
		// over the Static and Dim keywords, so "Dim x" with an empty typeName gives
		// LocalVariableDeclaration.
		if (!isParameter) {
			if (typeName.Length > 0)
				return DeclarationType.TypedVariableDeclaration;
			if (StringFunctions.StartsWithWord(statement, 0, Keywords.Static, true, false, true))
				return DeclarationType.StaticVariableDeclaration;
			if (StringFunctions.StartsWithWord(statement, 0, Keywords.Dim, true, false, true))
				return DeclarationType.LocalVariableDeclaration;
		}
		return DeclarationType.Other;
	}
	/// <summary>
	/// The slice starts one character past the keyword, skipping the separating space. If the
	/// keyword is found at position 0 and is N characters long, the result is the text from
	/// position N+1 onward.
	/// </summary>
	public static String GetNamespaceName(String statement) {
		var index = StringFunctions.IndexOf(statement, Keywords.Namespace, Module1.NamespaceSearchStart, true) + Keywords.Namespace.Length + 1;
		return TextFunctions.SafeSubstring(statement, index);
	}
	public static String GetImportedName(String statement) {
		var index = StringFunctions.IndexOf(statement, Keywords.Imports, Module1.ImportsSearchStart, true) + Keywords.Imports.Length + 1;
		return TextFunctions.SafeSubstring(statement, index);
	}
	public static bool ContainsAsClause(String statement) {
		return StringFunctions.IndexOf(statement, Keywords.As, Module1.AsSearchStart, true) > -1;
	}
	/// <summary>
	/// Finds the nearest delimiter at or before position and the next '#' after it, then lets
	/// IsDateLiteralText judge the text between them. Returns false when there is no opening
	/// delimiter or no later closing one.
	/// </summary>
	public static bool IsInsideDateLiteral(String line, int position) {
		var openingIndex = line.LastIndexOf(Module1.DateLiteralDelimiter, position);
		if (openingIndex <= -1)
			return false;
		var closingIndex = line.IndexOf('#', openingIndex + 1);
		if (closingIndex <= openingIndex)
			return false;
		return IsDateLiteralText(line.Substring(openingIndex + 1, closingIndex - openingIndex - 1));
	}
	/// <summary>
	/// Depends on enum order: the five DeclarationType values at offsets 0 through 4 from
	/// Module1.FirstMethodDeclaration count as methods, so reordering the enum changes the result.
	/// </summary>
	public static bool IsMethodDeclaration(DeclarationType declarationType) {
		var offset = (int)declarationType - Module1.FirstMethodDeclaration;
		return offset >= 0 && offset <= 4;
	}
	/// <summary>
	/// As with methods, the four values at offsets 0 through 3 from
	/// Module1.FirstVariableDeclaration count as variable declarations.
	/// </summary>
	public static bool IsVariableDeclaration(DeclarationType declarationType) {
		var offset = (int)declarationType - Module1.FirstVariableDeclaration;
		return offset >= 0 && offset <= 3;
	}
	/// <summary>
	/// Uses the same slicing as GetNamespaceName: the text from one character past the keyword.
	/// </summary>
	public static String GetInheritsClause(String statement) {
		var index = StringFunctions.IndexOf(statement, Keywords.Inherits, Module1.InheritsSearchStart, true) + Keywords.Inherits.Length + 1;
		return TextFunctions.SafeSubstring(statement, index);
	}
	public static String GetImplementsClause(String statement) {
		var index = StringFunctions.IndexOf(statement, Keywords.Implements, Module1.ImplementsSearchStart, true) + Keywords.Implements.Length + 1;
		return TextFunctions.SafeSubstring(statement, index);
	}
	public static String GetHandlesClause(String statement) {
		var index = StringFunctions.IndexOf(statement, Keywords.Handles, Module1.HandlesSearchStart, true) + Keywords.Handles.Length + 1;
		return TextFunctions.SafeSubstring(statement, index);
	}
	/// <summary>
	/// Overload that discards the three boundary positions and keeps only the yes/no answer.
	/// </summary>
	public static bool IsConditionalExpression(String expression) {
		int conditionEnd, trueEnd, falseEnd;
		return IsConditionalExpression(expression, out conditionEnd, out trueEnd, out falseEnd);
	}
	/// <summary>
	/// Returns -1 for Module1.NoStartIndex, or if App.IsCancelled becomes set during the loop.
	/// Otherwise it keeps moving to the next token while the character just after the current index
	/// is '('. The result is the first position not directly followed by an opening parenthesis, or
	/// the last one before the text ends.
	/// </summary>
	public static int FindNextToken(String text, int startIndex) {
		if (startIndex == Module1.NoStartIndex)
			return -1;
		var index = CodeSearch.IndexOfNextToken(text, startIndex);
		var searching = true;
		while (searching) {
			if (App.IsCancelled)
				return -1;
			if (text.Length <= index + 1)
				searching = false;
			else if (text[index + 1] != '(')
				searching = false;
			else
				index = CodeSearch.IndexOfNextToken(text, index + 1);
		}
		return index;
	}
	/// <summary>
	/// Expects the trimmed statement to start with the Dim keyword and removes exactly
	/// Keywords.Dim.Length characters. A statement shorter than the keyword makes Substring throw
	/// ArgumentOutOfRangeException.
	/// </summary>
	public static String RemoveDimKeyword(String statement) {
		return statement.Trim().Substring(Keywords.Dim.Length).Trim();
	}
	/// <summary>
	/// For a nullable wrapper name whose type arguments are longer than
	/// Module1.TypeArgumentsMinLength, the first word of the type arguments decides. Otherwise
	/// typeName itself decides.
	/// </summary>
	public static bool IsValueType(String typeName, String typeArguments) {
		if (typeArguments.Length > Module1.TypeArgumentsMinLength && NullableTypes.IsNullableName(typeName))
			return TypeNameFunctions.IsValueTypeName(CodeSearch.GetWordAt(typeArguments, 0));
		return TypeNameFunctions.IsValueTypeName(typeName);
	}
	/// <summary>
	/// Overload that discards the call index, call name and call flag.
	/// </summary>
	public static bool IsMethodCallToken(List<String> tokens, int tokenIndex, String name) {
		int callIndex;
		String callName;
		bool isCall;
		return IsMethodCallToken(tokens, tokenIndex, name, out callIndex, out callName, out isCall);
	}
	/// <summary>
	/// When useSupportedEvents is false, only an exact key in _customEvents counts. Otherwise the
	/// order is an exact key in _supportedEvents, then the custom-event test, then the raise-event
	/// test. Only leading whitespace is removed before the lookups.
	/// </summary>
	public static EventFunctionName GetEventFunction(String statement, bool useSupportedEvents) {
		var trimmedStatement = statement.TrimStart();
		EventFunctionName eventFunction;
		if (!useSupportedEvents) {
			if (_customEvents.TryGetValue(trimmedStatement, out eventFunction))
				return eventFunction;
			return EventFunctionName.None;
		}
		if (_supportedEvents.TryGetValue(trimmedStatement, out eventFunction))
			return eventFunction;
		if (IsCustomEventStatement(trimmedStatement))
			return EventFunctionName.CustomEvent;
		if (IsRaiseEventStatement(trimmedStatement))
			return EventFunctionName.RaiseEvent;
		return EventFunctionName.None;
	}
	/// <summary>
	/// The scan is skipped when the code contains no Module1.MemberAccessOperator. Each further
	/// occurrence of name is searched from the previous hit plus one. Returns true at the first
	/// occurrence that is directly followed by '.' and whose following text TypeNameFunctions does
	/// not treat as a known member access.
	/// </summary>
	public static bool IsUsedAsQualifier(String code, String name) {
		if (code.IndexOf(Module1.MemberAccessOperator) > -1) {
			var index = -1;
			while ((index = StringFunctions.IndexOf(code, name, index + 1, false)) > -1) {
				if (StringFunctions.CharAt(code, index + name.Length) == '.' && !TypeNameFunctions.IsKnownMemberAccess(TextFunctions.SafeSubstring(code, index + name.Length + 1)))
					return true;
			}
		}
		return false;
	}
}
