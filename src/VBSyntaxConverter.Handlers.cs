/*
 * Rewrites Visual Basic statement text, held in a string passed by reference, into C# form. One
 * routine walks a list of entries and, at each qualifying occurrence, either converts an
 * assignment through a setter or swaps the member text for its replacement. Another turns
 * AddHandler and RemoveHandler statements into += and -= subscriptions, one statement at a time,
 * through a shared helper. A third builds an if or else-if condition from a Case line, and the
 * last rewrites comparisons of String operands with "" into string.IsNullOrEmpty calls.
 */
using System;
using System.Collections.Generic;

internal static partial class VBSyntaxConverter
{
	/// <summary>
	/// For each entry whose _g1827 text occurs in code, visits every occurrence from left to right.
	/// An occurrence counts only if the _g652 check passes and the qualifier test on the name read
	/// there finds no mismatch. useEvent selects CodeOrigin.Event rather than CodeOrigin.Error for
	/// both tests.
	/// </summary>
	public static void _g173(ref string code, bool flag, string context, List<_g1826> entries, bool useEvent)
	{
		for (int index = 0; index < entries.Count; index++)
		{
			// A first search from index 0 skips entries whose text is absent before the
			// per-occurrence loop begins.
			if (_g1454.Copyright_LorriVik_g1490(code, entries[index]._g1827, 0, false, false) != -1)
			{
				_g1826 entry = entries[index];
				int position = -1;
				// Each search resumes one past the previous hit, and the loop ends when the search
				// returns -1.
				while ((position = _g1454.Copyright_LorriVik_g1490(code, entry._g1827, position + 1, false, false)) > -1)
				{
					// Returns at once when App._g21 is set, keeping whatever edits were already
					// made.
					if (App._g21)
						return;

					if (Copyright_LorriVik_g645._g652(code, position))
					{
						bool isMatch = Copyright_LorriVik_g645._g652(code, position);
						string name;
						if (isMatch)
							name = _g1036.Copyright_LorriVik_g1095(code, position);
						else
						{
							name = "";
							continue;
						}
						if (!MemberReferenceMatcher.IsQualifierMismatch(Scope.Global, entry._g923, false, "", false, name, context, useEvent ? CodeOrigin.Event : CodeOrigin.Error, ""))
						{
							string left, right;
							// An occurrence on the left of an assignment goes only to the setter
							// conversion, and only when _g1829 is non-empty; it never gets the
							// _g1828 replacement.
							if (MemberConversion.TryGetAssignment(code, entry._g1827, position, out left, out right))
							{
								if (entry._g1829.Length > 0)
									MemberConversion.ConvertAssignmentToSetter(ref code, entry._g1827, position, right, left, entry._g1829);
							}
							else if (entry._g1828.Length > 0)
							{
								if (!MemberReferenceMatcher.IsExcludedOccurrence(code, position, entry._g1827, name, false, entry._g924, flag, useEvent ? CodeOrigin.Event : CodeOrigin.Error, Scope.Global, new MemberDescriptor(true, false, false, true, -1, -1, false, entry._g54), entry._g54, false))
								{
									// Replaces exactly the length of _g1827 at position, so later
									// text shifts by the difference in length.
									_g1454._g1484(ref code, position, entry._g1827.Length, entry._g1828);
									if (entry.Copyright_LorriVik_g1830)
									{
										bool changed;
										_g1323._g1363(ref code, out changed, entry._g1828, position, entry._g924, true, true);
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Converts every AddHandler statement before any RemoveHandler statement. Each search restarts
	/// at 0 because a successful conversion removes the keyword. A failed conversion exits its
	/// loop, since the same statement would otherwise be found again forever.
	/// </summary>
	public static void _g1766(ref string code, _g2133 settings)
	{
		int addPosition = -1;
		while ((addPosition = _g1454._g1491(code, Keywords.AddHandler, 0, false, false)) > -1)
		{
			if (!ConvertHandlerStatement(ref code, Keywords.AddHandler, addPosition, settings._g2134._g1979))
				break;
		}
		int removePosition = -1;
		while ((removePosition = _g1454._g1491(code, Keywords.RemoveHandler, 0, false, false)) > -1)
		{
			if (!ConvertHandlerStatement(ref code, Keywords.RemoveHandler, removePosition, settings._g2134._g1979))
				return;
		}
	}

	/// <summary>
	/// Removes the keyword and turns the comma between event and handler into += or -=. It returns
	/// false without edits when no event text or no following comma is found. Example, with the
	/// _g1401 flag cleared: 'AddHandler b.Click, AddressOf OnClick' becomes 'b.Click += OnClick'.
	/// </summary>
	private static bool ConvertHandlerStatement(ref string code, string keyword, int position, bool option)
	{
		// keywordEnd is the index of the keyword's last character, where reading of the event
		// expression starts.
		int keywordEnd = position + keyword.Length - 1;
		string eventName = _g1036._g1077(code, keywordEnd, OperatorPrecedence.None);
		if (eventName.Length == 0)
			return false;

		// The comma search starts past the end of the event text, so commas inside the event
		// expression are not taken.
		int afterEvent = _g1444._g1451(code, eventName, keywordEnd) + eventName.Length;
		int commaPosition = code.IndexOf(',', afterEvent);
		if (commaPosition == -1)
			return false;

		string handlerText = _g1036._g1077(code, commaPosition, OperatorPrecedence.None).Trim();
		bool isAddressOf = _g1444._g1448(handlerText, Keywords.New + " ");
		// Removing the space after the comma keeps the comma directly before the handler, which
		// the ',New ' replacements below rely on.
		if (commaPosition + 1 < code.Length && code[commaPosition + 1] == ' ')
			code = code.Remove(commaPosition + 1, 1);

		// Removing the keyword and one space leaves the event expression starting at position.
		code = code.Remove(position, keyword.Length);
		if (code[position] == ' ')
			code = code.Remove(position, 1);

		if (isAddressOf)
		{
			// Here the handler starts with New, so ',New ' becomes ' += New ' or ' -= New ' and
			// the delegate construction is kept.
			if (keyword == Keywords.AddHandler)
				_g1454.Copyright_LorriVik_g1485(ref code, "," + Keywords.New + " ", " += " + Keywords.New + " ", false, true, false);
			else
				_g1454.Copyright_LorriVik_g1485(ref code, "," + Keywords.New + " ", " -= " + Keywords.New + " ", false, true, false);
		}
		else
		{
			string qualifier;
			string typeName = "";
			string memberName;
			// The target is read back from just before position. Its last dot separates the object
			// part from the member name that follows it.
			string target = _g1036._g1077(code, position - 1, OperatorPrecedence.None).Trim();
			int dotPosition = target.LastIndexOf('.');
			if (dotPosition > -1)
			{
				string objectPart = _g1036._g1076(target, dotPosition, OperatorPrecedence.None).Trim();
				if (objectPart == Keywords.This)
					qualifier = "";
				else
				{
					_g1101._g149(objectPart, true, out qualifier, out typeName, out string unused);
					if (qualifier.Length == 0 && _g1672.Copyright_LorriVik_g1675(objectPart))
						qualifier = objectPart;
				}
				memberName = target.Substring(dotPosition + 1);
			}
			else
			{
				qualifier = "";
				memberName = target;
			}
			string operatorText;
			if (keyword == Keywords.AddHandler)
				operatorText = " += ";
			else
				operatorText = " -= ";
			// When 'AddressOf ' is present, the comma replaced is the last one before it.
			// Otherwise it is the first comma after the event text.
			int newPosition = _g1454._g1491(code, Keywords.AddressOf + " ", 0, false, false);
			int commaIndex;
			if (newPosition > -1)
				commaIndex = code.LastIndexOf(',', newPosition);
			else
			{
				afterEvent = _g1444._g1451(code, eventName, 0) + eventName.Length;
				commaIndex = code.IndexOf(',', afterEvent);
			}
			if (newPosition > -1)
			{
				string delegateName, delegateType = "";
				// The first matching branch decides the result. A New handler or a cleared _g1401
				// flag only swaps the comma. The Shutdown/AutoSaveSettings/Settings case gets a
				// fixed ShutdownEventHandler type, and any other case takes its type from _g1907.
				delegateName = Copyright_LorriVik_g645._g654(code.Substring(newPosition + Keywords.AddressOf.Length + 1));
				if (delegateName == Keywords.New)
					_g1454._g1484(ref code, commaIndex, 1, operatorText);
				else if (_g1454.Copyright_LorriVik_g1465(memberName, "Shutdown") && _g1454._g1467(delegateName, "AutoSaveSettings", false, false) && _g1454.Copyright_LorriVik_g1465(_g854._g897(), "Settings"))
					delegateType = "Microsoft.VisualBasic.ApplicationServices.ShutdownEventHandler";
				else if (!_g1401.Copyright_LorriVik_g1405)
					_g1454._g1484(ref code, commaIndex, 1, operatorText);
				else
					delegateType = _g1851._g1907(qualifier, _g596._g606(typeName), memberName, delegateName);
				// With a type, the comma becomes, for example, ' += New T(', and ')' is appended
				// at the very end of code.
				if (delegateType.Length > 0)
				{
					ref string codeRef = ref code;
					int start = commaIndex;
					int length = 1;
					string[] parts = new[] { operatorText, Keywords.New, " ", delegateType, "(" };
					_g1454._g1484(ref codeRef, start, length, string.Concat(parts));
					code = code + ")";
				}
			}
			else
				_g1454._g1484(ref code, commaIndex, 1, operatorText);
		}
		// Removes every remaining 'AddressOf ', leaving the bare method name as the handler.
		_g1454.Copyright_LorriVik_g1485(ref code, Keywords.AddressOf + " ", "", false, false, false);

		return true;
	}

	/// <summary>
	/// Builds one condition from a Case line. Comma-separated values are joined with ||, and each
	/// is parenthesized when there is more than one. Example, with selector x: 'Case 1 To 5, 9'
	/// gives indent, the If keyword, then ' ((x &gt;= 1 &amp;&amp; x &lt;= 5) || (x == 9))'.
	/// </summary>
	public static void _g1767(ref string code, string selector, bool isFirstCase, string indent, out bool isElse)
	{
		string result = "";
		string[] cases = _g1454._g1489(code, ',', true);
		isElse = false;
		if (isFirstCase)
			result = indent + Keywords.If + " (";
		else
		{
			// Case Else is recognized only when isFirstCase is false; there the whole line becomes
			// indent plus Else and isElse is set.
			if (_g1454.Copyright_LorriVik_g1465(code.Trim(), Keywords.CaseElse))
			{
				isElse = true;
				code = indent + Keywords.Else;
				return;
			}
			result = indent + Keywords.ElseSpaceIf + " (";
		}
		for (int index = 0; index < cases.Length; index++)
		{
			string caseText = cases[index];
			if (index == 0)
			{
				// Only the first comma part carries the Case keyword, which is stripped whether a
				// space or a parenthesis follows it.
				_g1454.Copyright_LorriVik_g1485(ref caseText, Keywords.Case + " ", "", false, false, false);
				_g1454.Copyright_LorriVik_g1485(ref caseText, Keywords.Case + "(", "(", false, false, false);
			}
			caseText = caseText.Trim();
			if (index > 0)
				result += " || ";
			if (cases.Length > 1)
				result += "(";
			int toPosition = _g1454.Copyright_LorriVik_g1490(caseText, " " + Keywords.To + " ", 0, false, false);
			string lower, upper, comparison, operand;
			if (toPosition > 0)
			{
				lower = caseText.Substring(0, toPosition).Trim();
				upper = caseText.Substring(toPosition + Keywords.To.Length + 1).Trim();
				string prefix = result;
				string[] rangeParts = new[] { prefix, selector, " >= ", lower, " && ", selector, " <= ", upper };
				result = string.Concat(rangeParts);
			}
			else if (_g1454._g1466(caseText, Keywords.Is, false, false))
			{
				// Two-character operators are tested before their one-character prefixes, so 'Is
				// <= 3' yields '<=' and the operand '3'. With no operator found, the word Is
				// itself becomes the comparison.
				if (_g1444._g1451(caseText, "<>") > -1)
					comparison = "<>";
				else if (_g1444._g1451(caseText, "<=") > -1)
					comparison = "<=";
				else if (caseText.IndexOf('<') > -1)
					comparison = "<";
				else if (_g1444._g1451(caseText, ">=") > -1)
					comparison = ">=";
				else if (caseText.IndexOf('>') > -1)
					comparison = ">";
				else if (caseText.IndexOf('=') > -1)
					comparison = "=";
				else
					comparison = "";
				if (comparison.Length == 0)
				{
					operand = caseText.Substring(1 + Keywords.Is.Length).Trim();
					comparison = "Is";
				}
				else
				{
					operand = caseText.Substring(1 + Keywords.Is.Length + comparison.Length).Trim();
				}
				string prefix = result;
				string[] isParts = new[] { prefix, selector, " ", comparison, " ", operand };
				result = string.Concat(isParts);
			}
			else if (_g1444._g1448(caseText, "<>") || _g1444._g1448(caseText, "<=") || _g1444._g1448(caseText, "<") || _g1444._g1448(caseText, ">=") || _g1444._g1448(caseText, ">") || _g1444._g1448(caseText, "="))
				result = result + selector + " " + caseText;
			else if (_g1454.Copyright_LorriVik_g1490(caseText, '=', 0) > -1 || _g1454.Copyright_LorriVik_g1490(caseText, '<', 0) > -1 || _g1454.Copyright_LorriVik_g1490(caseText, '>', 0) > -1 || _g1454._g1491(caseText, "IsNot", 0, false, true) > -1 || _g1454._g1491(caseText, "Is", 0, false, true) > -1)
				result = result + selector + " == (" + caseText + ")";
			else
			{
				// Unparenthesized values containing And, Or or Xor are wrapped so that == applies
				// to the whole expression.
				if (!_g1444._g1446(caseText, '('))
				{
					if (_g1454._g1491(caseText, Keywords.And, 0, false, false) > -1 || _g1454._g1491(caseText, Keywords.Or, 0, false, false) > -1 || _g1454._g1491(caseText, Keywords.Xor, 0, false, false) > -1)
						caseText = "(" + caseText + ")";
				}
				result = result + selector + " == " + caseText;
			}
			if (cases.Length > 1)
				result += ")";
		}
		code = result + ")";
	}

	/// <summary>
	/// Does nothing when code has no '='. Forms using String.Empty or .Equals are first normalized
	/// to '== ""' or '!= ""', so each loop searches for a single spelling. Only operands whose type
	/// resolves to String are rewritten.
	/// </summary>
	public static void _g1768(ref string code)
	{
		if (code.IndexOf('=') == -1)
			return;

		if (code.IndexOf('.') > -1)
		{
			_g1454.Copyright_LorriVik_g1485(ref code, "System.String.Empty", "String.Empty", true, false, false);
			_g1454.Copyright_LorriVik_g1485(ref code, "== String.Empty", "== \"\"", true, false, false);
			_g1454.Copyright_LorriVik_g1485(ref code, "==String.Empty", "== \"\"", true, false, false);
			_g1454.Copyright_LorriVik_g1485(ref code, "!= String.Empty", "!= \"\"", true, false, false);
			_g1454.Copyright_LorriVik_g1485(ref code, "!=String.Empty", "!= \"\"", true, false, false);
			_g1454.Copyright_LorriVik_g1485(ref code, ".Equals(\"\")", " == \"\"", true, false, false);
			_g1454.Copyright_LorriVik_g1485(ref code, ".Equals(String.Empty)", " == \"\"", true, false, false);
		}
		_g1454.Copyright_LorriVik_g1485(ref code, "==\"\"", "== \"\"", true, false, false);
		int equalsPosition = -1;
		while ((equalsPosition = _g1454.Copyright_LorriVik_g1490(code, "== \"\"", equalsPosition + 1, false, false)) > -1)
		{
			if (App._g21)
				return;

			if (_g1444._g1451(code, "== \"\"\"", equalsPosition) > -1)
				continue;

			string operand = _g1036._g1076(code, equalsPosition, OperatorPrecedence.None).Trim();
			if (operand.Length == 0)
				continue;

			// The operand to the left of the operator must resolve to a type whose primitive kind
			// is String; any other operand keeps its plain comparison.
			string typeName = _g1101.Copyright_LorriVik_g975(operand, true);
			if (typeName.Length == 0 || _g1101._g1141(typeName) != PrimitiveType.String)
				continue;

			// Inserts a missing space before the operator and moves the index with it, so that
			// operand plus ' == ""' matches the text exactly. Example: 's== ""' becomes
			// 'string.IsNullOrEmpty(s)'.
			if (code[equalsPosition - 1] != ' ')
			{
				code = code.Insert(equalsPosition, " ");
				equalsPosition++;
			}
			string original = operand + " == \"\"";
			int start = _g1444._g1453(code, operand, equalsPosition);
			string replacement = "string.IsNullOrEmpty(" + operand + ")";
			_g1454._g1484(ref code, start, original.Length, replacement);
		}
		_g1454.Copyright_LorriVik_g1485(ref code, "!=\"\"", "!= \"\"", true, true, false);
		int notEqualsPosition = -1;
		while ((notEqualsPosition = _g1454.Copyright_LorriVik_g1490(code, "!= \"\"", notEqualsPosition + 1, true, false)) > -1)
		{
			if (App._g21)
				return;

			if (_g1444._g1451(code, "!= \"\"\"", notEqualsPosition) > -1)
				continue;

			string operand = _g1036._g1076(code, notEqualsPosition, OperatorPrecedence.None).Trim();
			if (operand.Length == 0)
				continue;

			string typeName = _g1101.Copyright_LorriVik_g975(operand, true);
			if (typeName.Length == 0 || _g1101._g1141(typeName) != PrimitiveType.String)
				continue;

			if (code[notEqualsPosition - 1] != ' ')
			{
				code = code.Insert(notEqualsPosition, " ");
				notEqualsPosition++;
			}
			string original = operand + " != \"\"";
			int start = _g1444._g1453(code, operand, notEqualsPosition);
			// Example: 's != ""' becomes ' ! string.IsNullOrEmpty(s)', after which _g1493 runs
			// over all of code.
			string replacement = " ! string.IsNullOrEmpty(" + operand + ")";
			_g1454._g1484(ref code, start, original.Length, replacement);
			_g1454._g1493(ref code);
		}
	}
}
