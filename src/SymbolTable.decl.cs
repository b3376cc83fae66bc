using System;
using System.Collections.Generic;

/// <summary>
/// The variables and the members of the types of the file being converted, as the conversion
/// passes record them: Current holds them for the declaration converter.
/// </summary>
internal partial class SymbolTable
{
	/// <summary>The symbols of the file being converted.</summary>
	public static readonly SymbolTable Current = new SymbolTable();

	private readonly List<VariableRecord> variables = new List<VariableRecord>();
	private readonly Dictionary<string, TypeRecord> typeRecords = new Dictionary<string, TypeRecord>(StringComparer.OrdinalIgnoreCase);

	/// <summary>Records a local variable or parameter declared at the block level.</summary>
	public void AddVariable(string name, int level, string typeName, string typeArguments, string arrayBrackets, bool isLoopVariable, bool isConst, bool isImplicit, bool isStatic, bool isParameter)
	{
		variables.Add(new VariableRecord(name, level, typeName, typeArguments, arrayBrackets, isLoopVariable, isConst, isImplicit, isStatic, isParameter));
	}

	/// <summary>The variable (or field of the current type) of the name, the latest declared first.</summary>
	public bool TryGetVariable(string name, out VariableRecord variable)
	{
		for (int i = variables.Count - 1; i >= 0; i--)
		{
			if (variables[i].Matches(name))
			{
				variable = variables[i];
				return true;
			}
		}
		FieldRecord field = FindField(name);
		variable = field == null ? null : new VariableRecord(field.Name, 0, field.TypeName, field.TypeArguments, field.ArrayBrackets, false, field.Kind == FieldKind.Constant, false, field.Kind == FieldKind.Shared, false);
		return variable != null;
	}

	/// <summary>The C# type name of the variable, or "" when it is not known.</summary>
	public string GetVariableType(string name)
	{
		return TryGetVariable(name, out VariableRecord variable) ? variable.TypeName : "";
	}

	/// <summary>
	/// The type being converted (the innermost one), or null outside types; whether it has other
	/// parts and the access another part declares come from the declaration scan.
	/// </summary>
	public TypeRecord CurrentType
	{
		get
		{
			string typeName = ConversionState.Current.GetCurrentTypeName();
			if (typeName.Length == 0)
				return null;
			TypeRecord record = GetTypeRecord(typeName);
			TypeDetail detail;
			if (TypeRegistry.TryGetType(typeName, out detail))
			{
				record.IsPartial = detail.IsPartial;
				record.AccessModifier = detail.Access ?? "";
			}
			return record;
		}
	}

	private TypeRecord GetTypeRecord(string typeName)
	{
		TypeRecord record;
		if (!typeRecords.TryGetValue(typeName, out record))
		{
			record = new TypeRecord(typeName);
			typeRecords.Add(typeName, record);
		}
		return record;
	}

	/// <summary>Records a field of the type typeName.</summary>
	public void AddField(string name, string typeName, string accessModifier, string fieldType, string typeArguments, string arrayBrackets, bool withEvents, bool isShared, bool isProtected, bool isConst, bool isImplicit, bool typeUnresolved, bool isReadOnly)
	{
		FieldKind kind = isConst ? FieldKind.Constant : isShared ? FieldKind.Shared : withEvents ? FieldKind.WithEvents : FieldKind.Ordinary;
		GetTypeRecord(typeName).Fields.Add(new FieldRecord(name, accessModifier, fieldType, typeArguments, arrayBrackets, kind, isProtected, isReadOnly, isImplicit, typeUnresolved));
	}

	private FieldRecord FindField(string name)
	{
		// A snippet's fields outside any type are recorded under "".
		TypeRecord type = CurrentType;
		if (type == null)
			typeRecords.TryGetValue("", out type);
		return type == null ? null : type.Fields.Find(field => string.Equals(field.Name, name, StringComparison.OrdinalIgnoreCase));
	}

	/// <summary>The type and kind of a field of the current type.</summary>
	public bool TryGetField(string name, out string fieldType, out FieldKind kind)
	{
		FieldRecord field = FindField(name);
		fieldType = field == null ? "" : field.TypeName;
		kind = field == null ? FieldKind.Ordinary : field.Kind;
		return field != null;
	}

	/// <summary>Gives a field of the current type another kind.</summary>
	public void UpdateField(string name, FieldKind kind)
	{
		FieldRecord field = FindField(name);
		if (field != null)
		{
			field.Kind = kind;
		}
	}

