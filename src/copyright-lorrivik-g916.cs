/*
 * Ties together the program's shared subsystems and supplies small helpers they use. ProgramState
 * sends reset, persist, cache-clearing and trace calls out to each subsystem in turn. SymbolCache
 * answers name lookups from the ProjectSymbols singleton before ReferenceSymbols. It also rewrites
 * ProjectSymbols entries using the prefix and suffix from ConverterOptions.Instance.
 * CollectionCopier supplies null-tolerant copies, which RenameMembers uses before iterating.
 * QuoteCounter, SourceFile and ReferencedTypeInfo are standalone helpers and data holders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Mono.Cecil;

public static class ProgramState
{
	/// <summary>
	/// Resets each subsystem called below in sequence, including deleting the conversion record
	/// file, so a new session starts from empty state.
	/// </summary>
	public static void ResetAll()
	{
		App.Reset();
		ConversionRecorder.DeleteRecordFile();
		ProjectSymbols.Instance.Reset();
		ConversionLog.Clear();
		IssueList.ClearAll();
		TypeMap.Reset();
		NameMap.Reset();
		MainWindow.Instance.ResetDisplay();
		ProgressTracker.Restart();
		SourceProject.Reset();
		UserOptions.Reset();
		SessionState.ResetState();
		ImportList.Reset();
	}

	/// <summary>
	/// Writes state for the target project, source project, user options and session; unlike
	/// ResetAll it touches neither symbol tables nor the display.
	/// </summary>
	public static void PersistAll()
	{
		TargetProject.PersistState();
		SourceProject.PersistState();
		UserOptions.PersistSettings();
		SessionState.PersistState();
	}

	/// <summary>
	/// Empties lookup tables, for SymbolCache its two lookup dictionaries, while ReleaseCaches
	/// below works on the member and type indexes and both symbol singletons.
	/// </summary>
	internal static void ClearCaches()
	{
		ProjectSymbols.Instance.ClearCaches();
		SymbolCache.ClearCaches();
		ReferenceSymbols.Instance.ClearCaches();
	}

	internal static void ReleaseCaches()
	{
		MemberIndex.ReleaseCaches();
		TypeIndex.ReleaseCaches();
		ProjectSymbols.Instance.ReleaseCaches();
		ReferenceSymbols.Instance.ReleaseCaches();
	}

	/// <summary>
	/// The buffer and position arguments are never read; like the other Trace methods this only
	/// records a DebugTrace mark.
	/// </summary>
	internal static void TraceBuffer(StringBuilder buffer, int position = -1)
	{
		DebugTrace.Mark();
	}

	internal static void TraceStart()
	{
		DebugTrace.Mark();
	}

	/// <summary>
	/// The only trace hook with an effect beyond the mark: it also runs the project symbol
	/// consistency check.
	/// </summary>
	internal static void TraceCheck()
	{
		DebugTrace.Mark();
		ProjectSymbols.Instance.CheckConsistency();
	}

	internal static void TraceEnd()
	{
		DebugTrace.Mark();
	}

	internal static void TraceStep()
	{
		DebugTrace.Mark();
	}
}

internal static class CollectionCopier
{
	/// <summary>
	/// Preserves stack order: ToArray lists items top first, so walking it backwards pushes the
	/// bottom first; for pushes 1,2,3, ToArray gives [3,2,1], the loop pushes 1,2,3 and 3 ends on
	/// top again. A null source gives null, a Count not above Module1.ra gives an empty stack, and
	/// a null elementCopier pushes the same references.
	/// </summary>
	public static Stack<T> Copy<T>(this Stack<T> source, Func<T, T> elementCopier)
	{
		if (source == null)
		{
			return null;
		}

		Stack<T> copy = new Stack<T>();

		if (source.Count <= Module1.ra)
		{
			return copy;
		}

		T[] items = source.ToArray();
		for (int index = items.Length - 1; index >= 0; index--)
		{
			if (elementCopier == null)
			{
				copy.Push(items[index]);
			}
			else
			{
				copy.Push(elementCopier.Invoke(items[index]));
			}
		}

		return copy;
	}

	public static List<T> Copy<T>(this List<T> source, Func<T, T> elementCopier)
	{
		if (source == null)
		{
			return null;
		}

		// With no copier the copy is shallow: a new list holding the same element references.
		if (elementCopier == null)
		{
			return new List<T>(source);
		}

		List<T> copy = new List<T>();
		for (int index = Module1.rb; index < source.Count; index++)
		{
			copy.Add(elementCopier.Invoke(source[index]));
		}

		return copy;
	}

	public static HashSet<T> Copy<T>(this HashSet<T> source, Func<T, T> elementCopier)
	{
		if (source == null)
		{
			return null;
		}

		if (elementCopier == null)
		{
			return new HashSet<T>(source);
		}

		// If the copier maps two items to equal values, HashSet.Add ignores the second, so the
		// copy can be smaller than the source.
		HashSet<T> copy = new HashSet<T>();
		foreach (T item in source)
		{
			copy.Add(elementCopier.Invoke(item));
		}

		return copy;
	}

	/// <summary>
	/// Shallow copy; values are shared with the source.
	/// </summary>
	public static Dictionary<TKey, TValue> Copy<TKey, TValue>(this Dictionary<TKey, TValue> source)
	{
		if (source == null)
		{
			return null;
		}

		return new Dictionary<TKey, TValue>(source);
	}

	public static Dictionary<TKey, TValue> Copy<TKey, TValue>(this Dictionary<TKey, TValue> source, Func<TValue, TValue> valueCopier)
	{
		if (source == null)
		{
			return null;
		}

		if (valueCopier == null)
		{
			return new Dictionary<TKey, TValue>(source);
		}

		// Keys come straight from the source dictionary and are already unique, so Add cannot meet
		// a duplicate here.
		Dictionary<TKey, TValue> copy = new Dictionary<TKey, TValue>();
		foreach (TKey key in source.Keys)
		{
			copy.Add(key, valueCopier.Invoke(source[key]));
		}

		return copy;
	}

	public static Dictionary<TKey, TValue> Copy<TKey, TValue>(this Dictionary<TKey, TValue> source, Func<TKey, TKey> keyCopier, Func<TValue, TValue> valueCopier)
	{
		if (source == null)
		{
			return null;
		}

		// keyCopier is applied only when valueCopier is non-null; otherwise keys and values are
		// copied as they are.
		if (valueCopier == null)
		{
			return new Dictionary<TKey, TValue>(source);
		}

		Dictionary<TKey, TValue> copy = new Dictionary<TKey, TValue>();
		foreach (TKey key in source.Keys)
		{
			// Add throws ArgumentException if keyCopier maps two source keys to equal keys.
			copy.Add(keyCopier.Invoke(key), valueCopier.Invoke(source[key]));
		}

		return copy;
	}
}

internal static class QuoteCounter
{
	/// <summary>
	/// Returns the length of the longest run of consecutive double quotes, or Module1.re if that is
	/// larger; for the text a""b"""c the runs are 2 and 3, giving 3 unless the start value exceeds
	/// it.
	/// </summary>
	public static int LongestQuoteRun(string text)
	{
		int longest = Module1.re;
		int index = -1;

		while ((index = text.IndexOf('"', index + 1)) > -1)
		{
			int run = 1;
			// Advancing index with the run makes the next IndexOf start after it, so three
			// adjacent quotes count once as 3 rather than again as 2 and 1.
			for (int position = index + 1; position < text.Length && text[position] == '"'; position++)
			{
				index++;
				run++;
			}

			if (run > longest)
			{
				longest = run;
			}
		}

		return longest;
	}
}

public static partial class ConversionRecorder
{
	private const int MaxRecordedLines = 100;
	private static string recordFolder;
	private static string currentFile;
	private static readonly List<string> recordedSteps;
	private static int parsedLineCount;
	private static readonly List<string> lastParsedLines;
	private static string lastLine;
	private const string ConversionProcessKey = "record_conversion_process";
	private const string LastLinesParsedKey = "record_last_lines_parsed";

	/// <summary>
	/// Called by ProgramState.ResetAll; removes the file at RecordFilePath only when it exists.
	/// </summary>
	public static void DeleteRecordFile()
	{
		if (File.Exists(RecordFilePath))
		{
			File.Delete(RecordFilePath);
		}
	}
}

internal sealed class SourceFile
{
	public readonly Encoding FileEncoding;
	public readonly string FilePath;
	public readonly string FileName;
	public readonly string TargetPath;
	/// <summary>
	/// Text is the only member that can change after construction, through SetText; paths, name and
	/// encoding stay fixed.
	/// </summary>
	public string Text { get; private set; }

	public SourceFile(string text, Encoding fileEncoding, string filePath, string targetPath)
	{
		FileEncoding = fileEncoding;
		FilePath = filePath;
		// FileName is the last path segment, so dir/Form1.vb gives Form1.vb.
		FileName = Path.GetFileName(filePath);
		Text = text;
		TargetPath = targetPath;
	}

	public void SetText(string text)
	{
		Text = text;
	}
}

internal static partial class SymbolCache
{
	private static readonly HashSet<string> knownNames;
	private static readonly HashSet<string> reservedNames;
	private static readonly Dictionary<string, bool> projectLookups;
	private static readonly Dictionary<string, bool> referenceLookups;

	public static void ClearCaches()
	{
		projectLookups.Clear();
		referenceLookups.Clear();
	}

	/// <summary>
	/// ProjectSymbols is consulted first and ReferenceSymbols only on a miss there, so a name known
	/// to both takes the project value; a miss in both sets value to false and returns false.
	/// </summary>
	public static bool TryLookup(string name, out bool value)
	{
		bool projectValue;
		if (ProjectSymbols.Instance.TryLookup(name, out projectValue))
		{
			value = projectValue;
			return Module1.ru != 0;
		}

		bool referenceValue;
		if (ReferenceSymbols.Instance.TryLookup(name, out referenceValue))
		{
			value = referenceValue;
			return true;
		}

		value = false;
		return false;
	}

	public static bool IsReserved(string name)
	{
		return reservedNames.Contains(name);
	}

	public static bool IsKnown(string name)
	{
		return knownNames.Contains(name);
	}

	public static void RenameMembers(string name, string newName, int number)
	{
		// Iterating a shallow copy keeps the loop valid even if Rename changes the list
		// FindMembers returned; a null result copies to null and renames nothing.
		List<MemberEntry> members = CollectionCopier.Copy<MemberEntry>(FindMembers(name, number), (Func<MemberEntry, MemberEntry>)null);

		if (members != null)
		{
			foreach (MemberEntry member in members)
			{
				member.Rename(newName);
			}
		}
	}

	/// <summary>
	/// Stops early when there is no current entry, its Kind differs from Module1.sc, or it already
	/// has newName; newName is used only in that check.
	/// </summary>
	public static void UpdateCurrentEntry(string name, string newName, string numberText)
	{
		TypeEntry current = ProjectSymbols.Instance.CurrentEntry;

		if (current == null)
		{
			return;
		}

		if ((int)current.Kind != Module1.sc)
		{
			return;
		}

		if (current.Name == newName)
		{
			return;
		}

		int number;
		// An empty numberText means number 0, so FindEntry then looks up name with number 0.
		if (numberText.Length > 0)
		{
			number = NumberParser.Parse(numberText);
		}
		else
		{
			number = 0;
		}

		TypeEntry entry = ProjectSymbols.Instance.FindEntry(name, number);

		if (entry == null)
		{
			return;
		}

		string suffix = ConverterOptions.Instance.Suffix;
		string prefix = ConverterOptions.Instance.Prefix;
		// The entry found for name is first updated with the current entry's name and the
		// configured prefix and suffix, then a new entry is added under the same key pointing at
		// the current entry's name and index.
		ProjectSymbols.Instance.UpdateEntry(entry.Key, suffix, prefix, current.Name);
		ProjectSymbols.Instance.AddEntry(entry.Key, null, current.Name, current.Index, prefix, suffix);
	}

	public static void RegisterRelatedEntries(TypeEntry entry)
	{
		if (entry == null)
		{
			return;
		}

		// Entries whose Kind equals Module1.sd register nothing.
		if ((int)entry.Kind == Module1.sd)
		{
			return;
		}

		// first lets only the first related entry pass its Notes to AddEntry; every later one is
		// added with null notes, so notes are attached once per call.
		bool first = true;

		foreach (TypeEntry related in ProjectSymbols.Instance.GetRelatedEntries(entry))
		{
			List<string> notes;

			if (first)
			{
				notes = related.Notes;
				first = false;
			}
			else
			{
				notes = null;
			}

			ProjectSymbols.Instance.AddEntry(related.Key, notes, entry.Name, entry.Index, ConverterOptions.Instance.Prefix, ConverterOptions.Instance.Suffix);
		}
	}
}

/// <summary>
/// Holds Mono.Cecil data for a referenced type; the readonly fields fix the references, but
/// GenericParameters and Methods are stored as passed, not copied, so their contents can still
/// change.
/// </summary>
internal sealed class ReferencedTypeInfo
{
	public readonly string Name;
	public readonly string Namespace;
	public readonly int Index;
	public readonly Mono.Collections.Generic.Collection<GenericParameter> GenericParameters;
	public readonly bool IsSpecial;
	public readonly MethodDefinition[] Methods;

	public ReferencedTypeInfo(string name, string typeNamespace, int index, Mono.Collections.Generic.Collection<GenericParameter> genericParameters, MethodDefinition[] methods, bool isSpecial)
	{
		Name = name;
		Namespace = typeNamespace;
		Index = index;
		GenericParameters = genericParameters;
		Methods = methods;
		IsSpecial = isSpecial;
	}
}
