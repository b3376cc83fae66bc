using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Facts about the types the code names, taken from the .NET Framework assemblies the converted
/// code usually references: their namespaces tried for a short name, the imported ones first.
/// </summary>
internal static partial class KnownTypes
{
	private static readonly Assembly[] FrameworkAssemblies = { typeof(object).Assembly, typeof(Uri).Assembly, typeof(System.Linq.Enumerable).Assembly, typeof(System.Drawing.Point).Assembly, typeof(System.Windows.Forms.Form).Assembly, typeof(System.Xml.XmlDocument).Assembly };

	private static readonly string[] CommonNamespaces = { "System", "System.Collections", "System.Collections.Generic", "System.Collections.ObjectModel", "System.Collections.Specialized", "System.ComponentModel", "System.Diagnostics", "System.Globalization", "System.IO", "System.Linq", "System.Text", "System.Threading", "System.Threading.Tasks", "System.Drawing", "System.Windows.Forms", "System.Xml" };

	private static readonly Dictionary<string, Type> Found = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

	/// <summary>
	/// The framework type with the (short or qualified) name and number of type parameters, or
	/// null.
	/// </summary>
	public static Type FindFrameworkType(string name, int typeParameterCount)
	{
		string key = name + "`" + typeParameterCount;
		Type type;
		if (Found.TryGetValue(key, out type))
		{
			return type;
		}
		string metadataName = typeParameterCount > 0 ? name + "`" + typeParameterCount : name;
		List<string> candidates = new List<string> { metadataName };
		foreach (string importedNamespace in NamespaceConverter.ImportedNamespaces)
		{
			candidates.Add(importedNamespace + "." + metadataName);
		}
		foreach (string commonNamespace in CommonNamespaces)
		{
			candidates.Add(commonNamespace + "." + metadataName);
		}
		foreach (string candidate in candidates)
		{
			foreach (Assembly assembly in FrameworkAssemblies)
			{
				type = assembly.GetType(candidate, false, true);
				if (type != null && type.IsPublic)
				{
					Found[key] = type;
					return type;
				}
			}
		}
		Found[key] = null;
		return null;
	}

	/// <summary>True for a Visual Basic designer file ("Form1.Designer.vb").</summary>
	public static bool IsDesignerFile(string fileName)
	{
		return fileName.EndsWith(".Designer.vb", StringComparison.OrdinalIgnoreCase);
	}

	/// <summary>True when the name is a known enum type.</summary>
	public static bool IsEnumType(string typeName)
	{
		Type type = FindFrameworkType(typeName, 0);
		return type != null && type.IsEnum;
	}

	/// <summary>True for a value type: a built-in numeric, Boolean, Char or Date type, or a framework structure.</summary>
	public static bool IsValueType(string typeName, int typeParameterCount)
	{
		PrimitiveType kind = TypeInference.GetTypeKind(typeName);
		if (kind != PrimitiveType.None)
		{
			return kind != PrimitiveType.String && kind != PrimitiveType.Object;
		}
		Type type = FindFrameworkType(typeName, typeParameterCount);
		return type != null && type.IsValueType;
	}

	/// <summary>True for a dictionary type: one that is or implements IDictionary&lt;K, V&gt; or IDictionary.</summary>
	public static bool IsDictionaryType(string typeName)
	{
		Type type = FindFrameworkType(typeName, 2) ?? FindFrameworkType(typeName, 0);
		if (type == null)
		{
			return false;
		}
		if (typeof(System.Collections.IDictionary).IsAssignableFrom(type) || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IDictionary<,>))
		{
			return true;
		}
		foreach (Type implemented in type.GetInterfaces())
		{
			if (implemented.IsGenericType && implemented.GetGenericTypeDefinition() == typeof(IDictionary<,>))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>The type as C# writes it: namespace, name without its arity mark, "&lt;...&gt;" arguments.</summary>
	public static string CSharpName(Type type)
	{
		string name = Expressions.ToCSharpGenericName(type.IsGenericType ? type.GetGenericTypeDefinition().FullName : type.FullName ?? type.Name);
		if (!type.IsGenericType || type.IsGenericTypeDefinition)
		{
			return name;
		}
		List<string> arguments = new List<string>();
		foreach (Type argument in type.GetGenericArguments())
		{
			arguments.Add(CSharpName(argument));
		}
		return name + "<" + string.Join(", ", arguments) + ">";
	}
}
