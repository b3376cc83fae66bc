using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using InstantCSharp;

/// <summary>
/// Sealed singleton: the constructor is private, so _g3870 is the only instance, and every caller
/// shares the state below.
/// </summary>
internal sealed class _g4765 : _g3422
{
	public static readonly _g4765 _g3870 = new _g4765();

	/// <summary>
	/// Type declarations by simple name. One list can hold several declarations with the same
	/// simple name from different scopes, because each stored record carries its full dotted name.
	/// </summary>
	private readonly Dictionary<string, List<Copyright_LorriVik_g3996>> typeDeclarations = new Dictionary<string, List<Copyright_LorriVik_g3996>>();

	private readonly Dictionary<string, List<_g4205>> handlerDeclarations = new Dictionary<string, List<_g4205>>();

	private bool defaultOptionEnabled;

	/// <summary>
	/// While true, _g4810 files new fields under the enclosing type name instead of the current
	/// scope key. Only _g4808 sets it, inside try/finally, so an exception cannot leave it set.
	/// </summary>
	private bool useExplicitTypeKey;

	private readonly Dictionary<string, List<_g4213>> fileImports = new Dictionary<string, List<_g4213>>();

	private readonly Dictionary<string, List<_g4213>> projectImports = new Dictionary<string, List<_g4213>>();

	private readonly Dictionary<string, List<_g4213>> pendingImports = new Dictionary<string, List<_g4213>>();

	private readonly Dictionary<string, List<_g4213>> userCodeImports = new Dictionary<string, List<_g4213>>();

	private _g4765()
	{
	}

	/// <summary>
	/// Holds one initializer statement together with the condition text (_g2192) of its source, so
	/// that InsertBlock can wrap runs of statements sharing a condition in #if/#endif.
	/// </summary>
	private sealed class InitializerStatement
	{
		private readonly string statement;
		private readonly string condition;

		public InitializerStatement(string statement, _g2182 source)
		{
			this.statement = statement;
			condition = source._g2192;
		}

		/// <summary>
		/// Compares the text left of the first '=' in both statements, with trailing spaces
		/// trimmed: "x = 1" and "x  = 2" both give "x" and match. Either side lacking '=' gives
		/// false. Leading spaces are not trimmed, so the other statement must start flush with its
		/// target.
		/// </summary>
		public bool AssignsSameTarget(string other)
		{
			int ownIndex = statement.IndexOf('=');
			int otherIndex = other.IndexOf('=');

			return (ownIndex > -1) && (otherIndex > -1) && (statement.Substring(0, ownIndex).TrimEnd() == other.Substring(0, otherIndex).TrimEnd());
		}

		/// <summary>
		/// Inserts a header line at startIndex, pushing the existing line there down. After it come
		/// each statement indented one more level, then a closing line and a blank line. index is
		/// bumped before each Insert, so every line lands below the one before it.
		/// </summary>
		public static void InsertBlock(List<InitializerStatement> statements, List<string> lines, int startIndex)
		{
			string indent = Copyright_LorriVik_g4271._g3870.Copyright_LorriVik_g4281 + _g3168.Copyright_LorriVik_g3176;

			int index = startIndex;

			lines.Insert(index, indent + _g3195.Copyright_LorriVik_g3296 + " " + _g3195._g3313 + " " + _g3168._g3177 + "()");

			// Empty means no #if is open. Trace for conditions "", "A", "A", "B": the first
			// statement, #if A, two statements, #endif, #if B, the last statement, and then the
			// #endif added after the loop.
			string currentCondition = "";

			foreach (InitializerStatement item in statements)
			{
				// When the condition changes, any open #if is closed first. A new #if is opened
				// only when the new condition is not empty.
				if (item.condition != currentCondition)
				{
					if (currentCondition.Length > 0)
					{
						index++;
						lines.Insert(index, "#endif");
					}

					if (item.condition.Length > 0)
					{
						index++;
						lines.Insert(index, "#if " + item.condition);
					}
				}

				currentCondition = item.condition;

				index++;
				lines.Insert(index, indent + _g3168.Copyright_LorriVik_g3176 + item.statement);
			}

			// Closes the last open #if so that the block is balanced before its closing line.
			if (currentCondition.Length > 0)
			{
				index++;
				lines.Insert(index, "#endif");
			}

			index++;
			lines.Insert(index, indent + _g3195._g3235);
			index++;
			lines.Insert(index, "");
		}
	}

	/// <summary>
	/// Resource names registered by _g4797 and used by _g4782.
	/// </summary>
	private readonly HashSet<string> resourceNames = new HashSet<string>();

	/// <summary>
	/// Initializer statements by scope key, in registration order. InsertBlock depends on that
	/// order to group adjacent statements that share a condition.
	/// </summary>
	private readonly Dictionary<string, List<InitializerStatement>> initializerStatements = new Dictionary<string, List<InitializerStatement>>();

	/// <summary>
	/// Scope keys whose initializer block has already been inserted. _g4819 checks it so that each
	/// scope gets at most one block, and _g4820 reports it.
	/// </summary>
	private readonly HashSet<string> insertedInitializers = new HashSet<string>();

	private readonly Dictionary<string, HashSet<string>> namesByNamespace = new Dictionary<string, HashSet<string>>();

	/// <summary>
	/// Clears every dictionary and set in this class, turns defaultOptionEnabled off, then calls
	/// _g3428. useExplicitTypeKey is left alone because _g4808 always restores it itself.
	/// </summary>
	public void Copyright_LorriVik_g86()
	{
		typeDeclarations.Clear();

		defaultOptionEnabled = false;

		handlerDeclarations.Clear();

		resourceNames.Clear();

		initializerStatements.Clear();

		insertedInitializers.Clear();

		namesByNamespace.Clear();

		fileImports.Clear();

		projectImports.Clear();

		pendingImports.Clear();

		userCodeImports.Clear();

		_g3428();
	}

	public void _g4780()
	{
		Copyright_LorriVik_g2211.Clear();
	}

	public void Copyright_LorriVik_g4781()
	{
		defaultOptionEnabled = true;
	}

	/// <summary>
	/// For each registered name, rewrites "My.Resources.&lt;name&gt;" in line to
	/// "Properties.Resources.&lt;name&gt;" through _g3083._g3125 with the flags given. Names that
	/// were never registered are left as written.
	/// </summary>
	public void _g4782(ref string line)
	{
		foreach (string resourceName in resourceNames)
		{
			line = _g3083._g3125(line, "My.Resources." + resourceName, "Properties.Resources." + resourceName, true, false, false);
		}
	}

	public bool _g4783(string name)
	{
		for (int index = 0; index < Copyright_LorriVik_g2211.Count; index++)
		{
			if (!Copyright_LorriVik_g2211[index]._g4342 && _g3083.Copyright_LorriVik_g3106(name, Copyright_LorriVik_g2211[index]._g450))
			{
				return true;
			}
		}

		return false;
	}

	public List<string> _g4784()
	{
		return Copyright_LorriVik_g2266(Copyright_LorriVik_g4271._g3870._g2172);
	}

	public List<string> _g4785()
	{
		return _g4825(Copyright_LorriVik_g4271._g3870._g2172);
	}

	public List<_g4293> Copyright_LorriVik_g4786()
	{
		return _g4824(Copyright_LorriVik_g4271._g3870._g2172);
	}

	public void _g4304(
		ref string line,
		_g4548.Copyright_LorriVik_g4551 settings,
		bool isStatement,
		StringBuilder output,
		string typeName,
		List<string> lines,
		int lineIndex,
		bool inBlock,
		ref bool changed,
		bool isDeclaration,
		List<_g552> messages)
	{
		// No members in any scope, so there is nothing to rewrite.
		if (_g2214.Count == 0)
		{
			return;
		}

		List<_g4293> members;

		if (_g2214.TryGetValue(Copyright_LorriVik_g4271._g3870._g2172, out members))
		{
			HashSet<string> words = _g3083._g3163(line, members.Count);

			foreach (_g4293 member in members)
			{
				if (!member._g329)
				{
					if (words != null)
					{
						if (!words.Contains(member._g450))
						{
							continue;
						}
					}
					else
					{
						if (Copyright_LorriVik_g651._g659(line, member._g450) == -1)
						{
							continue;
						}
					}

					// The member receives line by ref, so later members in the loop see the text
					// as already rewritten.
					member._g4304(ref line, settings, isStatement, output, typeName, lines, lineIndex, inBlock, ref changed, isDeclaration, messages);
				}
			}
		}
	}

