/*
 * Answers questions about types, members and methods by asking an ordered list of ReferenceLibrary
 * objects in turn, usually returning the first library's positive answer. Type, structure,
 * interface and full-type-name answers are memoized per name, misses included, until ClearCaches
 * runs. Lookups by full name also record which library answered in libraryByName, so later calls
 * with that name go straight to it. Rewriting methods take the text by ref. They either pass it
 * through every library in sequence, or walk it dot by dot (or parenthesis by parenthesis) outside
 * string literals and let the first library that claims a position rewrite it. Each walk stops
 * early when App.CancelRequested is set.
 */
using System.Collections.Generic;
using System.Text;

internal class ReferenceLibrarySet
{
	/// <summary>
	/// Empties the four answer caches so later queries ask the libraries again; libraryByName is
	/// not cleared, so a full name keeps routing to the library that first answered it.
	/// </summary>
	public void ClearCaches()
	{
		typeCache.Clear();
		structureCache.Clear();
		interfaceCache.Clear();
		fullTypeNameCache.Clear();
	}

	/// <summary>
	/// Returns the library recorded for this full name by CacheLibrary, or null when no library has
	/// been recorded yet.
	/// </summary>
	private ReferenceLibrary FindCachedLibrary(string fullName)
	{
		ReferenceLibrary library;
		if (libraryByName.TryGetValue(fullName, out library))
		{
			return library;
		}
		return null;
	}

	/// <summary>
	/// The first library recorded for a name wins; a later call with the same name is ignored
	/// rather than throwing on a duplicate key.
	/// </summary>
	private void CacheLibrary(string fullName, ReferenceLibrary library)
	{
		if (!libraryByName.ContainsKey(fullName))
		{
			libraryByName.Add(fullName, library);
		}
	}

	/// <summary>
	/// Builds a fresh dictionary on every read by merging each library's per-key lists in library
	/// order; two libraries with 2 and 3 methods under one key give a single list of 5. The lists
	/// are new, but the ExtensionMethod objects in them are the libraries' own.
	/// </summary>
	public Dictionary<string, List<ExtensionMethod>> ExtensionMethods
	{
		get
		{
			// Keys are unioned across libraries; a key present in only one library still gets its
			// own list here.
			var result = new Dictionary<string, List<ExtensionMethod>>();
			foreach (ReferenceLibrary library in libraries)
			{
				foreach (string key in library.ExtensionMethods.Keys)
				{
					if (!result.ContainsKey(key))
					{
						result.Add(key, new List<ExtensionMethod>());
					}
					foreach (ExtensionMethod method in library.ExtensionMethods[key])
					{
						result[key].Add(method);
					}
				}
			}
			return result;
		}
	}

