/// <summary>
/// Describes one named module member and rewrites code text that refers to it. The flags set by a
/// constructor decide whether the member counts as a variable, a property or a method, and its
/// parameter range. PrepareReference adjusts an unqualified occurrence before it is qualified.
/// TryRewriteQualifiedCall strips or replaces a qualifier in front of the member when the text
/// after the name fits the member's kind and arity. The registry keeps these members per module.
/// </summary>
internal class ModuleMember
{
	private string _name;

	private bool _isVariable;
	private bool _isProperty;
	private bool _returnsValue;
	private bool _hasParameters;
	private int _maxParameters;
	private int _minParameters;
	private bool _isPrivate;
	private bool _isShared;

	public ModuleMember(string name, bool isVariable, bool isProperty, bool returnsValue, bool hasParameters, int maxParameters, int minParameters, bool isPrivate, bool isShared)
	{
		_name = name;
		_isVariable = isVariable;
		_isProperty = isProperty;
		_returnsValue = returnsValue;
		_hasParameters = hasParameters;
		_maxParameters = maxParameters;
		_minParameters = minParameters;
		_isPrivate = isPrivate;
		_isShared = isShared;
	}

	/// <summary>
	/// Stay empty unless one of the two declaration-scan constructors below sets them.
	/// </summary>
	private string _moduleName = "";
	private string _namespaceName = "";
	private bool _isIterator;

	/// <summary>
	/// A type or field the declaration scan found in a module: referenced by its name alone, with
	/// no arguments, and shared like every module member.
	/// </summary>
	public ModuleMember(string name, string moduleName, string namespaceName) : this(name, true, false, false, false, 0, 0, false, true)
	{
		_moduleName = moduleName;
		_namespaceName = namespaceName;
	}

	/// <summary>A method (or Declare) the declaration scan found in a module, with its parameter counts.</summary>
	public ModuleMember(string name, string moduleName, string namespaceName, int maxParameters, int minParameters, bool returnsValue, bool isIterator)
		: this(name, false, false, returnsValue, maxParameters > 0, maxParameters, minParameters, false, true)
	{
		_moduleName = moduleName;
		_namespaceName = namespaceName;
		_isIterator = isIterator;
	}

	public string ModuleName
	{
		get
		{
			return _moduleName;
		}
	}
	public string NamespaceName
	{
		get
		{
			return _namespaceName;
		}
	}
	public bool IsIterator
	{
		get
		{
			return _isIterator;
		}
	}

	public ModuleMember Clone
	{
		get
		{
			// Rebuilds the member from the nine core fields only, so the copy keeps the default
			// module name, namespace and iterator flag.
			return new ModuleMember(_name, _isVariable, _isProperty, _returnsValue, _hasParameters, _maxParameters, _minParameters, _isPrivate, _isShared);
		}
	}
	public string Name
	{
		get
		{
			return _name;
		}
	}
	public bool IsVariable
	{
		get
		{
			return _isVariable;
		}
	}
	public bool IsPrivate
	{
		get
		{
			return _isPrivate;
		}
	}
	public bool IsShared
	{
		get
		{
			return _isShared;
		}
	}
	public MemberDescriptor Signature
	{
		get
		{
			// Variables carry no call shape, so callers receive null for them.
			if (_isVariable)
			{
				return null;
			}
			else
			{
				return new MemberDescriptor(_returnsValue, false, _isProperty, _hasParameters, _maxParameters, _minParameters, false, true);
			}
		}
	}

	/// <summary>
	/// Properties get one rewrite. Methods whose minimum parameter count is zero get another.
	/// Variables and methods that need arguments are left unchanged.
	/// </summary>
	public void PrepareReference(ref string code, int position)
	{
		if (_isProperty)
		{
			_g1323._g1366(ref code, Name, position);
		}
		else if (!_isVariable && _minParameters == 0)
		{
			bool isNamespace;
			// The last argument is true only when the method takes parameters and all of them are
			// optional.
			_g1323._g1363(ref code, out isNamespace, Name, position, false, _returnsValue, _maxParameters > 0 && _minParameters == 0);
		}
	}

	/// <summary>
	/// Returns true and edits code only when "." plus the name follows the qualifier and the text
	/// after the name fits this member. Example: for "Mod.Foo(1)" with start 0 and qualifierEnd 3,
	/// the name ends at index 7, where "(" opens the argument list.
	/// </summary>
	public bool TryRewriteQualifiedCall(ref string code, string qualifier, int start, int qualifierEnd, string replacement)
	{
		if (_g1454._g1466(code.Substring(qualifierEnd), "." + _name, false, false))
		{
			// The index just past ".Name", reached by skipping the dot and then the name's length.
			int i = qualifierEnd + 1 + _name.Length;
			if (_isVariable)
			{
				// A variable followed by "(" is taken as some other use, so the text is left
				// alone.
				if (i < code.Length && _g1454._g1506(code, i) == '(')
					return false;
			}
			else if (_isProperty)
			{
				if (i < code.Length && _g1454._g1506(code, i) == '(')
				{
					int openParen = code.IndexOf('(', i);
					// A property is accepted with empty brackets but rejected when the bracket
					// text is not blank.
					if (_g229.Copyright_LorriVik_g230(code, openParen, BracketType.Round).Trim().Length > 0)
						return false;
				}
			}
			else
			{
				string s;
				int paramCount;
				if (i < code.Length && _g1454._g1506(code, i) == '(')
				{
					int openParen = code.IndexOf('(', i);
					string arguments = _g229.Copyright_LorriVik_g230(code, openParen, BracketType.Round).Trim();
					if (arguments.Length == 0)
					{
						if (_minParameters > 0)
							return false;
						paramCount = 0;
					}
					else
					{
						if (_maxParameters == 0)
							return false;
						// The argument count comes from splitting on commas and must lie within
						// the parameter range. Example: with min 1 and max 2, "Foo(a, b, c)" gives
						// 3 and is rejected.
						string[] parameters = _g1454._g1489(arguments, ',', false);
						paramCount = parameters.Length;
						if (paramCount < _minParameters || paramCount > _maxParameters)
							return false;
					}
					int closeParen = _g229._g234(code, openParen, BracketType.Round);
					if (closeParen > -1)
						s = code.Substring(start, 1 + closeParen - start);
					else
						return false;
				}
				else
				{
					if (_minParameters > 0)
						return false;
					// Without brackets s covers only the qualifier text.
					s = code.Substring(start, qualifierEnd - start);
				}
				if (_g2478._g1006(s))
					return false;
			}
			// Either of these two qualifiers is deleted together with its dot. Any other qualifier
			// is swapped for the replacement text.
			if (qualifier == _g2229._g2417 || qualifier == _g2229._g2416)
			{
				code = code.Remove(start, qualifier.Length + 1);
			}
			else
				_g1454._g1484(ref code, start, qualifier.Length, replacement);
			return true;
		}
		return false;
	}
}
