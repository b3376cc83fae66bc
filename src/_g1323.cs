/*
 * Rewrites single Visual Basic source lines into C#-style text by string search and replace on a
 * line passed by ref, with a few branches for Java and C++ chosen by App._g42. Static state holds
 * two tiers of Option Strict, Infer and Compare flags: defaults set through the setters, and
 * file-level values set when an OPTION line is read. The getters prefer the file tier. Many
 * methods drop a line by setting it to "ignore", insert lines into the shared lines list, or
 * append finished text to a StringBuilder. The _g1397 dispatcher handles block endings and control
 * statements, updating the shared _g2133 state that the property, loop and return helpers read.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal static class _g1323
{
	/// <summary>
	/// Suffix that _g1382 appends to tracked loop variable names; _g1386 builds its "v =
	/// vWithinLoop;" assignment from the same text.
	/// </summary>
	public const string _g1324 = "WithinLoop";
	/// <summary>
	/// Prefix that makes an attribute read as an object-creation expression while _g2124._g2129
	/// converts it; _g1394 is removed from the result afterwards.
	/// </summary>
	public const string _g1394 = "foo = new ";

	/// <summary>
	/// Default-tier options; null means "not set", so the getters fall through to the next source.
	/// The setters below assign them and _g1334 returns them to null.
	/// </summary>
	private static bool? defaultOptionStrict = null;
	private static bool? defaultOptionInfer = null;
	private static bool? defaultOptionCompareText = null;
	/// <summary>
	/// File-tier options, written only when an OPTION line is read in the OPTION handler below, and
	/// taking priority over the defaults.
	/// </summary>
	private static bool? fileOptionStrict = null;
	private static bool? fileOptionInfer = null;
	private static bool? fileOptionCompareText = null;

	/// <summary>
	/// Effective Option Strict, in this order: file value, then default value, then true for
	/// snippets when Options.Conversion.AssumeOptionStrictOn is set, otherwise false.
	/// </summary>
	public static bool _g1327
	{
		get
		{
			if (fileOptionStrict.HasValue)
				return fileOptionStrict.Value;
			else if (defaultOptionStrict.HasValue)
				return defaultOptionStrict.Value;
			else if (App.IsSnippet && Options.Conversion.AssumeOptionStrictOn)
				return true;
			return false;
		}
	}

	/// <summary>
	/// Effective Option Infer, with the same precedence as _g1327; the snippet fallback reads a
	/// flag on another class instead of the conversion options.
	/// </summary>
	public static bool _g1328
	{
		get
		{
			if (fileOptionInfer.HasValue)
				return fileOptionInfer.Value;
			else if (defaultOptionInfer.HasValue)
				return defaultOptionInfer.Value;
			else if (App.IsSnippet && Copyright_LorriVik_g1635._g1637)
				return true;
			return false;
		}
	}

	/// <summary>
	/// Effective Option Compare Text. There is no snippet fallback, and a default of false gives
	/// the same result as an unset default.
	/// </summary>
	public static bool _g1329
	{
		get
		{
			if (fileOptionCompareText.HasValue)
				return fileOptionCompareText.Value;
			else if (defaultOptionCompareText.HasValue && defaultOptionCompareText.Value)
				return true;
			return false;
		}
	}

	/// <summary>
	/// Sets the default-tier Strict value; a file-level OPTION STRICT line still overrides it until
	/// the file tier is cleared.
	/// </summary>
	public static void Copyright_LorriVik_g1330(bool value)
	{
		defaultOptionStrict = value;
	}

	public static void _g1331(bool value)
	{
		defaultOptionInfer = value;
	}

	public static void _g1332(bool value)
	{
		defaultOptionCompareText = value;
	}

	/// <summary>
	/// Emits the fully qualified VB CompareMethod member matching _g1329, so generated calls keep
	/// Text versus Binary comparison.
	/// </summary>
	public static string _g1333
	{
		get
		{
			return _g1329 ? "Microsoft.VisualBasic.CompareMethod.Text" : "Microsoft.VisualBasic.CompareMethod.Binary";
		}
	}

	/// <summary>
	/// Clears only the default tier, so the getters fall back to the snippet rules or false.
	/// </summary>
	public static void _g1334()
	{
		defaultOptionStrict = null;
		defaultOptionInfer = null;
		defaultOptionCompareText = null;
	}

	/// <summary>
	/// Clears the file tier. These fields are static, so without this call the OPTION lines of one
	/// file would still apply to the next one converted.
	/// </summary>
	public static void Copyright_LorriVik_g1335()
	{
		fileOptionStrict = null;
		fileOptionInfer = null;
		fileOptionCompareText = null;
	}

	/// <summary>
	/// Returns the round-bracket group that ends right before the As keyword, such as the bounds of
	/// an array declaration. The last ')' before As is found first, then its matching '(' through
	/// _g229._g236, and the group is returned with both brackets. Returns "" when As is not found
	/// past position 0 or the character reported before it is not ')'.
	/// </summary>
	public static string _g1336(string line)
	{
		int i = _g1454._g1491(line, Keywords.As, 0, false, false);
		if (i > 0 && _g1454._g1508(line, i - 1) == ')')
		{
			int rightSquare = line.LastIndexOf(')', i - 1);
			int leftSquare = _g229._g236(line, rightSquare, BracketType.Round);
			return line.Substring(leftSquare, rightSquare - leftSquare + 1);
		}
		return "";
	}

	/// <summary>
	/// Builds an array initializer when As is present and bounds is non-empty. For example, with
	/// the text after As being "Integer", typeArguments "" and bounds "[3]", initialization becomes
	/// " = new Integer[3]{}". cleanBounds comes from _g1377 applied to rawBounds. Otherwise every
	/// out value is empty or false.
	/// </summary>
	public static void _g1337(string line, string typeArguments, string rawBounds, string bounds, out string cleanBounds, out string initialization, out bool isArray, out bool hasInitialization)
	{
		int i = _g1454._g1491(line, Keywords.As, 0, false, false);
		if (i > -1 && bounds.Length > 0)
		{
			string u = line.Substring(i + Keywords.As.Length).TrimStart();
			initialization = " = new " + u + typeArguments + bounds + "{}";
			cleanBounds = _g1377(rawBounds);
			isArray = true;
			hasInitialization = true;
		}
		else
		{
			isArray = false;
			initialization = "";
			cleanBounds = "";
			hasInitialization = false;
		}
	}

	/// <summary>
	/// Gives a member declaration an explicit Public or Private visibility and reports it through
	/// visibility. Lines containing "Shared Sub New" are left alone.
	/// </summary>
	public static void _g1338(ref string line, ref string visibility, bool isPublic)
	{
		if (_g1454._g1491(line, "Shared Sub New", 0, false, false) > -1)
			return;

		// A Dim declaration has its "Dim " replaced outright by the chosen visibility keyword.
		if (_g1454.Copyright_LorriVik_g1465(visibility, Keywords.Dim))
		{
			string NewVisibility;
			if (isPublic)
				NewVisibility = _g1454._g1474(Keywords.Public);
			else
				NewVisibility = _g1454._g1474(Keywords.Private);
			_g1454.Copyright_LorriVik_g1485(ref line, Keywords.Dim + " ", NewVisibility + " ", false, false, false);
			visibility = NewVisibility;
		}
		else
		{
			string ModifierToInsert;
			// The order of modifiers matters: the first entry the trimmed line matches is the one
			// prefixed, and the break stops further matches.
			foreach (string mod in modifiers)
			{
				if (_g1454._g1466(line.TrimStart(), mod, false, false))
				{
					// Public is chosen when isPublic is set, or for ReadOnly, Shared or Shadows
					// lines that pass the _g1851 checks shown. Anything else becomes Private. For
					// example, "Shared x" becomes the Private form followed by " Shared x".
					if (isPublic || (mod == "ReadOnly" && _g1851._g114(line)) || (mod == "Shared" && (_g1851._g1876(line) || _g1851._g1874(line))) || (mod == "Shadows" && (_g1851._g1876(line) || _g1851._g1874(line))))
						ModifierToInsert = _g1454._g1474(Keywords.Public);
					else
						ModifierToInsert = _g1454._g1474(Keywords.Private);
					_g1454.Copyright_LorriVik_g1485(ref line, mod, ModifierToInsert + " " + mod, false, false, false);
					visibility = ModifierToInsert;
					break;
				}
			}
		}
	}

	/// <summary>
	/// True for a line whose trimmed form begins with '&lt;' but not with "&lt;%" or "&lt;/". The
	/// first IndexOf test is a cheap rejection before the trimmed checks run.
	/// </summary>
	public static bool _g1339(string line)
	{
		return (line.IndexOf('<') > -1) && _g1444._g1446(line.TrimStart(), '<') && !_g1444._g1448(line.TrimStart(), "<%") && !_g1444._g1448(line.TrimStart(), "</");
	}

	/// <summary>
	/// Turns "As New T(...)" into "As T = New T(...)", so the declared type is spelled out before
	/// the creation expression. Given type name T, "Dim x As New T()" becomes "Dim x As T = New
	/// T()".
	/// </summary>
	public static void Copyright_LorriVik_g1340(ref string line, int asPos)
	{
		// The +1 assumes exactly one character between As and New; str then starts at New.
		string str = line.Substring(asPos + Keywords.As.Length + 1);
		string typeName = Copyright_LorriVik_g645._g654(str.Substring(Keywords.New.Length));

		int typeStart = _g1444._g1451(str, typeName);
		string oldType;
		// A generic "(Of ...)" after the type name is included in the declared type up to its
		// closing bracket. If that bracket is not found, the bare type name is used.
		if (str.IndexOf('(') > -1 && _g1454._g1466(str.Substring(typeStart + typeName.Length).TrimStart(), "(Of ", false, false))
		{
			int openP = _g1454.Copyright_LorriVik_g1490(str, "(Of ", typeStart, false, false);
			int closeP = _g229._g234(str, openP, BracketType.Round);
			if (closeP > -1)
			{
				// When the generic close is followed by '.', the declared type extends through the
				// member name that _g1036._g1077 reads after the dot, covering nested types of
				// generic types.
				if (closeP + 1 < str.Length && _g1454._g1506(str, closeP + 1) == '.')
				{
					int dotPos = str.IndexOf('.', closeP + 1);
					string vbEnd = _g1036._g1077(str, dotPos, OperatorPrecedence.UnaryOps);
					int typeEnd = _g1444._g1451(str, vbEnd, dotPos + 1) + vbEnd.Length;
					oldType = str.Substring(typeStart, typeEnd - typeStart);
				}
				else
					oldType = str.Substring(typeStart, closeP + 1 - typeStart);
			}
			else
				oldType = typeName;
		}
		else
			oldType = typeName;
		line = line.Substring(0, asPos + Keywords.As.Length) + " " + oldType + " = " + str;
	}

	/// <summary>
	/// Walks every name in _g372._g404 and passes "name(" (or ".name(" when afterDot is set) to the
	/// _g1454 replace helpers as both the search and the replacement text.
	/// </summary>
	public static void _g1341(ref string line, bool afterDot)
	{
		foreach (string m in _g372._g404)
		{
			if (afterDot)
				_g1454.Copyright_LorriVik_g1485(ref line, "." + m + "(", "." + m + "(", false, false, false);
			else
				_g1454._g1486(ref line, m + "(", m + "(", false, false, false);
		}
	}

	/// <summary>
	/// Adds the New keyword to a method whose name matches an entry in _g372._g404, unless the line
	/// already has "override" or New. For Equals this applies only when it has one or two
	/// parameters; for any other matched name only when it has none. C# output puts New at the
	/// front; C++ output appends it; other languages are unchanged.
	/// </summary>
	public static void _g1342(ref string line, string methodName)
	{
		bool isType = false;
		foreach (string bt in _g372._g404)
		{
			if (_g1454.Copyright_LorriVik_g1465(methodName, bt))
			{
				isType = true;
				break;
			}
		}

		if (isType && _g1454._g1491(line, "override", 0, false, false) == -1 && _g1454._g1491(line, Keywords.New, 0, false, false) == -1)
		{
			int leftP = line.IndexOf('(');
			if (leftP > -1)
			{
				string parameters = _g229.Copyright_LorriVik_g230(line, leftP, BracketType.Round).Trim();
				if (_g1454.Copyright_LorriVik_g1465(methodName, "Equals"))
				{
					if (parameters.Length > 0)
					{
						string[] paramParts = _g1454._g1489(parameters, ',', false);
						if (paramParts.Length == 1 || paramParts.Length == 2)
						{
							if (App._g42 == SourceLanguage.CSharpCode)
								line = _g1454._g1461(line) + Keywords.New + " " + line.Trim();
							else if (App._g42 == SourceLanguage.CPlusCode)
								line = line.TrimEnd() + " " + Keywords.New;
						}
					}
				}
				else if (parameters.Length == 0)
				{
					if (App._g42 == SourceLanguage.CSharpCode)
						line = _g1454._g1461(line) + Keywords.New + " " + line.Trim();
					else if (App._g42 == SourceLanguage.CPlusCode)
						line = line.TrimEnd() + " " + Keywords.New;
				}
			}
		}
	}

	/// <summary>
	/// Records a catch variable in exceptionVariables and replaces line with a reformatted
	/// _g716._g736. If _g2478._g1004 cannot split catchVariable into type, name and filter, the
	/// method returns without touching line, the list or the notes.
	/// </summary>
	public static void _g1343(ref string line, string catchVariable, List<_g1831> exceptionVariables)
	{
		_g1831 exVar = new _g1831();
		exVar._g53 = catchVariable;
		string typeName, varName, filterName;
		if (_g2478._g1004(catchVariable, out typeName, out varName, out filterName))
		{
			exVar._g1157 = typeName;
			exVar._g1832 = varName;
			exVar._g1833 = filterName;
		}
		else
			return;

		// Trailing semicolons are trimmed and "::" is turned into "." before _g1036._g1053 formats
		// the text.
		line = _g1036._g1053(_g716._g736.TrimEnd(';').Replace("::", "."));

		_g716._g732(ConversionNote.ExceptionVariablesOnlyDeclaredInCatch);
		exceptionVariables.Add(exVar);
	}

	/// <summary>
	/// Decides whether a loop variable declaration can be folded into the loop header. If the
	/// variable is still read after the loop, outside nested loops that redeclare it, the
	/// declaration stays: the entry is stored with _g1836 true and replaced stays false. Otherwise
	/// one older entry with the same name is removed, the line is regenerated, a note is added, and
	/// replaced becomes true.
	/// </summary>
	public static void _g1344(ref string line, string loopVariable, List<string> lines, int lineIndex, string bounds, List<_g1834> loopVariables, out bool replaced)
	{
		replaced = false;
		_g1834 loopVar = new _g1834();
		loopVar._g53 = loopVariable;
		loopVar.Copyright_LorriVik_g1835 = Copyright_LorriVik_g645._g654(line.Trim());
		loopVar._g1838 = bounds;
		// If the character after the type name is '<', the generic argument list is stored with
		// both angle brackets. When no closing '>' is found, _g1837 is not assigned.
		if (_g1454._g1506(line.TrimStart(), loopVar.Copyright_LorriVik_g1835.Length) == '<')
		{
			int openP = line.IndexOf('<');
			int closeP = _g229._g246(line, openP);
			if (closeP > -1)
				loopVar._g1837 = line.Substring(openP, closeP + 1 - openP);
		}
		else
			loopVar._g1837 = "";

		if (IsUsedOutsideNestedLoops(lines, loopVariable, lineIndex))
		{
			loopVar._g1836 = true;
			loopVariables.Add(loopVar);
			return;
		}

		for (int index = 0; index < loopVariables.Count; index++)
		{
			if (_g1454.Copyright_LorriVik_g1465(loopVariable, loopVariables[index]._g53))
			{
				loopVariables.RemoveAt(index);
				break;
			}
		}
		loopVar._g1836 = false;

		line = _g1036._g1053(_g716._g736.TrimEnd(';').Replace("::", "."));

		_g716._g732(ConversionNote.ForEachVariablesOnlyDeclaredInHeader);
		loopVariables.Add(loopVar);
		replaced = true;
	}

	/// <summary>
	/// Scans forward from the line after lineIndex and returns true at the first mention of
	/// variableName that counts as a use outside the loop. It returns false at the end of scope
	/// (per _g1936), at a "Dim name " redeclaration, or at the end of lines.
	/// </summary>
	private static bool IsUsedOutsideNestedLoops(List<string> lines, string variableName, int lineIndex)
	{
		bool outputPossibleError = true;
		int counter = 0;
		int insertBlockCommentAt = 0;
		Stack<string> directives = null;
		for (int i = lineIndex + 1; i < lines.Count; i++)
		{
			string line = lines[i].Trim();
			if (line.Length == 0 || _g1444._g1448(line, App._g17))
				continue;

			string remark;
			_g1036._g1063(ref line, out remark);

			// _g1936 decides scope ends from the running directive stack, so directives is updated
			// for every line after this test.
			if (_g1936.Copyright_LorriVik_g1955(line, directives != null))
				return false;

			bool dummy;
			_g1936._g1967(line, ref directives, out dummy);

			if (_g1936._g1956(line))
				return false;

			// For Each must be tested before plain For, since a For Each line also starts with
			// For.
			if (_g1454._g1466(line, Keywords.For + " " + Keywords.Each, false, false))
			{
				// counter is the For nesting depth; insertBlockCommentAt remembers the depth of
				// the latest For Each. When that loop reuses the name, uses inside it are ignored
				// until its Next brings the depth back.
				counter++;
				insertBlockCommentAt = counter;
				if (_g1454.Copyright_LorriVik_g1465(_g1851._g1887(line), variableName))
					outputPossibleError = false;
			}
			else if (_g1454._g1466(line, Keywords.For, false, false))
				counter++;
			else if (counter > 0 && _g1454._g1466(line, Keywords.Next, false, false))
			{
				// At the Next of the remembered For Each, mentions count as uses again. For
				// example, with depth 1 stored, a Next at depth 1 resets the flag and drops the
				// depth to 0.
				if (counter == insertBlockCommentAt)
				{
					outputPossibleError = true;
					insertBlockCommentAt = 0;
				}
				counter--;
			}
			else if (_g1454._g1466(line, Keywords.Dim + " " + variableName + " ", false, false))
				return false;
			else if (outputPossibleError && _g1454.Copyright_LorriVik_g1490(line, variableName, 0, false, false) > -1)
				return true;
		}
		return false;
	}

	/// <summary>
	/// With the option on, and when the loop end condition may change inside the loop, the
	/// condition is copied into a temporary so the loop tests a fixed value. The condition in line
	/// is replaced by the temporary name, and its declaration is written to output ahead of the
	/// loop.
	/// </summary>
	public static void Copyright_LorriVik_g1345(ref string line, _g2133 state, string condition, ref string typeName, List<string> lines, int lineIndex, StringBuilder output)
	{
		if (!Options.Conversion.InsertForLoopEndingConditionVariable)
			return;

		if (ConditionMayChangeInLoop(lines, condition, lineIndex))
		{
			_g716._g733(output, ConversionNote.ForLoopEndingConditionTempVarCreated, condition);

			string beingCopied;
			// A condition starting with If is converted as "x = " + condition so _g2124._g2129
			// handles it as an assignment. Everything up to the first '=' is then cut from the
			// result.
			bool startsWithEquality = _g1454._g1466(condition, Keywords.If, false, false);
			if (startsWithEquality)
				beingCopied = "x = " + condition;
			else
				beingCopied = condition;

			string expression = _g2124._g2129(beingCopied, true, false, state, true, "");

			if (startsWithEquality)
			{
				int equalityPos = expression.IndexOf('=');
				expression = expression.Substring(equalityPos + 1).TrimStart();
			}

			string the_op = Copyright_LorriVik_g1540._g1567;
			// An empty typeName defaults to Keywords.Int; the value chosen is handed back to the
			// caller through the ref parameter.
			if (typeName.Length == 0)
				typeName = Keywords.Int;

			_g1454.Copyright_LorriVik_g1485(ref line, condition, the_op, true, false, false);

			string[] parts = _g1454._g1463(expression.Trim());
			// The converted expression is split by _g1454._g1463. The typed temporary declaration
			// goes on part 1, or on part 0 when there is only one part; any other parts are
			// written with the line's indentation.
			for (int j = 0; j < parts.Length; j++)
			{
				string expSegment = parts[j].Trim();
				string newValue;

				if (j == 1 || (j == 0 && parts.Length == 1))
					newValue = _g1454._g1461(line) + typeName + " " + the_op + " = " + expSegment.TrimEnd(';') + ";";
				else
					newValue = _g1454._g1461(line) + expSegment;

				output.Append(_g1454._g1459 + newValue);
			}
		}
	}

	/// <summary>
	/// Empties the per-method collections and counter held on state. _g1397 calls it when a method,
	/// property, operator or custom event ends.
	/// </summary>
	public static void _g1346(_g2133 state)
	{
		state._g2139.Clear();
		state._g2142.Clear();
		state._g2166 = 0;
		state._g2138.Clear();
		state.Copyright_LorriVik_g2140.Clear();
	}

	/// <summary>
	/// Normalizes spacing in bracketed lines: spaces around commas next to brackets are removed,
	/// the space before '(' is dropped, and a space is put after "=" and "As" before '('. For
	/// example "( ," becomes "(,". It always finishes by removing zero lower bounds through _g1348.
	/// </summary>
	public static void _g1347(ref string line)
	{
		if (line.IndexOf('(') > -1)
		{
			if (line.IndexOf(',') > -1)
			{
				_g1454.Copyright_LorriVik_g1485(ref line, "(, ", "(,", true, true, true);
				_g1454.Copyright_LorriVik_g1485(ref line, "( ,", "(,", true, true, true);
				_g1454.Copyright_LorriVik_g1485(ref line, ", )", ",)", true, true, true);
				_g1454.Copyright_LorriVik_g1485(ref line, " ,)", ",)", true, true, true);
				_g1454.Copyright_LorriVik_g1485(ref line, ", ,", ",,", true, true, true);
			}
			_g1454.Copyright_LorriVik_g1485(ref line, " (", "(", true, true, true);
			_g1454.Copyright_LorriVik_g1485(ref line, "=(", "= (", true, true, true);
			_g1454.Copyright_LorriVik_g1485(ref line, "As(", "As (", true, false, true);
		}
		_g1348(ref line);
	}

	/// <summary>
	/// Removes explicit zero lower bounds, so "Dim a(0 To 5)" becomes "Dim a(5)"; the "0I" forms
	/// cover typed integer literals. The '0' test skips lines that cannot match.
	/// </summary>
	public static void _g1348(ref string line)
	{
		if (line.IndexOf('0') > -1)
		{
			_g1454.Copyright_LorriVik_g1485(ref line, "0 To ", "", true, false, false);
			_g1454.Copyright_LorriVik_g1485(ref line, "0 To(", "(", true, false, false);
			_g1454.Copyright_LorriVik_g1485(ref line, "0I To ", "", true, false, false);
			_g1454.Copyright_LorriVik_g1485(ref line, "0I To(", "(", true, false, false);
		}
	}

	/// <summary>
	/// Walks doubled double-quotes from the end of the line backwards and rewrites each pair as an
	/// escaped quote. This happens when the pair sits between single quotes, or when _g2051._g2058
	/// is false and _g1454._g1497 accepts the position.
	/// </summary>
	public static void _g1349(ref string line)
	{
		int start = line.Length - 1;
		while ((start = _g1444._g1453(line, "\"\"", start)) > 0)
		{
			// When App._g21 is set, this and the other scanning loops return at once, leaving the
			// line only partly rewritten.
			if (App._g21)
				return;

			bool doReplacement = ((start + 2) < line.Length && line[start - 1] == '\'' && line[start + 2] == '\'');

			if (doReplacement || (!_g2051._g2058 && _g1454._g1497(line, start)))
				_g1454._g1484(ref line, start, 2, "\\\"");
		}
	}

	/// <summary>
	/// When _g1851._g1903 infers a type from the text left of '=', an As clause is added and true
	/// is returned. For example, "Dim x = 5" with an inferred Integer becomes "Dim x As Integer =
	/// 5". asStart then points at the space before As, and asEnd is asStart + 4, just after " As ".
	/// </summary>
	public static bool Copyright_LorriVik_g1350(ref string line, ref string typeName, out int equalsPos, ref int asStart, ref int asEnd)
	{
		equalsPos = line.IndexOf('=');
		string strippedCode;
		if (equalsPos > -1)
			strippedCode = _g1454._g1512(line.Substring(0, equalsPos));
		else
			strippedCode = _g1454._g1512(line);

		string the_op;
		if (_g1851._g1903(strippedCode, out the_op))
		{
			typeName = the_op;
			if (equalsPos > -1)
			{
				// The spacing before As depends on whether '=' already has a space in front, so
				// exactly one space separates the name and As.
				if (line[equalsPos - 1] == ' ')
					line = line.Insert(equalsPos, Keywords.As + " " + typeName + " ");
				else
					line = line.Insert(equalsPos, " " + Keywords.As + " " + typeName + " ");

				// equalsPos is searched again because the insertion moved the '='.
				equalsPos = line.IndexOf('=');
			}
			else
				line = line + " " + Keywords.As + " " + typeName;

			asStart = _g1454.Copyright_LorriVik_g1490(line, " " + Keywords.As + " ", 0, false, false);
			if (asStart > 0)
				asEnd = asStart + 2 + Keywords.As.Length;

			return true;
		}
		return false;
	}

	/// <summary>
	/// Drops a trailing Then, whether it follows a space or comes straight after ')'. In the second
	/// case the ')' is kept.
	/// </summary>
	public static void _g1351(ref string line)
	{
		if (_g1454._g1467(line, " " + Keywords.Then, false, false))
			_g1454.Copyright_LorriVik_g1485(ref line, " " + Keywords.Then, "", false, false, false);
		else if (_g1454._g1467(line, ")" + Keywords.Then, false, false))
			_g1454.Copyright_LorriVik_g1485(ref line, ")" + Keywords.Then, ")", false, false, false);
	}

	/// <summary>
	/// Removes comparisons with True, including string forms "TRUE" and "True", in all four
	/// spacings: "If x = True" becomes "If x". The longer spaced variants run first so that nothing
	/// is left over from a partial match.
	/// </summary>
	public static void _g1352(ref string line)
	{
		if (line.IndexOf('=') == -1)
			return;

		_g1454.Copyright_LorriVik_g1485(ref line, " = True", "", true, false, false);
		_g1454.Copyright_LorriVik_g1485(ref line, "= True", "", true, false, false);
		_g1454.Copyright_LorriVik_g1485(ref line, " =True", "", true, false, false);
		_g1454.Copyright_LorriVik_g1485(ref line, "=True", "", true, false, false);
		_g1454.Copyright_LorriVik_g1485(ref line, " = \"TRUE\"", "", true, false, false);
		_g1454.Copyright_LorriVik_g1485(ref line, "= \"TRUE\"", "", true, false, false);
		_g1454.Copyright_LorriVik_g1485(ref line, " =\"TRUE\"", "", true, false, false);
		_g1454.Copyright_LorriVik_g1485(ref line, "=\"TRUE\"", "", true, false, false);
		_g1454.Copyright_LorriVik_g1485(ref line, " = \"True\"", "", true, false, false);
		_g1454.Copyright_LorriVik_g1485(ref line, "= \"True\"", "", true, false, false);
		_g1454.Copyright_LorriVik_g1485(ref line, " =\"True\"", "", true, false, false);
		_g1454.Copyright_LorriVik_g1485(ref line, "=\"True\"", "", true, false, false);
	}

	/// <summary>
	/// Rewrites comparisons with False into negation, so that when _g651 reads "done" as the
	/// operand, "If done = False" becomes "If ! done". Forms with "&lt;&gt; True" are first turned
	/// into "= False". They are handled before the '=' guard, because "&lt;&gt;True" contains no
	/// '='.
	/// </summary>
	public static void _g1353(ref string line)
	{
		_g1454.Copyright_LorriVik_g1485(ref line, "<>True", "= False", true, false, false);
		_g1454.Copyright_LorriVik_g1485(ref line, "<> True", "= False", true, false, false);
		_g1454.Copyright_LorriVik_g1485(ref line, "<>\"TRUE\"", "= False", true, false, false);
		_g1454.Copyright_LorriVik_g1485(ref line, "<> \"TRUE\"", "= False", true, false, false);
		_g1454.Copyright_LorriVik_g1485(ref line, "<>\"True\"", "= False", true, false, false);
		_g1454.Copyright_LorriVik_g1485(ref line, "<> \"True\"", "= False", true, false, false);

		if (line.IndexOf('=') == -1)
			return;

		_g1454.Copyright_LorriVik_g1485(ref line, "=False", "= False", true, false, false);
		_g1454.Copyright_LorriVik_g1485(ref line, "=\"FALSE\"", "= False", true, false, false);
		_g1454.Copyright_LorriVik_g1485(ref line, "= \"FALSE\"", "= False", true, false, false);
		_g1454.Copyright_LorriVik_g1485(ref line, "=\"False\"", "= False", true, false, false);
		_g1454.Copyright_LorriVik_g1485(ref line, "= \"False\"", "= False", true, false, false);

		int crntIndex = -1;
		while ((crntIndex = _g1454.Copyright_LorriVik_g1490(line, "= False", crntIndex + 1, false, false)) > -1)
		{
			if (App._g21)
				return;

			// The operand is taken from the text left of the match. The comparison is removed
			// before "! " is inserted; since the operand lies to the left, removing first leaves
			// insertIndex valid.
			string strippedLeft = Copyright_LorriVik_g645._g651(line.Substring(0, crntIndex));

			if (strippedLeft.Length > 0)
			{
				int insertIndex = _g1444._g1453(line, strippedLeft, crntIndex);
				line = line.Remove(crntIndex, "= False".Length);
				line = line.Insert(insertIndex, "! ");
			}
		}
		line = line.TrimEnd();
	}

	/// <summary>
	/// Keeps only the text before the first '=', trimmed at the end, for example dropping an
	/// initializer from a declaration.
	/// </summary>
	public static void _g1354(ref string line)
	{
		int assignPos = line.IndexOf('=');
		if (assignPos > -1)
			line = line.Substring(0, assignPos).TrimEnd();
	}

	/// <summary>
	/// Maps VB keywords to their C# forms through keywordMap (Nothing to null, Me to this, MyBase
	/// to base, and others), drops "Overloads ", and puts spaces around "= New".
	/// </summary>
	public static void Copyright_LorriVik_g1355(ref string line)
	{
		foreach (string op in keywordMap.Keys)
			_g1454._g1486(ref line, op, keywordMap[op], true, false, false);

		_g1454._g1486(ref line, Keywords.Overloads + " ", "", false, false, false);

		if (line.IndexOf('=') > -1)
		{
			_g1454.Copyright_LorriVik_g1485(ref line, " =" + Keywords.New + " ", " = " + Keywords.New + " ", true, false, true);
			_g1454.Copyright_LorriVik_g1485(ref line, "=" + Keywords.New + " ", " = " + Keywords.New + " ", true, false, true);
		}
	}

	/// <summary>
	/// Applies keywordMap in reverse, turning each mapped value back into its key.
	/// </summary>
	public static void _g686(ref string line)
	{
		foreach (var keyword in keywordMap)
			_g1454._g1486(ref line, keyword.Value, keyword.Key, true, false, true);
	}

	/// <summary>
	/// Rewrites the type arguments between openPos and closePos. Each argument that fails
	/// _g1101._g1114 goes through DeclaredTypeFixer.FixInteger. The line is changed only when at
	/// least one argument reports true. closePos is then searched again from openPos as a square
	/// bracket, because the new text can differ in length.
	/// </summary>
	public static void _g1356(ref string line, int openPos, ref int closePos)
	{
		string typeArgs = _g229.Copyright_LorriVik_g230(line, openPos, closePos).Trim();

		if (typeArgs.Length == 0)
			return;

		bool hasNothingVariable = false;
		string newTypeArgs = "";
		foreach (string str in _g1454._g1489(typeArgs, ',', false))
		{
			string s = str.Trim();
			if (newTypeArgs.Length > 0)
				newTypeArgs += ", ";

			if (_g1101._g1114(s))
				newTypeArgs += s;
			else
			{
				if (DeclaredTypeFixer.FixInteger(ref s, "int", PrimitiveType.Int, false, false, false))
					hasNothingVariable = true;
				newTypeArgs += s;
			}
		}

		if (hasNothingVariable)
		{
			_g1454._g1484(ref line, openPos + 1, closePos - openPos - 1, newTypeArgs);
			closePos = _g229._g234(line, openPos, BracketType.Square);
		}
	}

	/// <summary>
	/// Maps a primitive type to its System.Convert method; any other type gives "", which callers
	/// have to check for.
	/// </summary>
	public static string _g1357(PrimitiveType type)
	{
		switch (type)
		{
			case PrimitiveType.Boolean:
				return "System.Convert.ToBoolean";
			case PrimitiveType.String:
				return "System.Convert.ToString";
			case PrimitiveType.Char:
				return "System.Convert.ToChar";
			case PrimitiveType.Date:
				return "System.Convert.ToDateTime";
			case PrimitiveType.Decimal:
				return "System.Convert.ToDecimal";
			case PrimitiveType.Double:
				return "System.Convert.ToDouble";
			case PrimitiveType.Float:
				return "System.Convert.ToSingle";
			case PrimitiveType.Long:
				return "System.Convert.ToInt64";
			case PrimitiveType.Int:
				return "System.Convert.ToInt32";
			case PrimitiveType.Short:
				return "System.Convert.ToInt16";
			case PrimitiveType.Byte:
				return "System.Convert.ToByte";
			case PrimitiveType.SByte:
				return "System.Convert.ToSByte";
			case PrimitiveType.UnsignedLong:
				return "System.Convert.ToUInt64";
			case PrimitiveType.UnsignedInt:
				return "System.Convert.ToUInt32";
			case PrimitiveType.UnsignedShort:
				return "System.Convert.ToUInt16";
			default:
				return "";
		}
	}

	/// <summary>
	/// Like the overload above, but when Options.ConversionOptions.ConvertVbNumericCastsStrictly is set, most numeric types map to the helper
	/// class's VB-style casts. Boolean, String, Char, Date and Decimal always use System.Convert.
	/// </summary>
	public static string _g1357(string typeName)
	{
		// _g1101._g1141 resolves the type name to a PrimitiveType. Unknown names return "".
		switch (_g1101._g1141(typeName))
		{
			case PrimitiveType.Boolean:
				return "System.Convert.ToBoolean";
			case PrimitiveType.String:
				return "System.Convert.ToString";
			case PrimitiveType.Char:
				return "System.Convert.ToChar";
			case PrimitiveType.Date:
				return "System.Convert.ToDateTime";
			case PrimitiveType.Decimal:
				return "System.Convert.ToDecimal";
			case PrimitiveType.Double:
				return (Options.ConversionOptions.ConvertVbNumericCastsStrictly) ? HelperClasses.VBCastingClassName + ".CDbl" : "System.Convert.ToDouble";
			case PrimitiveType.Float:
				return (Options.ConversionOptions.ConvertVbNumericCastsStrictly) ? HelperClasses.VBCastingClassName + ".CSng" : "System.Convert.ToSingle";
			case PrimitiveType.Long:
				return (Options.ConversionOptions.ConvertVbNumericCastsStrictly) ? HelperClasses.VBCastingClassName + ".CLng" : "System.Convert.ToInt64";
			case PrimitiveType.Int:
				return (Options.ConversionOptions.ConvertVbNumericCastsStrictly) ? HelperClasses.VBCastingClassName + ".CInt" : "System.Convert.ToInt32";
			case PrimitiveType.Short:
				return (Options.ConversionOptions.ConvertVbNumericCastsStrictly) ? HelperClasses.VBCastingClassName + ".CShort" : "System.Convert.ToInt16";
			case PrimitiveType.Byte:
				return (Options.ConversionOptions.ConvertVbNumericCastsStrictly) ? HelperClasses.VBCastingClassName + ".CByte" : "System.Convert.ToByte";
			case PrimitiveType.SByte:
				return (Options.ConversionOptions.ConvertVbNumericCastsStrictly) ? HelperClasses.VBCastingClassName + ".CSByte" : "System.Convert.ToSByte";
			case PrimitiveType.UnsignedLong:
				return (Options.ConversionOptions.ConvertVbNumericCastsStrictly) ? HelperClasses.VBCastingClassName + ".CULng" : "System.Convert.ToUInt64";
			case PrimitiveType.UnsignedInt:
				return (Options.ConversionOptions.ConvertVbNumericCastsStrictly) ? HelperClasses.VBCastingClassName + ".CUInt" : "System.Convert.ToUInt32";
			case PrimitiveType.UnsignedShort:
				return (Options.ConversionOptions.ConvertVbNumericCastsStrictly) ? HelperClasses.VBCastingClassName + ".CUShort" : "System.Convert.ToUInt16";
			default:
				return "";
		}
	}

	/// <summary>
	/// Maps a VB conversion function to a Parse call named with VB type names, for example CInt to
	/// "Integer.Parse". CStr and unknown names give "".
	/// </summary>
	public static string _g1358(string functionName)
	{
		switch (functionName)
		{
			case "CBool":
				return "Boolean.Parse";
			case "CChar":
				return "Char.Parse";
			case "CDate":
				return "System.DateTime.Parse";
			case "CDec":
				return "Decimal.Parse";
			case "CDbl":
				return "Double.Parse";
			case "CSng":
				return "Single.Parse";
			case "CByte":
				return "Byte.Parse";
			case "CSByte":
				return "SByte.Parse";
			case "CInt":
				return "Integer.Parse";
			case "CLng":
				return "Long.Parse";
			case "CShort":
				return "Short.Parse";
			case "CUInt":
				return "UInteger.Parse";
			case "CULng":
				return "ULong.Parse";
			case "CUShort":
				return "UShort.Parse";
			default:
				return "";
		}
	}

	/// <summary>
	/// Maps a VB conversion function, CStr included, to the matching System.Convert method; unknown
	/// names give "".
	/// </summary>
	public static string _g1359(string functionName)
	{
		switch (functionName)
		{
			case "CBool":
				return "System.Convert.ToBoolean";
			case "CStr":
				return "System.Convert.ToString";
			case "CChar":
				return "System.Convert.ToChar";
			case "CDate":
				return "System.Convert.ToDateTime";
			case "CDec":
				return "System.Convert.ToDecimal";
			case "CDbl":
				return "System.Convert.ToDouble";
			case "CSng":
				return "System.Convert.ToSingle";
			case "CByte":
				return "System.Convert.ToByte";
			case "CSByte":
				return "System.Convert.ToSByte";
			case "CInt":
				return "System.Convert.ToInt32";
			case "CLng":
				return "System.Convert.ToInt64";
			case "CShort":
				return "System.Convert.ToInt16";
			case "CUInt":
				return "System.Convert.ToUInt32";
			case "CULng":
				return "System.Convert.ToUInt64";
			case "CUShort":
				return "System.Convert.ToUInt16";
			default:
				return "";
		}
	}

	/// <summary>
	/// Maps a System.Convert method name to a cast. For Java output the unsigned and SByte targets
	/// fall back to the signed type of the same width, since the cast text uses only Java's
	/// primitive names. Unlisted names give "".
	/// </summary>
	public static string Copyright_LorriVik_g1360(string methodName)
	{
		switch (methodName)
		{
			case "ToByte":
				return "(byte)";
			case "ToInt32":
				return "(int)";
			case "ToInt64":
				return "(long)";
			case "ToSByte":
				return (App._g42 == SourceLanguage.JavaCode) ? "(byte)" : "(sbyte)";
			case "ToInt16":
				return "(short)";
			case "ToUInt32":
				return (App._g42 == SourceLanguage.JavaCode) ? "(int)" : "(uint)";
			case "ToUInt64":
				return (App._g42 == SourceLanguage.JavaCode) ? "(long)" : "(ulong)";
			case "ToUInt16":
				return (App._g42 == SourceLanguage.JavaCode) ? "(short)" : "(ushort)";
			default:
				return "";
		}
	}

	/// <summary>
	/// Puts prefix before each member-access '.' that follows an operator or an opening bracket, as
	/// in a With block. Decimal points and dots inside a brace block opened by the With keyword
	/// are skipped.
	/// </summary>
	public static void _g1361(ref string line, string prefix)
	{
		// A leading dot gets a space in front, so the switch below has a preceding character to
		// test and the search loop, which stops at index 0, still reaches it. The space is removed
		// at the end.
		bool wasLeadingDot = false;
		if (_g1444._g1446(line, '.'))
		{
			line = " " + line;
			wasLeadingDot = true;
		}

		int crntIndex = -1;
		while ((crntIndex = _g1454.Copyright_LorriVik_g1490(line, '.', crntIndex + 1)) > 0)
		{
			if (App._g21)
				return;

			// A dot followed by a digit is a decimal point and is not prefixed.
			if (!(crntIndex + 1 < line.Length && Char.IsDigit(line[crntIndex + 1])))
			{
				bool continueOuter = false;
				// A dot inside a brace block opened right after With belongs to an object
				// initializer, so the scan jumps to that block's closing brace.
				if (_g229._g237(line, crntIndex, BracketType.Curly))
				{
					int leftCurly = _g229._g231(line, crntIndex, BracketType.Curly);
					if (leftCurly > -1 && _g1454._g1467(line.Substring(0, leftCurly).TrimEnd(), Keywords.With, false, false))
					{
						int rightCurly = _g229._g234(line, leftCurly, BracketType.Curly);
						if (rightCurly > -1)
						{
							continueOuter = true;
							crntIndex = rightCurly;
						}
					}
				}

				if (!continueOuter)
				{
					// The prefix goes in only when an operator, space or opening bracket comes
					// before the dot, so "a.b" stays as it is. For example, with prefix "obj",
					// ".Name = 1" becomes " .Name = 1", then " obj.Name = 1", then "obj.Name = 1".
					// The index moves past the inserted prefix so the same dot is not seen again.
					switch (line[crntIndex - 1])
					{
						case ' ':
						case '!':
						case '&':
						case '(':
						case '*':
						case '+':
						case ',':
						case '-':
						case '/':
						case '<':
						case '=':
						case '>':
						case '[':
						case '^':
						case '{':
						case '|':
						case '~':
							line = line.Insert(crntIndex, prefix);
							crntIndex += prefix.Length;
							break;
					}
				}
			}
		}

		// Indexers opened with `["` that are not preceded by an identifier character also get the
		// prefix.
		if (line.IndexOf('[') > -1)
		{
			int squareCrntIndex = -1;
			while ((squareCrntIndex = _g1454.Copyright_LorriVik_g1490(line, "[\"", squareCrntIndex + 1, false, false)) > -1)
			{
				if (App._g21)
					return;

				char precedingCharSquare = _g1454._g1508(line, squareCrntIndex - 1);
				if (!char.IsLetter(precedingCharSquare) && !Char.IsDigit(precedingCharSquare) && precedingCharSquare != '_')
				{
					line = line.Insert(squareCrntIndex, prefix);
					squareCrntIndex += prefix.Length;
				}
			}
		}

		if (wasLeadingDot)
			line = line.Substring(1);
	}

	/// <summary>
	/// Turns the round-bracket group at openPos into square brackets, then does the same for each
	/// group that follows at once. So "a(1)(2)" becomes "a[1][2]". If openPos is -1 or the group
	/// has no closing bracket, the line is left unchanged.
	/// </summary>
	public static void _g1362(ref string line, int openPos)
	{
		if (openPos == -1)
			return;

		int squareClosePos = _g229._g234(line, openPos, BracketType.Round);
		if (squareClosePos == -1)
			return;

		_g1454._g1484(ref line, openPos, 1, "[");
		_g1454._g1484(ref line, squareClosePos, 1, "]");

		while (true)
		{
			if (App._g21)
				return;

			if (line.Length > squareClosePos + 1 && _g1454._g1506(line, squareClosePos + 1) == '(')
			{
				int roundOpenPos = line.IndexOf('(', squareClosePos + 1);
				squareClosePos = _g229._g234(line, roundOpenPos, BracketType.Round);
				_g1454._g1484(ref line, roundOpenPos, 1, "[");
				_g1454._g1484(ref line, squareClosePos, 1, "]");
			}
			else
				break;
		}
	}

	/// <summary>
	/// Like the overload above, but converts no more than dimensions groups. With dimensions 2,
	/// "a(1)(2)(3)" becomes "a[1][2](3)".
	/// </summary>
	public static void _g1362(ref string line, int openPos, int dimensions)
	{
		if (openPos == -1)
			return;

		int squareClosePos = _g229._g234(line, openPos, BracketType.Round);
		_g1454._g1484(ref line, openPos, 1, "[");
		_g1454._g1484(ref line, squareClosePos, 1, "]");

		int currentDim = 1;
		if (dimensions > 1)
		{
			do
			{
				if (App._g21)
					return;

				if (line.Length > squareClosePos + 1 && _g1454._g1506(line, squareClosePos + 1) == '(')
				{
					int roundOpenPos = line.IndexOf('(', squareClosePos + 1);
					squareClosePos = _g229._g234(line, roundOpenPos, BracketType.Round);
					_g1454._g1484(ref line, roundOpenPos, 1, "[");
					_g1454._g1484(ref line, squareClosePos, 1, "]");
					currentDim += 1;
				}
				else
					break;
			} while (currentDim != dimensions);
		}
	}

	/// <summary>
	/// Decides whether "()" must follow the name at namePos and, if so, where. A name at the end of
	/// the line always gets "()" appended. Otherwise the code looks past a closed "&lt;...&gt;" or
	/// "(Of ...)" type argument list to the next character. It inserts before that character, or at
	/// the end if the list closes the line.
	/// </summary>
	public static void _g1363(ref string line, out bool inserted, string name, int namePos, bool checkArgument, bool insertWithin, bool hasArguments)
	{
		inserted = false;
		int pos = -1;
		int from = namePos + name.Length;
		if (from == line.Length)
		{
			inserted = true;
			pos = line.Length;
		}
		else
		{
			char firstPostChar = _g1454._g1506(line, from);

			char secondChar = '\0';
			int secondPos = -1;

			if (firstPostChar == '<')
			{
				int typeOpenPos = line.IndexOf('<', from);
				int typeClosePos = _g229._g246(line, typeOpenPos);

				if (typeClosePos == -1)
				{
					// An unclosed angle-bracket list counts only when insertWithin is set; "()"
					// then goes right after the name.
					if (insertWithin)
					{
						inserted = true;
						pos = from;
					}
					else
						return;
				}
				else if (typeClosePos == line.Length - 1)
				{
					inserted = true;
					pos = line.Length;
				}
				else
				{
					secondChar = _g1454._g1506(line, typeClosePos + 1);
					secondPos = line.IndexOf(secondChar, typeClosePos + 1);
				}
			}
			else if (firstPostChar == '(')
			{
				if (_g1454._g1466(line.Substring(from).TrimStart(), "(Of ", false, false))
				{
					int leftRoundPos = line.IndexOf('(', from);
					int rightRoundPos = _g229._g234(line, leftRoundPos, BracketType.Round);
					if (rightRoundPos == -1)
						return;

					if (rightRoundPos == line.Length - 1)
					{
						inserted = true;
						pos = line.Length;
					}
					else
					{
						secondChar = _g1454._g1506(line, rightRoundPos + 1);
						secondPos = line.IndexOf(secondChar, rightRoundPos + 1);
					}
				}
				else
				{
					secondChar = firstPostChar;
					secondPos = line.IndexOf(firstPostChar, from);
				}
			}
			else
			{
				inserted = true;
				pos = from;
			}

			// An existing bracket group after the name is treated as arguments. "()" is added in
			// front of it only when checkArgument is set, hasArguments is not, and it holds a
			// single argument whose type from _g1101._g1147 passes _g1117 or is String. An empty
			// group returns at once.
			if (secondChar == '(')
			{
				if (checkArgument && !hasArguments && ((secondPos + 1) < line.Length) && _g1454._g1506(line, secondPos + 1) != ')')
				{
					string paramsString = _g229.Copyright_LorriVik_g230(line, secondPos, BracketType.Round).Trim();
					if (paramsString.Length > 0)
					{
						string[] paramsStringParts = _g1454._g1489(paramsString, ',', false);
						if (paramsStringParts.Length == 1)
						{
							PrimitiveType eType = _g1101._g1147(paramsStringParts[0].Trim());
							if (_g1101._g1117(eType) || eType == PrimitiveType.String)
							{
								inserted = true;
								pos = secondPos;
							}
						}
					}
					else
						return;
				}
			}
			else if (!inserted)
			{
				inserted = true;
				pos = secondPos;
			}
		}

		// Appending at the line's end happens whatever insertWithin is. An insertion inside the
		// line happens only when insertWithin is set; inserted is reported true either way.
		if (inserted)
		{
			if (pos == line.Length)
				line = line + "()";
			else if (insertWithin)
				line = line.Insert(pos, "()");
		}
	}

	/// <summary>
	/// Marks procedures that share a name. If procedure has _g698 of 0, it is itself flagged when
	/// another entry with the same _g53 has _g698 above 0. Otherwise the first same-named entry
	/// with _g698 of 0 is flagged. Each call flags at most one entry.
	/// </summary>
	public static void _g1364(List<_g2442> procedures, _g2442 procedure)
	{
		foreach (_g2442 procInfo in procedures)
		{
			if (procedure._g698 == 0)
			{
				if (!procedure.Copyright_LorriVik_g1825 && procInfo._g698 > 0 && procInfo._g53 == procedure._g53)
				{
					procedure.Copyright_LorriVik_g1825 = true;
					break;
				}
			}
			else if (procInfo._g698 == 0 && procInfo._g53 == procedure._g53)
			{
				procInfo.Copyright_LorriVik_g1825 = true;
				break;
			}
		}
	}

	/// <summary>
	/// Rewrites assignments to the function's own name. When the next code line ends the scope or
	/// is End Get, the assignment becomes a Return. When the next line is an Exit or "Return name",
	/// the assignment becomes a Return and that next line is set to "ignore", so only one return is
	/// emitted.
	/// </summary>
	public static void Copyright_LorriVik_g1365(List<string> lines, ref string line, int lineIndex, string functionName, string returnVariable, bool inDirective)
	{
		if (_g666._g671(functionName))
		{
			// For names accepted by _g666._g671, query lines with From or Aggregate are skipped,
			// since the name there need not be an assignment target.
			if (_g1454._g1491(line, Keywords.From, 0, false, false) > -1 || _g1454._g1491(line, Keywords.Aggregate, 0, false, false) > -1)
				return;
		}

		int varStart = _g1454._g1491(line, functionName, 0, false, false);
		if (varStart > -1)
		{
			if (line.IndexOf('=') > -1)
			{
				int lineCounter = _g1036._g1069(lines, lineIndex + 1);
				// If no code line follows, the name is simply renamed to returnVariable.
				if (lineCounter == -1)
				{
					_g1454._g1486(ref line, functionName, returnVariable, true, false, false);
					return;
				}

				// A name directly after New is a constructor call, not an assignment target.
				if (varStart > 0 && _g1454.Copyright_LorriVik_g1465(Copyright_LorriVik_g645.Copyright_LorriVik_g650(line.Substring(0, varStart)), Keywords.New))
					return;

				string nextLine = lines[lineCounter].Trim();

				if (_g1936.Copyright_LorriVik_g1955(nextLine, inDirective) || _g1454._g1466(nextLine, Keywords.EndGet, false, false))
					ReplaceAssignmentWithReturn(ref line, functionName);
				else if (_g1454._g1466(nextLine, Keywords.ExitFunction, false, false) || _g1454._g1466(nextLine, Keywords.ExitProperty, false, false) || _g1454._g1466(nextLine, Keywords.Return + " " + functionName, false, false))
				{
					if (ReplaceAssignmentWithReturn(ref line, functionName))
						lines[lineCounter] = "ignore";
				}
			}

			// Once the name is renamed to returnVariable, "returnVariable(" is turned back into
			// "functionName(" so calls keep the function name. This is not done after ReDim or
			// ReDim Preserve, where the bracket holds array bounds of the return variable.
			if (returnVariable.Length > 0)
			{
				_g1454._g1486(ref line, functionName, returnVariable, true, false, false);
				if (line.IndexOf('(') > -1)
				{
					string preceding = line.Substring(0, varStart).Trim();

					if (!_g1454.Copyright_LorriVik_g1465(preceding, "ReDim") && !_g1454.Copyright_LorriVik_g1465(preceding, "ReDim Preserve"))
						_g1454.Copyright_LorriVik_g1485(ref line, returnVariable + "(", functionName + "(", true, false, false);
				}
			}
		}
	}

	/// <summary>
	/// Returns true only when, after _g1036._g1057, the trimmed line starts with "name =", and
	/// "name = " has then been turned into "Return ".
	/// </summary>
	private static bool ReplaceAssignmentWithReturn(ref string line, string functionName)
	{
		if (line.IndexOf('=') > -1)
		{
			_g1036._g1057(ref line, functionName);
			if (_g1444._g1448(line.TrimStart(), functionName + " ="))
			{
				line = line.Replace(functionName + " = ", Keywords.Return + " ");
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Removes an empty argument list after the name, from the end of the name through the ')', so
	/// "Foo()" becomes "Foo". The overload below also moves endPos to where the name now ends.
	/// </summary>
	public static void _g1366(ref string line, string name, int namePos)
	{
		int checkPos = namePos + name.Length;
		if (checkPos < line.Length && _g1454._g1506(line, checkPos) == '(')
		{
			int leftP = line.IndexOf('(', checkPos);
			if (_g1454._g1506(line, leftP + 1) == ')')
			{
				int rightC = line.IndexOf(')', leftP + 1);
				line = line.Remove(checkPos, rightC + 1 - checkPos);
			}
		}
	}

	public static void _g1366(ref string line, string name, int namePos, ref int endPos)
	{
		int checkPos = namePos + name.Length;
		if (checkPos < line.Length && _g1454._g1506(line, checkPos) == '(')
		{
			int leftP = line.IndexOf('(', checkPos);
			if (_g1454._g1506(line, leftP + 1) == ')')
			{
				int rightC = line.IndexOf(')', leftP + 1);
				line = line.Remove(checkPos, rightC + 1 - checkPos);
				endPos = checkPos;
			}
		}
	}

	/// <summary>
	/// Builds a temporary variable declaration for an initializer. The _g2229 placeholder
	/// initializer becomes "New T...()" for types accepted by _g372, or "0" for types accepted by
	/// _g2102._g139.
	/// </summary>
	public static void _g1367(string line, string typeName, string typeArgs, string bounds, string initializer, bool isStatic, Copyright_LorriVik_g590 info, out string declaration, out string tempName)
	{
		if (initializer == _g2229.Copyright_LorriVik_g2415)
		{
			if (_g372.Copyright_LorriVik_g135(typeName))
				initializer = Keywords.New + " " + typeName + typeArgs + bounds + "()";
			else if (_g2102._g139(typeName))
				initializer = "0";
		}

		tempName = Copyright_LorriVik_g1540._g1567;

		initializer = _g1036._g1083(initializer);

		// Static temporaries always carry an explicit As clause with the type from _g1101.
		// Non-static ones leave out As when there are type arguments, bounds, or either info flag,
		// and the type is then inferred from the initializer.
		if (isStatic)
		{
			declaration = Keywords.Dim + " " + tempName + bounds + " " + Keywords.As + " " + _g1101.Copyright_LorriVik_g1150(typeName, 0) + typeArgs + " = " + initializer;
			return;
		}
		else
		{
			if (typeArgs.Length > 0 || bounds.Length > 0 || info.Copyright_LorriVik_g595 || info._g594)
			{
				declaration = Keywords.Dim + " " + tempName + " = " + initializer;
				return;
			}
			else
			{
				declaration = Keywords.Dim + " " + tempName + bounds + " " + Keywords.As + " " + typeName + typeArgs + " = " + initializer;
			}
		}
	}

	/// <summary>
	/// Same temporary naming as _g1367, but the declaration has no initializer.
	/// </summary>
	public static void _g1368(string line, string typeName, string typeArgs, string bounds, out string declaration, out string tempName)
	{
		tempName = Copyright_LorriVik_g1540._g1567;
		declaration = Keywords.Dim + " " + tempName + bounds + " " + Keywords.As + " " + typeName + typeArgs;
	}

	/// <summary>
	/// Handles lines inside a property body. Lines inside a Set accessor go to the method context
	/// through _g2006 and become "ignore". Lines inside a Get accessor only get their indentation
	/// reduced. Lines outside both are dropped unless _g1851._g1877 accepts them, _g1981 is set, or
	/// the line is End Property.
	/// </summary>
	public static void _g1369(ref string line, _g2133 state, out bool ignored)
	{
		ignored = false;
		if (state._g2134._g1989 && !_g1454._g1466(line.TrimStart(), Keywords.EndSet, false, false))
		{
			if (App._g42 == SourceLanguage.JavaCode)
				line = _g1454._g1462 + line.TrimStart();

			// Indentation math: with 12 leading spaces, accessor indentation 8 and base 4, the
			// desired count is 4 and the difference is 8. The line is rebuilt with 8 leading
			// spaces.
			if (state._g2134.Copyright_LorriVik_g1990 > state._g2134._g1986)
			{
				int currentSpaceCount = line.Length - line.TrimStart().Length;
				int desiredSpaceCount = state._g2134.Copyright_LorriVik_g1990 - state._g2134._g1986;
				if (currentSpaceCount > desiredSpaceCount)
				{
					int difference = (currentSpaceCount - desiredSpaceCount);
					line = new string(' ', difference) + line.TrimStart();
				}
			}

			state._g2134._g2006(line);
			line = "ignore";
			ignored = true;
		}
		else
		{
			if (state._g2134._g1987 && !_g1454.Copyright_LorriVik_g1465(line.Trim(), Keywords.EndGet))
			{
				if (state._g2134._g1988 > state._g2134._g1986)
				{
					int currentSpaceCount = line.Length - line.TrimStart().Length;
					int desiredSpaceCount = state._g2134._g1988 - state._g2134._g1986;
					if (currentSpaceCount > desiredSpaceCount)
					{
						int difference = (currentSpaceCount - desiredSpaceCount);
						line = new string(' ', difference) + line.TrimStart();
					}
				}
			}
			else if (!state._g2134._g1989 && !_g1851._g1877(line) && !state._g2134._g1981 && !_g1454.Copyright_LorriVik_g1465(line.Trim(), Keywords.EndProperty))
			{
				line = "ignore";
				ignored = true;
			}
		}
	}

	/// <summary>
	/// Reads OPTION lines: Strict, Infer and Compare set the file tier; Explicit is dropped. Every
	/// handled OPTION line becomes "ignore". Any other non-blank line that does not start with '#'
	/// sets pastOptions, marking the end of the options section.
	/// </summary>
	public static void Copyright_LorriVik_g1370(ref string line, ref bool pastOptions, out bool handled)
	{
		handled = false;
		if (_g1454._g1466(line.TrimStart(), "OPTION", false, false))
		{
			if (_g1454._g1466(line.TrimStart(), "OPTION STRICT", false, false))
			{
				if (_g1454.Copyright_LorriVik_g1465(line.Trim(), "OPTION STRICT ON"))
					fileOptionStrict = true;
				else
					fileOptionStrict = false;
				line = "ignore";
				handled = true;
				return;
			}
			else if (_g1454._g1466(line.TrimStart(), "OPTION INFER", false, false))
			{
				if (_g1454.Copyright_LorriVik_g1465(line.Trim(), "OPTION INFER ON"))
					fileOptionInfer = true;
				else
					fileOptionInfer = false;
				line = "ignore";
				handled = true;
				return;
			}
			else if (_g1454._g1466(line.TrimStart(), "OPTION EXPLICIT", false, false) || _g1454._g1466(line.TrimStart(), "OPTION INFER", false, false))
			{
				line = "ignore";
				handled = true;
				return;
			}
			else if (_g1454._g1466(line.TrimStart(), "OPTION COMPARE", false, false))
			{
				// Compare is read as Text when "TEXT" appears anywhere in the line, and as Binary
				// otherwise.
				if (_g1454.Copyright_LorriVik_g1490(line, "TEXT", 0, false, false) > -1)
					fileOptionCompareText = true;
				else
					fileOptionCompareText = false;
				line = "ignore";
				handled = true;
				return;
			}
		}
		else if (line.Trim().Length > 0 && !_g1444._g1446(line.TrimStart(), '#'))
			pastOptions = true;
	}

	/// <summary>
	/// When the block closing matches blockType, this writes the block's stored trailing text (on a
	/// new line unless it already starts with one) and, when _g1818 is set, a
	/// "ContinueLabel&lt;n&gt;:" target with the block's number _g1819.
	/// </summary>
	public static void _g1371(string line, StringBuilder output, VbBlockType blockType, BlockInfo block)
	{
		if (block.Copyright_LorriVik_g1815 == blockType)
		{
			if (block.Copyright_LorriVik_g1820 != null && block.Copyright_LorriVik_g1820.Length > 0)
			{
				if (_g1444._g1448(block.Copyright_LorriVik_g1820, _g1454._g1459))
					output.Append(block.Copyright_LorriVik_g1820);
				else
					output.Append(_g1454._g1459 + _g1454._g1461(line) + "\t" + block.Copyright_LorriVik_g1820);
			}

			if (block._g1818)
				output.Append(_g1454._g1459 + _g1454._g1461(line) + "\tContinueLabel" + block._g1819.ToString() + ":");
		}
	}

	/// <summary>
	/// Writes "ExitLabel&lt;n&gt;:" after the innermost block when it matches blockType and is
	/// flagged by _g1816. Reads the last entry without checking, so blocks must not be empty.
	/// </summary>
	public static void _g1372(string line, StringBuilder output, VbBlockType blockType, List<BlockInfo> blocks)
	{
		if (blocks[blocks.Count - 1].Copyright_LorriVik_g1815 == blockType && blocks[blocks.Count - 1]._g1816)
			output.Append(_g1454._g1459 + _g1454._g1461(line) + "ExitLabel" + blocks[blocks.Count - 1]._g1817.ToString() + ":");
	}

	/// <summary>
	/// Writes a closing brace at the line's indentation; a line that is only "}" gets the _g1564
	/// text before the brace.
	/// </summary>
	public static void _g1373(string line, StringBuilder output)
	{
		if (line.Trim() == "}")
			output.Append(_g1454._g1459 + _g1454._g1461(line) + Copyright_LorriVik_g1540._g1564 + "}");
		else
			output.Append(_g1454._g1459 + _g1454._g1461(line) + "}");
	}

	/// <summary>
	/// Appends "break;" at the end of a case section unless the previous code line already starts
	/// with break, return, continue, throw or goto. C# does not allow a case section to fall
	/// through into the next.
	/// </summary>
	public static void _g1374(StringBuilder output, List<string> lines, int lineIndex)
	{
		int lineCounter = _g1036.Copyright_LorriVik_g1070(lines, lineIndex - 1);
		if (lineCounter > -1 && !_g1454._g1466(lines[lineCounter].Trim(), Keywords.Break, false, false) && !_g1454._g1466(lines[lineCounter].Trim(), Keywords.Return, false, false) && !_g1454._g1466(lines[lineCounter].Trim(), Keywords.Continue, false, false) && !_g1454._g1466(lines[lineCounter].Trim(), Keywords.Throw, false, false) && !_g1454._g1466(lines[lineCounter].Trim(), "goto", false, false))
			output.Append(_g1454._g1459 + _g1454.Copyright_LorriVik_g1515(lines, lineIndex - 1) + Keywords.Break + ";");
	}

	/// <summary>
	/// Removes the brace block found at or after startPos. Blocks inside parentheses, blocks right
	/// after '=', ',', '(' or '[', blocks with no content, and unmatched braces are kept.
	/// </summary>
	public static void _g1376(ref string line, int startPos)
	{
		int curlyStart = _g1454.Copyright_LorriVik_g1490(line, '{', startPos);
		if (curlyStart == -1)
			return;

		//leave curlies that lie within parentheses
		int frontParenPos = line.IndexOf('(', startPos);
		if (frontParenPos > -1 && frontParenPos < curlyStart)
		{
			int backParenPos = _g229._g234(line, frontParenPos, BracketType.Round);
			if (backParenPos > -1 && backParenPos > curlyStart)
				return;
		}

		//don't remove curlies for object initializers
		char precedingChar = _g1454._g1508(line, curlyStart - 1);
		if (precedingChar == '=' || precedingChar == ',' || precedingChar == '(' || precedingChar == '[')
			return;

		int curlyEnd = _g229._g234(line, curlyStart, BracketType.Curly);
		if (curlyEnd == -1)
			return;
		string withCurlies = line.Substring(curlyStart, curlyEnd - curlyStart + 1);

		if (StringTools.ConsistsOf(withCurlies, "{} "))
			return;

		// When the braces follow a bracket group with no sizes, the group is filled with zeros
		// before the braces go. For example, two commas give three elements, "0, 0, 0". The brace
		// position is found again after that change. If the bracket before that group is itself
		// empty, as in a jagged array, nothing is changed.
		if (precedingChar == ')' || precedingChar == ']')
		{
			int frontP;
			int backP;

			if (precedingChar == ')')
			{
				frontP = line.LastIndexOf(')', curlyStart);
				backP = _g229.Copyright_LorriVik_g235(line, frontP, BracketType.Round);
			}
			else
			{
				frontP = line.LastIndexOf(']', curlyStart);
				backP = _g229.Copyright_LorriVik_g235(line, frontP, BracketType.Square);
			}

			if (backP > -1)
			{
				string inBetweenChars = _g1444.Copyright_LorriVik_g1445(_g229.Copyright_LorriVik_g230(line, backP, frontP));
				if (inBetweenChars.Length == 0 || StringTools.ConsistsOf(inBetweenChars, ","))
				{
					char charBeforeInBetween = _g1454._g1508(line, backP - 1);
					if (charBeforeInBetween == ']')
					{
						int roundStart = _g229._g236(line, frontP, BracketType.Square);
						int roundEnd = _g229._g234(line, roundStart, BracketType.Square);
						string inBetween = _g229.Copyright_LorriVik_g230(line, roundStart, roundEnd).Trim();
						if (inBetween.Length == 0)
							return;
					}
					else if (charBeforeInBetween == ')')
					{
						int roundStart = _g229._g236(line, frontP, BracketType.Round);
						int roundEnd = _g229._g234(line, roundStart, BracketType.Round);
						string inBetween = _g229.Copyright_LorriVik_g230(line, roundStart, roundEnd).Trim();
						if (inBetween.Length == 0)
							return;
					}
					else
					{
						int numElements = 1 + _g1454._g1504(inBetweenChars, ',', false);
						string newElements;
						if (numElements > 1)
						{
							newElements = StringTools.DupeString(numElements - 1, "0, ");
							newElements += "0";
						}
						else
							newElements = "0";
						_g1454._g1484(ref line, backP + 1, frontP - backP - 1, newElements);
						curlyStart = _g1454.Copyright_LorriVik_g1490(line, '{', backP);
					}
				}
			}
		}

		// One space before the removed block is also dropped, so no gap is left at the end of the
		// line.
		line = line.Remove(curlyStart, withCurlies.Length);
		if (line[curlyStart - 1] == ' ')
			line = line.Remove(curlyStart - 1, 1);
	}

	/// <summary>
	/// Keeps only square brackets and commas outside round brackets, so "[3, 4]" gives "[,]" and
	/// "[f(1,2), 5]" also gives "[,]". The loop runs from the end so each Remove leaves the
	/// positions still to be visited unchanged.
	/// </summary>
	public static string _g1377(string bounds)
	{
		//keep only the brackets and the commas that separate dimensions
		string commasInBetweenClean = bounds;
		for (int index = commasInBetweenClean.Length - 1; index > -1; index--)
		{
			if (commasInBetweenClean[index] != '[' && commasInBetweenClean[index] != ']')
			{
				if (commasInBetweenClean[index] != ',' || _g229._g237(commasInBetweenClean, index, BracketType.Round))
					commasInBetweenClean = commasInBetweenClean.Remove(index, 1);
			}
		}

		return commasInBetweenClean;
	}

	/// <summary>
	/// Cuts the trailing run of round-bracket groups at or after startAfter out of line and returns
	/// it through bounds in square-bracket form. Each size expression goes through _g808, with
	/// "(int)" added where _g2102._g117 accepts it.
	/// </summary>
	public static void _g1378(ref string line, out string bounds, string startAfter)
	{
		bounds = "";
		if (line.IndexOf('(') == -1)
			return;

		_g1347(ref line);

		_g1376(ref line, 0);

		string innerCurlyDataAssign;
		bool didReplacement;
		// When the line ends with '}', the initializer's contents are taken out first so that
		// brackets inside them are not mistaken for bounds. They are put back at the end by
		// replacing "{}".
		if (_g1444._g1447(line, '}'))
		{
			didReplacement = true;
			int curlyRight = line.Length - 1;
			int curlyLeft = _g229.Copyright_LorriVik_g235(line, curlyRight, BracketType.Curly);
			int removeCurlyLength = curlyRight - curlyLeft - 1;
			innerCurlyDataAssign = line.Substring(curlyLeft + 1, removeCurlyLength);
			line = line.Remove(curlyLeft + 1, removeCurlyLength);
		}
		else
		{
			didReplacement = false;
			innerCurlyDataAssign = "";
		}

		int startPos = 0;
		if (startAfter.Length > 0)
			startPos = _g1454.Copyright_LorriVik_g1490(line, startAfter, 0, false, false);

		int rightParen = line.LastIndexOf(')');
		if (rightParen == -1 || rightParen < startPos)
			bounds = "";
		else
		{
			int leftParen = -1;
			int index = rightParen;
			bool loop = true;

			while (loop)
			{
				if (App._g21)
					return;

				// Walks left across groups that directly touch each other, so "(2)(3)" is taken
				// whole as two dimensions.
				leftParen = _g229.Copyright_LorriVik_g235(line, index, BracketType.Round);

				if (line[leftParen - 1] == ')')
					index = leftParen - 1;
				else
					loop = false;
			}

			bounds = line.Substring(leftParen, rightParen - leftParen + 1);
			line = line.Remove(leftParen, bounds.Length);

			//convert the round brackets to square brackets
			_g1362(ref bounds, 0);
			bool isArray = StringTools.ConsistsOf(bounds, "[] ,");
			if (isArray)
			{
				List<string> args = _g229._g239(bounds, BracketType.Square);
				bounds = "";
				for (int exprIndex = 0; exprIndex < args.Count; exprIndex++)
				{
					bounds += "[";
					string element = args[exprIndex].Trim();
					string contentsWoBrackets = element.Substring(1, element.Length - 2).Trim();
					if (contentsWoBrackets.Length > 0)
					{
						string[] exprParts = _g1454._g1489(contentsWoBrackets, ',', false);
						if (exprParts.Length == 1)
						{
							string outputIndex = _g808.Copyright_LorriVik_g825(contentsWoBrackets);
							if (_g2102._g117(outputIndex))
								outputIndex = "(int)" + outputIndex;
							bounds += outputIndex;
						}
						else
						{
							for (int index2 = 0; index2 < exprParts.Length; index2++)
							{
								if (index2 > 0)
									bounds += ",";
								string sp = exprParts[index2].Trim();
								if (sp.Length > 0)
								{
									if (index2 > 0)
										bounds += " ";
									string convExp = _g808.Copyright_LorriVik_g825(sp);
									if (_g2102._g117(convExp))
										convExp = "(int)" + convExp;
									bounds += convExp;
								}
							}
						}
					}
					bounds += "]";
				}
			}
		}

		if (didReplacement)
			//restore the removed initializer contents
			line = line.Replace("{}", "{" + innerCurlyDataAssign + "}");
	}

	/// <summary>
	/// While state has a pending header (one of the flags checked below set), comment lines and
	/// blank lines are added to state._g2164 and the line becomes "ignore". _g1397 writes that
	/// buffer out after the deferred opening brace.
	/// </summary>
	public static bool _g1379(_g2133 state, ref string line)
	{
		if (state.Copyright_LorriVik_g2145 || state._g2152 || state.Copyright_LorriVik_g2155 || state._g2134._g1984)
		{
			if (_g1444._g1448(line.TrimStart(), App._g16))
			{
				state._g2164 = state._g2164 + _g1454._g1459 + line;
				line = "ignore";
				return true;
			}
			else if (line.Trim().Length == 0)
			{
				state._g2164 = state._g2164 + _g1454._g1459;
				line = "ignore";
				return true;
			}
		}

		return false;
	}

	public static void Copyright_LorriVik_g1380(string line, StringBuilder output, List<string> lines, int lineIndex, _g2133 state, out bool needsBrace)
	{
		needsBrace = false;
		if (state.Copyright_LorriVik_g2145 || state._g2152 || state.Copyright_LorriVik_g2155)
		{
			if (!_g1444._g1448(line, "#endif") && !_g1444._g1448(line, "#else") && !_g1444._g1448(line, "#elif"))
			{
				int lineCounter = _g1036._g1069(lines, lineIndex);
				if (lineCounter > -1 && !_g1454._g1466(lines[lineCounter].Trim(), Keywords.Implements, false, false) && !_g1454._g1466(lines[lineCounter].Trim(), Keywords.Inherits, false, false))
				{
					if (state.Copyright_LorriVik_g2155)
					{
						output.Append(_g1454._g1459 + _g1454.Copyright_LorriVik_g1515(lines, lineIndex - 1) + "{");
						state.Copyright_LorriVik_g2155 = false;
						state._g2174 = false;
					}
					else
						needsBrace = true;
				}
			}
		}
	}

	/// <summary>
	/// Rewrites a VB _MyType directive as a symbol test. For example, `#if _MyType =
	/// "WindowsForms"` becomes "#if WINDOWSFORMS"; the "&lt;&gt;" form gets '!' in front of the
	/// symbol.
	/// </summary>
	public static bool _g1381(ref string line, List<string> lines, int lineIndex, _g1812 context)
	{
		bool forMyType = _g1444._g1448(line.TrimStart(), "#if _MyType = \"");
		bool forMyTypeNot = !forMyType && _g1444._g1448(line.TrimStart(), "#if _MyType <> \"");
		if (forMyType || forMyTypeNot)
		{
			int pos1 = _g1444._g1451(line, "\"");
			int pos2 = StringTools.IndexOfClosingQuote(line, pos1);
			string myType = line.Substring(pos1 + 1, pos2 - pos1 - 1);
			int pos3 = _g1444._g1451(line, "_MyType");

			if (forMyType)
				line = line.Substring(0, pos3).TrimEnd() + " " + myType.ToUpper();
			else if (forMyTypeNot)
				line = line.Substring(0, pos3).TrimEnd() + " !" + myType.ToUpper();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Appends the WithinLoop suffix to every tracked loop variable on the stack. Empty entries and
	/// the "ignore" placeholders pushed by _g1386 are skipped.
	/// </summary>
	public static void _g1382(ref string line, Stack<string> loopVariables)
	{
		if (loopVariables.Count > 0)
		{
			foreach (string str in loopVariables)
			{
				if (str.Trim().Length > 0 && str != "ignore")
					_g1454._g1486(ref line, str, str + _g1324, true, false, true);
			}
		}
	}

	/// <summary>
	/// In a function or getter, "Return &lt;_g1823&gt;" becomes a return of _g2004. Otherwise, for
	/// the contexts tested below, the text after Return is passed to the context's
	/// DeclaredTypeFixer, and the line is rebuilt only when that call returns true.
	/// </summary>
	public static void _g1383(ref string line, _g2133 state, string unused)
	{
		if (state._g2134 != null)
		{
			if (state._g2134._g58 || state._g2134._g1987)
			{
				if (_g1454.Copyright_LorriVik_g1465(line.Trim(), Keywords.Return + " " + state._g2134._g1823))
				{
					line = _g1454._g1461(line) + Keywords.Return + " " + state._g2134._g2004 + ";";
					return;
				}
			}

			if (state._g2134._g58 || state._g2134._g217 || state._g2134._g1978)
			{
				int retPos = _g1444._g1451(line, Keywords.Return);
				if (retPos > -1)
				{
					string the_var = line.Substring(retPos + Keywords.Return.Length).Trim();
					DeclaredTypeFixer dt = state._g2134._g1652();
					if (dt != null && dt.Fix(ref the_var, "", false))
						line = _g1454._g1461(line) + Keywords.Return + " " + the_var;
				}
			}
		}
	}

	/// <summary>
	/// Returns true when the function's name is assigned in a way that a direct Return cannot
	/// replace. The scan starts at lineIndex. For properties it skips Set sections until the next
	/// Get and stops at End Get. At the first assignment that _g1851._g1878 accepts, the line that
	/// follows decides the result.
	/// </summary>
	public static bool _g1384(List<string> lines, string functionName, int lineIndex, bool isProperty)
	{
		bool outputPossibleError = false;
		bool atLocalInclude = false;
		Stack<string> directives = null;

		bool staticClass = _g666._g671(functionName);
		for (int i = lineIndex; i < lines.Count; i++)
		{
			string line = lines[i].Trim();
			if (line.Length == 0 || _g1444._g1448(line, App._g17))
				continue;

			string remark;
			_g1036._g1063(ref line, out remark);

			if (_g1936.Copyright_LorriVik_g1955(line, directives != null))
				break;

			bool dummy;
			_g1936._g1967(line, ref directives, out dummy);

			if (isProperty)
			{
				if (atLocalInclude)
				{
					if (_g1454._g1466(line, Keywords.Get, false, false))
						atLocalInclude = false;
					continue;
				}
				else if (_g1454._g1466(line, Keywords.Set, false, false))
				{
					atLocalInclude = true;
					continue;
				}
				else if (_g1454._g1466(line, Keywords.EndGet, false, false))
					break;
			}

			if (_g1851._g1878(line, functionName, staticClass))
			{
				int lineCounter = _g1036._g1069(lines, i + 1);
				if (lineCounter == -1)
					break;

				string nextLine = lines[lineCounter].Trim();
				// An assignment right before the end of scope, or before End Get, that _g1879
				// accepts becomes a plain return, so there is no problem.
				if (_g1936.Copyright_LorriVik_g1955(nextLine, directives != null) || isProperty && _g1454._g1466(nextLine, Keywords.EndGet, false, false))
				{
					if (_g1851._g1879(line, functionName))
					{
						outputPossibleError = false;
						break;
					}
				}

				// An assignment before an Exit or "Return name" that _g1879 accepts lets the scan
				// continue. Any other accepted assignment gives true.
				if (_g1454._g1466(nextLine, Keywords.ExitFunction, false, false) || _g1454._g1466(nextLine, Keywords.ExitProperty, false, false) || _g1454._g1466(nextLine, Keywords.ExitOperator, false, false) || _g1454.Copyright_LorriVik_g1465(nextLine, Keywords.Return + " " + functionName))
				{
					if (_g1851._g1879(line, functionName))
						continue;
					outputPossibleError = true;
					break;
				}

				outputPossibleError = true;
				break;
			}
		}
		return outputPossibleError;
	}

	/// <summary>
	/// Moves a RaiseEvent accessor body into a new Public Sub placed after the line that
	/// _g1936._g1947 returns. The accessor's header line becomes the Sub header; with an event
	/// name, RaiseEvent is renamed "On" + eventName. Body lines are copied in order and then set to
	/// "ignore", and an End Sub plus an "ignore" closing line finish it. Returns false when End
	/// RaiseEvent or that insertion point is not found.
	/// </summary>
	public static bool Copyright_LorriVik_g1385(string line, List<string> lines, int lineIndex, string eventName)
	{
		int lineCounter;
		if (_g1936._g1957(lines, "End RaiseEvent", Scope.ClassLevel, lineIndex + 1, true, false, out lineCounter, "") && lineCounter > -1)
		{
			int counter = 0;

			int endSubPos = _g1936._g1947(lines, lineIndex);
			if (endSubPos > -1)
			{
				counter++;
				if (eventName.Length > 0)
				{
					_g1454._g1486(ref line, Keywords.RaiseEvent, "On" + eventName, false, false, false);
					lines.Insert(endSubPos + 1, _g1454._g1461(lines[endSubPos]) + Keywords.Public + " " + Keywords.Sub + " " + line.Trim());
				}
				else
					lines.Insert(endSubPos + 1, _g1454._g1461(lines[endSubPos]) + Keywords.Public + " " + Keywords.Sub + " " + (eventName.Length > 0 ? eventName + "_" : "") + line.Trim());

				// When the header begins with the _g1564 text, each copied body line is passed to
				// _g1454._g1521 with the length of that text.
				bool atClosingCurly = _g1444._g1448(line, Copyright_LorriVik_g1540._g1564);
				for (int index = lineIndex + 1; index < lineCounter; index++)
				{
					string line_w = lines[index];
					if (atClosingCurly)
						_g1454._g1521(ref line_w, Copyright_LorriVik_g1540._g1564.Length);
					counter++;
					lines.Insert(endSubPos + counter, line_w);
					lines[index] = "ignore";
				}
				counter++;
				lines.Insert(endSubPos + counter, _g1454._g1461(lines[endSubPos]) + Keywords.EndSub);
				lines[lineCounter] = "ignore";
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Pushes the variable, or an "ignore" placeholder, so the stack keeps one entry per loop. Only
	/// a variable inside a loop gets an assignment copying its WithinLoop counterpart back,
	/// indented like the next line.
	/// </summary>
	public static void _g1386(bool withinLoop, string variable, List<string> lines, int lineIndex, _g2133 state, ref string assignment)
	{
		if (withinLoop && variable.Length > 0)
		{
			state.Copyright_LorriVik_g2140.Push(variable);
			assignment = _g1454._g1516(lines, lineIndex + 1) + variable + " = " + variable + "WithinLoop;";
		}
		else
			state.Copyright_LorriVik_g2140.Push("ignore");
	}

	/// <summary>
	/// Removes the Iterator modifier and returns true. It is not removed when it comes after the
	/// first '(', is directly followed by '(', or follows As; in those places it is part of a
	/// parameter, a call or a type name.
	/// </summary>
	public static bool _g1387(ref string line)
	{
		int indexOfAwait = _g1454._g1491(line, Keywords.Iterator + " ", 0, false, false);
		if (indexOfAwait > -1)
		{
			int openP = line.IndexOf('(');
			if (openP > -1)
			{
				if (indexOfAwait > openP)
					return false;

				if (_g1454._g1506(line, indexOfAwait + Keywords.Iterator.Length) == '(')
					return false;
			}

			if (indexOfAwait > 0 && _g1454._g1467(line.Substring(0, indexOfAwait).TrimEnd(), Keywords.As, false, false))
				return false;

			line = line.Remove(indexOfAwait, Keywords.Iterator.Length + " ".Length);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Splits at the Handles keyword: the text after it goes to asType and the line keeps what came
	/// before, with trailing spaces trimmed. A match at position 0 is not split.
	/// </summary>
	public static void _g1389(ref string line, out bool hasAs, out string asType)
	{
		int asPos = _g1454._g1491(line, Keywords.Handles, 0, false, false);
		if (asPos > 0)
		{
			asType = line.Substring(asPos + Keywords.Handles.Length).TrimStart();
			line = line.Substring(0, asPos).TrimEnd(' ');
			hasAs = true;
		}
		else
		{
			hasAs = false;
			asType = "";
		}
	}

	/// <summary>
	/// Returns true when a For loop's end condition might change inside the loop body. The tested
	/// name comes from the part before .Count, .Length, .GetUpperBound or .GetLength, from the
	/// first argument of UBound, or from the whole condition.
	/// </summary>
	private static bool ConditionMayChangeInLoop(List<string> lines, string condition, int lineIndex)
	{
		if (!Copyright_LorriVik_g1540.Copyright_LorriVik_g1565(condition))
		{
			int countIndex = _g1454.Copyright_LorriVik_g1490(condition, ".Count", 0, false, true);
			if (countIndex == -1)
				countIndex = _g1454.Copyright_LorriVik_g1490(condition, ".Length", 0, false, true);
			if (countIndex == -1)
				countIndex = _g1454.Copyright_LorriVik_g1490(condition, ".GetUpperBound", 0, false, true);
			if (countIndex == -1)
				countIndex = _g1454.Copyright_LorriVik_g1490(condition, ".GetLength", 0, false, true);

			string baseName = "";
			if (countIndex > -1)
				baseName = _g1036._g1076(condition, countIndex, OperatorPrecedence.None).Trim();
			else if (_g1444._g1448(condition, "UBound("))
			{
				int leftP = condition.IndexOf('(');
				string stuffInside = _g229.Copyright_LorriVik_g230(condition, leftP, BracketType.Round).Trim();
				if (stuffInside.Length > 0)
				{
					string[] insideParts = _g1454._g1489(stuffInside, ',', false);
					baseName = insideParts[0].Trim();
				}
				else
					baseName = condition;
			}
			else
				baseName = condition;

			// A name that _g645._g649 does not accept gives true at once.
			if (!Copyright_LorriVik_g645._g649(baseName))
				return true;

			Stack<string> directives = null;
			// The body is the lines up to the matching Next; each nested For raises endCounter by
			// one and each Next lowers it. The scan also stops at the end of scope.
			int endCounter = 1;
			for (int index = lineIndex + 1; index < lines.Count; index++)
			{
				string lineCounter = lines[index].Trim();
				if (lineCounter.Length == 0 || _g1444._g1448(lineCounter, App._g17))
					continue;

				if (_g1454._g1466(lineCounter, Keywords.For, false, false))
					endCounter++;
				else if (_g1454._g1466(lineCounter, Keywords.Next, false, false))
				{
					endCounter -= 1;
					if (endCounter == 0)
						return false;
				}

				string remark;
				_g1036._g1063(ref lineCounter, out remark);

				if (_g1936.Copyright_LorriVik_g1955(lineCounter, directives != null))
					return false;

				bool dummy;
				_g1936._g1967(lineCounter, ref directives, out dummy);

				int counter = _g1454._g1491(lineCounter, baseName, 0, false, true);
				if (counter > -1)
				{
					// The name counts as changed when it starts a line followed by '.', when it is
					// passed alone as an argument to a call that _g1938 and _g1940 reject, or when
					// it is the target of =, +=, -=, *= or /=.
					if (_g1444._g1448(lineCounter, baseName + "."))
						return true;

					if (_g229._g237(lineCounter, counter, BracketType.Round))
					{
						char testChar = _g1454._g1508(lineCounter, counter - 1);
						if (testChar == '(' || testChar == ',')
						{
							char testChar2 = _g1454._g1506(lineCounter, counter + baseName.Length);
							if (testChar2 == ',' || testChar2 == ')')
							{
								int rightP = _g229._g231(lineCounter, counter, BracketType.Round);
								if (rightP > -1)
								{
									string before = Copyright_LorriVik_g645._g651(lineCounter.Substring(0, rightP));
									if (before.Length > 0 && !_g1936._g1938(before) && !_g1936.Copyright_LorriVik_g1940(before))
										return true;
								}
							}
						}
					}
					else if (lineCounter.IndexOf('=') > -1)
					{
						string leftofEquals = _g1444.Copyright_LorriVik_g1445(lineCounter);
						if (_g1454._g1466(leftofEquals, baseName + "=", false, true) || _g1454._g1466(leftofEquals, baseName + "+=", false, true) || _g1454._g1466(leftofEquals, baseName + "-=", false, true) || _g1454._g1466(leftofEquals, baseName + "*=", false, true) || _g1454._g1466(leftofEquals, baseName + "/=", false, true))
							return true;
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// If the parameter is assigned inside the method, it is renamed to name + "Copy" in every line
	/// up to the method's end (or the last line if no end is found). A declaration copying the
	/// parameter is inserted right after the header, so "count" is read from "countCopy".
	/// </summary>
	public static void Copyright_LorriVik_g1390(string line, List<string> lines, int lineIndex, string parameterName, string typeName, string typeArgs, string bounds)
	{
		int lineCounter;
		if (_g1936._g1957(lines, parameterName + " =", Scope.Local, lineIndex + 1, false, true, out lineCounter, "") || _g1936._g1957(lines, parameterName + "=", Scope.Local, lineIndex + 1, false, true, out lineCounter, ""))
		{
			int counter = _g1936._g1953(lines, lineIndex);
			if (counter == -1)
				counter = lines.Count - 1;

			string tempProperty = parameterName + "Copy";
			for (int index = lineIndex + 1; index < counter; index++)
			{
				string crntLine = lines[index];
				_g1454._g1486(ref crntLine, parameterName, tempProperty, true, false, false);
				lines[index] = crntLine;
			}

			lines.Insert(lineIndex + 1, _g1454._g1461(line) + Copyright_LorriVik_g1540._g1564 + "Dim " + tempProperty + " As " + typeName + _g596._g611(typeArgs) + _g1036.Copyright_LorriVik_g1085(bounds) + " = " + parameterName);
		}
	}

	/// <summary>
	/// Reorders VB named arguments into parameter order and returns true. Returns false when there
	/// is no ":=". order receives each argument's parameter index, or -1 for a positional one.
	/// </summary>
	public static bool _g1392(ref string arguments, int parameterCount, List<_g1642> parameters, out List<int> order)
	{
		order = null;
		if (_g1444._g1451(arguments, ":=") > -1)
		{
			//remove the space before named argument assignments
			arguments = arguments.Replace(" :=", ":=");
			string[] initArray = _g1454._g1489(arguments, ',', false);

			arguments = "";

			order = new List<int>();
			for (int index = 0; index < initArray.Length; index++)
			{
				initArray[index] = initArray[index].Trim();
				int assignPos = _g1444._g1451(initArray[index], ":=");
				if (assignPos > -1)
				{
					string str = initArray[index].Substring(0, assignPos).Trim();
					bool foundParam = false;
					for (int pr = 0; pr < parameterCount; pr++)
					{
						if (_g1454.Copyright_LorriVik_g1465(parameters[pr]._g53, str))
						{
							foundParam = true;
							order.Add(pr);
							break;
						}
					}
					// An unknown name returns false after arguments has already been cleared.
					if (!foundParam) //this typically will never happen because a syntax error would be triggered.
						return false;
				}
				else
					order.Add(-1);
			}

			// Each parameter takes its named argument, else a positional one at the same index,
			// else its default value, else the list ends there. For example, with parameters a, b
			// and optional c = 5, "b:=2, a:=1" gives order [1, 0] and arguments "1, 2, 5".
			for (int index = 0; index < parameterCount; index++)
			{
				string param = parameters[index]._g53;
				bool redone = false;
				for (int ai = 0; ai < initArray.Length; ai++)
				{
					if (_g1454._g1466(initArray[ai], param + ":=", true, false))
					{
						arguments = arguments + initArray[ai].Substring(param.Length + ":=".Length).Trim();
						redone = true;
						break;
					}
				}

				if (!redone)
				{
					//Was this placed without the param names (positionally), i.e. missing the ":="
					if (initArray.Length > index && _g1454.Copyright_LorriVik_g1490(initArray[index], ":=", 0, false, false) == -1)
						arguments = arguments + initArray[index];
					else if (parameters[index].Copyright_LorriVik_g1645 && parameters[index]._g1646.Length > 0)
						arguments = arguments + parameters[index]._g1646;
					else
						break;
				}
				arguments = arguments + ", ";
			}
			arguments = arguments.TrimEnd(',', ' ');
			return true;
		}
		return false;
	}

	/// <summary>
	/// Collects the attribute blocks from line through _g221._g222 and rebuilds each as a C#
	/// "[...]" group in attributes. Each block is stripped of its delimiters, split at commas, and
	/// each attribute goes through the attribute conversion below unless _g854._g867 is set. Blocks
	/// left empty add nothing.
	/// </summary>
	public static void _g1393(ref string line, out string attributes)
	{
		attributes = "";

		List<string> attrStore;
		_g221._g222(ref line, out attrStore);
		foreach (string proc in attrStore)
		{
			string attrText = proc.Substring(1, proc.Length - 2).Trim();
			if (attrText.Length == 0)
				continue;

			//the following must be done before each attribute name replacement:
			_g1454._g1486(ref attrText, "assembly: GUID", "assembly: Guid", false, false, false);
			_g1454._g1486(ref attrText, "Assembly:", "assembly:", false, false, false);
			_g1454._g1486(ref attrText, "Assembly:", "", true, false, true);
			_g1454._g1486(ref attrText, "DebuggerHidden()", "System.Diagnostics.DebuggerHidden()", false, false, false);

			string cSharpAttrDeclaration = "";
			string[] attrs = _g1454._g1489(attrText, ',', false);

			foreach (string attr in attrs)
			{
				string trimmedAttr = attr.Trim();
				//exclude the VB-specific HideModuleName attribute and also exclude  My.MySettingsProperty.get_Settings
				if (_g1444._g1451(trimmedAttr.ToUpper(), "HideModuleName".ToUpper()) <= -1 && _g1444._g1451(trimmedAttr.ToUpper(), "My.MySettingsProperty.get_Settings".ToUpper()) <= -1)
				{
					// Attributes with a "Target:=" argument get their My settings and resources
					// references mapped to the Properties namespace first.
					if (_g1444._g1451(_g1444.Copyright_LorriVik_g1445(trimmedAttr).ToUpper(), "Target:=".ToUpper()) > -1)
					{
						//map the My settings and resources to their C# equivalents
						string outp = trimmedAttr;
						outp = outp.Replace(".Settings", ".Properties.Settings");
						outp = outp.Replace(".MySettings", ".Properties.Settings");
						outp = outp.Replace("My.Resources.Resources", "Properties.Resources");

						if (!_g854._g867)
							Copyright_LorriVik_g1395(ref outp);
						cSharpAttrDeclaration = cSharpAttrDeclaration + (cSharpAttrDeclaration.Length > 0 ? ", " : "") + outp;
					}
					else
					{
						string outp = trimmedAttr;

						if (!_g854._g867)
							Copyright_LorriVik_g1395(ref outp);
						cSharpAttrDeclaration = cSharpAttrDeclaration + (cSharpAttrDeclaration.Length > 0 ? ", " : "") + outp;
					}
				}
			}

			if (cSharpAttrDeclaration.Length > 0)
				attributes = attributes + "[" + cSharpAttrDeclaration + "]";
		}
	}

	/// <summary>
	/// Converts one attribute to C# syntax. Named arguments, and every argument after the first
	/// named one, are converted and appended after the positional ones. A leading "assembly:" or
	/// "return:" target and a "global::" prefix are set aside during conversion and restored
	/// afterwards.
	/// </summary>
	public static void Copyright_LorriVik_g1395(ref string attribute)
	{
		string allPatches = "";

		int openP = attribute.IndexOf('(');
		if (openP > -1)
		{
			int closeP = _g229._g234(attribute, openP, BracketType.Round);
			if (closeP > -1)
			{
				string argsContents = _g229.Copyright_LorriVik_g230(attribute, openP, closeP).Trim();
				if (argsContents.Length > 0)
				{
					string[] args = _g1454._g1489(argsContents, ',', false);
					attribute = attribute.Substring(0, openP);

					string otherArgPortion = "";
					bool processedNamedParam = false;
					for (int index = 0; index < args.Length; index++)
					{
						string arg = args[index].Trim();
						if (processedNamedParam || _g1454.Copyright_LorriVik_g1490(arg, ":=", 0, false, false) > -1)
						{
							if (allPatches.Length > 0)
								allPatches += ", ";
							_g1454.Copyright_LorriVik_g1485(ref arg, ":=", "=", false, false, true);
							int posEquals = arg.IndexOf('=');
							string paramName = arg.Substring(0, posEquals);
							// Names accepted by _g666._g669 get '@' in front so they can be used
							// as identifiers.
							if (_g666._g669(paramName))
								arg = "@" + arg;
							string paramContents = _g2124._g2129(arg, true, false, null, false, "");
							arg = paramContents.TrimEnd(';');
							allPatches += arg;
							processedNamedParam = true;
						}
						else
						{
							if (otherArgPortion.Length > 0)
								otherArgPortion += ", ";
							otherArgPortion += arg;
						}
					}
					attribute = attribute + "(" + otherArgPortion + ")";
				}
			}
			else
				return;
		}

		string beginTags;
		if (_g1444._g1448(attribute, "assembly:") || _g1444._g1448(attribute, "return:"))
		{
			int coloncPos = attribute.IndexOf(':');
			beginTags = attribute.Substring(0, coloncPos);
			attribute = attribute.Substring(coloncPos + 1).TrimStart();
		}
		else
			beginTags = "";

		bool hasGlobalPrefix;
		if (_g1444._g1448(attribute, "global::"))
		{
			hasGlobalPrefix = true;
			attribute = attribute.Substring("global::".Length);
		}
		else
			hasGlobalPrefix = false;

		bool tackOn;
		bool noParen;
		openP = attribute.IndexOf('(');
		if (openP == -1)
		{
			noParen = true;
			// The "Attribute" suffix is added so the full class name is converted. It is removed
			// again if it was added, and "()" is dropped when the source had no brackets. For
			// example, Obsolete("x", IsError:=True) becomes Obsolete("x") followed by the
			// converted named pair inside the brackets.
			if (!_g1444._g1449(attribute, "Attribute"))
			{
				tackOn = true;
				attribute = attribute + "Attribute";
			}
			else
				tackOn = false;
		}
		else
		{
			noParen = false;
			string withoutParen = attribute.Substring(0, openP).TrimEnd();
			if (!_g1444._g1449(withoutParen, "Attribute"))
			{
				tackOn = true;
				attribute = withoutParen + "Attribute" + attribute.Substring(openP);
			}
			else
				tackOn = false;
		}

		attribute = _g2124._g2129(_g1394 + attribute, true, false, null, false, "").TrimEnd(';');

		if (_g1444._g1448(attribute, _g1394))
			attribute = attribute.Substring(_g1394.Length);

		openP = attribute.IndexOf('(');
		if (openP > -1)
		{
			if (tackOn)
			{
				string withoutParen = attribute.Substring(0, openP).TrimEnd();
				if (_g1444._g1449(withoutParen, "Attribute"))
					attribute = withoutParen.Substring(0, withoutParen.Length - "Attribute".Length) + attribute.Substring(openP);
			}

			if (noParen && _g1444._g1449(attribute, "()"))
				attribute = attribute.Substring(0, attribute.Length - "()".Length);

			if (hasGlobalPrefix)
				attribute = "global::" + attribute;

			if (allPatches.Length > 0)
			{
				openP = attribute.IndexOf('(');
				int rightP = _g229._g234(attribute, openP, BracketType.Round);
				if (rightP > -1)
				{
					// Directly after '(' the named arguments go in without a leading comma.
					if (_g1454._g1508(attribute, rightP - 1) == '(')
						attribute = attribute.Insert(rightP, allPatches);
					else
						attribute = attribute.Insert(rightP, ", " + allPatches);
				}
			}
		}

		attribute = (beginTags.Length > 0 ? beginTags + ": " : "") + attribute;
	}

	/// <summary>
	/// Adds " == true" at endPos when the rest of the line starts with &amp;&amp; or ||. It is also
	/// added when the text before startPos ends with one of them, unless .GetValueOrDefault, '!' or
	/// '=' follows endPos.
	/// </summary>
	public static void _g1396(ref string line, int startPos, int endPos)
	{
		if (endPos < line.Length && (_g1444._g1448(line.Substring(endPos).TrimStart(), "&&") || _g1444._g1448(line.Substring(endPos).TrimStart(), "||")))
			line = line.Insert(endPos, " == true");

		if (startPos > 0 && !_g1454._g1466(line.Substring(endPos), ".GetValueOrDefault", false, false))
		{
			if (_g1444._g1449(line.Substring(0, startPos).TrimEnd(), "&&") || _g1444._g1449(line.Substring(0, startPos).TrimEnd(), "||"))
			{
				switch (_g1454._g1506(line, endPos))
				{
					case '!':
						return;
					case '=':
						return;
				}
				line = line.Insert(endPos, " == true");
			}
		}
	}

	/// <summary>
	/// Handles block endings, exits, continues and other keyword statements classified by
	/// _g1851._g1914. It rewrites line, updates state and the bracket trackers, and reports block
	/// effects through the ref and out flags. A statement classed None returns with handled false
	/// and line unchanged.
	/// </summary>
	internal static void _g1397(ref string line, _g2133 state, out bool handled, out bool skipLine, StringBuilder output, List<string> lines, int lineIndex, ref int insertIndex, out bool endOfMethod, out bool endOfClass, out bool endOfStructure, out bool endOfInterface, ref bool needsTerminator, ref bool opensBlock, ref bool continuesBlock, ref VbBlockType closedBlock, ref bool closedSelect)
	{
		handled = false;
		skipLine = false;
		endOfMethod = false;
		endOfClass = false;
		endOfStructure = false;
		endOfInterface = false;

		VbStatementKind statement = _g1851._g1914(line, state.Copyright_LorriVik_g2160);
		if (statement == VbStatementKind.None)
			return;

		handled = true;
		switch (statement)
		{
			case VbStatementKind.ExitFunction:
			case VbStatementKind.ExitOperator:
			case VbStatementKind.ExitProperty:
			case VbStatementKind.ExitSub:
			case VbStatementKind.Return:
				// When the innermost _g2144 entry or the method has _g688 set, the exit becomes
				// "yield break". In a function, operator or getter with a stored return
				// expression, that expression is returned unless the previous line already
				// returns. Otherwise _g2004 is returned, and tracker flag _g1632 is cleared so
				// AppendMissingReturn adds no second return.
				if (state._g2144.Count > 0 && state._g2144.Peek()._g688)
					line = _g1454._g1461(line) + "yield break";
				else if (state._g2134._g58 || state._g2134._g1978 || state._g2134._g1987)
				{
					if (state._g2144.Count > 0)
						line = _g1454._g1461(line) + Keywords.Return;
					else if (state._g2134._g688)
						line = _g1454._g1461(line) + "yield break";
					else if (state._g2156.Length > 0)
					{
						int previousLine = _g1036.Copyright_LorriVik_g1070(lines, lineIndex - 1);
						if (_g1454._g1466(lines[previousLine].Trim(), Keywords.Return, false, false))
							line = _g1454._g1461(line) + Keywords.Return;
						else
							line = _g1454._g1461(line) + Keywords.Return + " " + state._g2156;
					}
					else if (state._g2134._g1996)
						line = _g1454._g1461(line) + Keywords.Return;
					else
					{
						line = _g1454._g1461(line) + Keywords.Return + " " + state._g2134._g2004;
						if (state._g2151)
							Copyright_LorriVik_g1630._g1632 = false;
					}
				}
				else
					line = _g1454._g1461(line) + Keywords.Return;
				break;

			case VbStatementKind.EndIf:
				needsTerminator = false;
				line = _g1454._g1461(line) + "}";
				closedBlock = VbBlockType.IfBlock;
				// _g1318 is told the block closed, and the second tracker is updated only while
				// state._g2151 is set, keeping both block counts in step.
				_g1318._g1322();
				if (state._g2151)
					Copyright_LorriVik_g1630._g1634();
				break;

			case VbStatementKind.Else:
				line = _g1454._g1461(line) + Keywords.Else;
				opensBlock = true;
				continuesBlock = true;
				needsTerminator = false;
				// Else closes one branch and opens another, so _g1318 gets a close followed by an
				// open.
				_g1318._g1322();
				_g1318._g1321();
				if (state._g2151)
					Copyright_LorriVik_g1630._g1633(true);
				break;

			case VbStatementKind.EndClass:
				endOfClass = true;
				needsTerminator = false;
				state._g2147 = false;
				break;

			case VbStatementKind.EndStructure:
				endOfStructure = true;
				needsTerminator = false;
				break;

			case VbStatementKind.EndInterface:
				endOfInterface = true;
				needsTerminator = false;
				line = _g1454._g1461(line) + "}";
				// With flag _g2155 set, handled goes back to false so the caller processes the
				// line further.
				if (state.Copyright_LorriVik_g2155)
					handled = false;
				break;

			case VbStatementKind.EndEnum:
				needsTerminator = false;
				line = _g1454._g1461(line) + "}";
				state._g2153 = false;
				state._g2154 = PrimitiveType.None;
				break;

			case VbStatementKind.EndModule:
				endOfClass = true;
				needsTerminator = false;
				line = _g1454._g1461(line) + "}";
				break;

			case VbStatementKind.EndNamespace:
				needsTerminator = false;
				line = _g1454._g1461(line) + "}";
				// The namespace brace is skipped when _g854._g896() returns empty.
				if (_g854._g896().Length == 0)
					skipLine = true;
				break;

			case VbStatementKind.EndCustomEvent:
			case VbStatementKind.EndFunction:
			case VbStatementKind.EndOperator:
			case VbStatementKind.EndProperty:
			case VbStatementKind.EndSub:
				endOfMethod = true;
				needsTerminator = false;
				line = _g1454._g1461(line) + "}";
				_g1777._g1779();
				_g2478.ClearLocals();
				state._g2149 = 0;
				state.Copyright_LorriVik_g2150 = 0;
				_g854._g873();
				// Methods flagged by _g2158 or _g2159 produce no closing line.
				if (state._g2158 || state._g2159)
				{
					line = "ignore";
					state._g2158 = false;
					state.Copyright_LorriVik_g2160 = false;
					skipLine = true;
					break;
				}

				// A deferred method body now writes its pending comment, the opening brace, and
				// the comments and blank lines buffered by _g1379, in that order.
				if (state._g2134._g1984)
				{
					state._g2134._g1984 = false;
					if (state.Copyright_LorriVik_g2165.Length > 0)
					{
						output.Append(" " + App._g16 + state.Copyright_LorriVik_g2165);
						state.Copyright_LorriVik_g2165 = "";
					}
					output.Append(_g1454._g1459 + _g1454.Copyright_LorriVik_g1515(lines, lineIndex - 1) + "{");
					output.Append(state._g2164);
					state._g2164 = "";
					if (!state._g2134._g1979 && _g2478._g2524)
						_g2124._g2132(output, state._g2134.Copyright_LorriVik_g1995);
				}

				// InitializeComponent() is added only when _g372 accepts the enclosing type and
				// the output written so far does not already contain that text anywhere.
				if (_g372._g426 && state.Copyright_LorriVik_g2135.Count > 0 && state._g2134.Copyright_LorriVik_g1985 && _g372._g427(state.Copyright_LorriVik_g2135.Peek()._g1608) && _g1444._g1451(output.ToString(), "InitializeComponent") == -1)
				{
					string indentation = _g1454._g1518(_g1454._g1461(line) + "\t");
					output.Append(_g1454._g1459 + indentation + "InitializeComponent();");
				}

				_g1346(state);
				if (statement == VbStatementKind.EndCustomEvent)
					state._g2161 = false;

				// With _g1992 set, the accessor text is handed to _g2008 and the line is dropped.
				// The context is replaced unless _g1981 is set.
				if (state._g2134._g1992)
				{
					state._g2134._g2008(line, lines, ref insertIndex, false);
					state.Copyright_LorriVik_g2160 = false;
					if (!state._g2134._g1981)
					{
						state._g2134 = new MethodContext();
						line = "ignore";
						skipLine = true;
						break;
					}
				}

				if ((state._g2134._g58 && statement == VbStatementKind.EndFunction) || (state._g2134._g1978 && statement == VbStatementKind.EndOperator))
					AppendMissingReturn(state, lines, lineIndex, output);
				break;

			case VbStatementKind.Get:
			case VbStatementKind.Set:
				state.Copyright_LorriVik_g2160 = true;
				_g1318.Copyright_LorriVik_g1320();
				// Unless _g1992 is set, _g1777 gets the accessor's position and the next line's
				// indentation before the body starts.
				if (!state._g2134._g1992)
					_g1777._g1778(lines, lineIndex, ref insertIndex, _g1454._g1516(lines, lineIndex + 1), state._g2134._g217);

				if (statement == VbStatementKind.Get)
				{
					string trimmed = line.Trim();
					if (_g1454.Copyright_LorriVik_g1465(trimmed, Keywords.Get))
						line = _g1454._g1461(line) + Keywords.Get;
					else
					{
						string modifier = _g1851._g1888(trimmed);
						if (modifier.Length > 0 && _g1454._g1466(trimmed, modifier + " " + Keywords.Get, false, false))
						{
							_g1454.Copyright_LorriVik_g1485(ref line, modifier, _g2102._g2106(modifier, false), false, false, false);
							_g1454.Copyright_LorriVik_g1485(ref line, Keywords.Get, Keywords.Get, false, false, false);
						}
					}
					opensBlock = true;
					needsTerminator = false;
					// The getter's indentation is recorded so _g1369 can reduce the indentation of
					// its body lines.
					state._g2134._g1987 = true;
					state._g2134._g1988 = _g1454._g1461(line).Length;
					if (state._g2157.Length > 0)
					{
						insertIndex++;
						lines.Insert(insertIndex, Copyright_LorriVik_g1540._g1564 + state._g2157);
					}

					int foundLine;
					// If no Yield is found in the accessor, missing-return tracking is switched on
					// with _g2151 and the tracker is reset through _g1631.
					if (!_g1936._g1957(lines, Keywords.Yield, Scope.Local, lineIndex, false, true, out foundLine, ""))
					{
						state._g2151 = true;
						Copyright_LorriVik_g1630._g1631();
					}
				}
				else
				{
					string trimmed = line.Trim();
					if (_g1454._g1466(trimmed, Keywords.Public + " " + Keywords.Set, false, false))
						_g1454.Copyright_LorriVik_g1485(ref line, Keywords.Public, Keywords.Public, false, false, false);
					else
					{
						string modifier = _g1851._g1888(trimmed);
						if (modifier.Length > 0 && _g1454._g1466(trimmed, modifier + " " + Keywords.Set, false, false))
						{
							_g1454.Copyright_LorriVik_g1485(ref line, modifier, _g2102._g2106(modifier, false), false, false, false);
							_g1454.Copyright_LorriVik_g1485(ref line, Keywords.Set, Keywords.Set, false, false, false);
						}
					}
					state._g2134.Copyright_LorriVik_g1980 = _g1851.Copyright_LorriVik_g1885(line);
					int setPos = _g1454.Copyright_LorriVik_g1490(line, Keywords.Set, 0, false, false);
					// Everything after Set is cut off, so "Set(ByVal value As Integer)" becomes
					// "Set". The value parameter is then registered as a local through
					// _g2478._g2509, using the method's type fields.
					line = line.Substring(0, setPos + Keywords.Set.Length);
					_g1454.Copyright_LorriVik_g1485(ref line, Keywords.Set, Keywords.Set, false, false, false);
					opensBlock = true;
					needsTerminator = false;
					state._g2134._g1989 = true;
					state._g2134.Copyright_LorriVik_g1990 = _g1454._g1461(line).Length;
					state._g2134._g1991 = _g1851._g1888(_g716._g736);
					_g2478._g2509(Keywords.Value, state._g2176.Copyright_LorriVik_g630, false, "", state._g2134._g2001, state._g2134._g2002, state._g2134._g2003, false, false, false, false, false, false, false, false, false, false);
				}

				if (state._g2134._g1992)
				{
					opensBlock = false;
					line = "ignore";
					skipLine = true;
				}
				break;

			case VbStatementKind.EndGet:
			case VbStatementKind.EndSet:
				needsTerminator = false;
				line = _g1454._g1461(line) + "}";
				_g1777._g1779();
				if (statement == VbStatementKind.EndGet)
				{
					// A return is added only while the getter flag is still set; it is cleared
					// afterwards.
					if (state._g2134._g1987)
						AppendMissingReturn(state, lines, lineIndex, output);
					state._g2134._g1987 = false;
				}
				else
					state._g2134._g1989 = false;

				if (state._g2134._g1992)
				{
					opensBlock = false;
					line = "ignore";
					skipLine = true;
				}
				break;

			case VbStatementKind.EndAddHandler:
			case VbStatementKind.EndRemoveHandler:
				needsTerminator = false;
				line = _g1454._g1461(line) + "}";
				break;

			case VbStatementKind.End:
				line = _g1454._g1461(line) + "System.Environment.Exit(1)";
				break;

			case VbStatementKind.EndTry:
				needsTerminator = false;
				line = _g1454._g1461(line) + "}";
				_g1318._g1322();
				if (state._g2151)
					Copyright_LorriVik_g1630._g1634();
				closedBlock = VbBlockType.TryBlock;
				break;

			case VbStatementKind.EndWhile:
				needsTerminator = false;
				line = _g1454._g1461(line) + "}";
				_g1318._g1322();
				closedBlock = VbBlockType.WhileBlock;
				break;

			case VbStatementKind.ExitFor:
				// VBSyntaxConverter._g1756 is tried first with the block stack and exit counter;
				// only when it returns false does the statement become a plain break.
				if (!VBSyntaxConverter._g1756(ref line, ref state._g2149, state._g2137, VbBlockType.ForBlock, Keywords.ExitFor))
					line = _g1454._g1461(line) + Keywords.Break;
				break;

			case VbStatementKind.ExitDo:
				if (!VBSyntaxConverter._g1756(ref line, ref state._g2149, state._g2137, VbBlockType.DoBlock, Keywords.ExitDo))
					line = _g1454._g1461(line) + Keywords.Break;
				break;

			case VbStatementKind.ExitWhile:
				if (!VBSyntaxConverter._g1756(ref line, ref state._g2149, state._g2137, VbBlockType.WhileBlock, Keywords.ExitWhile))
					line = _g1454._g1461(line) + Keywords.Break;
				break;

			case VbStatementKind.ExitTry:
				if (!VBSyntaxConverter._g1756(ref line, ref state._g2149, state._g2137, VbBlockType.TryBlock, Keywords.ExitTry))
					line = _g1454._g1461(line) + Keywords.Break;
				break;

			case VbStatementKind.ExitSelect:
				// When the innermost select has _g1844 set, an Exit Select right before Case, Case
				// Else or End Select is dropped, since the section ends there anyway. In any other
				// place it gets a note asking for manual conversion.
				if (state._g2136.Count > 0 && state._g2136.Peek()._g1844)
				{
					int nextLine = _g1036._g1068(lines, lineIndex + 1);
					if (nextLine > -1)
					{
						string next = lines[nextLine].TrimStart();
						if (_g1454._g1466(next, Keywords.Case, false, false) || _g1454._g1466(next, Keywords.CaseElse, false, false) || _g1454._g1466(next, Keywords.EndSelect, false, false))
						{
							skipLine = true;
							break;
						}
					}
					_g716._g732(ConversionNote.ExitSelectMustBeManuallyConverted);
				}
				else if (!VBSyntaxConverter._g1756(ref line, ref state._g2149, state._g2137, VbBlockType.SelectBlock, Keywords.ExitSelect))
					_g1454.Copyright_LorriVik_g1485(ref line, Keywords.ExitSelect, Keywords.Break, false, false, false);
				break;

			case VbStatementKind.ContinueFor:
				if (!VBSyntaxConverter._g1757(ref line, ref state.Copyright_LorriVik_g2150, state._g2137, VbBlockType.ForBlock, Keywords.ContinueFor))
					line = _g1454._g1461(line) + Keywords.Continue;
				break;

			case VbStatementKind.ContinueDo:
				if (!VBSyntaxConverter._g1757(ref line, ref state.Copyright_LorriVik_g2150, state._g2137, VbBlockType.DoBlock, Keywords.ContinueDo))
					line = _g1454._g1461(line) + Keywords.Continue;
				break;

			case VbStatementKind.ContinueWhile:
				if (!VBSyntaxConverter._g1757(ref line, ref state.Copyright_LorriVik_g2150, state._g2137, VbBlockType.WhileBlock, Keywords.ContinueWhile))
					line = _g1454._g1461(line) + Keywords.Continue;
				break;

			case VbStatementKind.Stop:
				line = _g1454._g1461(line) + "System.Diagnostics.Debugger.Break()";
				break;

			case VbStatementKind.Resume:
				_g716._g732(ConversionNote.ResumeStatementNotConverted);
				needsTerminator = false;
				break;

			case VbStatementKind.ResumeNext:
				_g716._g732(ConversionNote.ResumeNextStatementNotConverted);
				needsTerminator = false;
				break;

			case VbStatementKind.OnErrorResumeNext:
				_g716._g732(ConversionNote.OnErrorResumeNextStatementNotConverted);
				needsTerminator = false;
				break;

			case VbStatementKind.OnErrorGotoMinusOne:
				_g716._g732(ConversionNote.OnErrorGotoNegativeOneNotConverted);
				needsTerminator = false;
				break;

			case VbStatementKind.EndSelect:
				needsTerminator = false;
				line = _g1454._g1461(line) + "}";
				closedBlock = VbBlockType.SelectBlock;
				if (state._g2136.Count > 0)
				{
					// Closing the innermost select updates the trackers unless _g1850 is set, sets
					// closedSelect when neither _g1844 nor _g1850 is set, and sets continuesBlock
					// when _g1845 is set. The select is then popped.
					var select = state._g2136.Peek();
					if (!select.Copyright_LorriVik_g1850)
					{
						_g1318._g1322();
						if (state._g2151)
							Copyright_LorriVik_g1630._g1634();
					}
					if (!select._g1844)
					{
						if (!select.Copyright_LorriVik_g1850)
							closedSelect = true;
						if (select.Copyright_LorriVik_g1845)
							continuesBlock = true;
					}
					state._g2136.Pop();
				}
				break;

			case VbStatementKind.EndUsing:
				needsTerminator = false;
				line = _g1454._g1461(line) + "}";
				_g1318._g1322();
				closedBlock = VbBlockType.UsingBlock;
				break;

			case VbStatementKind.Try:
				line = _g1454._g1461(line) + Keywords.Try;
				opensBlock = true;
				needsTerminator = false;
				state.Copyright_LorriVik_g2160 = true;
				_g1318._g1321();
				if (state._g2151)
					Copyright_LorriVik_g1630._g1321(false);
				// The Try block is added to _g2137 so a later Exit Try can find it.
				state._g2137.Add(new BlockInfo(VbBlockType.TryBlock));
				break;

			case VbStatementKind.Finally:
				line = _g1454._g1461(line) + Keywords.Finally;
				continuesBlock = true;
				opensBlock = true;
				needsTerminator = false;
				// Finally closes the previous section and opens a new one, like Else.
				_g1318._g1322();
				_g1318._g1321();
				break;
		}
	}

	/// <summary>
	/// Adds a return at the end of a function, operator or getter when none was written. A stored
	/// return expression is returned unless the previous code line already returns, and it is
	/// cleared either way. If tracking is still on, a noted return of _g2004 is added, except when
	/// _g1996 is set and _g2001 names Task.
	/// </summary>
	private static void AppendMissingReturn(_g2133 state, List<string> lines, int lineIndex, StringBuilder output)
	{
		if (state._g2156.Length > 0)
		{
			int previousLine = _g1036.Copyright_LorriVik_g1070(lines, lineIndex - 1);
			if (!_g1454._g1466(lines[previousLine].Trim(), Keywords.Return, false, false))
			{
				output.Append(_g1454._g1459 + _g1454.Copyright_LorriVik_g1515(lines, lineIndex - 1) + Keywords.Return + " " + state._g2156 + ";");
				if (state._g2151)
					Copyright_LorriVik_g1630._g1632 = false;
			}
			state._g2156 = "";
		}

		if (state._g2151 && Copyright_LorriVik_g1630._g1632)
		{
			bool returnsTask = state._g2134._g1996 && (state._g2134._g2001 == "Task" || state._g2134._g2001 == "System.Threading.Tasks.Task");
			if (!returnsTask)
			{
				_g716._g733(output, ConversionNote.InsertedReturnStatement);
				output.Append(_g1454._g1459 + _g1454.Copyright_LorriVik_g1515(lines, lineIndex - 1) + Keywords.Return + " " + state._g2134._g2004 + ";");
				state._g2151 = false;
				Copyright_LorriVik_g1630._g1632 = false;
			}
		}
	}

	public static readonly HashSet<string> Copyright_LorriVik_g1325 = new HashSet<string> {
		"GetEnumerator", "GetHashCode", "MemberwiseClone", "GetType", "GetTypeCode", "ToString"
	};

	public static readonly HashSet<string> _g1326 = new HashSet<string> {
		"Clear", "Finalize"
	};

	/// <summary>
	/// Checked in this order by _g1338; only the first match gets a visibility keyword.
	/// </summary>
	private static readonly List<string> modifiers = new List<string>() { "Const", "WithEvents", "ReadOnly", "Shared", "Shadows" };
	/// <summary>
	/// Pairs each VB keyword, in the _g1454._g1474 form where given, with its C# keyword. It is
	/// read forwards in the mapping method above and backwards in _g686.
	/// </summary>
	private static readonly Dictionary<string, string> keywordMap = new Dictionary<string, string>() {
		{ _g1454._g1474(Keywords.Nothing), Keywords.Null },
		{ "Me", "this" },
		{ "MyBase", "base" },
		{ _g1454._g1474(Keywords.New), Keywords.New },
		{ _g1454._g1474(Keywords.True), Keywords.True },
		{ _g1454._g1474(Keywords.False), Keywords.False },
		{ _g1454._g1474(Keywords.Return), Keywords.Return }
	};
}
