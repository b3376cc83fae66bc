using System.Collections.Generic;

/// <summary>Reads method calls in a line and tells whether a call fits a method's parameters.</summary>
internal static class MethodMatcher
{
	/// <summary>
	/// Reads the call of methodName whose name stands at callIndex: its argument text and the
	/// positions of its parentheses, and the text after the call.
	/// </summary>
	public static bool TryParseCall(string line, string methodName, int callIndex, bool isExtensionMethod, out string arguments, out int argumentsStart, out int argumentsEnd, out string remainder)
	{
		arguments = "";
		argumentsEnd = -1;
		remainder = "";
		argumentsStart = StringTools.IndexOfText(line, '(', callIndex + methodName.Length);
		if (argumentsStart == -1 || line.Substring(callIndex + methodName.Length, argumentsStart - callIndex - methodName.Length).Trim().Length > 0)
		{
			return false;
		}
		argumentsEnd = Brackets.IndexOfClosingParenthesis(line, argumentsStart);
		if (argumentsEnd == -1)
		{
			return false;
		}
		arguments = Brackets.GetInnerText(line, argumentsStart, argumentsEnd);
		remainder = line.Substring(argumentsEnd + 1);
		return true;
	}

	/// <summary>
	/// True when the call's arguments fit the method's parameters: at least the parameters without
	/// a default, at most all of them (any number for a ParamArray); an extension method is called
	/// without its first parameter.
	/// </summary>
	public static bool IsCallMatch(string line, string methodName, int callIndex, Scope scope, bool isMethod, bool isStatic, bool isReadOnly, string returnType, string arguments, string currentTypeName, bool isExtensionMethod, bool isQualified, CodeOrigin origin, List<ParameterRecord> parameters, bool isIndexer, bool isDelegateCall, bool isLateBound, bool isGenericType)
	{
		int argumentCount = arguments.Trim().Length == 0 ? 0 : StringTools.Split(arguments, ',', false).Length;
		int first = isExtensionMethod ? 1 : 0;
		int required = 0;
		bool hasParamArray = false;
		for (int i = first; i < parameters.Count; i++)
		{
			if (parameters[i].IsParamArray)
			{
				hasParamArray = true;
			}
			else if (!parameters[i].IsOptional)
			{
				required++;
			}
		}
		return argumentCount >= required && (hasParamArray || argumentCount <= parameters.Count - first);
	}
}
