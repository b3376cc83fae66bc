/*
 * Holds process-wide name state for conversion: namespaces with their type names and assemblies,
 * imported namespaces, declared names, a chain of NameConverter objects, and type aliases. Lines
 * and statements pass through the converter chain in list order. QualifyTypeNames uses the aliases
 * to replace short qualifiers with full candidates. Clear resets imports, converters, declared
 * names and aliases but leaves _namespaces in place.
 */
using System;
using System.Collections.Generic;

internal static partial class NamespaceRegistry {
	/// <summary>
	/// Uses the default case-sensitive comparer, unlike _typeAliases.
	/// </summary>
	private static readonly Dictionary<String, NamespaceInfo> _namespaces = new Dictionary<String, NamespaceInfo>();
	private static readonly List<String> _importedNamespaces = new List<String>();
	private static readonly List<NameConverter> _converters = new List<NameConverter>();
	private static readonly List<String> _declaredNames = new List<String>();
	/// <summary>
	/// Maps a qualifier, ignoring case, to candidate full names that QualifyTypeNames tries in list
	/// order.
	/// </summary>
	private static readonly Dictionary<String, List<String>> _typeAliases = new Dictionary<String, List<String>>(StringComparer.OrdinalIgnoreCase);

	public static void Clear() {
		_typeAliases.Clear();
		_importedNamespaces.Clear();
		_converters.Clear();
		_declaredNames.Clear();
	}
	public static IReadOnlyList<String> ImportedNamespaces {
		get {
			return _importedNamespaces;
		}
	}
	/// <summary>
	/// A null or empty namespace is ignored. Repeated calls merge into the existing entry, and
	/// NamespaceInfo drops duplicate type names and assemblies.
	/// </summary>
	public static void AddType(String namespaceName, String typeName, String assemblyName) {
		if (namespaceName == null || namespaceName.Length == 0)
			return;
		NamespaceInfo existing;
		if (_namespaces.TryGetValue(namespaceName, out existing)) {
			existing.AddTypeName(typeName);
			existing.AddAssembly(assemblyName);
			return;
		}
		var info = new NamespaceInfo();
		info.AddTypeName(typeName);
		info.AddAssembly(assemblyName);
		_namespaces.Add(namespaceName, info);
	}
	/// <summary>
	/// Converters run in list order from Module1.FirstLineConverter, and through ref each one
	/// receives the previous one's output.
	/// </summary>
	public static void ConvertLine(ref String line, bool inDeclaration) {
		for (var i = Module1.FirstLineConverter; i < _converters.Count; i++) {
			_converters[i].ConvertLine(ref line, inDeclaration);
		}
	}
	public static void ConvertStatement(ref String statement) {
		for (var i = Module1.FirstStatementConverter; i < _converters.Count; i++) {
			_converters[i].ConvertStatement(ref statement);
		}
	}
	public static bool IsImportedNamespace(String namespaceName) {
		return _importedNamespaces.Contains(namespaceName);
	}
	/// <summary>
	/// Takes the word ending before each '.' as the qualifier. If that word is an alias that is
	/// neither reserved nor built-in, the member name after the dot is checked against each
	/// candidate, and the first candidate with that member replaces the qualifier. The index then
	/// moves by the length difference, so a 3-character qualifier replaced by a 10-character
	/// candidate adds 7. A dot at position 0 ends the loop, and cancellation returns the code as
	/// far as it was rewritten.
	/// </summary>
	public static void QualifyTypeNames(ref String code) {
		if (code.IndexOf(Module1.QualifierSeparator) == -1)
			return;
		var index = -1;
		while ((index = StringFunctions.IndexOf(code, '.', index + 1)) > 0) {
			if (App.IsCancelled)
				return;
			var qualifier = TextFunctions.GetWordEndingAt(code, index - 1);
			List<String> candidates;
			if (qualifier.Length != 0 && _typeAliases.TryGetValue(qualifier, out candidates) && !SourceLanguage.Words.IsReservedWord(qualifier) && !SourceLanguage.Words.IsBuiltInTypeName(qualifier)) {
				var memberName = TextFunctions.GetWordStartingAt(code, index + 1);
				var dotIndex = memberName.IndexOf('.');
				if (dotIndex > -1)
					memberName = memberName.Substring(0, dotIndex);
				foreach (var candidate in candidates) {
					if (HasMember(memberName, candidate)) {
						var qualifierStart = index - qualifier.Length;
						code = TextReplacement.ReplaceAt(code, qualifierStart, qualifier.Length, candidate);
						index += candidate.Length - qualifier.Length;
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Keeps, per namespace, type names keyed without regard to case and storing the first spelling
	/// registered, plus the distinct assembly names.
	/// </summary>
	private sealed class NamespaceInfo {
		private readonly Dictionary<String, String> _typeNames = new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase);
		private readonly List<String> _assemblies = new List<String>();

		public void AddTypeName(String typeName) {
			if (!_typeNames.ContainsKey(typeName))
				_typeNames.Add(typeName, typeName);
		}
		public void AddAssembly(String assemblyName) {
			if (!_assemblies.Contains(assemblyName))
				_assemblies.Add(assemblyName);
		}
		public IReadOnlyList<String> Assemblies {
			get {
				return _assemblies;
			}
		}
		public bool ContainsTypeName(String typeName) {
			return _typeNames.ContainsKey(typeName);
		}
		/// <summary>
		/// Returns the first registered spelling for a match that ignores case, or the input
		/// unchanged when there is no match.
		/// </summary>
		public String GetTypeName(String typeName) {
			String storedName;
			if (_typeNames.TryGetValue(typeName, out storedName))
				return storedName;
			return typeName;
		}
	}
}
