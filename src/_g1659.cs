using System.Collections.Generic;

/// <summary>The kind of a declared field or variable type, as recorded with the declaration.</summary>
internal enum _g2428
{
	None,
	Value,
	Reference,
	Delegate
}

/// <summary>
/// A member declared in the converted code: its name, owner and flags. Variables (_g2429) and
/// methods or properties (_g2442) add their type information. Inherited copies are made through
/// _g257 and given the deriving type as owner.
/// </summary>
internal class _g1659
{
	/// <summary>The member name.</summary>
	public string _g53 = "";
	/// <summary>Shared (static) member.</summary>
	public bool _g54;
	/// <summary>Set on a copy inherited by a type that carries the owner's flag.</summary>
	public bool _g56;
	/// <summary>The namespace of the owning type.</summary>
	public string Copyright_LorriVik_g465 = "";
	/// <summary>The name of the owning type.</summary>
	public string Copyright_LorriVik_g630 = "";
	/// <summary>The full (namespace and container qualified) name of the owning type.</summary>
	public string Copyright_LorriVik_g1660 = "";
	/// <summary>Private member: never copied into a deriving type.</summary>
	public bool _g1663;
	/// <summary>Copied ahead of the other members when a deriving type takes them over.</summary>
	public bool _g1664;
	/// <summary>The owner chain: the declaring type name followed by ";Base" for each inheriting step.</summary>
	public string _g2432 = "";

	/// <summary>A copy of the member, for a deriving type.</summary>
	public _g1659 _g257 => (_g1659)MemberwiseClone();
}

/// <summary>A declared variable or field with its type.</summary>
internal class _g2429 : _g1659
{
	/// <summary>The declared type.</summary>
	public _g2419 _g2441 = new _g2419("", "", "", false, new Copyright_LorriVik_g590(), false);
	/// <summary>A constant (or otherwise not an instance variable) that may be qualified by its type.</summary>
	public bool Copyright_LorriVik_g2430;
	/// <summary>A variable that is changed (assigned after its declaration).</summary>
	public bool Copyright_LorriVik_g2435;
	/// <summary>The kind of the declared type.</summary>
	public _g2428 _g2439;
	/// <summary>The declared type as written.</summary>
	public string Copyright_LorriVik_g2440 = "";

	public new _g2429 _g257 => (_g2429)MemberwiseClone();
}

/// <summary>A declared method or property with its parameters and result type.</summary>
internal class _g2442 : _g1659
{
	/// <summary>A function or a property with a value, as opposed to a Sub.</summary>
	public bool _g58;
	/// <summary>The parameters.</summary>
	public List<_g1642> Copyright_LorriVik_g65;
	/// <summary>A property (as opposed to a method).</summary>
	public bool _g217;
	/// <summary>Hidden from member lookups (such as an accessor written as a separate method).</summary>
	public bool _g696;
	/// <summary>The number of parameters.</summary>
	public int _g698;
	/// <summary>Has an overload with a different parameter count.</summary>
	public bool Copyright_LorriVik_g1825;
	/// <summary>A property whose value is indexed (parameterized) or read-only.</summary>
	public bool _g1982;
	/// <summary>The kind of the result type.</summary>
	public _g2428 _g2439;
	/// <summary>The result type as written.</summary>
	public string Copyright_LorriVik_g2440 = "";
	/// <summary>The number of required (non-optional) parameters.</summary>
	public int _g2446;
	/// <summary>The result type, or null for a Sub.</summary>
	public _g2419 _g2447;

	public new _g2442 _g257 => (_g2442)MemberwiseClone();
}

/// <summary>A parameter of a declared method or property.</summary>
internal class _g1642
{
	/// <summary>The parameter name.</summary>
	public string _g53 = "";
	/// <summary>The type name.</summary>
	public string _g1157 = "";
	/// <summary>The type arguments of the type ("&lt;...&gt;").</summary>
	public string _g1158 = "";
	/// <summary>The array suffix of the type.</summary>
	public string _g1159 = "";
	/// <summary>Optional parameter.</summary>
	public bool Copyright_LorriVik_g1645;
	/// <summary>The default value of an optional parameter.</summary>
	public string _g1646 = "";
	/// <summary>A ParamArray parameter.</summary>
	public bool _g1649;

	/// <summary>A copy of the parameter.</summary>
	public _g1642 _g257 => (_g1642)MemberwiseClone();

	/// <summary>Gives the parameter another type.</summary>
	public void _g1653(string typeName, string genericArguments, string arraySuffix)
	{
		_g1157 = typeName;
		_g1158 = genericArguments;
		_g1159 = arraySuffix;
	}
}
