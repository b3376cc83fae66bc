using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The types of the libraries the converted code uses: the .NET Framework (_g374) and the other
/// libraries (the Visual Basic runtime), read from the assemblies by reflection; with the
/// members of Object and the designer base types.
/// </summary>
internal static partial class _g372
{
	/// <summary>The .NET Framework types.</summary>
	public static readonly LibraryTypeTable _g374 = new LibraryTypeTable(new string[] { "mscorlib", "System", "System.Core", "System.Data", "System.Xml", "System.Xml.Linq", "System.Drawing", "System.Windows.Forms" });
	/// <summary>The other library types.</summary>
	public static readonly LibraryTypeTable Copyright_LorriVik_g375 = new LibraryTypeTable(new string[] { "Microsoft.VisualBasic" });
	public static LibraryTypeTable Copyright_CalnoTia_Solutions_g375 => Copyright_LorriVik_g375;

	/// <summary>The public methods of Object.</summary>
	public static readonly List<string> _g404 = new List<string> { "Equals", "GetHashCode", "GetType", "ToString" };

	/// <summary>A constructor of a form type calls InitializeComponent (Windows Forms designer code).</summary>
	public static bool _g426 = true;

	/// <summary>True for a designer base type: a form or a user control.</summary>
	public static bool _g427(string baseTypeName)
	{
		string name = baseTypeName.Trim();
		return name == "Form" || name == "UserControl" || name == "System.Windows.Forms.Form" || name == "System.Windows.Forms.UserControl";
	}

	/// <summary>True when the type can be created with New and no arguments.</summary>
	public static bool Copyright_LorriVik_g135(string typeName)
	{
		_g2448 declared = DeclarationLookup._g119(typeName, 0);
		if (declared != null)
			return declared._g1248 == _g1248.ClassType || declared._g1248 == _g1248.StructureType;
		_g204 type = _g374.Copyright_LorriVik_g120(typeName, 0) ?? Copyright_LorriVik_g375.Copyright_LorriVik_g120(typeName, 0);
		return type != null && type._g208.IsClass && !type._g208.IsAbstract && type._g208.GetConstructor(Type.EmptyTypes) != null;
	}
}

/// <summary>A library type found by reflection: its names, arity, base type and kind.</summary>
internal class _g204
{
	/// <summary>The type.</summary>
	public readonly Type _g208;
	/// <summary>The base type, or null.</summary>
	public readonly _g204 _g209;
	/// <summary>An enumeration.</summary>
	public readonly bool _g210;
	/// <summary>The number of type parameters.</summary>
	public readonly int _g211;
	/// <summary>The full name (without the arity mark).</summary>
	public readonly string _g212;
	/// <summary>A value type.</summary>
	public readonly bool _g213;

	public _g204(Type type)
	{
		_g208 = type;
		_g210 = type.IsEnum;
		_g213 = type.IsValueType;
		_g211 = type.IsGenericTypeDefinition ? type.GetGenericArguments().Length : 0;
		string name = type.FullName.Replace('+', '.');
		int tick = name.IndexOf('`');
		_g212 = tick > -1 ? name.Substring(0, tick) : name;
		if (type.BaseType != null && type.BaseType != typeof(object))
			_g209 = new _g204(type.BaseType.IsGenericType ? type.BaseType.GetGenericTypeDefinition() : type.BaseType);
	}
}

/// <summary>The public types of a set of assemblies, looked up by full or short name.</summary>
internal class LibraryTypeTable
{
	private static readonly string[] usualNamespaces = { "System", "System.Collections.Generic", "System.Collections", "System.IO", "System.Text", "System.Linq", "System.Windows.Forms", "System.Drawing", "System.Data", "System.Xml", "System.Xml.Linq", "System.Threading", "System.Diagnostics", "Microsoft.VisualBasic" };

	private readonly string[] assemblyNames;
	private List<Assembly> assemblies;
	private readonly Dictionary<string, _g204> cache = new Dictionary<string, _g204>();

	public LibraryTypeTable(string[] assemblyNames)
	{
		this.assemblyNames = assemblyNames;
	}

