/*
 * Keeps one shared, per-conversion registry of what has been declared in each type: locals,
 * declarations, imported names, event handler statements, names, four kinds of events, constants,
 * type keys and queued text edits. Almost every table is keyed by
 * ConversionState.Instance.CurrentTypeName, so Add methods file entries under whatever type is
 * current when they are called. The Process methods take a line of code by ref and hand it to each
 * matching method or property entry, which may rewrite it in turn. Edits are only queued by the
 * Add methods and reach the code when ApplyEdits or ApplyPositionedEdits runs. Reset must run
 * before a new conversion, because nothing else empties these tables.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal partial class TypeRegistry
{
	/// <summary>
	/// The constructor is private, so this field is the only instance, and every caller shares the
	/// state below through it.
	/// </summary>
	public static readonly TypeRegistry Instance = new TypeRegistry();

	#region Private Fields

	/// <summary>
	/// Fallback for IsStrict when there is no CurrentTypeInfo; Reset sets it from
	/// Module1.DefaultStrict.
	/// </summary>
	private bool _strictDefault = false;
	/// <summary>
	/// Fallback for HasDefaultMember when there is no CurrentTypeInfo; Reset sets it back to false.
	/// </summary>
	private bool _hasDefaultMember = false;
	private bool _handlersChecked = false;
	/// <summary>
	/// Fallback for Level when there is no CurrentTypeInfo; Reset sets it back to 0.
	/// </summary>
	private int _level = 0;

	/// <summary>
	/// FindLocal looks names up here through KeyNormalizer.Normalize, and each key holds every
	/// local that shares that key, so one is chosen by position.
	/// </summary>
	private readonly Dictionary<string, List<LocalVariable>> _localsByName = new Dictionary<string, List<LocalVariable>>();

	/// <summary>
	/// Read only through CurrentDeclarations, under the current type's name.
	/// </summary>
	private readonly Dictionary<string, List<DeclarationEntry>> _declarationsByType = new Dictionary<string, List<DeclarationEntry>>();

	private readonly HashSet<string> _importedNames = new HashSet<string>();

	/// <summary>
	/// Handler statements per type, kept in the order they were added, because InsertHandlerMethod
	/// groups neighbouring entries that share a condition into one #if block.
	/// </summary>
	private readonly Dictionary<string, List<HandlerEntry>> _handlersByType = new Dictionary<string, List<HandlerEntry>>();
	/// <summary>
	/// Types whose handler method has already been inserted; EmitHandlerMethod checks it so a type
	/// never gets a second copy.
	/// </summary>
	private readonly HashSet<string> _typesWithHandlerMethod = new HashSet<string>();

	private readonly Dictionary<string, HashSet<string>> _namesByType = new Dictionary<string, HashSet<string>>();

	/// <summary>
	/// Events are split by kind into four tables, and each getter returns a new empty list for a
	/// type with no entry without storing it.
	/// </summary>
	private readonly Dictionary<string, List<EventEntry>> _instanceEventsByType = new Dictionary<string, List<EventEntry>>();
	private readonly Dictionary<string, List<EventEntry>> _customEventsByType = new Dictionary<string, List<EventEntry>>();
	private readonly Dictionary<string, List<EventEntry>> _interfaceEventsByType = new Dictionary<string, List<EventEntry>>();
	private readonly Dictionary<string, List<EventEntry>> _sharedEventsByType = new Dictionary<string, List<EventEntry>>();

	private readonly Dictionary<string, List<ConstantEntry>> _constantsByType = new Dictionary<string, List<ConstantEntry>>();

	/// <summary>
	/// One key per type; RegisterTypeKey keeps the first key and ignores later calls for the same
	/// type.
	/// </summary>
	private readonly Dictionary<string, string> _typeKeys = new Dictionary<string, string>();

	/// <summary>
	/// Six edit queues, each PendingEdit storing the current line at the time it is queued;
	/// replacements, prefixes, removals and suffixes go to ApplyEdits, while positioned edits and
	/// insertions go to ApplyPositionedEdits.
	/// </summary>
	private readonly List<PendingEdit> _removals = new List<PendingEdit>();
	private readonly List<PendingEdit> _prefixes = new List<PendingEdit>();
	private readonly List<PendingEdit> _replacements = new List<PendingEdit>();
	private readonly List<PendingEdit> _positionedEdits = new List<PendingEdit>();
	private readonly List<PendingEdit> _insertions = new List<PendingEdit>();
	private readonly List<PendingEdit> _suffixes = new List<PendingEdit>();

	#endregion

	#region Non-Private Methods

	/// <summary>
	/// Empties every table and edit queue here, restores the fallbacks and then calls ResetBase;
	/// property entries are emptied by the separate ClearProperties call.
	/// </summary>
	public void Reset()
	{
		_localsByName.Clear();

		_strictDefault = Module1.DefaultStrict != 0;
		_level = 0;
		_hasDefaultMember = false;

		_declarationsByType.Clear();
		_importedNames.Clear();

		_handlersByType.Clear();

		_typesWithHandlerMethod.Clear();
		_namesByType.Clear();
		_instanceEventsByType.Clear();
		_customEventsByType.Clear();
		_interfaceEventsByType.Clear();
		_sharedEventsByType.Clear();
		_constantsByType.Clear();
		_typeKeys.Clear();
		_removals.Clear();
		_prefixes.Clear();
		_replacements.Clear();
		_positionedEdits.Clear();
		_insertions.Clear();
		_suffixes.Clear();

		ResetBase();
	}

	public void ClearProperties()
    {
		PropertyEntries.Clear();
    }

	/// <summary>
	/// Walks forward from Module1.PropertyScanStart and drops every entry flagged IsRemoved;
	/// entries before that start index are never examined.
	/// </summary>
	public void RemoveDeletedProperties()
    {
		int index = Module1.PropertyScanStart;

		while (index < PropertyEntries.Count)
		{
			if (PropertyEntries[index].IsRemoved)
			{
				PropertyEntries.RemoveAt(index);
				// Stepping back makes the entry that shifted into this slot get checked; with
				// flagged entries at 2 and 3, removing 2 moves the old 3 into slot 2, which the
				// next pass then sees.
				index--;
			}

			index++;
		}
	}

	/// <summary>
	/// Walks backward from Count minus Module1.LastIndexOffset, so each RemoveAt only shifts
	/// entries that have already been visited, and drops every entry whose Position is at or after
	/// the given position.
	/// </summary>
	public void RemovePropertiesFrom(int position)
	{
		int index = PropertyEntries.Count - Module1.LastIndexOffset;

		while (index >= 0)
		{
			if ( PropertyEntries[index].Position >= position )
			{
				PropertyEntries.RemoveAt(index);
			}

			index--;
		}
	}

	/// <summary>
	/// Removes only the first case-insensitive name match at or after Module1.PropertySearchStart,
	/// and does nothing when there is no match.
	/// </summary>
	public void RemoveProperty(string name)
	{
		for (int index = Module1.PropertySearchStart; index < PropertyEntries.Count; index++)
		{
			if (TextUtil.EqualsIgnoreCase(PropertyEntries[index].Name, name))
			{
				PropertyEntries.RemoveAt(index);
				return;
			}
		}
	}

	/// <summary>
	/// The current type's own info wins, and the registry-wide fallback is used only when there is
	/// no current type info.
	/// </summary>
	public int Level =>
		CurrentTypeInfo?.Level ?? _level;

	public bool HasDefaultMember =>
		CurrentTypeInfo?.HasDefaultMember ?? _hasDefaultMember;

	/// <summary>
	/// Builds a key once per current type from the head that LineParser.Split returns and from the
	/// tail's line count; any tail no longer than Module1.MinCommentLength counts as zero lines.
	/// </summary>
	public void RegisterTypeKey(string code)
    {
		string typeName = ConversionState.Instance.CurrentTypeName;

		if (_typeKeys.ContainsKey(typeName))
			return;

		LineParser.Split(code, out string head, out string tail);

		int lineCount = tail.Length > Module1.MinCommentLength ? TextMeasure.CountLines(tail) : 0;

		string key = NameUtil.BuildKey(head, lineCount);

		_typeKeys.Add(typeName, key);
	}

	/// <summary>
	/// Only queues the edit; the code is untouched until ApplyEdits runs.
	/// </summary>
	public void AddReplacement(string oldText, string newText)
	{
		_replacements.Add(new PendingEdit(oldText, newText, ConversionState.Instance.CurrentLine));
	}

	public void AddPrefix(string oldText, string newText)
	{
		_prefixes.Add(new PendingEdit(oldText, newText, ConversionState.Instance.CurrentLine));
	}

	public void AddSuffix(string oldText, string newText)
	{
		_suffixes.Add(new PendingEdit(oldText, newText, ConversionState.Instance.CurrentLine));

	}

	public void AddRemoval(string oldText, string newText)
	{
		_removals.Add(new PendingEdit(oldText, newText, ConversionState.Instance.CurrentLine));
	}

	/// <summary>
	/// Only a true or false flag, whether the marker is longer than Module1.MinInsertMarkerLength,
	/// is kept; the marker text itself is not stored.
	/// </summary>
	public void AddInsertion(string oldText, string newText, string marker) => _insertions.Add(new PendingEdit(oldText, newText, ConversionState.Instance.CurrentLine, marker.Length > Module1.MinInsertMarkerLength));

	/// <summary>
	/// Keeps the start, length and matching options with the edit so EditApplier can place it at a
	/// position instead of searching text alone.
	/// </summary>
	public void AddPositionedEdit(string oldText, string newText, int start, int length, bool matchCase, bool wholeWord, bool once, bool atLineStart) => _positionedEdits.Add(new PendingEdit(oldText, newText, ConversionState.Instance.CurrentLine, start, length, matchCase, wholeWord, once, atLineStart));

	/// <summary>
	/// Calls EditApplier only when positioned edits exceed Module1.MinPositionedEdits or at least
	/// one insertion is queued; this method does not empty the queues itself.
	/// </summary>
	public void ApplyPositionedEdits(ref string code, bool isFinal)
	{
		if (_positionedEdits.Count > Module1.MinPositionedEdits || _insertions.Count > 0)
		{
			EditApplier.ApplyPositionedEdits(_positionedEdits, _insertions, ref code, isFinal);
		}
	}

	/// <summary>
	/// Calls EditApplier only when replacements exceed Module1.MinReplacements or any prefix,
	/// suffix or removal is queued.
	/// </summary>
	public void ApplyEdits(ref string code, bool isFinal)
	{
		if (_replacements.Count > Module1.MinReplacements || _prefixes.Count > 0 || _suffixes.Count > 0 || _removals.Count > 0)
        {
            EditApplier.ApplyEdits(_replacements, _prefixes, _removals, _suffixes, ref code, isFinal);
        }
	}

	/// <summary>
	/// Case-insensitive search from Module1.PropertyLookupStart that ignores entries marked
	/// IsHidden.
	/// </summary>
	public bool ContainsProperty(string name)
    {
		for (int index = Module1.PropertyLookupStart; index < PropertyEntries.Count; index++)
		{
			if (PropertyEntries[index].IsHidden)
				continue;

			if (TextUtil.EqualsIgnoreCase(name, PropertyEntries[index].Name))
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// These three helpers run the lookups below for the current type.
	/// </summary>
	public List<string> GetCurrentPropertyNames() => GetPropertyNames(ConversionState.Instance.CurrentTypeName);

	public List<string> GetCurrentMethodNames() => GetMethodNames(ConversionState.Instance.CurrentTypeName);

	public List<MethodEntry> GetCurrentMethods() => GetMethods(ConversionState.Instance.CurrentTypeName);

	/// <summary>
	/// Gives each non-shared method of the current type whose name appears as a whole word in the
	/// line its own chance to rewrite the line, so later entries see the text left by earlier ones.
	/// </summary>
	public void ProcessMethodCalls(ref string code, CodeWriter writer, bool isModule, StringBuilder output, string indent, List<string> lines, int lineIndex, bool isShared, ref bool changed, bool isPartial)
    {
		string typeName = ConversionState.Instance.CurrentTypeName;

		if (MethodsByType.Count is 0)
        {
    		return;
        }

		if (MethodsByType.TryGetValue(typeName, out List<MethodEntry> entries))
		{
			foreach (MethodEntry entry in entries)
			{
				if (!entry.IsShared && WordFinder.IndexOfWord(code, entry.Name) != Module1.MethodNameNotFound)
				{
					entry.ProcessMethodCalls(ref code, writer, isModule, output, indent, lines, lineIndex, isShared, ref changed, isPartial);
				}
			}
		}
	}

	/// <summary>
	/// Runs only for nested types, found by the marker character in the name and a dot in the full
	/// name; the outer type is the text before the last dot, so "A.B" looks up "A".
	/// </summary>
	public void ProcessBaseMethodCalls(ref string code, CodeWriter writer, bool isModule, StringBuilder output, string indent, List<string> lines, int lineIndex, bool isShared, ref bool changed, bool isPartial)
    {
		if (MethodsByType.Count is 0)
        {
    		return;
        }

		string typeName = ConversionState.Instance.CurrentTypeName;

		if (typeName.IndexOf((char)Module1.NestedTypeMarker) > -1 && ConversionState.Instance.CurrentTypeFullName.IndexOf('.') > -1)
		{
			int lastDot = typeName.LastIndexOf('.');

			string outerTypeName = typeName.Substring(0, lastDot);

			if (MethodsByType.TryGetValue(outerTypeName, out List<MethodEntry> entries))
			{
				foreach (MethodEntry entry in entries)
				{
					// Every method of the outer type is passed, shared ones included, unlike
					// ProcessMethodCalls.
					entry.ProcessBaseMethodCalls(ref code, outerTypeName, writer, isModule, output, indent, lines, lineIndex, isShared, ref changed, isPartial);
				}
			}
		}
	}

	/// <summary>
	/// Finds each dot in code with TextUtil.IndexOfCode, reads the identifier after it, and lets
	/// methods of that name from other types try to rewrite the call; the first entry that succeeds
	/// ends the attempts for that dot.
	/// </summary>
	public void ProcessQualifiedMethodCalls(ref string code, CodeWriter writer, bool isModule, StringBuilder output, string indent, List<string> lines, int lineIndex, bool isShared, ref bool changed, bool isPartial)
    {
		if (MethodsByName.Count is 0)
        {
    		return;
        }

		// The loop adds one before searching, so the first dot looked for lies after
		// Module1.MethodScanStart.
		int dotIndex = Module1.MethodScanStart;

		while ((dotIndex = TextUtil.IndexOfCode(code, '.', dotIndex + 1)) > -1)
		{
			if (App.IsCancelled)
				break;

			int nameStart = dotIndex + 1;
			string name = IdentifierReader.ReadIdentifier(code, nameStart);

			if (name.Length != 0 && MethodsByName.TryGetValue(name, out List<MethodEntry> entries))
			{
				foreach (MethodEntry entry in entries)
				{
					// Methods of the current type are left to ProcessMethodCalls.
					if (entry.OwnerTypeName == ConversionState.Instance.CurrentTypeName)
						continue;

					if (entry.TryProcessQualifiedMethodCall(ref code, ref nameStart, writer, isModule, output, indent, lines, lineIndex, isShared, ref changed, isPartial))
					{
						// The entry may move nameStart past the text it rewrote, and the next dot
						// search starts just after that point.
						dotIndex = nameStart;
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Shared events and instance events go into separate tables; names are not checked for
	/// duplicates.
	/// </summary>
	public void AddEvent(string name, bool isShared, ConditionalContext condition)
    {
		string typeName = ConversionState.Instance.CurrentTypeName;

		if (isShared)
		{
			if (!_sharedEventsByType.ContainsKey(typeName))
			{
				_sharedEventsByType.Add(typeName, new List<EventEntry>());
			}

			_sharedEventsByType[typeName].Add(new EventEntry(name, condition));
		}
		else
		{
			if (!_instanceEventsByType.ContainsKey(typeName))
			{
				_instanceEventsByType.Add(typeName, new List<EventEntry>());
			}

			_instanceEventsByType[typeName].Add(new EventEntry(name, condition));
		}
	}

	public void AddCustomEvent(string name, ConditionalContext condition)
    {
		string typeName = ConversionState.Instance.CurrentTypeName;

		if (!_customEventsByType.ContainsKey(typeName))
		{
			_customEventsByType.Add(typeName, new List<EventEntry>());
		}

		_customEventsByType[typeName].Add(new EventEntry(name, condition));
	}

	public void AddInterfaceEvent(string name, ConditionalContext condition)
    {
		string typeName = ConversionState.Instance.CurrentTypeName;

		if (!_interfaceEventsByType.ContainsKey(typeName))
		{
			_interfaceEventsByType.Add(typeName, new List<EventEntry>());
		}

		_interfaceEventsByType[typeName].Add(new EventEntry(name, condition));
	}

	/// <summary>
	/// Returns the stored list itself, so changes made by a caller change the registry.
	/// </summary>
	public List<EventEntry> GetInstanceEvents(string typeName)
	{
		if (_instanceEventsByType.ContainsKey(typeName))
			return _instanceEventsByType[typeName];

		return new List<EventEntry>();
	}

	public List<EventEntry> GetCustomEvents(string typeName)
	{
		if (_customEventsByType.ContainsKey(typeName))
			return _customEventsByType[typeName];

		return new List<EventEntry>();
	}

	public List<EventEntry> GetInterfaceEvents(string typeName)
	{
		if (_interfaceEventsByType.ContainsKey(typeName))
			return _interfaceEventsByType[typeName];

		return new List<EventEntry>();
	}

	public List<EventEntry> GetSharedEvents(string typeName)
	{
		if (_sharedEventsByType.ContainsKey(typeName))
			return _sharedEventsByType[typeName];

		return new List<EventEntry>();
	}

	public void AddImportedName(string name)
	{
		if (!_importedNames.Contains(name))
		{
			_importedNames.Add(name);
		}
	}

	/// <summary>
	/// Always files the method under the current type, by name too unless it is local-only, so
	/// qualified-call matching never sees local-only methods; public methods are also registered
	/// with the current type info when there is one.
	/// </summary>
	public void AddMethod(MemberDeclaration declaration, string signature, bool isPartial)
	{
		MethodEntry entry = MethodEntry.Create(declaration, signature, isPartial);

		string typeName = ConversionState.Instance.CurrentTypeName;

		if (!MethodsByType.TryGetValue(typeName, out List<MethodEntry> typeEntries))
		{
			MethodsByType.Add(typeName, new List<MethodEntry>() { entry });
		}
		else
		{
			typeEntries.Add(entry);
		}

		if (!entry.IsLocalOnly)
		{
			if (!MethodsByName.TryGetValue(declaration.Name, out List<MethodEntry> nameEntries))
	        {
	            MethodsByName.Add(declaration.Name, new List<MethodEntry>() { entry });
	        }
	        else
	        {
				nameEntries.Add(entry);
			}
		}

		if (declaration.IsPublic)
		{
			TypeInfo typeInfo = CurrentTypeInfo;

			typeInfo?.RegisterMethod(declaration.Name,
							   declaration.DeclaredType.IsIntrinsic,
							   MemberKind.Method,
							   false);
		}
	}

	/// <summary>
	/// Works like AddMethod but for properties, and fills the property tables.
	/// </summary>
	public void AddProperty(MemberDeclaration declaration, string signature, bool isPartial)
	{
		PropertyEntry entry = PropertyEntry.Create(declaration, signature, isPartial);

		string typeName = ConversionState.Instance.CurrentTypeName;

		if (!PropertiesByType.TryGetValue(typeName, out List<PropertyEntry> typeEntries))
		{
			PropertiesByType.Add(typeName, new List<PropertyEntry>() { entry });
		}
		else
		{
			typeEntries.Add(entry);
		}

		if (!entry.IsLocalOnly)
		{
			if (!PropertiesByName.TryGetValue(declaration.Name, out List<PropertyEntry> nameEntries))
	        {
	            PropertiesByName.Add(declaration.Name, new List<PropertyEntry>() { entry });
	        }
	        else
	        {
				nameEntries.Add(entry);
			}
		}

		if (declaration.IsPublic)
		{
			TypeInfo typeInfo = CurrentTypeInfo;

			typeInfo?.RegisterProperty(declaration.Name,
							   declaration.DeclaredType.IsIntrinsic,
							   MemberKind.Property,
							   false);
		}
	}

	/// <summary>
	/// Appends without checking for duplicates; lookups by name stop at the first matching entry.
	/// </summary>
	public void AddConstant(ConstantDeclaration declaration, string value)
	{
		ConstantEntry entry = ConstantEntry.Create(declaration, value);

		string typeName = ConversionState.Instance.CurrentTypeName;

		if (!_constantsByType.TryGetValue(typeName, out List<ConstantEntry> entries))
		{
			_constantsByType.Add(typeName, new List<ConstantEntry>() { entry });
		}
		else
        {
			entries.Add(entry);
        }
	}

	/// <summary>
	/// An unknown name answers with the flag from Module1.MissingPropertyReadOnly instead of a
	/// property's own setting.
	/// </summary>
	public bool IsReadOnlyProperty(string name)
    {
		PropertyEntry property = FindProperty(name);

		if (property == null)
			return Module1.MissingPropertyReadOnly != 0;

		return property.IsReadOnly;
	}

	/// <summary>
	/// True only for a default property with exactly Module1.DefaultPropertyParameterCount
	/// parameters; unknown names give false.
	/// </summary>
	public bool IsSimpleDefaultProperty(string name)
	{
		if (TryGetProperty(name, out PropertyEntry property))
		{
			if (!property.IsDefault)
				return false;

			return property.Parameters.Count == Module1.DefaultPropertyParameterCount;
		}

		return false;
	}

	public bool HasEventHandlers => CurrentTypeInfo?.HasEventHandlers ?? Module1.DefaultHasEventHandlers != 0;
	public bool ContainsMember(string name) =>  CurrentTypeInfo?.ContainsMember(name) ?? Module1.DefaultContainsMember != 0;

	/// <summary>
	/// The name set is created the first time a type gets a name.
	/// </summary>
	public void AddTypeName(string name)
    {
		string typeName = ConversionState.Instance.CurrentTypeName;

		if (!_namesByType.ContainsKey(typeName))
        {
			_namesByType.Add(typeName, new HashSet<string>());
		}

		if (!_namesByType[typeName].Contains(name))
		{
			_namesByType[typeName].Add(name);
		}
	}

	/// <summary>
	/// Looks only at the current type, and a hit still needs Module1.NameFoundResult to be
	/// non-zero.
	/// </summary>
	public bool ContainsName(string name)
    {
		if (_namesByType.TryGetValue(ConversionState.Instance.CurrentTypeName, out HashSet<string> names))
		{
			return names.Contains(name) && Module1.NameFoundResult != 0;
		}

		return false;
	}

	/// <summary>
	/// Tries the exact type key first; failing that, the first key that NameUtil.Matches accepts
	/// gives the answer, even when that key does not hold the name.
	/// </summary>
	public bool TypeContainsName(string typeName, string name)
    {
		if (_namesByType.TryGetValue(typeName, out HashSet<string> names) && names.Contains(name))
			return Module1.TypeNameFoundResult != 0;

		foreach (string key in _namesByType.Keys)
		{
			if (NameUtil.Matches(typeName, key))
			{
				return _namesByType[key].Contains(name);
			}
		}

		return false;
	}

	/// <summary>
	/// Like ProcessMethodCalls but for properties of the current type, with no filter on shared
	/// entries.
	/// </summary>
	public void ProcessPropertyUsages(ref string code, CodeWriter writer, string indent, StringBuilder output, List<string> lines, int lineIndex, bool isPartial)
    {
		string typeName = ConversionState.Instance.CurrentTypeName;

		if (PropertiesByType.Count is 0)
        {
    		return;
        }

		if (PropertiesByType.TryGetValue(typeName, out List<PropertyEntry> entries))
		{
			foreach (PropertyEntry entry in entries)
			{
				if (WordFinder.IndexOfWord(code, entry.Name) != Module1.PropertyNameNotFound)
				{
					entry.ProcessPropertyUsages(ref code, writer, indent, output, lines, lineIndex, isPartial);
				}
			}
		}
	}

	/// <summary>
	/// Same outer-type rule as ProcessBaseMethodCalls, except that the marker character is
	/// Module1.BaseNestedTypeMarker.
	/// </summary>
	public void ProcessBasePropertyUsages(ref string code, CodeWriter writer, string indent, StringBuilder output, List<string> lines, int lineIndex, bool isPartial)
    {
		if (PropertiesByType.Count is 0)
        {
    		return;
        }

		string typeName = ConversionState.Instance.CurrentTypeName;

		if (typeName.IndexOf((char)Module1.BaseNestedTypeMarker) > -1 && ConversionState.Instance.CurrentTypeFullName.IndexOf('.') > -1)
		{
			int lastDot = typeName.LastIndexOf('.');
			string outerTypeName = typeName.Substring(0, lastDot);

			if (PropertiesByType.TryGetValue(outerTypeName, out List<PropertyEntry> entries))
			{
				foreach ( PropertyEntry entry in entries)
				{
					entry.ProcessBasePropertyUsages(ref code, writer, indent, outerTypeName, output, lines, lineIndex, isPartial);
				}
			}
		}
	}

	/// <summary>
	/// Looks at every property entry regardless of type; an entry must not add to or remove from
	/// PropertyEntries during this loop, or the enumerator throws.
	/// </summary>
	public void ProcessAllPropertyUsages(ref string code, CodeWriter writer, string indent, StringBuilder output, List<string> lines, int lineIndex, bool isPartial)
	{
		if (PropertyEntries.Count is 0)
        {
			return;
        }

		foreach (PropertyEntry entry in PropertyEntries)
		{
			if (WordFinder.IndexOfWord(code, entry.Name) != Module1.AnyPropertyNameNotFound)
			{
				entry.ProcessAllPropertyUsages(ref code, writer, indent, output, lines, lineIndex, isPartial);
			}
		}
	}

	/// <summary>
	/// Same dot-by-dot scan as ProcessQualifiedMethodCalls, but over properties from other types.
	/// </summary>
	public void ProcessQualifiedPropertyUsages(ref string code, CodeWriter writer, string indent, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, int lineIndex, bool isPartial)
	{
		if (PropertiesByName.Count is 0)
        {
			return;
        }

		int dotIndex = Module1.PropertyScanOffset;

		while ((dotIndex = TextUtil.IndexOfCode(code, '.', dotIndex + 1)) > -1)
		{
			if (App.IsCancelled)
				break;

			int nameStart = dotIndex + 1;
			string name = IdentifierReader.ReadIdentifier(code, nameStart);

			if (name.Length != 0 && PropertiesByName.TryGetValue(name, out System.Collections.Generic.List<PropertyEntry> entries))
			{
				foreach (PropertyEntry entry in entries)
				{
					if (entry.OwnerTypeName == ConversionState.Instance.CurrentTypeName)
						continue;

					if (entry.TryProcessQualifiedPropertyUsage(ref code, writer, indent, ref nameStart, output, lines, lineIndex, isPartial))
					{
						dotIndex = nameStart;
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Case-sensitive search over the current type's non-private methods, done only when more types
	/// than Module1.MinMethodTypes have methods.
	/// </summary>
	public bool HasMethod(string name)
	{
		if (MethodsByType.Count > Module1.MinMethodTypes)
        {
			string typeName = ConversionState.Instance.CurrentTypeName;
			if (MethodsByType.TryGetValue(typeName, out List<MethodEntry> entries))
			{
				for (int index = 0; index < entries.Count; index++)
				{
					if (!entries[index].IsPrivate)
					{
						if (entries[index].Name == name)
						{
							return true;
						}
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Inserts the generated handler method at the given index once per type; types with no
	/// handlers, or whose method is already in place, are skipped.
	/// </summary>
	public void EmitHandlerMethod(List<string> lines, int index)
	{
		string typeName = ConversionState.Instance.CurrentTypeName;

		if (!_handlersByType.ContainsKey(typeName))
		{
			return;
		}

		if (_typesWithHandlerMethod.Contains(typeName))
		{
			return;
		}

		HandlerEntry.InsertHandlerMethod(_handlersByType[typeName], lines, index);

		if (!_typesWithHandlerMethod.Contains(typeName))
        {
			_typesWithHandlerMethod.Add(typeName);
        }
	}

	public bool HasHandlerMethod
    {
		get
		{
			if (_typesWithHandlerMethod.Contains(ConversionState.Instance.CurrentTypeName))
				return Module1.HandlerMethodEnabled != 0;

			return false;
		}
	}

	/// <summary>
	/// The statement is trimmed before it is stored, and entries are kept in call order.
	/// </summary>
	public void AddHandler(string statement, ConditionalContext condition)
    {
		string typeName = ConversionState.Instance.CurrentTypeName;

		if (!_handlersByType.ContainsKey(typeName))
		{
			_handlersByType.Add(typeName, new List<HandlerEntry>());
		}

		_handlersByType[typeName].Add(new HandlerEntry(statement.Trim(), condition));
	}

	/// <summary>
	/// Answers true, subject to Module1.HandlerFoundResult, when any stored handler has the same
	/// target text before its separator.
	/// </summary>
	public bool HasHandler(string statement)
	{
		string typeName = ConversionState.Instance.CurrentTypeName;

		if (_handlersByType.TryGetValue(typeName, out List<HandlerEntry> handlers))
        {
			foreach (HandlerEntry handler in handlers)
			{
				if (handler.Matches(statement))
					return Module1.HandlerFoundResult != 0;
			}
		}

		return false;
    }

	/// <summary>
	/// Type names no longer than Module1.MinTypeNameLength never count as having handlers.
	/// </summary>
	public bool HasHandlers
    {
		get
		{
			if (ConversionState.Instance.CurrentTypeName.Length <= Module1.MinTypeNameLength)
				return false;

			return _handlersByType.ContainsKey(ConversionState.Instance.CurrentTypeName);
		}
	}

	/// <summary>
	/// Returns the stored list itself, or null instead of an empty list.
	/// </summary>
	public List<MethodEntry> GetMethods(string typeName)
	{
		if (MethodsByType.Count > Module1.MinMethodLookupTypes)
        {
			if (MethodsByType.TryGetValue(typeName, out List<MethodEntry> entries))
			{
				return entries;
			}
		}

		return null;
	}

	/// <summary>
	/// Collects non-shared, non-overloaded method names; the result is null when the type is
	/// unknown or no entry passes, so entries [shared Foo, Bar] give ["Bar"] and [shared Foo] gives
	/// null.
	/// </summary>
	public List<string> GetMethodNames(string typeName)
	{
		if (MethodsByType.Count > Module1.MinMethodNameTypes)
		{
			if (MethodsByType.TryGetValue(typeName, out List<MethodEntry> entries))
			{
				List<string> names = null;

				for (int index = 0; index < entries.Count; index++)
				{
					if (!entries[index].IsShared && !entries[index].IsOverloaded)
					{
						if (names == null)
						{
							names = new List<string>();
						}

						names.Add(entries[index].Name);
					}
				}

				return names;
			}
		}

		return null;
	}

	public bool IsStrict => CurrentTypeInfo?.IsStrict ?? _strictDefault;

	/// <summary>
	/// Needs a key exactly equal to the name; inside that key, the first local that
	/// NameUtil.Matches accepts supplies the stored spelling, and otherwise the input is returned
	/// unchanged.
	/// </summary>
	public string GetCanonicalLocalName(string name)
	{
		foreach (string key in _localsByName.Keys)
		{
			if (key == name)
			{
				foreach (LocalVariable local in _localsByName[key])
				{
					if (NameUtil.Matches(name, local.Name))
					{
						name = local.Name;
						break;
					}
				}

				break;
			}
		}

		return name;
	}

	/// <summary>
	/// Looks up candidates by the normalized key and lets NameUtil.FindBest choose among them by
	/// name and position; an unknown key gives null.
	/// </summary>
	public LocalVariable FindLocal(string name, int position)
    {
		List<LocalVariable> candidates;

		LocalVariable result = null;

		string key = KeyNormalizer.Normalize(name);

		if (_localsByName.TryGetValue(key, out candidates))
		{
			result = NameUtil.FindBest<LocalVariable>(name, position, candidates);
		}

		return result;
	}

	public bool IsKnownLocal(string name, int position) => IsKnownLocal(name, position, out string _);

	public LocalVariable GetLocal(string name, int position) => FindLocal(name, position);

	/// <summary>
	/// Returns the local's own reference list, or null when no local is found.
	/// </summary>
	public List<VariableReference> GetLocalReferences(string name, int position)
	{
		LocalVariable local = FindLocal(name, position);

		if (local != null)
        {
			return local.References;
        }

		return null;
	}

	/// <summary>
	/// Only ConstructKind.Unsupported produces a diagnostic; other kinds do nothing.
	/// </summary>
	public void ReportConstruct(string name, ConstructKind kind)
	{
		if (kind == ConstructKind.Unsupported)
        {
            Diagnostics.Report(DiagnosticCode.UnsupportedConstruct);
        }
	}

	/// <summary>
	/// Gives null, not an empty list, when the current type has no declarations or too few types
	/// have any.
	/// </summary>
	public List<DeclarationEntry> CurrentDeclarations
	{
		get
		{
			if (_declarationsByType.Count > Module1.MinDeclarationTypes)
            {
    			string typeName = ConversionState.Instance.CurrentTypeName;

    			if (_declarationsByType.ContainsKey(typeName))
    			{
    				return _declarationsByType[typeName];
    			}
            }

    		return null;
        }
    }

	/// <summary>
	/// Properties are checked before methods, so a name used by both reports as a property;
	/// needsConversion is set only for inherited members whose declared type is not intrinsic.
	/// </summary>
	public bool TryGetMemberInfo(string name, out bool found, out bool isMethod, out bool isFunction, out bool hasParamArray, out bool needsConversion)
    {
        // When nothing is found the method returns false, but found keeps the value from
        // Module1.InitialFoundValue.
        found = Module1.InitialFoundValue != 0;
        isMethod =  false;
        isFunction =  false;
        hasParamArray =  false;
        needsConversion =  false;

		PropertyEntry property = FindProperty(name, out bool _, out bool isInherited);

		if (property != null)
		{
			found = true;
			needsConversion = isInherited && !property.DeclaredType.IsIntrinsic;
			return true;
		}

		MethodEntry method = FindMethod(name, true, out bool _, out isInherited);

		if (method != null)
		{
			found = true;
			isMethod = method.IsMethod;
			isFunction = method.IsFunction;
			hasParamArray = method.HasParamArray;
			needsConversion = isInherited && !method.DeclaredType.IsIntrinsic;
			return true;
		}

		return false;
	}

	/// <summary>
	/// Builds the entry directly from its parts, with one flag taken from
	/// Module1.DefaultConstantFlag, and files it like AddConstant.
	/// </summary>
	public void AddConstantEntry(string name, string type, string value, string expression, string comment, bool isPublic, bool isShared, bool isReadOnly, bool isLocal)
	{
		ConstantEntry entry = new ConstantEntry(name, type, value, expression, comment, isPublic, isShared, isReadOnly, Module1.DefaultConstantFlag != 0, isLocal);

		string typeName = ConversionState.Instance.CurrentTypeName;

		if (!_constantsByType.TryGetValue(typeName, out List<ConstantEntry> entries))
		{
			_constantsByType.Add(typeName, new List<ConstantEntry>() { entry });
		}
		else
        {
			entries.Add(entry);
        }
	}

	public bool IsConstantInCurrentType(string name)
	{
		if (_constantsByType.Count > Module1.MinConstantTypes)
        {
			string typeName = ConversionState.Instance.CurrentTypeName;

			if (_constantsByType.TryGetValue(typeName, out List<ConstantEntry> entries))
			{
				return ContainsConstant(name, entries);
			}
        }

		return false;
    }

	/// <summary>
	/// Checks each enclosing type in the order ConversionState gives them and stops at the first
	/// one that holds the name.
	/// </summary>
	public bool IsConstantInEnclosingTypes(string name)
	{
		if (_constantsByType.Count > Module1.MinEnclosingConstantTypes)
        {
			foreach (string typeName in ConversionState.Instance.EnclosingTypeNames)
			{
				if (_constantsByType.TryGetValue(typeName, out List<ConstantEntry> entries))
				{
					if (ContainsConstant(name, entries))
						return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Exact, case-sensitive name match; the first hit returns the flag from
	/// Module1.ConstantFoundResult.
	/// </summary>
	public bool ContainsConstant(string name, List<ConstantEntry> entries)
	{
		foreach (ConstantEntry entry in entries)
        {
			if (entry.Name == name)
				return Module1.ConstantFoundResult != 0;
        }

		return false;
	}

	/// <summary>
	/// Same search, but also hands back the matching entry, or null when there is none.
	/// </summary>
	private bool ContainsConstant(string name, List<ConstantEntry> entries, out ConstantEntry found)
	{
		foreach (ConstantEntry entry in entries)
		{
			if (entry.Name == name)
			{
				found = entry;
				return Module1.ConstantEntryFoundResult != 0; 
			}
		}

		found = null;
		return false;
	}

	#endregion

	#region Private Types

	/// <summary>
	/// One handler statement together with the preprocessor condition it was found under; a missing
	/// condition becomes an empty string so grouping can compare strings.
	/// </summary>
	private sealed class HandlerEntry
    {
        public HandlerEntry(string statement, ConditionalContext condition)
        {
            _statement = statement;
            _condition = condition == null ? "" : condition.Condition;
        }

        /// <summary>
        /// Compares the text before the terminator character in the stored statement with the text
        /// before '=' in the given one, each trimmed at the end; "x.Click = y" gives "x.Click" on
        /// the given side, and a missing separator gives false.
        /// </summary>
        public bool Matches(string statement)
        {
			int ownIndex = _statement.IndexOf((char)Module1.HandlerNameTerminator);
			int otherIndex = statement.IndexOf('=');

			if (ownIndex > -1 && otherIndex > -1)
			{
				return _statement.Substring(0, ownIndex).TrimEnd() == statement.Substring(0, otherIndex).TrimEnd();
			}

			return false;
		}

		/// <summary>
		/// Inserts a private void method starting at index and moves one position forward per line
		/// so the lines come out in order; neighbouring handlers with the same condition share a
		/// block, so conditions "", "A", "A", "B" give s1, #if A, s2, s3, #endif, #if B, s4,
		/// #endif.
		/// </summary>
		public static void InsertHandlerMethod(List<HandlerEntry> handlers, List<string> lines, int index)
		{
			// The method sits one indent level deeper than the current indentation, and its
			// statements one level deeper again; directives get no indentation.
			string indent = ConversionState.Instance.Indentation + CodeText.Indent;
			int position = index;

			lines.Insert(position, indent + CSharpSyntax.PrivateModifier + " " + CSharpSyntax.VoidKeyword + " " + CodeText.HandlerMethodName + "()");

			position++;
			lines.Insert(position, indent + "{");

			string condition = "";
			foreach (HandlerEntry handler in handlers)
			{
				if (handler._condition != condition)
				{
					if (condition.Length > 0)
					{
						position++;
						lines.Insert(position, "#endif");
					}

					if (handler._condition.Length > 0)
					{
						position++;
						lines.Insert(position, "#if " + handler._condition);
					}
				}

				condition = handler._condition;

				position++;
				lines.Insert(position, indent + CodeText.Indent + handler._statement);
			}

			// Closes the block left open by the last conditional handler.
			if (condition.Length > 0)
			{
				position++;
				lines.Insert(position, "#endif");
			}

			position++;
			lines.Insert(position, indent + CSharpSyntax.MethodEnd);

			position++;
			lines.Insert(position, "");
		}

		private readonly string _statement;
		private readonly string _condition;
    }

	#endregion
}
