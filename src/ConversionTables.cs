/*
 * Declares the static state of a class: string-keyed maps whose values are LookupEntry or
 * MappingEntry, ordered string lists, string sets, a list of ListEntry values, a flag and a char
 * array. Every field is static, so one copy is shared by all callers for the life of the
 * application domain. The collections with initializers are created empty when the type is first
 * initialized. Readonly keeps each field's reference fixed, but the contents can still be added
 * to, changed or cleared.
 */
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

internal static partial class ConversionTables
{
    /// <summary>
    /// Each map uses the default string comparer, so keys match ordinally and case-sensitively.
    /// Dictionary.Add with a key already present throws ArgumentException, while assigning through
    /// the indexer overwrites the old entry.
    /// </summary>
    private static readonly Dictionary<string, LookupEntry> _entryMap1 =
        new Dictionary<string, LookupEntry>();

    private static readonly Dictionary<string, LookupEntry> _entryMap2 =
        new Dictionary<string, LookupEntry>();

    private static readonly Dictionary<string, LookupEntry> _entryMap3 =
        new Dictionary<string, LookupEntry>();

    private static readonly Dictionary<string, LookupEntry> _entryMap4 =
        new Dictionary<string, LookupEntry>();

    private static readonly Dictionary<string, LookupEntry> _entryMap5 =
        new Dictionary<string, LookupEntry>();

    private static readonly Dictionary<string, LookupEntry> _entryMap6 =
        new Dictionary<string, LookupEntry>();

    private static readonly Dictionary<string, LookupEntry> _entryMap7 =
        new Dictionary<string, LookupEntry>();

    private static readonly Dictionary<string, LookupEntry> _entryMap8 =
        new Dictionary<string, LookupEntry>();

    /// <summary>
    /// Lists keep insertion order and allow duplicates, unlike the HashSet fields below.
    /// </summary>
    private static readonly List<string> _nameList1 = new List<string>();
    private static readonly List<ListEntry> _listEntries = new List<ListEntry>();
    private static readonly List<string> _nameList2 = new List<string>();

    private static readonly List<string> _nameList3 =
        new List<string>();

    private static readonly List<string> _nameList4 = new List<string>();
    private static readonly List<string> _nameList5 = new List<string>();
    private static readonly List<string> _nameList6 = new List<string>();

    /// <summary>
    /// HashSet.Add returns false instead of throwing on a repeated name, and Contains compares
    /// ordinally and case-sensitively.
    /// </summary>
    private static readonly HashSet<string> _nameSet1 =
        new HashSet<string>();

    private static readonly HashSet<string> _nameSet2 =
        new HashSet<string>();

    private static readonly HashSet<string> _nameSet3 =
        new HashSet<string>();

    private static readonly HashSet<string> _nameSet4 =
        new HashSet<string>();

    private static readonly HashSet<string> _nameSet5 =
        new HashSet<string>();

    private static readonly HashSet<string> _nameSet6 =
        new HashSet<string>();

    private static readonly Dictionary<string, LookupEntry> _entryMap9 =
        new Dictionary<string, LookupEntry>();

    private static readonly Dictionary<string, MappingEntry> _mappingMap1 =
        new Dictionary<string, MappingEntry>();

    private static readonly Dictionary<string, MappingEntry> _mappingMap2 =
        new Dictionary<string, MappingEntry>();

    private static readonly Dictionary<string, MappingEntry> _mappingMap3 =
        new Dictionary<string, MappingEntry>();

    private static readonly Dictionary<string, MappingEntry> _mappingMap4 =
        new Dictionary<string, MappingEntry>();

    /// <summary>
    /// Starts as false, the default for a static bool. It is not readonly, so any member of the
    /// class may change it after type initialization.
    /// </summary>
    private static bool _initialized;
    /// <summary>
    /// These readonly fields have no initializer, so they stay null unless the static constructor
    /// assigns them. Nothing may reassign them after type initialization.
    /// </summary>
    private static readonly Dictionary<string, LookupEntry> _entryMap10;
    private static readonly List<string> _wordList1;
    private static readonly List<string> _wordList2;
    private static readonly List<string> _wordList3;
    private static readonly List<string> _wordList4;
    private static readonly List<string> _wordList5;
    private static readonly List<string> _wordList6;
    private static readonly List<string> _wordList7;
    private static readonly List<string> _wordList8;
    private static readonly List<string> _wordList9;
    private static readonly List<string> _wordList10;
    private static readonly List<string> _wordList11;
    /// <summary>
    /// Readonly fixes only the array reference; the array's elements stay writable.
    /// </summary>
    private static readonly char[] _characters;
}
