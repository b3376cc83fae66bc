/*
 * Rewrites comparison expressions in a string of generated code by searching the text and splicing
 * in new text. ElvaLin_g1775 goes through each operator in ElvaLin_m20 and turns a comparison
 * whose right operand is a string literal into a case-insensitive string.Equals or string.Compare
 * call, editing code in place. _g1776 adds a guard (X.HasValue && or X != null &&) in front of a
 * != comparison that has the named variable on either side, or in front of a negated !( ... ==
 * ...) test. It then moves the caller's start and end positions by the inserted length, so they
 * still point at the variable.
 */
using System;

internal static partial class VBSyntaxConverter
{
	private static readonly string[] _m6 = new string[] {"<=", ">=", "<", ">"};
	
	private static readonly char[] _m7 = new char[] {'%', '&', '#', '!', '@', '$'};
	
	/// <summary>
	/// Only a literal that follows the operator after exactly one space is matched. The span from
	/// the start of the left operand through the literal's closing quote is replaced.
	/// </summary>
	public static void ElvaLin_g1775(ref string code)
	{
		int index = -1, Subject_StartPosition, varEnd;
		string Left, Subject, Right;

		foreach (string Operator in ElvaLin_m20)
		{
			index = -1;
			// After a rewrite the search resumes just past the old operator position. The emitted
			// call puts ", " before the literal and " 0" after any operator, so the same
			// comparison cannot match again.
			while ((index = _g1454.ElvaLin_g1490(code, Operator + " \"", index + 1)) > -1)
			{
				// Returns at once when App._g21 is set, so code keeps only the rewrites made so
				// far.
				if (App._g21)
					return;

				Left = _g1036._g1076(code, index);
				// When no left operand is found, the match is left as it is and the search moves
				// on.
				if (Left.Length > 0)
				{
					Subject_StartPosition = _g1444._g1451(code, "\"", index);
					varEnd = StringTools.IndexOfClosingQuote(code, Subject_StartPosition);
					// A literal with no closing quote (varEnd of -1) is skipped.
					if (varEnd > -1)
					{
						if (varEnd + 1 >= code.Length || _g1454._g1506(code, varEnd + 1) != '.') //we don't want to convert methods, for instance: "Hello" == A_drawing.MyStringMethod(strTest)
						{
							// leftStart is where the left operand's text starts, found by
							// searching backward from just before the operator. For example, with
							// Left "n" in n < "b", the span becomes string.Compare(n, "b",
							// System.StringComparison.OrdinalIgnoreCase) < 0, and == becomes
							// string.Equals(n, "b", ...).
							int leftStart = _g1444._g1453(code, Left, index - 1);
							Subject = code.Substring(Subject_StartPosition, varEnd + 1 - Subject_StartPosition);
							if (Options.ConversionOptions.StrictConversionOfStringComparisons)
							{
								// When Options.ConversionOptions.StrictConversionOfStringComparisons is set, the left operand is passed through
								// _g2051._g2082 before it is placed in the call.
								Right = _g2051._g2082(Left.Trim(), false);
								if (Operator == "==")
									_g1454._g1484(ref code, leftStart, varEnd + 1 - leftStart, "string.Equals(" + Right + ", " + Subject + ", System.StringComparison.OrdinalIgnoreCase)");
								else if (Operator == "!=")
									_g1454._g1484(ref code, leftStart, varEnd + 1 - leftStart, "! string.Equals(" + Right + ", " + Subject + ", System.StringComparison.OrdinalIgnoreCase)");
								else
									_g1454._g1484(ref code, leftStart, varEnd + 1 - leftStart, "string.Compare(" + Right + ", " + Subject + ", System.StringComparison.OrdinalIgnoreCase) " + Operator + " 0");
							}
							else if (Operator == "==")
								_g1454._g1484(ref code, leftStart, varEnd + 1 - leftStart, "string.Equals(" + Left.Trim() + ", " + Subject + ", System.StringComparison.OrdinalIgnoreCase)");
							else if (Operator == "!=")
								_g1454._g1484(ref code, leftStart, varEnd + 1 - leftStart, "! string.Equals(" + Left.Trim() + ", " + Subject + ", System.StringComparison.OrdinalIgnoreCase)");
							else
								_g1454._g1484(ref code, leftStart, varEnd + 1 - leftStart, "string.Compare(" + Left.Trim() + ", " + Subject + ", System.StringComparison.OrdinalIgnoreCase) " + Operator + " 0");
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Each branch first checks that the text before the insertion point does not already end with
	/// the variable's guard, so calling this again on the same code adds nothing. Comparisons
	/// against _g2229.ElvaLin_g2415 get no guard.
	/// </summary>
	public static void _g1776(ref string code, string variableName, ref int variableStart, ref int variableEnd, bool isReferenceType = false)
	{
		// This branch handles the variable on the left of !=, as in x != 5, and the guard goes
		// right before the variable.
		if (variableEnd < code.Length && _g1444._g1448(code.Substring(variableEnd).TrimStart(), "!=")
			&& ! _g1444._g1449(code.Substring(0, variableStart).TrimEnd(), variableName + ".HasValue &&")
			&& ! _g1444._g1449(code.Substring(0, variableStart).TrimEnd(), variableName + " != " + _g2229.ElvaLin_g2415 + " &&")) //ensure not already changed
		{
			int opPosition = _g1444._g1451(code, "!=", variableEnd);
			int right = opPosition + "!=".Length;
			string value = _g1036._g1077(code, right - 1); //the comparison value
			if (value.Trim() != _g2229.ElvaLin_g2415) //ensure not comparison to null / nothing
			{
				string Replacement;
				if (isReferenceType)
					Replacement = variableName + " != null && ";
				else
					Replacement = variableName + ".HasValue && ";
				// The start and end are moved forward by the inserted length so they still cover
				// the variable after the insert.
				code = code.Insert(variableStart, Replacement);
				variableStart += Replacement.Length;
				variableEnd += Replacement.Length;
			}
		}
		else if (variableStart > 0 && _g1444._g1449(code.Substring(0, variableStart).TrimEnd(), "!=")) // This covers the other side
		{
			// This branch handles the variable on the right of !=. For example, a != x has its
			// left operand a found before the operator, and the guard goes before a, giving
			// x.HasValue && a != x.
			int opPosition = _g1444._g1453(code, "!=", variableStart);
			string value = _g1036._g1076(code, opPosition);
			if (value.Length > 0 && value.Trim() != _g2229.ElvaLin_g2415) //ensure not comparison to null / nothing
			{
				int leftStart = _g1444._g1453(code, value, opPosition);
				if (! _g1444._g1449(code.Substring(0, leftStart).TrimEnd(), variableName + ".HasValue &&") && ! _g1444._g1449(code.Substring(0, leftStart).TrimEnd(), variableName + " != " + _g2229.ElvaLin_g2415 + " &&"))
				{
					string Replacement;
					if (isReferenceType)
						Replacement = variableName + " != null && ";
					else
						Replacement = variableName + ".HasValue && ";
					code = code.Insert(leftStart, Replacement);
					variableStart += Replacement.Length;
					variableEnd += Replacement.Length;
				}
			}
		}
		else if (variableEnd < code.Length && _g1444._g1448(code.Substring(variableEnd).TrimStart(), "=="))
		{
			// Only a negated equality is guarded, as in !(x == 5), which becomes x.HasValue && !(x
			// == 5). Start is the last "!" before the variable.
			if (_g1444._g1449(code.Substring(0, variableStart).TrimEnd(), "! (") || _g1444._g1449(code.Substring(0, variableStart).TrimEnd(), "!("))
			{
				int Start = code.LastIndexOf("!", variableStart);
				if (!_g1444._g1449(code.Substring(0, Start).TrimEnd(), variableName + ".HasValue &&") && !_g1444._g1449(code.Substring(0, Start).TrimEnd(), variableName + " != " + _g2229.ElvaLin_g2415 + " &&"))
                {
					int opPosition = _g1444._g1451(code, "==", variableEnd);
					int right = opPosition + "==".Length;
					string value = _g1036._g1077(code, right - 1); //the comparison value
					if (value.Trim() != _g2229.ElvaLin_g2415) //ensure not comparison to null / nothing
					{
						string Replacement;
						if (isReferenceType)
							Replacement = variableName + " != null && ";
						else
							Replacement = variableName + ".HasValue && ";
						code = code.Insert(Start, Replacement);
						variableStart += Replacement.Length;
						variableEnd += Replacement.Length;
					}
                }
			}
		}
	}
	
	/// <summary>
	/// The operators are tried one after another. Because the search text is the operator plus a
	/// space and a quote, "&lt;" cannot match inside "&lt;= \"".
	/// </summary>
	private static System.Collections.Generic.List<string> ElvaLin_m20 = new System.Collections.Generic.List<string>() { "==", "!=", "<", "<=", ">", ">=" };
	
	private static readonly string[] _m11 = new string[] {"CBool", "CByte", "CChar", "CDate", "CDbl", "CDec", "CInt", "CLng", "CSByte", "CShort", "CSng", "CStr", "CUInt", "CULng", "CUShort"};
	
	private static readonly string[] _m12 = new string[] {"ToByte", "ToInt32", "ToInt64", "ToSByte", "ToInt16", "ToUInt32", "ToUInt64", "ToUInt16"};
	
	private static readonly System.Collections.Generic.List<string> _m14 = new System.Collections.Generic.List<string>() {"Convert.ToString", "System.Convert.ToString"};
	
	private static readonly System.Collections.Generic.List<string> ElvaLin_m15 = new System.Collections.Generic.List<string>() { "==", "<>" };
	
	private static readonly string[] _m18 = new string[] { Keywords.Function, Keywords.Sub };
}
