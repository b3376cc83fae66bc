using System;
using System.Collections.Generic;

/// <summary>
/// Types of the statement rewriters: the built-in type a type name or an expression stands for,
/// C# type names, type tests, the type of an expression found through literals, casts,
/// constructor calls and the declared variables and members, and the choice among registered
/// types of one name.
/// </summary>
internal static partial class _g1101
{
	private static readonly Dictionary<string, PrimitiveType> builtInTypes = new Dictionary<string, PrimitiveType>(StringComparer.Ordinal)
	{
		{ "Integer", PrimitiveType.Int }, { "int", PrimitiveType.Int }, { "System.Int32", PrimitiveType.Int }, { "Int32", PrimitiveType.Int },
		{ "Long", PrimitiveType.Long }, { "long", PrimitiveType.Long }, { "System.Int64", PrimitiveType.Long }, { "Int64", PrimitiveType.Long },
		{ "Short", PrimitiveType.Short }, { "short", PrimitiveType.Short }, { "System.Int16", PrimitiveType.Short }, { "Int16", PrimitiveType.Short },
		{ "Byte", PrimitiveType.Byte }, { "byte", PrimitiveType.Byte }, { "System.Byte", PrimitiveType.Byte },
		{ "SByte", PrimitiveType.SByte }, { "sbyte", PrimitiveType.SByte }, { "System.SByte", PrimitiveType.SByte },
		{ "Double", PrimitiveType.Double }, { "double", PrimitiveType.Double }, { "System.Double", PrimitiveType.Double },
		{ "Single", PrimitiveType.Float }, { "float", PrimitiveType.Float }, { "System.Single", PrimitiveType.Float },
		{ "Decimal", PrimitiveType.Decimal }, { "decimal", PrimitiveType.Decimal }, { "System.Decimal", PrimitiveType.Decimal },
		{ "Char", PrimitiveType.Char }, { "char", PrimitiveType.Char }, { "System.Char", PrimitiveType.Char },
		{ "String", PrimitiveType.String }, { "string", PrimitiveType.String }, { "System.String", PrimitiveType.String },
		{ "Boolean", PrimitiveType.Boolean }, { "bool", PrimitiveType.Boolean }, { "System.Boolean", PrimitiveType.Boolean },
		{ "UInteger", PrimitiveType.UnsignedInt }, { "uint", PrimitiveType.UnsignedInt }, { "System.UInt32", PrimitiveType.UnsignedInt }, { "UInt32", PrimitiveType.UnsignedInt },
		{ "ULong", PrimitiveType.UnsignedLong }, { "ulong", PrimitiveType.UnsignedLong }, { "System.UInt64", PrimitiveType.UnsignedLong }, { "UInt64", PrimitiveType.UnsignedLong },
		{ "UShort", PrimitiveType.UnsignedShort }, { "ushort", PrimitiveType.UnsignedShort }, { "System.UInt16", PrimitiveType.UnsignedShort }, { "UInt16", PrimitiveType.UnsignedShort },
		{ "IntPtr", PrimitiveType.IntPtr }, { "System.IntPtr", PrimitiveType.IntPtr }, { "UIntPtr", PrimitiveType.UIntPtr }, { "System.UIntPtr", PrimitiveType.UIntPtr },
		{ "Date", PrimitiveType.Date }, { "DateTime", PrimitiveType.Date }, { "System.DateTime", PrimitiveType.Date },
		{ "Object", PrimitiveType.Object }, { "object", PrimitiveType.Object }, { "System.Object", PrimitiveType.Object }
	};

	/// <summary>The built-in type of each Visual Basic conversion function.</summary>
	private static readonly Dictionary<string, PrimitiveType> conversionResults = new Dictionary<string, PrimitiveType>(StringComparer.OrdinalIgnoreCase)
	{
		{ "CBool", PrimitiveType.Boolean }, { "CByte", PrimitiveType.Byte }, { "CChar", PrimitiveType.Char }, { "CDate", PrimitiveType.Date }, { "CDbl", PrimitiveType.Double },
		{ "CDec", PrimitiveType.Decimal }, { "CInt", PrimitiveType.Int }, { "CLng", PrimitiveType.Long }, { "CObj", PrimitiveType.Object }, { "CSByte", PrimitiveType.SByte },
		{ "CShort", PrimitiveType.Short }, { "CSng", PrimitiveType.Float }, { "CStr", PrimitiveType.String }, { "CUInt", PrimitiveType.UnsignedInt },
		{ "CULng", PrimitiveType.UnsignedLong }, { "CUShort", PrimitiveType.UnsignedShort }, { "ToBoolean", PrimitiveType.Boolean }, { "ToByte", PrimitiveType.Byte },
		{ "ToChar", PrimitiveType.Char }, { "ToDateTime", PrimitiveType.Date }, { "ToDouble", PrimitiveType.Double }, { "ToDecimal", PrimitiveType.Decimal },
		{ "ToInt32", PrimitiveType.Int }, { "ToInt64", PrimitiveType.Long }, { "ToSByte", PrimitiveType.SByte }, { "ToInt16", PrimitiveType.Short },
		{ "ToSingle", PrimitiveType.Float }, { "ToString", PrimitiveType.String }, { "ToUInt32", PrimitiveType.UnsignedInt }, { "ToUInt64", PrimitiveType.UnsignedLong },
		{ "ToUInt16", PrimitiveType.UnsignedShort }
	};

