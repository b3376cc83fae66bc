using System;
using System.Collections.Generic;

/// <summary>
/// The type of a declared variable or the result type of a method or property: name, type
/// arguments and array suffix (C# forms), with what can be done with a value of it (index it,
/// call it) and the type that such a use yields.
/// </summary>
internal class _g2419
{
	private static readonly string[] indexedCollections = { "List", "IList", "Collection", "ObservableCollection", "ReadOnlyCollection", "IReadOnlyList", "ArrayList", "Dictionary", "IDictionary", "SortedDictionary", "SortedList", "Hashtable", "NameValueCollection", "StringCollection", "IReadOnlyDictionary", "ConcurrentDictionary" };
	private static readonly string[] delegateTypes = { "Func", "Action", "Predicate", "Comparison", "Converter", "EventHandler", "Delegate", "MulticastDelegate" };

	/// <summary>The type name.</summary>
	public string Copyright_LorriVik_g1175;
	/// <summary>The array suffix, such as "[]" or "[,]".</summary>
	public string _g1176;
	/// <summary>The type arguments, such as "&lt;int&gt;".</summary>
	public string _g1177;
	/// <summary>Information about the name as a generic type parameter.</summary>
	public Copyright_LorriVik_g590 _g1178;
	/// <summary>The type is an enumeration.</summary>
	public bool _g2426;
	/// <summary>The type is a delegate.</summary>
	public bool _g2427;

	public _g2419(string typeName, string genericArguments, string arraySuffix, bool isEnum, Copyright_LorriVik_g590 genericInfo, bool isDelegate)
	{
		Copyright_LorriVik_g1175 = typeName;
		_g1177 = genericArguments;
		_g1176 = arraySuffix;
		_g2426 = isEnum;
		_g1178 = genericInfo;
		_g2427 = isDelegate || IsOneOf(ShortName, delegateTypes);
	}

	private string ShortName => _g1036.Copyright_LorriVik_g1060(Copyright_LorriVik_g1175);

	private static bool IsOneOf(string name, string[] names)
	{
		return Array.IndexOf(names, name) > -1;
	}

	private List<string> TypeArguments => _g1177.Length > 0 ? _g596.Copyright_LorriVik_g620(_g1177) : new List<string>();

	public bool IsArray => _g1176.Length > 0;

	/// <summary>A value of the type can be indexed: an array, a string or an indexed collection.</summary>
	public bool _g2421 => IsArray || _g1101._g1141(Copyright_LorriVik_g1175) == PrimitiveType.String || IsOneOf(ShortName, indexedCollections);

	/// <summary>The number of type arguments.</summary>
	public int _g2422 => _g596._g606(_g1177);

	/// <summary>The generic type's own name when the type has type arguments, else "".</summary>
	public string _g2423 => _g1177.Length > 0 ? Copyright_LorriVik_g1175 : "";

	/// <summary>A value of the type can take an argument list: it is indexed (as Visual Basic writes it) or a delegate.</summary>
	public bool _g2424 => _g2421 || _g2427;

	/// <summary>The type of an element (or of a call result) is known.</summary>
	public bool Copyright_LorriVik_g2425 => IsArray || _g1101._g1141(Copyright_LorriVik_g1175) == PrimitiveType.String || (TypeArguments.Count > 0 && (IsOneOf(ShortName, indexedCollections) || _g2427));

	/// <summary>The element (or call result) is an enumeration.</summary>
	public bool _g1182
	{
		get
		{
			string typeName, genericArguments, arraySuffix;
			return _g1186("", true, out typeName, out genericArguments, out arraySuffix) && genericArguments.Length == 0 && arraySuffix.Length == 0 && _g2102._g139(typeName);
		}
	}

	private static void Split(string typeText, out string typeName, out string genericArguments, out string arraySuffix) => _g1101.SplitType(typeText, out typeName, out genericArguments, out arraySuffix);

	/// <summary>The result type of calling a delegate of this type.</summary>
	public bool Copyright_LorriVik_g1185(out string typeName, out string genericArguments, out string arraySuffix)
	{
		typeName = "";
		genericArguments = "";
		arraySuffix = "";
		List<string> arguments = TypeArguments;
		if (ShortName == "Func" && arguments.Count > 0)
		{
			Split(arguments[arguments.Count - 1], out typeName, out genericArguments, out arraySuffix);
			return true;
		}
		if (ShortName == "Predicate")
		{
			typeName = "bool";
			return true;
		}
		return false;
	}

	/// <summary>
	/// The type yielded by indexing a value of this type (an array element, a string's char, a
	/// collection item) or, when it is not indexed, by calling it.
	/// </summary>
	public bool _g1186(string name, bool isIndexed, out string typeName, out string genericArguments, out string arraySuffix)
	{
		typeName = "";
		genericArguments = "";
		arraySuffix = "";
		if (IsArray)
		{
			typeName = Copyright_LorriVik_g1175;
			genericArguments = _g1177;
			int close = _g1176.IndexOf(']');
			arraySuffix = close > -1 ? _g1176.Substring(close + 1) : "";
			return true;
		}
		if (_g1101._g1141(Copyright_LorriVik_g1175) == PrimitiveType.String)
		{
			typeName = TypeInference.TypeKindName(PrimitiveType.Char);
			return true;
		}
		List<string> arguments = TypeArguments;
		if (arguments.Count > 0 && IsOneOf(ShortName, indexedCollections))
		{
			Split(arguments[arguments.Count - 1], out typeName, out genericArguments, out arraySuffix);
			return true;
		}
		return !isIndexed && Copyright_LorriVik_g1185(out typeName, out genericArguments, out arraySuffix);
	}

	/// <summary>The type of a known member (Length, Count, LongLength) read from a value of this type.</summary>
	public bool Copyright_LorriVik_g1170(string name, out string typeName, out string genericArguments, out string arraySuffix)
	{
		typeName = "";
		genericArguments = "";
		arraySuffix = "";
		if ((IsArray || _g1101._g1141(Copyright_LorriVik_g1175) == PrimitiveType.String) && name.EndsWith(".Length", StringComparison.OrdinalIgnoreCase))
			typeName = TypeInference.TypeKindName(PrimitiveType.Int);
		else if (IsArray && name.EndsWith(".LongLength", StringComparison.OrdinalIgnoreCase))
			typeName = TypeInference.TypeKindName(PrimitiveType.Long);
		else if (_g2421 && !IsArray && name.EndsWith(".Count", StringComparison.OrdinalIgnoreCase))
			typeName = TypeInference.TypeKindName(PrimitiveType.Int);
		return typeName.Length > 0;
	}
}