	/// <summary>The methods and properties of the current type, or null outside types.</summary>
	public List<MemberRecord> GetMethods()
	{
		TypeRecord type = CurrentType;
		return type == null ? null : type.Members;
	}

	/// <summary>The instance fields of the current type (the ones a field initializer cannot read), or null outside types.</summary>
	public List<string> GetFieldNames()
	{
		TypeRecord type = CurrentType;
		if (type == null)
		{
			return null;
		}
		List<string> names = new List<string>();
		foreach (FieldRecord field in type.Fields)
		{
			if (field.Kind == FieldKind.Ordinary || field.Kind == FieldKind.WithEvents)
			{
				names.Add(field.Name);
			}
		}
		return names;
	}

	/// <summary>Records "field = value" for the constructors of the current type, the value converted as a statement of a method; false outside types.</summary>
	public bool AddConstructorInitialization(string initialization)
	{
		TypeRecord type = CurrentType;
		if (type == null)
		{
			return false;
		}
		type.ConstructorInitializations.Add(LineConverter.ConvertFragment(initialization, true, null, false).Trim().TrimEnd(';'));
		return true;
	}

	/// <summary>Records "field = value" for the constructors of the current type, with the directives around the field.</summary>
	public void AddDeferredFieldInitialization(string initialization, MemberContext context)
	{
		TypeRecord type = CurrentType;
		if (type != null)
		{
			type.DeferredInitializations.Add(new KeyValuePair<string, MemberContext>(initialization, context));
		}
	}
}

/// <summary>The kinds of fields the symbol table tells apart.</summary>
internal enum FieldKind
{
	Ordinary,
	WithEvents,
	Shared,
	Constant
}

/// <summary>A local variable or parameter as the symbol table records it.</summary>
internal sealed class VariableRecord
{
	public readonly string Name;
	public readonly int Level;
	public readonly string TypeName;
	public readonly string TypeArguments;
	public readonly string ArrayBrackets;
	public readonly bool IsLoopVariable;
	public readonly bool IsConst;
	public readonly bool IsImplicit;
	public readonly bool IsStatic;
	public readonly bool IsParameter;

	public VariableRecord(string name, int level, string typeName, string typeArguments, string arrayBrackets, bool isLoopVariable, bool isConst, bool isImplicit, bool isStatic, bool isParameter)
	{
		Name = name;
		Level = level;
		TypeName = typeName;
		TypeArguments = typeArguments;
		ArrayBrackets = arrayBrackets;
		IsLoopVariable = isLoopVariable;
		IsConst = isConst;
		IsImplicit = isImplicit;
		IsStatic = isStatic;
		IsParameter = isParameter;
	}

	/// <summary>True when the record is the variable of the name (Visual Basic names ignore case).</summary>
	public bool Matches(string name)
	{
		return string.Equals(Name, name, StringComparison.OrdinalIgnoreCase);
	}

	/// <summary>The parts of the variable's type when the record is the variable of the name.</summary>
	public bool TryMatch(string name, out string typeName, out string typeArguments, out string arrayBrackets)
	{
		bool matches = Matches(name);
		typeName = matches ? TypeName : "";
		typeArguments = matches ? TypeArguments : "";
		arrayBrackets = matches ? ArrayBrackets : "";
		return matches;
	}

	/// <summary>The parts of the variable's type, and whether it was declared by a loop header.</summary>
	public void GetVariableType(out string typeName, out bool isLoopVariable, out string typeArguments, out string arrayBrackets)
	{
		typeName = TypeName;
		isLoopVariable = IsLoopVariable;
		typeArguments = TypeArguments;
		arrayBrackets = ArrayBrackets;
	}
}

/// <summary>A type of the file being converted, with what the conversion records about it.</summary>
internal sealed class TypeRecord
{
	public readonly string Name;
	/// <summary>True when the type has more than one part (one of them marked Partial).</summary>
	public bool IsPartial;
	/// <summary>The access modifier another part of the type declares ("" when none does).</summary>
	public string AccessModifier = "";
	public bool IsGeneric;
	public readonly List<FieldRecord> Fields = new List<FieldRecord>();
	public readonly List<MemberRecord> Members = new List<MemberRecord>();
	/// <summary>"field = value" texts for the constructors.</summary>
	public readonly List<string> ConstructorInitializations = new List<string>();
	/// <summary>"field = value" texts for the constructors, each with the directives around its field.</summary>
	public readonly List<KeyValuePair<string, MemberContext>> DeferredInitializations = new List<KeyValuePair<string, MemberContext>>();

