using System.Collections.Generic;

/// <summary>
/// The state the statement rewriters keep while one method (or property) of a type is
/// converted: the method being converted, the open blocks, the label counters and the text
/// held back until a header is complete.
/// </summary>
internal class _g2133
{
	/// <summary>The method being converted.</summary>
	public MethodContext _g2134 = new MethodContext();
	/// <summary>The types being converted, innermost on top.</summary>
	public Stack<ConvertedTypeEntry> Copyright_LorriVik_g2135 = new Stack<ConvertedTypeEntry>();
	/// <summary>The Select blocks that are open, innermost on top.</summary>
	public Stack<SelectInfo> _g2136 = new Stack<SelectInfo>();
	/// <summary>The blocks that are open, outermost first.</summary>
	public List<BlockInfo> _g2137 = new List<BlockInfo>();
	/// <summary>The local variables declared in the method.</summary>
	public List<string> _g2138 = new List<string>();
	/// <summary>The labels of the method.</summary>
	public List<string> _g2139 = new List<string>();
	/// <summary>The copies of captured loop variables ("ignore" for a loop without one), innermost on top.</summary>
	public Stack<string> Copyright_LorriVik_g2140 = new Stack<string>();
	/// <summary>The local functions (lambdas) of the method.</summary>
	public List<string> _g2142 = new List<string>();
	/// <summary>The enclosing methods of a multi-line lambda being converted, innermost on top.</summary>
	public Stack<MethodContext> _g2144 = new Stack<MethodContext>();
	/// <summary>A type header is being buffered.</summary>
	public bool Copyright_LorriVik_g2145;
	/// <summary>Inside a type (cleared at its end).</summary>
	public bool _g2147;
	/// <summary>The number of Exit labels handed out.</summary>
	public int _g2149;
	/// <summary>The number of Continue labels handed out.</summary>
	public int Copyright_LorriVik_g2150;
	/// <summary>A property getter without a Yield is being converted.</summary>
	public bool _g2151;
	/// <summary>A method header is being buffered.</summary>
	public bool _g2152;
	/// <summary>Inside an Enum.</summary>
	public bool _g2153;
	/// <summary>The underlying type of the Enum.</summary>
	public PrimitiveType _g2154;
	/// <summary>An interface member header is being buffered.</summary>
	public bool Copyright_LorriVik_g2155;
	/// <summary>The variable that holds the function's return value, or "".</summary>
	public string _g2156 = "";
	/// <summary>A statement to put at the start of the next accessor body, or "".</summary>
	public string _g2157 = "";
	/// <summary>The method is dropped from the output.</summary>
	public bool _g2158;
	/// <summary>The method is dropped from the output because its type is.</summary>
	public bool _g2159;
	/// <summary>Inside a property accessor (Get or Set) or a Try block.</summary>
	public bool Copyright_LorriVik_g2160;
	/// <summary>Inside a custom event.</summary>
	public bool _g2161;
	/// <summary>Lines held back while a header is buffered.</summary>
	public string _g2164 = "";
	/// <summary>A comment held back for the line that opens the brace.</summary>
	public string Copyright_LorriVik_g2165 = "";
	/// <summary>The number of statements written in the method.</summary>
	public int _g2166;
	/// <summary>The opening brace of a deferred block is still to be written.</summary>
	public bool _g2174;
	/// <summary>The property being converted.</summary>
	public _g2442 _g2176 = new _g2442();
}

/// <summary>A type being converted, as the per-method state keeps it.</summary>
internal class ConvertedTypeEntry
{
	/// <summary>The name of the type's base type, or "".</summary>
	public string _g1608 = "";
}

/// <summary>
/// The method, property or operator being converted: what kind it is, its result type, the
/// state of its accessors and the setter text split off a parameterized property.
/// </summary>
internal partial class MethodContext
{
	/// <summary>The name.</summary>
	public string _g1823 = "";
	/// <summary>A Function (it returns a value).</summary>
	public bool _g58;
	/// <summary>A property.</summary>
	public bool _g217;
	/// <summary>An iterator.</summary>
	public bool _g688;
	/// <summary>An operator.</summary>
	public bool _g1978;
	/// <summary>Shared (static).</summary>
	public bool _g1979;
	/// <summary>The parameter list of the Set accessor.</summary>
	public string Copyright_LorriVik_g1980 = "";
	/// <summary>A parameterized property that keeps its getter (as a method) after the setter is split off.</summary>
	public bool _g1981;
	/// <summary>The header (and its opening brace) is still to be written.</summary>
	public bool _g1984;
	/// <summary>A constructor.</summary>
	public bool Copyright_LorriVik_g1985;
	/// <summary>The indentation of the property line.</summary>
	public int _g1986;
	/// <summary>Inside the Get accessor.</summary>
	public bool _g1987;
	/// <summary>The indentation of the Get line.</summary>
	public int _g1988;
	/// <summary>Inside the Set accessor.</summary>
	public bool _g1989;
	/// <summary>The indentation of the Set line.</summary>
	public int Copyright_LorriVik_g1990;
	/// <summary>The modifier of the Set accessor, or "".</summary>
	public string _g1991 = "";
	/// <summary>A parameterized property, converted as separate get and set methods.</summary>
	public bool _g1992;
	/// <summary>The Static local variables of the method, to be declared at type level.</summary>
	public List<string> Copyright_LorriVik_g1995 = new List<string>();
	/// <summary>An Async method.</summary>
	public bool _g1996;
	/// <summary>The result type name.</summary>
	public string _g2001 = "";
	/// <summary>The type arguments of the result type.</summary>
	public string _g2002 = "";
	/// <summary>The array suffix of the result type.</summary>
	public string _g2003 = "";
	/// <summary>The value a return without an expression gives back (the default of the result type).</summary>
	public string _g2004 = "";

