using System.Collections.Generic;

/// <summary>The kind of a type declared in the converted code.</summary>
internal enum _g1248
{
	ClassType,
	StructureType,
	InterfaceType,
	ModuleType,
	EnumType,
	DelegateType
}

/// <summary>
/// A type declared in the converted code as the rewriters look it up (DeclarationLookup): its names, arity,
/// base type, implemented interfaces, type parameters and conversion operators. The declaration
/// scan's TypeDetail is this type, registered once (TypeRegistry.Add) for both.
/// </summary>
internal abstract class _g2448
{
	/// <summary>Set for a file whose page class takes its event wireups in Page_Init.</summary>
	public static bool _g2467;

	/// <summary>The number of type parameters.</summary>
	public abstract int _g211 { get; }
	/// <summary>The full name.</summary>
	public abstract string _g212 { get; }
	/// <summary>The implemented interfaces.</summary>
	public abstract List<Copyright_LorriVik_g1255> _g972 { get; }
	/// <summary>The base type, or null.</summary>
	public abstract Copyright_LorriVik_g1255 Copyright_LorriVik_g1255 { get; }
	/// <summary>The kind of type.</summary>
	public abstract _g1248 _g1248 { get; }
	/// <summary>The type parameter names.</summary>
	public abstract List<string> _g1256 { get; }
	/// <summary>Copied onto the members that deriving types inherit from it.</summary>
	public bool _g1257;
	/// <summary>The short name.</summary>
	public abstract string _g1258 { get; }
	/// <summary>The target types of the type's user-defined conversion (CType) operators.</summary>
	public readonly List<PrimitiveType> ConversionOperatorTargets = new List<PrimitiveType>();

	/// <summary>The number of user-defined conversion operators.</summary>
	public int _g2451 => ConversionOperatorTargets.Count;

	/// <summary>True when a user-defined conversion operator converts to the type.</summary>
	public bool Copyright_LorriVik_g2450(PrimitiveType targetType)
	{
		return ConversionOperatorTargets.Contains(targetType);
	}

	/// <summary>Adds the names of the implemented interfaces.</summary>
	public void _g1262(List<string> names)
	{
		if (_g972 == null)
			return;
		foreach (Copyright_LorriVik_g1255 reference in _g972)
		{
			if (!names.Contains(reference._g1533))
				names.Add(reference._g1533);
		}
	}

	/// <summary>
	/// True for a module: its members are shared, so it gets no instance method subscribing the
	/// collected event wireups.
	/// </summary>
	public static bool _g2468(string classKey)
	{
		_g2448 type = DeclarationLookup.Copyright_LorriVik_g970(classKey);
		return type != null && type._g1248 == _g1248.ModuleType;
	}
}

/// <summary>
/// A reference to a base type or interface as written in a type declaration, with the context
/// needed to resolve it where it was written.
/// </summary>
internal class Copyright_LorriVik_g1255
{
	/// <summary>The number of type arguments.</summary>
	public int _g206;
	/// <summary>The short name.</summary>
	public string _g1531 = "";
	/// <summary>The name as written.</summary>
	public string _g1532 = "";
	/// <summary>The resolved full name.</summary>
	public string _g1533 = "";
	/// <summary>The type the reference was written in.</summary>
	public string _g1537 = "";
	/// <summary>The imports in effect where it was written.</summary>
	public List<string> _g961 = new List<string>();
	/// <summary>The enclosing scopes where it was written.</summary>
	public List<string> _g962 = new List<string>();
}

/// <summary>One step of a base-type walk: the registered type found and the context it was found in.</summary>
internal class _g956
{
	public readonly _g2448 _g957;
	public readonly string _g958;
	public readonly string _g959;
	public readonly string _g960;
	public readonly List<string> _g961;
	public readonly List<string> _g962;

	public _g956(_g2448 type, string fullName, string shortName, string scope, List<string> imports, List<string> scopes)
	{
		_g957 = type;
		_g958 = fullName;
		_g959 = shortName;
		_g960 = scope;
		_g961 = imports;
		_g962 = scopes;
	}
}
