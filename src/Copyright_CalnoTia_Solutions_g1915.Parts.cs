using System;
using System.Collections.Generic;

/// <summary>The members recorded for one namespace: their names and the other names they go by.</summary>
internal class _g801
{
	private readonly List<string> members = new List<string>();
	private readonly List<string> secondaryNames = new List<string>();

	/// <summary>Records a member name.</summary>
	public void _g802(string memberName)
	{
		if (!string.IsNullOrEmpty(memberName) && !members.Contains(memberName))
			members.Add(memberName);
	}

	/// <summary>Records another name a member goes by.</summary>
	public void _g803(string secondaryName)
	{
		if (!string.IsNullOrEmpty(secondaryName) && !secondaryNames.Contains(secondaryName))
			secondaryNames.Add(secondaryName);
	}

	/// <summary>The member names recorded.</summary>
	public IEnumerable<string> _g804 => members;

	/// <summary>True when the name (in any case) is a recorded member or another name of one.</summary>
	public bool Copyright_CalnoTia_Solutions_g805(string name)
	{
		return Find(name) != null;
	}

	/// <summary>The name as it was recorded (its spelling), or the name itself.</summary>
	public string _g806(string name)
	{
		return Find(name) ?? name;
	}

	private string Find(string name)
	{
		foreach (string member in members)
		{
			if (string.Equals(member, name, StringComparison.OrdinalIgnoreCase))
				return member;
		}
		foreach (string secondary in secondaryNames)
		{
			if (string.Equals(secondary, name, StringComparison.OrdinalIgnoreCase))
				return secondary;
		}
		return null;
	}
}

/// <summary>
/// Qualifies the references to one type found in an imported namespace: the type name gets its
/// namespace, and (for a module) its members used without a qualifier get the module name.
/// </summary>
internal class _g937
{
	private readonly string typeName;
	private readonly string generics;
	private readonly bool lookupOnly;
	private readonly bool isModule;
	private readonly List<string> members;
	private readonly string namespaceName;

	public _g937(string typeName, string generics, bool lookupOnly, bool isModule, List<string> members, string namespaceName)
	{
		this.typeName = typeName;
		this.generics = generics;
		this.lookupOnly = lookupOnly;
		this.isModule = isModule;
		this.members = members ?? new List<string>();
		this.namespaceName = namespaceName;
	}

	/// <summary>The type has a namespace to put before its references.</summary>
	public bool _g938 => namespaceName.Length > 0 && !lookupOnly;

	/// <summary>The type is a module with members to qualify.</summary>
	public bool _g939 => isModule && members.Count > 0;

	private string QualifiedName => (namespaceName.Length > 0 ? namespaceName + "." : "") + typeName;

	/// <summary>Puts the namespace before each unqualified reference to the type.</summary>
	public void Copyright_CalnoTia_Solutions_g940(ref string text, bool option)
	{
		if (!_g938)
			return;
		int index = -1;
		while ((index = _g1454._g1491(text, typeName, index + 1, false, true)) > -1)
		{
			if (index > 0 && (text[index - 1] == '.' || _g1454._g1508(text, index - 1) == '.'))
				continue;
			_g1454._g1484(ref text, index, typeName.Length, QualifiedName);
			index += QualifiedName.Length - 1;
		}
	}

	/// <summary>Puts the module name before each unqualified use of one of its members.</summary>
	public void _g941(ref string text)
	{
		if (!_g939)
			return;
		foreach (string member in members)
		{
			int index = -1;
			while ((index = _g1454._g1491(text, member, index + 1, false, true)) > -1)
			{
				if (index > 0 && _g1454._g1508(text, index - 1) == '.')
					continue;
				_g1454._g1484(ref text, index, member.Length, typeName + "." + member);
				index += typeName.Length + 1 + member.Length - 1;
			}
		}
	}
}

/// <summary>The modules among the declared types: their members can be used without the module name.</summary>
internal static partial class _g951
{
	private static readonly Dictionary<string, bool> modules = new Dictionary<string, bool>();

	/// <summary>Forgets the answers of the previous run.</summary>
	public static void _g443()
	{
		modules.Clear();
	}

	/// <summary>True when the type of that namespace, arity and name is a module.</summary>
	public static bool Copyright_CalnoTia_Solutions_g955(string namespaceName, int arity, string name)
	{
		string fullName = (namespaceName.Length > 0 ? namespaceName + "." : "") + name;
		string key = fullName + "`" + arity;
		bool isModule;
		if (!modules.TryGetValue(key, out isModule))
		{
			_g2448 type = DeclarationLookup.Copyright_LorriVik_g970(fullName, arity) ?? DeclarationLookup._g119(name, arity);
			isModule = type != null && type._g1248 == _g1248.ModuleType;
			modules[key] = isModule;
		}
		return isModule;
	}
}

/// <summary>The members of the types declared in the code being converted.</summary>
internal static partial class _g1672
{
	private static readonly Dictionary<string, List<string>> memberLists = new Dictionary<string, List<string>>();

	/// <summary>Forgets the member lists of the previous run.</summary>
	public static void _g443()
	{
		memberLists.Clear();
	}

	/// <summary>True for the name of a type declared in the code being converted.</summary>
	public static bool Copyright_LorriVik_g1675(string name)
	{
		return DeclarationLookup._g971(name);
	}

	/// <summary>The names of the fields, methods and properties of the declared type of that full name.</summary>
	public static bool _g1686(string fullName, out List<string> members)
	{
		if (memberLists.TryGetValue(fullName, out members))
			return members != null;
		members = null;
		List<_g2429> variables;
		List<_g2442> methods;
		bool hasVariables = _g2478.Variables.TryGetValue(fullName, out variables);
		bool hasMethods = _g2478.Members.TryGetValue(fullName, out methods);
		if (hasVariables || hasMethods)
		{
			members = new List<string>();
			if (hasVariables)
			{
				foreach (_g2429 variable in variables)
					members.Add(variable._g53);
			}
			if (hasMethods)
			{
				foreach (_g2442 method in methods)
				{
					if (!members.Contains(method._g53))
						members.Add(method._g53);
				}
			}
		}
		if (!_g854._g867)
			memberLists[fullName] = members;
		return members != null;
	}
}
