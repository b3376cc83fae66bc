/*
 * Reads a Visual Basic declaration header line. Parse finds the parameter bracket, stepping past a
 * leading "(Of ...)" type list, splits its contents on commas with VbText.Split and hands each
 * piece to ParseParameter. ParseParameter strips an attribute and the leading modifiers, then
 * splits off the default value and the type. Unless skipReturnType is set, Parse then takes the
 * text after the first As past the closing bracket, cut short at Implements or Handles. Nothing is
 * shared between calls; every result comes back through the out parameters.
 */
using System.Collections.Generic;

/// <summary>
/// Reads the parameter list and return type of a declaration header.
/// </summary>
internal static partial class Signatures
{
    /// <summary>
    /// Reads the header's parameters: parameterCount is their number, requiredCount the number
    /// before the first Optional or ParamArray one. returnType is the type after the closing
    /// bracket's As ("" when there is none, or when skipReturnType is set because the caller reads
    /// it itself); isFunction tells whether the header declares a Function.
    /// </summary>
    public static void Parse(string line, bool skipReturnType, out bool isFunction, out string returnType, out int parameterCount, out int requiredCount, out List<ParameterDetail> parameters, out bool hasParamArray)
    {
        isFunction = VbText.FindKeyword(line, Keywords.Function, 0, false, false) > -1;
        returnType = "";
        parameterCount = 0;
        requiredCount = 0;
        parameters = new List<ParameterDetail>();
        hasParamArray = false;

        // The parameter list is the first bracket, or the one after an "(Of ...)" list.
        int open = VbText.Find(line, '(', 0);
        // For "Function F(Of T)(x As T) As T", open first lands on "(Of T)" and then moves to "(x
        // As T)". If no bracket follows the type list, open becomes -1 and no parameters are read.
        if (open > -1 && VbText.Find(line, "(Of ", open, false, false) == open)
        {
            int typeListEnd = Brackets.FindClosing(line, open, BracketType.Round);
            open = typeListEnd > -1 && VbText.CharAt(line, typeListEnd + 1) == '(' ? line.IndexOf('(', typeListEnd + 1) : -1;
        }

        // With no closing bracket, close stays -1, both counts stay 0 and the As search starts at
        // 0.
        int close = open > -1 ? Brackets.FindClosing(line, open, BracketType.Round) : -1;
        if (close > -1)
        {
            string list = line.Substring(open + 1, close - open - 1);
            // Empty brackets "()" give zero parameters rather than one blank part.
            if (list.Trim().Length > 0)
            {
                bool optionalSeen = false;
                foreach (string part in VbText.Split(list, ',', false))
                {
                    ParameterDetail parameter = ParseParameter(part);
                    parameters.Add(parameter);
                    parameterCount++;
                    hasParamArray |= parameter.IsParamArray;
                    // Once an Optional or ParamArray parameter is seen, no later one counts as
                    // required. For "(a, Optional b = 1, c)", parameterCount is 3 and
                    // requiredCount is 1.
                    optionalSeen |= parameter.IsOptional || parameter.IsParamArray;
                    if (!optionalSeen)
                        requiredCount++;
                }
            }
        }

        if (skipReturnType)
            return;

        // Searching past the closing bracket keeps a parameter's As from being read as the return
        // type.
        int asPosition = VbText.FindKeyword(line, Keywords.As, close > -1 ? close + 1 : 0, false, false);
        if (asPosition > -1)
        {
            returnType = line.Substring(asPosition + Keywords.As.Length).Trim();
            // For "Function F() As Integer Implements I.F", returnType becomes "Integer".
            foreach (string clause in new[] { Keywords.Implements, Keywords.Handles })
            {
                int clausePosition = VbText.FindKeyword(returnType, clause, 0, false, false);
                if (clausePosition > -1)
                    returnType = returnType.Substring(0, clausePosition).Trim();
            }
        }
    }

    private static ParameterDetail ParseParameter(string text)
    {
        text = text.Trim();
        if (LineModifiers.StartsWithAttribute(text))
            text = text.Substring(Brackets.FindClosing(text, 0, BracketType.Angle) + 1).Trim();

        bool isByRef = false, isOptional = false, isParamArray = false;
        string word;
        // Modifiers are peeled off as leading words until the text is empty or a word is not one
        // of them. ByVal is consumed but sets no flag.
        while ((word = text.Split(' ')[0]).Length > 0)
        {
            if (VbText.EqualsIgnoreCase(word, Keywords.ByRef))
                isByRef = true;
            else if (VbText.EqualsIgnoreCase(word, Keywords.Optional))
                isOptional = true;
            else if (VbText.EqualsIgnoreCase(word, Keywords.ParamArray))
                isParamArray = true;
            else if (!VbText.EqualsIgnoreCase(word, Keywords.ByVal))
                break;
            text = text.Substring(word.Length).TrimStart();
        }

        string defaultValue = "";
        // The default value is split off before As, so for "Optional x As Integer = 5" the default
        // is "5" and the type is "Integer", not "Integer = 5".
        int equalsPosition = VbText.Find(text, '=', 0);
        if (equalsPosition > -1)
        {
            defaultValue = text.Substring(equalsPosition + 1).Trim();
            text = text.Substring(0, equalsPosition).Trim();
        }

        string typeName = "";
        int asPosition = VbText.FindKeyword(text, Keywords.As, 0, false, false);
        if (asPosition > -1)
        {
            typeName = text.Substring(asPosition + Keywords.As.Length).Trim();
            text = text.Substring(0, asPosition).Trim();
        }

        // The name is whatever remains before As, so "arr() As String" gives the name "arr()".
        return new ParameterDetail(text, typeName, isByRef, isOptional, isParamArray, defaultValue);
    }
}
