/// <summary>
/// Rewrites code text so that a module's type names and members move between their bare form and a
/// qualified form. QualifyReferences finds bare occurrences and inserts the qualifier, and
/// UnqualifyReferences finds the qualified text and collapses it back. Type names get namespace
/// plus prefix plus module, and members get prefix plus module only. Both passes do nothing when
/// suppressed, skip a null list, handle types before members, and return early once the application
/// flag is set.
/// </summary>
internal class ModuleQualifier
{
	private string _prefix;
	private string _moduleName;
	private string _namespaceName;
	private bool _isSuppressed;

	private System.Collections.Generic.List<ModuleMember> _members = new System.Collections.Generic.List<ModuleMember>();
	private System.Collections.Generic.List<string> _typeNames = new System.Collections.Generic.List<string>();

	public ModuleQualifier(string prefix, string moduleName, bool isSuppressed, System.Collections.Generic.List<ModuleMember> members, System.Collections.Generic.List<string> typeNames, string namespaceName)
	{
		_prefix = prefix;
		_moduleName = moduleName;
		_members = members;
		_namespaceName = namespaceName;
		_typeNames = typeNames;
		_isSuppressed = isSuppressed;
	}
	public bool HasMembers
	{
		get
		{
			// True for an empty list as well, since only null counts as absent.
			return !(_members == null);
		}
	}
	public bool HasTypeNames
	{
		get
		{
			return !(_typeNames == null);
		}
	}

	public void QualifyReferences(ref string code, bool lookupFlag)
	{
		if (!_isSuppressed)
		{
			if (_typeNames != null)
			{
				for (int i = 0; i < _typeNames.Count; i++)
				{
					int j = -1;
					while ((j = _g1454._g1491(code, _typeNames[i], j + 1, false, true)) > -1)
					{
						// Checked on each match so a long rewrite can stop midway, leaving code
						// partly edited.
						if (App._g21)
							return;
						// Example: namespace "Lib", prefix "p", module "Mod" and type "T" give
						// "Lib.pMod.T". An empty namespace drops "Lib." from that result.
						string s = (_namespaceName.Length > 0 ? _namespaceName + "." : "") + _prefix + _moduleName + "." + _typeNames[i];
						bool isEvent;
						if (MemberConversion.IsTypeReference(code, j, _typeNames[i], s, out isEvent))
							_g1454._g1484(ref code, j, _typeNames[i].Length, !isEvent ? s : s.TrimEnd('?'));
						// Skips past the inserted prefix, module and dot so the search does not
						// find the same type name again inside its own new qualifier. This skip
						// also counts the namespace part when one is set.
						j += (_namespaceName.Length > 0 ? _namespaceName.Length + 1 : 0) + _prefix.Length + _moduleName.Length + 1;
					}
				}
			}

			if (_members != null)
			{
				for (int j = 0; j < _members.Count; j++)
				{
					int i = -1;
					while ((i = _g1454._g1491(code, _members[j].Name, i + 1, false, true)) > -1)
					{
						if (App._g21)
							return;
						var signature = _members[j].Signature;
						if (!MemberReferenceMatcher.IsExcludedOccurrence(code, i, _members[j].Name, "", _members[j].IsVariable, _members[j].IsShared, lookupFlag, CodeOrigin.SystemAssemblyCode, Scope.Global, signature, false, false))
						{
							// When either name check passes, the remaining occurrences of this
							// member are skipped, but later members are still processed.
							if (_g2478._g981(_members[j].Name) || _g2478._g993(_members[j].Name))
								break;
							_members[j].PrepareReference(ref code, i);
							_g1454._g1484(ref code, i, _members[j].Name.Length, _prefix + _moduleName + "." + _members[j].Name);
							// Moves i onto the original name inside the new text, so the next
							// search starts one past its first character. Example: prefix "" and
							// module "Mod" add 4 characters.
							i += _prefix.Length + _moduleName.Length + 1;
						}
					}
				}
			}
		}
	}

	public void UnqualifyReferences(ref string code)
	{
		if (!_isSuppressed)
		{
			if (_typeNames != null)
			{
				for (int j = 0; j < _typeNames.Count; j++)
				{
					// The search target is the full qualified form built the same way
					// QualifyReferences builds it.
					string s = (_namespaceName.Length > 0 ? _namespaceName + "." : "") + _prefix + _moduleName + "." + _typeNames[j];
					int i = -1;
					while ((i = _g1454._g1491(code, s, i + 1, false, true)) > -1)
					{
						if (App._g21)
							return;
						bool isEvent;
						if (MemberConversion.IsTypeReference(code, i, s, _typeNames[j], out isEvent))
						{
							// The replacement is shorter than the match, so the search can
							// continue from i + 1 without rescanning inserted text.
							_g1454._g1484(ref code, i, s.Length, !isEvent ? _typeNames[j] : _typeNames[j].TrimEnd('?'));
						}
					}
				}
			}

			if (_members != null)
			{
				for (int j = 0; j < _members.Count; j++)
				{
					int i = -1;
					while ((i = _g1454._g1491(code, _prefix + _moduleName + "." + _members[j].Name, i + 1, false, true)) > -1)
					{
						if (App._g21)
							return;
						// Replaces the whole qualified span with the bare name. Example: "Mod.Foo"
						// of 7 characters becomes "Foo".
						_g1454._g1484(ref code, i, _prefix.Length + _moduleName.Length + 1 + _members[j].Name.Length, _members[j].Name);
					}
				}
			}
		}
	}
}
