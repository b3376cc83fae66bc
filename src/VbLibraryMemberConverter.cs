/*
 * Rewrites uses of Visual Basic runtime library members inside source text, working from static
 * tables of library members, case-insensitive replacement maps and two lookup caches. The static
 * constructor creates every collection and then makes two further setup calls. IsLibraryMember
 * answers queries from lookupMembers and keeps each answer in lookupCache until ClearCaches
 * empties it. The conversion helpers can restrict callMembers or referenceMembers to one TypeName
 * before each member edits the text in place, and Reset restores two flags between runs.
 */
using System;
using System.Collections.Generic;

internal static partial class VbLibraryMemberConverter
{
	private sealed partial class LibraryMember
	{
		/// <summary>
		/// The first constructor sets this to Properties or Methods, and the second copies it from
		/// a global value; Matches can succeed only when it equals Module1.bhd.
		/// </summary>
		private readonly _g365 memberKind;
		private readonly string qualifiedTypeName;
		private readonly _g380 signature;
		private readonly bool strictMatch;
		public readonly string Name;
		public readonly string TypeName;
		public LibraryMember(string name, string typeName, int parameterCount, int parameterLimit, bool hasResult, bool isProperty, bool strictMatch = false)
		{
			Name = name;
			// The prefix lets Matches compare fully qualified spellings; for example, typeName
			// "Strings" with name "Len" gives "Microsoft.VisualBasic.Strings.Len".
			qualifiedTypeName = "Microsoft.VisualBasic." + typeName;
			TypeName = typeName;
			this.strictMatch = strictMatch;
			signature = new _g380(hasResult, Module1.bhb != 0, isProperty, parameterCount > 0, parameterCount, parameterLimit, false, true, false);
			if (isProperty)
			{
				memberKind = _g365.Properties;
			}
			else
			{
				memberKind = _g365.Methods;
			}
		}
		/// <summary>
		/// This lighter form leaves signature null and strictMatch false.
		/// </summary>
		public LibraryMember(string name, string typeName)
		{
			Name = name;
			qualifiedTypeName = "Microsoft.VisualBasic." + typeName;
			TypeName = typeName;
			memberKind = (_g365) Module1.bhc;
		}
		public bool Matches(string text)
		{
			if ((int) memberKind == Module1.bhd)
			{
				if (Name == text)
				{
					return true;
				}
				// Qualified comparisons are attempted only when the text contains a dot, so an
				// undotted text must equal Name exactly.
				if (text.IndexOf('.') > -1)
				{
					if (string.Concat(qualifiedTypeName, ".", Name) == text)
					{
						return true;
					}
					// The qualified name is compared against the text with a leading dot added.
					if (_g853.Copyright_LorriVik_g861(string.Concat(qualifiedTypeName, ".", Name), string.Concat(".", text)))
					{
						return true;
					}
				}
			}
			return false;
		}
		private static void ReplaceQualifiedName(ref string text, int start, string qualifier, string typeName, string name, string replacement)
		{
			// With no qualifier, only the bare name at start is replaced.
			if (qualifier.Length == 0)
			{
				text = _g853._g855(text, start, name.Length, replacement);
				return;
			}
			if ((qualifier.IndexOf((char) Module1.bhh) > -1 && _g3173._g3203(qualifier, "Microsoft.VisualBasic"))
				|| _g3173._g3203(qualifier, typeName)
				|| (qualifier.IndexOf('.') > -1 && _g3173._g3203(qualifier, "VisualBasic." + typeName))
				|| _g3173._g3203(qualifier, "VisualBasic")
				|| (typeName.IndexOf('.') > -1 && _g853.Copyright_LorriVik_g861(typeName, "." + qualifier)))
			{
				// The span covers the qualifier, its dot and the name; qualifier "Strings" with
				// name "Len" replaces 7 + 1 + 3 = 11 characters. If no qualifier test passes, the
				// text is left unchanged.
				text = _g853._g855(text, start, qualifier.Length + 1 + name.Length, replacement);
			}
		}
		/// <summary>
		/// This returns true when name appears in the parenthesized parameter list of any "=&gt;"
		/// in the text that is directly preceded by ')'.
		/// </summary>
		private static bool IsLambdaParameter(string text, string name)
		{
			int position = Module1.bhi;
			while ((position = _g3173._g3227(text, "=>", position + 1, false, true)) > -1)
			{
				// A match at index 0 has no character before it that could be ')'.
				if (position <= 0)
				{
					continue;
				}
				if (_g3173._g3245(text, position - 1) != ')')
				{
					continue;
				}
				// A closing parenthesis that cannot be paired, or an empty list, moves the search
				// on to the next arrow.
				int closing = text.LastIndexOf(')', position - 1);
				int opening = _g330._g343(text, closing);
				if (opening <= -1)
				{
					continue;
				}
				string parameterList = _g330.Copyright_LorriVik_g336(text, opening, closing);
				if (parameterList.Length <= 0)
				{
					continue;
				}
				string[] parameters = _g3173._g3224(parameterList, ',', false);
				for (int index = 0; index < parameters.Length; index++)
				{
					if (_g3173._g3203(parameters[index], name))
					{
						return true;
					}
				}
			}
			return false;
		}
	}
	
