using System.Collections.Generic;

/// <summary>
/// The declarations of the code being converted as the statement rewriters look them up (the
/// local variables, the fields and the members of the types, filled in by the declaration scan),
/// and the store of the event wireups that Handles clauses produce until they are written.
/// </summary>
internal static partial class _g2478
{
	/// <summary>The temporaries the rewriters declare in the method (_g2509).</summary>
	private static readonly List<_g2429> declaredLocals = new List<_g2429>();

	/// <summary>
	/// The local variables of the method being converted: the locals and parameters the main pass
	/// recorded (SymbolTable), latest first, then the rewriters' temporaries.
	/// </summary>
	public static List<_g2429> Locals
	{
		get
		{
			List<_g2429> locals = new List<_g2429>();
			foreach (VariableRecord local in SymbolTable.Current.Variables)
			{
				_g2429 variable = new _g2429();
				variable._g53 = local.Name;
				variable._g54 = local.IsStatic;
				variable.Copyright_LorriVik_g2430 = local.IsConst;
				variable.Copyright_LorriVik_g2440 = local.TypeName + local.TypeArguments + local.ArrayBrackets;
				variable._g2441 = new _g2419(local.TypeName, local.TypeArguments, local.ArrayBrackets, false, new Copyright_LorriVik_g590(local.TypeName, local.TypeArguments), false);
				locals.Insert(0, variable);
			}
			locals.AddRange(declaredLocals);
			return locals;
		}
	}

	/// <summary>The method ends: its temporaries go (the main pass forgets its own locals).</summary>
	public static void ClearLocals()
	{
		declaredLocals.Clear();
	}
	/// <summary>The fields of each type, by type name.</summary>
	public static Dictionary<string, List<_g2429>> Variables = new Dictionary<string, List<_g2429>>();
	/// <summary>The fields of all types, by field name.</summary>
	public static Dictionary<string, List<_g2429>> QualifiedVariables = new Dictionary<string, List<_g2429>>();
	/// <summary>The methods and properties of each type, by type name.</summary>
	public static Dictionary<string, List<_g2442>> Members = new Dictionary<string, List<_g2442>>();
	/// <summary>The methods and properties of all types, by member name.</summary>
	public static Dictionary<string, List<_g2442>> QualifiedMembers = new Dictionary<string, List<_g2442>>();

	/// <summary>The type being converted has Windows Forms designer code (an InitializeComponent method).</summary>
	public static bool _g2506;
	/// <summary>The methods of the type have Static locals, whose initialization is written at the method start.</summary>
	public static bool _g2524;

	private static readonly Dictionary<string, bool> memberNames = new Dictionary<string, bool>();
	private static readonly Dictionary<string, List<_g1666>> instanceWireups = new Dictionary<string, List<_g1666>>();
	private static readonly Dictionary<string, List<_g1666>> designerWireups = new Dictionary<string, List<_g1666>>();
	private static readonly Dictionary<string, List<_g1666>> pageInitWireups = new Dictionary<string, List<_g1666>>();
	private static readonly Dictionary<string, List<_g1666>> staticWireups = new Dictionary<string, List<_g1666>>();
	private static readonly HashSet<string> writtenClasses = new HashSet<string>();

	/// <summary>Forgets the declarations and the wireups of the previous run.</summary>
	public static void _g443()
	{
		declaredLocals.Clear();
		SymbolTable.Current.ClearVariables();
		Variables.Clear();
		QualifiedVariables.Clear();
		Members.Clear();
		QualifiedMembers.Clear();
		memberNames.Clear();
		instanceWireups.Clear();
		designerWireups.Clear();
		pageInitWireups.Clear();
		staticWireups.Clear();
		writtenClasses.Clear();
	}

	/// <summary>Forgets the member names found so far, so lookups made under other options are redone.</summary>
	public static void Copyright_LorriVik_g2490()
	{
		memberNames.Clear();
	}

	#region Declarations

