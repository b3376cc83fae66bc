using System.Collections.Generic;
using System.Text;

/// <summary>
/// The method, property, operator or constructor being converted, as the main pass keeps it
/// (LineConverter and the rewriters both keep it as their per-method record): its header
/// converted to C#, its kind and result type, its accessors and the variable that holds its result.
/// </summary>
internal partial class MethodContext
{
	private static readonly string[] ModifierWords = { "Public", "Private", "Protected", "Friend", "Shared", "Shadows", "Overloads", "Overrides", "Overridable", "MustOverride", "NotOverridable", "Partial", "ReadOnly", "WriteOnly", "Default", "Async", "Iterator", "Widening", "Narrowing", "Static" };

	private static readonly Dictionary<string, string> OperatorNames = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) { { "And", "&" }, { "Or", "|" }, { "Xor", "^" }, { "Not", "!" }, { "Mod", "%" }, { "IsTrue", "true" }, { "IsFalse", "false" }, { "<>", "!=" }, { "=", "==" }, { "&", "+" }, { "\\", "/" } };

	public MethodContext()
	{
	}

	/// <summary>The frame of a multi-line lambda (LineConverter's MethodFrame); isIterator for an Iterator lambda.</summary>
	public MethodContext(bool isIterator)
	{
		_g688 = isIterator;
	}

	public string Name { get { return _g1823; } }
	public bool IsFunction { get { return _g58; } }
	public bool IsOperator { get { return _g1978; } }
	public bool IsShared { get { return _g1979; } }
	public bool IsIterator { get { return _g688; } }
	public bool IsConstructor { get { return Copyright_LorriVik_g1985; } }
	public bool IsParameterizedProperty { get { return _g1992; } }

	/// <summary>A property: its header becomes one line and its accessors follow it.</summary>
	public bool IsSingleLine { get { return _g217; } }

	/// <summary>Inside the Set accessor.</summary>
	public bool IsSetter { get { return _g1989; } }

	/// <summary>The header and its opening brace are held back until the first body line tells whether the constructor chains to another.</summary>
	public bool ConstructorPending { get { return _g1984; } }

	public void SetConstructorPending(bool pending)
	{
		_g1984 = pending;
	}

	/// <summary>The result type (C#, with type arguments).</summary>
	public string ReturnType { get { return _g2001 + _g2002; } }
	public bool ValueIsArray { get { return _g2003.Length > 0; } }
	public bool ValueIsNullable { get { return _g2001.EndsWith("?"); } }

	/// <summary>The property has a Get accessor (a setter-only property has none).</summary>
	public bool HasGetter;

	/// <summary>The property has a Set accessor.</summary>
	public bool HasSetter;

	/// <summary>The name the Set accessor gives its value ("" for the implicit Value).</summary>
	public string SetterParameter = "";

	/// <summary>The indentation of the header.</summary>
	public string Indent = "";

	/// <summary>Declared in a type (not a member of a snippet without one).</summary>
	public bool IsTypeMember;

	/// <summary>The header implements interface members (an Implements clause).</summary>
	public bool HasImplements;

	/// <summary>The interface members the header implements ("IFoo.Bar").</summary>
	public readonly List<string> Implementations = new List<string>();

	/// <summary>Attributes of the result ("&lt;...&gt;" after As), written as "[return: ...]" ("" when none).</summary>
	public string ReturnAttributes = "";

	/// <summary>Attributes the header conversion moved in front of the member ("" when none).</summary>
	public string TrailingAttributes = "";

	/// <summary>The copies of captured loop variables of the open loops ("ignore" for a loop without one), innermost on top.</summary>
	public Stack<string> LoopVariables = new Stack<string>();

	/// <summary>A statement to put at the start of the accessor body ("" for none).</summary>
	public string GetterSetup = "";

	/// <summary>The variable that holds the function's result ("" when the result is returned directly).</summary>
	public string ReturnVariable = "";

	/// <summary>An abstract (MustOverride) member: no body follows.</summary>
	public bool IsAbstract;

	/// <summary>The parameter list as Visual Basic writes it (for the set method of a parameterized property).</summary>
	private string vbParameters = "";

	/// <summary>The result type as Visual Basic writes it.</summary>
	private string vbReturnType = "";

	/// <summary>The modifiers as Visual Basic writes them.</summary>
	private readonly List<string> vbModifiers = new List<string>();

	private readonly List<string> staticLocals = new List<string>();

	public bool HasReturnVariable { get { return ReturnVariable.Length > 0; } }

	/// <summary>An implementation whose name differs from the member's has to be written as an explicit one.</summary>
	public bool NeedsExplicitImplementation
	{
		get
		{
			foreach (string implementation in Implementations)
			{
				if (!VbText.EqualsIgnoreCase(Tokenizer.LastSegment(implementation, -1), Name))
					return true;
			}
			return false;
		}
	}

	/// <summary>A copy that a nested fragment can change without changing this one.</summary>
	public MethodContext DeepCopy
	{
		get
		{
			MethodContext copy = (MethodContext)MemberwiseClone();
			copy.LoopVariables = CollectionCopy.Copy<string>(LoopVariables);
			return copy;
		}
	}

	/// <summary>Reads the modifiers of the header: Shared, Iterator, Async, MustOverride.</summary>
	public void ParseModifiers(ref string line, bool isFragment)
	{
		List<string> modifiers;
		LineParser.SkipModifiers(line, out modifiers);
		vbModifiers.Clear();
		vbModifiers.AddRange(modifiers);
		_g1979 = HasModifier("Shared");
		_g688 = HasModifier("Iterator");
		_g1996 = HasModifier("Async");
		IsAbstract = HasModifier("MustOverride");
	}

	/// <summary>
	/// Reads whether the header wires the method to an event itself (wiresEvent). Handles
	/// clauses are wired through the subscription methods of the type, so a header never does.
	/// </summary>
	public void ParseEventSignature(ref string line, out bool wiresEvent)
	{
		wiresEvent = false;
	}

	private bool HasModifier(string modifier)
	{
		foreach (string written in vbModifiers)
		{
			if (VbText.EqualsIgnoreCase(written, modifier))
				return true;
		}
		return false;
	}

	/// <summary>
	/// Converts a Sub, Function, Property, Operator, Delegate or constructor header to C#: the
	/// modifiers, the result type, the name with its type parameters and constraints, and the
	/// parameters. The Implements clause is taken off and kept.
	/// </summary>
	public void ConvertHeader(string access, ref string line, bool inInterface, bool inModule, bool inStructure, bool isTypeMember, bool isExtension, string typeName, bool isDelegate, bool isAutoProperty, StringBuilder output, List<string> lines, int index)
	{
		Indent = StringUtils.GetIndent(line);
		IsTypeMember = typeName.Length > 0;
		List<string> modifiers;
		string rest = LineParser.SkipModifiers(line, out modifiers);
		vbModifiers.Clear();
		vbModifiers.AddRange(modifiers);
		_g1979 = HasModifier("Shared");
		IsAbstract = HasModifier("MustOverride");
		if (isDelegate)
			rest = rest.Substring("Delegate".Length).TrimStart();
		string keyword = Identifiers.GetLeadingIdentifier(rest);
		rest = rest.Substring(keyword.Length).TrimStart();
		bool isSub = VbText.EqualsIgnoreCase(keyword, "Sub");
		bool isProperty = VbText.EqualsIgnoreCase(keyword, "Property");
		_g58 = VbText.EqualsIgnoreCase(keyword, "Function");
		_g1978 = VbText.EqualsIgnoreCase(keyword, "Operator");
		_g217 = isProperty;

		// The Implements clause is kept for the explicit implementations.
		Implementations.Clear();
		int implementsIndex = StringTools.IndexOfWord(rest, "Implements", 0, false);
		if (implementsIndex > -1)
		{
			foreach (string implementation in StringTools.Split(rest.Substring(implementsIndex + "Implements".Length), ',', true))
			{
				if (implementation.Length > 0)
					Implementations.Add(implementation);
			}
			rest = rest.Substring(0, implementsIndex).TrimEnd();
		}
		HasImplements = Implementations.Count > 0;

		// The name: an identifier (with its escape brackets), or an operator.
		string name;
		if (_g1978)
		{
			int open = rest.IndexOf('(');
			name = open > -1 ? rest.Substring(0, open).Trim() : rest.Trim();
			rest = open > -1 ? rest.Substring(open) : "";
		}
		else
		{
			name = rest.StartsWith("[") && rest.IndexOf(']') > 0 ? rest.Substring(0, rest.IndexOf(']') + 1) : Identifiers.GetLeadingIdentifier(rest);
			rest = rest.Substring(name.Length).TrimStart();
			name = name.Trim('[', ']');
		}
		_g1823 = name;
		Copyright_LorriVik_g1985 = isSub && VbText.EqualsIgnoreCase(name, "New");

		// Type parameters "(Of T As ...)" become "<T>" and constraints.
		string typeParameters = "";
		string constraints = "";
		if (StringTools.StartsWithAt(rest, 0, "(Of ", false, true, false) || StringTools.StartsWithAt(rest, 0, "(Of(", false, true, false))
		{
			int close = Brackets.FindClosing(rest, 0);
			if (close > -1)
			{
				typeParameters = rest.Substring(0, close + 1);
				rest = rest.Substring(close + 1).TrimStart();
				DeclarationConverter.ConvertConstraints(ref typeParameters, out constraints);
			}
		}

		// The parameter list.
		string parameters = "";
		vbParameters = "";
		if (rest.StartsWith("("))
		{
			int close = Brackets.FindClosing(rest, 0);
			if (close > -1)
			{
				vbParameters = rest.Substring(1, close - 1).Trim();
				rest = rest.Substring(close + 1).TrimStart();
				bool hasOptional, hasOptionalByRef;
				parameters = DeclarationConverter.ConvertParameterList(vbParameters, out hasOptional, out hasOptionalByRef, lines != null, false, false, lines, index);
				// The Visual Basic library's types (MsgBoxStyle, DateInterval...) are qualified, as in statements.
				EnumQualifier.Finish(ref parameters);
			}
		}
		if (isExtension && parameters.Length > 0)
			parameters = "this " + parameters;

		// The result type after "As", with attributes of the result.
		string returnType = isSub || Copyright_LorriVik_g1985 ? "void" : "object";
		vbReturnType = "Object";
		if (StringTools.StartsWithAt(rest, 0, "As", false, false, false))
		{
			string typeText = rest.Substring(2).Trim();
			if (typeText.StartsWith("<"))
			{
				int close = Brackets.FindClosing(typeText, 0);
				if (close > -1)
				{
					string attributes;
					string attributeText = typeText.Substring(0, close + 1);
					DeclarationConverter.ConvertAttributes(ref attributeText, out attributes);
					ReturnAttributes = attributes;
					if (attributes.Length > 0)
						TrailingAttributes = "[return: " + attributes.Substring(1);
					typeText = typeText.Substring(close + 1).Trim();
				}
			}
			vbReturnType = typeText;
			returnType = typeText;
			TypeArguments.ConvertArgument(ref returnType);
		}
		string arrayBrackets = "";
		int bracket = returnType.IndexOf('[');
		string typeArguments = "";
		string resultName = bracket > -1 ? returnType.Substring(0, bracket) : returnType;
		if (bracket > -1)
			arrayBrackets = returnType.Substring(bracket);
		int angle = resultName.IndexOf('<');
		if (angle > -1)
		{
			typeArguments = resultName.Substring(angle);
			resultName = resultName.Substring(0, angle);
		}
		_g2001 = resultName;
		_g2002 = typeArguments;
		_g2003 = arrayBrackets;
		_g2004 = arrayBrackets.Length > 0 ? "null" : Converter.GetDefaultValue(resultName, typeArguments, true);

		if (isProperty)
		{
			HasGetter = !HasModifier("WriteOnly");
			HasSetter = !HasModifier("ReadOnly");
			if (lines != null && !inInterface && !IsAbstract && !isAutoProperty)
				FindAccessors(lines, index);
			_g1992 = vbParameters.Length > 0 && !HasModifier("Default");
		}

		// "Always convert to explicit interface implementation": a member that implements one interface
		// member (and that C# lets be explicit: not virtual, abstract, an override or an indexer) is
		// written as its explicit implementation, without modifiers, and needs no other.
		if (ConversionOptions.ExplicitInterfaceImplementation && !inInterface && Implementations.Count == 1 && !IsAbstract && !HasModifier("Overridable") && !HasModifier("Overrides") && !HasModifier("Default") && !_g1992)
		{
			line = Indent + (HasModifier("Async") ? "async " : "") + HeaderBody(Implementations[0], returnType, typeParameters, parameters, constraints, typeName, isProperty, isDelegate, isAutoProperty, inInterface);
			Implementations.Clear();
		}
		else
			line = Indent + CSharpModifiers(access, inInterface, inModule, inStructure, isDelegate, isProperty) + HeaderBody(name, returnType, typeParameters, parameters, constraints, typeName, isProperty, isDelegate, isAutoProperty, inInterface);
		_g1984 = Copyright_LorriVik_g1985;
	}

	/// <summary>The C# modifiers of the header, each followed by a space.</summary>
	private string CSharpModifiers(string access, bool inInterface, bool inModule, bool inStructure, bool isDelegate, bool isProperty)
	{
		List<string> words = new List<string>();
		if (!inInterface)
		{
			string csAccess = access.Length > 0 && access != "Dim" ? AccessConverter.ToCSharp(access) : "";
			// Visual Basic members without an access modifier are public; a static constructor has none.
			if (csAccess.Length == 0 && !(Copyright_LorriVik_g1985 && _g1979))
				csAccess = "public";
			if (csAccess.Length > 0)
				words.Add(csAccess);
			if ((_g1979 || inModule || _g1978) && !isDelegate)
				words.Add("static");
			if (HasModifier("Shadows"))
				words.Add("Shadows");
			if (HasModifier("Partial"))
				words.Add("Partial");
			if (HasModifier("MustOverride"))
				words.Add("abstract");
			if (HasModifier("NotOverridable"))
				words.Add("sealed");
			if (HasModifier("Overrides"))
				words.Add("override");
			if (HasModifier("Overridable"))
				words.Add("virtual");
			if (HasModifier("Async"))
				words.Add("async");
		}
		else if (HasModifier("Shadows"))
			words.Add("Shadows");
		if (isDelegate)
			words.Add("delegate");
		return words.Count == 0 ? "" : string.Join(" ", words.ToArray()) + " ";
	}

	/// <summary>The header after the modifiers: result type, name, type parameters, parameters and constraints.</summary>
	private string HeaderBody(string name, string returnType, string typeParameters, string parameters, string constraints, string typeName, bool isProperty, bool isDelegate, bool isAutoProperty, bool inInterface)
	{
		if (Copyright_LorriVik_g1985)
			return (typeName.Length > 0 ? Tokenizer.LastSegment(typeName, -1) : Format.MissingClassName) + "(" + parameters + ")";
		if (_g1978)
		{
			if (VbText.EqualsIgnoreCase(name, "CType"))
				return (HasModifier("Widening") ? "implicit" : "explicit") + " operator " + returnType + "(" + parameters + ")";
			string op;
			if (!OperatorNames.TryGetValue(name, out op))
				op = name;
			return returnType + " operator " + op + "(" + parameters + ")";
		}
		if (isProperty)
		{
			string accessors = "";
			if (isAutoProperty || inInterface || IsAbstract)
				accessors = " {" + (HasGetter ? " get;" : "") + (HasSetter ? " set;" : "") + " }";
			if (HasModifier("Default") && parameters.Length > 0)
				return returnType + " this[" + parameters + "]" + accessors;
			if (_g1992)
				return returnType + " " + name + "(" + parameters + ")";
			return returnType + " " + name + accessors;
		}
		return returnType + " " + name + typeParameters + "(" + parameters + ")" + constraints;
	}

	/// <summary>Finds which accessors the property block starting at index declares.</summary>
	private void FindAccessors(List<string> lines, int index)
	{
		bool hasGet = false, hasSet = false;
		for (int i = index + 1; i < lines.Count; i++)
		{
			string code = lines[i].Trim();
			if (StringTools.StartsWithAt(code, 0, "End Property", false, false, false))
				break;
			VbStatementKind statement = _g1851._g1914(code, false);
			if (statement == VbStatementKind.Get)
				hasGet = true;
			else if (statement == VbStatementKind.Set)
				hasSet = true;
		}
		if (hasGet || hasSet)
		{
			HasGetter = hasGet;
			HasSetter = hasSet;
		}
	}

	/// <summary>
	/// A constructor header held back: the header is complete (constructorCalled tells whether it
	/// already chains to another constructor, which it does not before its first body line).
	/// </summary>
	public void ConvertConstructorHeader(ref string line, out bool constructorCalled)
	{
		constructorCalled = false;
		_g1984 = true;
	}

	/// <summary>
	/// Scans the body of a function (or a property getter) for assignments to the function's name:
	/// when one is not followed directly by the end or an exit of the function, the result is kept
	/// in a variable, declared as the first body line.
	/// </summary>
	public void ScanReturnVariable(List<string> lines, int index, ref int lineIndex)
	{
		int end = _g1936._g1953(lines, index);
		if (end == -1 || Name.Length == 0)
			return;
		bool needsVariable = false;
		for (int i = index + 1; i < end; i++)
		{
			if (_g1851._g1878(lines[i], Name, false) && _g1323._g1384(lines, Name, i, IsSingleLine))
			{
				needsVariable = true;
				break;
			}
		}
		if (!needsVariable)
			return;
		ReturnVariable = "functionReturnValue";
		string declaration = StringUtils.GetIndent(StringUtils.NextLine(lines, index + 1)) + "Dim " + ReturnVariable + " As " + vbReturnType + " = Nothing";
		if (IsSingleLine)
			GetterSetup = declaration.Trim();
		else
		{
			lineIndex = lineIndex + 1;
			lines.Insert(lineIndex, declaration);
		}
	}

	/// <summary>An assignment to the function's name sets the result: it becomes a return or an assignment of the result variable.</summary>
	public void ReplaceReturnVariable(ref string line)
	{
		if (!(_g58 || _g1987) || Name.Length == 0 || StringTools.IndexOfWord(line, Name, 0, false) == -1)
			return;
		if (!_g1851._g1878(line, Name, false))
			return;
		if (ReturnVariable.Length > 0)
		{
			int namePosition = StringTools.IndexOfWord(line, Name, 0, false);
			line = line.Substring(0, namePosition) + ReturnVariable + line.Substring(namePosition + Name.Length);
		}
		else
		{
			int equals = StringTools.IndexOfText(line, '=', 0);
			line = StringUtils.GetIndent(line) + "return " + line.Substring(equals + 1).Trim();
		}
	}

	/// <summary>A "return" line of the method: the value of a function is fitted to the result type.</summary>
	public void ConvertReturn(ref string line)
	{
		DeclaredTypeFixer fixer = _g1652();
		if (fixer == null)
			return;
		string value = line.Trim().Substring("return".Length).Trim();
		if (value.Length == 0)
			return;
		if (fixer.Fix(ref value, "", false))
			line = StringUtils.GetIndent(line) + "return " + value;
	}

	/// <summary>An Exit Sub/Function/Property or a bare Return: a return of the result (the result variable, or the default value).</summary>
	public void ConvertExit(ref string line, LineConverter.ConversionState state)
	{
		string indent = StringUtils.GetIndent(line);
		if (_g688)
			line = indent + "yield break";
		else if (!(_g58 || _g1978 || _g1987) || _g1996)
			line = indent + "return";
		else if (ReturnVariable.Length > 0)
			line = indent + "return " + ReturnVariable;
		else
			line = indent + "return " + _g2004;
	}

	/// <summary>At the end of a function whose paths may end without a return: returns its result variable, or (as Visual Basic does) the default value of its type.</summary>
	public void AppendReturn(LineConverter.ConversionState state, string indent, StringBuilder output)
	{
		// An Async function's end needs no return (see ConvertExit).
		if (!state.TrackReturns || !state.ReturnPaths.NeedsReturn || _g688 || _g1996 && ReturnVariable.Length == 0)
			return;
		output.Append("\r\n" + indent + Format.Indent + "return " + (ReturnVariable.Length > 0 ? ReturnVariable : _g2004) + ";");
		state.TrackReturns = false;
	}

	/// <summary>The local is the result of the method: returns and exits give it back.</summary>
	public void DeclareReturnVariable(ref string line, string variableName)
	{
		ReturnVariable = variableName;
		if (!TextUtils.LastCharIs(line, ';'))
			line = line.TrimEnd() + ";";
	}

	/// <summary>A local set from the running result of the function ("Dim x = F"): the function name reads the result variable.</summary>
	public void HandleReturnAssignment(ref string line, string variableName, List<string> lines, int index, string variableType, out bool replaced)
	{
		replaced = false;
		if (ReturnVariable.Length == 0)
			return;
		line = StringUtils.ReplaceWord(line, Name, ReturnVariable, true, false);
		if (!TextUtils.LastCharIs(line, ';'))
			line = line.TrimEnd() + ";";
		replaced = true;
	}

	/// <summary>A statement of the body: captured loop variables read their in-loop copies.</summary>
	public void ProcessStatement(ref string line)
	{
		if (LoopVariables.Count > 0)
			_g1323._g1382(ref line, LoopVariables);
	}

	/// <summary>The locals of the line inside nested loops and lambda frames keep their names; Static locals read the fields they became.</summary>
	public void ConvertLocals(ref string line, List<string> lines, int index, int frameDepth)
	{
		foreach (string local in staticLocals)
			line = StringUtils.ReplaceWord(line, local, Name + "_" + local, true, false);
	}

	/// <summary>A Static local of the method: its uses read the field named Method_local.</summary>
	public void RegisterStaticLocal(string localName)
	{
		if (!staticLocals.Contains(localName))
			staticLocals.Add(localName);
		Copyright_LorriVik_g1995.Add(localName);
	}

	/// <summary>A For Each loop: keeps the loop variable's copy (or a placeholder) for the loop, and the setup line of the copy.</summary>
	public void HandleForEach(bool declaresVariable, string loopVariable, List<string> lines, int index, ref string forEachSetup)
	{
		string assignment = "";
		_g1323._g1386(declaresVariable, loopVariable, lines, index, new _g2133 { Copyright_LorriVik_g2140 = LoopVariables }, ref assignment);
		if (assignment.Length > 0)
			forEachSetup = assignment;
	}

	/// <summary>The method ends: its Static locals stay registered with the type.</summary>
	public void EndMethod(StringBuilder output)
	{
		_g1984 = false;
		_g1989 = false;
		_g1987 = false;
	}

	public void BeginGetter(int indent)
	{
		_g1987 = true;
		_g1988 = indent;
	}

	public void EndGetter()
	{
		_g1987 = false;
	}

	/// <summary>The Set accessor starts: its modifier and the name it gives the value.</summary>
	public void BeginSetter(int indent, string access, string parameterName)
	{
		_g1989 = true;
		Copyright_LorriVik_g1990 = indent;
		_g1991 = access;
		SetterParameter = parameterName;
	}

	public void EndSetter()
	{
		_g1989 = false;
	}

	/// <summary>
	/// A line of a parameterized property: the lines of its Set accessor are kept for its set
	/// method (handled), the getter's lines go on as the get method's body.
	/// </summary>
	public void ProcessPropertyLine(ref string line, out bool handled)
	{
		handled = false;
		if (!_g1989)
			return;
		if (_g1851._g1914(line, false) == VbStatementKind.EndSet)
			return;
		_g2006(line);
		line = "ignore";
		handled = true;
	}

	/// <summary>
	/// A parameterized property becomes a get method (its header keeps the getter) and a set
	/// method taking the value after the property's parameters.
	/// </summary>
	public void SplitAccessors()
	{
		_g1981 = HasGetter;
		Copyright_LorriVik_g1980 = vbParameters + (vbParameters.Length > 0 ? ", " : "") + "ByVal " + (SetterParameter.Length > 0 ? SetterParameter : "Value") + " As " + vbReturnType;
	}

	/// <summary>An accessor of a parameterized property starts: the set method takes the name the Set accessor gives the value.</summary>
	public void FinishAccessor(List<string> lines, ref int lineIndex)
	{
		if (lineIndex >= 0 && lineIndex < lines.Count && _g1851._g1877(lines[lineIndex]))
		{
			string parameterList = _g1851.Copyright_LorriVik_g1885(lines[lineIndex]);
			if (parameterList.Length > 0)
			{
				SetterParameter = LineParser.GetParameterName(parameterList.Trim('(', ')'));
				SplitAccessors();
			}
		}
	}

	/// <summary>The property ends: nothing of its accessors is held back any more.</summary>
	public void FinishAccessor(StringBuilder output)
	{
		_g1987 = false;
		_g1989 = false;
	}

	/// <summary>
	/// Inserts the set method of a parameterized property after lineIndex: a Sub named set_Name
	/// taking the property's parameters and the value, with the Set accessor's lines as its body
	/// (no body in an interface or for an abstract property).
	/// </summary>
	public void AppendSetter(string line, List<string> lines, ref int lineIndex, bool inInterface)
	{
		SplitAccessors();
		string modifiers = "";
		foreach (string modifier in vbModifiers)
		{
			if (!VbText.EqualsIgnoreCase(modifier, "ReadOnly") && !VbText.EqualsIgnoreCase(modifier, "WriteOnly") && !VbText.EqualsIgnoreCase(modifier, "Default"))
				modifiers += modifier + " ";
		}
		if (_g1991.Length > 0 && !inInterface)
			modifiers = _g1991 + " ";
		string header = Indent + modifiers + "Sub set_" + Name + "(" + Copyright_LorriVik_g1980 + ")";
		if (inInterface || IsAbstract)
		{
			lines.Insert(++lineIndex, header);
			return;
		}
		_g1991 = modifiers.Trim();
		_g2008(line, lines, ref lineIndex, false);
	}

	/// <summary>Writes the explicit implementations of the interface members the header names, as members calling it.</summary>
	public void AppendImplementations(string line, StringBuilder output, string indent, bool wiresEvent, string attributes)
	{
		int open = line.IndexOf('(');
		string parameters = open > -1 ? Brackets.Inner(line, open) : "";
		string arguments = "";
		foreach (string parameter in StringTools.Split(parameters, ',', true))
		{
			if (parameter.Length == 0)
				continue;
			string parameterName = Identifiers.GetTrailingIdentifier(parameter.Split('=')[0].Trim());
			string modifier = parameter.StartsWith("ref ") ? "ref " : parameter.StartsWith("out ") ? "out " : "";
			arguments += (arguments.Length > 0 ? ", " : "") + modifier + parameterName;
		}
		foreach (string implementation in Implementations)
		{
			if (VbText.EqualsIgnoreCase(Tokenizer.LastSegment(implementation, -1), Name))
				continue;
			string interfaceName = implementation.Substring(0, implementation.LastIndexOf('.') > 0 ? implementation.LastIndexOf('.') : 0);
			string member = Tokenizer.LastSegment(implementation, -1);
			string returnText = _g2001 == "void" ? "" : "return ";
			if (IsSingleLine)
			{
				output.Append("\r\n" + indent + ReturnType + _g2003 + " " + interfaceName + "." + member);
				output.Append("\r\n" + indent + "{");
				if (HasGetter)
					output.Append("\r\n" + indent + Format.Indent + "get { return " + Name + "; }");
				if (HasSetter)
					output.Append("\r\n" + indent + Format.Indent + "set { " + Name + " = value; }");
				output.Append("\r\n" + indent + "}");
			}
			else
			{
				output.Append("\r\n" + indent + ReturnType + _g2003 + " " + interfaceName + "." + member + "(" + parameters + ")");
				output.Append("\r\n" + indent + "{");
				output.Append("\r\n" + indent + Format.Indent + returnText + Name + "(" + arguments + ");");
				output.Append("\r\n" + indent + "}");
			}
		}
	}

	/// <summary>Writes the subscription of the method to the event of target, after the header.</summary>
	public void AppendHandlerWiring(ref string line, StringBuilder output, string target, string eventName)
	{
		output.Append("\r\n" + Indent + target + "." + eventName + " += " + Name + ";");
	}
}
