/*
 * Holds one scope's name and level, its Parent link and the _g927 set it was given, along with
 * lists of _g942 entries and text lines that start empty.
 */
using System.Collections.Generic;

internal class CodeScope : _g1526
{
	protected string scopeName;
	protected int scopeLevel;
    public CodeScope Parent;
	public HashSet<_g927> Elements;

    public List<_g942> Entries = new List<_g942>();

    public List<string> Lines = new List<string>();

	public CodeScope(string name, int level, CodeScope parent, HashSet<_g927> elements)
	{
		this.scopeName = name;
		this.scopeLevel = level;
		this.Parent = parent;
		this.Elements = elements;
	}

	public int Level
	{
		get
		{
			return scopeLevel;
		}
	}

	public string Name
	{
		get
		{
			return scopeName;
		}
	}
}