	/// <summary>True for a local variable of the method.</summary>
	public static bool _g977(string name) => DeclarationLookup._g977(name, Locals);

	/// <summary>True for a field of the type being converted.</summary>
	public static bool _g979(string name) => DeclarationLookup._g979(name, Variables);

	/// <summary>True for a method or property of the type being converted.</summary>
	public static bool _g981(string name)
	{
		bool found;
		if (!memberNames.TryGetValue(name, out found))
		{
			found = DeclarationLookup._g981(name, Members);
			if (!_g854._g867)
				memberNames[name] = found;
		}
		return found;
	}

	/// <summary>True for a property of the type being converted.</summary>
	public static bool _g986(string name) => DeclarationLookup._g986(name, Members);

	/// <summary>True for a variable (local or field) that is read as a value.</summary>
	public static bool _g993(string name) => DeclarationLookup._g993(name, Locals, Variables, QualifiedVariables);

	/// <summary>True for a type declared in the code being converted.</summary>
	public static bool _g1682(string name) => DeclarationLookup._g971(name);

	/// <summary>True for a member read as a value (a property or field, not a call).</summary>
	public static bool _g997(string name) => DeclarationLookup._g997(name, Members, QualifiedMembers);

	/// <summary>The result type of a member access or call.</summary>
	public static bool _g1002(string name, out string typeName, out string genericArguments, out string arraySuffix) => DeclarationLookup._g1002(name, out typeName, out genericArguments, out arraySuffix, Members, QualifiedMembers);

	/// <summary>The type of a variable (local or field).</summary>
	public static bool _g1004(string name, out string typeName, out string genericArguments, out string arraySuffix) => DeclarationLookup._g1004(name, out typeName, out genericArguments, out arraySuffix, Locals, Variables, QualifiedVariables);

	/// <summary>The result type name of a member, or "".</summary>
	public static string _g1009(string name) => DeclarationLookup._g1009(name, Members, QualifiedMembers);

	/// <summary>The type name of a variable, or "".</summary>
	public static string Copyright_LorriVik_g1010(string name) => DeclarationLookup.Copyright_LorriVik_g1010(name, Locals, Variables, QualifiedVariables);

	/// <summary>The method or property the call names, or null.</summary>
	public static _g2442 Copyright_LorriVik_g1020(string name) => DeclarationLookup.Copyright_LorriVik_g1020(name, Members, QualifiedMembers, true);

	/// <summary>
	/// Declares a local variable of the method (such as a temporary the conversion adds) with its
	/// type; isArray marks an array type.
	/// </summary>
	public static void _g2509(string name, string ownerType, bool isShared, string declaredType, string typeName, string genericArguments, string arraySuffix, bool isConstant, bool isChanged, bool isArray, bool isEnum, bool isDelegate, bool isPrivate, bool isSpecial, bool isInherited, bool isProperty, bool isIndexed)
	{
		_g2429 variable = new _g2429();
		variable._g53 = name;
		variable.Copyright_LorriVik_g630 = ownerType;
		variable._g54 = isShared;
		variable.Copyright_LorriVik_g2440 = declaredType.Length > 0 ? declaredType : typeName + genericArguments + arraySuffix;
		variable.Copyright_LorriVik_g2430 = isConstant;
		variable.Copyright_LorriVik_g2435 = isChanged;
		variable._g1663 = isPrivate;
		variable._g1664 = isSpecial;
		variable._g56 = isInherited;
		variable._g2441 = new _g2419(typeName, genericArguments, isArray && arraySuffix.Length == 0 ? "[]" : arraySuffix, isEnum, new Copyright_LorriVik_g590(typeName, genericArguments), isDelegate);
		declaredLocals.Add(variable);
	}

	#endregion

	#region Event wireups

	private static List<_g1666> ListOf(Dictionary<string, List<_g1666>> lists, string classKey)
	{
		List<_g1666> list;
		if (!lists.TryGetValue(classKey, out list))
		{
			list = new List<_g1666>();
			lists.Add(classKey, list);
		}
		return list;
	}

