using System.Collections.Generic;
using System.Text;

/// <summary>
/// The members of the types in the code, as the main pass asks about them (Instance): the names
/// the scan registered, the constructors of the type being converted, and the field initializers
/// that run in its constructors.
/// </summary>
internal partial class MemberRegistry
{
	/// <summary>The registry of the file being converted.</summary>
	public static readonly MemberRegistry Instance = new MemberRegistry();

	private readonly Dictionary<string, FormInfo> forms = new Dictionary<string, FormInfo>();
	private readonly HashSet<string> staticConstructorsAdded = new HashSet<string>();
	private readonly HashSet<string> initFlagsDeclared = new HashSet<string>();
	private readonly List<string> lambdaParameters = new List<string>();
	/// <summary>The statement the last ReDim became: its array creations hold lengths already.</summary>
	private string reDimStatement;

	/// <summary>A new conversion starts: the members the scan registered before go.</summary>
	public static void ResetTables()
	{
		_members.Clear();
		_enumMembers.Clear();
		_interfaceMembers.Clear();
		_events.Clear();
		Instance.forms.Clear();
		Instance.staticConstructorsAdded.Clear();
		Instance.initFlagsDeclared.Clear();
		Instance.lambdaParameters.Clear();
	}

	/// <summary>No handles target is pending: Handles clauses are wired through the subscription methods of their type.</summary>
	public HandlesTarget HandlesTarget
	{
		get { return null; }
	}

	/// <summary>The members the scan registered for the type being converted.</summary>
	private List<MemberDetail> CurrentMembers
	{
		get
		{
			List<MemberDetail> members;
			return _members.TryGetValue(TypeContext.Instance.GetCurrentTypeName(), out members) ? members : new List<MemberDetail>();
		}
	}

	/// <summary>The scan's record of the type being converted, or null.</summary>
	private static TypeDetail CurrentTypeDetail
	{
		get { return TypeRegistry.FindType(TypeContext.Instance.GetCurrentTypeName(), TypeContext.CurrentTypeArity); }
	}

	/// <summary>
	/// Before the line is converted: the names of the type's members are written as they are
	/// declared (Visual Basic ignores case, C# does not), except where a lambda parameter of the
	/// same name stands (nor on a declaration of locals, nor for a name a local has, nor with
	/// "Suppress case adjustments").
	/// </summary>
	public void PreProcess(ref string line, bool inMethodBody)
	{
		foreach (KeyValuePair<string, List<MemberDetail>> type in _members)
		{
			if (line.IndexOf(type.Key, System.StringComparison.Ordinal) > -1 && type.Value.Exists(m => !m.IsConstructor && m.Name == type.Key))
				RenameMemberNamedAsType(ref line, type.Key, type.Key == TypeContext.Instance.GetCurrentTypeName());
		}
		if (LineParser.IsLocalDeclaration(line) || ConversionOptions.SuppressCaseAdjustments)
			return;
		VariableRecord local;
		foreach (MemberDetail member in CurrentMembers)
		{
			if (SymbolTable.Current.TryGetVariable(member.Name, out local))
				continue;
			if (member.Name.Length > 0 && !member.IsConstructor && !lambdaParameters.Contains(member.Name) && line.IndexOf(member.Name, System.StringComparison.OrdinalIgnoreCase) > -1)
				line = StringTools.ReplaceWord(line, member.Name, member.Name, true, false);
		}
	}

