using System.Collections.Generic;
using System;

/// <summary>What the cleanup pass can tell about the types in a line of code.</summary>
internal static partial class TypeAnalysis
{
	private static readonly HashSet<string> SystemTypeKeywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
	{
		"Boolean", "Byte", "Char", "Date", "Decimal", "Double", "Integer", "Long", "Object", "SByte", "Short", "Single",
		"String", "UInteger", "ULong", "UShort"
	};

	/// <summary>True for a Visual Basic keyword that names a System type, such as Integer (System.Int32).</summary>
	public static bool IsSystemTypeKeyword(string word)
	{
		return SystemTypeKeywords.Contains(word);
	}

	/// <summary>
	/// The declared type of a variable from the symbol table, or "". With keepNamespace false the
	/// namespace is cut off ("System.Xml.Linq.XDocument" gives "XDocument").
	/// </summary>
	public static string GetVariableType(string variableName, bool keepNamespace)
	{
		string typeName = SymbolTable.Current.GetVariableType(variableName);
		if (!keepNamespace && typeName.LastIndexOf('.') > -1)
			typeName = typeName.Substring(typeName.LastIndexOf('.') + 1);
		return typeName;
	}

	/// <summary>
	/// True when an operand is a string: a string or Char literal, a ToString or CStr call, a
	/// String.Format/Concat/Join call, or a variable declared as String.
	/// </summary>
	public static bool IsStringExpression(string expression)
	{
		expression = expression.Trim();
		if (expression.Length == 0)
			return false;
		if (expression[0] == '"' && StringAndCharUtilities.FindStringLiteralEnd(expression, 0) == expression.Length - 1)
			return true;
		if (StringAndCharUtilities.IsCharLiteral(expression))
			return true;
		if (TextSearch.EndsWith(expression, ".ToString()"))
			return true;
		foreach (string call in new[] { "CStr(", "String.Format(", "String.Concat(", "String.Join(" })
		{
			if (StringAndCharUtilities.StartsWithWord(expression, call, false, false) && Brackets.FindClosing(expression, call.Length - 1, BracketType.Round) == expression.Length - 1)
				return true;
		}
		if (Identifiers.IsValidIdentifier(expression))
		{
			string typeName = GetVariableType(expression, false);
			return StringAndCharUtilities.IsEqual(typeName, "String");
		}
		return false;
	}
}