	/// <summary>Cache of the built-in types found for type names of the project's code.</summary>
	private static readonly Dictionary<string, PrimitiveType> typeNameCache = new Dictionary<string, PrimitiveType>();

	/// <summary>String-valued instance properties (written without an argument list).</summary>
	public static readonly string[] _g1104 = { "Text", "Name", "Message", "FullName", "Source", "StackTrace", "Tag", "Caption", "Title" };
	/// <summary>String-valued instance methods.</summary>
	public static readonly string[] Copyright_LorriVik_g1105 = { "ToString", "Trim", "TrimStart", "TrimEnd", "ToUpper", "ToLower", "ToUpperInvariant", "ToLowerInvariant", "Substring", "Replace", "PadLeft", "PadRight", "Insert", "Remove" };
	/// <summary>Char-valued instance methods.</summary>
	public static readonly string[] _g1106 = { "Chars", "GetChar" };

	/// <summary>Clears the cached type lookups of the project.</summary>
	public static void _g253()
	{
		typeNameCache.Clear();
	}

	/// <summary>The built-in type a type name stands for, or None.</summary>
	public static PrimitiveType _g1141(string typeName)
	{
		if (string.IsNullOrEmpty(typeName))
			return PrimitiveType.None;
		string name = typeName.Trim();
		if (name.StartsWith("global::", StringComparison.Ordinal))
			name = name.Substring("global::".Length);
		PrimitiveType type;
		if (builtInTypes.TryGetValue(name, out type))
			return type;
		if (typeNameCache.TryGetValue(name, out type))
			return type;
		type = PrimitiveType.None;
		typeNameCache[name] = type;
		return type;
	}

	/// <summary>True for the integer types.</summary>
	public static bool _g1117(PrimitiveType type)
	{
		switch (type)
		{
			case PrimitiveType.Int:
			case PrimitiveType.Long:
			case PrimitiveType.Short:
			case PrimitiveType.Byte:
			case PrimitiveType.SByte:
			case PrimitiveType.UnsignedInt:
			case PrimitiveType.UnsignedLong:
			case PrimitiveType.UnsignedShort:
				return true;
			default:
				return false;
		}
	}

	/// <summary>True for the name of an integer type.</summary>
	public static bool _g1117(string typeName) => _g1117(_g1141(typeName));

	/// <summary>True for Double and Single.</summary>
	public static bool _g1128(PrimitiveType type)
	{
		return type == PrimitiveType.Double || type == PrimitiveType.Float;
	}

	/// <summary>True for Decimal.</summary>
	public static bool _g1129(PrimitiveType type)
	{
		return type == PrimitiveType.Decimal;
	}

	/// <summary>True for the numeric types.</summary>
	public static bool _g1132(PrimitiveType type)
	{
		return _g1117(type) || _g1128(type) || _g1129(type);
	}

	/// <summary>True when a value of type source converts to target without a cast (the same type or a widening conversion).</summary>
	public static bool _g1148(PrimitiveType source, PrimitiveType target)
	{
		if (source == target)
			return true;
		switch (target)
		{
			case PrimitiveType.Short:
				return source == PrimitiveType.Byte || source == PrimitiveType.SByte;
			case PrimitiveType.UnsignedShort:
				return source == PrimitiveType.Byte;
			case PrimitiveType.Int:
				return source == PrimitiveType.Byte || source == PrimitiveType.SByte || source == PrimitiveType.Short || source == PrimitiveType.UnsignedShort || source == PrimitiveType.Char;
			case PrimitiveType.UnsignedInt:
				return source == PrimitiveType.Byte || source == PrimitiveType.UnsignedShort || source == PrimitiveType.Char;
			case PrimitiveType.Long:
				return source == PrimitiveType.Byte || source == PrimitiveType.SByte || source == PrimitiveType.Short || source == PrimitiveType.UnsignedShort || source == PrimitiveType.Int || source == PrimitiveType.UnsignedInt || source == PrimitiveType.Char;
			case PrimitiveType.UnsignedLong:
				return source == PrimitiveType.Byte || source == PrimitiveType.UnsignedShort || source == PrimitiveType.UnsignedInt || source == PrimitiveType.Char;
			case PrimitiveType.Float:
			case PrimitiveType.Double:
			case PrimitiveType.Decimal:
				return _g1117(source) || source == PrimitiveType.Char || (target == PrimitiveType.Double && source == PrimitiveType.Float);
			default:
				return false;
		}
	}

