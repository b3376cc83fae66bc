/*
 * Resolves names found in source text against declarations gathered elsewhere: registered types in
 * typesByName, and variables and members held in dictionaries that callers pass in, keyed by the
 * full name of the owning type. Most lookups reduce a name to its short form, pick candidates by
 * that key, then filter them by full name, arity, call or index form, and by the current type and
 * container read from _g854. Variable and member lookups try locals first, then the current type's
 * list, then the container's list, and fall back to qualified maps keyed by member name. _g1023
 * walks a type's base chain, and _g1024 and its interface counterpart copy base members into the
 * current type's lists so that later lookups find them. The static caches are keyed by name alone,
 * so a cached answer holds only for the current type it was computed under; _g252 clears them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

static class DeclarationLookup
{
	/// <summary>
	/// Holds the same dictionary object as TypeRegistry.RewriterTypes, not a copy, so _g443 and
	/// _g802 change that registry too. Each key is a short name and holds every registered type
	/// sharing it. Lookups derive the key from a full name through _g1036's short-name helper, so
	/// callers of _g802 must pass keys in that same form.
	/// </summary>
	private static Dictionary<string, List<_g2448>> typesByName = TypeRegistry.RewriterTypes;
	/// <summary>
	/// Memo of names that IsCoreSystemType has accepted. Entries are only added, never removed
	/// here; rejected names are not stored and are rechecked on every call.
	/// </summary>
	private static HashSet<string> coreTypeNames = new HashSet<string>();
	/// <summary>
	/// Maps a raw lookup name to the result of FindVariableInCurrentType, including null for a
	/// miss. The key holds no type name, so an entry computed under one current type would answer
	/// for another until _g252 runs.
	/// </summary>
	private static Dictionary<string, _g2429> variableCache = new Dictionary<string, _g2429>();
	/// <summary>
	/// Same scheme as variableCache, for FindMemberInCurrentType results.
	/// </summary>
	private static Dictionary<string, _g2442> memberCache = new Dictionary<string, _g2442>();
	/// <summary>
	/// Holds "shortName-arity" keys, for example "List-1", seen during one _g1023 walk. That walk
	/// clears it when it starts, so a second walk started before the first finishes resets the
	/// first one's record.
	/// </summary>
	private static HashSet<string> visitedBaseTypes = new HashSet<string>();

	public static void _g443()
	{
		// Because typesByName aliases TypeRegistry.RewriterTypes, this also empties that registry.
		typesByName.Clear();
	}
	public static void _g252()
	{
		// Cached misses are dropped too, so names that failed before are searched again.
		variableCache.Clear();
		memberCache.Clear();
	}

	/// <summary>
	/// Flattens every registered type, key by key. This is a lazy iterator, so adding to or
	/// clearing typesByName while a caller is still enumerating makes the Dictionary enumerator
	/// throw InvalidOperationException.
	/// </summary>
	public static IEnumerable<_g2448> _g964 {
		get {
			foreach (string key in typesByName.Keys) {
				foreach (_g2448 type in typesByName[key]) {
					yield return type;
				}
			}
		}

	}

	/// <summary>
	/// Returns true when any of the VB declaration keywords Namespace, Class, Structure, Enum or
	/// Interface is found from position 0. The last _g1491 argument comes from App._g42, whichever
	/// of App._g42 or App._g43 the caller itself tests.
	/// </summary>
	private static bool ContainsTypeDeclarationKeyword(string code)
	{
		bool isVBCode = (App._g42 == SourceLanguage.VBCode);
		return _g1454._g1491(code, "Namespace", 0, false, isVBCode) > -1 || _g1454._g1491(code, "Class", 0, false, isVBCode) > -1 || _g1454._g1491(code, "Structure", 0, false, isVBCode) > -1 || _g1454._g1491(code, "Enum", 0, false, isVBCode) > -1 || _g1454._g1491(code, "Interface", 0, false, isVBCode) > -1;
	}

	/// <summary>
	/// Rewrites code by replacing each replacement key with its value. Text in VB mode (App._g43)
	/// that declares any type is left alone. Otherwise, text containing a namespace (C# only) or an
	/// enum is left alone, and text with a class, interface or struct keyword is rewritten only
	/// after the declared type's name. Any other text has each key occurrence replaced only where
	/// MemberConversion.IsTypeReference accepts it.
	/// </summary>
	public static void Copyright_LorriVik_g965(ref string code, Dictionary<string, string> replacements)
	{
		// With no replacements, the code is returned unchanged.
		if (replacements.Count == 0) {
			return;
		}
		if (App._g43 == SourceLanguage.VBCode) {
			if (ContainsTypeDeclarationKeyword(code)) {
				return;
			}
		} else {
			// The namespace check runs only in C# mode, while the enum check below applies to
			// every non-VB mode.
			if ((App._g43 == SourceLanguage.CSharpCode) && _g1454._g1491(code, "namespace", 0, false, true) > -1) {
				return;
			}
			if (_g1454._g1491(code, "enum", 0, false, true) > -1) {
				return;
			}
			string keyword = "";
			// The keywords are tried in priority order: class, then interface, then struct, and
			// struct only in C# mode. keyword stays "" and keywordIndex stays -1 when none is
			// found.
			int keywordIndex = _g1454._g1491(code, "class", 0, false, true);
			if (keywordIndex > -1) {
				keyword = "class";
			} else {
				keywordIndex = _g1454._g1491(code, "interface", 0, false, true);
				if (keywordIndex > -1) {
					keyword = "interface";
				} else if (App._g43 == SourceLanguage.CSharpCode) {
					keywordIndex = _g1454._g1491(code, "struct", 0, false, true);
					if (keywordIndex > -1) {
						keyword = "struct";
					}
				}
			}
			if (keywordIndex > -1) {
				// Worked example: for "class Foo ..." with class found at 0, searchStart is 5. If
				// _g654 then yields "Foo" and it is found at 6, bodyStart is 9, header is "class
				// Foo" and only the text after it is rewritten.
				int searchStart = keywordIndex + keyword.Length;
				if (searchStart < code.Length) {
					string typeName = Copyright_LorriVik_g645._g654(code.Substring(searchStart));
					if (typeName.Length > 0) {
						int nameIndex = _g1444._g1451(code, typeName, searchStart);
						int bodyStart = nameIndex + typeName.Length;
						if (bodyStart < code.Length) {
							// The split keeps the keyword and the declared name in header, so
							// replacements can never rename the declaration itself.
							string header = code.Substring(0, bodyStart);
							string body = code.Substring(bodyStart);
							foreach (string key in replacements.Keys) {
								_g1454._g1486(ref body, key, replacements[key], true, false, true);
							}
							code = header + body;
						}
					}
				}
				// Once a declaration keyword is found, the method returns here even if no name was
				// extracted or the body was empty, so the per-occurrence pass below never runs for
				// such text.
				return;
			}
		}
		bool outValue;
		foreach (string key in replacements.Keys) {
			int index = -1;
			// Each search resumes one character past the previous hit, and the text is searched as
			// it stands after any replacement made at that hit.
			while ((index = _g1454._g1491(code, key, index + 1, false, true)) > -1) {
				if (MemberConversion.IsTypeReference(code, index, key, replacements[key], out outValue)) {
					// _g1484 replaces key.Length characters at index with the mapped value.
					_g1454._g1484(ref code, index, key.Length, replacements[key]);
				}
			}
		}
	}
	/// <summary>
	/// Undoes the method above: the same gates apply, but driven by App._g42, and each value is
	/// turned back into its key. In the fallback path there is no type-reference check. Instead,
	/// every value that passes the "Microsoft.VisualBasic" test is restored in two forms, once
	/// after _g2048 and once after _g596._g612.
	/// </summary>
	public static void _g966(ref string code, Dictionary<string, string> replacements)
	{
		if (replacements.Count == 0) {
			return;
		}
		if (App._g42 == SourceLanguage.VBCode) {
			if (ContainsTypeDeclarationKeyword(code)) {
				return;
			}
		} else {
			if ((App._g42 == SourceLanguage.CSharpCode) && _g1454._g1491(code, "namespace", 0, false, true) > -1) {
				return;
			}
			if (_g1454._g1491(code, "enum", 0, false, true) > -1) {
				return;
			}
			string keyword = "";
			int keywordIndex = _g1454._g1491(code, "class", 0, false, true);
			if (keywordIndex > -1) {
				keyword = "class";
			} else {
				keywordIndex = _g1454._g1491(code, "interface", 0, false, true);
				if (keywordIndex > -1) {
					keyword = "interface";
				} else if (App._g42 == SourceLanguage.CSharpCode) {
					keywordIndex = _g1454._g1491(code, "struct", 0, false, true);
					if (keywordIndex > -1) {
						keyword = "struct";
					}
				}
			}
			if (keywordIndex > -1) {
				int searchStart = keywordIndex + keyword.Length;
				if (searchStart < code.Length) {
					string typeName = Copyright_LorriVik_g645._g654(code.Substring(searchStart));
					if (typeName.Length > 0) {
						int nameIndex = _g1444._g1451(code, typeName, searchStart);
						int bodyStart = nameIndex + typeName.Length;
						if (bodyStart < code.Length) {
							string header = code.Substring(0, bodyStart);
							string body = code.Substring(bodyStart);
							foreach (string key in replacements.Keys) {
								// The argument order is reversed compared with the forward method:
								// value is the search text and key is the replacement.
								_g1454._g1486(ref body, replacements[key], key, true, false, true);
							}
							code = header + body;
						}
					}
				}
				return;
			}
		}
		foreach (string key in replacements.Keys) {
			// Entries whose value _g1466 matches against "Microsoft.VisualBasic" are skipped
			// entirely.
			if (!_g1454._g1466(replacements[key], "Microsoft.VisualBasic", false, false)) {
				string value = replacements[key];
				// value is a local copy, so the ref call changes only the text searched for here,
				// not the stored replacement value.
				Copyright_LorriVik_g2025._g2048(ref value);
				_g1454._g1486(ref code, value, key, true, false, true);
				// The second form is derived from the already transformed value, not from the
				// stored one.
				value = _g596._g612(value);
				_g1454._g1486(ref code, value, key, true, false, true);
			}
		}
	}
	/// <summary>
	/// Returns the registered type for _g854's current type. It looks up the short form of
	/// _g854._g904, then requires an exact _g212 match and an _g211 equal to _g854._g882. It
	/// returns null when the registry is empty, the current name is empty, or nothing matches both.
	/// </summary>
	public static _g2448 _g967 {
		get {
			if (typesByName.Count == 0) {
				return null;
			}
			string currentTypeName = _g854._g904;
			if (currentTypeName.Length == 0) {
				return null;
			}

			List<_g2448> types;

			if (typesByName.TryGetValue(_g1036.Copyright_LorriVik_g1060(currentTypeName), out types)) {
				int arity = _g854._g882;
				foreach (_g2448 type in types) {
					if (type._g211 == arity && type._g212 == currentTypeName) {
						return type;
					}
				}
			}
			return null;
		}
	}
	/// <summary>
	/// Appends the type under shortName. Nothing checks for duplicates, so registering the same
	/// type twice leaves two entries that lookups will see.
	/// </summary>
	public static void _g802(string shortName, _g2448 type)
	{
		List<_g2448> types;
		if (typesByName.TryGetValue(shortName, out types)) {
			types.Add(type);
		} else {
			typesByName.Add(shortName, new List<_g2448> { type });
		}
	}

	/// <summary>
	/// For each registered short name, finds occurrences that _g1454's search matches but that
	/// differ from the key when compared exactly. Each such occurrence is respawned in the key's
	/// exact spelling when its qualified form matches a registered type and
	/// MemberConversion.IsTypeContext accepts the span. It stops at once when App._g21 is set.
	/// </summary>
	public static void _g968(ref string code)
	{
		string found;
		int index;
		foreach (string name in typesByName.Keys) {
			index = -1;
			while ((index = _g1454.Copyright_LorriVik_g1490(code, name, index + 1, false, false)) > -1) {
				if (App._g21) {
					return;
				}
				found = code.Substring(index, name.Length);
				// Occurrences already spelled exactly like the key need no change, and the search
				// resumes after them.
				if (name == found) {
					continue;
				}
				string qualifiedName = null;
				int start = -1;
				// When _g652 reports a qualifier before the name, matching and the context check
				// use qualifier + "." + name, starting where the qualifier begins.
				if (Copyright_LorriVik_g645._g652(code, index)) {
					string qualifier = _g1036.Copyright_LorriVik_g1095(code, index);
					qualifiedName = qualifier + "." + name;
					start = _g1444._g1453(code, qualifier, index);
				} else {
					qualifiedName = name;
					start = index;
				}
				foreach (_g2448 type in typesByName[name]) {
					if (_g1101._g1153(qualifiedName, type._g212)) {
						// The span checked is start plus the registered full name's length, so a
						// qualified occurrence is tested over the whole qualified text.
						if (MemberConversion.IsTypeContext(code, start, start + type._g212.Length)) {
							// The replacement has the same length as the original, so index and
							// later search positions stay valid.
							_g1454._g1484(ref code, index, name.Length, name);
						}
					}
				}

			}
		}
	}

	public static _g2448 _g119(string name, int arity)
	{
		string typeName;
		return _g119(name, arity, out typeName);
	}
	/// <summary>
	/// Chooses among the types sharing the short key through _g1101._g1151, which compares the full
	/// name and arity. typeName receives the chosen type's _g212, or "" when nothing is found,
	/// including when the registry is empty.
	/// </summary>
	public static _g2448 _g119(string name, int arity, out string typeName)
	{
		if (typesByName.Count == 0) {
			typeName = "";
			return null;
		}
		string shortName = _g1036.Copyright_LorriVik_g1060(name);

		List<_g2448> types;
		if (typesByName.TryGetValue(shortName, out types)) {
			_g2448 type = _g1101._g1151<_g2448>(name, arity, types);
			if (type != null) {
				typeName = type._g212;
				return type;
			}
		}
		typeName = "";
		return null;
	}
	/// <summary>
	/// Passes -1, which the next overload treats as "any arity".
	/// </summary>
	public static _g2448 Copyright_LorriVik_g970(string fullName)
	{
		return Copyright_LorriVik_g970(fullName, -1);
	}
	/// <summary>
	/// Returns the first type, in registration order, whose _g212 equals fullName exactly
	/// (case-sensitive string ==) and, unless arity is -1, whose _g211 equals arity. Unlike _g119,
	/// no resolution through _g1101 is involved.
	/// </summary>
	public static _g2448 Copyright_LorriVik_g970(string fullName, int arity)
	{
		if (typesByName.Count == 0) {
			return null;
		}
		string shortName = _g1036.Copyright_LorriVik_g1060(fullName);

		List<_g2448> types;
		if (typesByName.TryGetValue(shortName, out types)) {
			foreach (_g2448 type in types) {
				if (arity == -1 || type._g211 == arity) {
					if (type._g212 == fullName) {
						return type;
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// These existence tests wrap _g119. The forms without an arity pass -1 to it.
	/// </summary>
	public static bool _g971(string name)
	{
		_g2448 type = _g119(name, -1);

		return (type != null);
	}
	public static bool _g971(string name, out _g2448 type)
	{
		type = _g119(name, -1);

		return (type != null);
	}
	public static bool _g971(string name, int arity)
	{
		_g2448 type = _g119(name, arity);

		return (type != null);
	}
	public static bool _g971(string name, int arity, out _g2448 type)
	{
		type = _g119(name, arity);

		return (type != null);
	}

	/// <summary>
	/// Returns the found type's own _g972 list object, so changes the caller makes to it show up in
	/// the type; returns null when the type is not found.
	/// </summary>
	public static List<Copyright_LorriVik_g1255> _g972(string name, int arity)
	{
		_g2448 type = _g119(name, arity);
		if (type != null) {
			return type._g972;
		}

		return null;
	}
	/// <summary>
	/// Reports whether baseName is reached from the named type through its _g972 references or its
	/// single reference property, searching recursively. A match in either direction of
	/// _g1101._g1153 counts. It returns false when App._g21 is set mid-walk.
	/// </summary>
	public static bool _g973(string name, int arity, string baseName)
	{
		// A type never counts as deriving from itself, and this also ends a recursion that arrives
		// back at baseName.
		if (name == baseName) {
			return false;
		}
		_g2448 type = _g119(name, arity);
		if (type != null) {
			if (type._g972 != null) {
				foreach (Copyright_LorriVik_g1255 reference in type._g972) {
					if (_g1101._g1153(baseName, reference._g1533) || _g1101._g1153(reference._g1533, baseName)) {
						return true;
					}
					// Recursion is skipped for a reference whose _g1532 equals the name now being
					// checked; the recursive call itself passes _g1533 and _g206.
					if (reference._g1532 != name) {
						if (App._g21) {
							return false;
						}
						if (_g973(reference._g1533, reference._g206, baseName)) {
							return true;
						}
					}
				}

			}
			if (type.Copyright_LorriVik_g1255 != null) {
				if (App._g21) {
					return false;
				}
				// After the list, the single reference property is followed the same way.
				if (_g973(type.Copyright_LorriVik_g1255._g1533, type.Copyright_LorriVik_g1255._g206, baseName)) {
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Adds every reference reachable from the named type, through _g972 lists and the single
	/// reference property, into references. HashSet.Add ignores an entry already present, but the
	/// recursion still continues into it either way.
	/// </summary>
	public static void _g974(string name, int arity, HashSet<Copyright_LorriVik_g1255> references)
	{
		_g2448 type = _g119(name, arity);
		if (type != null) {
			if (type._g972 != null) {
				foreach (Copyright_LorriVik_g1255 reference in type._g972) {
					references.Add(reference);
					if (App._g21) {
						return;
					}
					_g974(reference._g1533, reference._g206, references);
				}

			}
			if (type.Copyright_LorriVik_g1255 != null) {
				if (App._g21) {
					return;
				}
				_g974(type.Copyright_LorriVik_g1255._g1533, type.Copyright_LorriVik_g1255._g206, references);
			}
		}
	}

	public static string Copyright_LorriVik_g975(string name)
	{
		// Check for a Built-In CORE/System type
		if (IsCoreSystemType(name)) {
			return "";
		}

		// Check for a System or Other Framework/library type
		string result = _g2478.Copyright_LorriVik_g1010(name);
		if (result.Length > 0) {
			return result;
		}

		// Check for a System/Other Framework/library type having variable arguments
		result = _g2478._g1009(name);
		if (result.Length > 0) {
			return result;
		}

		return "";
	}
	/// <summary>
	/// Worked example: "System" fails the dot test; "System.String" has a dot and is longer than
	/// the 7 characters of "System.", so it is handed to _g1448 with "System.". Accepted names are
	/// memoized in coreTypeNames so later calls skip the string tests.
	/// </summary>
	private static bool IsCoreSystemType(string name)
	{
		if (coreTypeNames.Contains(name)) {
			return true;
		}
		if (name.IndexOf('.') > -1 && name.Length > "System.".Length && (_g1444._g1448(name, "System."))) {
			coreTypeNames.Add(name);
			return true;
		}
		return false;
	}
	/// <summary>
	/// Same order as the method above, but it also splits the library type into name,
	/// generic-argument and array parts. All three outputs are "" whenever it returns false.
	/// </summary>
	public static bool _g149(string name, out string typeName, out string genericArguments, out string arraySuffix)
	{
		// Check for a Built-In CORE/System type
		if (IsCoreSystemType(name)) {
			typeName = "";
			genericArguments = "";
			arraySuffix = "";
			return false;
		}

		if (_g2478._g1004(name, out typeName, out genericArguments, out arraySuffix)) {
			return true;
		}

		// Check for a System/Other Framework/library type having variable arguments
		if (_g2478._g1002(name, out typeName, out genericArguments, out arraySuffix)) {
			return true;
		}

		typeName = "";
		genericArguments = "";
		arraySuffix = "";
		return false;
	}

	/// <summary>
	/// Linear search returning the first variable whose _g53 passes _g1454's name comparison
	/// against name. It returns null for an empty list or when _g649 rejects the name.
	/// </summary>
	private static _g2429 FindInList(string name, List<_g2429> variables)
	{
		if (variables.Count > 0 && Copyright_LorriVik_g645._g649(name)) {
			for (int i = 0; i < variables.Count; i++) {
				if (_g1454.Copyright_LorriVik_g1465(variables[i]._g53, name)) {
					return variables[i];
				}
			}
		}
		return null;
	}
	public static bool _g977(string name, List<_g2429> variables)
	{
		_g2429 variable = FindInList(name, variables);
		if (variable != null) {
			return true;
		}
		return false;
	}
	public static bool _g978(string name, List<_g2429> variables)
	{
		_g2429 variable = FindInList(name, variables);
		// True only when a variable is found and its flag is set.
		return (variable != null && variable.Copyright_LorriVik_g2435);
	}

	/// <summary>
	/// Looks up name only in the list stored under _g854._g904, after removing a leading
	/// _g2229._g2417 + "." or _g2229._g2416 + ".". Worked example: with P standing for
	/// _g2229._g2417, "P.count" is searched as "count" but cached as "P.count". Hits and misses are
	/// cached unless _g854._g867 is set, in which case the cache is neither read nor written.
	/// </summary>
	private static _g2429 FindVariableInCurrentType(string name, Dictionary<string, List<_g2429>> variables)
	{
		_g2429 variable;
		// A cached null makes TryGetValue return true with a null value, so a cached miss is
		// returned as a miss without searching again.
		if (!_g854._g867 && variableCache.TryGetValue(name, out variable)) {
			return variable;
		}
		if (variables.Count > 0 && Copyright_LorriVik_g645._g649(name)) {
			string currentTypeName = _g854._g904;
			List<_g2429> candidates;
			if (variables.TryGetValue(currentTypeName, out candidates)) {
				string memberName;
				if (_g1444._g1448(name, _g2229._g2417 + ".")) {
					memberName = name.Substring(_g2229._g2417.Length + 1);
				} else if (_g1444._g1448(name, _g2229._g2416 + ".")) {
					memberName = name.Substring(_g2229._g2416.Length + 1);
				} else {
					memberName = name;
				}
				for (int i = 0; i < candidates.Count; i++) {
					if (_g1454.Copyright_LorriVik_g1465(candidates[i]._g53, memberName)) {
						if (!_g854._g867) {
							// Add cannot collide with an existing key here: reaching this line
							// means TryGetValue just failed for the same name under the same _g867
							// check.
							variableCache.Add(name, candidates[i]);
						}
						return candidates[i];
					}
				}
			}
		}
		if (!_g854._g867) {
			variableCache.Add(name, null);
		}
		return null;
	}
	/// <summary>
	/// Reports the found variable's _g54 through the out parameter, or false when there is no
	/// match.
	/// </summary>
	public static bool _g979(string name, out bool _g54, Dictionary<string, List<_g2429>> variables)
	{
		_g2429 variable = FindVariableInCurrentType(name, variables);
		if (variable != null) {
			_g54 = variable._g54;
			return true;
		}
		_g54 = false;
		return false;
	}
	public static bool _g979(string name, Dictionary<string, List<_g2429>> variables)
	{
		_g2429 variable = FindVariableInCurrentType(name, variables);
		if (variable != null) {
			return true;
		}
		return false;
	}
	public static bool _g979(string name, Dictionary<string, List<_g2429>> variables, out _g2429 variable)
	{
		variable = FindVariableInCurrentType(name, variables);
		if (variable != null) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Unlike _g979, this searches every scope from _g854._g903(), not just the current type, and
	/// uses no cache.
	/// </summary>
	public static bool Copyright_LorriVik_g980(string name, Dictionary<string, List<_g2429>> variables)
	{
		_g2429 variable = FindVariableInScopes(name, variables);
		if (variable != null) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Goes through scope names in the order _g854._g903() yields them, and the first scope holding
	/// a matching variable wins. No prefix is removed from name here, so a prefixed name matches
	/// only a variable whose _g53 matches the full prefixed text.
	/// </summary>
	private static _g2429 FindVariableInScopes(string name, Dictionary<string, List<_g2429>> variables)
	{
		if (variables.Count > 0 && Copyright_LorriVik_g645._g649(name)) {
			List<_g2429> candidates;
			foreach (string scope in _g854._g903()) {
				if (variables.TryGetValue(scope, out candidates)) {
					for (int i = 0; i < candidates.Count; i++) {
						if (_g1454.Copyright_LorriVik_g1465(candidates[i]._g53, name)) {
							return candidates[i];
						}
					}
				}
			}
		}
		return null;
	}
	/// <summary>
	/// Mirrors FindVariableInCurrentType over members, including prefix removal and caching. The
	/// difference is that candidates with _g696 set are never returned.
	/// </summary>
	private static _g2442 FindMemberInCurrentType(string name, Dictionary<string, List<_g2442>> members)
	{
		_g2442 member;
		if (!_g854._g867 && memberCache.TryGetValue(name, out member)) {
			return member;
		}
		if (members.Count > 0 && Copyright_LorriVik_g645._g649(name)) {
			string currentTypeName = _g854._g904;
			List<_g2442> candidates;
			if (members.TryGetValue(currentTypeName, out candidates)) {
				string memberName;
				if (_g1444._g1448(name, _g2229._g2417 + ".")) {
					memberName = name.Substring(_g2229._g2417.Length + 1);
				} else if (_g1444._g1448(name, _g2229._g2416 + ".")) {
					memberName = name.Substring(_g2229._g2416.Length + 1);
				} else {
					memberName = name;
				}
				for (int i = 0; i < candidates.Count; i++) {
					if (!candidates[i]._g696 && _g1454.Copyright_LorriVik_g1465(candidates[i]._g53, memberName)) {
						if (!_g854._g867) {
							memberCache.Add(name, candidates[i]);
						}
						return candidates[i];
					}
				}
			}
		}
		if (!_g854._g867) {
			memberCache.Add(name, null);
		}
		return null;
	}
	public static bool _g981(string name, Dictionary<string, List<_g2442>> members)
	{
		_g2442 member = FindMemberInCurrentType(name, members);
		if (member != null) {
			return true;
		}
		return false;
	}
	public static bool _g982(string name, Dictionary<string, List<_g2442>> members)
	{
		_g2442 member = FindMemberInCurrentType(name, members);
		// True only for a found member whose _g2447 is null.
		return (member != null && member._g2447 == null);
	}
	/// <summary>
	/// On a hit, typeKind is set even when the method returns false. The result is true only when
	/// the member's declared-type text is non-empty.
	/// </summary>
	public static bool _g983(string name, Dictionary<string, List<_g2442>> members, out string declaredType, out _g2428 typeKind)
	{
		_g2442 member = FindMemberInCurrentType(name, members);
		if (member != null) {
			typeKind = member._g2439;
			declaredType = member.Copyright_LorriVik_g2440;
			return (declaredType.Length > 0);
		}
		typeKind = _g2428.None;
		declaredType = "";
		return false;
	}
	public static bool _g984(string name, Dictionary<string, List<_g2442>> members)
	{
		_g2442 member = FindMemberInScopes(name, members);
		if (member != null) {
			return true;
		}
		return false;
	}
	/// <summary>
	/// Scope-ordered member search that skips _g696 members. Like FindVariableInScopes, it removes
	/// no prefix and uses no cache.
	/// </summary>
	private static _g2442 FindMemberInScopes(string name, Dictionary<string, List<_g2442>> members)
	{
		if (members.Count > 0 && Copyright_LorriVik_g645._g649(name)) {
			List<_g2442> candidates;
			foreach (string scope in _g854._g903()) {
				if (members.TryGetValue(scope, out candidates)) {
					for (int i = 0; i < candidates.Count; i++) {
						if (!candidates[i]._g696 && _g1454.Copyright_LorriVik_g1465(candidates[i]._g53, name)) {
							return candidates[i];
						}
					}
				}
			}
		}
		return null;
	}
	/// <summary>
	/// Variable counterpart of _g983: the kind is reported on any hit, and the result is true only
	/// when the declared-type text is non-empty.
	/// </summary>
	public static bool Copyright_LorriVik_g985(string name, Dictionary<string, List<_g2429>> variables, out string declaredType, out _g2428 typeKind)
	{
		_g2429 variable = FindVariableInCurrentType(name, variables);
		if (variable != null) {
			typeKind = variable._g2439;
			declaredType = variable.Copyright_LorriVik_g2440;
			return (declaredType.Length > 0);
		}
		typeKind = _g2428.None;
		declaredType = "";
		return false;
	}
	public static bool _g986(string name, Dictionary<string, List<_g2442>> members)
	{
		_g2442 member = FindMemberInCurrentType(name, members);
		// True only for a found member with _g217 set.
		return (member != null && member._g217);
	}

	/// <summary>
	/// Lists the names of variables stored under the given key that have neither _g54 nor the
	/// second flag set. It returns null, not an empty list, both when the key is missing and when
	/// no variable qualifies.
	/// </summary>
	public static List<string> _g988(string _g923, Dictionary<string, List<_g2429>> variables)
	{
		List<_g2429> candidates;

		if (variables.Count > 0 && variables.TryGetValue(_g923, out candidates)) {
			List<string> names = null;
			for (int i = 0; i < candidates.Count; i++) {
				if (!candidates[i]._g54 && !candidates[i].Copyright_LorriVik_g2430) {
					if (names == null) {
						names = new List<string>();
					}
					names.Add(candidates[i]._g53);
				}
			}
			return names;
		}

		return null;
	}
	/// <summary>
	/// Member counterpart: it excludes members with _g54 or _g696 set, and likewise returns null
	/// when nothing qualifies.
	/// </summary>
	public static List<string> Copyright_LorriVik_g990(string _g923, Dictionary<string, List<_g2442>> members)
	{
		List<_g2442> candidates;

		if (members.Count > 0 && members.TryGetValue(_g923, out candidates)) {
			List<string> names = null;
			for (int i = 0; i < candidates.Count; i++) {
				if (!candidates[i]._g54 && !candidates[i]._g696) {
					if (names == null) {
						names = new List<string>();
					}
					names.Add(candidates[i]._g53);
				}
			}
			return names;
		}

		return null;
	}
	/// <summary>
	/// Returns the stored list itself, so changes the caller makes to it change the dictionary's
	/// contents.
	/// </summary>
	public static List<_g2442> _g991(string _g923, Dictionary<string, List<_g2442>> members)
	{
		List<_g2442> candidates;

		if (members.Count > 0 && members.TryGetValue(_g923, out candidates)) {
			return candidates;
		}

		return null;
	}

	/// <summary>
	/// True only when the name resolves to a variable written plainly, neither called nor indexed.
	/// </summary>
	public static bool _g993(string name, List<_g2429> locals, Dictionary<string, List<_g2429>> variables, Dictionary<string, List<_g2429>> qualifiedVariables)
	{
		bool isCall;
		bool isIndexed;
		_g2429 variable = _g1021(name, locals, variables, qualifiedVariables, out isCall, out isIndexed);
		if (isCall || isIndexed) {
			return false;
		}
		if (variable != null) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Resolves the type produced by using name. For a variable, a call form takes the result
	/// through the method on _g2441 that needs no name. When _g2441's flag is set, _g1186 then
	/// tries the indexed or plain form. If neither yields a result, the same two steps run for a
	/// member that has a _g2447. The outputs are "" when nothing applies.
	/// </summary>
	public static bool Copyright_LorriVik_g995(string name, List<_g2429> locals, Dictionary<string, List<_g2429>> variables, Dictionary<string, List<_g2429>> qualifiedVariables, Dictionary<string, List<_g2442>> localMembers, Dictionary<string, List<_g2442>> qualifiedMembers, out string typeName, out string genericArguments, out string arraySuffix)
	{
		bool isCall;
		bool isIndexed;
		_g2429 variable = _g1021(name, locals, variables, qualifiedVariables, out isCall, out isIndexed);
		if (variable != null) {
			if (isCall) {
				if (variable._g2441.Copyright_LorriVik_g1185(out typeName, out genericArguments, out arraySuffix)) {
					return true;
				}
			}
			if (variable._g2441.Copyright_LorriVik_g2425) {
				if (variable._g2441._g1186(name, isIndexed, out typeName, out genericArguments, out arraySuffix)) {
					return true;
				}
			}
		}

		// The member search runs even when a variable was found but none of its steps produced a
		// type.
		_g2442 member = Copyright_LorriVik_g1020(name, localMembers, qualifiedMembers, true, out isCall, out isIndexed);
		if (member != null && member._g2447 != null) {
			if (isCall) {
				if (member._g2447.Copyright_LorriVik_g1185(out typeName, out genericArguments, out arraySuffix)) {
					return true;
				}
			}
			if (member._g2447.Copyright_LorriVik_g2425) {
				if (member._g2447._g1186(name, isIndexed, out typeName, out genericArguments, out arraySuffix)) {
					return true;
				}
			}
		}

		typeName = "";
		genericArguments = "";
		arraySuffix = "";
		return false;
	}

	/// <summary>
	/// True for a member reference written plainly whose member has _g217 set. The second overload
	/// also reports the member's _g1982.
	/// </summary>
	public static bool _g114(string name, Dictionary<string, List<_g2442>> localMembers, Dictionary<string, List<_g2442>> qualifiedMembers)
	{
		bool isCall;
		bool isIndexed;
		_g2442 member = Copyright_LorriVik_g1020(name, localMembers, qualifiedMembers, true, out isCall, out isIndexed);
		if (isCall || isIndexed) {
			return false;
		}
		if (member != null && member._g217) {
			return true;
		}
		return false;
	}
	public static bool _g114(string name, Dictionary<string, List<_g2442>> localMembers, Dictionary<string, List<_g2442>> qualifiedMembers, out bool memberFlag)
	{
		memberFlag = false;
		bool isCall;
		bool isIndexed;
		_g2442 member = Copyright_LorriVik_g1020(name, localMembers, qualifiedMembers, true, out isCall, out isIndexed);
		if (isCall || isIndexed) {
			return false;
		}
		if (member != null && member._g217) {
			memberFlag = member._g1982;
			return true;
		}
		return false;
	}
	/// <summary>
	/// Same gate as _g114, but it tests the member's _g58.
	/// </summary>
	public static bool _g997(string name, Dictionary<string, List<_g2442>> localMembers, Dictionary<string, List<_g2442>> qualifiedMembers)
	{
		bool isCall;
		bool isIndexed;
		_g2442 member = Copyright_LorriVik_g1020(name, localMembers, qualifiedMembers, true, out isCall, out isIndexed);
		if (isCall || isIndexed) {
			return false;
		}
		if (member != null && member._g58) {
			return true;
		}
		return false;
	}
	/// <summary>
	/// Returns the generic arguments of name's resolved type, formatted by _g596._g603 in the given
	/// mode. Variables are tried before members: because of ||, _g1002 runs only when _g1004 fails.
	/// </summary>
	public static string _g999(string name, List<_g2429> locals, Dictionary<string, List<_g2429>> variables, Dictionary<string, List<_g2429>> qualifiedVariables, Dictionary<string, List<_g2442>> localMembers, Dictionary<string, List<_g2442>> qualifiedMembers, int mode)
	{
		if (name.Length == 0) {
			return "";
		}

		string typeName, genericArguments, arraySuffix;

		if (_g1004(name, out typeName, out genericArguments, out arraySuffix, locals, variables, qualifiedVariables) || _g1002(name, out typeName, out genericArguments, out arraySuffix, localMembers, qualifiedMembers)) {
			return _g596._g603(genericArguments, mode);
		}

		return "";
	}
	/// <summary>
	/// Same resolution as _g999, but the generic-argument text is returned as found, unformatted.
	/// </summary>
	public static string _g1001(string name, List<_g2429> locals, Dictionary<string, List<_g2429>> variables, Dictionary<string, List<_g2429>> qualifiedVariables, Dictionary<string, List<_g2442>> localMembers, Dictionary<string, List<_g2442>> qualifiedMembers)
	{
		if (name.Length == 0) {
			return "";
		}

		string typeName, genericArguments, arraySuffix;

		if (_g1004(name, out typeName, out genericArguments, out arraySuffix, locals, variables, qualifiedVariables) || _g1002(name, out typeName, out genericArguments, out arraySuffix, localMembers, qualifiedMembers)) {
			return genericArguments;
		}

		return "";
	}

	/// <summary>
	/// Classifies name, and a variable always wins over a member. isIndexedValue is true only when
	/// the expression is indexed and the resolved type is not an array, for example indexing into a
	/// non-array value.
	/// </summary>
	public static bool _g151(string name, List<_g2429> locals, Dictionary<string, List<_g2429>> variables, Dictionary<string, List<_g2429>> qualifiedVariables, Dictionary<string, List<_g2442>> localMembers, Dictionary<string, List<_g2442>> qualifiedMembers, out bool isVariable, out bool memberFlag, out bool isProperty, out bool propertyFlag, out bool isIndexedValue)
	{
		isVariable = false;
		memberFlag = false;
		isProperty = false;
		propertyFlag = false;
		isIndexedValue = false;

		bool isCall;
		bool isIndexed;
		_g2429 variable = _g1021(name, locals, variables, qualifiedVariables, out isCall, out isIndexed);
		if (variable != null) {
			isVariable = true;
			isIndexedValue = (isIndexed && (variable._g2441.IsArray == false));
			return true;
		}

		_g2442 member = Copyright_LorriVik_g1020(name, localMembers, qualifiedMembers, true, out isCall, out isIndexed);
		if (member != null) {
			memberFlag = member._g58;
			isProperty = member._g217;
			propertyFlag = member._g1982;
			isIndexedValue = (isIndexed && member._g2447 != null && (member._g2447.IsArray == false));
			return true;
		}

		return false;
	}

	/// <summary>
	/// Starts from the member's declared type parts. A call or index form is refined through
	/// _g1186, and a plain form through the other name-taking method on _g2447. If the refinement
	/// fails, the declared parts are kept, and the result is still true whenever a typed member was
	/// found.
	/// </summary>
	public static bool _g1002(string name, out string typeName, out string genericArguments, out string arraySuffix, Dictionary<string, List<_g2442>> localMembers, Dictionary<string, List<_g2442>> qualifiedMembers)
	{
		typeName = "";
		genericArguments = "";
		arraySuffix = "";

		bool isCall;
		bool isIndexed;
		_g2442 member = Copyright_LorriVik_g1020(name, localMembers, qualifiedMembers, true, out isCall, out isIndexed);
		if (member != null && member._g2447 != null) {
			typeName = member._g2447.Copyright_LorriVik_g1175;
			genericArguments = member._g2447._g1177;
			arraySuffix = member._g2447._g1176;

			if (isCall || isIndexed) {
				string resultType;
				string resultGenerics;
				string resultArray;
				if (member._g2447._g1186(name, isIndexed, out resultType, out resultGenerics, out resultArray)) {
					typeName = resultType;
					genericArguments = resultGenerics;
					arraySuffix = resultArray;
				}
			} else {
				string memberType;
				string memberGenerics;
				string memberArray;
				if (member._g2447.Copyright_LorriVik_g1170(name, out memberType, out memberGenerics, out memberArray)) {
					typeName = memberType;
					genericArguments = memberGenerics;
					arraySuffix = memberArray;
				}
			}

			return true;
		}

		return false;
	}

	/// <summary>
	/// Variable counterpart of _g1002. It returns true for any found variable and ends by applying
	/// AdjustIndexedStringType.
	/// </summary>
	public static bool _g1004(string name, out string typeName, out string genericArguments, out string arraySuffix, List<_g2429> locals, Dictionary<string, List<_g2429>> variables, Dictionary<string, List<_g2429>> qualifiedVariables)
	{
		typeName = "";
		genericArguments = "";
		arraySuffix = "";

		bool isCall;
		bool isIndexed;
		_g2429 variable = _g1021(name, locals, variables, qualifiedVariables, out isCall, out isIndexed);
		if (variable != null) {
			typeName = variable._g2441.Copyright_LorriVik_g1175;
			genericArguments = variable._g2441._g1177;
			arraySuffix = variable._g2441._g1176;

			if (isCall || isIndexed) {
				string resultType;
				string resultGenerics;
				string resultArray;
				if (variable._g2441._g1186(name, isIndexed, out resultType, out resultGenerics, out resultArray)) {
					typeName = resultType;
					genericArguments = resultGenerics;
					arraySuffix = resultArray;
					// Clearing isIndexed here keeps the string-to-char adjustment from running a
					// second time on a type that _g1186 has already resolved for the index.
					isIndexed = false;
				}
			} else {
				string memberType;
				string memberGenerics;
				string memberArray;
				if (variable._g2441.Copyright_LorriVik_g1170(name, out memberType, out memberGenerics, out memberArray)) {
					typeName = memberType;
					genericArguments = memberGenerics;
					arraySuffix = memberArray;
				}
			}

			AdjustIndexedStringType(ref typeName, arraySuffix, name, isIndexed);

			return true;
		}

		return false;
	}

	/// <summary>
	/// Worked example: a String variable with no array suffix, indexed but not resolved by _g1186,
	/// becomes Char. A non-empty array suffix leaves the name unchanged, because indexing then
	/// yields the element type.
	/// </summary>
	private static void AdjustIndexedStringType(ref string typeName, string arraySuffix, string name, bool isIndexed)
	{
		if (isIndexed && (arraySuffix.Length == 0) && (_g1101._g1141(typeName) == PrimitiveType.String)) {
			typeName = TypeInference.TypeKindName(PrimitiveType.Char);
		}
	}

	/// <summary>
	/// The lookup runs with argument checking off, so only the name, the qualifier, and the call
	/// form from splitting affect the match.
	/// </summary>
	public static bool _g1006(string name, Dictionary<string, List<_g2442>> localMembers, Dictionary<string, List<_g2442>> qualifiedMembers)
	{
		bool isCall;
		bool isIndexed;
		_g2442 member = Copyright_LorriVik_g1020(name, localMembers, qualifiedMembers, false, out isCall, out isIndexed);
		return (member != null && member._g54 == false);
	}
	public static string _g1009(string name, Dictionary<string, List<_g2442>> localMembers, Dictionary<string, List<_g2442>> qualifiedMembers)
	{
		string typeName, genericArguments, arraySuffix;

		if (_g1002(name, out typeName, out genericArguments, out arraySuffix, localMembers, qualifiedMembers)) {
			return typeName;
		}

		return "";
	}
	public static string Copyright_LorriVik_g1010(string name, List<_g2429> locals, Dictionary<string, List<_g2429>> variables, Dictionary<string, List<_g2429>> qualifiedVariables)
	{
		string typeName, genericArguments, arraySuffix;

		if (_g1004(name, out typeName, out genericArguments, out arraySuffix, locals, variables, qualifiedVariables)) {
			return typeName;
		}

		return "";
	}
	/// <summary>
	/// Existence test without argument checking. Call forms, and index forms found during
	/// splitting, still make it return false.
	/// </summary>
	public static bool Copyright_LorriVik_g1015(string name, Dictionary<string, List<_g2442>> localMembers, Dictionary<string, List<_g2442>> qualifiedMembers)
	{
		bool isCall;
		bool isIndexed;
		_g2442 member = Copyright_LorriVik_g1020(name, localMembers, qualifiedMembers, false, out isCall, out isIndexed);
		if (isCall || isIndexed) {
			return false;
		}
		if (member != null) {
			return true;
		}
		return false;
	}
	public static bool Copyright_LorriVik_g1015(string name, Dictionary<string, List<_g2442>> localMembers, Dictionary<string, List<_g2442>> qualifiedMembers, out _g2442 member)
	{
		bool isCall;
		bool isIndexed;
		member = Copyright_LorriVik_g1020(name, localMembers, qualifiedMembers, false, out isCall, out isIndexed);
		if (isCall || isIndexed) {
			return false;
		}
		if (member != null) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns true when the leading operand of expression is a cast to a type that _g2102._g139
	/// accepts. Otherwise it returns a flag of the operand's resolved variable or member type:
	/// _g1182 for a call, _g2426 otherwise. It is false when no operand is found, or when the
	/// operand is followed by a character other than |, &amp; or ^.
	/// </summary>
	public static bool _g117(string expression, Dictionary<string, List<_g2442>> localMembers, Dictionary<string, List<_g2442>> qualifiedMembers, List<_g2429> locals, Dictionary<string, List<_g2429>> variables, Dictionary<string, List<_g2429>> qualifiedVariables, Dictionary<string, List<string>> references, HashSet<string> visited)
	{
		string operand = _g1036._g1077(expression, -1, OperatorPrecedence.None).Trim();
		if (operand.Length == 0) {
			return false;
		}
		string castType;
		int index;
		// A shorter operand means more follows it; only the three bitwise operators are allowed as
		// the next character.
		if (operand.Length < expression.Length) {
			index = operand.Length;
			char next = _g1454._g1506(expression, index);
			if (next != '|' && next != '&' && next != '^') {
				return false;
			}
		}
		// A leading bracket pair that is not the whole operand is read as a cast. The text between
		// the brackets, taken by _g229, is the cast type tested below.
		if (_g1444._g1446(operand, '(')) {
			index = _g229._g234(operand, 0, BracketType.Round);
			if (index > -1 && index != (operand.Length - 1)) {
				castType = _g229.Copyright_LorriVik_g230(operand, 0, index).Trim();
				if (Copyright_LorriVik_g645._g649(castType) && _g2102._g139(castType)) {
					return true;
				}
			}
		}

		bool isCall;
		bool isIndexed;
		_g2429 variable = _g1021(operand, locals, variables, qualifiedVariables, out isCall, out isIndexed);
		if (variable != null) {
			if (isCall) {
				return variable._g2441._g1182;
			}
			return variable._g2441._g2426;
		}

		_g2442 member = Copyright_LorriVik_g1020(operand, localMembers, qualifiedMembers, true, out isCall, out isIndexed);
		if (member != null && member._g2447 != null) {
			if (isCall) {
				return member._g2447._g1182;
			}
			return member._g2447._g2426;
		}
		return false;
	}

	/// <summary>
	/// Returns the second flag for a variable written plainly. Call and index forms return false.
	/// </summary>
	public static bool _g1019(string name, List<_g2429> locals, Dictionary<string, List<_g2429>> variables, Dictionary<string, List<_g2429>> qualifiedVariables, Dictionary<string, List<string>> references, HashSet<string> visited)
	{
		bool isCall;
		bool isIndexed;
		_g2429 variable = _g1021(name, locals, variables, qualifiedVariables, out isCall, out isIndexed);
		if (isCall || isIndexed) {
			return false;
		}

		if (variable != null) {
			return variable.Copyright_LorriVik_g2430;
		}
		return false;
	}

	/// <summary>
	/// Decides whether a name can be looked up in the current type's and container's lists instead
	/// of the qualified maps. It requires candidates to exist; then unqualified names, the two
	/// _g2229 qualifiers, and the current or enclosing type name pass. A qualifier containing ")."
	/// fails. Any other qualifier is resolved to a type and passes when it equals the current type,
	/// encloses it, or is related to it by _g1153.
	/// </summary>
	private static bool IsAccessibleFromCurrentType(bool isQualified, string qualifier, bool hasCandidates, ref string qualifierType)
	{
		if (hasCandidates) {
			if (!isQualified) {
				return true;
			}
			if (qualifier == _g2229._g2417) {
				return true;
			}
			if (qualifier == _g2229._g2416) {
				return true;
			}
			if (_g1444._g1451(qualifier, ").") > -1) {
				return false;
			}

			if (IsCurrentTypeName(qualifier)) {
				return true;
			}

			if (IsEnclosingTypeName(qualifier)) {
				return true;
			}

			// The resolved qualifier type is handed back through ref so the qualified path can
			// reuse it. It stays null when the method returns before this point.
			qualifierType = _g1101.Copyright_LorriVik_g975(qualifier, false);
			if (qualifierType.Length == 0) {
				return false;
			}

			string currentTypeName = _g854._g904;
			if (qualifierType == currentTypeName) {
				return true;
			}
			// Worked example: current type "A.B.C" and qualifierType "A.B" pass, because "A.B.C"
			// is tested against "A.B.".
			if (currentTypeName.IndexOf('.') > -1 && _g1444._g1448(currentTypeName, qualifierType + ".")) {
				return true;
			}
			if (_g1101._g1153(qualifierType, currentTypeName)) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Accepts name when it equals the current type name, or, for a dotted current name, when
	/// _g1449 matches the current name against "." + name.
	/// </summary>
	private static bool IsCurrentTypeName(string name)
	{
		string currentTypeName = _g854._g904;
		return (name == currentTypeName || (currentTypeName.IndexOf('.') > -1 && _g1444._g1449(currentTypeName, "." + name)));
	}
	/// <summary>
	/// Same test as IsCurrentTypeName, against _g854's enclosing type name.
	/// </summary>
	private static bool IsEnclosingTypeName(string name)
	{
		string enclosingTypeName = _g854.Copyright_LorriVik_g905;
		return (name == enclosingTypeName || (enclosingTypeName.IndexOf('.') > -1 && _g1444._g1449(enclosingTypeName, "." + name)));
	}

	public static _g2442 Copyright_LorriVik_g1020(string name, Dictionary<string, List<_g2442>> localMembers, Dictionary<string, List<_g2442>> qualifiedMembers, bool checkArguments)
	{
		bool isCall;
		bool isIndexed;
		return Copyright_LorriVik_g1020(name, localMembers, qualifiedMembers, checkArguments, out isCall, out isIndexed);
	}
	/// <summary>
	/// Core member resolution. It rejects empty and System.* names, then splits name into member
	/// name and qualifier. Local resolution gathers the current type's list and then the
	/// container's, and returns the first candidate that passes the optional argument check, the
	/// call and index checks, the name comparison and the qualifier rule. Otherwise a qualified
	/// name is matched through qualifiedMembers by owner.
	/// </summary>
	private static _g2442 Copyright_LorriVik_g1020(string name, Dictionary<string, List<_g2442>> localMembers, Dictionary<string, List<_g2442>> qualifiedMembers, bool checkArguments, out bool isCall, out bool isIndexed)
	{
		isCall = false;
		isIndexed = false;

		if (name.Length == 0) {
			return null;
		}

		// Check for a Built-In CORE/System type
		if (IsCoreSystemType(name)) {
			return null;
		}

		string memberName;
		bool isQualified;
		string qualifier;
		MemberReferenceMatcher.SplitMemberExpression(ref name, out memberName, out qualifier, out isQualified, out isCall);
		if (memberName.Length == 0) {
			return null;
		}

		string qualifierType = null;

		// Passing localMembers.Count > 0 as hasCandidates makes this return false when
		// localMembers is null or empty, so the ContainsKey calls below only run on a non-null
		// dictionary.
		if (IsAccessibleFromCurrentType(isQualified, qualifier, localMembers != null && localMembers.Count > 0, ref qualifierType)) {
			List<_g2442> candidates = null;
			bool onlyInherited = false;
			string scope;

			scope = _g854._g904;
			if (localMembers.ContainsKey(scope)) {
				if (candidates == null) {
					candidates = new List<_g2442>();
				}
				candidates.AddRange(localMembers[scope]);
			}

			// The container key is just the container name when _g854._g894 is 0; otherwise it is
			// prefixed with _g854._g902 and a dot.
			string containerName = _g854._g899;
			if (containerName.Length > 0) {
				if (_g854._g894 == 0) {
					scope = containerName;
				} else {
					scope = _g854._g902 + "." + containerName;
				}
				if (localMembers.ContainsKey(scope)) {
					if (candidates == null) {
						candidates = new List<_g2442>();
					}
					// onlyInherited is set when the current type contributed nothing and all
					// candidates come from the container. In that case only candidates with _g54
					// set are accepted.
					if (candidates.Count == 0) {
						onlyInherited = true;
					}
					candidates.AddRange(localMembers[scope]);
				}
			}

			if (candidates != null) {
				for (int i = 0; i < candidates.Count; i++) {
					if (checkArguments) {
						// The last parameter's _g1649 is passed to ArgumentsMatch so that a
						// trailing parameter array can absorb extra arguments. Fields are matched
						// as fields when _g217 is set and as methods otherwise.
						bool lastIsParamArray = (candidates[i].Copyright_LorriVik_g65 != null && candidates[i]._g698 > 0 && candidates[i].Copyright_LorriVik_g65[candidates[i]._g698 - 1]._g1649);

						// isIndexed is rewritten for each candidate checked, so the value reported
						// to the caller comes from the last candidate tested.
						if (!MemberReferenceMatcher.ArgumentsMatch(name, candidates[i]._g217 ? MemberKind.Fields : MemberKind.Methods, memberName, candidates[i]._g698, candidates[i]._g2446, false, lastIsParamArray, out isIndexed)) {
							continue;
						}
					}
					// A call form needs a candidate with no type or a type with _g2424 set; an
					// index form needs no type or a type with _g2421 set.
					if (isCall == false || candidates[i]._g2447 == null || candidates[i]._g2447._g2424) {
						if ((isIndexed == false) || candidates[i]._g2447 == null || candidates[i]._g2447._g2421) {
							bool nameMatches = _g1454.Copyright_LorriVik_g1465(candidates[i]._g53, memberName);
							if (nameMatches) {
								if (onlyInherited == false || candidates[i]._g54) {
									// A candidate with _g54 set and an explicit qualifier is
									// returned only when that qualifier names the current or
									// enclosing type.
									if (candidates[i]._g54) {
										if (qualifier.Length > 0) {
											if (IsCurrentTypeName(qualifier) || IsEnclosingTypeName(qualifier)) {
												return candidates[i];
											}
										} else {
											return candidates[i];
										}
									} else {
										return candidates[i];
									}
								}
							}
						}
					}
				}
			}

		} else if (isQualified && qualifiedMembers != null && qualifiedMembers.Count > 0) {
			List<_g2442> candidates = null;

			List<_g2442> found;
			if (qualifiedMembers.TryGetValue(memberName, out found)) {
				if (candidates == null) {
					candidates = new List<_g2442>();
				}
				candidates.AddRange(found);
			}

			if (candidates != null) {
				foreach (_g2442 member in candidates) {
					if (checkArguments) {
						bool lastIsParamArray = (member.Copyright_LorriVik_g65 != null && member._g698 > 0 && member.Copyright_LorriVik_g65[member._g698 - 1]._g1649);

						if (!MemberReferenceMatcher.ArgumentsMatch(name, member._g217 ? MemberKind.Fields : MemberKind.Methods, memberName, member._g698, member._g2446, false, lastIsParamArray, out isIndexed)) {
							continue;
						}
					}
					if (isCall == false || member._g2447 == null || member._g2447._g2424) {
						if ((isIndexed == false) || member._g2447 == null || member._g2447._g2421) {
							if (_g1454.Copyright_LorriVik_g1465(member._g53, memberName)) {
								// A member with _g54 set matches when _g1153 relates the written
								// qualifier to the member's owner name. Otherwise the qualifier is
								// resolved to a type once, reused for the remaining candidates,
								// and compared with the owner.
								if (member._g54 && _g1101._g1153(qualifier, member.Copyright_LorriVik_g1660)) {
									return member;
								}
								if (qualifierType == null) {
									qualifierType = _g1101.Copyright_LorriVik_g975(qualifier, false);
								}
								if (qualifierType.Length > 0) {
									if (_g1101._g1153(qualifierType, member.Copyright_LorriVik_g1660)) {
										return member;
									}
								}
							}
						}
					}
				}
			}
		}

		return null;
	}

	/// <summary>
	/// Returns the variable only for a plain form; call and index forms give null even when a
	/// variable matched.
	/// </summary>
	public static _g2429 _g1021(string name, List<_g2429> locals, Dictionary<string, List<_g2429>> variables, Dictionary<string, List<_g2429>> qualifiedVariables)
	{
		bool isCall;
		bool isIndexed;
		_g2429 variable = _g1021(name, locals, variables, qualifiedVariables, out isCall, out isIndexed);
		if (isCall || isIndexed) {
			return null;
		}
		if (variable != null) {
			return variable;
		}
		return null;
	}

	/// <summary>
	/// Variable counterpart of the member resolution. The arguments are checked once, as a field,
	/// before any candidate is tried, and that sets isIndexed. Unqualified names search locals
	/// first. Then come the current type's and container's lists, where the qualifier rule applies
	/// to candidates with _g54 or the second flag set. Finally qualified names go through
	/// qualifiedVariables by owner.
	/// </summary>
	public static _g2429 _g1021(string name, List<_g2429> locals, Dictionary<string, List<_g2429>> variables, Dictionary<string, List<_g2429>> qualifiedVariables, out bool isCall, out bool isIndexed)
	{
		isCall = false;
		isIndexed = false;

		if (name.Length == 0) {
			return null;
		}

		// Check for a Built-In CORE/System type
		if (IsCoreSystemType(name)) {
			return null;
		}

		string memberName;
		bool isQualified;
		string qualifier;
		MemberReferenceMatcher.SplitMemberExpression(ref name, out memberName, out qualifier, out isQualified, out isCall);
		if (memberName.Length == 0) {
			return null;
		}

		if (MemberReferenceMatcher.ArgumentsMatch(name, MemberKind.Fields, memberName, -1, -1, true, false, out isIndexed) == false) {
			return null;
		}

		if (isQualified == false && locals != null) {
			for (int i = 0; i < locals.Count; i++) {
				if (isCall == false || locals[i]._g2441._g2424) {
					if ((isIndexed == false) || locals[i]._g2441._g2421) {
						if (_g1454.Copyright_LorriVik_g1465(locals[i]._g53, memberName)) {
							return locals[i];
						}
					}
				}
			}
		}

		string qualifierType = null;
		// When variables is null, hasVariables is false and IsAccessibleFromCurrentType returns
		// false, so variables.ContainsKey is never reached with a null dictionary.
		bool hasVariables;
		if (variables != null) {
			hasVariables = (variables.Count > 0);
		} else {
			hasVariables = false;
		}
		if (IsAccessibleFromCurrentType(isQualified, qualifier, hasVariables, ref qualifierType)) {
			List<_g2429> candidates = null;
			bool onlyInherited = false;
			string scope;

			scope = _g854._g904;
			if (variables.ContainsKey(scope)) {
				if (candidates == null) {
					candidates = new List<_g2429>();
				}
				candidates.AddRange(variables[scope]);
			}

			string containerName = _g854._g899;
			if (containerName.Length > 0) {
				if (_g854._g894 == 0) {
					scope = containerName;
				} else {
					scope = _g854._g902 + "." + containerName;
				}
				if (variables.ContainsKey(scope)) {
					if (candidates == null) {
						candidates = new List<_g2429>();
					}
					if (candidates.Count == 0) {
						onlyInherited = true;
					}

					candidates.AddRange(variables[scope]);
				}
			}

			if (candidates != null) {
				for (int i = 0; i < candidates.Count; i++) {
					if (isCall == false || candidates[i]._g2441._g2424) {
						if ((isIndexed == false) || candidates[i]._g2441._g2421) {
							bool nameMatches = _g1454.Copyright_LorriVik_g1465(candidates[i]._g53, memberName);
							if (nameMatches) {
								if (onlyInherited == false || candidates[i]._g54) {
									if (candidates[i]._g54 || candidates[i].Copyright_LorriVik_g2430) {
										if (qualifier.Length > 0) {
											if (IsCurrentTypeName(qualifier) || IsEnclosingTypeName(qualifier)) {
												return candidates[i];
											}
										} else {
											return candidates[i];
										}
									} else {
										return candidates[i];
									}
								}
							}
						}
					}
				}
			}

		} else if (isQualified) {
			if (qualifiedVariables != null && qualifiedVariables.Count > 0) {
				List<_g2429> candidates = null;
				List<_g2429> found;
				if (qualifiedVariables.TryGetValue(memberName, out found)) {
					if (candidates == null) {
						candidates = new List<_g2429>();
					}
					candidates.AddRange(found);
				}

				if (candidates != null) {
					foreach (_g2429 variable in candidates) {
						if (isCall == false || variable._g2441._g2424) {
							if ((isIndexed == false) || variable._g2441._g2421) {
								if (_g1454.Copyright_LorriVik_g1465(variable._g53, memberName)) {
									// A variable with _g54 or the second flag matches on the
									// written qualifier. Any other variable, or one whose
									// qualifier does not match, falls through to the comparison
									// with the resolved qualifier type.
									if (variable._g54 || variable.Copyright_LorriVik_g2430) {
										if (_g1101._g1153(qualifier, variable.Copyright_LorriVik_g1660)) {
											return variable;
										}
									}
									if (qualifierType == null) {
										qualifierType = _g1101.Copyright_LorriVik_g975(qualifier, false);
									}
									if (qualifierType.Length > 0) {
										if (_g1101._g1153(qualifierType, variable.Copyright_LorriVik_g1660)) {
											return variable;
										}
									}
								}
							}
						}
					}
				}
			}
		}

		return null;
	}

	/// <summary>
	/// Builds the list of names for the type and its ancestors. It starts with each registered type
	/// on the chain from _g1023, the type itself first, plus the names each one appends through
	/// _g1262. It then continues past the registered chain through AddBaseTypeNames, from the last
	/// type's base reference, or from name itself when nothing was registered.
	/// </summary>
	public static List<string> _g1022(string name, int arity)
	{
		_g2448 lastType = null;
		List<string> names = new List<string>();

		foreach (_g956 baseType in _g1023(name, arity)) {
			names.Add(baseType._g957._g212);
			lastType = baseType._g957;
			baseType._g957._g1262(names);
		}
		if (lastType == null) {
			AddBaseTypeNames(name, arity, names);
		} else {
			if (lastType.Copyright_LorriVik_g1255 != null) {
				AddBaseTypeNames(lastType.Copyright_LorriVik_g1255._g1533, lastType.Copyright_LorriVik_g1255._g206, names);
			}
		}

		return names;
	}
	/// <summary>
	/// Appends name and its known bases, stopping at "System.Object". A type found through
	/// _g372._g374 is followed recursively through _g209. A type found by the other lookup adds
	/// only its own name, and an unknown name is appended as given.
	/// </summary>
	private static void AddBaseTypeNames(string name, int arity, List<string> names)
	{
		if (name == "System.Object") {
			return;
		}

		_g204 type = _g372._g374.Copyright_LorriVik_g120(name, arity);
		if (type != null) {
			names.Add(type._g212);

			if (type._g209 != null) {
				if (App._g21) {
					return;
				}
				AddBaseTypeNames(type._g209._g212, type._g209._g211, names);
			}
			return;
		}

		type = _g372.Copyright_LorriVik_g375.Copyright_LorriVik_g120(name, arity);
		if (type != null) {
			if (App._g21) {
				return;
			}
			names.Add(type._g212);
			return;
		}

		names.Add(name);
	}

	/// <summary>
	/// Lazily yields each registered type on the base chain, starting with name. Each step resolves
	/// through _g1101._g1152 in a given scope, imports list and scope list, then switches to the
	/// base reference's short name, arity, full name and declaration context. Because it is an
	/// iterator, the visited set is cleared at the first MoveNext, not when the method is called.
	/// </summary>
	public static IEnumerable<_g956> _g1023(string name, int arity)
	{
		visitedBaseTypes.Clear();

		string shortName = _g1036.Copyright_LorriVik_g1060(name);
		string fullName = name;
		int currentArity = arity;

		string scope = _g854._g904;
		List<string> imports = Copyright_CalnoTia_Solutions_g1915._g1928;
		List<string> scopes = _g854._g891;

		bool searching = true;
		while (searching) {
			if (App._g21) {
				yield break;
			}
			searching = false;

			List<_g2448> candidates;
			_g2448 type;
			if (typesByName.TryGetValue(shortName, out candidates)) {
				type = _g1101._g1152<_g2448>(fullName, currentArity, candidates, scope, imports, scopes);
			} else {
				type = null;
			}

			if (type != null) {
				yield return new _g956(type, fullName, shortName, scope, imports, scopes);
				// The key is recorded only after the consumer asks for the next item, just before
				// moving to the base. The base is then refused if its key was already seen, which
				// ends a cyclic chain.
				visitedBaseTypes.Add(shortName + "-" + currentArity);
				if (type.Copyright_LorriVik_g1255 != null) {
					shortName = type.Copyright_LorriVik_g1255._g1531;
					currentArity = type.Copyright_LorriVik_g1255._g206;
					if (visitedBaseTypes.Contains(shortName + "-" + currentArity)) {
						yield break;
					}
					searching = true;
					// The base is resolved with the scope, imports and scopes stored on its
					// reference, that is, in the context where the base was written rather than
					// the current one.
					fullName = type.Copyright_LorriVik_g1255._g1532;
					scope = type.Copyright_LorriVik_g1255._g1537;
					imports = type.Copyright_LorriVik_g1255._g961;
					scopes = type.Copyright_LorriVik_g1255._g962;
				}
			}
		}
	}

	/// <summary>
	/// Copies the members of baseTypeName and its ancestors into the current type's lists. This
	/// happens only when _g967 finds a current type that is not an interface and whose _g1258
	/// differs from typeName. Arity and type arguments come from genericArguments; an empty string
	/// means arity 0 and no arguments.
	/// </summary>
	public static void _g1024(string baseTypeName, string typeName, string genericArguments, Dictionary<string, List<_g2429>> variables, Dictionary<string, List<_g2429>> qualifiedVariables, Dictionary<string, List<_g2442>> members, Dictionary<string, List<_g2442>> qualifiedMembers, Dictionary<string, List<_g1659>> otherMembers, List<_g1659> otherMemberList)
	{
		_g2448 currentType = _g967;
		if (currentType == null) {
			return;
		}
		if (currentType._g1248 == _g1248.InterfaceType) {
			return;
		}
		if (currentType._g1258 == typeName) {
			return;
		}

		string namespaceName = _g854._g902;
		string containerName = _g854._g899;

		int arity;
		List<string> typeArguments;
		if (genericArguments.Length > 0) {
			arity = _g596._g606(genericArguments);
			typeArguments = _g596.Copyright_LorriVik_g620(genericArguments);
		} else {
			arity = 0;
			typeArguments = null;
		}

		bool first = true;
		List<string> typeParameters;
		foreach (_g956 baseType in _g1023(baseTypeName, arity)) {
			// Only the direct base gets its type parameters mapped to the given arguments. Deeper
			// ancestors are copied with both set to null, so their generic types stay
			// untranslated.
			if (first) {
				typeParameters = baseType._g957._g1256;
				first = false;
			} else {
				typeParameters = null;
				typeArguments = null;
			}
			AddInheritedMembers(baseType._g957._g212, typeParameters, typeArguments, currentType._g1258, currentType._g1257, containerName, namespaceName, variables, qualifiedVariables, members, qualifiedMembers, otherMembers, otherMemberList);
		}
	}

	/// <summary>
	/// Interface counterpart of _g1024. It runs only when the current type is an interface, and
	/// copies the members of the named interface alone, not its ancestors, without generic
	/// translation.
	/// </summary>
	public static void Copyright_LorriVik_g1025(string interfaceName, string typeName, string genericArguments, Dictionary<string, List<_g2429>> variables, Dictionary<string, List<_g2429>> qualifiedVariables, Dictionary<string, List<_g2442>> members, Dictionary<string, List<_g2442>> qualifiedMembers, Dictionary<string, List<_g1659>> otherMembers, List<_g1659> otherMemberList)
	{
		_g2448 currentType = _g967;
		if (currentType == null || currentType._g1248 != _g1248.InterfaceType) {
			return;
		}
		if (currentType._g1258 == typeName) {
			return;
		}

		int arity = _g596._g606(genericArguments);
		_g2448 interfaceType = _g119(interfaceName, arity);
		if (interfaceType == null) {
			return;
		}

		string namespaceName = _g854._g902;
		string containerName = _g854._g899;

		if (genericArguments.Length > 0) {
			_g596.Copyright_LorriVik_g620(genericArguments);
		}

		AddInheritedMembers(interfaceType._g212, null, null, currentType._g1258, currentType._g1257, containerName, namespaceName, variables, qualifiedVariables, members, qualifiedMembers, otherMembers, otherMemberList);
	}

	/// <summary>
	/// When the type parameter and argument counts match, rebuilds the parameter list from _g257
	/// results. Each parameter whose _g1157 equals a type parameter name gets the matching
	/// argument, split by _g1036._g1048 and rebuilt through _g2102, _g596._g612 and _g1036._g1086.
	/// Example: parameters ["T"] and arguments ["String"] retype a parameter of type T. If the
	/// counts differ, the list is left as it was.
	/// </summary>
	private static void TranslateGenericParameters(ref List<_g1642> parameters, List<string> typeParameters, List<string> typeArguments)
	{
		if (parameters == null || parameters.Count == 0) {
			return;
		}

		if (typeParameters != null && typeArguments != null && typeParameters.Count == typeArguments.Count) {
			List<_g1642> translated = new List<_g1642>();
			for (int i = 0; i < parameters.Count; i++) {
				_g1642 copy = parameters[i]._g257;
				translated.Add(copy);

				for (int j = 0; j < typeParameters.Count; j++) {
					if (parameters[i]._g1157 == typeParameters[j]) {
						string typeName;
						string genericPart;
						string arrayPart;
						_g1036._g1048(typeArguments[j], out typeName, out genericPart, out arrayPart);

						string genericArguments;
						if (genericPart.Length > 0) {
							genericArguments = _g596._g612(genericPart);
						} else {
							genericArguments = "";
						}
						string arraySuffix = _g1036._g1086(arrayPart);
						// The inner loop stops at the first matching type parameter, so each
						// parameter is translated at most once.
						copy._g1653(_g2102.Copyright_LorriVik_g2105(typeName), genericArguments, arraySuffix);

						break;
					}
				}

			}

			parameters = translated;
		}
	}

	/// <summary>
	/// Replaces typeInfo with a new _g2419 when its name equals a type parameter. The argument's
	/// generic and array parts are normalized by _g1156._g1173, unlike the _g596 and _g1036 helpers
	/// used for parameters. If there is no match, or the counts differ, typeInfo is left unchanged.
	/// </summary>
	private static void TranslateGenericType(ref _g2419 typeInfo, List<string> typeParameters, List<string> typeArguments)
	{
		if (typeParameters != null && typeArguments != null && typeParameters.Count == typeArguments.Count) {
			string typeName;
			string genericPart;
			string arrayPart;

			for (int i = 0; i < typeParameters.Count; i++) {
				if (typeInfo.Copyright_LorriVik_g1175 == typeParameters[i]) {
					_g1036._g1048(typeArguments[i], out typeName, out genericPart, out arrayPart);

					string translatedName = _g2102.Copyright_LorriVik_g2105(typeName);
					_g1156._g1173(ref genericPart, ref arrayPart);
					typeInfo = new _g2419(translatedName, genericPart, arrayPart, false, new Copyright_LorriVik_g590(), false);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Copies the other members, variables and members stored under baseTypeName into the lists
	/// under _g854's current type. Each copy's owner fields are rewritten, _g56 is set to flag, and
	/// ";" + baseTypeName is appended to _g2432. Nothing is copied unless the base is registered
	/// with arity equal to the type parameter count.
	/// </summary>
	private static void AddInheritedMembers(string baseTypeName, List<string> typeParameters, List<string> typeArguments, string typeName, bool flag, string containerName, string namespaceName, Dictionary<string, List<_g2429>> variables, Dictionary<string, List<_g2429>> qualifiedVariables, Dictionary<string, List<_g2442>> members, Dictionary<string, List<_g2442>> qualifiedMembers, Dictionary<string, List<_g1659>> otherMembers, List<_g1659> otherMemberList)
	{
		int arity = (typeParameters == null ? 0 : typeParameters.Count);
		if (_g971(baseTypeName, arity) == false) {
			return;
		}

		string currentTypeName = _g854._g904;
		// Worked example: namespace "N", empty container and type "C" give ownerName "N.C"; empty
		// parts and their dots are left out.
		string ownerName = (namespaceName.Length > 0 ? namespaceName + "." : "") + (containerName.Length > 0 ? containerName + "." : "") + typeName;

		List<_g1659> regularOthers = null;
		List<_g1659> specialOthers = null;
		List<_g1659> foundOthers;
		if (otherMembers.TryGetValue(baseTypeName, out foundOthers)) {
			foreach (_g1659 other in foundOthers) {
				// Entries with _g1664 go to the special list and entries without _g1663 go to the
				// regular list; entries with _g1663 but not _g1664 are not copied. Special copies
				// go only into the current type's list and are added before the regular ones.
				if (other._g1664) {
					if (specialOthers == null) {
						specialOthers = new List<_g1659>();
					}
					specialOthers.Add(other);
				} else if (!other._g1663) {
					if (regularOthers == null) {
						regularOthers = new List<_g1659>();
					}
					regularOthers.Add(other);
				}
			}
		}

		_g1659 otherCopy;
		if (specialOthers != null) {
			foreach (_g1659 other in specialOthers) {
				otherCopy = other._g257;
				otherCopy.Copyright_LorriVik_g1660 = ownerName;

				if (! otherMembers.ContainsKey(currentTypeName)) {
					otherMembers.Add(currentTypeName, new List<_g1659>());
				}
				// Contains relies on _g1659's equality, so a copy is skipped only when that
				// equality already finds it in the list.
				if (otherMembers[currentTypeName].Contains(otherCopy) == false) {
					otherMembers[currentTypeName].Add(otherCopy);
				}
			}
		}

		if (regularOthers != null) {
			foreach (_g1659 other in regularOthers) {
				otherCopy = other._g257;
				otherCopy.Copyright_LorriVik_g1660 = ownerName;

				if (! otherMembers.ContainsKey(currentTypeName)) {
					otherMembers.Add(currentTypeName, new List<_g1659>());
				}
				if (otherMembers[currentTypeName].Contains(otherCopy) == false) {
					otherMembers[currentTypeName].Add(otherCopy);
				}
				// Regular copies are appended to otherMemberList whether or not the keyed list
				// above already contained them.
				otherMemberList.Add(otherCopy);
			}
		}

		List<_g2429> regularVariables = null;
		List<_g2429> specialVariables = null;
		List<_g2429> foundVariables;
		if (variables.TryGetValue(baseTypeName, out foundVariables)) {
			foreach (_g2429 variable in foundVariables) {
				if (variable._g1664) {
					if (specialVariables == null) {
						specialVariables = new List<_g2429>();
					}
					specialVariables.Add(variable);
				} else if (!variable._g1663) {
					if (regularVariables == null) {
						regularVariables = new List<_g2429>();
					}
					regularVariables.Add(variable);
				}
			}
		}

		_g2429 variableCopy;
		if (specialVariables != null) {
			foreach (_g2429 variable in specialVariables) {
				variableCopy = variable._g257;
				variableCopy.Copyright_LorriVik_g630 = typeName;
				variableCopy.Copyright_LorriVik_g465 = namespaceName;
				variableCopy.Copyright_LorriVik_g1660 = ownerName;
				variableCopy._g56 = flag;
				variableCopy._g2432 = variableCopy._g2432 + ";" + baseTypeName;
				TranslateGenericType(ref variableCopy._g2441, typeParameters, typeArguments);

				if (! variables.ContainsKey(currentTypeName)) {
					variables.Add(currentTypeName, new List<_g2429>());
				}
				if (variables[currentTypeName].Contains(variableCopy) == false) {
					variables[currentTypeName].Add(variableCopy);
				}
			}
		}

		if (regularVariables != null) {
			foreach (_g2429 variable in regularVariables) {
				variableCopy = variable._g257;
				variableCopy.Copyright_LorriVik_g630 = typeName;
				variableCopy.Copyright_LorriVik_g465 = namespaceName;
				variableCopy.Copyright_LorriVik_g1660 = ownerName;
				variableCopy._g56 = flag;
				variableCopy._g2432 = variableCopy._g2432 + ";" + baseTypeName;
				TranslateGenericType(ref variableCopy._g2441, typeParameters, typeArguments);

				if (! variables.ContainsKey(currentTypeName)) {
					variables.Add(currentTypeName, new List<_g2429>());
				}
				if (variables[currentTypeName].Contains(variableCopy) == false) {
					variables[currentTypeName].Add(variableCopy);
				}
				// Regular variables are also indexed under their name in qualifiedVariables, which
				// feeds the qualified path of _g1021.
				Copyright_LorriVik_g255._g256<_g2429>(qualifiedVariables, variableCopy, variableCopy._g53);
			}
		}

		List<_g2442> regularMembers = null;
		List<_g2442> specialMembers = null;
		List<_g2442> foundMembers;
		if (members.TryGetValue(baseTypeName, out foundMembers)) {
			foreach (_g2442 member in foundMembers) {
				// Members with _g696 or _g1663 are skipped. A member is also skipped when the
				// current type already lists one with the same _g698, _g54 and _g53, so an
				// existing declaration takes precedence over the inherited copy.
				if (member._g696 == false && member._g1663 == false) {
					List<_g2442> existingMembers;
					// This check sees only the current type's list as it stood before this call,
					// so two base members sharing those three values are both copied.
					if (members.TryGetValue(currentTypeName, out existingMembers)) {
						bool alreadyAdded = false;
						foreach (_g2442 existing in existingMembers) {
							if (existing._g698 == member._g698 && existing._g54 == member._g54 && existing._g53 == member._g53) {
								alreadyAdded = true;
								break;
							}
						}
						if (alreadyAdded) {
							continue;
						}
					}

					if (member._g1664) {
						if (specialMembers == null) {
							specialMembers = new List<_g2442>();
						}
						specialMembers.Add(member);
					} else if (!member._g1663) {
						if (regularMembers == null) {
							regularMembers = new List<_g2442>();
						}
						regularMembers.Add(member);
					}
				}
			}
		}
		_g2442 memberCopy;
		if (specialMembers != null) {
			foreach (_g2442 member in specialMembers) {
				memberCopy = member._g257;
				memberCopy.Copyright_LorriVik_g630 = typeName;
				memberCopy.Copyright_LorriVik_g465 = namespaceName;
				memberCopy.Copyright_LorriVik_g1660 = ownerName;
				memberCopy._g56 = flag;
				memberCopy._g2432 = memberCopy._g2432 + ";" + baseTypeName;
				if (memberCopy._g2447 != null) {
					TranslateGenericType(ref memberCopy._g2447, typeParameters, typeArguments);
				}

				// Parameter types are translated alongside the member's own type, so inherited
				// generic signatures use the derived type's arguments.
				TranslateGenericParameters(ref memberCopy.Copyright_LorriVik_g65, typeParameters, typeArguments);

				if (! members.ContainsKey(currentTypeName)) {
					members.Add(currentTypeName, new List<_g2442>());
				}
				if (members[currentTypeName].Contains(memberCopy) == false) {
					members[currentTypeName].Add(memberCopy);
				}

			}
		}

		if (regularMembers != null) {
			foreach (_g2442 member in regularMembers) {
				memberCopy = member._g257;
				memberCopy.Copyright_LorriVik_g630 = typeName;
				memberCopy.Copyright_LorriVik_g465 = namespaceName;
				memberCopy.Copyright_LorriVik_g1660 = ownerName;
				memberCopy._g56 = flag;
				memberCopy._g2432 = memberCopy._g2432 + ";" + baseTypeName;
				if (memberCopy._g2447 != null) {
					TranslateGenericType(ref memberCopy._g2447, typeParameters, typeArguments);
				}

				TranslateGenericParameters(ref memberCopy.Copyright_LorriVik_g65, typeParameters, typeArguments);

				if (! members.ContainsKey(currentTypeName)) {
					members.Add(currentTypeName, new List<_g2442>());
				}
				if (members[currentTypeName].Contains(memberCopy) == false) {
					members[currentTypeName].Add(memberCopy);
				}
				// Regular members are also indexed by name in qualifiedMembers for qualified
				// lookups.
				Copyright_LorriVik_g255._g256<_g2442>(qualifiedMembers, memberCopy, memberCopy._g53);
			}
		}
	}
}
