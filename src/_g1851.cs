using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// What a Visual Basic line is: which statement (End, Exit, Else, Get...), which declaration,
/// what a Select Case, assignment or loop holds, and the delegate types of events.
/// </summary>
internal static partial class _g1851
{
	private static readonly string[] modifierWords = { "Public", "Private", "Protected", "Friend", "Shared", "Overridable", "Overrides", "MustOverride", "NotOverridable", "Overloads", "Shadows", "ReadOnly", "WriteOnly", "Default", "Partial", "Static", "Dim", "Const", "WithEvents", "Async", "Iterator", "Widening", "Narrowing" };

	/// <summary>The statements this class tells apart, with the text that starts them.</summary>
	private static readonly KeyValuePair<string, VbStatementKind>[] statements =
	{
		new KeyValuePair<string, VbStatementKind>("Continue For", VbStatementKind.ContinueFor),
		new KeyValuePair<string, VbStatementKind>("Continue Do", VbStatementKind.ContinueDo),
		new KeyValuePair<string, VbStatementKind>("Continue While", VbStatementKind.ContinueWhile),
		new KeyValuePair<string, VbStatementKind>("End AddHandler", VbStatementKind.EndAddHandler),
		new KeyValuePair<string, VbStatementKind>("End Class", VbStatementKind.EndClass),
		new KeyValuePair<string, VbStatementKind>("End Event", VbStatementKind.EndCustomEvent),
		new KeyValuePair<string, VbStatementKind>("End Enum", VbStatementKind.EndEnum),
		new KeyValuePair<string, VbStatementKind>("End Function", VbStatementKind.EndFunction),
		new KeyValuePair<string, VbStatementKind>("End Get", VbStatementKind.EndGet),
		new KeyValuePair<string, VbStatementKind>("End If", VbStatementKind.EndIf),
		new KeyValuePair<string, VbStatementKind>("End Interface", VbStatementKind.EndInterface),
		new KeyValuePair<string, VbStatementKind>("End Module", VbStatementKind.EndModule),
		new KeyValuePair<string, VbStatementKind>("End Namespace", VbStatementKind.EndNamespace),
		new KeyValuePair<string, VbStatementKind>("End Operator", VbStatementKind.EndOperator),
		new KeyValuePair<string, VbStatementKind>("End Property", VbStatementKind.EndProperty),
		new KeyValuePair<string, VbStatementKind>("End RemoveHandler", VbStatementKind.EndRemoveHandler),
		new KeyValuePair<string, VbStatementKind>("End Select", VbStatementKind.EndSelect),
		new KeyValuePair<string, VbStatementKind>("End Set", VbStatementKind.EndSet),
		new KeyValuePair<string, VbStatementKind>("End Structure", VbStatementKind.EndStructure),
		new KeyValuePair<string, VbStatementKind>("End Sub", VbStatementKind.EndSub),
		new KeyValuePair<string, VbStatementKind>("End Try", VbStatementKind.EndTry),
		new KeyValuePair<string, VbStatementKind>("End Using", VbStatementKind.EndUsing),
		new KeyValuePair<string, VbStatementKind>("End While", VbStatementKind.EndWhile),
		new KeyValuePair<string, VbStatementKind>("End With", VbStatementKind.EndWith),
		new KeyValuePair<string, VbStatementKind>("End SyncLock", VbStatementKind.EndSyncLock),
		new KeyValuePair<string, VbStatementKind>("Exit Do", VbStatementKind.ExitDo),
		new KeyValuePair<string, VbStatementKind>("Exit For", VbStatementKind.ExitFor),
		new KeyValuePair<string, VbStatementKind>("Exit Function", VbStatementKind.ExitFunction),
		new KeyValuePair<string, VbStatementKind>("Exit Operator", VbStatementKind.ExitOperator),
		new KeyValuePair<string, VbStatementKind>("Exit Property", VbStatementKind.ExitProperty),
		new KeyValuePair<string, VbStatementKind>("Exit Select", VbStatementKind.ExitSelect),
		new KeyValuePair<string, VbStatementKind>("Exit Sub", VbStatementKind.ExitSub),
		new KeyValuePair<string, VbStatementKind>("Exit Try", VbStatementKind.ExitTry),
		new KeyValuePair<string, VbStatementKind>("Exit While", VbStatementKind.ExitWhile),
		new KeyValuePair<string, VbStatementKind>("On Error GoTo -1", VbStatementKind.OnErrorGotoMinusOne),
		new KeyValuePair<string, VbStatementKind>("On Error Resume Next", VbStatementKind.OnErrorResumeNext),
		new KeyValuePair<string, VbStatementKind>("Resume Next", VbStatementKind.ResumeNext),
	};

