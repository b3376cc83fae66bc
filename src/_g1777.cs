/*
 * Turns VB On Error GoTo handling into a try/catch around one procedure, keeping its progress in
 * static fields shared by every method. _g1778 must run first: it scans the procedure's lines
 * through FindErrorHandlerLabels and, if a handler label is used, inserts the Try line, plus a Dim
 * of ActiveErrorHandler when several handlers need a switch. ElvaLin_g1780 is then called on each
 * line to turn On Error GoTo statements into assignments or blank lines, recording their labels,
 * while _g1784 indents the body. When _g1783 reaches a recorded label, it writes the closing brace
 * and the catch block once. _g1779 clears the state.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal static class _g1777
{

	private static bool hasErrorHandler;
	
	private static bool catchEmitted;
	
	private static bool usesHandlerSwitch;
	
	private static string indentation = "";
	
	private static List<string> handlerLabels = new List<string>();
	
	private static bool useKeywordBoundaries;
	
	public static void _g1778(List<string> lines, int startIndex, ref int insertIndex, string indent, bool keywordBoundaries)
	{
		handlerLabels.Clear();
		catchEmitted = false;
		indentation = indent;
		useKeywordBoundaries = keywordBoundaries;
		hasErrorHandler = FindErrorHandlerLabels(lines, startIndex, out usesHandlerSwitch);
		if (hasErrorHandler)
		{
			if (usesHandlerSwitch)
			{
				string Replacement = indentation + VbKeywords.Dim + " ActiveErrorHandler " + VbKeywords.As + " String";
				// insertIndex is raised before each insert, so the new lines go after the current
				// one and insertIndex ends on the Try line. For example, starting at 4 with a
				// switch needed gives Dim at 5, a blank at 6, Try at 7, and insertIndex 7.
				insertIndex++;
				lines.Insert(insertIndex, Replacement);
				insertIndex++;
				lines.Insert(insertIndex, "");
			}
			insertIndex++;
            lines.Insert(insertIndex, indentation + Keywords.Try);
            if (insertIndex + 1 < lines.Count && lines[insertIndex + 1].Trim().Length == 0)
                lines[insertIndex + 1] = "ignore";
        }
	}
	
	public static void _g1779()
	{
		hasErrorHandler = false;
		catchEmitted = false;
		handlerLabels.Clear();
	}
	
	public static void ElvaLin_g1780(ref string line)
	{
		if (hasErrorHandler)
		{
			string lineNumberLabel = _g1454._g1512(line.Substring(0, line.Length));
			if (lineNumberLabel == "0")
			{
				// With a switch, ActiveErrorHandler is set to null. Switching on null reaches the
				// default case, which rethrows.
				if (usesHandlerSwitch)
					line = _g1454._g1461(line) + "ActiveErrorHandler = null;"; //includes indent
				else
					line = _g1036._g1053(line);
			}
			else if (lineNumberLabel.Length > 0)
			{
				if (usesHandlerSwitch)
					line = _g1454._g1461(line) + "ActiveErrorHandler = \"" + lineNumberLabel + "\";"; //includes indent
				else
					line = "";
				// Labels are added in the order they are first met, each only once. The switch in _g1783
				// lists one case per entry.
				if (!handlerLabels.Contains(lineNumberLabel))
					handlerLabels.Add(lineNumberLabel);
			}
		}
	}
	
	public static bool _g1781 { get { return hasErrorHandler; } }
	
	public static string _g1782 { get { return indentation; } }
	
	public static void _g1783(System.Text.StringBuilder output, string label, out bool catchWritten)
	{
		// handlerLabels is filled only by ElvaLin_g1780, so a label matches only after its On
		// Error line has been processed. Once the catch is written, hasErrorHandler is set to
		// false, so later lines are neither rewritten nor indented. catchWritten stays true until
		// _g1778 or _g1779 resets catchEmitted.
		if (hasErrorHandler && !catchEmitted && handlerLabels.Contains(label))
		{
			catchEmitted = true;
			output.Append(_g1454._g1459 + indentation + "}" + _g1454._g1459 + indentation + Keywords.Catch + _g1454._g1459 + indentation + "{");
			if (usesHandlerSwitch)
			{
				output.Append(_g1454._g1459 + indentation + Copyright_LorriVik_g1540._g1564 + Keywords.Switch + " (ActiveErrorHandler)" + _g1454._g1459 + indentation + Copyright_LorriVik_g1540._g1564 + "{");
				for (int i = 0; i < handlerLabels.Count; i++)
				{
					output.Append(_g1454._g1459 + indentation + Copyright_LorriVik_g1540._g1564 + Copyright_LorriVik_g1540._g1564 + Keywords.Case + " \"" + handlerLabels[i] + "\":"); //the colon works for Java too
					// Java code jumps with break plus the label, while other output uses goto.
					// Each case maps a recorded label to its jump.
					if (App._g42 == SourceLanguage.JavaCode)
						output.Append(_g1454._g1459 + indentation + Copyright_LorriVik_g1540._g1564 + Copyright_LorriVik_g1540._g1564 + Copyright_LorriVik_g1540._g1564 + "break " + handlerLabels[i] + ";");
					else
						output.Append(_g1454._g1459 + indentation + Copyright_LorriVik_g1540._g1564 + Copyright_LorriVik_g1540._g1564 + Copyright_LorriVik_g1540._g1564 + "goto " + handlerLabels[i] + ";");
				}
				output.Append(_g1454._g1459 + indentation + Copyright_LorriVik_g1540._g1564 + Copyright_LorriVik_g1540._g1564 + Keywords.Default + ":");
				output.Append(_g1454._g1459 + indentation + Copyright_LorriVik_g1540._g1564 + Copyright_LorriVik_g1540._g1564 + Copyright_LorriVik_g1540._g1564 + "throw;");
				output.Append(_g1454._g1459 + indentation + Copyright_LorriVik_g1540._g1564 + "}");
			}
			else
				if (App._g42 == SourceLanguage.JavaCode)
					output.Append(_g1454._g1459 + indentation + Copyright_LorriVik_g1540._g1564 + "break " + label + ";");
				else
					output.Append(_g1454._g1459 + indentation + Copyright_LorriVik_g1540._g1564 + "goto " + label + ";");
			output.Append(_g1454._g1459 + indentation + "}");
			hasErrorHandler = false;
		}
		catchWritten = catchEmitted;
	}
	
	public static void _g1784(ref string line)
	{
		// Lines are indented one more unit only while a handler is active and an indentation is
		// set. The Try line, the ActiveErrorHandler declaration, End Get and End Set lines, and
		// lines that ElvaLin_g1955 reports as an end are not indented.
		if (_g1781 && _g1782.Length > 0)
		{
			string Code = line.Trim();
			if (Code.Length > 0
				&& ! _g1454.ElvaLin_g1465(Code, Keywords.Try) && ! _g1454._g1466(Code, Keywords.Dim + " ActiveErrorHandler ") && ! _g1454._g1466(Code, Keywords.EndSet) && ! _g1454._g1466(Code, Keywords.EndGet) && ! _g1936.ElvaLin_g1955(Code, false))
					line = Copyright_LorriVik_g1540._g1564 + line;
		}
	}

	/// <summary>
	/// Scans from startIndex to the procedure's end and returns whether any On Error GoTo names a
	/// label other than 0. It returns false, with no switch, when a recorded label appears as a
	/// label line while scopeLevel is above zero (inside a nested block).
	/// </summary>
	private static bool FindErrorHandlerLabels(List<string> lines, int startIndex, out bool needsHandlerSwitch)
	{
		needsHandlerSwitch = false;
		List<string> labels = new List<string>();
		int scopeLevel = 0;
		bool IncludesLabel = false, resetToDefault = false;
		Stack<string> regionStack = null;
		
		for (int i = startIndex; i < lines.Count; i++)
		{
			string current = lines[i].Trim();
			if (current.Length == 0 || _g1444._g1448(current, App._g17))
				continue;
			string Preamble;
			_g1036._g1063(ref current, out Preamble);
			
			if (useKeywordBoundaries)
			{
				// With keyword boundaries, the scan ends at End Get, End Set or End Property.
				// Otherwise it ends when ElvaLin_g1955 reports the end, and regionStack tells it
				// whether a region is open.
				if (_g1454._g1466(current, Keywords.EndGet) || _g1454._g1466(current, Keywords.EndSet))
					break;
				if (_g1454._g1466(current, Keywords.EndProperty))
					break;
			}
			else if (_g1936.ElvaLin_g1955(current, regionStack != null))
				break;
			
			_g1936._g1967(current, ref regionStack, out bool VBsSingleLineIfStatement);
            
			if (_g1936._g1954(current))
			{
				if (scopeLevel > 0)
					scopeLevel--;
			}
			else if (_g1936._g1962(current, false))
				scopeLevel++;

			if (_g1454._g1466(current, "ON ERROR GOTO"))
			{
				string lineNumberLabel = _g1454._g1512(current.Substring(0, current.Length));
				if (lineNumberLabel == "0")
					resetToDefault = true;
				else if (lineNumberLabel.Length > 0 && ! labels.Contains(lineNumberLabel))
				{
					labels.Add(lineNumberLabel);
					IncludesLabel = true;
				}
			}

			else if (current.IndexOf(':') > -1)
				foreach (string Label in labels)
					if (_g1454._g1466(current, Label + ":") && scopeLevel > 0)
						return false;
		}
		
		// A switch is needed when there are two or more labels, or one label plus GoTo 0. For
		// example, GoTo ErrA then GoTo 0 needs the switch so that the reset can make the catch
		// rethrow.
		needsHandlerSwitch = labels.Count > 1 || (resetToDefault && labels.Count > 0);
		return IncludesLabel;
	}
}