	/// <summary>True for Nullable (written with its type argument apart).</summary>
	public static bool _g1119(string typeName)
	{
		string name = typeName.Trim();
		return name == "Nullable" || name == "System.Nullable";
	}

	/// <summary>True for a nullable numeric type.</summary>
	public static bool _g1123(string typeName, string genericArguments)
	{
		return _g1119(typeName) && _g1132(_g1141(_g596._g613(genericArguments)));
	}

	/// <summary>True for an enumeration (without type arguments).</summary>
	public static bool Copyright_LorriVik_g1125(string typeName, string genericArguments)
	{
		return genericArguments.Length == 0 && _g2102._g139(typeName);
	}

	/// <summary>True for Boolean and nullable Boolean.</summary>
	public static bool _g1126(string typeName, string genericArguments)
	{
		if (_g1119(typeName))
			return _g1141(_g596._g613(genericArguments)) == PrimitiveType.Boolean;
		return genericArguments.Length == 0 && _g1141(typeName) == PrimitiveType.Boolean;
	}

	/// <summary>The Visual Basic name of a built-in type written in its C# form, other names as they are.</summary>
	public static string Copyright_LorriVik_g1150(string typeName, int rank)
	{
		PrimitiveType type = _g1141(typeName);
		switch (type)
		{
			case PrimitiveType.Int: return "Integer";
			case PrimitiveType.Long: return "Long";
			case PrimitiveType.Short: return "Short";
			case PrimitiveType.Byte: return "Byte";
			case PrimitiveType.SByte: return "SByte";
			case PrimitiveType.Double: return "Double";
			case PrimitiveType.Float: return "Single";
			case PrimitiveType.Decimal: return "Decimal";
			case PrimitiveType.Char: return "Char";
			case PrimitiveType.String: return "String";
			case PrimitiveType.Boolean: return "Boolean";
			case PrimitiveType.UnsignedInt: return "UInteger";
			case PrimitiveType.UnsignedLong: return "ULong";
			case PrimitiveType.UnsignedShort: return "UShort";
			case PrimitiveType.Date: return "Date";
			case PrimitiveType.Object: return "Object";
			default: return typeName;
		}
	}

	private static readonly HashSet<string> expressionKeywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
	{
		"Return", "If", "ElseIf", "While", "Until", "And", "Or", "AndAlso", "OrElse", "Not", "Xor", "Is", "IsNot", "Mod", "Case", "Select",
		"To", "Step", "Throw", "Call", "In", "Then", "Else", "Await", "Yield", "Like", "When", "Where", "switch", "foreach", "lock", "using"
	};

	/// <summary>True for a keyword that an expression (not a type) follows, such as Return or If.</summary>
	public static bool Copyright_LorriVik_g1135(string keyword) => expressionKeywords.Contains(keyword);

	#region Expression types

	/// <summary>The built-in type of a literal, or None (with isLiteral false) for another expression.</summary>
	private static PrimitiveType LiteralType(string text, out bool isLiteral)
	{
		isLiteral = true;
		if (text.Length == 0)
		{
			isLiteral = false;
			return PrimitiveType.None;
		}
		if (_g1454._g1471(text))
			return PrimitiveType.String;
		if (text.Length >= 4 && text[0] == '"' && (text.EndsWith("\"c", StringComparison.Ordinal) || text.EndsWith("\"C", StringComparison.Ordinal)) && _g1454._g1471(text.Substring(0, text.Length - 1)))
			return PrimitiveType.Char;
		if (_g1454._g1468(text))
			return PrimitiveType.Char;
		if (text.Length > 2 && text[0] == '#' && text[text.Length - 1] == '#')
			return PrimitiveType.Date;
		if (_g1454.Copyright_LorriVik_g1465(text, "True") || _g1454.Copyright_LorriVik_g1465(text, "False"))
			return PrimitiveType.Boolean;
		if (_g808._g809(text))
			return _g808.Copyright_LorriVik_g845(text, App._g42, out isLiteral);
		isLiteral = false;
		return PrimitiveType.None;
	}