	/// <summary>The line trimmed, without its comment.</summary>
	internal static string CodeOf(string line)
	{
		string code = line.Trim();
		string remark;
		_g1036._g1063(ref code, out remark);
		return code;
	}

	/// <summary>The line without its leading modifiers.</summary>
	private static string WithoutModifiers(string line)
	{
		string code = CodeOf(line);
		bool changed = true;
		while (changed)
		{
			changed = false;
			foreach (string word in modifierWords)
			{
				if (_g1454._g1466(code, word, false, false))
				{
					code = code.Substring(word.Length).TrimStart();
					changed = true;
				}
			}
		}
		return code;
	}

	/// <summary>
	/// The statement the line is (an End, Exit, Continue, Else, Get, Set, Try, Finally, Return,
	/// Resume, On Error or Stop statement), or None. Inside an accessor a bare Get or Set is
	/// no accessor start.
	/// </summary>
	public static VbStatementKind _g1914(string line, bool inAccessor)
	{
		string code = CodeOf(line);
		if (code.Length == 0)
			return VbStatementKind.None;
		foreach (KeyValuePair<string, VbStatementKind> statement in statements)
		{
			if (_g1454._g1466(code, statement.Key, false, false))
				return statement.Value;
		}
		if (_g1454.Copyright_LorriVik_g1465(code, "End"))
			return VbStatementKind.End;
		if (_g1454.Copyright_LorriVik_g1465(code, "Else"))
			return VbStatementKind.Else;
		if (_g1454.Copyright_LorriVik_g1465(code, "Try"))
			return VbStatementKind.Try;
		if (_g1454.Copyright_LorriVik_g1465(code, "Finally"))
			return VbStatementKind.Finally;
		if (_g1454.Copyright_LorriVik_g1465(code, "Stop"))
			return VbStatementKind.Stop;
		if (_g1454.Copyright_LorriVik_g1465(code, "Return"))
			return VbStatementKind.Return;
		if (_g1454._g1466(code, "Resume", false, false))
			return VbStatementKind.Resume;
		if (!inAccessor)
		{
			string accessor = WithoutModifiers(code);
			if (_g1454.Copyright_LorriVik_g1465(accessor, "Get") || (_g1454._g1466(accessor, "Get", false, false) && accessor.Substring(3).TrimStart().StartsWith("(", StringComparison.Ordinal)))
				return VbStatementKind.Get;
			if (_g1454.Copyright_LorriVik_g1465(accessor, "Set") || (_g1454._g1466(accessor, "Set", false, false) && accessor.Substring(3).TrimStart().StartsWith("(", StringComparison.Ordinal)))
				return VbStatementKind.Set;
		}
		return VbStatementKind.None;
	}

	/// <summary>True for a property declaration.</summary>
	public static bool _g114(string line)
	{
		return _g1454._g1466(WithoutModifiers(line), "Property", false, false);
	}

	/// <summary>True for a property or event declaration.</summary>
	public static bool _g1874(string line)
	{
		string code = WithoutModifiers(line);
		return _g1454._g1466(code, "Property", false, false) || _g1454._g1466(code, "Event", false, false) || _g1454._g1466(code, "Custom Event", false, false);
	}

	/// <summary>True for a Sub, Function or Operator declaration.</summary>
	public static bool _g1876(string line)
	{
		string code = WithoutModifiers(line);
		return _g1454._g1466(code, "Sub", false, false) || _g1454._g1466(code, "Function", false, false) || _g1454._g1466(code, "Operator", false, false);
	}

	/// <summary>True for the line that starts a Set accessor.</summary>
	public static bool _g1877(string line)
	{
		return _g1914(line, false) == VbStatementKind.Set;
	}

	/// <summary>The name declared by a Dim line ("x" in "Dim x As Integer"), or "".</summary>
	public static string _g1852(string line)
	{
		string code = CodeOf(line);
		if (!_g1454._g1466(code, "Dim", false, false))
			return "";
		return Copyright_LorriVik_g645._g653(code.Substring(3));
	}

