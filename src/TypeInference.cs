/*
 * Works out the C# type of an expression written as Visual Basic or C# text, without parsing it
 * into a tree. TryInferType is the core: it strips outer parentheses, then hands the text to
 * InferOperation when an operator follows the first operand, or to InferOperand for a single
 * operand. InferOperand recognises literals, array literals, "new" creations, conversion functions
 * and casts, then falls back to SymbolTable.Current for variables and, on request, methods of the
 * current type. Results travel as three strings (name, type arguments, array brackets), which the
 * public helpers join or map to a PrimitiveType.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The types of expressions: literals, creations, casts, conversion functions, and the variables
/// and methods the symbol table knows.
/// </summary>
internal static partial class TypeInference
{
	/// <summary>
	/// Lookup is case-insensitive, so one entry such as "double" also covers "Double" and "DOUBLE";
	/// several spellings of one type share a PrimitiveType.
	/// </summary>
	private static readonly Dictionary<string, PrimitiveType> Kinds = new Dictionary<string, PrimitiveType>(StringComparer.OrdinalIgnoreCase)
	{
		{ "int", PrimitiveType.Int }, { "Integer", PrimitiveType.Int }, { "Int32", PrimitiveType.Int }, { "System.Int32", PrimitiveType.Int },
		{ "long", PrimitiveType.Long }, { "Int64", PrimitiveType.Long }, { "System.Int64", PrimitiveType.Long },
		{ "short", PrimitiveType.Short }, { "Int16", PrimitiveType.Short }, { "System.Int16", PrimitiveType.Short },
		{ "byte", PrimitiveType.Byte }, { "System.Byte", PrimitiveType.Byte },
		{ "sbyte", PrimitiveType.SByte }, { "System.SByte", PrimitiveType.SByte },
		{ "double", PrimitiveType.Double }, { "System.Double", PrimitiveType.Double },
		{ "float", PrimitiveType.Float }, { "Single", PrimitiveType.Float }, { "System.Single", PrimitiveType.Float },
		{ "decimal", PrimitiveType.Decimal }, { "System.Decimal", PrimitiveType.Decimal },
		{ "char", PrimitiveType.Char }, { "System.Char", PrimitiveType.Char },
		{ "string", PrimitiveType.String }, { "System.String", PrimitiveType.String },
		{ "bool", PrimitiveType.Boolean }, { "Boolean", PrimitiveType.Boolean }, { "System.Boolean", PrimitiveType.Boolean },
		{ "uint", PrimitiveType.UnsignedInt }, { "UInteger", PrimitiveType.UnsignedInt }, { "UInt32", PrimitiveType.UnsignedInt }, { "System.UInt32", PrimitiveType.UnsignedInt },
		{ "ulong", PrimitiveType.UnsignedLong }, { "UInt64", PrimitiveType.UnsignedLong }, { "System.UInt64", PrimitiveType.UnsignedLong },
		{ "ushort", PrimitiveType.UnsignedShort }, { "UInt16", PrimitiveType.UnsignedShort }, { "System.UInt16", PrimitiveType.UnsignedShort },
		{ "IntPtr", PrimitiveType.IntPtr }, { "System.IntPtr", PrimitiveType.IntPtr }, { "UIntPtr", PrimitiveType.UIntPtr }, { "System.UIntPtr", PrimitiveType.UIntPtr },
		{ "Date", PrimitiveType.Date }, { "DateTime", PrimitiveType.Date }, { "System.DateTime", PrimitiveType.Date },
		{ "object", PrimitiveType.Object }, { "System.Object", PrimitiveType.Object }
	};

	/// <summary>The Visual Basic conversion functions and the C# type each gives.</summary>
	private static readonly Dictionary<string, string> ConversionFunctions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "CStr", "string" }, { "CInt", "int" }, { "CLng", "long" }, { "CShort", "short" }, { "CByte", "byte" }, { "CSByte", "sbyte" }, { "CUInt", "uint" }, { "CULng", "ulong" }, { "CUShort", "ushort" }, { "CDbl", "double" }, { "CSng", "float" }, { "CDec", "decimal" }, { "CBool", "bool" }, { "CChar", "char" }, { "CDate", "DateTime" }, { "CObj", "object" } };

	/// <summary>The built-in type a type name (Visual Basic, C# or System spelling) stands for, or None.</summary>
	public static PrimitiveType GetTypeKind(string typeName)
	{
		PrimitiveType kind;
		// Surrounding spaces are ignored; a name with type arguments or brackets, such as
		// "List<int>", is not found and gives None.
		return Kinds.TryGetValue(typeName.Trim(), out kind) ? kind : PrimitiveType.None;
	}

	/// <summary>The C# keyword of a built-in type ("" for None).</summary>
	public static string TypeKindName(PrimitiveType kind)
	{
		// Inverse of the table above for the C# spelling; IntPtr, UIntPtr and DateTime have no
		// keyword, so their type names come back.
		switch (kind)
		{
			case PrimitiveType.Int: return "int";
			case PrimitiveType.Long: return "long";
			case PrimitiveType.Short: return "short";
			case PrimitiveType.Byte: return "byte";
			case PrimitiveType.SByte: return "sbyte";
			case PrimitiveType.Double: return "double";
			case PrimitiveType.Float: return "float";
			case PrimitiveType.Decimal: return "decimal";
			case PrimitiveType.Char: return "char";
			case PrimitiveType.String: return "string";
			case PrimitiveType.Boolean: return "bool";
			case PrimitiveType.UnsignedInt: return "uint";
			case PrimitiveType.UnsignedLong: return "ulong";
			case PrimitiveType.UnsignedShort: return "ushort";
			case PrimitiveType.IntPtr: return "IntPtr";
			case PrimitiveType.UIntPtr: return "UIntPtr";
			case PrimitiveType.Date: return "DateTime";
			case PrimitiveType.Object: return "object";
			default: return "";
		}
	}

	/// <summary>True when the expression is a string.</summary>
	public static bool IsStringExpression(string expression)
	{
		// Calls are not followed here, so a method returning a string does not count.
		return GetTypeKind(InferTypeName(expression, false)) == PrimitiveType.String;
	}

	/// <summary>The full C# type of the expression (type arguments and array brackets included), or "".</summary>
	public static string InferTypeName(string expression, bool inferFromCalls)
	{
		// The three parts are joined, so List + <int> + [] gives "List<int>[]"; a failed inference
		// gives "".
		return TryInferType(expression, out string typeName, out string typeArguments, out string arrayBrackets, inferFromCalls, true) ? typeName + typeArguments + arrayBrackets : "";
	}

	/// <summary>The built-in type of the expression, or None.</summary>
	public static PrimitiveType InferTypeKind(string expression)
	{
		return GetTypeKind(InferTypeName(expression, false));
	}

	/// <summary>
	/// The C# type of the expression, split into the name, the type arguments ("&lt;...&gt;") and
	/// the array brackets. With inferFromCalls a call of a method of the current type gives its
	/// return type; without acceptObject an object result counts as not found.
	/// </summary>
	public static bool TryInferType(string expression, out string typeName, out string typeArguments, out string arrayBrackets, bool inferFromCalls, bool acceptObject)
	{
		typeName = "";
		typeArguments = "";
		arrayBrackets = "";
		string text = expression.Trim();
		// Peels only parentheses that wrap the whole text: "((x))" becomes "x", while "(a) + (b)"
		// stays as it is because the first group closes before the end.
		while (text.Length > 1 && text[0] == '(' && Brackets.IndexOfClosingParenthesis(text, 0) == text.Length - 1)
		{
			text = text.Substring(1, text.Length - 2).Trim();
		}
		// Null and Nothing carry no type of their own, so they count as not found.
		if (text.Length == 0 || text == "null" || StringTools.StartsWithAt(text, 0, "Nothing", false, false, false) && text.Length == "Nothing".Length)
		{
			return false;
		}
		string whole = Expressions.GetExpressionOnRight(text, -1, OperatorPrecedence.None);
		// If the leading operand is shorter than the text, an operator follows it and the text is
		// an operation.
		if (whole.Length != text.Length)
		{
			InferOperation(text, ref typeName);
		}
		else
		{
			InferOperand(text, ref typeName, ref typeArguments, ref arrayBrackets, inferFromCalls);
		}
		// An object result is dropped only when acceptObject is false and it is not an array, so
		// "object[]" is still kept; every out value is cleared so callers never see a partial
		// type.
		if (typeName.Length == 0 || !acceptObject && GetTypeKind(typeName) == PrimitiveType.Object && arrayBrackets.Length == 0)
		{
			typeName = "";
			typeArguments = "";
			arrayBrackets = "";
			return false;
		}
		return true;
	}

	/// <summary>The type of an operation: concatenation and comparison; arithmetic takes its first operand's type.</summary>
	private static void InferOperation(string text, ref string typeName)
	{
		// The first operand is read at unary precedence, so "rest" begins at the first binary
		// operator.
		string first = Expressions.GetExpressionOnRight(text, -1, OperatorPrecedence.UnaryOps);
		string rest = text.Substring(first.Length).TrimStart();
		// A single "&" is Visual Basic concatenation; "&&" is left to the comparison list below,
		// where it gives bool.
		if (StringFunctions.StartsWith(rest, '&') && !rest.StartsWith("&&"))
		{
			typeName = "string";
			return;
		}
		// Any of these operators gives bool, so the order of the list does not change the result;
		// the word operators carry a trailing space so names that merely begin with them do not
		// match.
		foreach (string comparison in new[] { "==", "!=", "<>", "<=", ">=", "<", ">", "=", "&&", "||", "AndAlso ", "OrElse ", "Is ", "IsNot " })
		{
			if (StringTools.StartsWithAt(rest, 0, comparison, false, true, false))
			{
				typeName = "bool";
				return;
			}
		}
		// Checked before arithmetic: "+" with a string on either side is concatenation, e.g.
		// "count + \"s\"" gives string.
		if (StringFunctions.StartsWith(rest, '+') && (IsStringExpression(first) || IsStringExpression(rest.Substring(1))))
		{
			typeName = "string";
			return;
		}
		// Arithmetic takes the first operand's type only when it is a plain built-in type: "i * 2"
		// with i an int gives int, while an unknown or object operand leaves the type unknown.
		if (rest.Length > 0 && "+-*/%".IndexOf(rest[0]) > -1 && TryInferType(first, out string firstType, out string firstArguments, out string firstBrackets, false, false) && firstArguments.Length == 0 && firstBrackets.Length == 0 && GetTypeKind(firstType) != PrimitiveType.None)
		{
			typeName = firstType;
		}
	}

	/// <summary>The type of one operand.</summary>
	private static void InferOperand(string text, ref string typeName, ref string typeArguments, ref string arrayBrackets, bool inferFromCalls)
	{
		char first = text[0];
		if (first == '"' || text.StartsWith("@\"") || text.StartsWith("$\""))
		{
			// A quoted literal that does not end with a quote, like "a"c, is a Visual Basic
			// character literal.
			typeName = StringFunctions.EndsWith(text, '"') ? "string" : "char";
			return;
		}
		if (first == '\'')
		{
			typeName = "char";
			return;
		}
		if (first == '#' && StringFunctions.EndsWith(text, '#'))
		{
			typeName = "DateTime";
			return;
		}
		// Digits, a leading ".5", or a Visual Basic "&H" hex prefix start a numeric literal.
		if (char.IsDigit(first) || first == '.' && text.Length > 1 && char.IsDigit(text[1]) || first == '&' && text.Length > 2 && (text[1] == 'H' || text[1] == 'h'))
		{
			typeName = NumericLiteralType(text);
			return;
		}
		if (text == "true" || text == "false" || StringTools.StartsWithAt(text, 0, "True", false, false, false) && text.Length == 4 || StringTools.StartsWithAt(text, 0, "False", false, false, false) && text.Length == 5)
		{
			typeName = "bool";
			return;
		}
		if (first == '{')
		{
			// The array type comes from the first element only: "{1, 2}" gives int with brackets
			// "[]"; "{}" gives no type.
			List<string> elements = new List<string>(StringTools.Split(Brackets.GetEnclosedText(text, 0), ',', true));
			if (elements.Count > 0 && elements[0].Length > 0 && TryInferType(elements[0], out string elementType, out string elementArguments, out string elementBrackets, false, true))
			{
				typeName = elementType;
				typeArguments = elementArguments;
				arrayBrackets = "[]" + elementBrackets;
			}
			return;
		}
		if (StringTools.StartsWithAt(text, 0, "new ", false, false, false))
		{
			InferCreation(text.Substring("new ".Length).Trim(), ref typeName, ref typeArguments, ref arrayBrackets);
			return;
		}
		// Text that does not begin with an identifier, such as an operator or punctuation, has no
		// type here.
		string name = Identifiers.GetIdentifierOnRight(text, 0);
		string after = text.Substring(name.Length).Trim();
		if (name.Length == 0)
		{
			return;
		}
		string converted;
		// A conversion function counts only when called, so a bare name like "CStr" falls through
		// to the symbol lookup.
		if (ConversionFunctions.TryGetValue(name, out converted) && StringFunctions.StartsWith(after, '('))
		{
			typeName = converted;
			return;
		}
		// The cast's second argument is the target type, e.g. "CType(x, Integer)" gives int; the
		// names are compared case-sensitively, unlike the conversion functions.
		if ((name == "CType" || name == "DirectCast" || name == "TryCast") && StringFunctions.StartsWith(after, '('))
		{
			string[] arguments = StringTools.Split(Brackets.GetEnclosedText(after, 0), ',', true);
			if (arguments.Length == 2)
			{
				SetType(arguments[1], ref typeName, ref typeArguments, ref arrayBrackets);
			}
			return;
		}
		if (SymbolTable.Current.TryGetVariable(name, out VariableRecord variable))
		{
			typeName = variable.TypeName;
			typeArguments = variable.TypeArguments;
			arrayBrackets = variable.ArrayBrackets;
			// Only a single index group after the name is understood: "arr(0)" with arr as int[]
			// gives int.
			if (after.Length > 0 && (after[0] == '(' || after[0] == '[') && Brackets.IndexOfClosingBracket(after, 0) == after.Length - 1)
			{
				ElementOf(ref typeName, ref typeArguments, ref arrayBrackets);
			}
			else if (after.Length > 0)
			{
				// Anything else after a variable, such as a member access, leaves the type
				// unknown; TryInferType then clears the other parts as well.
				typeName = "";
			}
			return;
		}
		// Used only for a bare name or a name with one argument group; the first method of that
		// name with a return type wins, so overloads with other return types are not told apart.
		if (inferFromCalls && (after.Length == 0 || after[0] == '(' && Brackets.IndexOfClosingBracket(after, 0) == after.Length - 1))
		{
			List<MemberRecord> methods = SymbolTable.Current.GetMethods();
			if (methods != null)
			{
				foreach (MemberRecord method in methods)
				{
					if (string.Equals(method.Name, name, StringComparison.OrdinalIgnoreCase) && method.ReturnType.Length > 0)
					{
						SetType(method.ReturnType, ref typeName, ref typeArguments, ref arrayBrackets);
						return;
					}
				}
			}
		}
	}

	/// <summary>The type created by the text after "new": "T(...)", "T(Of X)(...)", "T&lt;X&gt;()", "T[] {...}", "T() {...}".</summary>
	private static void InferCreation(string creation, ref string typeName, ref string typeArguments, ref string arrayBrackets)
	{
		string name = Identifiers.GetLeadingQualifiedName(creation);
		// "new With {...}" creates an anonymous type, which has no name to report.
		if (name.Length == 0 || name == VbKeywords.With)
		{
			return;
		}
		string rest = creation.Substring(name.Length).TrimStart();
		string arguments = "";
		// Both "(Of T)" and "<T>" forms are converted to C# type arguments; an unclosed group
		// gives no type.
		if (StringTools.StartsWithAt(rest, 0, "(Of ", false, true, false) || StringFunctions.StartsWith(rest, '<'))
		{
			int close = Brackets.IndexOfClosingBracket(rest, 0);
			if (close == -1)
			{
				return;
			}
			arguments = TypeArguments.Convert(rest.Substring(0, close + 1));
			rest = rest.Substring(close + 1).TrimStart();
		}
		string brackets = "";
		int braceIndex = StringTools.IndexOfText(rest, '{', 0);
		string beforeBrace = braceIndex > -1 ? rest.Substring(0, braceIndex).Trim() : rest;
		if (StringFunctions.StartsWith(beforeBrace, '['))
		{
			brackets = Expressions.ConvertArrayRank(beforeBrace);
		}
		else if (braceIndex > -1 && StringFunctions.StartsWith(beforeBrace, '(') && !StringTools.StartsWithAt(rest, braceIndex - 5 < 0 ? 0 : braceIndex - 5, "From", true, false, false) && !StringTools.EndsWithAt(beforeBrace, -1, "From", false, false, false) && !StringTools.EndsWithAt(beforeBrace, -1, VbKeywords.With, false, false, false))
		{
			brackets = Expressions.ConvertArrayRank(beforeBrace);
		}
		typeName = TypeConverter.ConvertTypeName(name);
		typeArguments = arguments;
		arrayBrackets = brackets;
	}

	/// <summary>Sets the parts of a type written out (in either language).</summary>
	private static void SetType(string type, ref string typeName, ref string typeArguments, ref string arrayBrackets)
	{
		// The written type is split first so that each part is converted with its own rule.
		Expressions.GetTypeName(type, out string name, out string arguments, out string brackets);
		typeName = TypeConverter.ConvertTypeName(name);
		typeArguments = TypeArguments.Convert(arguments);
		arrayBrackets = Expressions.ConvertArrayRank(brackets);
	}

	/// <summary>An indexed variable's type: an array's element type, or the element type of a one-argument generic collection.</summary>
	private static void ElementOf(ref string typeName, ref string typeArguments, ref string arrayBrackets)
	{
		if (arrayBrackets.Length > 0)
		{
			// Drops the first bracket group: "[][]" becomes "[]", and "[,]" becomes "", leaving
			// the element type in typeName.
			int close = arrayBrackets.IndexOf(']');
			arrayBrackets = close > -1 ? arrayBrackets.Substring(close + 1) : "";
			return;
		}
		if (GetTypeKind(typeName) == PrimitiveType.String)
		{
			typeName = "char";
			return;
		}
		// Only a collection with exactly one type argument has a known element: List<int> gives
		// int, while a two-argument Dictionary gives nothing.
		if (typeArguments.Length > 0 && TypeArguments.Count(typeArguments) == 1)
		{
			SetType(TypeArguments.ElementType(typeArguments), ref typeName, ref typeArguments, ref arrayBrackets);
			return;
		}
		typeName = "";
		typeArguments = "";
	}

	/// <summary>The C# type of a numeric literal by its form and type suffix.</summary>
	private static string NumericLiteralType(string literal)
	{
		string text = literal.Trim();
		int end = 0;
		// Both the C# "0x" and the Visual Basic "&H" prefixes are read, and the two prefix
		// characters are skipped before the digits.
		bool isHex = text.StartsWith("0x", StringComparison.OrdinalIgnoreCase) || text.StartsWith("&H", StringComparison.OrdinalIgnoreCase);
		if (isHex)
		{
			end = 2;
			while (end < text.Length && Uri.IsHexDigit(text[end]))
			{
				end++;
			}
		}
		else
		{
			// An exponent letter is consumed only when a character follows it, and a sign only
			// right after that letter, so "1E+5" is read whole.
			while (end < text.Length && (char.IsDigit(text[end]) || text[end] == '.' || (text[end] == 'E' || text[end] == 'e') && end + 1 < text.Length || (text[end] == '+' || text[end] == '-') && end > 0 && (text[end - 1] == 'E' || text[end - 1] == 'e')))
			{
				end++;
			}
		}
		// Suffixes are matched in upper case, so "10ul" and "10UL" both give ulong; the symbol
		// suffixes are Visual Basic type characters.
		string suffix = text.Substring(end).ToUpperInvariant();
		switch (suffix)
		{
			case "S": return "short";
			case "US": return "ushort";
			case "I": case "%": return "int";
			case "U": case "UI": return "uint";
			case "L": case "&": return "long";
			case "UL": case "LU": return "ulong";
			case "F": case "!": return "float";
			case "R": case "#": return "double";
			case "D": case "M": case "@": return "decimal";
		}
		string digits = text.Substring(0, end);
		// A decimal point or exponent without a suffix gives double, e.g. "1.5" or "1E5".
		if (!isHex && (digits.IndexOf('.') > -1 || digits.IndexOf('E') > -1 || digits.IndexOf('e') > -1))
		{
			return "double";
		}
		ulong value;
		bool parsed = isHex ? ulong.TryParse(digits.Substring(2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out value) : ulong.TryParse(digits, out value);
		// Unsuffixed whole numbers are int unless they exceed int.MaxValue: "3000000000" gives
		// long, "&HFF" (255) gives int.
		return parsed && value > int.MaxValue ? "long" : "int";
	}
}