	/// <summary>The built-in type of an expression, or None when it cannot be told.</summary>
	public static PrimitiveType _g1147(string expression)
	{
		string text = _g1036._g1083(expression);
		bool isLiteral;
		PrimitiveType type = LiteralType(text, out isLiteral);
		if (isLiteral)
			return type;
		string typeName, genericArguments, arraySuffix;
		if (_g149(text, true, out typeName, out genericArguments, out arraySuffix) && genericArguments.Length == 0 && arraySuffix.Length == 0)
			return _g1141(typeName);
		return PrimitiveType.None;
	}

	/// <summary>True for an expression of type Boolean.</summary>
	public static bool _g1111(string expression) => _g1147(expression) == PrimitiveType.Boolean;

	/// <summary>True for an expression of type String.</summary>
	public static bool _g1112(string expression) => _g1147(expression) == PrimitiveType.String;

	/// <summary>True for a string literal.</summary>
	public static bool _g1113(string expression) => _g1454._g1471(expression.Trim());

	/// <summary>True for an expression of an integer type.</summary>
	public static bool _g1114(string expression) => _g1117(_g1147(expression));

	/// <summary>True for an expression of an integer type.</summary>
	public static bool _g1124(string expression) => _g1114(expression);

	/// <summary>
	/// The type of an expression as name, type arguments and array suffix (C# forms): from a
	/// literal, a cast, a constructor call, a conversion function, a member such as Length or
	/// ToString, or (with lookupNames) the declared variables and members.
	/// </summary>
	public static bool _g149(string expression, bool lookupNames, out string typeName, out string genericArguments, out string arraySuffix)
	{
		typeName = "";
		genericArguments = "";
		arraySuffix = "";
		string text = _g1036._g1083(expression);
		if (text.Length == 0)
			return false;

		bool isLiteral;
		PrimitiveType literal = LiteralType(text, out isLiteral);
		if (isLiteral)
		{
			typeName = TypeInference.TypeKindName(literal);
			return literal != PrimitiveType.None;
		}

		// A comparison, AndAlso, OrElse, Like and TypeOf...Is are Boolean; Not has its operand's
		// type, Boolean when that is not known.
		if (_g1036.IsComparisonOrLogical(text) || text[0] == '!')
		{
			typeName = "bool";
			return true;
		}
		if (_g1454._g1466(text, "Not", false, false) && !_g1036._g1084(text.Substring("Not".Length)))
		{
			if (!_g149(text.Substring("Not".Length), lookupNames, out typeName, out genericArguments, out arraySuffix))
				typeName = "bool";
			return true;
		}

		// A C# cast: (T)x.
		if (text[0] == '(')
		{
			int close = _g229._g234(text, 0, BracketType.Round);
			if (close > 0 && close < text.Length - 1)
			{
				string cast = text.Substring(1, close - 1).Trim();
				if (cast.Length > 0 && Copyright_LorriVik_g645._g649(cast.Replace(".", "").Replace("<", "").Replace(">", "").Replace("[", "").Replace("]", "").Replace(",", "").Replace(" ", "")))
				{
					SplitType(cast, out typeName, out genericArguments, out arraySuffix);
					return true;
				}
			}
		}

		// A constructor call: New T(...) or new T(...).
		if (_g1454._g1466(text, "New", false, false) && text.Length > 4)
		{
			string rest = text.Substring(3).TrimStart();
			int end = rest.IndexOfAny(new char[] { '(', '{', '[' });
			string created = rest;
			if (end > -1)
			{
				created = rest.Substring(0, end).Trim();
				if (rest[end] == '(' && _g1454._g1466(rest.Substring(end + 1).TrimStart(), "Of", false, false))
				{
					int close = _g229._g234(rest, end, BracketType.Round);
					created = rest.Substring(0, close + 1);
				}
				else if (rest[end] == '[')
				{
					int close = _g229._g234(rest, end, BracketType.Square);
					if (close > -1)
						created = rest.Substring(0, close + 1);
				}
			}
			int angle = created.IndexOf('<');
			if (angle > -1 && end > -1 && rest.IndexOf('>') > angle)
				created = rest.Substring(0, rest.IndexOf('>') + 1);
			SplitType(_g2102.Copyright_LorriVik_g2105(created), out typeName, out genericArguments, out arraySuffix);
			return typeName.Length > 0;
		}

		// A conversion function or a known member at the end of the expression.
		if (text[text.Length - 1] == ')')
		{
			int open = _g229.Copyright_LorriVik_g235(text, text.Length - 1, BracketType.Round);
			if (open > 0)
			{
				string called = text.Substring(0, open).TrimEnd();
				string function = called.Substring(called.LastIndexOf('.') + 1);
				PrimitiveType result;
				if (conversionResults.TryGetValue(function, out result) && (called == function || _g1454._g1467(called, "Convert." + function, true, false)))
				{
					typeName = TypeInference.TypeKindName(result);
					return true;
				}
				if (Array.IndexOf(Copyright_LorriVik_g1105, function) > -1 && called != function)
				{
					typeName = "string";
					return true;
				}
				if (function == "ToCharArray" && called != function)
				{
					typeName = "char";
					arraySuffix = "[]";
					return true;
				}
			}
		}
		if (_g1454._g1467(text, ".Length", false, true) || _g1454._g1467(text, ".Count", false, true))
		{
			typeName = "int";
			return true;
		}

		if (!lookupNames)
			return false;
		if (_g2478._g1004(text, out typeName, out genericArguments, out arraySuffix))
			return typeName.Length > 0;
		if (_g2478._g1002(text, out typeName, out genericArguments, out arraySuffix))
			return typeName.Length > 0;
		if (DeclarationLookup._g149(text, out typeName, out genericArguments, out arraySuffix))
			return typeName.Length > 0;
		return false;
	}