	/// <summary>The loop variable of a For or For Each line, or "".</summary>
	public static string _g1887(string line)
	{
		string code = CodeOf(line);
		if (!_g1454._g1466(code, "For", false, false))
			return "";
		code = code.Substring(3).TrimStart();
		if (_g1454._g1466(code, "Each", false, false))
			code = code.Substring(4).TrimStart();
		return Copyright_LorriVik_g645._g653(code);
	}

	/// <summary>The modifier that starts the line ("Private" of "Private Set(...)"), or "".</summary>
	public static string _g1888(string line)
	{
		string code = CodeOf(line);
		string modifier = "";
		bool changed = true;
		while (changed)
		{
			changed = false;
			foreach (string word in modifierWords)
			{
				if (_g1454._g1466(code, word, false, false))
				{
					modifier = (modifier + " " + code.Substring(0, word.Length)).Trim();
					code = code.Substring(word.Length).TrimStart();
					changed = true;
				}
			}
		}
		return modifier;
	}

	/// <summary>The parameter list of a Set accessor line, or "" when it has none.</summary>
	public static string Copyright_LorriVik_g1885(string line)
	{
		string code = WithoutModifiers(line);
		int open = code.IndexOf('(');
		if (open == -1)
			return "";
		return _g229.Copyright_LorriVik_g230(code, open, BracketType.Round).Trim();
	}

	/// <summary>True when the line assigns to the function name (or, in a module, to Module.Name).</summary>
	public static bool _g1878(string line, string functionName, bool inModule)
	{
		string code = CodeOf(line);
		string moduleName = _g854._g897();
		if (inModule && moduleName.Length > 0 && _g1454._g1466(code, moduleName + "." + functionName, false, false))
			code = code.Substring(moduleName.Length + 1);
		if (!_g1454._g1466(code, functionName, false, false))
			return false;
		string rest = code.Substring(functionName.Length).TrimStart();
		return rest.Length > 0 && rest[0] == '=' && !(rest.Length > 1 && rest[1] == '=');
	}

	/// <summary>True when the line assigns to the function name a value that does not use the name itself, so it can become a return.</summary>
	public static bool _g1879(string line, string functionName)
	{
		string code = CodeOf(line);
		int equals = code.IndexOf('=');
		return _g1878(line, functionName, false) && _g1454._g1491(code.Substring(equals + 1), functionName, 0, false, false) == -1;
	}

	/// <summary>True for the text of a date literal (between the # signs): a date with '/' or '-' or a time.</summary>
	public static bool _g1883(string text)
	{
		DateTime value;
		string date = text.Trim();
		return date.Length > 0 && (date.IndexOf('/') > -1 || date.IndexOf('-') > -1 || date.IndexOf(':') > -1) && DateTime.TryParse(date, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out value);
	}

	/// <summary>
	/// The type (Visual Basic name) a type character at the end of the name declares, such as
	/// Integer for "count%".
	/// </summary>
	public static bool _g1903(string name, out string typeName)
	{
		typeName = "";
		string text = name.Trim();
		if (text.Length < 2)
			return false;
		switch (text[text.Length - 1])
		{
			case '%': typeName = "Integer"; break;
			case '&': typeName = "Long"; break;
			case '@': typeName = "Decimal"; break;
			case '!': typeName = "Single"; break;
			case '#': typeName = "Double"; break;
			case '$': typeName = "String"; break;
			default: return false;
		}
		return Copyright_LorriVik_g645._g649(text.Substring(0, text.Length - 1));
	}

	/// <summary>True for an integer type (or a nullable one).</summary>
	public static bool _g1909(string typeName, string genericArguments)
	{
		if (_g1101._g1119(typeName))
			return _g1101._g1117(_g1101._g1141(_g596._g613(genericArguments)));
		return genericArguments.Length == 0 && _g1101._g1117(_g1101._g1141(typeName));
	}

	/// <summary>The position of the parenthesis that closes the argument list opened at open, or -1.</summary>
	public static int _g1901(string line, int open)
	{
		return _g229._g234(line, open, BracketType.Round);
	}

