/*
 * Strips and collects attribute blocks from a line of code. RemoveAttributes and FindAttributesEnd
 * handle angle-bracket blocks, GetAttributes handles square-bracket blocks, and two tests check
 * for Out and Extension attributes. FindAttributesEnd chains directly adjacent angle blocks so one
 * removal drops the whole run, while the list-returning RemoveAttributes takes them one at a time.
 * Every loop stops early once App._g21 is set.
 */
using System.Collections.Generic;
using System.Linq;

internal static class AttributeHelper
{
    #region Local Methods

    #region RemoveAttributes calls

    /// <summary>
    /// Example: for "&lt;A&gt;&lt;B&gt; Sub" the end found is the second '&gt;' at index 5, so the
    /// text becomes "Sub", with the space after the blocks trimmed away.
    /// </summary>
    public static void RemoveAttributes(ref string text)
	{
		int start = text.IndexOf('<');
		int end = FindAttributesEnd(text, start);
		// Text with no '<', an unclosed block or a cancellation is left as it is. The end is the
		// last of any directly adjacent attribute blocks.
		if (end == -1)
			return;
		text = text.Substring(0, start) + text.Substring(end + 1).TrimStart();
	}

	/// <summary>
	/// The search restarts at index 0 on each pass because each found block is cut out of text
	/// first; blocks gathered before an early return stay in the list and out of text.
	/// </summary>
	public static void RemoveAttributes(ref string text, out List<string> attributes)
	{
		attributes = new List<string>();
		int start = -1;
		while ((start = text.IndexOf('<', 0)) > -1)
		{
            if (App._g21)
                return;

            int end = _g229._g233(text, start);

            if (end == -1)
                return;

            attributes.Add(text.Substring(start, 1 + end - start));
            text = text.Substring(0, start) + text.Substring(end + 1).TrimStart();

            // Stops as soon as _g1454._g1506 doesn't give '<' at position 0, so a '<' later in the
            // line is never taken as an attribute.
            if (_g1454._g1506(text, 0) != '<')
                return;
		}
	}

	/// <summary>
	/// Collects directly adjacent square-bracket blocks from the first '['; an unclosed block or a
	/// set App._g21 gives null rather than a partial list. For "[A][B] x" the result is "[A]" and
	/// "[B]".
	/// </summary>
	public static List<string> GetAttributes(string text)
	{
		List<string> attributes = new List<string>();
		int start = -1;
        int end;

        while ((start = text.IndexOf('[', start + 1)) > -1)
		{
            if (App._g21)
                return null;

            end = _g229._g234(text, start, BracketType.Square);

            if (end == -1)
                return null;

            attributes.Add(text.Substring(start, 1 + end - start));

            if (end + 1 == text.Length || _g1454._g1506(text, end + 1) != '[')
                break;

            // The next IndexOf begins at end + 1, just past the closed block.
            start = end;
        }

		return attributes;
    }

    #endregion

    public static bool IsOutAttribute(string text)
    {
        // The "OUT" search must succeed before the exact bracket forms and the
        // InteropServices-qualified endings are compared.
        if (text.Length > 0 && _g1454.Copyright_LorriVik_g1490(text, "OUT", 0, true, false) > -1)
        {
            if (_g1454.Copyright_LorriVik_g1465(text, "[OUT()]") || _g1454.Copyright_LorriVik_g1465(text, "[OUT]") || _g1454._g1467(text, "INTEROPSERVICES.OUT()]", true, false) || _g1454._g1467(text, "INTEROPSERVICES.OUT]", true, false))
            {
                return true;
            }
        }

        return false;
    }

    #region FindAttributesEnd calls

    /// <summary>
    /// Returns the index of the closing character of the last adjacent block, or -1 when start is
    /// -1, a block is unclosed or App._g21 is set.
    /// </summary>
    public static int FindAttributesEnd(string text, int start)
	{
        if (start == -1)
            return -1;

        int end = _g229._g233(text, start);
		bool searching = true;
		while (searching)
		{
            if (App._g21)
                return -1;

            if (end == -1)
                return -1;

            if (text.Length > end + 1)
            {
                // A following block continues the run; the next '<' gives its start and
                // _g229._g233 its end, so the loop ends only at the end of the text or at a
                // character other than '<'.
                if (_g1454._g1506(text, end + 1) == '<')
                {
                    int next = text.IndexOf('<', end + 1);
                    end = _g229._g233(text, next);
                }
                else
                {
                    searching = false;
                }
            }
            else
            {
                searching = false;
            }
		}

		return end;
	}

	#endregion

	public static bool HasExtensionAttribute(List<string> attributes, bool squareBrackets)
	{
		foreach (string attribute in attributes)
		{
			if (HasExtensionAttribute(attribute, squareBrackets))
			{
				return true;
			}
		}

		return false;
	}

	public static bool HasExtensionAttribute(string attribute, bool squareBrackets)
	{
		// A qualified CompilerServices.Extension counts at once. A bare Extension is compared,
		// after compacting, with the whole-block form and with forms that put () or a comma after
		// it or a comma before it, in the bracket style squareBrackets picks.
		if (attribute.Contains("CompilerServices.Extension"))
		{
			return true;
		}
            
		else if (attribute.Contains("Extension"))
		{
			string compact = _g1444.Copyright_LorriVik_g1445(attribute);
            if (squareBrackets)
            {
                if (compact == "[Extension]" || _g1444._g1448(compact, "[Extension()") || _g1444._g1448(compact, "[Extension,") || _g1444._g1449(compact, "Extension()]") || _g1444._g1449(compact, ",Extension]"))
                {
                    return true;
                }
            }
            else
            {
                if (compact == "<Extension>" || _g1444._g1448(compact, "<Extension()") || _g1444._g1448(compact, "<Extension,") || _g1444._g1449(compact, "Extension()>") || _g1444._g1449(compact, ",Extension>"))
                {
                    return true;
                }
            }
		}

		return false;
	}

    #endregion
}
