using System.Collections.Generic;

/// <summary>
/// The line tests of the main pass (LineConverter names this class LineClassifier): locals,
/// block statements, attributes and constructor calls.
/// </summary>
internal static partial class LineParser
{
	/// <summary>The attribute names that make a method an extension method: C# writes them as "this" on the first parameter.</summary>
	private static readonly string[] ExtensionAttributeNames = { "Extension", "ExtensionAttribute", "Runtime.CompilerServices.Extension", "System.Runtime.CompilerServices.Extension", "System.Runtime.CompilerServices.ExtensionAttribute" };

	/// <summary>
	/// Reads a local declaration: keyword receives the declaring words as written ("Dim", "Static",
	/// "Const", "Static Dim"...), and the flags tell which kind it is.
	/// </summary>
	public static void AnalyzeDeclaration(string line, out string keyword, out bool isDim, out bool isStatic, out bool isConst)
	{
		List<string> modifiers;
		string rest = SkipModifiers(line, out modifiers);
		isStatic = modifiers.Exists(m => VbText.EqualsIgnoreCase(m, Keywords.Static));
		isConst = VbText.StartsWithKeyword(rest, Keywords.Const, false, false);
		isDim = !isStatic && !isConst && VbText.StartsWithKeyword(rest, Keywords.Dim, false, false);
		keyword = string.Join(" ", modifiers.ToArray());
		if (isConst || VbText.StartsWithKeyword(rest, Keywords.Dim, false, false))
			keyword = (keyword + " " + FirstWord(rest)).Trim();
	}

	/// <summary>True for a local declaration: a Dim, Static or Const statement.</summary>
	public static bool IsLocalDeclaration(string line)
	{
		string keyword;
		bool isDim, isStatic, isConst;
		AnalyzeDeclaration(line, out keyword, out isDim, out isStatic, out isConst);
		return isDim || isStatic || isConst;
	}

	/// <summary>
	/// The ending or control statement the line is (End, Exit, Continue, Else, Get, Set, Try,
	/// Finally, Return without a value...), or None. A Get or Set line counts as an accessor
	/// start only at its own indentation level, which the statement test reads as written.
	/// </summary>
	public static VbStatementKind GetBlockStatement(string line, bool inMethodBody)
	{
		return _g1851._g1914(line, false);
	}

	/// <summary>True when the line starts with an attribute block ("&lt;Serializable()&gt;").</summary>
	public static bool HasAttribute(string line) => LineModifiers.StartsWithAttribute(line);

	/// <summary>
	/// True for an attribute C# does not write as an attribute but by the form of the declaration:
	/// the Extension attribute, which makes the method's first parameter "this".
	/// </summary>
	public static bool IsClassOnlyAttribute(string attribute)
	{
		string name = attribute.Trim();
		int open = name.IndexOf('(');
		if (open > -1)
			name = name.Substring(0, open).TrimEnd();
		return IsOneOf(name, ExtensionAttributeNames);
	}

	/// <summary>
	/// True for a constructor call that chains to another constructor ("MyBase.New(...)",
	/// "Me.New(...)" or "MyClass.New(...)", with Me and MyBase already written as this and base);
	/// the position of the form found is set, the others are -1.
	/// </summary>
	public static bool IsConstructorCall(string line, out int baseCall, out int thisCall, out int myClassCall)
	{
		baseCall = ChainedCall(line, "base.New");
		thisCall = ChainedCall(line, "this.New");
		myClassCall = ChainedCall(line, "MyClass.New");
		return baseCall > -1 || thisCall > -1 || myClassCall > -1;
	}

	/// <summary>True for a constructor call that chains to another constructor.</summary>
	public static bool IsConstructorCall(string line)
	{
		int baseCall, thisCall, myClassCall;
		return IsConstructorCall(line, out baseCall, out thisCall, out myClassCall);
	}

	private static int ChainedCall(string line, string call)
	{
		string code = line.TrimStart();
		if (!code.StartsWith(call, System.StringComparison.OrdinalIgnoreCase))
			return -1;
		string rest = code.Substring(call.Length).TrimStart();
		return rest.Length == 0 || rest[0] == '(' ? line.Length - code.Length : -1;
	}

	/// <summary>The name of the (first) parameter in a parameter list: "value" for "ByVal value As String".</summary>
	public static string GetParameterName(string parameterList)
	{
		string[] parameters = StringTools.Split(parameterList, ',', true);
		if (parameters.Length == 0 || parameters[0].Length == 0)
			return "";
		string modifier, name, typeName, arrayBrackets, typeArguments, defaultValue;
		bool isOptional, isParamArray;
		DeclarationHelper.ParseParameter(parameters[0], false, out modifier, out name, out typeName, out arrayBrackets, out isOptional, out isParamArray, out typeArguments, "", out defaultValue);
		return name;
	}

	/// <summary>The base type of an Inherits line: its name and its type arguments ("" when it has none) in the C# form.</summary>
	public static void ParseBaseType(string line, out string baseName, out string typeArguments)
	{
		string text = line.Trim();
		if (VbText.StartsWithKeyword(text, Keywords.Inherits, false, false))
			text = text.Substring(Keywords.Inherits.Length).Trim();
		int open = text.IndexOf('(');
		int angle = text.IndexOf('<');
		if (angle > -1 && (open == -1 || angle < open))
			open = angle;
		if (open == -1)
		{
			baseName = text;
			typeArguments = "";
			return;
		}
		baseName = text.Substring(0, open).Trim();
		typeArguments = TypeArguments.Convert(text.Substring(open));
	}

	/// <summary>
	/// True when the local is what the method returns: every Return up to the end of the method
	/// returns it, and there is at least one. Only a declaration without an initializer is taken
	/// (the main pass writes the line as it stands, so an initializer would stay unconverted).
	/// </summary>
	public static bool IsReturnVariable(string variableName, List<string> lines, int index)
	{
		int end = _g1936._g1953(lines, index);
		if (variableName.Length == 0 || end == -1 || StringTools.IndexOfText(lines[index], '=', 0) > -1)
			return false;
		bool returned = false;
		for (int i = index + 1; i < end; i++)
		{
			string code = lines[i].Trim();
			if (!VbText.StartsWithKeyword(code, Keywords.Return, false, false))
				continue;
			if (!VbText.EqualsIgnoreCase(code.Substring(Keywords.Return.Length).Trim(), variableName))
				return false;
			returned = true;
		}
		return returned;
	}

	/// <summary>
	/// True when the local takes the running result of the function it is declared in ("Dim x = F"
	/// in Function F), which the conversion keeps in the method's result variable.
	/// </summary>
	public static bool IsResultVariable(string variableName, List<string> lines, int index)
	{
		if (index < 0 || index >= lines.Count)
			return false;
		string functionName = "";
		for (int i = index - 1; i >= 0; i--)
		{
			if (_g1851._g1876(lines[i]) && IsFunction(lines[i]))
			{
				functionName = GetMethodName(lines[i]);
				break;
			}
		}
		int equals = StringTools.IndexOfText(lines[index], '=', 0);
		return functionName.Length > 0 && equals > -1 && VbText.EqualsIgnoreCase(lines[index].Substring(equals + 1).Trim(), functionName);
	}
}

/// <summary>The file settings the classification of snippet lines starts from.</summary>
internal static partial class LineParser
{
	/// <summary>A snippet starts: the Option settings of an earlier file no longer apply.</summary>
	public static void Reset()
	{
		_g1323.Copyright_LorriVik_g1335();
	}
}