	/// <summary>
	/// True when the '=' at equalsIndex compares rather than assigns: it is not the assignment of
	/// the line (or the line is a condition) and it is no part of another operator.
	/// </summary>
	public static bool _g1898(string line, int equalsIndex, int assignmentIndex)
	{
		if (equalsIndex <= 0 || equalsIndex >= line.Length)
			return false;
		char before = line[equalsIndex - 1];
		char after = equalsIndex + 1 < line.Length ? line[equalsIndex + 1] : ' ';
		if ("<>!=+-*/\\&|^:".IndexOf(before) > -1 || after == '=' || after == '>')
			return false;
		if (_g1454._g1497(line, equalsIndex))
			return false;
		if (line.IndexOf('{') > -1 && StatementHelper.IsInitializerAssignment(line, equalsIndex))
			return false;
		// A query's "let name = value" assigns.
		if (System.Text.RegularExpressions.Regex.IsMatch(line.Substring(0, equalsIndex), @"\blet\s+\w+\s*$"))
			return false;
		if (equalsIndex != assignmentIndex)
			return true;
		string code = line.TrimStart();
		foreach (string keyword in new string[] { "If", "ElseIf", "While", "Do While", "Do Until", "Loop While", "Loop Until", "Case", "Return", "Until", "When", "Select Case" })
		{
			if (_g1454._g1466(code, keyword, false, false))
				return true;
		}
		return false;
	}

	/// <summary>
	/// Analyses a Select Case line: selector is the tested expression; isStringOrNumeric is set
	/// when the Case clauses need comparisons a switch cannot hold (ranges, Is comparisons, or
	/// values that are not constants), so the block becomes an if/else chain; isShortInteger tells
	/// a selector of a type narrower than int.
	/// </summary>
	public static void _g1857(string line, List<string> lines, int lineIndex, string context, out string selector, out bool isStringOrNumeric, out bool isShortInteger)
	{
		string code = CodeOf(line);
		int caseIndex = _g1454.Copyright_LorriVik_g1490(code, "Case", 0, false, false);
		selector = caseIndex > -1 ? code.Substring(caseIndex + 4).Trim() : code.Substring(Math.Min(code.Length, 6)).Trim();
		PrimitiveType type = _g1101._g1147(selector);
		isShortInteger = type == PrimitiveType.Short || type == PrimitiveType.Byte || type == PrimitiveType.SByte || type == PrimitiveType.UnsignedShort;
		isStringOrNumeric = false;
		int end = _g1936.Copyright_LorriVik_g1950(lines, lineIndex);
		if (end == -1)
			end = lines.Count;
		int depth = 0;
		for (int i = lineIndex + 1; i < end && !isStringOrNumeric; i++)
		{
			string caseLine = CodeOf(lines[i]);
			if (_g1454._g1466(caseLine, "Select Case", false, false))
				depth++;
			else if (_g1454._g1466(caseLine, "End Select", false, false))
				depth--;
			if (depth > 0 || !_g1454._g1466(caseLine, "Case", false, false) || _g1454._g1466(caseLine, "Case Else", false, false))
				continue;
			foreach (string label in _g1454._g1489(caseLine.Substring(4), ',', true))
			{
				bool isConstant;
				_g808.Copyright_LorriVik_g845(label, SourceLanguage.VBCode, out isConstant);
				isConstant = isConstant || _g1454._g1471(label) || (label.Length > 3 && label.EndsWith("c", StringComparison.OrdinalIgnoreCase) && _g1454._g1471(label.Substring(0, label.Length - 1))) || (Copyright_LorriVik_g645._g649(label) && label.IndexOf('.') > -1);
				if (!isConstant || _g1454._g1466(label, "Is", false, false) || _g1454.Copyright_LorriVik_g1490(label, "To", 0, false, false) > -1)
				{
					isStringOrNumeric = true;
					break;
				}
			}
		}
	}

	/// <summary>
	/// True for a subscription to a shared event: the event belongs to a type rather than to an
	/// object, so the subscription goes into the static constructor.
	/// </summary>
	public static bool _g1858(string wireup)
	{
		int plus = wireup.IndexOf("+=", StringComparison.Ordinal);
		string eventName = (plus > -1 ? wireup.Substring(0, plus) : wireup).Trim();
		int dot = eventName.LastIndexOf('.');
		if (dot <= 0)
			return false;
		string owner = eventName.Substring(0, dot);
		if (owner == Keywords.This || owner == Keywords.Base || owner == "Me" || owner == "MyBase")
			return false;
		if (_g2478._g977(owner) || _g2478._g979(owner))
			return false;
		return DeclarationLookup._g971(owner) || FindType(owner) != null;
	}

