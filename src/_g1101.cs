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
	private static readonly Dictionary<string, _g1098> builtInTypes = new Dictionary<string, _g1098>(StringComparer.Ordinal)
	{
		{ "Integer", _g1098.Int }, { "int", _g1098.Int }, { "System.Int32", _g1098.Int }, { "Int32", _g1098.Int },
		{ "Long", _g1098.Long }, { "long", _g1098.Long }, { "System.Int64", _g1098.Long }, { "Int64", _g1098.Long },
		{ "Short", _g1098.Short }, { "short", _g1098.Short }, { "System.Int16", _g1098.Short }, { "Int16", _g1098.Short },
		{ "Byte", _g1098.Byte }, { "byte", _g1098.Byte }, { "System.Byte", _g1098.Byte },
		{ "SByte", _g1098.SByte }, { "sbyte", _g1098.SByte }, { "System.SByte", _g1098.SByte },
		{ "Double", _g1098.Double }, { "double", _g1098.Double }, { "System.Double", _g1098.Double },
		{ "Single", _g1098.Float }, { "float", _g1098.Float }, { "System.Single", _g1098.Float },
		{ "Decimal", _g1098.Decimal }, { "decimal", _g1098.Decimal }, { "System.Decimal", _g1098.Decimal },
		{ "Char", _g1098.Char }, { "char", _g1098.Char }, { "System.Char", _g1098.Char },
		{ "String", _g1098.String }, { "string", _g1098.String }, { "System.String", _g1098.String },
		{ "Boolean", _g1098.Boolean }, { "bool", _g1098.Boolean }, { "System.Boolean", _g1098.Boolean },
		{ "UInteger", _g1098.UnsignedInt }, { "uint", _g1098.UnsignedInt }, { "System.UInt32", _g1098.UnsignedInt }, { "UInt32", _g1098.UnsignedInt },
		{ "ULong", _g1098.UnsignedLong }, { "ulong", _g1098.UnsignedLong }, { "System.UInt64", _g1098.UnsignedLong }, { "UInt64", _g1098.UnsignedLong },
		{ "UShort", _g1098.UnsignedShort }, { "ushort", _g1098.UnsignedShort }, { "System.UInt16", _g1098.UnsignedShort }, { "UInt16", _g1098.UnsignedShort },
		{ "IntPtr", _g1098.IntPtr }, { "System.IntPtr", _g1098.IntPtr }, { "UIntPtr", _g1098.UIntPtr }, { "System.UIntPtr", _g1098.UIntPtr },
		{ "Date", _g1098.Date }, { "DateTime", _g1098.Date }, { "System.DateTime", _g1098.Date },
		{ "Object", _g1098.Object }, { "object", _g1098.Object }, { "System.Object", _g1098.Object }
	};

	/// <summary>The built-in type of each Visual Basic conversion function.</summary>
	private static readonly Dictionary<string, _g1098> conversionResults = new Dictionary<string, _g1098>(StringComparer.OrdinalIgnoreCase)
	{
		{ "CBool", _g1098.Boolean }, { "CByte", _g1098.Byte }, { "CChar", _g1098.Char }, { "CDate", _g1098.Date }, { "CDbl", _g1098.Double },
		{ "CDec", _g1098.Decimal }, { "CInt", _g1098.Int }, { "CLng", _g1098.Long }, { "CObj", _g1098.Object }, { "CSByte", _g1098.SByte },
		{ "CShort", _g1098.Short }, { "CSng", _g1098.Float }, { "CStr", _g1098.String }, { "CUInt", _g1098.UnsignedInt },
		{ "CULng", _g1098.UnsignedLong }, { "CUShort", _g1098.UnsignedShort }, { "ToBoolean", _g1098.Boolean }, { "ToByte", _g1098.Byte },
		{ "ToChar", _g1098.Char }, { "ToDateTime", _g1098.Date }, { "ToDouble", _g1098.Double }, { "ToDecimal", _g1098.Decimal },
		{ "ToInt32", _g1098.Int }, { "ToInt64", _g1098.Long }, { "ToSByte", _g1098.SByte }, { "ToInt16", _g1098.Short },
		{ "ToSingle", _g1098.Float }, { "ToString", _g1098.String }, { "ToUInt32", _g1098.UnsignedInt }, { "ToUInt64", _g1098.UnsignedLong },
		{ "ToUInt16", _g1098.UnsignedShort }
	};

	/// <summary>Cache of the built-in types found for type names of the project's code.</summary>
	private static readonly Dictionary<string, _g1098> typeNameCache = new Dictionary<string, _g1098>();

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
	public static _g1098 _g1141(string typeName)
	{
		if (string.IsNullOrEmpty(typeName))
			return _g1098.None;
		string name = typeName.Trim();
		if (name.StartsWith("global::", StringComparison.Ordinal))
			name = name.Substring("global::".Length);
		_g1098 type;
		if (builtInTypes.TryGetValue(name, out type))
			return type;
		if (typeNameCache.TryGetValue(name, out type))
			return type;
		type = _g1098.None;
		typeNameCache[name] = type;
		return type;
	}

	/// <summary>The C# name of a built-in type.</summary>
	public static string Copyright_LorriVik_g1145(_g1098 type)
	{
		switch (type)
		{
			case _g1098.Int: return "int";
			case _g1098.Long: return "long";
			case _g1098.Short: return "short";
			case _g1098.Byte: return "byte";
			case _g1098.SByte: return "sbyte";
			case _g1098.Double: return "double";
			case _g1098.Float: return "float";
			case _g1098.Decimal: return "decimal";
			case _g1098.Char: return "char";
			case _g1098.String: return "string";
			case _g1098.Boolean: return "bool";
			case _g1098.UnsignedInt: return "uint";
			case _g1098.UnsignedLong: return "ulong";
			case _g1098.UnsignedShort: return "ushort";
			case _g1098.IntPtr: return "IntPtr";
			case _g1098.UIntPtr: return "UIntPtr";
			case _g1098.Date: return "DateTime";
			case _g1098.Object: return "object";
			default: return "";
		}
	}

	/// <summary>True for the integer types.</summary>
	public static bool _g1117(_g1098 type)
	{
		switch (type)
		{
			case _g1098.Int:
			case _g1098.Long:
			case _g1098.Short:
			case _g1098.Byte:
			case _g1098.SByte:
			case _g1098.UnsignedInt:
			case _g1098.UnsignedLong:
			case _g1098.UnsignedShort:
				return true;
			default:
				return false;
		}
	}

	/// <summary>True for the name of an integer type.</summary>
	public static bool _g1117(string typeName) => _g1117(_g1141(typeName));

	/// <summary>True for Double and Single.</summary>
	public static bool _g1128(_g1098 type)
	{
		return type == _g1098.Double || type == _g1098.Float;
	}

	/// <summary>True for Decimal.</summary>
	public static bool _g1129(_g1098 type)
	{
		return type == _g1098.Decimal;
	}

	/// <summary>True for the numeric types.</summary>
	public static bool _g1132(_g1098 type)
	{
		return _g1117(type) || _g1128(type) || _g1129(type);
	}

	/// <summary>True when a value of type source converts to target without a cast (the same type or a widening conversion).</summary>
	public static bool _g1148(_g1098 source, _g1098 target)
	{
		if (source == target)
			return true;
		switch (target)
		{
			case _g1098.Short:
				return source == _g1098.Byte || source == _g1098.SByte;
			case _g1098.UnsignedShort:
				return source == _g1098.Byte;
			case _g1098.Int:
				return source == _g1098.Byte || source == _g1098.SByte || source == _g1098.Short || source == _g1098.UnsignedShort || source == _g1098.Char;
			case _g1098.UnsignedInt:
				return source == _g1098.Byte || source == _g1098.UnsignedShort || source == _g1098.Char;
			case _g1098.Long:
				return source == _g1098.Byte || source == _g1098.SByte || source == _g1098.Short || source == _g1098.UnsignedShort || source == _g1098.Int || source == _g1098.UnsignedInt || source == _g1098.Char;
			case _g1098.UnsignedLong:
				return source == _g1098.Byte || source == _g1098.UnsignedShort || source == _g1098.UnsignedInt || source == _g1098.Char;
			case _g1098.Float:
			case _g1098.Double:
			case _g1098.Decimal:
				return _g1117(source) || source == _g1098.Char || (target == _g1098.Double && source == _g1098.Float);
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
			return _g1141(_g596._g613(genericArguments)) == _g1098.Boolean;
		return genericArguments.Length == 0 && _g1141(typeName) == _g1098.Boolean;
	}

	/// <summary>The Visual Basic name of a built-in type written in its C# form, other names as they are.</summary>
	public static string Copyright_LorriVik_g1150(string typeName, int rank)
	{
		_g1098 type = _g1141(typeName);
		switch (type)
		{
			case _g1098.Int: return "Integer";
			case _g1098.Long: return "Long";
			case _g1098.Short: return "Short";
			case _g1098.Byte: return "Byte";
			case _g1098.SByte: return "SByte";
			case _g1098.Double: return "Double";
			case _g1098.Float: return "Single";
			case _g1098.Decimal: return "Decimal";
			case _g1098.Char: return "Char";
			case _g1098.String: return "String";
			case _g1098.Boolean: return "Boolean";
			case _g1098.UnsignedInt: return "UInteger";
			case _g1098.UnsignedLong: return "ULong";
			case _g1098.UnsignedShort: return "UShort";
			case _g1098.Date: return "Date";
			case _g1098.Object: return "Object";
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
	private static _g1098 LiteralType(string text, out bool isLiteral)
	{
		isLiteral = true;
		if (text.Length == 0)
		{
			isLiteral = false;
			return _g1098.None;
		}
		if (_g1454._g1471(text))
			return _g1098.String;
		if (text.Length >= 4 && text[0] == '"' && (text.EndsWith("\"c", StringComparison.Ordinal) || text.EndsWith("\"C", StringComparison.Ordinal)) && _g1454._g1471(text.Substring(0, text.Length - 1)))
			return _g1098.Char;
		if (_g1454._g1468(text))
			return _g1098.Char;
		if (text.Length > 2 && text[0] == '#' && text[text.Length - 1] == '#')
			return _g1098.Date;
		if (_g1454.Copyright_LorriVik_g1465(text, "True") || _g1454.Copyright_LorriVik_g1465(text, "False"))
			return _g1098.Boolean;
		if (_g808._g809(text))
			return _g808.Copyright_LorriVik_g845(text, App._g42, out isLiteral);
		isLiteral = false;
		return _g1098.None;
	}

	/// <summary>The built-in type of an expression, or None when it cannot be told.</summary>
	public static _g1098 _g1147(string expression)
	{
		string text = _g1036._g1083(expression);
		bool isLiteral;
		_g1098 type = LiteralType(text, out isLiteral);
		if (isLiteral)
			return type;
		string typeName, genericArguments, arraySuffix;
		if (_g149(text, true, out typeName, out genericArguments, out arraySuffix) && genericArguments.Length == 0 && arraySuffix.Length == 0)
			return _g1141(typeName);
		return _g1098.None;
	}

	/// <summary>True for an expression of type Boolean.</summary>
	public static bool _g1111(string expression) => _g1147(expression) == _g1098.Boolean;

	/// <summary>True for an expression of type String.</summary>
	public static bool _g1112(string expression) => _g1147(expression) == _g1098.String;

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
		_g1098 literal = LiteralType(text, out isLiteral);
		if (isLiteral)
		{
			typeName = Copyright_LorriVik_g1145(literal);
			return literal != _g1098.None;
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
				_g1098 result;
				if (conversionResults.TryGetValue(function, out result) && (called == function || _g1454._g1467(called, "Convert." + function, true, false)))
				{
					typeName = Copyright_LorriVik_g1145(result);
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
		if (_g963._g149(text, out typeName, out genericArguments, out arraySuffix))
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
		if (_g963._g971(name, out type))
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