	private List<Assembly> Assemblies
	{
		get
		{
			if (assemblies == null)
			{
				assemblies = new List<Assembly>();
				foreach (string name in assemblyNames)
				{
					try
					{
						assemblies.Add(name == "mscorlib" ? typeof(object).Assembly : LoadByName(name));
					}
					catch (Exception)
					{
						// An assembly the runtime lacks adds no types.
					}
				}
				assemblies.RemoveAll(assembly => assembly == null);
			}
			return assemblies;
		}
	}

	private static Assembly LoadByName(string name)
	{
		foreach (Assembly loaded in AppDomain.CurrentDomain.GetAssemblies())
		{
			if (loaded.GetName().Name == name)
				return loaded;
		}
#pragma warning disable 618
		return Assembly.LoadWithPartialName(name);
#pragma warning restore 618
	}

	private Type Find(string fullName)
	{
		foreach (Assembly assembly in Assemblies)
		{
			Type type = assembly.GetType(fullName, false, false);
			if (type != null && (type.IsPublic || type.IsNestedPublic))
				return type;
		}
		return null;
	}

	/// <summary>Forgets the types looked up so far.</summary>
	public void _g154()
	{
		cache.Clear();
	}

	/// <summary>The type of that name (full, or short in a usual namespace) and arity, or null.</summary>
	public _g204 Copyright_LorriVik_g120(string name, int arity)
	{
		string key = name + "`" + arity;
		_g204 result;
		if (cache.TryGetValue(key, out result))
			return result;
		string suffix = arity > 0 ? "`" + arity : "";
		Type type = Find(name + suffix);
		if (type == null && name.IndexOf('.') == -1)
		{
			foreach (string ns in usualNamespaces)
			{
				type = Find(ns + "." + name + suffix);
				if (type != null)
					break;
			}
		}
		result = type == null ? null : new _g204(type);
		cache[key] = result;
		return result;
	}

	/// <summary>The public member names of the type of that full name and arity.</summary>
	public bool Copyright_CalnoTia_Solutions_g180(string fullName, int arity, out List<string> members)
	{
		members = null;
		_g204 type = Copyright_LorriVik_g120(fullName, arity);
		if (type == null)
			return false;
		members = new List<string>();
		foreach (MemberInfo member in type._g208.GetMembers(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance))
		{
			if (!members.Contains(member.Name))
				members.Add(member.Name);
		}
		return true;
	}

	/// <summary>
	/// The members of the library module (or other type) of that full name and arity that code
	/// reaches without an instance: its public shared fields, properties and methods, each overload
	/// on its own, with its parameter counts.
	/// </summary>
	public bool _g181(string fullName, int arity, out List<ModuleMember> members)
	{
		members = null;
		_g204 type = Copyright_LorriVik_g120(fullName, arity);
		if (type == null)
			return false;
		members = new List<ModuleMember>();
		foreach (MemberInfo member in type._g208.GetMembers(BindingFlags.Public | BindingFlags.Static))
		{
			if (member is FieldInfo)
				members.Add(new ModuleMember(member.Name, true, false, true, false, 0, 0, false, true));
			else if (member is PropertyInfo property)
				AddMember(members, member.Name, true, true, property.GetIndexParameters());
			else if (member is MethodInfo method && !method.IsSpecialName)
				AddMember(members, member.Name, false, method.ReturnType != typeof(void), method.GetParameters());
		}
		return true;
	}

	private static void AddMember(List<ModuleMember> members, string name, bool isProperty, bool returnsValue, System.Reflection.ParameterInfo[] parameters)
	{
		int required = 0;
		int maximum = parameters.Length;
		foreach (System.Reflection.ParameterInfo parameter in parameters)
		{
			// A ParamArray takes any number of arguments.
			if (parameter.IsDefined(typeof(ParamArrayAttribute), false))
				maximum = int.MaxValue;
			else if (!parameter.IsOptional)
				required++;
		}
		members.Add(new ModuleMember(name, false, isProperty, returnsValue, parameters.Length > 0, maximum, required, false, true));
	}

	/// <summary>True when the expression reads a property of a library type ("Type.Property").</summary>
	public bool _g113(string expression)
	{
		string text = expression.Trim();
		int dot = text.LastIndexOf('.');
		if (dot <= 0)
			return false;
		_g204 type = Copyright_LorriVik_g120(text.Substring(0, dot), 0);
		return type != null && type._g208.GetProperty(text.Substring(dot + 1), BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase) != null;
	}
}