	/// <summary>
	/// The MessageBoxButtons and MessageBoxIcon arguments for a MsgBox style ("vbYesNo +
	/// vbQuestion", MsgBoxStyle.OkCancel or a number), or "" when the style cannot be read.
	/// </summary>
	public static string _g1897(string style)
	{
		int value = 0;
		foreach (string part in style.Split(new char[] { '+', '|' }, StringSplitOptions.RemoveEmptyEntries))
		{
			string name = part.Trim();
			int dot = name.LastIndexOf('.');
			if (dot > -1)
				name = name.Substring(dot + 1);
			if (name.StartsWith("vb", StringComparison.OrdinalIgnoreCase))
				name = name.Substring(2);
			int number;
			if (int.TryParse(name, out number))
			{
				value += number;
				continue;
			}
			switch (name.ToLowerInvariant())
			{
				case "okonly": break;
				case "okcancel": value += 1; break;
				case "abortretryignore": value += 2; break;
				case "yesnocancel": value += 3; break;
				case "yesno": value += 4; break;
				case "retrycancel": value += 5; break;
				case "critical": value += 16; break;
				case "question": value += 32; break;
				case "exclamation": value += 48; break;
				case "information": value += 64; break;
				default: return "";
			}
		}
		string[] buttons = { "OK", "OKCancel", "AbortRetryIgnore", "YesNoCancel", "YesNo", "RetryCancel" };
		int buttonValue = value & 7;
		if (buttonValue >= buttons.Length)
			return "";
		string result = "System.Windows.Forms.MessageBoxButtons." + buttons[buttonValue];
		switch (value & 112)
		{
			case 16: result += ", System.Windows.Forms.MessageBoxIcon.Error"; break;
			case 32: result += ", System.Windows.Forms.MessageBoxIcon.Question"; break;
			case 48: result += ", System.Windows.Forms.MessageBoxIcon.Warning"; break;
			case 64: result += ", System.Windows.Forms.MessageBoxIcon.Information"; break;
		}
		return result;
	}

	#region Event delegate types

	private static Type FindType(string typeName)
	{
		_g204 type = _g372._g374.Copyright_LorriVik_g120(typeName, 0) ?? _g372.Copyright_LorriVik_g375.Copyright_LorriVik_g120(typeName, 0);
		return type == null ? null : type._g208;
	}

	/// <summary>The full name of the delegate type of the event of a framework type, or "".</summary>
	private static string EventDelegateType(string typeName, string eventName)
	{
		Type type = FindType(typeName);
		EventInfo info = type == null ? null : type.GetEvent(eventName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.IgnoreCase);
		return info == null ? "" : info.EventHandlerType.FullName.Replace('+', '.');
	}

	/// <summary>
	/// The delegate type of the event memberName of the object's type (with arity type
	/// arguments), for an AddHandler with an explicit delegate creation, or "".
	/// </summary>
	public static string _g1907(string objectType, int arity, string memberName, string delegateName)
	{
		if (objectType.Length == 0)
			return "";
		return EventDelegateType(objectType, memberName);
	}

	/// <summary>
	/// The delegate type of the event named by eventName ("Button1.Click", "Me.Load") of a field
	/// or of the class, for a Handles clause written as a delegate subscription, or "".
	/// </summary>
	public static string _g1908(bool isField, string objectName, string handlerMethod, string eventName)
	{
		int dot = eventName.LastIndexOf('.');
		if (dot == -1)
			return "";
		string owner = eventName.Substring(0, dot);
		string member = eventName.Substring(dot + 1);
		string typeName = "";
		if (owner == Keywords.This || owner == Keywords.Base || owner == "Me" || owner == "MyBase")
		{
			_g2448 current = DeclarationLookup._g967;
			typeName = current != null && current.Copyright_LorriVik_g1255 != null ? current.Copyright_LorriVik_g1255._g1533 : "";
		}
		else
		{
			string genericArguments, arraySuffix;
			_g2478._g1004(owner, out typeName, out genericArguments, out arraySuffix);
		}
		return typeName.Length > 0 ? EventDelegateType(typeName, member) : "";
	}

	#endregion
}