	/// <summary>
	/// Offers every member name that follows a dot outside string literals to the libraries,
	/// together with the qualified name before that dot.
	/// </summary>
	public void ConvertQualifiedMembers(ref string text, bool option, string containingType)
	{
		// Text with no dot, or a set with no libraries, has nothing to convert.
		if (text.IndexOf('.') == -1)
		{
			return;
		}
		if (libraries.Count == 0)
		{
			return;
		}
		int dotIndex = -1;
		// Starting from -1 makes the first search begin at index 0; each later search begins just
		// past the previous dot.
		while ((dotIndex = TextUtils.IndexOfOutsideStrings(text, '.', dotIndex + 1)) > -1)
		{
			if (App.CancelRequested)
			{
				return;
			}
			// A dot at the very end has no member after it, so the scan ends there.
			if (dotIndex == text.Length - 1)
			{
				return;
			}
			string memberName = IdentifierParser.GetLeadingIdentifier(text.Substring(dotIndex + 1));
			if (memberName.Length != 0)
			{
				string qualifier = IdentifierParser.GetTrailingQualifiedName(text.Substring(0, dotIndex));
				// Skipped only when the qualifier starts with the System qualifier and is exactly
				// System, System.Collections or System.Collections.Generic; a qualifier such as
				// System.IO is still offered to the libraries.
				if (!NameUtils.StartsWithQualifier(qualifier, "System") || !(qualifier == "System") && !(qualifier == "System.Collections") && !(qualifier == "System.Collections.Generic"))
				{
					int memberStart = dotIndex + 1;
					foreach (ReferenceLibrary library in libraries)
					{
						// Only the first library that reports a rewrite acts at this dot; the
						// extra increment makes the next search start two characters past this dot
						// instead of one.
						if (library.ConvertQualifiedMembers(ref text, option, containingType, memberName, memberStart))
						{
							dotIndex++;
							break;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// True as soon as any library knows the member; false when none does or the list is empty.
	/// </summary>
	public bool IsMethod(string name, string typeName, int scope)
	{
		foreach (ReferenceLibrary library in libraries)
		{
			if (library.IsMethod(name, typeName, scope))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the first non-null list in library order; null means no library knows the method.
	/// </summary>
	public List<MethodSignature> GetMethods(string name, string typeName, int scope)
	{
		List<MethodSignature> methods;
		foreach (ReferenceLibrary library in libraries)
		{
			methods = library.GetMethods(name, typeName, scope);
			if (methods != null)
			{
				return methods;
			}
		}
		return null;
	}

	/// <summary>
	/// When a library is already recorded for this full name, only that library is asked, and a
	/// null from it returns null without trying the others.
	/// </summary>
	public List<MethodSignature> GetMethodsByFullName(string fullName, int scope)
	{
		ReferenceLibrary cachedLibrary = FindCachedLibrary(fullName);
		List<MethodSignature> methods;
		if (cachedLibrary != null)
		{
			methods = cachedLibrary.GetMethodsByFullName(fullName, scope);
			if (methods != null)
			{
				return methods;
			}
		}
		else
		{
			foreach (ReferenceLibrary library in libraries)
			{
				methods = library.GetMethodsByFullName(fullName, scope);
				if (methods != null)
				{
					// Records the answering library so the next call with this full name skips the
					// scan.
					CacheLibrary(fullName, library);
					return methods;
				}
			}
		}
		return null;
	}

	public bool IsProperty(string name, string typeName, int scope)
	{
		foreach (ReferenceLibrary library in libraries)
		{
			if (library.IsProperty(name, typeName, scope))
			{
				return true;
			}
		}
		return false;
	}

	public bool IsField(string name, string typeName, int scope)
	{
		foreach (ReferenceLibrary library in libraries)
		{
			if (library.IsField(name, typeName, scope))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Recognizes an enum member reference, either alone or as the left operand of a bitwise |,
	/// &amp; or ^ combination.
	/// </summary>
	public bool IsEnumMemberExpression(string text)
	{
		if (text.IndexOf('.') == -1)
		{
			return false;
		}
		string expression = TypeNameUtils.GetLeadingExpression(text, -1, ExpressionStop.None).Trim();
		if (expression.Length == 0)
		{
			return false;
		}
		// When the leading expression does not span the whole text, the character just after it
		// must be a bitwise operator. For example, if the leading expression of
		// "Color.Red|Color.Blue" is "Color.Red", the character at index 9 is '|', so checking
		// continues with "Color".
		if (expression.Length < text.Length)
		{
			int nextIndex = expression.Length;
			char nextChar = TextUtils.CharAt(text, nextIndex);
			if (nextChar != '|' && nextChar != '&' && nextChar != '^')
			{
				return false;
			}
		}
		int lastDot = expression.LastIndexOf('.');
		if (lastDot == -1)
		{
			return false;
		}
		// Everything before the last dot is taken as the type name, so "A.B.C" checks whether
		// "A.B" is an enum.
		string typeName = TypeNameUtils.NormalizeTypeName(expression.Substring(0, lastDot));
		if (typeName.Length == 0)
		{
			return false;
		}
		if (IsEnum(typeName))
		{
			return true;
		}
		return false;
	}

	public bool IsEnum(string name)
	{
		foreach (ReferenceLibrary library in libraries)
		{
			if (library.IsEnum(name))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Keyword names are answered false without asking any library. Every answer, true or false, is
	/// cached under the name exactly as passed.
	/// </summary>
	public bool IsStructure(string name)
	{
		bool cached;
		if (structureCache.TryGetValue(name, out cached))
		{
			return cached;
		}
		if (KeywordChecker.IsKeyword(name, 0))
		{
			structureCache.Add(name, false);
			return false;
		}
		string normalizedName = TypeNameUtils.NormalizeTypeName(name);
		foreach (ReferenceLibrary library in libraries)
		{
			// Each library receives both the name as written and its normalized form.
			if (library.IsStructure(name, normalizedName))
			{
				structureCache.Add(name, true);
				return true;
			}
		}
		structureCache.Add(name, false);
		return false;
	}

	/// <summary>
	/// Shares structureCache with IsStructure, so a string already answered by either method
	/// returns that cached answer from both.
	/// </summary>
	public bool IsStructureByFullName(string fullName)
	{
		bool cached;
		if (structureCache.TryGetValue(fullName, out cached))
		{
			return cached;
		}
		if (KeywordChecker.IsKeyword(fullName, 0))
		{
			structureCache.Add(fullName, false);
			return false;
		}
		ReferenceLibrary cachedLibrary = FindCachedLibrary(fullName);
		// A recorded library that says no is not second-guessed; the false answer is cached and
		// the other libraries are not tried.
		if (cachedLibrary != null)
		{
			if (cachedLibrary.IsStructureByFullName(fullName))
			{
				structureCache.Add(fullName, true);
				return true;
			}
		}
		else
		{
			foreach (ReferenceLibrary library in libraries)
			{
				if (library.IsStructureByFullName(fullName))
				{
					structureCache.Add(fullName, true);
					CacheLibrary(fullName, library);
					return true;
				}
			}
		}
		structureCache.Add(fullName, false);
		return false;
	}

	/// <summary>
	/// Same pattern as IsStructure: keywords are false, and every answer is cached in
	/// interfaceCache under the name as passed.
	/// </summary>
	public bool IsInterface(string name)
	{
		bool cached;
		if (interfaceCache.TryGetValue(name, out cached))
		{
			return cached;
		}
		if (KeywordChecker.IsKeyword(name, 0))
		{
			interfaceCache.Add(name, false);
			return false;
		}
		string normalizedName = TypeNameUtils.NormalizeTypeName(name);
		foreach (ReferenceLibrary library in libraries)
		{
			if (library.IsInterface(name, normalizedName))
			{
				interfaceCache.Add(name, true);
				return true;
			}
		}
		interfaceCache.Add(name, false);
		return false;
	}

	/// <summary>
	/// Shares interfaceCache with IsInterface; a recorded library's false answer is cached without
	/// trying the others.
	/// </summary>
	public bool IsInterfaceByFullName(string fullName)
	{
		bool cached;
		if (interfaceCache.TryGetValue(fullName, out cached))
		{
			return cached;
		}
		if (KeywordChecker.IsKeyword(fullName, 0))
		{
			interfaceCache.Add(fullName, false);
			return false;
		}
		ReferenceLibrary cachedLibrary = FindCachedLibrary(fullName);
		if (cachedLibrary != null)
		{
			if (cachedLibrary.IsInterfaceByFullName(fullName))
			{
				interfaceCache.Add(fullName, true);
				return true;
			}
		}
		else
		{
			foreach (ReferenceLibrary library in libraries)
			{
				if (library.IsInterfaceByFullName(fullName))
				{
					interfaceCache.Add(fullName, true);
					CacheLibrary(fullName, library);
					return true;
				}
			}
		}
		interfaceCache.Add(fullName, false);
		return false;
	}

	/// <summary>
	/// First non-null set in library order wins; null means no library recognized the name.
	/// </summary>
	public HashSet<MemberKind> GetMemberKinds(string name, int scope)
	{
		HashSet<MemberKind> kinds;
		foreach (ReferenceLibrary library in libraries)
		{
			kinds = library.GetMemberKinds(name, scope);
			if (kinds != null)
			{
				return kinds;
			}
		}
		return null;
	}

	/// <summary>
	/// The name is normalized once here and both forms are handed to each library.
	/// </summary>
	public bool IsGenericType(string name, int scope)
	{
		var normalizedName = TypeNameUtils.NormalizeTypeName(name);
		foreach (ReferenceLibrary library in libraries)
		{
			if (library.IsGenericType(name, normalizedName, scope))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Same two-form lookup as IsGenericType, for delegate types.
	/// </summary>
	public bool IsDelegateType(string name, int scope)
	{
		var normalizedName = TypeNameUtils.NormalizeTypeName(name);
		foreach (ReferenceLibrary library in libraries)
		{
			if (library.IsDelegateType(name, normalizedName, scope))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// First non-null entry in library order; null when none.
	/// </summary>
	public TypeEntry GetTypeEntry(string name, int scope)
	{
		TypeEntry entry;
		foreach (ReferenceLibrary library in libraries)
		{
			entry = library.GetTypeEntry(name, scope);
			if (entry != null)
			{
				return entry;
			}
		}
		return null;
	}

	/// <summary>
	/// True when any library has the type in the given scope.
	/// </summary>
	public bool HasType(string name, int scope)
	{
		foreach (ReferenceLibrary library in libraries)
		{
			if (library.HasType(name, scope))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// First non-null parameter list in library order; null when none.
	/// </summary>
	public List<ParameterEntry> GetParameters(string name, int scope)
	{
		List<ParameterEntry> parameters;
		foreach (ReferenceLibrary library in libraries)
		{
			parameters = library.GetParameters(name, scope);
			if (parameters != null)
			{
				return parameters;
			}
		}
		return null;
	}

	/// <summary>
	/// An empty string means not found, both from each library and from this method, so each
	/// library must return a non-null string.
	/// </summary>
	public string GetMemberType(string name, string typeName)
	{
		string memberType;
		foreach (ReferenceLibrary library in libraries)
		{
			memberType = library.GetMemberType(name, typeName);
			if (memberType.Length > 0)
			{
				return memberType;
			}
		}
		return "";
	}

	/// <summary>
	/// Needs both a parenthesis and a dot. Every library rewrites in turn, each seeing the text as
	/// left by the libraries before it.
	/// </summary>
	public void ConvertMethodCalls(ref string text, bool option, string containingType)
	{
		if (text.IndexOf('(') == -1)
		{
			return;
		}
		if (text.IndexOf('.') == -1)
		{
			return;
		}
		foreach (ReferenceLibrary library in libraries)
		{
			library.ConvertMethodCalls(ref text, option, containingType);
		}
	}

	/// <summary>
	/// Runs every library's conversion in list order on the same text; none stops the others.
	/// </summary>
	public void ApplyTypeConversions(ref string text, bool option, bool secondOption)
	{
		foreach (ReferenceLibrary library in libraries)
		{
			library.ApplyTypeConversions(ref text, option, secondOption);
		}
	}

	/// <summary>
	/// Same pass-through as ApplyTypeConversions, for namespace rewriting.
	/// </summary>
	public void ConvertNamespaces(ref string text, string containingType, bool caseSensitive)
	{
		foreach (ReferenceLibrary library in libraries)
		{
			library.ConvertNamespaces(ref text, containingType, caseSensitive);
		}
	}

	/// <summary>
	/// Resets each library only; this set's caches and libraryByName are kept.
	/// </summary>
	public void Reset()
	{
		foreach (ReferenceLibrary library in libraries)
		{
			library.Reset();
		}
	}

	/// <summary>
	/// Membership test on the underlying list, using the list's own equality.
	/// </summary>
	public bool Contains(ReferenceLibrary library)
	{
		return libraries.Contains(library);
	}

	/// <summary>
	/// Parse may rewrite the text and splits it into qualifier and member. Only a qualified access
	/// with no argument list is offered to the libraries.
	/// </summary>
	public bool IsSharedMember(string text)
	{
		if (libraries.Count == 0)
		{
			return false;
		}
		string qualifier;
		bool isQualified;
		string memberName;
		bool hasArguments;
		MemberAccessParser.Parse(ref text, out qualifier, out memberName, out isQualified, out hasArguments);
		if (!isQualified || qualifier.Length == 0)
		{
			return false;
		}
		if (hasArguments)
		{
			return false;
		}
		// These values start null and are passed by ref, so anything one library writes into them
		// is seen by the next library in the loop.
		string resolvedType = null;
		string resolvedNamespace = null;
		string resolvedMember = null;
		foreach (ReferenceLibrary library in libraries)
		{
			if (library.IsSharedMember(text, memberName, ref resolvedType, ref resolvedNamespace, ref resolvedMember, qualifier))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// isDefault is set first so it holds false on every early exit; after a full miss it holds
	/// whatever the last library wrote.
	/// </summary>
	public bool IsParameterizedProperty(string text, out bool isDefault)
	{
		isDefault = false;
		if (libraries.Count == 0)
		{
			return false;
		}
		string qualifier;
		bool isQualified;
		string memberName;
		bool hasArguments;
		MemberAccessParser.Parse(ref text, out qualifier, out memberName, out isQualified, out hasArguments);
		if (!isQualified || qualifier.Length == 0)
		{
			return false;
		}
		if (hasArguments)
		{
			return false;
		}
		string resolvedType = null;
		string resolvedNamespace = null;
		string resolvedMember = null;
		foreach (ReferenceLibrary library in libraries)
		{
			if (library.IsParameterizedProperty(text, memberName, ref resolvedType, ref resolvedNamespace, ref resolvedMember, qualifier, out isDefault))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Misses are cached as an empty string, so a name no library can resolve is not searched again
	/// until ClearCaches.
	/// </summary>
	public string ResolveFullTypeName(string name, int scope)
	{
		string cached;
		if (fullTypeNameCache.TryGetValue(name, out cached))
		{
			return cached;
		}
		string fullName;
		foreach (ReferenceLibrary library in libraries)
		{
			fullName = library.ResolveFullTypeName(name, scope);
			if (fullName.Length > 0)
			{
				fullTypeNameCache.Add(name, fullName);
				return fullName;
			}
		}
		fullTypeNameCache.Add(name, "");
		return "";
	}

	/// <summary>
	/// Uses the same routing as GetMethodsByFullName. typeNames is null whenever false is returned.
	/// </summary>
	public bool TryGetTypeNames(string fullName, int scope, out List<string> typeNames)
	{
		ReferenceLibrary cachedLibrary = FindCachedLibrary(fullName);
		if (cachedLibrary != null)
		{
			if (cachedLibrary.TryGetTypeNames(fullName, scope, out typeNames))
			{
				return true;
			}
		}
		else
		{
			foreach (ReferenceLibrary library in libraries)
			{
				if (library.TryGetTypeNames(fullName, scope, out typeNames))
				{
					CacheLibrary(fullName, library);
					return true;
				}
			}
		}
		typeNames = null;
		return false;
	}

	/// <summary>
	/// Same routing and failure rules as TryGetTypeNames, for member lists.
	/// </summary>
	public bool TryGetMembers(string fullName, int scope, out List<MemberEntry> members)
	{
		ReferenceLibrary cachedLibrary = FindCachedLibrary(fullName);
		if (cachedLibrary != null)
		{
			if (cachedLibrary.TryGetMembers(fullName, scope, out members))
			{
				return true;
			}
		}
		else
		{
			foreach (ReferenceLibrary library in libraries)
			{
				if (library.TryGetMembers(fullName, scope, out members))
				{
					CacheLibrary(fullName, library);
					return true;
				}
			}
		}
		members = null;
		return false;
	}

	/// <summary>
	/// Appends the found members to target and creates target only when at least one member is
	/// added. A null target stays null when nothing is found or the list is empty.
	/// </summary>
	public void AddMembers(string fullName, int scope, ref List<MemberEntry> target)
	{
		List<MemberEntry> members = null;
		ReferenceLibrary cachedLibrary = FindCachedLibrary(fullName);
		if (cachedLibrary != null)
		{
			// With a recorded library, its answer is used as is; a miss leaves members null, so
			// nothing is appended.
			cachedLibrary.TryGetMembers(fullName, scope, out members);
		}
		else
		{
			foreach (ReferenceLibrary library in libraries)
			{
				if (library.TryGetMembers(fullName, scope, out members))
				{
					CacheLibrary(fullName, library);
					break;
				}
			}
		}
		if (members != null)
		{
			foreach (MemberEntry member in members)
			{
				if (target == null)
				{
					target = new List<MemberEntry>();
				}
				target.Add(member);
			}
		}
	}

	/// <summary>
	/// Same dot walk as ConvertQualifiedMembers but without the System qualifier exclusion. The
	/// library may move memberStart by ref, and the next search starts just past that position, so
	/// rewritten text is not scanned twice.
	/// </summary>
	public void ConvertSharedMemberAccess(ref string text, bool option, string containingType)
	{
		if (text.IndexOf('.') == -1)
		{
			return;
		}
		if (libraries.Count == 0)
		{
			return;
		}
		int dotIndex = -1;
		while ((dotIndex = TextUtils.IndexOfOutsideStrings(text, '.', dotIndex + 1)) > -1)
		{
			if (App.CancelRequested)
			{
				return;
			}
			if (dotIndex == text.Length - 1)
			{
				return;
			}
			string memberName = IdentifierParser.GetLeadingIdentifier(text.Substring(dotIndex + 1));
			if (memberName.Length != 0)
			{
				int memberStart = dotIndex + 1;
				foreach (ReferenceLibrary library in libraries)
				{
					if (library.ConvertSharedMemberAccess(ref text, option, containingType, memberName, ref memberStart))
					{
						dotIndex = memberStart;
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Same dot walk as ConvertSharedMemberAccess, delegating to each library's property-access
	/// conversion.
	/// </summary>
	public void ConvertPropertyAccess(ref string text, bool option, string containingType)
	{
		if (text.IndexOf('.') > -1)
		{
			if (libraries.Count == 0)
			{
				return;
			}
			int dotIndex = -1;
			while ((dotIndex = TextUtils.IndexOfOutsideStrings(text, '.', dotIndex + 1)) > -1)
			{
				if (App.CancelRequested)
				{
					return;
				}
				if (dotIndex == text.Length - 1)
				{
					return;
				}
				string memberName = IdentifierParser.GetLeadingIdentifier(text.Substring(dotIndex + 1));
				if (memberName.Length != 0)
				{
					int memberStart = dotIndex + 1;
					foreach (ReferenceLibrary library in libraries)
					{
						if (library.ConvertPropertyAccess(ref text, option, containingType, memberName, ref memberStart))
						{
							dotIndex = memberStart;
							break;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Same dot walk again, delegating to each library's event-access conversion.
	/// </summary>
	public void ConvertEventAccess(ref string text, bool option, string containingType)
	{
		if (text.IndexOf('.') > -1)
		{
			if (libraries.Count == 0)
			{
				return;
			}
			int dotIndex = -1;
			while ((dotIndex = TextUtils.IndexOfOutsideStrings(text, '.', dotIndex + 1)) > -1)
			{
				if (App.CancelRequested)
				{
					return;
				}
				if (dotIndex == text.Length - 1)
				{
					return;
				}
				string memberName = IdentifierParser.GetLeadingIdentifier(text.Substring(dotIndex + 1));
				if (memberName.Length != 0)
				{
					int memberStart = dotIndex + 1;
					foreach (ReferenceLibrary library in libraries)
					{
						if (library.ConvertEventAccess(ref text, option, containingType, memberName, ref memberStart))
						{
							dotIndex = memberStart;
							break;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Handles only members called with a non-empty argument list right after their name.
	/// </summary>
	public void ConvertIndexedPropertyCalls(ref string text, StringBuilder output, List<string> names, int indent, bool flag, string containingType, ref bool changed, bool option)
	{
		if (text.IndexOf('(') == -1 || text.IndexOf('.') == -1)
		{
			return;
		}
		if (libraries.Count == 0)
		{
			return;
		}
		int dotIndex = -1;
		while ((dotIndex = TextUtils.IndexOfOutsideStrings(text, '.', dotIndex + 1)) > -1)
		{
			if (App.CancelRequested)
			{
				return;
			}
			if (dotIndex == text.Length - 1)
			{
				return;
			}
			string memberName = IdentifierParser.GetLeadingIdentifier(text.Substring(dotIndex + 1));
			if (memberName.Length != 0)
			{
				int memberStart = dotIndex + 1;
				int memberEnd = memberStart + memberName.Length;
				// Example: in "a.Item(1)" the dot is at 1, so "Item" spans 2 to 6. The character
				// at 6 is '(' and the one at 7 is '1', not ')', so the call is offered. "a.Item()"
				// is not offered.
				if (memberEnd != text.Length && TextUtils.CharAt(text, memberEnd) == '(')
				{
					// The member check guarantees a '(' at memberEnd, so this finds that same
					// parenthesis.
					int openParen = text.IndexOf('(', memberEnd);
					if (openParen + 1 >= text.Length || TextUtils.CharAt(text, openParen + 1) != ')')
					{
						foreach (ReferenceLibrary library in libraries)
						{
							if (library.ConvertIndexedPropertyCalls(ref text, output, names, indent, flag, containingType, memberName, memberStart, ref changed, option))
							{
								dotIndex++;
								break;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Walks every '(' outside string literals and looks for a constructor call: a qualified name
	/// before the parenthesis that is itself preceded by a creation keyword.
	/// </summary>
	public void ConvertConstructorCalls(ref string text, StringBuilder output, List<string> names, int indent, bool flag, string containingType, ref bool changed, bool option)
	{
		if (libraries.Count == 0)
		{
			return;
		}
		int parenIndex = -1;
		while ((parenIndex = TextUtils.IndexOfOutsideStrings(text, '(', parenIndex + 1)) > -1)
		{
			if (App.CancelRequested)
			{
				return;
			}
			string typeName = IdentifierParser.GetTrailingQualifiedName(text.Substring(0, parenIndex));
			if (typeName.Length != 0)
			{
				int nameStart = NameUtils.FindQualifiedNameStart(text, typeName, parenIndex);
				if (TextUtils.EndsWithAny(text.Substring(0, nameStart).TrimEnd(new char[0]), KeywordLists.CreationKeywords, false, true))
				{
					var normalizedName = TypeNameUtils.NormalizeTypeName(typeName);
					// For a generic form "(Of ...)", the argument list is the parenthesis right
					// after the matching close; an unmatched bracket ends the whole scan, and a
					// generic name with no argument list is skipped.
					if (TextUtils.StartsWithText(text.Substring(parenIndex), "(Of ", false, false))
					{
						int closeParen = BracketMatcher.FindClosingBracket(text, parenIndex, BracketKind.Round);
						if (closeParen == -1)
						{
							return;
						}
						if (closeParen >= text.Length - 1 || TextUtils.CharAt(text, closeParen + 1) != '(')
						{
							continue;
						}
						// From here parenIndex points at the argument parenthesis, so the next
						// search also resumes past it.
						parenIndex = text.IndexOf('(', closeParen + 1);
					}
					// An empty "()" argument list is not offered; the first library that converts
					// the call stops the inner loop.
					if (parenIndex + 1 >= text.Length || TextUtils.CharAt(text, parenIndex + 1) != ')')
					{
						foreach (ReferenceLibrary library in libraries)
						{
							if (library.ConvertConstructorCalls(ref text, output, names, indent, flag, containingType, normalizedName, typeName, parenIndex, ref changed, option))
							{
								break;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Unlike IsSharedMember, a member with arguments is still offered, and hasArguments is passed
	/// on to each library.
	/// </summary>
	public bool IsEventMember(string text)
	{
		if (text.Length == 0)
		{
			return false;
		}
		if (text.IndexOf('.') == -1)
		{
			return false;
		}
		if (libraries.Count == 0)
		{
			return false;
		}
		string qualifier;
		bool isQualified;
		string memberName;
		bool hasArguments;
		MemberAccessParser.Parse(ref text, out qualifier, out memberName, out isQualified, out hasArguments);
		if (!isQualified || qualifier.Length == 0)
		{
			return false;
		}
		string resolvedType = null;
		string resolvedNamespace = null;
		string resolvedMember = null;
		foreach (ReferenceLibrary library in libraries)
		{
			if (library.IsEventMember(text, memberName, qualifier, ref resolvedType, ref resolvedNamespace, ref resolvedMember, hasArguments))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Stops at the first library that accepts the member; when none accepts, nothing is recorded
	/// anywhere.
	/// </summary>
	public void RegisterMember(string name, string typeName, string memberType, int scope)
	{
		foreach (ReferenceLibrary library in libraries)
		{
			if (library.RegisterMember(name, typeName, memberType, scope))
			{
				return;
			}
		}
	}

	/// <summary>
	/// The outputs start as empty strings, so every early false leaves them empty. After a full
	/// miss they hold whatever the last library wrote.
	/// </summary>
	public bool TryGetMemberDetails(string text, out string returnType, out string declaringType, out string fullName)
	{
		returnType = "";
		declaringType = "";
		fullName = "";
		if (libraries.Count == 0)
		{
			return false;
		}
		string qualifier;
		bool isQualified;
		string memberName;
		bool hasArguments;
		MemberAccessParser.Parse(ref text, out qualifier, out memberName, out isQualified, out hasArguments);
		if (!isQualified || qualifier.Length == 0)
		{
			return false;
		}
		string resolvedType = null;
		string resolvedNamespace = null;
		string resolvedMember = null;
		foreach (ReferenceLibrary library in libraries)
		{
			if (library.TryGetMemberDetails(text, memberName, ref resolvedType, ref resolvedNamespace, ref resolvedMember, qualifier, out returnType, out declaringType, out fullName, hasArguments))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// All five flags start false so they are defined on every early exit; after a full miss they
	/// hold the last library's values.
	/// </summary>
	public bool GetMemberModifiers(string text, out bool isShared, out bool isReadOnly, out bool isWriteOnly, out bool isOverridable, out bool isDefault)
	{
		isShared = false;
		isReadOnly = false;
		isWriteOnly = false;
		isOverridable = false;
		isDefault = false;
		if (text.IndexOf('.') == -1)
		{
			return false;
		}
		if (libraries.Count == 0)
		{
			return false;
		}
		string qualifier;
		bool isQualified;
		string memberName;
		bool hasArguments;
		MemberAccessParser.Parse(ref text, out qualifier, out memberName, out isQualified, out hasArguments);
		if (!isQualified || qualifier.Length == 0)
		{
			return false;
		}
		string resolvedType = null;
		string resolvedNamespace = null;
		string resolvedMember = null;
		foreach (ReferenceLibrary library in libraries)
		{
			if (library.GetMemberModifiers(text, memberName, ref resolvedType, ref resolvedNamespace, ref resolvedMember, qualifier, hasArguments, out isShared, out isReadOnly, out isWriteOnly, out isOverridable, out isDefault))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Checks the cache under the given name and then under its alias target. After aliasing, the
	/// answer is cached under the alias target only, so the original name goes through ResolveAlias
	/// again on later calls.
	/// </summary>
	public bool IsType(string name, int scope)
	{
		bool cached;
		if (typeCache.TryGetValue(name, out cached))
		{
			return cached;
		}
		var aliasTarget = AliasResolver.ResolveAlias(name);
		if (aliasTarget.Length > 0)
		{
			if (typeCache.TryGetValue(aliasTarget, out cached))
			{
				return cached;
			}
			name = aliasTarget;
		}
		TypeNameUtils.NormalizeTypeName(name);
		foreach (ReferenceLibrary library in libraries)
		{
			if (library.IsType(name, scope))
			{
				typeCache.Add(name, true);
				return true;
			}
		}
		typeCache.Add(name, false);
		return false;
	}

	/// <summary>
	/// Shares typeCache with the other overload. On a cache hit resolvedName is the cached key
	/// itself (the given name or its alias target), not a form a library produced.
	/// </summary>
	public bool IsType(string name, int scope, out string resolvedName)
	{
		bool cached;
		if (typeCache.TryGetValue(name, out cached))
		{
			resolvedName = name;
			return cached;
		}
		var aliasTarget = AliasResolver.ResolveAlias(name);
		if (aliasTarget.Length > 0)
		{
			if (typeCache.TryGetValue(aliasTarget, out cached))
			{
				resolvedName = aliasTarget;
				return cached;
			}
			name = aliasTarget;
		}
		foreach (ReferenceLibrary library in libraries)
		{
			if (library.IsType(name, scope, out resolvedName))
			{
				typeCache.Add(name, true);
				return true;
			}
		}
		typeCache.Add(name, false);
		// A miss is cached and reported with an empty resolvedName.
		resolvedName = "";
		return false;
	}

	/// <summary>
	/// First non-null definition in library order; null when none.
	/// </summary>
	public TypeDefinition GetTypeDefinition(string name, int scope)
	{
		TypeDefinition definition;
		foreach (ReferenceLibrary library in libraries)
		{
			definition = library.GetTypeDefinition(name, scope);
			if (definition != null)
			{
				return definition;
			}
		}
		return null;
	}

	/// <summary>
	/// Order matters: most lookups return the first library's positive answer, and rewrites run in
	/// this order.
	/// </summary>
	protected List<ReferenceLibrary> libraries = new List<ReferenceLibrary>();
	/// <summary>
	/// Caches IsType answers by name or alias target; both overloads read and write it.
	/// </summary>
	private Dictionary<string, bool> typeCache = new Dictionary<string, bool>();
	/// <summary>
	/// Shared by IsStructure and IsStructureByFullName, keyed by the string each was given.
	/// </summary>
	private Dictionary<string, bool> structureCache = new Dictionary<string, bool>();
	private Dictionary<string, bool> interfaceCache = new Dictionary<string, bool>();
	/// <summary>
	/// Holds resolved full names, with an empty string recording a failed resolution.
	/// </summary>
	private Dictionary<string, string> fullTypeNameCache = new Dictionary<string, string>();
	/// <summary>
	/// Maps a full name to the first library that answered for it; ClearCaches does not empty it.
	/// </summary>
	private Dictionary<string, ReferenceLibrary> libraryByName = new Dictionary<string, ReferenceLibrary>();
}
