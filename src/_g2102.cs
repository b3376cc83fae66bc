using System;
using System.Collections.Generic;

/// <summary>
/// Type names and modifiers of Visual Basic written as C#, and type tests that need the type
/// registries (enumerations, known generic types).
/// </summary>
internal static partial class _g2102
{
	private static readonly Dictionary<string, string> typeKeywords = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
	{
		{ "Boolean", "bool" }, { "Byte", "byte" }, { "SByte", "sbyte" }, { "Char", "char" }, { "Date", "DateTime" },
		{ "Decimal", "decimal" }, { "Double", "double" }, { "Single", "float" }, { "Integer", "int" }, { "UInteger", "uint" },
		{ "Long", "long" }, { "ULong", "ulong" }, { "Short", "short" }, { "UShort", "ushort" }, { "String", "string" },
		{ "Object", "object" }, { "System.Boolean", "bool" }, { "System.Byte", "byte" }, { "System.SByte", "sbyte" },
		{ "System.Char", "char" }, { "System.DateTime", "DateTime" }, { "System.Decimal", "decimal" }, { "System.Double", "double" },
		{ "System.Single", "float" }, { "System.Int32", "int" }, { "System.UInt32", "uint" }, { "System.Int64", "long" },
		{ "System.UInt64", "ulong" }, { "System.Int16", "short" }, { "System.UInt16", "ushort" }, { "System.String", "string" },
		{ "System.Object", "object" }
	};

	private static readonly Dictionary<string, string> modifiers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
	{
		{ "Public", "public" }, { "Private", "private" }, { "Protected", "protected" }, { "Friend", "internal" },
		{ "Protected Friend", "protected internal" }, { "Private Protected", "private protected" }, { "Shared", "static" },
		{ "Overridable", "virtual" }, { "Overrides", "override" }, { "MustOverride", "abstract" }, { "NotOverridable", "sealed" },
		{ "MustInherit", "abstract" }, { "NotInheritable", "sealed" }, { "Shadows", "new" }, { "ReadOnly", "readonly" }
	};

	/// <summary>
	/// The C# form of a type name: keywords for the built-in types, "&lt;...&gt;" for "(Of ...)" and
	/// square array brackets.
	/// </summary>
	public static string Copyright_LorriVik_g2105(string typeName)
	{
		string name = typeName.Trim();
		string keyword;
		if (typeKeywords.TryGetValue(name, out keyword))
			return keyword;
		string baseName;
		string genericPart;
		string arrayPart;
		_g1036._g1048(name, out baseName, out genericPart, out arrayPart);
		if (genericPart.Length == 0 && arrayPart.Length == 0)
			return name;
		string result = typeKeywords.TryGetValue(baseName, out keyword) ? keyword : baseName;
		if (genericPart.Length > 0)
		{
			List<string> arguments = _g596.Copyright_LorriVik_g620(genericPart);
			for (int i = 0; i < arguments.Count; i++)
				arguments[i] = Copyright_LorriVik_g2105(arguments[i]);
			result += "<" + string.Join(", ", arguments.ToArray()) + ">";
		}
		return result + _g1036._g1086(arrayPart.Replace(" ", ""));
	}

	/// <summary>The C# form of a Visual Basic modifier (or of several, separated by spaces).</summary>
	public static string _g2106(string modifier, bool keepUnknown)
	{
		string result;
		if (modifiers.TryGetValue(modifier.Trim(), out result))
			return result;
		List<string> parts = new List<string>();
		foreach (string part in modifier.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
		{
			if (modifiers.TryGetValue(part, out result))
				parts.Add(result);
			else if (keepUnknown)
				parts.Add(part);
			else
				parts.Add(part.ToLowerInvariant());
		}
		return string.Join(" ", parts.ToArray());
	}

	/// <summary>
	/// True for an enumeration type: one declared in the converted code or a framework enum.
	/// </summary>
	public static bool _g139(string typeName)
	{
		string name = typeName.Trim();
		if (name.Length == 0)
			return false;
		_g2448 type = DeclarationLookup._g119(name, 0);
		if (type != null)
			return type._g1248 == _g1248.EnumType;
		_g204 frameworkType = _g372._g374.Copyright_LorriVik_g120(name, 0) ?? _g372.Copyright_LorriVik_g375.Copyright_LorriVik_g120(name, 0);
		return frameworkType != null && frameworkType._g210;
	}

	/// <summary>
	/// True when the expression is numeric but not of an integer type (a floating point value),
	/// so that using it as an index or integer needs an (int) cast.
	/// </summary>
	public static bool _g117(string expression)
	{
		PrimitiveType type = _g1101._g1147(expression);
		return type == PrimitiveType.Double || type == PrimitiveType.Float || type == PrimitiveType.Decimal;
	}

	/// <summary>True for a generic type with that number of type arguments known to the registries.</summary>
	public static bool Copyright_LorriVik_g125(string typeName, int argumentCount)
	{
		if (argumentCount == 0)
			return false;
		return DeclarationLookup._g971(typeName, argumentCount) || _g372._g374.Copyright_LorriVik_g120(typeName, argumentCount) != null || _g372.Copyright_LorriVik_g375.Copyright_LorriVik_g120(typeName, argumentCount) != null;
	}

	/// <summary>
	/// Writes a Visual Basic parameter list ("ByVal x As Integer, y As String") as a C# one
	/// ("int x, string y"). hasByRef reports a ByRef parameter, hasOptional an Optional one;
	/// keepUntyped leaves a parameter without an As clause as it is.
	/// </summary>
	public static string _g2103(string parameters, out bool hasByRef, out bool hasOptional, bool keepUntyped, bool convertTypes, bool keepDefaults, List<string> lines, int lineIndex)
	{
		hasByRef = false;
		hasOptional = false;
		List<string> result = new List<string>();
		foreach (string part in _g1454._g1489(parameters, ',', true))
		{
			string parameter = part;
			string prefix = "";
			bool changed = true;
			while (changed)
			{
				changed = false;
				foreach (string keyword in new string[] { "ByVal ", "ByRef ", "Optional ", "ParamArray " })
				{
					if (_g1454._g1466(parameter, keyword, true, false))
					{
						parameter = parameter.Substring(keyword.Length).TrimStart();
						if (keyword == "ByRef ")
						{
							hasByRef = true;
							prefix += "ref ";
						}
						else if (keyword == "Optional ")
							hasOptional = true;
						else if (keyword == "ParamArray ")
							prefix += "params ";
						changed = true;
					}
				}
			}
			string defaultValue = "";
			int equals = parameter.IndexOf('=');
			if (equals > -1)
			{
				defaultValue = parameter.Substring(equals + 1).Trim();
				parameter = parameter.Substring(0, equals).Trim();
			}
			int asIndex = _g1454.Copyright_LorriVik_g1490(parameter, " As ", 0, true, false);
			string name = asIndex > -1 ? parameter.Substring(0, asIndex).Trim() : parameter.Trim();
			string type = asIndex > -1 ? parameter.Substring(asIndex + 4).Trim() : "";
			if (name.EndsWith("()", StringComparison.Ordinal))
			{
				name = name.Substring(0, name.Length - 2);
				type += "()";
			}
			string written;
			if (type.Length == 0)
				written = keepUntyped ? prefix + name : prefix + "object " + name;
			else
				written = prefix + (convertTypes ? Copyright_LorriVik_g2105(type) : type) + " " + name;
			if (keepDefaults && defaultValue.Length > 0)
				written += " = " + defaultValue;
			result.Add(written);
		}
		return string.Join(", ", result.ToArray());
	}
}