	private readonly List<string> setterLines = new List<string>();

	/// <summary>The fixer that fits a returned expression to the result type, or null for no result type.</summary>
	public DeclaredTypeFixer _g1652()
	{
		if (_g2001.Length == 0)
			return null;
		return new DeclaredTypeFixer(_g2001, _g2002, _g2003);
	}

	/// <summary>Keeps a line of the Set accessor of a parameterized property for its set method.</summary>
	public void _g2006(string line)
	{
		setterLines.Add(line);
	}

	/// <summary>
	/// Inserts the set method of a parameterized property (its kept accessor lines under a
	/// "Sub set_Name" header) after insertIndex.
	/// </summary>
	public void _g2008(string line, List<string> lines, ref int insertIndex, bool keepLines)
	{
		if (setterLines.Count == 0)
			return;
		string indentation = _g1454._g1461(line);
		string modifier = _g1991.Length > 0 ? _g1991 + " " : "";
		lines.Insert(++insertIndex, indentation + modifier + "Sub set_" + _g1823 + "(" + Copyright_LorriVik_g1980 + ")");
		foreach (string setterLine in setterLines)
			lines.Insert(++insertIndex, setterLine);
		lines.Insert(++insertIndex, indentation + "End Sub");
		if (!keepLines)
			setterLines.Clear();
	}
}

/// <summary>A block (loop, Select, Try...) that is open, with its Exit and Continue labels.</summary>
internal partial class BlockInfo
{
	/// <summary>The kind of block.</summary>
	public VbBlockType Copyright_LorriVik_g1815;
	/// <summary>An Exit jumps out of the block, so its end needs the Exit label.</summary>
	public bool _g1816;
	/// <summary>The number of the block's Exit label (0 until one is needed).</summary>
	public int _g1817;
	/// <summary>A Continue jumps to the block's end, so it needs the Continue label.</summary>
	public bool _g1818;
	/// <summary>The number of the block's Continue label (0 until one is needed).</summary>
	public int _g1819;
	/// <summary>The text that closes the block, written where the block ends.</summary>
	public string Copyright_LorriVik_g1820 = "";
	/// <summary>A Select converted to if/else (not a switch), which an Exit may pass through.</summary>
	public bool _g1821;

	public BlockInfo(VbBlockType blockType)
	{
		Copyright_LorriVik_g1815 = blockType;
	}
}

/// <summary>A Select block that is open.</summary>
internal partial class SelectInfo
{
	/// <summary>The indentation of the Select line.</summary>
	public string _g1842 = "";
	/// <summary>Converted to if/else, because the selector is a string or a number that a switch cannot take as written.</summary>
	public bool _g1844;
	/// <summary>The selector is of a short integer type.</summary>
	public bool Copyright_LorriVik_g1845;
	/// <summary>The expression the Case values are compared with.</summary>
	public string _g1846 = "";
	/// <summary>The enumeration the selector has, whose members qualify the Case values.</summary>
	public string _g1847 = "";
	/// <summary>The enumeration or value type the Case values are cast to.</summary>
	public string _g1848 = "";
	/// <summary>The selector is nullable.</summary>
	public bool _g1849;
	/// <summary>The Select is empty (End Select follows it).</summary>
	public bool Copyright_LorriVik_g1850;
}

/// <summary>A For Each loop variable.</summary>
internal class _g1834
{
	/// <summary>The variable name.</summary>
	public string _g53 = "";
	/// <summary>The type name.</summary>
	public string Copyright_LorriVik_g1835 = "";
	/// <summary>Used after the loop, so it keeps a declaration outside the loop.</summary>
	public bool _g1836;
	/// <summary>The type arguments of the type.</summary>
	public string _g1837 = "";
	/// <summary>The array bounds of the type.</summary>
	public string _g1838 = "";
}

/// <summary>A Catch variable.</summary>
internal class _g1831
{
	/// <summary>The Catch clause as written.</summary>
	public string _g53 = "";
	/// <summary>The exception type.</summary>
	public string _g1157 = "";
	/// <summary>The variable name.</summary>
	public string _g1832 = "";
	/// <summary>The When filter.</summary>
	public string _g1833 = "";
}

/// <summary>A replacement of a library member by another text.</summary>
internal class _g1826
{
	/// <summary>The member name to find.</summary>
	public string _g1827 = "";
	/// <summary>The replacement.</summary>
	public string _g1828 = "";
	/// <summary>The replacement of an assignment to the member (with the assigned value placed in it), or "".</summary>
	public string _g1829 = "";
	/// <summary>The replacement is a method, so "()" follows it.</summary>
	public bool Copyright_LorriVik_g1830;
	/// <summary>The type that declares the member.</summary>
	public string _g923 = "";
	/// <summary>Occurrences with arguments are replaced too.</summary>
	public bool _g924;
	/// <summary>The member is shared.</summary>
	public bool _g54;
}

/// <summary>The conditional compilation context of the line being converted.</summary>
internal class _g1812
{
}
