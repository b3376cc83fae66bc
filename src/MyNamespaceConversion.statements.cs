using System.Collections.Generic;
using System.Text;

// The helper names MyNamespaceConversion calls, joined to the program's classes.

internal static partial class StringFunctions
{
	/// <summary>The line break the converter writes between lines.</summary>
	public const string NewLine = StringAndCharUtilities.LineBreak;

	public static int IndexOfWord(string text, string word, int start, bool partial, bool caseSensitive) { return StringAndCharUtilities.FindNonComment(text, word, start, partial, caseSensitive); }
	public static int IndexOfText(string text, string find, int start, bool partial, bool caseSensitive) { return StringAndCharUtilities.FindNonComment(text, find, start, partial, caseSensitive); }
	public static void ReplaceWord(ref string text, string find, string replacement, bool replaceAll, bool partial, bool caseSensitive) { StringAndCharUtilities.Replace(ref text, find, replacement, replaceAll, partial, caseSensitive); }
	public static void ReplaceText(ref string text, string find, string replacement, bool replaceAll, bool partial, bool caseSensitive) { StringAndCharUtilities.Replace(ref text, find, replacement, replaceAll, partial, caseSensitive); }
	public static void ReplaceAt(ref string text, int index, int length, string replacement) { StringAndCharUtilities.Replace(ref text, index, length, replacement); }
	public static string[] SplitOutsideBrackets(string text, char separator, bool caseSensitive) { return StringAndCharUtilities.Split(text, separator, caseSensitive); }
	public static string GetLeadingWhitespace(string text) { return StringAndCharUtilities.GetIndentation(text); }
}

/// <summary>Conversion notes as MyNamespaceConversion raises them (through Messages).</summary>
internal static partial class NoteWriter
{
	private static ConversionNote lastNote;

	/// <summary>Raises the note for the line being converted.</summary>
	public static void AddNote(ConversionNote note)
	{
		Messages.Add(note);
		lastNote = note;
	}

	/// <summary>Writes the note into the output at once.</summary>
	public static void AppendNote(StringBuilder output, ConversionNote note)
	{
		Messages.AppendNow(output, note);
	}

	/// <summary>The text of the note raised last, without the comment marker.</summary>
	public static string LastNote
	{
		get { return Messages.CommentText(lastNote).Substring(App._g8.Length); }
	}
}

/// <summary>Lines of the code being converted, as MyNamespaceConversion reads and writes them.</summary>
internal static partial class LineFunctions
{
	/// <summary>The line as a comment of the converted code.</summary>
	public static string CommentOut(string line) { return CommentUtils.CommentOut(line); }

	/// <summary>The index of the first code line at or after index (not blank, comment or directive), or -1.</summary>
	public static int GetNextCodeLineIndex(List<string> lines, int index) { return LineScanner.NextCodeLine(lines, index, true); }
}

/// <summary>The names MyNamespaceConversion looks at in My references.</summary>
internal static partial class MyNamespaceHelpers
{
	/// <summary>The member of System.Media.SystemSounds a sound argument names ("SystemSounds.Beep" gives "Beep").</summary>
	public static string GetSystemSoundName(string soundArgument)
	{
		return Identifiers.GetTrailingIdentifier(soundArgument.Trim());
	}

	/// <summary>
	/// True when the name at position is not qualified by the code: no qualifier, or only the
	/// "Properties." the conversion writes before a settings reference.
	/// </summary>
	public static bool IsUnqualifiedReference(string line, int position)
	{
		return !IdentifierHelper.IsQualified(line, position) || _g1036.Copyright_LorriVik_g1095(line, position) == "Properties";
	}
}

/// <summary>
/// The resource files whose classes Visual Basic generates in the My.Resources namespace (by
/// name): references to them become references to the C# Properties resources.
/// </summary>
internal static partial class ResourceFiles
{
	public static readonly List<string> FileNames = new List<string>();
}

internal static partial class _g627
{
	/// <summary>Records that the converted code needs a helper class (HelperClassManager.MarkNeeded).</summary>
	public static void AddHelper(ProgrammerHelper helper) { HelperClassManager.MarkNeeded(helper); }
}

static partial class BasicStatementConverter
{
	/// <summary>A default-member access written as a call, as an indexer (ConvertIndexerCall).</summary>
	public static void ConvertToMethodCall(ref string line, string name, ref int startIndex, ref int endIndex, int maximumArguments, int minimumArguments, string defaultMember, bool skipSelfReference, bool preserveCase, bool unusedOption, bool allowExtraArguments, bool keepDefaultMember)
	{
		ConvertIndexerCall(ref line, name, ref startIndex, ref endIndex, maximumArguments, minimumArguments, defaultMember, skipSelfReference, preserveCase, unusedOption, allowExtraArguments, keepDefaultMember);
	}
}

internal static partial class BlockFinder
{
	/// <summary>The line that ends the block (keyword, e.g. "End Namespace") from startIndex on (Find).</summary>
	public static bool FindBlockEnd(List<string> lines, string keyword, Scope scope, int startIndex, bool exactMatch, bool matchAtStart, out int index, string excludedKeyword)
	{
		return Find(lines, keyword, scope, startIndex, exactMatch, matchAtStart, out index, excludedKeyword);
	}
}

internal static partial class TypeLookup
{
	/// <summary>True when the code being converted declares the type.</summary>
	public static bool TypeExists(string typeName)
	{
		TypeDetail detail;
		return TypeRegistry.TryGetType(typeName, out detail);
	}

	public static bool IsDefined(string typeName) { return TypeExists(typeName); }
}

internal sealed partial class ProjectContext
{
	/// <summary>The namespaces the conversion writes for the project that the source does not declare (Properties, for its settings class).</summary>
	public readonly List<string> AddedNamespaces = new List<string>();

	public void AddNamespace(string name)
	{
		if (!AddedNamespaces.Contains(name))
			AddedNamespaces.Add(name);
	}
}

internal static partial class VbKeywords
{
	public const string EndClass = "End Class";
}

namespace Options
{
	internal static partial class ConversionOptions
	{
		/// <summary>The project being converted is a WPF project.</summary>
		public static bool IsWpfProject => _g2973.Current._g2980;
	}
}
