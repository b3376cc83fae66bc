using System;
using System.Collections.Generic;

/// <summary>
/// The type questions of the statement converters of other versions (Group_A_String,
/// BasicStatementConverter, MiscellaneousConversion), which call this library as TypeInference
/// and TypeHelper.
/// </summary>
internal static partial class TypeInference
{
	/// <summary>The String members without arguments whose result a following "(i)" indexes.</summary>
	public static readonly string[] StringFunctionsWithoutArguments = { "ToString", "Trim", "TrimStart", "TrimEnd", "ToUpper", "ToLower", "ToUpperInvariant", "ToLowerInvariant", "Normalize" };

	/// <summary>The String members with arguments whose result a following "(i)" indexes.</summary>
	public static readonly string[] StringFunctionsWithArguments = { "Substring", "Replace", "Insert", "Remove", "PadLeft", "PadRight", "Trim", "TrimStart", "TrimEnd", "ToString" };

	/// <summary>The built-in type of the expression, or None.</summary>
	public static PrimitiveType GetExpressionType(string expression) { return InferTypeKind(expression); }

	/// <summary>The C# type of the expression, or "" (inferFromCalls: a call gives its method's return type).</summary>
	public static string GetExpressionType(string expression, bool inferFromCalls) { return InferTypeName(expression, inferFromCalls); }
	public static string GetExpressionTypeName(string expression, bool inferFromCalls) { return InferTypeName(expression, inferFromCalls); }

	public static PrimitiveType TypeFromName(string typeName) { return GetTypeKind(typeName); }
	public static PrimitiveType Parse(string typeName) { return GetTypeKind(typeName); }
	public static string GetTypeName(PrimitiveType kind) { return TypeKindName(kind); }

	/// <summary>The type of the expression split into its name, type arguments and array brackets (false when not known).</summary>
	public static bool TryGetType(string expression, bool inferFromCalls, out string typeName, out string typeArguments, out string arrayBrackets)
	{
		return TryInferType(expression, out typeName, out typeArguments, out arrayBrackets, inferFromCalls, true);
	}

	/// <summary>True for the numeric built-in types.</summary>
	public static bool IsNumericType(PrimitiveType kind)
	{
		switch (kind)
		{
			case PrimitiveType.Int: case PrimitiveType.Long: case PrimitiveType.Short: case PrimitiveType.Byte: case PrimitiveType.SByte:
			case PrimitiveType.Double: case PrimitiveType.Float: case PrimitiveType.Decimal:
			case PrimitiveType.UnsignedInt: case PrimitiveType.UnsignedLong: case PrimitiveType.UnsignedShort:
				return true;
			default:
				return false;
		}
	}

	/// <summary>True for the binary floating-point types (Double, Single).</summary>
	public static bool IsFloatingPoint(PrimitiveType kind)
	{
		return kind == PrimitiveType.Double || kind == PrimitiveType.Float;
	}

	/// <summary>True for a literal: a string, character, date, number, True, False or Nothing.</summary>
	public static bool IsLiteral(string expression)
	{
		string text = expression.Trim();
		if (text.Length == 0)
			return false;
		if (StringAndCharUtilities.IsStringLiteralExpression(text) || text.Length > 2 && text[0] == '#' && text[text.Length - 1] == '#')
			return true;
		if (NumericLiterals.IsNumeric(text))
			return true;
		foreach (string word in new[] { "True", "False", "Nothing", "null" })
		{
			if (string.Equals(text, word, StringComparison.OrdinalIgnoreCase))
				return true;
		}
		return false;
	}

	/// <summary>True for one operand (a name, literal, member access, call or index) and no operation.</summary>
	public static bool IsOperand(string text)
	{
		string trimmed = text.Trim();
		return trimmed.Length > 0 && Expressions.GetExpressionOnRight(trimmed, -1, OperatorPrecedence.None).Length == trimmed.Length;
	}

	/// <summary>
	/// The built-in type a declaration before an assignment declares ("double total" gives
	/// Double); None when the text declares nothing (a plain assignment target).
	/// </summary>
	public static PrimitiveType GetDeclaredType(string declaration)
	{
		string text = declaration.Trim();
		int space = text.LastIndexOf(' ');
		return space > -1 ? GetTypeKind(text.Substring(0, space)) : PrimitiveType.None;
	}

	/// <summary>True for a constant the conversion knows (a Const local or field).</summary>
	public static bool IsConstant(string name)
	{
		VariableRecord variable;
		return SymbolTable.Current.TryGetVariable(name, out variable) && variable.IsConst;
	}

	/// <summary>
	/// Reads a name followed by brackets: identifier receives the name (dotted when qualified),
	/// arguments the round bracket group right after it ("" when there is none) and indexers the
	/// groups that follow. False when the text is anything else.
	/// </summary>
	public static bool TryParseIdentifier(string text, bool qualified, out string identifier, out string arguments, out string indexers)
	{
		string trimmed = text.Trim();
		identifier = qualified ? Identifiers.GetLeadingQualifiedName(trimmed) : Identifiers.GetLeadingIdentifier(trimmed);
		arguments = "";
		indexers = "";
		if (identifier.Length == 0)
			return false;
		int position = identifier.Length;
		if (position < trimmed.Length && trimmed[position] == '(')
		{
			int close = Brackets.FindClosing(trimmed, position, BracketType.Round);
			if (close == -1)
				return false;
			arguments = trimmed.Substring(position, close + 1 - position);
			position = close + 1;
		}
		int indexStart = position;
		while (position < trimmed.Length && (trimmed[position] == '(' || trimmed[position] == '['))
		{
			int close = Brackets.FindClosing(trimmed, position);
			if (close == -1)
				return false;
			position = close + 1;
		}
		indexers = trimmed.Substring(indexStart, position - indexStart);
		return position == trimmed.Length;
	}
}