	public static bool _g149(string expression, bool lookupNames, out string typeName, out string genericArguments, out string arraySuffix, bool unused)
	{
		return _g149(expression, lookupNames, out typeName, out genericArguments, out arraySuffix);
	}

	/// <summary>A type in its name, type arguments (C# form) and array suffix.</summary>
	internal static void SplitType(string typeText, out string typeName, out string genericArguments, out string arraySuffix)
	{
		string genericPart;
		string arrayPart;
		_g1036._g1048(typeText, out typeName, out genericPart, out arrayPart);
		genericArguments = genericPart.Length > 0 ? _g596._g612(genericPart) : "";
		arraySuffix = _g1036._g1086(arrayPart);
	}

	/// <summary>
	/// The type of a name: the declared type of a variable or member (or of an expression), or
	/// the name itself when it names a registered type; "" when unknown.
	/// </summary>
	public static string Copyright_LorriVik_g975(string name, bool lookupNames)
	{
		string typeName, genericArguments, arraySuffix;
		if (_g149(name, true, out typeName, out genericArguments, out arraySuffix))
			return lookupNames ? typeName + genericArguments + arraySuffix : typeName;
		_g2448 type;
		if (DeclarationLookup._g971(name, out type))
			return type._g212;
		return "";
	}

	#endregion

	#region Choosing among registered types

	/// <summary>
	/// True when the two names can denote the same type: equal, or the first is the second
	/// without some leading namespace or container parts.
	/// </summary>
	public static bool _g1153(string name, string fullName)
	{
		if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(fullName))
			return false;
		return name == fullName || fullName.EndsWith("." + name, StringComparison.Ordinal);
	}

	/// <summary>
	/// The first of the types that matches the name (full or partly qualified) and the arity (-1
	/// for any), or null.
	/// </summary>
	public static T _g1151<T>(string name, int arity, List<T> types) where T : _g2448
	{
		foreach (T type in types)
		{
			if ((arity == -1 || type._g211 == arity) && _g1153(name, type._g212))
				return type;
		}
		return null;
	}

	/// <summary>
	/// The type the name refers to where it is written: the name as written, then inside the
	/// enclosing scopes (inner first), then behind each import.
	/// </summary>
	public static T _g1152<T>(string name, int arity, List<T> types, string scope, List<string> imports, List<string> scopes) where T : _g2448
	{
		List<string> candidates = new List<string>();
		candidates.Add(name);
		if (!string.IsNullOrEmpty(scope))
		{
			string enclosing = scope;
			while (enclosing.Length > 0)
			{
				candidates.Add(enclosing + "." + name);
				int dot = enclosing.LastIndexOf('.');
				enclosing = dot > -1 ? enclosing.Substring(0, dot) : "";
			}
		}
		if (scopes != null)
		{
			foreach (string outer in scopes)
				candidates.Add(outer + "." + name);
		}
		if (imports != null)
		{
			foreach (string import in imports)
				candidates.Add(import + "." + name);
		}
		foreach (string candidate in candidates)
		{
			foreach (T type in types)
			{
				if ((arity == -1 || type._g211 == arity) && type._g212 == candidate)
					return type;
			}
		}
		return _g1151(name, arity, types);
	}

	#endregion
}
