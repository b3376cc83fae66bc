using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

/// <summary>Visual Basic type names as C# writes them, and the types of declared values.</summary>
internal static partial class TypeConverter
{
	private static readonly Dictionary<string, string> IntrinsicTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "Integer", "int" }, { "Long", "long" }, { "Short", "short" }, { "Byte", "byte" }, { "SByte", "sbyte" }, { "UInteger", "uint" }, { "ULong", "ulong" }, { "UShort", "ushort" }, { "Single", "float" }, { "Double", "double" }, { "Decimal", "decimal" }, { "Boolean", "bool" }, { "Char", "char" }, { "String", "string" }, { "Object", "object" }, { "Date", "DateTime" } };

	/// <summary>
	/// A Visual Basic type name as C# writes it ("Integer" gives "int", "Integer?" gives "int?",
	/// "MsgBoxStyle" gives "Microsoft.VisualBasic.MsgBoxStyle"); other names stay as they are. In the type-inference pre-pass the name is recorded.
	/// </summary>
	public static string ConvertTypeName(string typeName)
	{
		string name = typeName.Trim();
		string suffix = "";
		if (name.EndsWith("?"))
		{
			suffix = "?";
			name = name.Substring(0, name.Length - 1).TrimEnd();
		}
		if (App.InferTypes)
		{
			TypeInferenceTracker.Register(name);
		}
		string converted;
		if (!IntrinsicTypes.TryGetValue(name, out converted))
		{
			// The Visual Basic library's types (MsgBoxStyle, DateInterval...) are qualified, as in statements.
			converted = name;
			EnumQualifier.Finish(ref converted);
		}
		// A nullable type in the Nullable Type Syntax chosen: "int?" or "Nullable<int>".
		if (suffix.Length > 0 && !Options.ConversionOptions.NullableShortSyntax)
			return "Nullable<" + converted + ">";
		return converted + suffix;
	}

	/// <summary>The type of the value assigned after the '=' at equalsIndex ("" when it cannot be told).</summary>
	public static void InferType(string line, int equalsIndex, out string typeName, out string typeArguments, out string arrayBrackets)
	{
		if (equalsIndex < 0 || !TypeInference.TryInferType(line.Substring(equalsIndex + 1).Trim(), out typeName, out typeArguments, out arrayBrackets, false, true))
		{
			typeName = "";
			typeArguments = "";
			arrayBrackets = "";
		}
	}

	/// <summary>
	/// The delegate type of the event eventName of the interface (a framework interface found by
	/// its name and number of type parameters, or one in namespaceName). When the interface is
	/// not known, the delegate Visual Basic declares for an event without "As" is named:
	/// eventName + "EventHandler".
	/// </summary>
	public static string ResolveTypeName(string interfaceName, int typeParameterCount, string eventName, string namespaceName, out bool resolved)
	{
		Type interfaceType = KnownTypes.FindFrameworkType(namespaceName.Length > 0 ? namespaceName + "." + interfaceName : interfaceName, typeParameterCount) ?? KnownTypes.FindFrameworkType(interfaceName, typeParameterCount);
		EventInfo eventInfo = interfaceType == null ? null : interfaceType.GetEvent(eventName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.IgnoreCase);
		if (eventInfo != null && eventInfo.EventHandlerType != null)
		{
			resolved = true;
			return KnownTypes.CSharpName(eventInfo.EventHandlerType);
		}
		resolved = false;
		return eventName + "EventHandler";
	}

	/// <summary>
	/// A C# type argument list with its spacing made regular: no spaces inside the angle
	/// brackets' edges or before a comma, one space after a comma.
	/// </summary>
	public static string NormalizeGenericArguments(string typeArguments)
	{
		StringBuilder result = new StringBuilder();
		for (int i = 0; i < typeArguments.Length; i++)
		{
			char c = typeArguments[i];
			if (c == ' ')
			{
				char previous = result.Length > 0 ? result[result.Length - 1] : '<';
				char next = StringTools.NextChar(typeArguments, i);
				if (previous == '<' || previous == ' ' || next == '>' || next == ',' || next == '<')
				{
					continue;
				}
			}
			result.Append(c);
			if (c == ',' && (i + 1 >= typeArguments.Length || typeArguments[i + 1] != ' '))
			{
				result.Append(' ');
			}
		}
		return result.ToString();
	}
}
