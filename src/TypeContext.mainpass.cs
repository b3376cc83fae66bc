using System.Collections.Generic;

/// <summary>
/// The type the main pass is in: the instance view (Instance) over the same open namespaces and
/// types the declaration scan keeps, with what the main pass adds to each open type.
/// </summary>
internal partial class TypeContext
{
	/// <summary>What the main pass keeps for one open type.</summary>
	private sealed class MainPassType
	{
		public TypeKind Kind;
		public bool IsModule;
		public string Indent = "";
		public string Key = "";
		public bool HasBaseList;
	}

	private readonly List<MainPassType> openTypes = new List<MainPassType>();

	/// <summary>A file starts: no namespace or type is open.</summary>
	public void BeginFile(string fileName)
	{
		Reset();
		openTypes.Clear();
		CurrentFileName = fileName;
		CurrentFile.Instance.FileName = fileName;
		TypeName = "";
		CurrentTypeKind = TypeKind.None;
		IsNested = false;
	}

	/// <summary>The name of the file being converted.</summary>
	public string FileName
	{
		get { return CurrentFileName; }
	}

	/// <summary>A type header opens a type of the kind (a module with isModule), at the indentation of its header.</summary>
	public void BeginType(string name, List<string> typeParameters, Dictionary<string, List<string>> constraints, TypeKind kind, int typeParameterCount, bool isModule, string indent)
	{
		IsNested = openTypes.Count > 0;
		EnterType(name, typeParameters, constraints);
		openTypes.Add(new MainPassType { Kind = kind, IsModule = isModule, Indent = indent, Key = CurrentTypeName });
		Refresh();
	}

	/// <summary>The innermost type ends.</summary>
	public void EndType()
	{
		ExitType();
		if (openTypes.Count > 0)
			openTypes.RemoveAt(openTypes.Count - 1);
		IsNested = openTypes.Count > 1;
		Refresh();
	}

	private void Refresh()
	{
		TypeName = GetCurrentTypeShortName();
		CurrentTypeKind = openTypes.Count > 0 ? openTypes[openTypes.Count - 1].Kind : TypeKind.None;
		// The statement rewriters read the type being converted from their own record.
		_g854._g904 = CurrentTypeName;
		_g854._g882 = CurrentTypeArity;
		_g854._g902 = CurrentNamespace;
	}

	private MainPassType Current
	{
		get { return openTypes.Count > 0 ? openTypes[openTypes.Count - 1] : null; }
	}

	/// <summary>The number of open types.</summary>
	public int TypeDepth
	{
		get { return openTypes.Count; }
	}

	/// <summary>A type is open.</summary>
	public bool IsInsideType
	{
		get { return openTypes.Count > 0; }
	}

	/// <summary>The innermost type is a module.</summary>
	public bool IsModule
	{
		get { return Current != null && Current.IsModule; }
	}

	/// <summary>The indentation of the innermost type's header.</summary>
	public string TypeIndent
	{
		get { return Current == null ? "" : Current.Indent; }
	}

	/// <summary>The key of the innermost type (its full name), which marks the places of its generated members.</summary>
	public string TypeKey
	{
		get { return Current == null ? "" : Current.Key; }
	}

	/// <summary>The innermost type's header has written its base list (":" followed by types).</summary>
	public bool HasBaseList
	{
		get { return Current != null && Current.HasBaseList; }
		set
		{
			if (Current != null)
				Current.HasBaseList = value;
		}
	}

	/// <summary>The base type of the innermost type.</summary>
	public string BaseTypeName
	{
		get { return CurrentBaseClass; }
	}

	/// <summary>The innermost type inherits baseName (with its C# type arguments).</summary>
	public void SetBaseType(string baseName, string typeArguments)
	{
		CurrentBaseClass = baseName;
	}

	/// <summary>The number of type arguments the base type takes.</summary>
	public void SetBaseTypeArgumentCount(string baseName, int count)
	{
		SetBaseClass(baseName, count);
	}

	/// <summary>The interfaces the innermost type implements.</summary>
	public void SetInterfaces(List<string> interfaces)
	{
		AddImplementedTypes(interfaces);
	}

	/// <summary>A member header starts a member of the innermost type.</summary>
	public void BeginMember(string line)
	{
		EnterMember(line);
	}

	/// <summary>The member ends.</summary>
	public void EndMember()
	{
		ExitMember();
	}

	/// <summary>A namespace opens.</summary>
	public void PushNamespace(string name)
	{
		EnterNamespace(name);
	}

	/// <summary>The innermost namespace closes; its name, or "" when none was open.</summary>
	public string PopNamespace()
	{
		if (_namespaces.Count == 0)
			return "";
		string name = _namespaces[_namespaces.Count - 1];
		ExitNamespace();
		return name;
	}

	/// <summary>The number of open namespaces.</summary>
	public int NamespaceDepth
	{
		get { return _namespaces.Count; }
	}
}