	public void _g4305(
		ref string line,
		_g4548.Copyright_LorriVik_g4551 settings,
		bool isStatement,
		StringBuilder output,
		string typeName,
		List<string> lines,
		int lineIndex,
		bool inBlock,
		ref bool changed,
		bool isDeclaration,
		List<_g552> messages)
	{
		if (_g2214.Count == 0)
		{
			return;
		}

		string enclosingNamespace = Copyright_LorriVik_g4271._g3870._g2172;

		if (enclosingNamespace.IndexOf('.') > -1 && (Copyright_LorriVik_g4271._g3870._g2164.IndexOf('.') > -1))
		{
			int dotIndex = enclosingNamespace.LastIndexOf('.');

			string outerNamespace = enclosingNamespace.Substring(0, dotIndex);

			List<_g4293> members;

			if (_g2214.TryGetValue(outerNamespace, out members))
			{
				foreach (_g4293 member in members)
				{
					member._g4305(ref line, outerNamespace, settings, isStatement, output, typeName, lines, lineIndex, inBlock, ref changed, isDeclaration, messages);
				}
			}
		}
	}

	/// <summary>
	/// Rewrites constructor-related calls in three passes: a this( call against _g329 members of
	/// the current scope, a base( call against _g329 members of other scopes whose name matches
	/// baseTypeName, and then every new expression. The first pass returns as soon as a member
	/// handles the line, so in that case base( and new are not examined.
	/// </summary>
	public void _g4787(
		ref string line,
		_g4548.Copyright_LorriVik_g4551 settings,
		bool isStatement,
		StringBuilder output,
		string baseTypeName,
		string typeName,
		string enclosingTypeName,
		List<string> lines,
		int lineIndex,
		bool inBlock,
		ref bool changed,
		bool isDeclaration,
		List<_g552> messages)
	{
		if (_g2214.Count == 0)
		{
			return;
		}

		int position;
		List<_g4293> currentMembers;

		if ((line.IndexOf('(') > -1) && (_g2214.TryGetValue(Copyright_LorriVik_g4271._g3870._g2172, out currentMembers)))
		{
			// A result above -1 is the position of the call, which is handed to each member.
			int thisIndex = _g3083._g3130(line, "this(", 0, true);

			if (thisIndex > -1)
			{
				foreach (_g4293 member in currentMembers)
				{
					if (member._g329)
					{
						if (member.Copyright_LorriVik_g4306(ref line, thisIndex, settings, isStatement, output, enclosingTypeName, lines, lineIndex, inBlock, ref changed, isDeclaration, messages))
						{
							return;
						}
					}
				}
			}
		}

		if ((line.IndexOf('(') > -1) && (baseTypeName.Length > 0))
		{
			int baseIndex = _g3083._g3130(line, "base(", 0, true);

			if (baseIndex > -1)
			{
				foreach (string key in _g2214.Keys)
				{
					if (key != Copyright_LorriVik_g4271._g3870._g2172)
					{
						bool handled = false;

						foreach (_g4293 member in _g2214[key])
						{
							if ((!member.Copyright_LorriVik_g621) && member._g329 && _g3083.Copyright_LorriVik_g3106(member._g450, baseTypeName) && member._g4307(ref line, baseIndex, settings, isStatement, output, typeName, enclosingTypeName, lines, lineIndex, inBlock, ref changed, isDeclaration, messages))
							{
								handled = true;
								break;
							}
						}

						if (handled)
						{
							break;
						}
					}
				}
			}
		}

		const string newKeyword = "new";

		position = -1;

		// Each search starts one past the previous hit, so every occurrence of the keyword is
		// visited in turn. The search continues in the text as members have rewritten it.
		while ((position = _g3083._g3130(line, newKeyword, position + 1, true)) > -1)
		{
			// App._g79 is checked on every pass, and the method stops as soon as it is set.
			if (App._g79)
			{
				return;
			}

			int typeStart = position + newKeyword.Length;

			// Reads the type text that follows the keyword. Empty text leaves nothing to match.
			string createdType = _g1894._g1904(line, typeStart);

			if (createdType.Length > 0)
			{
				string simpleName = null;

				foreach (string key in _g2214.Keys)
				{
					// isMatchingNamespace is computed at most once per scope key, with
					// _g2525._g2688 on the created type and the key. simpleName is computed once
					// and shared by all keys.
					bool? isMatchingNamespace = null;

					bool handled = false;

					foreach (_g4293 member in _g2214[key])
					{
						if (member._g329)
						{
							if ((!member.Copyright_LorriVik_g621) || (key == Copyright_LorriVik_g4271._g3870._g2172))
							{
								if (simpleName == null)
								{
									simpleName = _g2297._g2348(createdType);
								}

								if (_g3083.Copyright_LorriVik_g3106(simpleName, member._g450))
								{
									if (!isMatchingNamespace.HasValue)
									{
										isMatchingNamespace = _g2525._g2688(createdType, key);
									}

									// The first member that handles the expression ends the search
									// for this occurrence, and the while loop moves on to the next
									// one.
									if (isMatchingNamespace.Value && (member._g4308(ref line, settings, simpleName, typeStart, isStatement, output, enclosingTypeName, lines, lineIndex, inBlock, ref changed, isDeclaration, messages)))
									{
										handled = true;

										break;
									}
								}
							}
						}
					}

					if (handled)
					{
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Walks every '.' found by _g3083._g3129, reads the identifier after it, and offers it to the
	/// members registered under that name in _g2215. Dots with no identifier after them are
	/// skipped, and so are dots after this or base.
	/// </summary>
	public void _g4788(
		ref string line,
		_g4548.Copyright_LorriVik_g4551 settings,
		bool isStatement,
		StringBuilder output,
		string typeName,
		List<string> lines,
		int lineIndex,
		bool inBlock,
		ref bool changed,
		bool isDeclaration,
		List<_g552> messages)
	{
		if (_g2215.Count == 0)
		{
			return;
		}

		int dotIndex = -1;

		while ((dotIndex = _g3083._g3129(line, '.', dotIndex + 1)) > -1)
		{
			if (App._g79)
			{
				return;
			}

			int memberStart = dotIndex + 1;
			string memberName = _g1894._g1903(line, memberStart);

			if ((memberName.Length == 0) || _g3083._g3108(line, dotIndex - 1, "this", false, false, true) || _g3083._g3108(line, dotIndex - 1, "base", false, false, true))
			{
				continue;
			}

			List<_g4293> members;

			if (_g2215.TryGetValue(memberName, out members))
			{
				foreach (_g4293 member in members)
				{
					// A member that handles the text may move memberStart. Resuming the scan from
					// there skips text it has already rewritten.
					if (member._g4303(ref line, ref memberStart, settings, isStatement, output, typeName, lines, lineIndex, inBlock, ref changed, isDeclaration, messages))
					{
						dotIndex = memberStart;

						break;
					}
				}
			}
		}
	}

	public void _g4789()
	{
		for (int index = 0; index < Copyright_LorriVik_g2211.Count; index++)
		{
			if (Copyright_LorriVik_g2211[index].Copyright_LorriVik_g4346)
			{
				Copyright_LorriVik_g2211.RemoveAt(index);

				index--;
			}
		}
	}

	/// <summary>
	/// isUserCode sends the statement to userCodeImports instead of fileImports. Both are keyed by
	/// the current scope key.
	/// </summary>
	public void _g4790(string statement, bool isUserCode, _g2182 source)
	{
		string enclosingNamespace = Copyright_LorriVik_g4271._g3870._g2172;

		if (isUserCode)
		{
			if (!userCodeImports.ContainsKey(enclosingNamespace))
			{
				userCodeImports.Add(enclosingNamespace, new List<_g4213>());
			}

			userCodeImports[enclosingNamespace].Add(new _g4213(statement, source));

			return;
		}

		if (!fileImports.ContainsKey(enclosingNamespace))
		{
			fileImports.Add(enclosingNamespace, new List<_g4213>());
		}

		fileImports[enclosingNamespace].Add(new _g4213(statement, source));
	}

	public void Copyright_LorriVik_g4791(string statement, _g2182 source)
	{
		string enclosingNamespace = Copyright_LorriVik_g4271._g3870._g2172;

		if (!projectImports.ContainsKey(enclosingNamespace))
		{
			projectImports.Add(enclosingNamespace, new List<_g4213>());
		}

		projectImports[enclosingNamespace].Add(new _g4213(statement, source));
	}

	public void _g4792(string statement, _g2182 source)
	{
		string enclosingNamespace = Copyright_LorriVik_g4271._g3870._g2172;

		if (!pendingImports.ContainsKey(enclosingNamespace))
		{
			pendingImports.Add(enclosingNamespace, new List<_g4213>());
		}

		pendingImports[enclosingNamespace].Add(new _g4213(statement, source));
	}

	/// <summary>
	/// Returns the stored list itself, so a caller that changes it changes the registry. An unknown
	/// key gives a fresh empty list that is not stored, so adding to it registers nothing. The
	/// three getters below behave the same way.
	/// </summary>
	public List<_g4213> _g4793(string enclosingNamespace)
	{
		if (fileImports.ContainsKey(enclosingNamespace))
		{
			return fileImports[enclosingNamespace];
		}

		return new List<_g4213>();
	}

	public List<_g4213> _g4794(string enclosingNamespace)
	{
		if (projectImports.ContainsKey(enclosingNamespace))
		{
			return projectImports[enclosingNamespace];
		}

		return new List<_g4213>();
	}

	public List<_g4213> _g4795(string enclosingNamespace)
	{
		if (pendingImports.ContainsKey(enclosingNamespace))
		{
			return pendingImports[enclosingNamespace];
		}

		return new List<_g4213>();
	}

	public List<_g4213> Copyright_LorriVik_g4796(string enclosingNamespace)
	{
		if (userCodeImports.ContainsKey(enclosingNamespace))
		{
			return userCodeImports[enclosingNamespace];
		}

		return new List<_g4213>();
	}

	/// <summary>
	/// Adds a name once; repeated calls have no further effect.
	/// </summary>
	public void _g4797(string resourceName)
	{
		if (!resourceNames.Contains(resourceName))
		{
			resourceNames.Add(resourceName);
		}
	}

	/// <summary>
	/// Builds a member record from a declaration and files it in up to three places: under the
	/// current scope key in _g2214, under its name in _g2215 unless _g622 is set, and with the
	/// project object when _g4534 is set.
	/// </summary>
	public void _g4798(_g4532 declaration, string enclosingTypeName, bool keepOriginal)
	{
		string typeName;
		string genericPart;
		string arrayPart;

		// When _g328 is false, the member carries no type text at all.
		if (declaration._g328)
		{
			if (declaration.Copyright_LorriVik_g4546 > -1)
			{
				string resolvedType = Copyright_LorriVik_g4271._g3870._g612(declaration.Copyright_LorriVik_g4546);

				if (resolvedType.Length > 0)
				{
					_g2297._g2338(resolvedType, out typeName, out genericPart, out arrayPart);

					keepOriginal = false;
				}
				else
				{
					typeName = declaration._g4547._g343;
					genericPart = "";
					arrayPart = "";
				}
			}
			else
			{
				typeName = declaration._g4547._g343;
				genericPart = declaration._g4547._g2704;
				arrayPart = declaration._g4547._g345;
			}
		}
		else
		{
			typeName = "";
			genericPart = "";
			arrayPart = "";
		}

		List<_g4267> parameters;

		if (declaration._g632 == null)
		{
			parameters = null;
		}
		else
		{
			parameters = new List<_g4267>();

			// Each parameter comes from original._g537. When its own index resolves to a type, it
			// is updated with the split parts before being added. A null _g632 stays null rather
			// than becoming an empty list.
			foreach (_g4267 original in declaration._g632)
			{
				_g4267 parameter = original._g537;

				if (parameter._g580.Copyright_LorriVik_g451 > -1)
				{
					string resolvedType = Copyright_LorriVik_g4271._g3870._g612(parameter._g580.Copyright_LorriVik_g451);

					if (resolvedType.Length > 0)
					{
						string parameterType;
						string parameterGeneric;
						string parameterArray;

						_g2297._g2338(resolvedType, out parameterType, out parameterGeneric, out parameterArray);

						parameter._g4269(parameterType, _g1865._g1879(parameterGeneric), _g2297._g2379(parameterArray));
					}
				}

				parameters.Add(parameter);
			}
		}

		_g4293 member = new _g4293(declaration._g4533, enclosingTypeName, typeName, _g1865._g1879(genericPart), _g2297._g2379(arrayPart), false, declaration._g4537, false, declaration._g328, false, declaration._g4534, "", _g4764.None, false, false, false, false, false, false, false, false, declaration._g453, declaration._g334, parameters, false, keepOriginal, false, false, false, true);

		member._g630(declaration._g623);

		string enclosingNamespace = Copyright_LorriVik_g4271._g3870._g2172;

		// A scope seen for the first time gets a new list. Otherwise MarkOverloadConflict runs
		// against the existing members before the new one is appended.
		if (!_g2214.ContainsKey(enclosingNamespace))
		{
			_g2214.Add(enclosingNamespace, new List<_g4293>());
		}
		else
		{
			MarkOverloadConflict(_g2214[enclosingNamespace], member);
		}

		_g2214[enclosingNamespace].Add(member);

		if (!member._g622)
		{
			List<_g4293> sameNamed;

			if (_g2215.TryGetValue(declaration._g4533, out sameNamed))
			{
				sameNamed.Add(member);
			}
			else
			{
				_g2215.Add(declaration._g4533, new List<_g4293>(new _g4293[] { member }));
			}
		}

		// Only declarations with _g4534 set are reported to the project object, and only when
		// _g2225 yields one.
		if (declaration._g4534)
		{
			_g4314 project = _g2225;

			if (project != null)
			{
				project._g279(declaration._g4533, declaration._g328, declaration._g453, declaration._g334, (declaration._g328 && declaration._g4547._g2705), _g320.CustomAssemblyCode);
			}
		}
	}

	/// <summary>
	/// Follows the same steps as _g4798 for a record built with a fixed shape. The type parts come
	/// from _g4547 or the resolved type, there are no parameters, and no overload check runs before
	/// the record is added.
	/// </summary>
	public void _g4799(_g4532 declaration, string enclosingTypeName, bool keepOriginal)
	{
		string typeName;
		string genericPart;
		string arrayPart;

		if (declaration.Copyright_LorriVik_g4546 > -1)
		{
			string resolvedType = Copyright_LorriVik_g4271._g3870._g612(declaration.Copyright_LorriVik_g4546);

			if (resolvedType.Length > 0)
			{
				_g2297._g2338(resolvedType, out typeName, out genericPart, out arrayPart);

				keepOriginal = false;
			}
			else
			{
				typeName = declaration._g4547._g343;
				genericPart = "";
				arrayPart = "";
			}
		}
		else
		{
			typeName = declaration._g4547._g343;
			genericPart = declaration._g4547._g2704;
			arrayPart = declaration._g4547._g345;
		}

		_g4293 member = new _g4293(declaration._g4533, enclosingTypeName, typeName, genericPart, arrayPart, false, declaration._g4537, true, false, false, declaration._g4534, "", _g4764.None, false, false, false, declaration._g4539, declaration._g4540, false, false, false, 0, 0, null, false, keepOriginal, false, false, false, true);

		member._g630(declaration._g623);

		string enclosingNamespace = Copyright_LorriVik_g4271._g3870._g2172;

		List<_g4293> members;

		if (_g2214.TryGetValue(enclosingNamespace, out members))
		{
			members.Add(member);
		}
		else
		{
			_g2214.Add(enclosingNamespace, new List<_g4293>(new _g4293[] { member }));
		}

		if (!member._g622)
		{
			List<_g4293> sameNamed;

			if (_g2215.TryGetValue(declaration._g4533, out sameNamed))
			{
				sameNamed.Add(member);
			}
			else
			{
				_g2215.Add(declaration._g4533, new List<_g4293>(new _g4293[] { member }));
			}
		}

		if (declaration._g4534)
		{
			_g4314 project = _g2225;

			if (project != null)
			{
				project._g280(declaration._g4533, declaration._g4547._g2705, _g320.CustomAssemblyCode);
			}
		}
	}

	/// <summary>
	/// Creates a field through _g4810, which already files it, and then files it again here under
	/// the current scope key and by name. The Contains checks stop a field already filed by _g4810
	/// from being added twice. Protected fields, which _g4810 leaves out of the by-name index, are
	/// added to it here when _g622 is false.
	/// </summary>
	public void _g4800(_g4532 declaration, string enclosingTypeName, bool keepOriginal)
	{
		string typeName;
		string genericPart;
		string arrayPart;

		if (declaration.Copyright_LorriVik_g4546 > -1)
		{
			string resolvedType = Copyright_LorriVik_g4271._g3870._g612(declaration.Copyright_LorriVik_g4546);

			if (resolvedType.Length > 0)
			{
				_g2297._g2338(resolvedType, out typeName, out genericPart, out arrayPart);

				keepOriginal = false;
			}
			else
			{
				typeName = declaration._g4547._g343;
				genericPart = "";
				arrayPart = "";
			}
		}
		else
		{
			typeName = declaration._g4547._g343;
			genericPart = declaration._g4547._g2704;
			arrayPart = declaration._g4547._g345;
		}

		// Access is "protected" when _g4537 is set and "public" otherwise. isArray is true
		// whenever arrayPart is not empty.
		_g4340 field = _g4810(declaration._g4533, enclosingTypeName, declaration._g4537 ? "protected" : "public", typeName, genericPart, arrayPart, false, declaration._g4534, (arrayPart.Length > 0), declaration._g4537, false, false, keepOriginal);

		field._g630(declaration._g623);

		string enclosingNamespace = Copyright_LorriVik_g4271._g3870._g2172;

		List<_g4340> fields;

		if (_g2212.TryGetValue(enclosingNamespace, out fields))
		{
			if (!fields.Contains(field))
			{
				fields.Add(field);
			}
		}
		else
		{
			_g2212.Add(enclosingNamespace, new List<_g4340>(new _g4340[] { field }));
		}

		if (!field._g622)
		{
			List<_g4340> sameNamed;

			if (_g2213.TryGetValue(declaration._g4533, out sameNamed))
			{
				if (!sameNamed.Contains(field))
				{
					sameNamed.Add(field);
				}
			}
			else
			{
				_g2213.Add(declaration._g4533, new List<_g4340>(new _g4340[] { field }));
			}
		}

		if (declaration._g4534)
		{
			_g4314 project = _g2225;

			if (project != null)
			{
				project.Copyright_LorriVik_g281(declaration._g4533, declaration._g4547._g2705, _g320.CustomAssemblyCode);
			}
		}
	}

	/// <summary>
	/// Passes the name, _g463 and _g464 of the variable, together with typeName and the current
	/// scope key, to the inherited _g3434 with every flag false.
	/// </summary>
	public void Copyright_LorriVik_g4801(Copyright_LorriVik_g461 variable, string typeName)
	{
		_g3434(variable._g450, typeName, Copyright_LorriVik_g4271._g3870._g2172, variable._g463, variable._g464, false, false, false, false, false);
	}

	/// <summary>
	/// True only when _g2293 finds a field named name and that field has _g4344 set.
	/// </summary>
	public bool _g4802(string name)
	{
		_g4340 field = _g2293(name);

		return (field != null) && field._g4344;
	}

	public bool _g4803(string name)
	{
		_g4340 field;

		return Copyright_LorriVik_g2251(name, out field) && (field._g4343 && (field._g625.Count == 0));
	}

	public bool _g4804
	{
		get
		{
			_g4314 project = _g2225;

			return (project != null) && project._g4323;
		}
	}

	public bool _g4805(string name)
	{
		_g4314 project = _g2225;

		return (project != null) && project._g4332(name);
	}

	public bool Copyright_LorriVik_g4806(string name)
	{
		_g4314 project = _g2228(name);

		return (project != null) && project._g4324;
	}

	/// <summary>
	/// Does nothing when _g2228 finds no project for name.
	/// </summary>
	public void _g4328(string name)
	{
		_g4314 project = _g2228(name);

		if (project != null)
		{
			project._g4328();
		}
	}

	/// <summary>
	/// Registers a private field with no generic or array part, keyed by enclosingTypeName rather
	/// than by the current scope key.
	/// </summary>
	public void _g4808(string name, string enclosingTypeName, string typeName)
	{
		useExplicitTypeKey = true;

		try
		{
			_g4810(name, enclosingTypeName, "private", typeName, "", "", false, false, false, false, false, false, false);
		}
		finally
		{
			useExplicitTypeKey = false;
		}
	}

	public _g4340 _g4809(string name, int position, string typeName, string genericPart, string arrayPart, bool firstOption, bool secondOption, bool thirdOption, bool fourthOption, bool fifthOption, bool sixthOption)
	{
		if (name.Length == 0)
		{
			return null;
		}

		string renamedName = "";

		_g4764 conflict = _g4764.None;

		if (conflict != _g4764.None)
		{
			renamedName = Options.Copyright_LorriVik_g691._g720(name, _g325.None);

			_g4835(name, conflict);
		}

		_g4340 field = new _g4340(name, false, "", false, typeName, genericPart, arrayPart, false, false, firstOption, secondOption, false, thirdOption, false, fourthOption, fifthOption, false, renamedName, conflict, sixthOption, position);

		if (Copyright_LorriVik_g2246(name))
		{
			Copyright_LorriVik_g3441(name);
		}

		Copyright_LorriVik_g2211.Add(field);

		return field;
	}

	/// <summary>
	/// Creates a field record and files it under the scope key, or under enclosingTypeName while
	/// useExplicitTypeKey is set. It is also filed by name in _g2213 when it is neither private nor
	/// protected. An empty name returns null.
	/// </summary>
	public _g4340 _g4810(string name, string enclosingTypeName, string access, string typeName, string genericPart, string arrayPart, bool isShared, bool isCustomAssembly, bool isArray, bool isProtected, bool firstOption, bool secondOption, bool keepOriginal)
	{
		if (name.Length == 0)
		{
			return null;
		}

		bool isPrivate = access == "private";

		string renamedName = "";

		_g4764 conflict = _g4764.None;

		if (name == enclosingTypeName)
		{
			conflict = _g4764.MemberSameNameAsEnclosingType;
		}

		if (conflict != _g4764.None)
		{
			renamedName = Options.Copyright_LorriVik_g691._g720(name, _g325.None);
		}

		_g4340 field = new _g4340(name, true, enclosingTypeName, isPrivate, typeName, genericPart, arrayPart, isShared, isCustomAssembly, isArray, false, isProtected, firstOption, secondOption, false, keepOriginal, false, renamedName, conflict, false, 0);

		string key = useExplicitTypeKey ? enclosingTypeName : Copyright_LorriVik_g4271._g3870._g2172;

		List<_g4340> fields;

		if (_g2212.TryGetValue(key, out fields))
		{
			fields.Add(field);
		}
		else
		{
			_g2212.Add(key, new List<_g4340>(new _g4340[] { field }));
		}

		if ((!isPrivate) && (!isProtected))
		{
			if (!isShared || !Copyright_LorriVik_g651._g655(access, "protected"))
			{
				List<_g4340> sameNamed;

				if (_g2213.TryGetValue(name, out sameNamed))
				{
					sameNamed.Add(field);
				}
				else
				{
					_g2213.Add(name, new List<_g4340>(new _g4340[] { field }));
				}
			}
		}

		return field;
	}

	/// <summary>
	/// Registers a field whose type is its own enclosing type. It is filed under enclosingTypeName
	/// in the scope index and by name in _g2213, with no access filter. If
	/// _g2228(enclosingTypeName, 0) finds a project, that project is told about the name first. An
	/// empty name registers nothing.
	/// </summary>
	public void Copyright_LorriVik_g4811(string name, string enclosingTypeName)
	{
		if (name.Length == 0)
		{
			return;
		}

		_g4314 project = _g2228(enclosingTypeName, 0);

		if (project != null)
		{
			project.Copyright_LorriVik_g281(name, false, _g320.UserCode);
		}

		_g4340 field = new _g4340(name, true, enclosingTypeName, false, enclosingTypeName, "", "", false, true, false, false, false, true, false, false, false, true, "", _g4764.None, false, 0);

		List<_g4340> fields;

		if (_g2212.TryGetValue(enclosingTypeName, out fields))
		{
			fields.Add(field);
		}
		else
		{
			_g2212.Add(enclosingTypeName, new List<_g4340>(new _g4340[] { field }));
		}

		List<_g4340> sameNamed;

		if (_g2213.TryGetValue(name, out sameNamed))
		{
			sameNamed.Add(field);
		}
		else
		{
			_g2213.Add(name, new List<_g4340>(new _g4340[] { field }));
		}
	}

	public void _g4812(string memberKind, string name, string typeName, string signature, bool isExternal, bool firstOption, bool secondOption, bool thirdOption, bool checkDefaultValue, bool hasTargetParameter, bool keyByTypeName)
	{
		if (name.Length == 0)
		{
			return;
		}

		bool isSpecial = Copyright_LorriVik_g3666._g3733(signature);

		if (isExternal && isSpecial)
		{
			return;
		}

		bool isSub = memberKind == _g3195.Copyright_LorriVik_g3296;

		bool isFunction = (!isSub) && (memberKind == _g3195._g3298);

		bool isProperty = Copyright_LorriVik_g3666._g173(signature);

		bool isIterator = Copyright_LorriVik_g3666._g3713(signature);

		bool hasReturnType = ((!isProperty) && Copyright_LorriVik_g3666._g3714(signature));

		// Checked only for members that are neither subs nor special: whether _g3083._g3130 finds
		// _g3195._g3277 in the signature.
		bool containsKeyword = ((!isSub) && (!isSpecial) && (_g3083._g3130(signature, _g3195._g3277, 0, true) > -1));

		string renamedName = "";

		// A name clash with typeName is flagged only for members that are not external.
		_g4764 conflict = isExternal ? _g4764.None : ((name == typeName) ? _g4764.MemberSameNameAsEnclosingType : _g4764.None);

		if (conflict != _g4764.None)
		{
			renamedName = Options.Copyright_LorriVik_g691._g720(name, _g325.None);
		}

		bool lacksFirstKeyword;
		bool lacksSecondKeyword;

		// For properties, each flag is true when its keyword is absent from the signature. Other
		// kinds leave both flags false.
		if (isProperty)
		{
			lacksFirstKeyword = _g3083._g3130(signature, _g3195._g3325, 0, true) == -1;
			lacksSecondKeyword = _g3083._g3130(signature, _g3195.Copyright_LorriVik_g3301, 0, true) == -1;
		}
		else
		{
			lacksFirstKeyword = false;
			lacksSecondKeyword = false;
		}

		string returnType;
		string returnTypeSuffix = "";
		string returnTypeArguments = "";

		if (hasReturnType || isProperty)
		{
			bool isByReference;

			string rawType = Copyright_LorriVik_g3666._g3723(signature, out isByReference);

			if (isByReference)
			{
				return;
			}

			// An empty parsed type falls back to "object". Otherwise the suffix is split off
			// first, a trailing ')' triggers extraction of the type arguments, and the rest is
			// mapped through _g4840._g4852.
			if (rawType.Length == 0)
			{
				returnType = "object";
			}
			else
			{
				_g3997.Copyright_LorriVik_g4036(ref rawType, out returnTypeSuffix, true, -1, -1);

				if ((!isByReference) && Copyright_LorriVik_g651._g654(rawType, ')'))
				{
					_g3453._g3554(ref rawType, out returnTypeArguments, "");
				}

				returnType = _g4840._g4852(rawType);
			}
		}
		else
		{
			returnType = "";
		}

		string originalTypeName = typeName;

		bool hasParamArray = false;

		int requiredCount = 0;

		int totalCount = 0;

		List<_g4267> parameters = null;

		string targetName = "";
		string targetType = "";
		string targetModifier = "";

		bool hasOptional = false;

		if (signature.Length > 0)
		{
			Copyright_LorriVik_g2976.Copyright_LorriVik_g2981(signature, isProperty, out hasParamArray, out requiredCount, out totalCount, out parameters, out hasOptional);

			// With hasTargetParameter, the first parsed parameter becomes the target. Its parts
			// are kept for _g4302, it is removed from the list, both counts drop by one, and
			// isSpecial is cleared. This needs a signature that parses to at least one parameter.
			if (hasTargetParameter)
			{
				originalTypeName = parameters[0]._g343;
				targetName = parameters[0]._g343;
				targetType = parameters[0]._g345;
				targetModifier = parameters[0]._g577;

				isSpecial = false;

				parameters.RemoveAt(0);

				requiredCount--;
				totalCount--;
			}
		}

		// Computed only when checkDefaultValue is set; _g4813 applies the rule.
		bool defaultMatches = checkDefaultValue && _g4813(signature, returnType, returnTypeSuffix);

		_g4293 member = new _g4293(name, originalTypeName, returnType, returnTypeSuffix, returnTypeArguments, isSub, isFunction, isProperty, hasReturnType, isExternal, isSpecial, renamedName, conflict, firstOption, secondOption, thirdOption, lacksFirstKeyword, lacksSecondKeyword, hasParamArray, isIterator, defaultMatches, requiredCount, totalCount, parameters, hasOptional, false, hasTargetParameter, keyByTypeName, containsKeyword, false);

		if (hasTargetParameter)
		{
			member._g4302(targetName, targetType, targetModifier);
		}

		_g563._g564(member, _g2214);

		string key;

		// keyByTypeName files the member under typeName, so only lookups that use that type name
		// as their key will find it.
		if (keyByTypeName)
		{
			key = typeName;
		}
		else
		{
			key = Copyright_LorriVik_g4271._g3870._g2172;
		}

		List<_g4293> members;

		if (_g2214.TryGetValue(key, out members))
		{
			MarkOverloadConflict(_g2214[key], member);

			members.Add(member);
		}
		else
		{
			_g2214.Add(key, new List<_g4293>(new _g4293[] { member }));
		}

		// Subs registered here never enter the by-name index _g2215, so _g4788 does not offer
		// dotted names to them.
		if (!isSub)
		{
			if (!member._g622)
			{
				List<_g4293> sameNamed;

				if (_g2215.TryGetValue(name, out sameNamed))
				{
					sameNamed.Add(member);
				}
				else
				{
					_g2215.Add(name, new List<_g4293>(new _g4293[] { member }));
				}
			}
		}
	}

	/// <summary>
	/// Looks at the text after the first '=' in signature. No '=' counts as a match, and "null"
	/// always matches. Otherwise the trimmed text must equal what _g788._g792 returns for the
	/// return type and suffix: "= 0" matches only when _g792 gives "0" for that type.
	/// </summary>
	public bool _g4813(string signature, string returnType, string returnTypeSuffix)
	{
		int equalsIndex = signature.IndexOf('=');

		if (equalsIndex > -1)
		{
			string defaultValue = signature.Substring(equalsIndex + 1).Trim();

			if (defaultValue == "null")
			{
				return true;
			}

			if (_g788._g792(returnType, returnTypeSuffix, false) == defaultValue)
			{
				return true;
			}

			return false;
		}

		return true;
	}

	/// <summary>
	/// Adds name to the set of the current scope, creating the set on first use.
	/// </summary>
	public void _g4814(string name)
	{
		if (!namesByNamespace.ContainsKey(Copyright_LorriVik_g4271._g3870._g2172))
		{
			namesByNamespace.Add(Copyright_LorriVik_g4271._g3870._g2172, new HashSet<string>());
		}

		if (!namesByNamespace[Copyright_LorriVik_g4271._g3870._g2172].Contains(name))
		{
			namesByNamespace[Copyright_LorriVik_g4271._g3870._g2172].Add(name);
		}
	}

	public bool _g4815(string name)
	{
		HashSet<string> names;

		if (namesByNamespace.TryGetValue(Copyright_LorriVik_g4271._g3870._g2172, out names))
		{
			if (names.Contains(name))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Checks the exact scope first. Otherwise it scans the keys and answers from the first key
	/// that _g2525._g2688 relates to namespaceName, without looking at later keys even when that
	/// set lacks the name.
	/// </summary>
	public bool Copyright_LorriVik_g4816(string namespaceName, string name)
	{
		HashSet<string> names;

		if (namesByNamespace.TryGetValue(namespaceName, out names) && names.Contains(name))
		{
			return true;
		}

		foreach (string key in namesByNamespace.Keys)
		{
			if (_g2525._g2688(namespaceName, key))
			{
				return namesByNamespace[key].Contains(name);
			}
		}

		return false;
	}

	/// <summary>
	/// Does for fields what _g4304 does for members: each field of the current scope named in line
	/// may rewrite it, filtered by the same word set with the same fallback search. There is no
	/// _g329 filter here.
	/// </summary>
	public void _g4349(
		ref string line,
		_g4548.Copyright_LorriVik_g4551 settings,
		string typeName,
		StringBuilder output,
		List<string> lines,
		int lineIndex,
		bool inBlock,
		List<_g552> messages)
	{
		if (_g2212.Count == 0)
		{
			return;
		}

		List<_g4340> fields;

		if (_g2212.TryGetValue(Copyright_LorriVik_g4271._g3870._g2172, out fields))
		{
			HashSet<string> words = _g3083._g3163(line, fields.Count);

			foreach (_g4340 field in fields)
			{
				if (words != null)
				{
					if (!words.Contains(field._g450))
					{
						continue;
					}
				}
				else
				{
					if (Copyright_LorriVik_g651._g659(line, field._g450) == -1)
					{
						continue;
					}
				}

				field._g4349(ref line, settings, typeName, output, lines, lineIndex, inBlock, messages);
			}
		}
	}

	/// <summary>
	/// Does for fields what _g4305 does for members, going up exactly one level from a dotted scope
	/// key to its outer key.
	/// </summary>
	public void _g4350(
		ref string line,
		_g4548.Copyright_LorriVik_g4551 settings,
		string typeName,
		StringBuilder output,
		List<string> lines,
		int lineIndex,
		bool inBlock,
		List<_g552> messages)
	{
		if (_g2212.Count == 0)
		{
			return;
		}

		string enclosingNamespace = Copyright_LorriVik_g4271._g3870._g2172;

		if (enclosingNamespace.IndexOf('.') > -1 && (Copyright_LorriVik_g4271._g3870._g2164.IndexOf('.') > -1))
		{
			int dotIndex = enclosingNamespace.LastIndexOf('.');

			string outerNamespace = enclosingNamespace.Substring(0, dotIndex);

			List<_g4340> fields;

			if (_g2212.TryGetValue(outerNamespace, out fields))
			{
				foreach (_g4340 field in fields)
				{
					field._g4350(ref line, settings, typeName, outerNamespace, output, lines, lineIndex, inBlock, messages);
				}
			}
		}
	}

	public void Copyright_LorriVik_g4351(
		ref string line,
		_g4548.Copyright_LorriVik_g4551 settings,
		string typeName,
		StringBuilder output,
		List<string> lines,
		int lineIndex,
		bool inBlock,
		List<_g552> messages)
	{
		if (Copyright_LorriVik_g2211.Count == 0)
		{
			return;
		}

		HashSet<string> words = _g3083._g3163(line, Copyright_LorriVik_g2211.Count);

		foreach (_g4340 field in Copyright_LorriVik_g2211)
		{
			if (words != null)
			{
				if (!words.Contains(field._g450))
				{
					continue;
				}
			}
			else
			{
				if (Copyright_LorriVik_g651._g659(line, field._g450) == -1)
				{
					continue;
				}
			}

			field.Copyright_LorriVik_g4351(ref line, settings, typeName, output, lines, lineIndex, inBlock, messages);
		}
	}

	/// <summary>
	/// Does for fields what _g4788 does for members, working over _g2213. Here the this and base
	/// checks come first, and empty identifiers are skipped by the lookup condition below.
	/// </summary>
	public void _g4817(
		ref string line,
		_g4548.Copyright_LorriVik_g4551 settings,
		string typeName,
		StringBuilder output,
		List<string> lines,
		int lineIndex,
		bool inBlock,
		List<_g552> messages)
	{
		if (_g2213.Count == 0)
		{
			return;
		}

		int dotIndex = -1;

		while ((dotIndex = _g3083._g3129(line, '.', dotIndex + 1)) > -1)
		{
			if (App._g79)
			{
				return;
			}

			int memberStart = dotIndex + 1;
			string memberName = _g1894._g1903(line, memberStart);

			if (_g3083._g3108(line, dotIndex - 1, "this", false, false, true))
			{
				continue;
			}

			if (_g3083._g3108(line, dotIndex - 1, "base", false, false, true))
			{
				continue;
			}

			List<_g4340> fields;

			if ((memberName.Length > 0) && _g2213.TryGetValue(memberName, out fields))
			{
				foreach (_g4340 field in fields)
				{
					if (field._g4348(ref line, settings, typeName, ref memberStart, output, lines, lineIndex, inBlock, messages))
					{
						dotIndex = memberStart;

						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// True when a member of the current scope has exactly this name (ordinal ==) and _g4299 set.
	/// </summary>
	public bool _g4818(string name)
	{
		if (_g2214.Count > 0)
		{
			string enclosingNamespace = Copyright_LorriVik_g4271._g3870._g2172;

			List<_g4293> members;

			if (_g2214.TryGetValue(enclosingNamespace, out members))
			{
				for (int index = 0; index < members.Count; index++)
				{
					if (members[index]._g450 == name && members[index]._g4299)
					{
						return true;
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Inserts the initializer block of the current scope at startIndex once. Later calls for the
	/// same scope return early. A scope with no stored statements inserts nothing and is not
	/// marked.
	/// </summary>
	public void _g4819(List<string> lines, int startIndex)
	{
		string enclosingNamespace = Copyright_LorriVik_g4271._g3870._g2172;

		if (initializerStatements.ContainsKey(enclosingNamespace))
		{
			if (insertedInitializers.Contains(enclosingNamespace))
			{
				return;
			}

			InitializerStatement.InsertBlock(initializerStatements[enclosingNamespace], lines, startIndex);

			if (!insertedInitializers.Contains(enclosingNamespace))
			{
				insertedInitializers.Add(enclosingNamespace);
			}
		}
	}

	public bool _g4820
	{
		get
		{
			if (insertedInitializers.Contains(Copyright_LorriVik_g4271._g3870._g2172))
			{
				return true;
			}

			return false;
		}
	}

	/// <summary>
	/// Stores the statement, trimmed at both ends, with its source condition under the current
	/// scope key. Duplicates are kept; _g4822 can detect a statement assigning the same target
	/// beforehand.
	/// </summary>
	public void Copyright_LorriVik_g4821(string statement, _g2182 source)
	{
		string enclosingNamespace = Copyright_LorriVik_g4271._g3870._g2172;

		if (!initializerStatements.ContainsKey(enclosingNamespace))
		{
			initializerStatements.Add(enclosingNamespace, new List<InitializerStatement>());
		}

		initializerStatements[enclosingNamespace].Add(new InitializerStatement(statement.Trim(), source));
	}

	/// <summary>
	/// True when any stored statement of the current scope assigns the same left-hand text as
	/// statement, as AssignsSameTarget decides.
	/// </summary>
	public bool _g4822(string statement)
	{
		string enclosingNamespace = Copyright_LorriVik_g4271._g3870._g2172;

		List<InitializerStatement> statements;

		if (initializerStatements.TryGetValue(enclosingNamespace, out statements))
		{
			foreach (InitializerStatement item in statements)
			{
				if (item.AssignsSameTarget(statement))
				{
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// False for an empty scope key, even when statements are stored under it.
	/// </summary>
	public bool _g4823
	{
		get
		{
			return ((Copyright_LorriVik_g4271._g3870._g2172.Length > 0) && (initializerStatements.ContainsKey(Copyright_LorriVik_g4271._g3870._g2172)));
		}
	}

	/// <summary>
	/// Returns the stored list itself, or null for an unknown scope, so callers must handle null.
	/// </summary>
	public List<_g4293> _g4824(string enclosingNamespace)
	{
		List<_g4293> members;

		if ((_g2214.Count > 0) && _g2214.TryGetValue(enclosingNamespace, out members))
		{
			return members;
		}

		return null;
	}

	public List<string> _g4825(string enclosingNamespace)
	{
		List<_g4293> members;

		if ((_g2214.Count > 0) && _g2214.TryGetValue(enclosingNamespace, out members))
		{
			List<string> names = null;

			for (int index = 0; index < members.Count; index++)
			{
				if ((!members[index].Copyright_LorriVik_g331) && (!members[index]._g329))
				{
					if (names == null)
					{
						names = new List<string>();
					}

					names.Add(members[index]._g450);
				}
			}

			return names;
		}

		return null;
	}

	public bool Copyright_LorriVik_g4826(string name, out string typeName, out string genericPart, out string arrayPart)
	{
		bool isMatch;
		bool isQualified;

		_g4340 field = _g2293(name, out isMatch, out isQualified);

		if (field != null)
		{
			if (isMatch && field._g4294.Copyright_LorriVik_g4756(out typeName, out genericPart, out arrayPart))
			{
				return true;
			}
			if (field._g4294.Copyright_LorriVik_g4741 && field._g4294._g573(name, isQualified, out typeName, out genericPart, out arrayPart, false))
			{
				return true;
			}
		}

		_g4293 member = _g2292(name, true, out isMatch, out isQualified);

		if (member != null && member._g4294 != null)
		{
			if (isMatch && member._g4294.Copyright_LorriVik_g4756(out typeName, out genericPart, out arrayPart))
			{
				return true;
			}
			if (member._g4294.Copyright_LorriVik_g4741 && member._g4294._g573(name, isQualified, out typeName, out genericPart, out arrayPart, false))
			{
				return true;
			}
		}

		typeName = "";
		genericPart = "";
		arrayPart = "";

		return false;
	}

	public void _g4333()
	{
		_g4314 project = _g2225;

		if (project != null)
		{
			project._g4333();
		}
	}

	/// <summary>
	/// Takes _g4322 from the project when a project exists. defaultOptionEnabled decides only when
	/// there is none.
	/// </summary>
	public bool _g4827
	{
		get
		{
			_g4314 project = _g2225;

			if (project != null)
			{
				return project._g4322;
			}

			return defaultOptionEnabled;
		}
	}

	/// <summary>
	/// Replaces a variable name followed by _g3195._g3244 with the bare name. For variables of the
	/// current scope this is done throughout line, including after "this.", unless _g3438 reports
	/// the suffixed text for that scope's list. Variables of other scopes are replaced one
	/// occurrence at a time, and only where _g1894._g1902 accepts the position, a non-empty
	/// qualifier precedes it, and _g1953._g1969 returns false for that qualifier. Variables with
	/// _g2998 set are never touched.
	/// </summary>
	public void _g4828(ref string line)
	{
		foreach (string key in _g3423.Keys)
		{
			foreach (_g2995 variable in _g3423[key])
			{
				if (variable._g623 == Copyright_LorriVik_g4271._g3870._g2172)
				{
					if (!variable._g2998)
					{
						string pattern = variable._g450 + _g3195._g3244;

						if (_g3083._g3129(line, pattern, 0, false, true) != -1 && !_g3438(pattern, _g3423[key]))
						{
							line = _g3083.Copyright_LorriVik_g3126(line, pattern, variable._g450, true, false);
							line = _g3083.Copyright_LorriVik_g3126(line, "this." + pattern, "this." + variable._g450, true, false);
						}
					}
				}
				else if (!variable._g2998)
				{
					string pattern = variable._g450 + _g3195._g3244;

					if (_g3083._g3129(line, pattern, 0, false, true) != -1)
					{
						List<_g2995> currentVariables;

						// currentVariables stays null when the current scope has no variables, and
						// a null list is treated as no conflict.
						_g3423.TryGetValue(Copyright_LorriVik_g4271._g3870._g2172, out currentVariables);

						if (!_g3438(pattern, _g3423[key]))
						{
							if (currentVariables == null || !_g3438(pattern, currentVariables))
							{
								int position = -1;

								while ((position = _g3083._g3129(line, pattern, position + 1, false, true)) > -1)
								{
									if (App._g79)
									{
										return;
									}

									if (_g1894._g1902(line, position))
									{
										string qualifier = _g1894.Copyright_LorriVik_g1901(line, position - 2);

										if (qualifier.Length > 0 && !_g1953._g1969(_g322.Global, variable._g623, 0, null, variable._g3000, qualifier, Copyright_LorriVik_g4271._g3870._g2163(), _g320.UserCode, null))
										{
											// The replacement changes the length of line. The next
											// search starts one past position in the new text.
											line = _g3083._g3124(line, position, pattern.Length, variable._g450);
										}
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
	/// Maps a name to variable._g463 plus _g2997, or to "" when no match is found. With a
	/// qualifier, each scope is searched first for a variable with _g2999 set and that name. If one
	/// is found, the scope must match the qualifier under _g2525._g2688, or the scope is given up.
	/// Only scopes with no such variable go on to try variables without _g2999. The qualifier is
	/// prefixed when _g4833 finds a type for _g463 at position. Without a qualifier, only the
	/// current scope is searched.
	/// </summary>
	public string Copyright_LorriVik_g221(string qualifier, int position, string name)
	{
		if (name.Length == 0 || _g3423.Count == 0)
		{
			return "";
		}

		if (qualifier.Length > 0)
		{
			foreach (string key in _g3423.Keys)
			{
				bool searchOthers = true;

				foreach (_g2995 variable in _g3423[key])
				{
					if (variable._g2999 && variable._g450 == name)
					{
						if (_g2525._g2688(qualifier, key))
						{
							if (_g4833(variable._g463, position))
							{
								return qualifier + "." + variable._g463 + variable._g2997;
							}

							return variable._g463 + variable._g2997;
						}

						searchOthers = false;
						break;
					}
				}

				if (searchOthers)
				{
					foreach (_g2995 other in _g3423[key])
					{
						if (!other._g2999 && other._g450 == name)
						{
							if (_g2525._g2688(qualifier, key))
							{
								if (_g4833(other._g463, position))
								{
									return qualifier + "." + other._g463 + other._g2997;
								}

								return other._g463 + other._g2997;
							}

							break;
						}
					}
				}
			}
		}
		else
		{
			string enclosingNamespace = Copyright_LorriVik_g4271._g3870._g2172;

			List<_g2995> variables;

			if (_g3423.TryGetValue(enclosingNamespace, out variables))
			{
				foreach (_g2995 variable in variables)
				{
					if (variable._g450 == name)
					{
						return variable._g463 + variable._g2997;
					}
				}
			}
		}

		return "";
	}

	/// <summary>
	/// Records a type declaration under its simple name. The full name is built by prefixing the
	/// current scope key and a dot: key "A.B" and name "C" give "A.B.C", while an empty key leaves
	/// "C".
	/// </summary>
	public void _g4829(string name, string declaration, int genericCount, bool isPartial, int startLine, int endLine, List<_g4267> typeParameters)
	{
		string enclosingNamespace = Copyright_LorriVik_g4271._g3870._g2172;

		string fullName;

		if (enclosingNamespace.Length > 0)
		{
			fullName = enclosingNamespace + "." + name;
		}
		else
		{
			fullName = name;
		}

		Copyright_LorriVik_g3996 typeDeclaration = new Copyright_LorriVik_g3996(fullName, genericCount, typeParameters, isPartial, startLine, endLine);

		List<Copyright_LorriVik_g3996> declarations;

		if (typeDeclarations.TryGetValue(name, out declarations))
		{
			declarations.Add(typeDeclaration);
		}
		else
		{
			typeDeclarations.Add(name, new List<Copyright_LorriVik_g3996>());

			typeDeclarations[name].Add(typeDeclaration);
		}
	}

	/// <summary>
	/// Works like _g4829 with a generic count of zero and no partial flag, but records nothing when
	/// declaration is empty.
	/// </summary>
	public void _g4830(string declaration, string name, string baseName, string typeKind, int startLine, int endLine, List<_g4267> typeParameters)
	{
		string enclosingNamespace = Copyright_LorriVik_g4271._g3870._g2172;

		string fullName;

		if (enclosingNamespace.Length > 0)
		{
			fullName = enclosingNamespace + "." + name;
		}
		else
		{
			fullName = name;
		}

		Copyright_LorriVik_g3996 typeDeclaration = new Copyright_LorriVik_g3996(fullName, 0, typeParameters, false, startLine, endLine);

		if (declaration.Length > 0)
		{
			List<Copyright_LorriVik_g3996> declarations;

			if (typeDeclarations.TryGetValue(name, out declarations))
			{
				declarations.Add(typeDeclaration);
			}
			else
			{
				typeDeclarations.Add(name, new List<Copyright_LorriVik_g3996>());

				typeDeclarations[name].Add(typeDeclaration);
			}
		}
	}

	/// <summary>
	/// Replaces name with the full name of the first declaration, under that exact simple name,
	/// that _g2525._g2688 relates to it. Otherwise name is returned unchanged.
	/// </summary>
	public string Copyright_LorriVik_g4831(string name)
	{
		foreach (string key in typeDeclarations.Keys)
		{
			if (key == name)
			{
				foreach (Copyright_LorriVik_g3996 typeDeclaration in typeDeclarations[key])
				{
					if (_g2525._g2688(name, typeDeclaration._g270))
					{
						name = typeDeclaration._g270;

						break;
					}
				}

				break;
			}
		}

		return name;
	}

	/// <summary>
	/// Looks up declarations by the simple part of name, as given by _g2297._g2348, and lets
	/// _g2525._g2684 pick one for the full name and position. Returns null when there is none.
	/// </summary>
	public Copyright_LorriVik_g3996 _g4832(string name, int position)
	{
		string simpleName = _g2297._g2348(name);

		List<Copyright_LorriVik_g3996> declarations;

		if (typeDeclarations.TryGetValue(simpleName, out declarations))
		{
			Copyright_LorriVik_g3996 typeDeclaration = _g2525._g2684<Copyright_LorriVik_g3996>(name, position, declarations);

			if (typeDeclaration != null)
			{
				return typeDeclaration;
			}
		}

		return null;
	}

	public bool _g4833(string name, int position)
	{
		string fullName;

		return _g4833(name, position, out fullName);
	}

	/// <summary>
	/// fullName is empty when no declaration is found.
	/// </summary>
	public bool _g4833(string name, int position, out string fullName)
	{
		Copyright_LorriVik_g3996 typeDeclaration = _g4832(name, position);

		if (typeDeclaration != null)
		{
			fullName = typeDeclaration._g270;

			return true;
		}

		fullName = "";

		return false;
	}

	public Copyright_LorriVik_g3996 _g4834(string name, int position)
	{
		return _g4832(name, position);
	}

	/// <summary>
	/// Returns the _g632 list of the declaration, or null when no declaration is found.
	/// </summary>
	public List<_g4267> _g3884(string name, int position)
	{
		Copyright_LorriVik_g3996 typeDeclaration = _g4832(name, position);

		if (typeDeclaration != null)
		{
			return typeDeclaration._g632;
		}

		return null;
	}

	public void _g4835(string name, _g4764 conflict)
	{
		if (conflict == _g4764.MemberSameNameAsEnclosingType)
		{
			Copyright_LorriVik_g1971._g1993(_g354.MembersCannotBeNamedSameAsEnclosingType_VBToCSharp);
		}
	}

	public void Copyright_LorriVik_g4836(string declaration, string methodName, string typeName)
	{
		string handlesList = "";

		int keywordIndex = _g3083._g3129(declaration, " " + _g3195.Copyright_LorriVik_g3261 + " ", 0, false, true);

		if (keywordIndex > 0)
		{
			handlesList = declaration.Substring((keywordIndex + (" " + _g3195.Copyright_LorriVik_g3261 + " ").Length)).Trim();
		}

		if (handlesList.Length > 0)
		{
			foreach (string item in _g3083._g3128(handlesList, ',', false))
			{
				string handledEvent = item.Trim();

				if (handledEvent.Length > 0)
				{
					string handlerText = _g4840.Copyright_LorriVik_g4851(false, declaration, methodName, handledEvent);

					if (handlerText.Length > 0)
					{
						string enclosingNamespace = Copyright_LorriVik_g4271._g3870._g2172;

						if (!handlerDeclarations.ContainsKey(enclosingNamespace))
						{
							handlerDeclarations.Add(enclosingNamespace, new List<_g4205>());
						}

						// Events starting with "base." are not recorded. Nor are events starting
						// with "this." for which _g3083._g3143 with '.' returns 1. Every other
						// event is recorded.
						bool isExternalEvent;

						if (Copyright_LorriVik_g651._g655(handledEvent, "base."))
						{
							isExternalEvent = false;
						}
						else if (Copyright_LorriVik_g651._g655(handledEvent, "this.") && _g3083._g3143(handledEvent, '.') == 1)
						{
							isExternalEvent = false;
						}
						else
						{
							isExternalEvent = true;
						}

						if (isExternalEvent)
						{
							string eventSource;

							int dotIndex = handledEvent.LastIndexOf('.');
							// An event name with no dot gets an empty source. Otherwise the source
							// is whatever _g1894._g1900 reads back from just before the last dot.
							if (dotIndex == -1)
							{
								eventSource = "";
							}
							else
							{
								eventSource = _g1894._g1900(handledEvent, (dotIndex - 1));
							}

							handlerDeclarations[enclosingNamespace].Add(new _g4205(methodName, typeName, handlerText, eventSource, handledEvent));
						}
					}
				}
			}
		}
		else
		{
			if (_g3083._g3129(declaration, "EventArgs", 0, true, false) > 0)
			{
				string handlerText = _g4840.Copyright_LorriVik_g4851(false, declaration, methodName, "");

				if (handlerText.Length > 0)
				{
					string enclosingNamespace = Copyright_LorriVik_g4271._g3870._g2172;

					if (!handlerDeclarations.ContainsKey(enclosingNamespace))
					{
						handlerDeclarations.Add(enclosingNamespace, new List<_g4205>());
					}

					handlerDeclarations[enclosingNamespace].Add(new _g4205(methodName, typeName, handlerText, "", ""));
				}
			}
		}
	}

	/// <summary>
	/// Returns the stored handler list of the current scope, or null when none exists.
	/// </summary>
	public List<_g4205> _g4837
	{
		get
		{
			if (handlerDeclarations.Count > 0)
			{
				string enclosingNamespace = Copyright_LorriVik_g4271._g3870._g2172;

				if (handlerDeclarations.ContainsKey(enclosingNamespace))
				{
					return handlerDeclarations[enclosingNamespace];
				}
			}

			return null;
		}
	}

	/// <summary>
	/// Checks fields before members. A field match sets isField and leaves the three flags false.
	/// needsConversion is set only when the lookup reports a qualified match and the _g4294._g2705
	/// of the found record is false. All outputs stay false when neither lookup finds anything.
	/// </summary>
	public bool Copyright_LorriVik_g181(string name, out bool isField, out bool firstFlag, out bool secondFlag, out bool thirdFlag, out bool needsConversion)
	{
		isField = false;
		firstFlag = false;
		secondFlag = false;
		thirdFlag = false;
		needsConversion = false;

		bool isMatch;
		bool isQualified;

		_g4340 field = _g2293(name, out isMatch, out isQualified);

		if (field != null)
		{
			isField = true;
			needsConversion = isQualified && !field._g4294._g2705;

			return true;
		}

		_g4293 member = _g2292(name, true, out isMatch, out isQualified);

		if (member != null)
		{
			firstFlag = member._g328;
			secondFlag = member._g330;
			thirdFlag = member._g2907;
			needsConversion = isQualified && !member._g4294._g2705;

			return true;
		}

		return false;
	}

	/// <summary>
	/// Reports the replacement name and conflict stored on the field found by _g2250. Returns true
	/// only when the replacement name is not empty, although conflict is filled from the field
	/// either way.
	/// </summary>
	public bool _g4838(string name, out string renamedName, out _g4764 conflict)
	{
		_g4340 field = _g2250(name);

		if (field != null)
		{
			conflict = field._g4295;
			renamedName = field.Copyright_LorriVik_g4296;

			return renamedName.Length > 0;
		}

		conflict = _g4764.None;
		renamedName = "";

		return false;
	}

	/// <summary>
	/// Does the same for the member held by _g2257, but both outputs are reset unless that member
	/// has a replacement name.
	/// </summary>
	public bool _g2258(out string renamedName, out _g4764 conflict)
	{
		_g4293 member = _g2257;

		if (member != null && member.Copyright_LorriVik_g4296.Length > 0)
		{
			renamedName = member.Copyright_LorriVik_g4296;
			conflict = member._g4295;

			return true;
		}

		renamedName = "";
		conflict = _g4764.None;

		return false;
	}

	private void MarkOverloadConflict(List<_g4293> members, _g4293 added)
	{
		foreach (_g4293 existing in members)
		{
			if (added._g453 == 0)
			{
				if (added.Copyright_LorriVik_g2941 || existing._g453 <= 0 || existing._g450 != added._g450)
				{
					continue;
				}

				added._g2942();

				return;
			}

			if (existing._g453 == 0 && existing._g450 == added._g450)
			{
				existing._g2942();

				return;
			}
		}
	}
}
