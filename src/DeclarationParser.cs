using System.Collections.Generic;

/// <summary>Reads the parts of Visual Basic declarations: the declared name, its type, event and enum headers, constant values.</summary>
internal static class DeclarationParser
{
	/// <summary>Declaration keywords and modifiers of both languages that stand before a declared name.</summary>
	private static readonly HashSet<string> LeadingWords = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase) { "Dim", "Const", "Public", "Private", "Friend", "Protected", "Shared", "Static", "ReadOnly", "WithEvents", "Shadows", "Overloads", "Overridable", "Overrides", "NotOverridable", "Property", "Widening", "Narrowing", "Dynamic", "public", "private", "internal", "protected", "static", "readonly", "const", "new" };

	/// <summary>The name a declaration declares ("x" for "Private Shared x As Integer = 1"), without a type character.</summary>
	public static string GetDeclaredName(string declaration)
	{
		string text = StatementClassifier.CodeOf(declaration);
		while (true)
		{
			string word = Identifiers.GetIdentifierOnRight(text, 0);
			if (word.Length == 0 || !LeadingWords.Contains(word) || text.Length > word.Length && !char.IsWhiteSpace(text[word.Length]))
			{
				break;
			}
			text = text.Substring(word.Length).TrimStart();
		}
		if (StringFunctions.StartsWith(text, '['))
		{
			int close = text.IndexOf(']');
			return close > -1 ? text.Substring(0, close + 1) : text;
		}
		return Identifiers.GetIdentifierOnRight(text, 0);
	}

	/// <summary>The type after " As " of an array declaration ("Object" when there is none).</summary>
	public static string GetArrayDeclarationType(string declaration)
	{
		int asIndex = StringTools.IndexOfText(declaration, " " + VbKeywords.As + " ", 0, false, true);
		if (asIndex == -1)
		{
			return "Object";
		}
		string type = declaration.Substring(asIndex + VbKeywords.As.Length + 2).Trim();
		int equalsIndex = StringTools.IndexOfText(type, '=', 0);
		return equalsIndex > -1 ? type.Substring(0, equalsIndex).Trim() : type;
	}

	/// <summary>Splits "name As Type" into the name and the type ("" when there is no "As").</summary>
	public static void SplitNameAndType(string text, out string name, out string typeName)
	{
		int asIndex = StringTools.IndexOfWord(text, VbKeywords.As, 0, false);
		if (asIndex == -1)
		{
			name = text.Trim();
			typeName = "";
			return;
		}
		name = text.Substring(0, asIndex).Trim();
		typeName = text.Substring(asIndex + VbKeywords.As.Length).Trim();
	}

	/// <summary>
	/// Reads an event declaration: its name; the type after "As" (without its type arguments,
	/// which come converted in typeArguments); for an event without "As", the name of the
	/// delegate Visual Basic declares for it (name + "EventHandler").
	/// </summary>
	public static void ParseEventDeclaration(string declaration, out string eventName, out string delegateType, out string asType, out string typeArguments)
	{
		int eventIndex = StringTools.IndexOfWord(declaration, VbKeywords.Event, 0, false);
		string rest = eventIndex > -1 ? declaration.Substring(eventIndex + VbKeywords.Event.Length) : declaration;
		eventName = Identifiers.GetIdentifierOnRight(rest, 0);
		asType = "";
		typeArguments = "";
		delegateType = "";
		int afterName = StringFunctions.IndexOf(rest, eventName) + eventName.Length;
		if (StringTools.NextChar(rest, afterName) == '(')
		{
			afterName = Brackets.IndexOfClosingParenthesis(rest, rest.IndexOf('(', afterName)) + 1;
		}
		int asIndex = afterName > 0 ? StringTools.IndexOfWord(rest, VbKeywords.As, afterName, false) : -1;
		if (asIndex > -1)
		{
			Expressions.GetTypeName(rest.Substring(asIndex + VbKeywords.As.Length), out asType, out string vbTypeArguments, out string arrayBrackets);
			typeArguments = TypeArguments.Convert(vbTypeArguments);
		}
		else
		{
			delegateType = eventName + "EventHandler";
		}
	}

	/// <summary>
	/// True for parameter attributes the converted parameter expresses otherwise: Out, which
	/// makes a ByRef parameter an out parameter.
	/// </summary>
	public static bool IsDroppedParameterAttribute(string attributes)
	{
		string inner = attributes.Trim().TrimStart('[').TrimEnd(']').Trim();
		foreach (string name in new[] { "Out", "OutAttribute", "Out()", "InteropServices.Out", "System.Runtime.InteropServices.Out", "System.Runtime.InteropServices.OutAttribute" })
		{
			if (inner == name)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>The Visual Basic type of the constant value after the '=' at equalsIndex ("" when it cannot be told).</summary>
	public static string InferConstantType(string declaration, int equalsIndex)
	{
		string value = declaration.Substring(equalsIndex + 1).Trim();
		if (!TypeInference.TryInferType(value, out string typeName, out string typeArguments, out string arrayBrackets, false, false) || typeArguments.Length > 0 || arrayBrackets.Length > 0)
		{
			return "";
		}
		switch (TypeInference.GetTypeKind(typeName))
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
			default: return "";
		}
	}

	/// <summary>The parenthesis that closes the constructor arguments opened at openIndex, or -1.</summary>
	public static int IndexOfConstructorClose(string text, int openIndex)
	{
		return Brackets.IndexOfClosingParenthesis(text, openIndex);
	}

	/// <summary>The name of the enum an enum header declares.</summary>
	public static string GetEnumName(string header)
	{
		int enumIndex = StringTools.IndexOfWord(header, VbKeywords.Enum, 0, false);
		return enumIndex == -1 ? "" : Identifiers.GetIdentifierOnRight(header, enumIndex + VbKeywords.Enum.Length);
	}

	/// <summary>
	/// Finds the first later line of the member that names the variable. True when that line
	/// assigns it ("name = value", or a For header that sets it) at the level of the declaration;
	/// assignedInBlock tells that the first assignment stands inside a nested block (then false).
	/// </summary>
	public static bool FindFirstAssignment(List<string> lines, int index, string variableName, out int assignmentLine, out string assignedValue, out bool assignedInBlock)
	{
		assignmentLine = -1;
		assignedValue = "";
		assignedInBlock = false;
		int end = LineSearch.FindMethodEnd(lines, index);
		int depth = 0;
		for (int i = index + 1; i < end && i < lines.Count; i++)
		{
			string code = StatementClassifier.CodeOf(lines[i]);
			bool opensBlock = StatementClassifier.IsBlockStatement(code, out bool isLoop, out bool isConditional, out bool isTry) && StatementClassifier.FirstKeyword(code) != "ElseIf";
			if (StringTools.IndexOfWord(code, variableName, 0, false) > -1)
			{
				string target = code;
				if (StringTools.StartsWithAt(code, 0, "For ", false, false, true) && !StringTools.StartsWithAt(code, 0, VbKeywords.ForEach + " ", false, false, true))
				{
					target = code.Substring("For ".Length).TrimStart();
				}
				if (StringTools.StartsWithAt(target, 0, variableName, false, false, false))
				{
					string afterName = target.Substring(variableName.Length).TrimStart();
					if (StringFunctions.StartsWith(afterName, '=') && !afterName.StartsWith("=="))
					{
						string value = afterName.Substring(1).Trim();
						if (StringTools.IndexOfWord(value, variableName, 0, false) == -1)
						{
							assignedInBlock = depth > 0;
							assignmentLine = i;
							assignedValue = value;
							return !assignedInBlock;
						}
					}
				}
				return false;
			}
			if (opensBlock)
			{
				depth++;
			}
			else if (StatementClassifier.IsBlockEnd(code))
			{
				depth--;
			}
		}
		return false;
	}
}