	private static void Add(Dictionary<string, List<_g1666>> lists, string text, _g914 line)
	{
		ListOf(lists, _g854._g904).Add(new _g1666(text, line == null ? "" : line.Condition));
	}

	/// <summary>
	/// Records a subscription written as "event += handler;": in InitializeComponent for a designer
	/// event, in Page_Init for a page, otherwise in the class's subscription method.
	/// </summary>
	public static void _g2493(string wireup, bool isInitializeComponentEvent, _g914 line)
	{
		if (isInitializeComponentEvent && _g2506)
			Add(designerWireups, wireup, line);
		else if (_g2448._g2467)
			Add(pageInitWireups, wireup, line);
		else
			Add(instanceWireups, wireup, line);
	}

	/// <summary>Records a subscription with an explicit delegate, written in InitializeComponent.</summary>
	public static void _g2494(string statement, _g914 line)
	{
		Add(designerWireups, statement, line);
	}

	/// <summary>Records a subscription to a shared event, written in the static constructor.</summary>
	public static void Copyright_LorriVik_g2495(string wireup, _g914 line)
	{
		Add(staticWireups, wireup, line);
	}

	/// <summary>The subscriptions for the class's subscription method.</summary>
	public static List<_g1666> _g2496(string classKey) => ListOf(instanceWireups, classKey);

	/// <summary>The subscriptions for InitializeComponent.</summary>
	public static List<_g1666> _g2497(string classKey) => ListOf(designerWireups, classKey);

	/// <summary>The subscriptions for Page_Init.</summary>
	public static List<_g1666> _g2498(string classKey) => ListOf(pageInitWireups, classKey);

	/// <summary>The subscriptions for the static constructor.</summary>
	public static List<_g1666> _g2499(string classKey) => ListOf(staticWireups, classKey);

	/// <summary>True once the subscription methods of the class are written.</summary>
	public static bool _g2452(string classKey) => writtenClasses.Contains(classKey);

	/// <summary>Marks the subscription methods of the class as written.</summary>
	public static void _g2453(string classKey)
	{
		writtenClasses.Add(classKey);
	}

	private static _g2429 Field(string fieldName)
	{
		List<_g2429> fields;
		if (fieldName.Length == 0 || !Variables.TryGetValue(_g854._g904, out fields))
			return null;
		foreach (_g2429 field in fields)
		{
			if (_g1454.Copyright_LorriVik_g1465(field._g53, fieldName))
				return field;
		}
		return null;
	}

	/// <summary>True for a field the class takes over from a base class.</summary>
	public static bool _g2504(string fieldName)
	{
		_g2429 field = Field(fieldName);
		return field != null && field._g56;
	}

	/// <summary>True for a field declared in the class itself.</summary>
	public static bool Copyright_LorriVik_g2505(string fieldName)
	{
		_g2429 field = Field(fieldName);
		return field != null && !field._g56;
	}

	/// <summary>True for a field of the class holding a Windows Forms component (a designer control).</summary>
	public static bool _g2507(string fieldName)
	{
		_g2429 field = Field(fieldName);
		if (field == null || field._g56)
			return false;
		_g204 type = _g372._g374.Copyright_LorriVik_g120(field._g2441.Copyright_LorriVik_g1175, 0);
		return type != null && typeof(System.ComponentModel.IComponent).IsAssignableFrom(type._g208);
	}

	#endregion
}

/// <summary>The position of a line in the source: the conditional compilation section it stands in.</summary>
internal partial class _g914
{
	/// <summary>The #If condition in effect, or "".</summary>
	public string Condition = "";
}

/// <summary>An event subscription to write, with the #If condition it stands under.</summary>
internal class _g1666
{
	/// <summary>The subscription statement.</summary>
	public readonly string _g1667;
	/// <summary>The #If condition, or "".</summary>
	public readonly string _g1668;

	public _g1666(string text, string condition)
	{
		_g1667 = text;
		_g1668 = condition;
	}
}