	public TypeRecord(string name)
	{
		Name = name;
	}
}

/// <summary>A field as the symbol table records it.</summary>
internal sealed class FieldRecord
{
	public readonly string Name;
	public readonly string AccessModifier;
	public readonly string TypeName;
	public readonly string TypeArguments;
	public readonly string ArrayBrackets;
	public FieldKind Kind;
	public readonly bool IsProtected;
	public readonly bool IsReadOnly;
	public readonly bool IsImplicit;
	public readonly bool TypeUnresolved;

	public FieldRecord(string name, string accessModifier, string typeName, string typeArguments, string arrayBrackets, FieldKind kind, bool isProtected, bool isReadOnly, bool isImplicit, bool typeUnresolved)
	{
		Name = name;
		AccessModifier = accessModifier;
		TypeName = typeName;
		TypeArguments = typeArguments;
		ArrayBrackets = arrayBrackets;
		Kind = kind;
		IsProtected = isProtected;
		IsReadOnly = isReadOnly;
		IsImplicit = isImplicit;
		TypeUnresolved = typeUnresolved;
	}
}

/// <summary>A method or property of a type of the file being converted.</summary>
internal sealed class MemberRecord
{
	public string Name = "";
	public bool IsMethod;
	public bool IsStatic;
	public bool IsReadOnly;
	public bool IsExtensionMethod;
	public string ReturnType = "";
	public TypeRecord DeclaringType;
	public readonly List<ParameterRecord> Parameters = new List<ParameterRecord>();

	public int ParameterCount
	{
		get { return Parameters.Count; }
	}
}

/// <summary>A parameter of a method the symbol table records.</summary>
internal sealed class ParameterRecord
{
	public string Name = "";
	public string TypeName = "";
	public bool IsByRef;
	public bool IsOut;
	public bool IsOptional;
	public bool IsParamArray;
}

/// <summary>The variables the main pass asks about.</summary>
internal partial class SymbolTable
{
	/// <summary>The names of the variables declared As Object (which Option Strict Off lets the code use late-bound).</summary>
	public List<string> ObjectVariableNames()
	{
		List<string> names = new List<string>();
		foreach (VariableRecord variable in variables)
		{
			if (variable.TypeName == "object" && variable.ArrayBrackets.Length == 0 && !names.Contains(variable.Name))
				names.Add(variable.Name);
		}
		return names;
	}
}

/// <summary>The field initializations the main pass writes into constructors.</summary>
internal partial class SymbolTable
{
	/// <summary>The "field = value" texts recorded for the constructors of the type (empty when none).</summary>
	public List<string> ConstructorInitializationsOf(string typeName)
	{
		TypeRecord record;
		return typeRecords.TryGetValue(typeName, out record) ? record.ConstructorInitializations : new List<string>();
	}
}

/// <summary>The names the main pass writes with their declared casing.</summary>
internal partial class SymbolTable
{
	/// <summary>The variables and parameters recorded, in the order they were declared.</summary>
	public IEnumerable<VariableRecord> Variables => variables;

	/// <summary>The names of the variables and parameters recorded, once each.</summary>
	public List<string> VariableNames()
	{
		List<string> names = new List<string>();
		foreach (VariableRecord variable in variables)
		{
			if (variable.Name.Length > 0 && !names.Contains(variable.Name))
				names.Add(variable.Name);
		}
		return names;
	}
}

/// <summary>The scopes of the variables.</summary>
internal partial class SymbolTable
{
	/// <summary>The locals and parameters recorded so far go (a member or a file ends).</summary>
	public void ClearVariables()
	{
		variables.Clear();
	}
}

/// <summary>The symbol tables emptied when a conversion starts.</summary>
internal partial class SymbolTable
{
	/// <summary>A new conversion starts: the members the scan recorded and the variables and types of the main pass go.</summary>
	public static void ResetTables()
	{
		_types.Clear();
		Current.variables.Clear();
		Current.typeRecords.Clear();
	}
}

/// <summary>The fields the scan recorded, as the main pass asks about them.</summary>
internal partial class SymbolTable
{
	/// <summary>True when the scan recorded a field of the name in the type (full name, "" outside types) that is an array.</summary>
	public static bool IsArrayMember(string typeName, string name)
	{
		SymbolType type;
		return _types.TryGetValue(typeName, out type) && type.Members.Exists(m => m.IsField && m.IsArray && VbText.EqualsIgnoreCase(m.Name, name));
	}
}
