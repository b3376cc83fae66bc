/// <summary>
/// Holds a static table of module member lists, keyed by module name, with a global table plus
/// per-thread tables keyed by the current thread id value. RegisterModule must create a module's
/// list before AddMember can put anything in it. Lookups try the current thread's table first and
/// then the global one, and FindMembers falls back to two further sources. Reset empties both
/// tables, and InheritMembers copies public members of a base module into a derived global module.
/// </summary>
internal static class ModuleMemberRegistry
{
	private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ModuleMember>> _globalModules = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ModuleMember>>();
	/// <summary>
	/// The outer key is the thread id value and the inner key is the module name.
	/// </summary>
	private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ModuleMember>>> _threadModules = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ModuleMember>>>();

	public static void Reset()
	{
		_globalModules.Clear();
		_threadModules.Clear();
	}

	/// <summary>
	/// Acts only on a module already in the global table. The base is found by exact key first,
	/// then by the first global key that passes the name test.
	/// </summary>
	public static void InheritMembers(string moduleName, string baseName)
	{
		if (moduleName.Length > 0 && _globalModules.ContainsKey(moduleName))
		{
			System.Collections.Generic.List<ModuleMember> inherited = null;
			if (_globalModules.ContainsKey(baseName))
				inherited = Copyright_LorriVik_g255._g257<ModuleMember>(_globalModules[baseName], null);
			else
			{
				foreach (string key in _globalModules.Keys)
				{
					if (_g1101._g1153(baseName, key))
					{
						inherited = Copyright_LorriVik_g255._g257<ModuleMember>(_globalModules[key], null);
						break;
					}
				}
			}
			if (inherited != null && inherited.Count > 0)
			{
				foreach (ModuleMember item in inherited)
				{
					// Private base members are skipped, and each kept member is added as a clone,
					// not as the shared instance.
					if (!item.IsPrivate)
						_globalModules[moduleName].Add(item.Clone);
				}
			}
		}
	}

	public static void RegisterModule(string moduleName, bool perThread)
	{
		// Per-thread registration creates the thread's table on first use. Repeated calls for the
		// same module keep the existing list.
		if (perThread)
		{
			string currentThreadId = _g854._g904;
			if (!_threadModules.ContainsKey(currentThreadId))
				_threadModules.Add(currentThreadId, new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ModuleMember>>());
			if (!_threadModules[currentThreadId].ContainsKey(moduleName))
				_threadModules[currentThreadId].Add(moduleName, new System.Collections.Generic.List<ModuleMember>());
		}
		else if (!_globalModules.ContainsKey(moduleName))
			_globalModules.Add(moduleName, new System.Collections.Generic.List<ModuleMember>());
	}

	public static void AddMember(string memberName, string moduleName, bool isVariable, bool isProperty, bool returnsValue, int maxParameters, int minParameters, bool isPrivate, bool isShared)
	{
		// Once the current thread has its own table, the member goes there or nowhere. A module
		// absent from that table does not fall back to the global one.
		if (_threadModules.Count > 0)
		{
			string currentThreadId = _g854._g904;
			if (_threadModules.ContainsKey(currentThreadId))
			{
				if (_threadModules[currentThreadId].ContainsKey(moduleName))
					_threadModules[currentThreadId][moduleName].Add(new ModuleMember(memberName, isVariable, isProperty, returnsValue, maxParameters > 0, maxParameters, minParameters, isPrivate, isShared));
				return;
			}
		}
		// Members of modules never registered are silently dropped.
		if (_globalModules.ContainsKey(moduleName))
			_globalModules[moduleName].Add(new ModuleMember(memberName, isVariable, isProperty, returnsValue, maxParameters > 0, maxParameters, minParameters, isPrivate, isShared));
	}

	public static System.Collections.Generic.List<ModuleMember> FindMembers(string namespaceName, int context, string moduleName)
	{
		try
		{
			System.Collections.Generic.List<ModuleMember> members;
			// The lookup key joins namespace and module with a dot, or is the module alone when
			// the namespace is empty. Example: "Lib" and "Mod" give "Lib.Mod".
			string consumingSearchName = (namespaceName.Length > 0 ? namespaceName + "." : "") + moduleName;
			if (TryGetMembers(consumingSearchName, out members))
				return members;
			if (_g372._g374._g181(consumingSearchName, context, out members))
				return members;
			if (_g372.Copyright_LorriVik_g375._g181(consumingSearchName, context, out members))
				return members;
		}
		catch
		{
		}
		// Reached when no source matches or when any lookup throws, since the catch swallows the
		// exception.
		return null;
	}
	private static bool TryGetMembers(string moduleName, out System.Collections.Generic.List<ModuleMember> members)
	{
		// The thread id is read only when some per-thread table exists.
		if (_threadModules.Count > 0)
		{
			string currentThreadId = _g854._g904;
			if (_threadModules.ContainsKey(currentThreadId) && _threadModules[currentThreadId].ContainsKey(moduleName))
			{
				members = _threadModules[currentThreadId][moduleName];
				return true;
			}
		}
		if (_globalModules.ContainsKey(moduleName))
		{
			members = _globalModules[moduleName];
			return true;
		}
		members = null;
		return false;
	}

	public static void CollectMembers(string moduleName, ref System.Collections.Generic.List<ModuleMember> collected)
	{
		System.Collections.Generic.List<ModuleMember> members = null;
		if (_threadModules.Count > 0)
		{
			string currentThreadId = _g854._g904;
			if (_threadModules.ContainsKey(currentThreadId) && _threadModules[currentThreadId].ContainsKey(moduleName))
				members = _threadModules[currentThreadId][moduleName];
		}
		// When both tables hold the module, the global list replaces the thread list chosen above.
		if (_globalModules.ContainsKey(moduleName))
			members = _globalModules[moduleName];
		if (members != null)
		{
			// Private members are collected only when the module name equals the current thread id
			// value.
			bool isCurrentThread = moduleName == _g854._g904;
			foreach (ModuleMember item in members)
			{
				if (isCurrentThread || !item.IsPrivate)
				{
					// collected is created on the first accepted member, so it stays null when
					// nothing passes.
					if (collected == null)
						collected = new System.Collections.Generic.List<ModuleMember>();
					collected.Add(item);
				}
			}
		}
	}
}
