/*
 * Joins lines of text into one string, opening a #if directive whenever the condition taken from a
 * line's _g914 block changes and closing it with #endif. Each run of lines that share a non-empty
 * condition ends up inside one #if/#endif pair.
 */
using System.Collections.Generic;

internal class ConditionalLine
{
	private readonly string _text;
	private readonly string _condition;
	

	public ConditionalLine(string text, _g914 block)
	{
		_text = text;
		_condition = block.Condition;
	}


	public static string Join(List<ConditionalLine> lines)
	{
		string priorConstraint = "";
		string result = "";

		for (int i = 0; i < lines.Count; i++)
		{
			// Example: with conditions "", "A", "A", "" the output is line, #if A, line, line,
			// #endif, line. Every line's text is prefixed with a CRLF, so the result starts with a
			// line break.
			if (lines[i]._condition != priorConstraint)
			{
				if (priorConstraint.Length > 0)
					result += "\r\n#endif";

				if (lines[i]._condition.Length > 0)
					result += "\r\n#if " + lines[i]._condition;
			}

			priorConstraint = lines[i]._condition;
			result += "\r\n" + lines[i]._text;
		}

		if (priorConstraint.Length > 0)
			result += "\r\n#endif";

		return result;
	}
}