	private static bool controlCharsEnabled;
	private static bool fileSystemHandled;
	private static readonly List<LibraryMember> callMembers;
	private static readonly List<LibraryMember> lookupMembers;
	private static readonly List<LibraryMember> referenceMembers;
	private static readonly List<string> extraNames;
	private static readonly List<string> skippedNames;
	private static readonly Dictionary<string, string> replacements;
	private static readonly Dictionary<string, string> typeReplacements;
	private static readonly Dictionary<string, string> constantReplacements;
	private static readonly Dictionary<string, string> functionReplacements;
	private static readonly HashSet<string> knownNames;
	/// <summary>
	/// Keys use the default case-sensitive comparer, unlike the four replacement maps, so texts
	/// that differ only in case are cached separately.
	/// </summary>
	private static readonly Dictionary<string, bool> lookupCache;
	private static readonly Dictionary<string, bool> qualifierCache;
	static VbLibraryMemberConverter()
	{
		callMembers = new List<LibraryMember>();
		lookupMembers = new List<LibraryMember>();
		referenceMembers = new List<LibraryMember>();
		extraNames = new List<string>();
		skippedNames = new List<string>();
		replacements = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		typeReplacements = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		constantReplacements = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		functionReplacements = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		knownNames = new HashSet<string>();
		lookupCache = new Dictionary<string, bool>();
		qualifierCache = new Dictionary<string, bool>();
		Copyright_LorriVik_g3576();
		_g3575();
	}
	public static void ClearCaches()
	{
		lookupCache.Clear();
		qualifierCache.Clear();
	}
	public static void Reset()
	{
		controlCharsEnabled = Module1.bei != 0;
		fileSystemHandled = false;
	}
	public static bool IsLibraryMember(string text)
	{
		bool cached;
		if (lookupCache.TryGetValue(text, out cached))
		{
			return cached;
		}
		// The first matching member settles the answer, and both true and false results are
		// stored, so repeated queries skip the scan.
		for (int index = Module1.bek; index < lookupMembers.Count; index++)
		{
			if (lookupMembers[index].Matches(text))
			{
				lookupCache.Add(text, true);
				return true;
			}
		}
		lookupCache.Add(text, false);
		return false;
	}
	public static bool IsKnownName(string name)
	{
		return knownNames.Contains(name);
	}
	public static void Convert(ref string text)
	{
		// The two passes always run in this order on the same string.
		_g3580(ref text);
		_g3579(ref text);
	}
	private static void ConvertLibraryCalls(ref string text, bool strict, string typeName = "")
	{
		for (int index = Module1.beq; index < callMembers.Count; index++)
		{
			// An empty typeName applies every member; otherwise only members whose TypeName
			// matches exactly (case-sensitive) are used.
			if (typeName.Length == 0 || callMembers[index].TypeName == typeName)
			{
				callMembers[index].ConvertCall(ref text, strict);
			}
		}
	}
	public static void ConvertLibraryReferences(ref string text, bool strict, string typeName = "")
	{
		for (int index = Module1.bes; index < referenceMembers.Count; index++)
		{
			if (typeName.Length == 0 || referenceMembers[index].TypeName == typeName)
			{
				referenceMembers[index].ConvertReference(ref text, strict);
			}
		}
	}
	private static void RunLineConversions(ref string text, _g3647 mode)
	{
		_g3640(ref text);
		_g3639(ref text);
		// The extra step runs only for mode 0.
		if (mode == 0)
		{
			_g3634(ref text);
		}
		_g3625(ref text);
	}
	private static void ConvertParenthesizedCalls(ref string text)
	{
		// Text without the character Module1.bgh or without '(' leaves this method before any
		// rewriting happens.
		if (text.IndexOf((char) Module1.bgh) == -1)
		{
			return;
		}
		_g3627(text);
		if (text.IndexOf('(') == -1)
		{
			return;
		}
		_g3630(ref text);
		_g3638(ref text);
		// These two steps are optional and controlled by global options.
		if (Options._g4028.Copyright_LorriVik_g3636)
		{
			Copyright_LorriVik_g3636(ref text);
		}
		if (Options._g4028._g3637)
		{
			_g3637(ref text);
		}
		_g3628(ref text);
		_g3629(ref text);
	}
}