	/// <summary>The words after which a name stands for a type, not for a member.</summary>
	private static readonly HashSet<string> TypeContextWords = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase) { "As", "New", "Of", "Inherits", "Implements", "Is", "Class", "Structure", "Module", "Interface", "Enum", "GetType" };

	/// <summary>The words that may stand before the name a declaration declares.</summary>
	private static readonly HashSet<string> DeclarationWords = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase) { "Public", "Private", "Protected", "Friend", "Shared", "ReadOnly", "WriteOnly", "WithEvents", "Dim", "Const", "Shadows", "Overridable", "Overrides", "NotOverridable", "MustOverride", "Overloads", "Default", "Partial", "Async", "Iterator", "Custom", "Sub", "Function", "Property", "Event" };

	/// <summary>
	/// A member named as its enclosing type, which C# refuses (NamingConflict.MemberSameNameAsEnclosingType),
	/// takes the name the renaming tag gives it (Settings.GetRenamedName) where the line names the
	/// member: after a variable of the type and '.', and in the type itself (inType) also alone or
	/// after Me. (not where the type is meant: As, New, Of, GetType(...)); its declaration gets
	/// the note that says so.
	/// </summary>
	private static void RenameMemberNamedAsType(ref string line, string name, bool inType)
	{
		string renamed = Settings.GetRenamedName(name);
		int index = -1;
		while ((index = StringTools.IndexOfWord(line, name, index + 1, true)) > -1)
		{
			string before = line.Substring(0, index).TrimEnd();
			if (before.EndsWith("."))
			{
				string target = Identifiers.GetTrailingIdentifier(before.Substring(0, before.Length - 1));
				bool self = target == "Me" || target == "MyClass" || target == "this";
				if (!(inType && self) && (target.Length == 0 || TypeAnalysis.GetVariableType(target, false) != name))
					continue;
			}
			else if (!inType || TypeContextWords.Contains(Identifiers.GetTrailingIdentifier(before.TrimEnd('('))))
				continue;
			else if (before.Length > 0 && System.Array.TrueForAll(before.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries), DeclarationWords.Contains))
				Messages.Add(MessageKind.MembersCannotBeNamedSameAsEnclosingType);
			line = line.Substring(0, index) + renamed + line.Substring(index + name.Length);
			index += renamed.Length - 1;
		}
	}

	/// <summary>Notes the parameters of a lambda the line opens, which the member rules leave alone until the lambda ends.</summary>
	public void ScanLine(ref string line)
	{
		foreach (string keyword in new[] { "Function(", "Sub(" })
		{
			int index = -1;
			while ((index = StringTools.IndexOfText(line, keyword, index + 1, true, false)) > -1)
			{
				int open = index + keyword.Length - 1;
				foreach (string parameter in StringTools.Split(Brackets.Inner(line, open), ',', true))
				{
					string modifier, name, typeName, arrayBrackets, typeArguments, defaultValue;
					bool isOptional, isParamArray;
					if (parameter.Length == 0)
						continue;
					DeclarationHelper.ParseParameter(parameter, false, out modifier, out name, out typeName, out arrayBrackets, out isOptional, out isParamArray, out typeArguments, "", out defaultValue);
					if (name.Length > 0 && !lambdaParameters.Contains(name))
						lambdaParameters.Add(name);
				}
			}
		}
	}

	/// <summary>A line outside any multi-line lambda: the lambda parameters noted before no longer stand.</summary>
	public void ResetLambdaState()
	{
		lambdaParameters.Clear();
	}

	/// <summary>
	/// Calls of the type's methods that Visual Basic writes without parentheses ("x = GetTotal")
	/// get their "()" (not after AddressOf, which names the method).
	/// </summary>
	public void ProcessReferences(ref string line, bool isLocalDeclaration)
	{
		foreach (MemberDetail member in CurrentMembers)
		{
			if (member.IsConstructor || member.Name.Length == 0 || lambdaParameters.Contains(member.Name) || !_g1851._g1876(member.Line) || !HasNoParameters(member))
				continue;
			int index = -1;
			while ((index = StringTools.IndexOfWord(line, member.Name, index + 1, true)) > -1)
			{
				int after = index + member.Name.Length;
				string before = line.Substring(0, index).TrimEnd();
				if (StringTools.NextChar(line, after) == '(' || before.EndsWith("AddressOf") || before.EndsWith("addressof") || before.Length > 0 && before[before.Length - 1] == '.' && !before.EndsWith("this.") && !before.EndsWith("base."))
					continue;
				char next = StringTools.NextChar(line, after);
				if (next == '=' && !(after + 1 < line.Length && line.Substring(after).TrimStart().StartsWith("==")) || index == 0 && line.Trim() == member.Name)
					continue;
				line = line.Insert(after, "()");
			}
		}
	}

	private static bool HasNoParameters(MemberDetail member)
	{
		int open = member.Line.IndexOf('(', member.Line.IndexOf(member.Name, System.StringComparison.OrdinalIgnoreCase) + member.Name.Length);
		if (open == -1)
			return true;
		foreach (string parameter in StringTools.Split(Brackets.Inner(member.Line, open), ',', true))
		{
			if (parameter.Length > 0 && StringTools.IndexOfWord(parameter, "Optional", 0, false) == -1)
				return false;
		}
		return true;
	}

	/// <summary>The type being converted declares a partial method of the name.</summary>
	public bool IsPartialMethod(string name)
	{
		return CurrentMembers.Exists(m => m.IsPartialMethod && VbText.EqualsIgnoreCase(m.Name, name));
	}

	/// <summary>The type being converted declares a custom event of the name (raised through its RaiseEvent accessor).</summary>
	public bool IsCustomEvent(string name)
	{
		return CurrentMembers.Exists(m => VbText.EqualsIgnoreCase(m.Name, name) && StringTools.IndexOfWord(m.Line, "Custom", 0, false) > -1);
	}

	/// <summary>The number of instance constructors the type being converted declares.</summary>
	public int ConstructorCount
	{
		get
		{
			TypeDetail type = CurrentTypeDetail;
			return type == null ? 0 : type.ConstructorCount;
		}
	}

	/// <summary>The type being converted declares a constructor.</summary>
	public bool HasConstructor
	{
		get { return ConstructorCount > 0; }
	}

	/// <summary>The type being converted has a static constructor (declared, or added by the conversion).</summary>
	public bool HasStaticConstructor
	{
		get
		{
			TypeDetail type = CurrentTypeDetail;
			return type != null && type.HasSharedConstructor || staticConstructorsAdded.Contains(TypeContext.Instance.TypeKey);
		}
	}

	public void MarkStaticConstructorAdded()
	{
		staticConstructorsAdded.Add(TypeContext.Instance.TypeKey);
	}

	/// <summary>The type is designed in a designer file (it calls InitializeComponent).</summary>
	public bool IsDesignerType
	{
		get
		{
			TypeDetail type = CurrentTypeDetail;
			return type != null && type.HasInitializeComponent;
		}
	}

	/// <summary>What is known of the type being converted as a form, or null outside types.</summary>
	public FormInfo CurrentForm
	{
		get
		{
			string key = TypeContext.Instance.TypeKey;
			if (key.Length == 0)
				return null;
			FormInfo form;
			if (!forms.TryGetValue(key, out form))
			{
				form = new FormInfo();
				forms.Add(key, form);
			}
			return form;
		}
	}

	/// <summary>The "field = value" initializations of instance fields that have to run in the constructors of the type.</summary>
	public List<string> GetInstanceInitializers(string typeKey)
	{
		return Initializers.InstanceInitializations(typeKey);
	}

	/// <summary>The initializations of shared fields that have to run in the static constructor of the type.</summary>
	public List<string> GetStaticInitializers(string typeKey)
	{
		return Initializers.StaticInitializations(typeKey);
	}

	/// <summary>The members to write for the type's instance initialization (the initialization method once constructors call it).</summary>
	public List<string> GetInstanceMembers(string typeKey)
	{
		return Initializers.InstanceMembers(typeKey);
	}

	/// <summary>Constructors call the initialization method: the instance fields have initializers that read other instance members.</summary>
	public bool NeedsInstanceInit
	{
		get { return Initializers.InstanceInitializations(TypeContext.Instance.TypeKey).Count > 0; }
	}

	/// <summary>The flag field of the instance initialization is already written for the type.</summary>
	public bool DeclaresInstanceInitFlag
	{
		get { return initFlagsDeclared.Contains(TypeContext.Instance.TypeKey); }
	}

	/// <summary>The flag field is written: the initialization method goes with it, at the end of the type.</summary>
	public void InsertInstanceInit(List<string> lines, int index)
	{
		initFlagsDeclared.Add(TypeContext.Instance.TypeKey);
		Initializers.CallInitializationMethod(TypeContext.Instance.TypeKey);
	}

	/// <summary>Records a local (such as the value of a setter) with its type, for the steps that ask for types.</summary>
	public void AddLocal(string name, int depth, string typeName, bool isArray, bool isNullable, bool isLoopVariable, bool isConst, bool isImplicit, bool isStatic, bool isParameter)
	{
		SymbolTable.Current.AddVariable(name, depth, typeName, "", isArray ? "[]" : "", isLoopVariable, isConst, isImplicit, isStatic, isParameter);
	}

	/// <summary>The nested types the type declares.</summary>
	public bool TryGetNestedTypes(string typeName, out List<string> nestedTypes)
	{
		return CodeDetails.TryGetNestedTypes(typeName, out nestedTypes);
	}

	/// <summary>
	/// Arrays declared or created with bounds get Visual Basic's extra element (its upper bound is
	/// inclusive): "new int[10]" becomes "new int[11]", and a declaration "int[9] a" becomes
	/// "int[] a = new int[10]". The "new" expressions are completed in the C# form.
	/// </summary>
	public void FixArrayBounds(ref string line)
	{
		if (line != reDimStatement)
			FixCreationBounds(ref line);
		reDimStatement = null;
		if (StringTools.IndexOfWord(line, "new", 0, true) > -1)
			DeclarationConverter.ConvertNewExpressions(ref line, false);
		System.Text.RegularExpressions.Match declaration = System.Text.RegularExpressions.Regex.Match(line, @"^(\s*(?:(?:public|private|protected|internal|static|readonly)\s+)*)([\w.<>, ?]+?)\[([^\[\]]*[^\[\],\s][^\[\]]*)\]((?:\[[,\s]*\])*)\s+(@?\w+)\s*(?:=\s*null)?\s*;?\s*$");
		if (!declaration.Success)
			return;
		string typeName = declaration.Groups[2].Value.Trim();
		string[] bounds = StringTools.Split(declaration.Groups[3].Value, ',', true);
		string rank = "[" + new string(',', bounds.Length - 1) + "]";
		string jagged = declaration.Groups[4].Value.Replace(" ", "");
		line = declaration.Groups[1].Value + typeName + rank + jagged + " " + declaration.Groups[5].Value + " = new " + typeName + "[" + UpperBoundsToLengths(bounds) + "]" + jagged;
	}

	private static string UpperBoundsToLengths(string[] bounds)
	{
		return ArrayBounds.ToLengths(bounds);
	}

	private static void FixCreationBounds(ref string line)
	{
		int index = -1;
		while ((index = StringTools.IndexOfText(line, "new ", index + 1, true, true)) > -1)
		{
			int open = line.IndexOf('[', index);
			if (open == -1 || line.Substring(index + 4, open - index - 4).Trim().IndexOfAny(new[] { ' ', '(', '=' }) > -1)
				continue;
			int close = Brackets.FindClosing(line, open);
			if (close == -1 || close == open + 1)
				continue;
			string bounds = line.Substring(open + 1, close - open - 1);
			if (bounds.IndexOf('+') > -1 && bounds.TrimEnd().EndsWith("+ 1"))
				continue;
			string[] dimensions = StringTools.Split(bounds, ',', true);
			if (System.Array.Exists(dimensions, d => d.Length == 0))
				continue;
			line = line.Substring(0, open + 1) + UpperBoundsToLengths(dimensions) + line.Substring(close);
		}
	}

	/// <summary>Method calls on the line: the type's own methods are converted by ProcessReferences, framework calls need nothing more.</summary>
	public void ConvertMethodCalls(ref string line, LineConverter.ConversionState state, bool inConstructor, StringBuilder output, string typeName, List<string> lines, int index, bool isDeclaration, ref bool closePrevious, bool needsSemicolon)
	{
		if (line.IndexOf("AddressOf", System.StringComparison.OrdinalIgnoreCase) > -1)
			DeclarationConverter.ConvertAddressOf(ref line);
	}

	/// <summary>
	/// Reads and writes of the type's parameterized properties, which C# writes as get_ and set_
	/// methods: "P(i) = v" becomes "set_P(i, v)" and "P(i)" "get_P(i)".
	/// </summary>
	public void ConvertPropertyCalls(ref string line, LineConverter.ConversionState state, bool inConstructor, StringBuilder output, string typeName, List<string> lines, int index, bool isDeclaration, ref bool closePrevious, bool needsSemicolon)
	{
		foreach (MemberDetail member in CurrentMembers)
		{
			if (!_g1851._g114(member.Line) || StringTools.IndexOfWord(member.Line, "Default", 0, false) > -1 || HasNoParameters(member))
				continue;
			int position = StringTools.IndexOfWord(line, member.Name, 0, false);
			if (position == -1 || StringTools.NextChar(line, position + member.Name.Length) != '(')
				continue;
			int open = line.IndexOf('(', position);
			int close = Brackets.FindClosing(line, open);
			if (close == -1)
				continue;
			string arguments = line.Substring(open + 1, close - open - 1);
			string after = line.Substring(close + 1).Trim();
			if (after.StartsWith("=") && !after.StartsWith("==") && line.Substring(0, position).Trim().Length == 0)
				line = line.Substring(0, position) + "set_" + member.Name + "(" + arguments + ", " + after.Substring(1).Trim() + ")";
			else
				line = line.Substring(0, position) + "get_" + member.Name + line.Substring(position + member.Name.Length);
		}
	}

	/// <summary>Accesses of a default property of a type in the code ("x(i)", or "x.Item(i)" by its name, on an object whose type has one) use the indexer.</summary>
	public void ConvertIndexedCalls(ref string line, LineConverter.ConversionState state, bool inConstructor, StringBuilder output, string typeName, List<string> lines, int index, bool isDeclaration, ref bool closePrevious, bool needsSemicolon)
	{
		int open = -1;
		while ((open = StringTools.IndexOfText(line, '(', open + 1)) > -1)
		{
			string name = Identifiers.GetTrailingIdentifier(line.Substring(0, open));
			int nameStart = open - name.Length;
			string property = "";
			if (name.Length > 0 && nameStart > 0 && line[nameStart - 1] == '.')
			{
				property = name;
				name = Identifiers.GetTrailingIdentifier(line.Substring(0, nameStart - 1));
			}
			VariableRecord variable;
			if (name.Length == 0 || !SymbolTable.Current.TryGetVariable(name, out variable) || variable.ArrayBrackets.Length > 0)
				continue;
			List<MemberDetail> members;
			if (!_members.TryGetValue(Tokenizer.LastSegment(variable.TypeName, -1), out members) || !members.Exists(m => _g1851._g114(m.Line) && StringTools.IndexOfWord(m.Line, "Default", 0, false) > -1 && (property.Length == 0 || VbText.EqualsIgnoreCase(m.Name, property))))
				continue;
			if (property.Length > 0)
			{
				line = line.Remove(nameStart - 1, property.Length + 1);
				open = nameStart - 1;
			}
			_g1323._g1362(ref line, open);
		}
	}

	/// <summary>Calls qualified with a module's name are left qualified: C# needs the class name of a module member outside the module.</summary>
	public void ConvertQualifiedCalls(ref string line, LineConverter.ConversionState state, bool inConstructor, StringBuilder output, string typeName, List<string> lines, int index, bool isDeclaration, ref bool closePrevious, bool needsSemicolon)
	{
		QualifyModuleMembers(ref line, typeName);
	}

	/// <summary>
	/// Members of modules that the code names without their module are qualified with it (C#
	/// reaches a static class's members only through the class).
	/// </summary>
	private void QualifyModuleMembers(ref string line, string typeName)
	{
		foreach (KeyValuePair<string, List<MemberDetail>> container in _members)
		{
			if (VbText.EqualsIgnoreCase(container.Key, typeName))
				continue;
			foreach (MemberDetail member in container.Value)
			{
				if (!member.IsModuleMember || member.Name.Length == 0 || member.IsConstructor)
					continue;
				int index = -1;
				while ((index = StringTools.IndexOfWord(line, member.Name, index + 1, false)) > -1)
				{
					string before = line.Substring(0, index).TrimEnd();
					if (before.EndsWith(".") || SymbolTable.Current.GetVariableType(member.Name).Length > 0 || lambdaParameters.Contains(member.Name))
						continue;
					line = line.Insert(index, container.Key + ".");
					index += container.Key.Length + 1;
				}
			}
		}
	}

	/// <summary>An assignment to a ReadOnly property of the type outside its constructors gets a note: C# allows it only there.</summary>
	public void ConvertAssignments(ref string line, LineConverter.ConversionState state, string typeName, StringBuilder output, List<string> lines, int index, bool isDeclaration)
	{
		if (isDeclaration || state.Method.IsConstructor || line.IndexOf('=') == -1)
			return;
		string target = line.Substring(0, line.IndexOf('=')).Trim();
		if (target.StartsWith("this."))
			target = target.Substring("this.".Length);
		if (CurrentMembers.Exists(m => VbText.EqualsIgnoreCase(m.Name, target) && _g1851._g114(m.Line) && StringTools.IndexOfWord(m.Line, "ReadOnly", 0, false) > -1))
			Messages.Add(ConversionNote.CantAssignToReadOnlyPropertyOutsideOfConstructors);
	}

	/// <summary>Events of the type read as values ("If Changed IsNot Nothing") keep their name: C# reads the event's delegate inside the type.</summary>
	public void ConvertEventAccess(ref string line, LineConverter.ConversionState state, string typeName, StringBuilder output, List<string> lines, int index, bool isDeclaration)
	{
		foreach (MemberDetail member in CurrentMembers)
		{
			if (StringTools.IndexOfWord(member.Line, "Event", 0, false) > -1 && !IsCustomEvent(member.Name))
				line = StringTools.ReplaceWord(line, member.Name + "Event", member.Name, true, false);
		}
	}

	/// <summary>Member accesses through the type's name: Me.Shared becomes Type.Shared.</summary>
	public void ConvertMemberAccess(ref string line, LineConverter.ConversionState state, string typeName, StringBuilder output, List<string> lines, int index, bool isDeclaration)
	{
		if (typeName.Length == 0 || line.IndexOf("this.", System.StringComparison.Ordinal) == -1)
			return;
		foreach (MemberDetail member in CurrentMembers)
		{
			if (member.IsShared && member.Name.Length > 0)
				line = StringTools.ReplaceText(line, "this." + member.Name, typeName + "." + member.Name, true, false, true);
		}
	}

	/// <summary>
	/// Statements about the type's members and arrays: a ReDim becomes a new array ("a = new
	/// int[n]", whose bounds FixArrayBounds turns into lengths) or, with Preserve on a one-dimensional array, Array.Resize; a statement that is
	/// only a call of the type's method keeps its parentheses.
	/// </summary>
	public void ConvertStatementCalls(ref string line, LineConverter.ConversionState state, string typeName, StringBuilder output, List<string> lines, int index, bool isDeclaration)
	{
		if (StringTools.StartsWithAt(line, 0, "ReDim", true, false, true))
		{
			ConvertReDim(ref line);
			reDimStatement = line;
			return;
		}
		string code = line.Trim();
		if (code.Length > 0 && Identifiers.IsValidIdentifier(code) && CurrentMembers.Exists(m => VbText.EqualsIgnoreCase(m.Name, code) && _g1851._g1876(m.Line)))
			line = line.TrimEnd() + "()";
	}

	/// <summary>The methods of the type being converted (Declare statements too) with ByRef parameters: the positions of those parameters.</summary>
	public Dictionary<string, List<int>> ByRefParameters()
	{
		Dictionary<string, List<int>> methods = new Dictionary<string, List<int>>();
		foreach (MemberDetail member in CurrentMembers)
		{
			if (!_g1851._g1876(member.Line) && StringTools.IndexOfWord(member.Line, "Declare", 0, false) == -1 || StringTools.IndexOfWord(member.Line, "ByRef", 0, false) == -1)
				continue;
			int open = member.Line.IndexOf('(', member.Line.IndexOf(member.Name, System.StringComparison.OrdinalIgnoreCase) + member.Name.Length);
			if (open == -1)
				continue;
			List<int> positions = new List<int>();
			string[] parameters = StringTools.Split(Brackets.Inner(member.Line, open), ',', true);
			for (int i = 0; i < parameters.Length; i++)
			{
				if (StringTools.IndexOfWord(parameters[i], "ByRef", 0, false) > -1)
					positions.Add(i);
			}
			if (positions.Count > 0 && !methods.ContainsKey(member.Name))
				methods.Add(member.Name, positions);
		}
		return methods;
	}

	/// <summary>
	/// A ReDim of the arrays the conversion knows, each converted by MiscellaneousConversion
	/// (a new array, Array.Resize or a copy block for Preserve); the line stays when one of its
	/// arrays is not known.
	/// </summary>
	private static void ConvertReDim(ref string line)
	{
		string indent = StringTools.GetLeadingWhiteSpace(line);
		string rest = line.Trim().Substring("ReDim".Length).Trim();
		bool preserve = StringTools.StartsWithAt(rest, 0, "Preserve", false, false, true);
		if (preserve)
			rest = rest.Substring("Preserve".Length).Trim();
		List<string> statements = new List<string>();
		foreach (string declarator in StringTools.Split(rest, ',', true))
		{
			int open = declarator.IndexOfAny(new[] { '(', '[' });
			int close = open == -1 ? -1 : Brackets.FindClosing(declarator, open);
			VariableRecord variable;
			if (close == -1 || !SymbolTable.Current.TryGetVariable(declarator.Substring(0, open).Trim(), out variable) || variable.ArrayBrackets.Length == 0)
				return;
			string name = declarator.Substring(0, open).Trim();
			// The bounds are read in the Visual Basic form, which the main pass may have given square brackets.
			string statement = indent + (preserve ? "ReDim Preserve " : "ReDim ") + name + "(" + declarator.Substring(open + 1, close - open - 1) + ")" + declarator.Substring(close + 1);
			if (!MiscellaneousConversion.ConvertReDim(ref statement, name, statement.IndexOf(name, System.StringComparison.Ordinal), variable.TypeName, variable.TypeArguments))
				return;
			statements.Add(statements.Count == 0 ? statement : statement.TrimStart());
		}
		line = string.Join("; ", statements.ToArray());
	}
}

/// <summary>The event a method is wired to by its own header.</summary>
internal sealed class HandlesTarget
{
	public string Target = "";
	public string EventName = "";
}

/// <summary>What the conversion knows of a type as a form: its generated constructor and its OnInit override.</summary>
internal sealed class FormInfo
{
	/// <summary>The type is a Windows or web form (a designed type).</summary>
	public bool IsForm
	{
		get { return TypeLookup.IsForm(TypeContext.Instance.BaseTypeName) || TypeLookup.IsPage(TypeContext.Instance.BaseTypeName); }
	}

	/// <summary>The conversion has written an OnInit override for the type.</summary>
	public bool HasOnInit { get; private set; }

	/// <summary>The conversion has written a constructor for the type.</summary>
	public bool ConstructorAdded { get; private set; }

	public void MarkOnInit()
	{
		HasOnInit = true;
	}

	public void MarkConstructorAdded()
	{
		ConstructorAdded = true;
	}
}
