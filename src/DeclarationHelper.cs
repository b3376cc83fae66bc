using System;
using System.Collections.Generic;

/// <summary>Access modifiers, parameters and late-bound uses of Visual Basic declarations.</summary>
internal static partial class DeclarationHelper
{
	private static readonly Dictionary<string, string> AccessModifiers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "Public", "public" }, { "Private", "private" }, { "Friend", "internal" }, { "Protected", "protected" }, { "Protected Friend", "protected internal" }, { "Friend Protected", "protected internal" }, { "Private Protected", "private protected" }, { "Protected Private", "private protected" }, { "Dim", "private" } };

	/// <summary>Visual Basic type characters and the types they stand for.</summary>
	private static readonly Dictionary<char, string> TypeCharacters = new Dictionary<char, string> { { '%', "int" }, { '&', "long" }, { '@', "decimal" }, { '!', "float" }, { '#', "double" }, { '$', "string" } };

	/// <summary>The C# access modifier for a Visual Basic one ("Friend" gives "internal"; a field's "Dim" gives "private"); "" for others.</summary>
	public static string ConvertAccessModifier(string accessModifier)
	{
		string converted;
		string key = string.Join(" ", accessModifier.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
		return AccessModifiers.TryGetValue(key, out converted) ? converted : "";
	}

	/// <summary>
	/// True when the line uses the variable late-bound: a member of it other than the ones every
	/// object has, or a call or index on it.
	/// </summary>
	public static bool IsLateBoundUse(string line, string variableName)
	{
		int index = -1;
		while ((index = StringTools.IndexOfWord(line, variableName, index + 1, false)) > -1)
		{
			if (Converter.IsMemberAccessBefore(line.Substring(0, index)))
			{
				continue;
			}
			int after = index + variableName.Length;
			if (after < line.Length && line[after] == '(')
			{
				return true;
			}
			if (after + 1 < line.Length && line[after] == '.')
			{
				string member = Identifiers.GetIdentifierOnRight(line, after + 1);
				int dot = member.IndexOf('.');
				if (dot > -1)
				{
					member = member.Substring(0, dot);
				}
				if (member.Length > 0 && Array.IndexOf(new[] { "GetType", "ToString", "Equals", "GetHashCode", "ReferenceEquals" }, member) == -1)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Reads a Visual Basic parameter ("Optional ByRef x As Integer = 5") into its C# parts: the
	/// modifier ("ref", or "out" with an Out attribute), the name, the C# type with its type
	/// arguments and array brackets apart, Optional and ParamArray, and the default value text.
	/// With allowUnnamed a lone word is a type without a name (a tuple element).
	/// </summary>
	public static void ParseParameter(string parameter, bool allowUnnamed, out string modifier, out string name, out string typeName, out string arrayBrackets, out bool isOptional, out bool isParamArray, out string typeArguments, string attributes, out string defaultValue)
	{
		modifier = "";
		isOptional = false;
		isParamArray = false;
		defaultValue = "";
		string text = parameter.Trim();
		int equalsIndex = StringTools.IndexOfText(text, '=', 0);
		if (equalsIndex > -1)
		{
			defaultValue = text.Substring(equalsIndex + 1).Trim();
			text = text.Substring(0, equalsIndex).TrimEnd();
		}
		bool isByRef = false;
		while (true)
		{
			string word = Identifiers.GetIdentifierOnRight(text, 0);
			if (word == "Optional")
			{
				isOptional = true;
			}
			else if (word == "ByRef")
			{
				isByRef = true;
			}
			else if (word == "ParamArray")
			{
				isParamArray = true;
			}
			else if (word != "ByVal")
			{
				break;
			}
			text = text.Substring(word.Length).TrimStart();
		}
		if (isByRef)
		{
			modifier = StringTools.IndexOfWord(attributes, "Out", 0, true) > -1 || StringTools.IndexOfWord(attributes, "OutAttribute", 0, true) > -1 ? "out" : "ref";
		}
		string vbType;
		DeclarationParser.SplitNameAndType(text, out name, out vbType);
		if (vbType.Length == 0 && allowUnnamed)
		{
			vbType = name;
			name = "";
		}
		string nameBrackets = "";
		int parenIndex = name.IndexOf('(');
		if (parenIndex > -1)
		{
			nameBrackets = name.Substring(parenIndex);
			name = name.Substring(0, parenIndex).TrimEnd();
		}
		if (name.Length > 0 && TypeCharacters.ContainsKey(name[name.Length - 1]))
		{
			if (vbType.Length == 0)
			{
				vbType = TypeCharacters[name[name.Length - 1]];
			}
			name = name.Substring(0, name.Length - 1);
		}
		if (vbType.Length == 0)
		{
			vbType = "Object";
		}
		bool isNullable = StringFunctions.EndsWith(vbType, '?');
		if (isNullable)
		{
			vbType = vbType.Substring(0, vbType.Length - 1).TrimEnd();
		}
		Expressions.GetTypeName(vbType, out string baseType, out string vbTypeArguments, out string typeBrackets);
		typeName = TypeConverter.ConvertTypeName(baseType) + (isNullable ? "?" : "");
		typeArguments = TypeArguments.Convert(vbTypeArguments);
		arrayBrackets = Expressions.ConvertArrayRank(nameBrackets + typeBrackets);
	}
}
