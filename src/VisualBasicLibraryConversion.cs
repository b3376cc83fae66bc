/*
 * Recognises members of the Microsoft.VisualBasic library in lines of converted source and
 * rewrites them. Bare or partly qualified names are given their full library path, and library
 * calls are replaced with System, System.IO, Windows Forms or helper-class code. The static
 * constructor builds fixed tables of functions, properties, constants, types, sub-namespaces and
 * enums. The Is* lookups check those tables and remember their answers in hash sets and a
 * dictionary, which last until ClearCaches drops the negative ones. The Convert* methods match
 * only full paths such as Microsoft.VisualBasic.Conversion.Hex(, the form the Qualify* methods
 * write, so a line is expected to be qualified before it is converted. All state is static and
 * shared by every caller.
 */
using System;
using System.Collections.Generic;

internal static class VisualBasicLibraryConversion
{
	/// <summary>
	/// Set only by RegisterImport and cleared by ResetImports and the static constructor. While it
	/// is true, ConvertFileSystemCalls also rewrites bare member names such as CombinePath or
	/// FileExists, and bare OpenTextFileReader and OpenTextFileWriter calls.
	/// </summary>
	private static bool isFileSystemImported;

	/// <summary>
	/// The namespace must equal the string exactly, with ordinal case. Any other import, including
	/// a shorter one such as Microsoft.VisualBasic.FileIO, leaves the flag as it was, so a flag set
	/// by an earlier import stays set until ResetImports.
	/// </summary>
	public static void RegisterImport(string importedNamespace)
	{
	if (importedNamespace == "Microsoft.VisualBasic.FileIO.FileSystem")
	{
		isFileSystemImported = true;
	}
	}
	/// <summary>
	/// Clears the import flag only; the lookup caches and the tables built by InitializeLists are
	/// left as they are.
	/// </summary>
	public static void ResetImports()
	{
	isFileSystemImported = false;
	}
	/// <summary>
	/// One table entry: the bare member name, its module inside Microsoft.VisualBasic and, for
	/// functions and properties, a MemberDescriptor that the Qualify methods hand to
	/// MemberReferenceMatcher.IsExcludedOccurrence.
	/// </summary>
	private class LibraryMember
	{
		public string Name;
		/// <summary>
		/// Built as Microsoft.VisualBasic plus a period plus Module; for module Strings it is
		/// Microsoft.VisualBasic.Strings, the path the Qualify methods write in front of a bare
		/// name and compare an existing qualifier against.
		/// </summary>
		public string QualifiedModule;
		public string Module;
		public MemberDescriptor Signature;
		/// <summary>
		/// True only when the first constructor got maxArguments 0, as for Beep, Command, FreeFile,
		/// Reset or the properties; the second constructor leaves it false.
		/// </summary>
		public bool HasNoArguments;

		/// <summary>
		/// Used for functions and properties. The descriptor gets returnsValue, false, isProperty,
		/// whether maxArguments is above 0, then maxArguments and minArguments in that order, then
		/// false and true. Mid, built with 3 and 2, gets true for the third flag and the counts 3
		/// and 2.
		/// </summary>
		public LibraryMember(string name, string module, int maxArguments, int minArguments, bool returnsValue, bool isProperty)
		{
			Name = name;
			QualifiedModule = "Microsoft.VisualBasic." + module;
			Module = module;
			HasNoArguments = maxArguments == 0;
			Signature = new MemberDescriptor(returnsValue, false, isProperty, (maxArguments > 0), maxArguments, minArguments, false, true);
		}

		/// <summary>
		/// Used for constants: Signature stays null, which matches the null descriptor
		/// QualifyConstants passes to the exclusion check, and HasNoArguments stays false.
		/// </summary>
		public LibraryMember(string name, string module)
		{
			Name = name;
			QualifiedModule = "Microsoft.VisualBasic." + module;
			Module = module;
		}
	}

	/// <summary>
	/// Every collection must exist before InitializeLists runs, because that method only calls Add
	/// on them. The field declarations further down carry no initializers, so this constructor is
	/// the only place the collections are created. It runs once, before the first use of any static
	/// member.
	/// </summary>
	static VisualBasicLibraryConversion()
	{
	isFileSystemImported = false;
	libraryFunctions = new List<LibraryMember>();
	libraryConstants = new List<LibraryMember>();
	libraryProperties = new List<LibraryMember>();
	libraryTypes = new List<string>();
	subNamespaces = new List<string>();
	libraryEnums = new List<string>();
	fileIOEnums = new List<string>();
	applicationServicesEnums = new List<string>();
	loggingEnums = new List<string>();
	knownConstants = new HashSet<string>();
	knownNonConstants = new HashSet<string>();
	knownEnumMembers = new HashSet<string>();
	knownNonEnumMembers = new HashSet<string>();
	enumNameCache = new Dictionary<string, string>();
	knownNonEnums = new HashSet<string>();
	InitializeLists();
	}

	/// <summary>
	/// Empties only the three negative caches. Names already in knownConstants, knownEnumMembers or
	/// enumNameCache stay found, while a name once rejected is looked up again on its next query.
	/// </summary>
	public static void ClearCaches()
	{
	knownNonConstants.Clear();
	knownNonEnums.Clear();
	knownNonEnumMembers.Clear();
	}

	/// <summary>
	/// Filled once by InitializeLists and not changed afterwards. QualifyFunctions walks this list
	/// in table order, rewriting every occurrence of one name before moving to the next.
	/// </summary>
	private static List<LibraryMember> libraryFunctions;
	/// <summary>
	/// Compared by exact Name in IsLibraryConstant and scanned for in QualifyConstants. Entries are
	/// built with the short constructor, so they have no descriptor.
	/// </summary>
	private static List<LibraryMember> libraryConstants;
	private static List<LibraryMember> libraryProperties;
	/// <summary>
	/// Type names, each attribute listed with and without the Attribute suffix; QualifyLibraryTypes
	/// prefixes them when they appear bare.
	/// </summary>
	private static List<string> libraryTypes;
	/// <summary>
	/// Sub-namespace names that QualifySubNamespaces prefixes with Microsoft.VisualBasic. when they
	/// appear unqualified.
	/// </summary>
	private static List<string> subNamespaces;
	/// <summary>
	/// IsLibraryEnumMember and IsLibraryEnum always search the four enum lists in the same order,
	/// this one first and loggingEnums last, so the first list holding a name decides the answer.
	/// Only this list is used by QualifyEnums.
	/// </summary>
	private static List<string> libraryEnums;
	private static List<string> fileIOEnums;
	private static List<string> applicationServicesEnums;
	private static List<string> loggingEnums;
	/// <summary>
	/// Each pair of positive and negative caches is keyed by the exact string passed in, so names
	/// differing in case or qualification are cached apart. Because the negative set is checked
	/// before the positive one and each lookup adds to only one of them, a name sits in at most one
	/// set of a pair.
	/// </summary>
	private static HashSet<string> knownConstants;
	private static HashSet<string> knownNonConstants;
	private static HashSet<string> knownEnumMembers;
	private static HashSet<string> knownNonEnumMembers;

	/// <summary>
	/// Answers from the caches first, then scans libraryConstants. A bare name such as vbCrLf
	/// matches only by exact, case-sensitive equality with Name. The result is cached either way,
	/// and an empty name ends in knownNonConstants. name must not be null: the first pass of the
	/// scan calls name.IndexOf, which throws NullReferenceException.
	/// </summary>
	public static bool IsLibraryConstant(string name)
	{
		if (knownNonConstants.Contains(name))
		{
			return false;
		}
		if (knownConstants.Contains(name))
		{
			return true;
		}

		// The table is walked in order and the first matching entry ends the scan; the scan is
		// never empty, since InitializeLists adds over a hundred constants.
		foreach (LibraryMember constant in libraryConstants)
		{
			if (constant.Name == name)
			{
				knownConstants.Add(name);
				return true;
			}
			// A dotted name is also compared with the full path, such as
			// Microsoft.VisualBasic.Constants.vbCrLf. It is then passed to _g1444._g1449 with that
			// path and a period plus the name, which for Constants.vbCrLf is .Constants.vbCrLf.
			// These tests only run for names that contain a period.
			if (name.IndexOf('.') > -1)
			{
				if (constant.QualifiedModule + "." + constant.Name == name || _g1444._g1449(constant.QualifiedModule + "." + constant.Name, "." + name))
				{
					knownConstants.Add(name);
					return true;
				}
			}
		}

		knownNonConstants.Add(name);

		return false;
	}

	/// <summary>
	/// Maps each name that IsLibraryEnum accepted to the bare enum name it resolved to.
	/// knownNonEnums below holds the names it rejected, and ClearCaches empties only that set.
	/// </summary>
	private static Dictionary<string, string> enumNameCache;
	private static HashSet<string> knownNonEnums;

	/// <summary>
	/// Requires a period, since a member is written with the enum name in front of it. A bare name
	/// returns false without touching either cache.
	/// </summary>
	public static bool IsLibraryEnumMember(string name)
	{
		if (name.IndexOf('.') == -1)
		{
			return false;
		}
		// Cache hits answer at once, the negative set first. After ClearCaches, previously
		// rejected names go through the full test again.
		if (knownNonEnumMembers.Contains(name))
		{
			return false;
		}
		if (knownEnumMembers.Contains(name))
		{
			return true;
		}
		// A name that the outside test in this if rejects is stored as negative without scanning
		// any list.
		if (Copyright_LorriVik_g645._g649(name) == false)
		{
			knownNonEnumMembers.Add(name);
			return false;
		}

		// Each enum name plus a trailing period, such as TriState., is looked for in name through
		// the _g1454 search, and a result above -1 counts as a hit. Because of the period, the
		// enum name must be followed at once by a period. For example, text holding only a longer
		// word that begins with TriState gives no hit from that entry. The four lists are tried in
		// their fixed order, and the first hit caches the name as positive.
		for (int index = 0; index < libraryEnums.Count; index++)
		{
			if (_g1454.Copyright_LorriVik_g1490(name, libraryEnums[index] + ".", 0, false, false) > -1)
			{
				knownEnumMembers.Add(name);
				return true;
			}
		}

		for (int index = 0; index < fileIOEnums.Count; index++)
		{
			if (_g1454.Copyright_LorriVik_g1490(name, fileIOEnums[index] + ".", 0, false, false) > -1)
			{
				knownEnumMembers.Add(name);
				return true;
			}
		}

		for (int index = 0; index < applicationServicesEnums.Count; index++)
		{
			if (_g1454.Copyright_LorriVik_g1490(name, applicationServicesEnums[index] + ".", 0, false, false) > -1)
			{
				knownEnumMembers.Add(name);
				return true;
			}
		}

		for (int index = 0; index < loggingEnums.Count; index++)
		{
			if (_g1454.Copyright_LorriVik_g1490(name, loggingEnums[index] + ".", 0, false, false) > -1)
			{
				knownEnumMembers.Add(name);
				return true;
			}
		}

		knownNonEnumMembers.Add(name);
		return false;
	}

	/// <summary>
	/// Returns true only for the exact spellings listed. Each name is accepted bare, after
	/// Constants. and after Microsoft.VisualBasic.Constants., and matching is case-sensitive. A
	/// lower-case vbarray, or VisualBasic.Constants.vbArray, returns false, as do plain constants
	/// such as vbCrLf or vbOK that fall to default.
	/// </summary>
	public static bool IsEnumValuedConstant(string name)
	{
		// Every listed spelling contains vb, so a name for which _g1444._g1451 returns -1 for that
		// text skips the switch and returns false.
		if (_g1444._g1451(name, "vb") == -1)
		{
			return false;
		}

		switch (name)
		{
			// The five case groups all return true and are split only for reading. A new constant
			// must be added in all three spellings to be recognised in each form.
			case "vbArray":
			case "Constants.vbArray":
			case "Microsoft.VisualBasic.Constants.vbArray":
			case "vbBoolean":
			case "Constants.vbBoolean":
			case "Microsoft.VisualBasic.Constants.vbBoolean":
			case "vbByte":
			case "Constants.vbByte":
			case "Microsoft.VisualBasic.Constants.vbByte":
			case "vbCurrency":
			case "Constants.vbCurrency":
			case "Microsoft.VisualBasic.Constants.vbCurrency":
			case "vbDate":
			case "Constants.vbDate":
			case "Microsoft.VisualBasic.Constants.vbDate":
			case "vbDecimal":
			case "Constants.vbDecimal":
			case "Microsoft.VisualBasic.Constants.vbDecimal":
			case "vbDouble":
			case "Constants.vbDouble":
			case "Microsoft.VisualBasic.Constants.vbDouble":
			case "vbEmpty":
			case "Constants.vbEmpty":
			case "Microsoft.VisualBasic.Constants.vbEmpty":
			case "vbInteger":
			case "Constants.vbInteger":
			case "Microsoft.VisualBasic.Constants.vbInteger":
			case "vbLong":
			case "Constants.vbLong":
			case "Microsoft.VisualBasic.Constants.vbLong":
			case "vbNull":
			case "Constants.vbNull":
			case "Microsoft.VisualBasic.Constants.vbNull":
			case "vbObject":
			case "Constants.vbObject":
			case "Microsoft.VisualBasic.Constants.vbObject":
			case "vbSingle":
			case "Constants.vbSingle":
			case "Microsoft.VisualBasic.Constants.vbSingle":
			case "vbString":
			case "Constants.vbString":
			case "Microsoft.VisualBasic.Constants.vbString":
			case "vbUserDefinedType":
			case "Constants.vbUserDefinedType":
			case "Microsoft.VisualBasic.Constants.vbUserDefinedType":
			case "vbVariant":
			case "Constants.vbVariant":
			case "Microsoft.VisualBasic.Constants.vbVariant":
			{
				return true;
			}
			case "vbHiragana":
			case "Constants.vbHiragana":
			case "Microsoft.VisualBasic.Constants.vbHiragana":
			case "vbKatakana":
			case "Constants.vbKatakana":
			case "Microsoft.VisualBasic.Constants.vbKatakana":
			case "vbLinguisticCasing":
			case "Constants.vbLinguisticCasing":
			case "Microsoft.VisualBasic.Constants.vbLinguisticCasing":
			case "vbNarrow":
			case "Constants.vbNarrow":
			case "Microsoft.VisualBasic.Constants.vbNarrow":
			case "vbLowerCase":
			case "Constants.vbLowerCase":
			case "Microsoft.VisualBasic.Constants.vbLowerCase":
			case "vbProperCase":
			case "Constants.vbProperCase":
			case "Microsoft.VisualBasic.Constants.vbProperCase":
			case "vbSimplifiedChinese":
			case "Constants.vbSimplifiedChinese":
			case "Microsoft.VisualBasic.Constants.vbSimplifiedChinese":
			case "vbTraditionalChinese":
			case "Constants.vbTraditionalChinese":
			case "Microsoft.VisualBasic.Constants.vbTraditionalChinese":
			case "vbUpperCase":
			case "Constants.vbUpperCase":
			case "Microsoft.VisualBasic.Constants.vbUpperCase":
			case "vbWide":
			case "Constants.vbWide":
			case "Microsoft.VisualBasic.Constants.vbWide":
			{
				return true;
			}
			case "vbArchive":
			case "Constants.vbArchive":
			case "Microsoft.VisualBasic.Constants.vbArchive":
			case "vbDirectory":
			case "Constants.vbDirectory":
			case "Microsoft.VisualBasic.Constants.vbDirectory":
			case "vbHidden":
			case "Constants.vbHidden":
			case "Microsoft.VisualBasic.Constants.vbHidden":
			case "vbNormal":
			case "Constants.vbNormal":
			case "Microsoft.VisualBasic.Constants.vbNormal":
			case "vbReadOnly":
			case "Constants.vbReadOnly":
			case "Microsoft.VisualBasic.Constants.vbReadOnly":
			case "vbSystem":
			case "Constants.vbSystem":
			case "Microsoft.VisualBasic.Constants.vbSystem":
			case "vbVolume":
			case "Constants.vbVolume":
			case "Microsoft.VisualBasic.Constants.vbVolume":
			{
				return true;
			}
			case "vbBinaryCompare":
			case "Constants.vbBinaryCompare":
			case "Microsoft.VisualBasic.Constants.vbBinaryCompare":
			case "vbTextCompare":
			case "Constants.vbTextCompare":
			case "Microsoft.VisualBasic.Constants.vbTextCompare":
			{
				return true;
			}
			case "vbFalse":
			case "Constants.vbFalse":
			case "Microsoft.VisualBasic.Constants.vbFalse":
			case "vbTrue":
			case "Constants.vbTrue":
			case "Microsoft.VisualBasic.Constants.vbTrue":
			case "vbUseDefault":
			case "Constants.vbUseDefault":
			case "Microsoft.VisualBasic.Constants.vbUseDefault":
			{
				return true;
			}
			default:
			{
				return false;
			}
		}
	}

	/// <summary>
	/// Reports whether name denotes an enum from the four lists and gives back the bare enum name,
	/// for example TriState for both TriState and Microsoft.VisualBasic.TriState. On false,
	/// enumName is the empty string. A name in knownNonEnums returns false at once.
	/// </summary>
	public static bool IsLibraryEnum(string name, out string enumName)
	{
		if (knownNonEnums.Contains(name))
		{
			enumName = "";
			return false;
		}
		string cachedName;
		// A cached positive answer returns the enum name stored when the name was first accepted.
		if (enumNameCache.TryGetValue(name, out cachedName))
		{
			enumName = cachedName;
			return true;
		}

		// Each entry is compared with name through the _g1454 comparison, first bare and then,
		// only when name has a period, with Microsoft.VisualBasic. in front. The first hit in list
		// order wins, and the later lists are searched the same way.
		for (int index = 0; index < libraryEnums.Count; index++)
		{
			if (_g1454.Copyright_LorriVik_g1465(libraryEnums[index], name) || name.IndexOf('.') > -1 && _g1454.Copyright_LorriVik_g1465("Microsoft.VisualBasic." + libraryEnums[index], name))
			{
				enumName = libraryEnums[index];
				// TryGetValue missed name above and nothing in between adds it, so this Add meets
				// no duplicate key.
				enumNameCache.Add(name, enumName);
				return true;
			}
		}

		for (int index = 0; index < fileIOEnums.Count; index++)
		{
			if (_g1454.Copyright_LorriVik_g1465(fileIOEnums[index], name) || name.IndexOf('.') > -1 && _g1454.Copyright_LorriVik_g1465("Microsoft.VisualBasic." + fileIOEnums[index], name))
			{
				enumName = fileIOEnums[index];
				enumNameCache.Add(name, enumName);
				return true;
			}
		}

		for (int index = 0; index < applicationServicesEnums.Count; index++)
		{
			if (_g1454.Copyright_LorriVik_g1465(applicationServicesEnums[index], name) || name.IndexOf('.') > -1 && _g1454.Copyright_LorriVik_g1465("Microsoft.VisualBasic." + applicationServicesEnums[index], name))
			{
				enumName = applicationServicesEnums[index];
				enumNameCache.Add(name, enumName);
				return true;
			}
		}

		for (int index = 0; index < loggingEnums.Count; index++)
		{
			if (_g1454.Copyright_LorriVik_g1465(loggingEnums[index], name) || name.IndexOf('.') > -1 && _g1454.Copyright_LorriVik_g1465("Microsoft.VisualBasic." + loggingEnums[index], name))
			{
				enumName = loggingEnums[index];
				enumNameCache.Add(name, enumName);
				return true;
			}
		}

		knownNonEnums.Add(name);
		enumName = "";

		return false;
	}

	/// <summary>
	/// Called once, from the static constructor; a second call would add every entry again, since
	/// List.Add keeps duplicates. For functions, the numbers after the module go to maxArguments
	/// and minArguments, then returnsValue and isProperty. Mid gets 3 and 2, Beep gets 0 and 0.
	/// Choose, FileClose, Print, PrintLine, Write and WriteLine use 10 as their upper count.
	/// </summary>
	private static void InitializeLists()
	{
		// Within this list the order decides which name QualifyFunctions handles first on a line.
		libraryFunctions.Add(new LibraryMember("Asc", "Strings", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("AscW", "Strings", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Chr", "Strings", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("ChrW", "Strings", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Filter", "Strings", 5, 2, true, false));
		libraryFunctions.Add(new LibraryMember("Format", "Strings", 2, 1, true, false));
		libraryFunctions.Add(new LibraryMember("FormatCurrency", "Strings", 5, 1, true, false));
		libraryFunctions.Add(new LibraryMember("FormatDateTime", "Strings", 2, 1, true, false));
		libraryFunctions.Add(new LibraryMember("FormatNumber", "Strings", 5, 1, true, false));
		libraryFunctions.Add(new LibraryMember("FormatPercent", "Strings", 5, 1, true, false));
		libraryFunctions.Add(new LibraryMember("GetChar", "Strings", 2, 2, true, false));
		libraryFunctions.Add(new LibraryMember("InStr", "Strings", 4, 2, true, false));
		libraryFunctions.Add(new LibraryMember("InStrRev", "Strings", 4, 2, true, false));
		libraryFunctions.Add(new LibraryMember("Join", "Strings", 2, 1, true, false));
		libraryFunctions.Add(new LibraryMember("LCase", "Strings", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Left", "Strings", 2, 2, true, false));
		libraryFunctions.Add(new LibraryMember("Len", "Strings", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("LSet", "Strings", 2, 2, true, false));
		libraryFunctions.Add(new LibraryMember("LTrim", "Strings", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Mid", "Strings", 3, 2, true, false));
		libraryFunctions.Add(new LibraryMember("Replace", "Strings", 6, 3, true, false));
		libraryFunctions.Add(new LibraryMember("Right", "Strings", 2, 2, true, false));
		libraryFunctions.Add(new LibraryMember("RSet", "Strings", 2, 2, true, false));
		libraryFunctions.Add(new LibraryMember("RTrim", "Strings", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Space", "Strings", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Split", "Strings", 4, 1, true, false));
		libraryFunctions.Add(new LibraryMember("StrComp", "Strings", 3, 2, true, false));
		libraryFunctions.Add(new LibraryMember("StrConv", "Strings", 3, 2, true, false));
		libraryFunctions.Add(new LibraryMember("StrDup", "Strings", 2, 2, true, false));
		libraryFunctions.Add(new LibraryMember("StrReverse", "Strings", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Trim", "Strings", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("UCase", "Strings", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("AppActivate", "Interaction", 1, 1, false, false));
		libraryFunctions.Add(new LibraryMember("Beep", "Interaction", 0, 0, false, false));
		libraryFunctions.Add(new LibraryMember("DeleteSetting", "Interaction", 3, 1, false, false));
		libraryFunctions.Add(new LibraryMember("SaveSetting", "Interaction", 4, 4, false, false));
		libraryFunctions.Add(new LibraryMember("CallByName", "Interaction", 4, 4, true, false));
		libraryFunctions.Add(new LibraryMember("Choose", "Interaction", 10, 2, true, false));
		libraryFunctions.Add(new LibraryMember("Command", "Interaction", 0, 0, true, false));
		libraryFunctions.Add(new LibraryMember("CreateObject", "Interaction", 2, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Environ", "Interaction", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("GetAllSettings", "Interaction", 2, 2, true, false));
		libraryFunctions.Add(new LibraryMember("GetObject", "Interaction", 2, 0, true, false));
		libraryFunctions.Add(new LibraryMember("GetSetting", "Interaction", 4, 3, true, false));
		libraryFunctions.Add(new LibraryMember("IIf", "Interaction", 3, 3, true, false));
		libraryFunctions.Add(new LibraryMember("InputBox", "Interaction", 5, 1, true, false));
		libraryFunctions.Add(new LibraryMember("MsgBox", "Interaction", 3, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Partition", "Interaction", 4, 4, true, false));
		libraryFunctions.Add(new LibraryMember("Shell", "Interaction", 4, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Err", "Information", 0, 0, true, false));
		libraryFunctions.Add(new LibraryMember("IsArray", "Information", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("IsDate", "Information", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("IsError", "Information", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("IsNumeric", "Information", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("IsReference", "Information", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("QBColor", "Information", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("RGB", "Information", 3, 3, true, false));
		libraryFunctions.Add(new LibraryMember("SystemTypeName", "Information", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("TypeName", "Information", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("VarType", "Information", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("VbTypeName", "Information", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("UBound", "Information", 2, 1, true, false));
		libraryFunctions.Add(new LibraryMember("LBound", "Information", 2, 1, true, false));
		libraryFunctions.Add(new LibraryMember("IsNothing", "Information", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("IsDBNull", "Information", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("DDB", "Financial", 5, 4, true, false));
		libraryFunctions.Add(new LibraryMember("FV", "Financial", 5, 3, true, false));
		libraryFunctions.Add(new LibraryMember("IPmt", "Financial", 6, 4, true, false));
		libraryFunctions.Add(new LibraryMember("IRR", "Financial", 2, 1, true, false));
		libraryFunctions.Add(new LibraryMember("MIRR", "Financial", 3, 3, true, false));
		libraryFunctions.Add(new LibraryMember("NPer", "Financial", 5, 3, true, false));
		libraryFunctions.Add(new LibraryMember("NPV", "Financial", 2, 2, true, false));
		libraryFunctions.Add(new LibraryMember("Pmt", "Financial", 5, 3, true, false));
		libraryFunctions.Add(new LibraryMember("PPmt", "Financial", 6, 4, true, false));
		libraryFunctions.Add(new LibraryMember("PV", "Financial", 5, 3, true, false));
		libraryFunctions.Add(new LibraryMember("Rate", "Financial", 6, 3, true, false));
		libraryFunctions.Add(new LibraryMember("SLN", "Financial", 3, 3, true, false));
		libraryFunctions.Add(new LibraryMember("SYD", "Financial", 4, 4, true, false));
		libraryFunctions.Add(new LibraryMember("ChDir", "FileSystem", 1, 1, false, false));
		libraryFunctions.Add(new LibraryMember("ChDrive", "FileSystem", 1, 1, false, false));
		libraryFunctions.Add(new LibraryMember("CurDir", "FileSystem", 1, 0, true, false));
		libraryFunctions.Add(new LibraryMember("Dir", "FileSystem", 2, 0, true, false));
		libraryFunctions.Add(new LibraryMember("EOF", "FileSystem", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("FileAttr", "FileSystem", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("FileClose", "FileSystem", 10, 0, false, false));
		libraryFunctions.Add(new LibraryMember("FileCopy", "FileSystem", 2, 2, false, false));
		libraryFunctions.Add(new LibraryMember("FileDateTime", "FileSystem", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("FileGet", "FileSystem", 3, 2, false, false));
		libraryFunctions.Add(new LibraryMember("FileGetObject", "FileSystem", 3, 2, false, false));
		libraryFunctions.Add(new LibraryMember("FileLen", "FileSystem", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("FileOpen", "FileSystem", 6, 3, false, false));
		libraryFunctions.Add(new LibraryMember("FilePut", "FileSystem", 3, 2, false, false));
		libraryFunctions.Add(new LibraryMember("FilePutObject", "FileSystem", 3, 2, false, false));
		libraryFunctions.Add(new LibraryMember("FileWidth", "FileSystem", 2, 2, false, false));
		libraryFunctions.Add(new LibraryMember("FreeFile", "FileSystem", 0, 0, true, false));
		libraryFunctions.Add(new LibraryMember("GetAttr", "FileSystem", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("InputString", "FileSystem", 2, 2, true, false));
		libraryFunctions.Add(new LibraryMember("LineInput", "FileSystem", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Loc", "FileSystem", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("LOF", "FileSystem", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Input", "FileSystem", 2, 2, false, false));
		libraryFunctions.Add(new LibraryMember("Kill", "FileSystem", 1, 1, false, false));
		libraryFunctions.Add(new LibraryMember("MkDir", "FileSystem", 1, 1, false, false));
		libraryFunctions.Add(new LibraryMember("Print", "FileSystem", 10, 1, false, false));
		libraryFunctions.Add(new LibraryMember("PrintLine", "FileSystem", 10, 1, false, false));
		libraryFunctions.Add(new LibraryMember("Rename", "FileSystem", 2, 2, false, false));
		libraryFunctions.Add(new LibraryMember("Reset", "FileSystem", 0, 0, false, false));
		libraryFunctions.Add(new LibraryMember("RmDir", "FileSystem", 1, 1, false, false));
		libraryFunctions.Add(new LibraryMember("Seek", "FileSystem", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("SetAttr", "FileSystem", 2, 2, false, false));
		libraryFunctions.Add(new LibraryMember("SPC", "FileSystem", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("TAB", "FileSystem", 1, 0, true, false));
		libraryFunctions.Add(new LibraryMember("Unlock", "FileSystem", 3, 1, false, false));
		libraryFunctions.Add(new LibraryMember("Write", "FileSystem", 10, 1, false, false));
		libraryFunctions.Add(new LibraryMember("WriteLine", "FileSystem", 10, 1, false, false));
		libraryFunctions.Add(new LibraryMember("DateAdd", "DateAndTime", 3, 3, true, false));
		libraryFunctions.Add(new LibraryMember("DateDiff", "DateAndTime", 5, 3, true, false));
		libraryFunctions.Add(new LibraryMember("DatePart", "DateAndTime", 4, 2, true, false));
		libraryFunctions.Add(new LibraryMember("DateSerial", "DateAndTime", 3, 3, true, false));
		libraryFunctions.Add(new LibraryMember("DateValue", "DateAndTime", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Day", "DateAndTime", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Hour", "DateAndTime", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Minute", "DateAndTime", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Month", "DateAndTime", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("MonthName", "DateAndTime", 2, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Second", "DateAndTime", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("TimeSerial", "DateAndTime", 3, 3, true, false));
		libraryFunctions.Add(new LibraryMember("TimeValue", "DateAndTime", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Weekday", "DateAndTime", 2, 1, true, false));
		libraryFunctions.Add(new LibraryMember("WeekdayName", "DateAndTime", 3, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Year", "DateAndTime", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("ErrorToString", "Conversion", 1, 0, true, false));
		libraryFunctions.Add(new LibraryMember("Val", "Conversion", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Hex", "Conversion", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Oct", "Conversion", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Str", "Conversion", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Int", "Conversion", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Fix", "Conversion", 1, 1, true, false));
		libraryFunctions.Add(new LibraryMember("CTypeDynamic", "Conversion", 2, 1, true, false));
		libraryFunctions.Add(new LibraryMember("Randomize", "VBMath", 1, 0, false, false));
		libraryFunctions.Add(new LibraryMember("Rnd", "VBMath", 1, 0, true, false));

		// Properties are built with 0 and 0, returnsValue false and isProperty true, so each has
		// HasNoArguments true and false for the third descriptor flag.
		libraryProperties.Add(new LibraryMember("Tab", "ControlChars", 0, 0, false, true));
		libraryProperties.Add(new LibraryMember("VerticalTab", "ControlChars", 0, 0, false, true));
		libraryProperties.Add(new LibraryMember("FormFeed", "ControlChars", 0, 0, false, true));
		libraryProperties.Add(new LibraryMember("Back", "ControlChars", 0, 0, false, true));
		libraryProperties.Add(new LibraryMember("NullChar", "ControlChars", 0, 0, false, true));
		libraryProperties.Add(new LibraryMember("Cr", "ControlChars", 0, 0, false, true));
		libraryProperties.Add(new LibraryMember("Lf", "ControlChars", 0, 0, false, true));
		libraryProperties.Add(new LibraryMember("Quote", "ControlChars", 0, 0, false, true));
		libraryProperties.Add(new LibraryMember("NewLine", "ControlChars", 0, 0, false, true));
		libraryProperties.Add(new LibraryMember("CrLf", "ControlChars", 0, 0, false, true));
		libraryProperties.Add(new LibraryMember("DateString", "DateAndTime", 0, 0, false, true));
		libraryProperties.Add(new LibraryMember("Now", "DateAndTime", 0, 0, false, true));
		libraryProperties.Add(new LibraryMember("TimeOfDay", "DateAndTime", 0, 0, false, true));
		libraryProperties.Add(new LibraryMember("TimeString", "DateAndTime", 0, 0, false, true));
		libraryProperties.Add(new LibraryMember("Today", "DateAndTime", 0, 0, false, true));

		// Constants use the two-argument constructor, so each has no descriptor. Every entry is in
		// module Constants, giving the path Microsoft.VisualBasic.Constants followed by the name,
		// which IsLibraryConstant compares and QualifyConstants writes.
		libraryConstants.Add(new LibraryMember("vbAbort", "Constants"));
		libraryConstants.Add(new LibraryMember("vbAbortRetryIgnore", "Constants"));
		libraryConstants.Add(new LibraryMember("vbApplicationModal", "Constants"));
		libraryConstants.Add(new LibraryMember("vbArchive", "Constants"));
		libraryConstants.Add(new LibraryMember("vbArray", "Constants"));
		libraryConstants.Add(new LibraryMember("vbBinaryCompare", "Constants"));
		libraryConstants.Add(new LibraryMember("vbBoolean", "Constants"));
		libraryConstants.Add(new LibraryMember("vbByte", "Constants"));
		libraryConstants.Add(new LibraryMember("vbCancel", "Constants"));
		libraryConstants.Add(new LibraryMember("vbCritical", "Constants"));
		libraryConstants.Add(new LibraryMember("vbCurrency", "Constants"));
		libraryConstants.Add(new LibraryMember("vbDate", "Constants"));
		libraryConstants.Add(new LibraryMember("vbDecimal", "Constants"));
		libraryConstants.Add(new LibraryMember("vbDefaultButton1", "Constants"));
		libraryConstants.Add(new LibraryMember("vbDefaultButton2", "Constants"));
		libraryConstants.Add(new LibraryMember("vbDefaultButton3", "Constants"));
		libraryConstants.Add(new LibraryMember("vbDirectory", "Constants"));
		libraryConstants.Add(new LibraryMember("vbDouble", "Constants"));
		libraryConstants.Add(new LibraryMember("vbEmpty", "Constants"));
		libraryConstants.Add(new LibraryMember("vbExclamation", "Constants"));
		libraryConstants.Add(new LibraryMember("vbFalse", "Constants"));
		libraryConstants.Add(new LibraryMember("vbFirstFourDays", "Constants"));
		libraryConstants.Add(new LibraryMember("vbFirstFullWeek", "Constants"));
		libraryConstants.Add(new LibraryMember("vbFirstJan1", "Constants"));
		libraryConstants.Add(new LibraryMember("vbFriday", "Constants"));
		libraryConstants.Add(new LibraryMember("vbGeneralDate", "Constants"));
		libraryConstants.Add(new LibraryMember("vbGet", "Constants"));
		libraryConstants.Add(new LibraryMember("vbHidden", "Constants"));
		libraryConstants.Add(new LibraryMember("vbHide", "Constants"));
		libraryConstants.Add(new LibraryMember("vbHiragana", "Constants"));
		libraryConstants.Add(new LibraryMember("vbIgnore", "Constants"));
		libraryConstants.Add(new LibraryMember("vbInformation", "Constants"));
		libraryConstants.Add(new LibraryMember("vbInteger", "Constants"));
		libraryConstants.Add(new LibraryMember("vbKatakana", "Constants"));
		libraryConstants.Add(new LibraryMember("vbLet", "Constants"));
		libraryConstants.Add(new LibraryMember("vbLinguisticCasing", "Constants"));
		libraryConstants.Add(new LibraryMember("vbLong", "Constants"));
		libraryConstants.Add(new LibraryMember("vbLongDate", "Constants"));
		libraryConstants.Add(new LibraryMember("vbLongTime", "Constants"));
		libraryConstants.Add(new LibraryMember("vbLowerCase", "Constants"));
		libraryConstants.Add(new LibraryMember("vbMaximizedFocus", "Constants"));
		libraryConstants.Add(new LibraryMember("vbMethod", "Constants"));
		libraryConstants.Add(new LibraryMember("vbMinimizedFocus", "Constants"));
		libraryConstants.Add(new LibraryMember("vbMinimizedNoFocus", "Constants"));
		libraryConstants.Add(new LibraryMember("vbMonday", "Constants"));
		libraryConstants.Add(new LibraryMember("vbMsgBoxHelp", "Constants"));
		libraryConstants.Add(new LibraryMember("vbMsgBoxRight", "Constants"));
		libraryConstants.Add(new LibraryMember("vbMsgBoxRtlReading", "Constants"));
		libraryConstants.Add(new LibraryMember("vbMsgBoxSetForeground", "Constants"));
		libraryConstants.Add(new LibraryMember("vbNarrow", "Constants"));
		libraryConstants.Add(new LibraryMember("vbNo", "Constants"));
		libraryConstants.Add(new LibraryMember("vbNormal", "Constants"));
		libraryConstants.Add(new LibraryMember("vbNormalFocus", "Constants"));
		libraryConstants.Add(new LibraryMember("vbNormalNoFocus", "Constants"));
		libraryConstants.Add(new LibraryMember("vbNull", "Constants"));
		libraryConstants.Add(new LibraryMember("vbNullString", "Constants"));
		libraryConstants.Add(new LibraryMember("vbObject", "Constants"));
		libraryConstants.Add(new LibraryMember("vbObjectError", "Constants"));
		libraryConstants.Add(new LibraryMember("vbOK", "Constants"));
		libraryConstants.Add(new LibraryMember("vbOKCancel", "Constants"));
		libraryConstants.Add(new LibraryMember("vbOKOnly", "Constants"));
		libraryConstants.Add(new LibraryMember("vbProperCase", "Constants"));
		libraryConstants.Add(new LibraryMember("vbQuestion", "Constants"));
		libraryConstants.Add(new LibraryMember("vbReadOnly", "Constants"));
		libraryConstants.Add(new LibraryMember("vbRetry", "Constants"));
		libraryConstants.Add(new LibraryMember("vbRetryCancel", "Constants"));
		libraryConstants.Add(new LibraryMember("vbSaturday", "Constants"));
		libraryConstants.Add(new LibraryMember("vbSet", "Constants"));
		libraryConstants.Add(new LibraryMember("vbShortDate", "Constants"));
		libraryConstants.Add(new LibraryMember("vbShortTime", "Constants"));
		libraryConstants.Add(new LibraryMember("vbSimplifiedChinese", "Constants"));
		libraryConstants.Add(new LibraryMember("vbSingle", "Constants"));
		libraryConstants.Add(new LibraryMember("vbString", "Constants"));
		libraryConstants.Add(new LibraryMember("vbSunday", "Constants"));
		libraryConstants.Add(new LibraryMember("vbSystem", "Constants"));
		libraryConstants.Add(new LibraryMember("vbSystemModal", "Constants"));
		libraryConstants.Add(new LibraryMember("vbTextCompare", "Constants"));
		libraryConstants.Add(new LibraryMember("vbThursday", "Constants"));
		libraryConstants.Add(new LibraryMember("vbTraditionalChinese", "Constants"));
		libraryConstants.Add(new LibraryMember("vbTrue", "Constants"));
		libraryConstants.Add(new LibraryMember("vbTuesday", "Constants"));
		libraryConstants.Add(new LibraryMember("vbUpperCase", "Constants"));
		libraryConstants.Add(new LibraryMember("vbUseDefault", "Constants"));
		libraryConstants.Add(new LibraryMember("vbUserDefinedType", "Constants"));
		libraryConstants.Add(new LibraryMember("vbUseSystem", "Constants"));
		libraryConstants.Add(new LibraryMember("vbUseSystemDayOfWeek", "Constants"));
		libraryConstants.Add(new LibraryMember("vbVariant", "Constants"));
		libraryConstants.Add(new LibraryMember("vbVolume", "Constants"));
		libraryConstants.Add(new LibraryMember("vbWednesday", "Constants"));
		libraryConstants.Add(new LibraryMember("vbWide", "Constants"));
		libraryConstants.Add(new LibraryMember("vbYes", "Constants"));
		libraryConstants.Add(new LibraryMember("vbYesNo", "Constants"));
		libraryConstants.Add(new LibraryMember("vbYesNoCancel", "Constants"));
		// These character constants are the ones ConvertControlChars turns into literals once
		// QualifyConstants has given them their full path.
		libraryConstants.Add(new LibraryMember("vbTab", "Constants"));
		libraryConstants.Add(new LibraryMember("vbVerticalTab", "Constants"));
		libraryConstants.Add(new LibraryMember("vbFormFeed", "Constants"));
		libraryConstants.Add(new LibraryMember("vbBack", "Constants"));
		libraryConstants.Add(new LibraryMember("vbNullChar", "Constants"));
		libraryConstants.Add(new LibraryMember("vbCr", "Constants"));
		libraryConstants.Add(new LibraryMember("vbLf", "Constants"));
		libraryConstants.Add(new LibraryMember("vbNewLine", "Constants"));
		libraryConstants.Add(new LibraryMember("vbCrLf", "Constants"));

		// QualifySubNamespaces skips whichever of these equals the caller's current namespace.
		subNamespaces.Add("Devices");
		subNamespaces.Add("ApplicationServices");
		subNamespaces.Add("FileIO");
		subNamespaces.Add("Logging");

		// Each attribute type is listed both with and without the Attribute suffix, since C# and
		// Visual Basic both let an attribute be named either way.
		libraryTypes.Add("ErrObject");
		libraryTypes.Add("ComClass");
		libraryTypes.Add("ComClassAttribute");
		libraryTypes.Add("HideModuleName");
		libraryTypes.Add("HideModuleNameAttribute");
		libraryTypes.Add("MyGroupCollection");
		libraryTypes.Add("MyGroupCollectionAttribute");
		libraryTypes.Add("VBFixedArray");
		libraryTypes.Add("VBFixedArrayAttribute");
		libraryTypes.Add("VBFixedString");
		libraryTypes.Add("VBFixedStringAttribute");

		// Enums directly inside Microsoft.VisualBasic. These are the only enums QualifyEnums
		// prefixes.
		libraryEnums.Add("AppWinStyle");
		libraryEnums.Add("AudioPlayMode");
		libraryEnums.Add("CallType");
		libraryEnums.Add("CompareMethod");
		libraryEnums.Add("DateFormat");
		libraryEnums.Add("DateInterval");
		libraryEnums.Add("DueDate");
		libraryEnums.Add("FileAttribute");
		libraryEnums.Add("FirstDayOfWeek");
		libraryEnums.Add("FirstWeekOfYear");
		libraryEnums.Add("MsgBoxResult");
		libraryEnums.Add("MsgBoxStyle");
		libraryEnums.Add("OpenAccess");
		libraryEnums.Add("OpenMode");
		libraryEnums.Add("OpenShare");
		libraryEnums.Add("TriState");
		libraryEnums.Add("VariantType");
		libraryEnums.Add("VbStrConv");

		// This list and the two after it are searched by IsLibraryEnumMember and IsLibraryEnum,
		// but QualifyEnums never prefixes them. DeleteDirectoryOption values are also rewritten by
		// ConvertFileSystemCalls.
		fileIOEnums.Add("UICancelOption");
		fileIOEnums.Add("RecycleOption");
		fileIOEnums.Add("UIOption");
		fileIOEnums.Add("SearchOption");
		fileIOEnums.Add("FieldType");
		fileIOEnums.Add("DeleteDirectoryOption");

		applicationServicesEnums.Add("AuthenticationMode");
		applicationServicesEnums.Add("BuiltInRole");
		applicationServicesEnums.Add("ShutdownMode");

		loggingEnums.Add("DiskSpaceExhaustedOption");
		loggingEnums.Add("LogFileCreationScheduleOption");
		loggingEnums.Add("LogFileLocation");
	}

	/// <summary>
	/// Leaves the line unchanged and only passes ConversionNote.CallToVBErrFunction to _g716._g732.
	/// Lines without a period are skipped, since both searched texts contain one. At most one call
	/// is made per line, however often the text occurs.
	/// </summary>
	public static void CheckForErrFunction(string line)
	{
		if (line.IndexOf('.') > -1)
		{
			if (_g1454.Copyright_LorriVik_g1490(line, "Information.Err", 0, false, false) > -1 || _g1454.Copyright_LorriVik_g1490(line, "Microsoft.VisualBasic.Information.Err", 0, false, false) > -1)
			{
				_g716._g732(ConversionNote.CallToVBErrFunction);
			}
		}
	}

	/// <summary>
	/// Turns each call of the qualified function into a member access on its argument, such as
	/// d.Year. How the argument is wrapped depends on its inferred type compared with expectedType
	/// and on the conversion text. Returns true when at least one call was rewritten; a call with
	/// an empty argument is left alone and the search goes on.
	/// </summary>
	public static bool ConvertToMemberAccess(ref string line, string functionName, string moduleName, string memberName, PrimitiveType expectedType, string conversion)
	{
		if (line.IndexOf('(') == -1)
		{
			return false;
		}
		if (line.IndexOf('.') == -1)
		{
			return false;
		}

		// The function is matched only under its full path. For Year in DateAndTime the path is
		// Microsoft.VisualBasic.DateAndTime.Year, 38 characters, and a line shorter than that
		// returns false.
		string fullName = "Microsoft.VisualBasic." + moduleName + "." + functionName;
		if (line.Length < fullName.Length)
		{
			return false;
		}

		bool converted = false;
		// The search starts at the end of the line, and each later search gets index - 1 as its
		// start, so matches are handled from right to left. A rewrite only changes text from index
		// onward, which keeps every earlier position valid. A match at position 0 is still
		// handled, and the index > 0 test then ends the loop.
		int index = line.Length;
		while (index > 0 && (index = _g1454.Copyright_LorriVik_g1495(line, fullName + '(', index - 1, false, false)) > -1)
		{
			// When App._g21 is set the method returns false at once, even if earlier matches on
			// this line were already rewritten.
			if (App._g21)
			{
				return false;
			}

			// argumentsStart points at the opening bracket right after the full name: for Year at
			// index 0 the name covers positions 0 to 37, so the bracket is at 38.
			int argumentsStart = index + fullName.Length;
			string argument = _g229.Copyright_LorriVik_g230(line, argumentsStart, BracketType.Round).Trim();
			if (argument.Length != 0)
			{
				PrimitiveType argumentType; bool isSimpleExpression;

				// An argument that _g1036._g1074 accepts is not treated as simple. Its type is
				// inferred only when a string is expected and is otherwise set to None. Unless
				// expectedType is itself None, such an argument cannot match the first two
				// branches and goes to a conversion branch.
				if (_g1036._g1074(argument))
				{
					isSimpleExpression = false;
					if (expectedType == PrimitiveType.String)
					{
						argumentType = _g1101._g1147(argument);
					}
					else
					{
						argumentType = PrimitiveType.None;
					}
				}
				else
				{
					isSimpleExpression = true;
					argumentType = _g1101._g1147(argument);
				}

				// argumentsEnd is the closing bracket paired with argumentsStart. The span 1 +
				// argumentsEnd - index runs from the first letter of the path through that
				// bracket, so the whole call is replaced. With Year( at 0 and its closing bracket
				// at 40, the span is 41 characters.
				int argumentsEnd = _g229._g234(line, argumentsStart, BracketType.Round);
				// A simple argument of the expected type needs no brackets:
				// Microsoft.VisualBasic.DateAndTime.Year(d) with d a Date becomes d.Year.
				if (isSimpleExpression && argumentType == expectedType)
				{
					// For a string, when _g2051 accepts the function name, the argument first goes
					// through _g2051._g2082 before the member is appended.
					if (expectedType == PrimitiveType.String && _g2051.Copyright_LorriVik_g2080(functionName))
					{
						_g1454._g1484(ref line, index, 1 + argumentsEnd - index, _g2051._g2082(argument, true) + "." + memberName);
					}
					else
					{
						_g1454._g1484(ref line, index, 1 + argumentsEnd - index, argument + "." + memberName);
					}
				}
				else if (argumentType == expectedType)
				{
					// A matching type on an expression that is not simple is bracketed, so the
					// member applies to the whole expression, as in (a + b).Member.
					_g1454._g1484(ref line, index, 1 + argumentsEnd - index, "(" + argument + ")." + memberName);
				}
				else if (App._g42 == SourceLanguage.JavaCode && _g1444._g1447(conversion, '('))
				{
					// In Java source, when _g1444._g1447 accepts the conversion with '(', trailing
					// brackets are trimmed and the argument gets a new pair. The trimmed text
					// stays in conversion for later matches on the line, where trimming again
					// changes nothing.
					conversion = conversion.TrimEnd('(');
					_g1454._g1484(ref line, index, 1 + argumentsEnd - index, conversion + "(" + argument + ")." + memberName);
				}
				else if ((_g1444._g1451(conversion, "Convert.To") > -1) || (App._g42 == SourceLanguage.CPlusCode && _g1444._g1451(conversion, "Convert::To") > -1))
				{
					// A conversion containing Convert.To, or Convert::To in C++ source, is called
					// like a method. With System.Convert.ToDateTime and a string s, Year gives
					// System.Convert.ToDateTime(s).Year.
					_g1454._g1484(ref line, index, 1 + argumentsEnd - index, conversion + "(" + argument + ")." + memberName);
				}
				else if (conversion.Length > 0)
				{
					// Any other non-empty conversion is written as a cast inside an extra pair of
					// brackets, ((T)(x)).Member, so the member applies to the cast result and not
					// to x.
					_g1454._g1484(ref line, index, 1 + argumentsEnd - index, "((" + conversion + ")(" + argument + "))." + memberName);
				}
				else
				{
					// With no conversion the argument is only bracketed. A simple Str argument
					// whose inferred type is not None ends here as (x).ToString().
					_g1454._g1484(ref line, index, 1 + argumentsEnd - index, "(" + argument + ")." + memberName);
				}

				converted = true;
			}
		}

		return converted;
	}

	/// <summary>
	/// Renames every call of the qualified function to replacement, and can add argumentSuffix
	/// inside the brackets and callSuffix after them. With replacement R, argumentSuffix ", 1" and
	/// callSuffix ".Trim()", Microsoft.VisualBasic.M.F(a) becomes R(a, 1).Trim(). Returns true when
	/// at least one call was handled, or false on the early exits, including App._g21.
	/// </summary>
	public static bool ReplaceFunctionCall(ref string line, string functionName, string moduleName, string replacement, string argumentSuffix, string callSuffix)
	{
		if (line.IndexOf('(') == -1)
		{
			return false;
		}
		if (line.IndexOf('.') == -1)
		{
			return false;
		}

		string fullName = "Microsoft.VisualBasic." + moduleName + "." + functionName;
		if (line.Length < fullName.Length)
		{
			return false;
		}

		bool converted = false;
		int index = line.Length;
		// Matches are handled from right to left, as in ConvertToMemberAccess, so each rewrite
		// leaves the positions of earlier matches unchanged.
		while (index > 0 && (index = _g1454.Copyright_LorriVik_g1495(line, fullName + '(', index - 1, false, false)) > -1)
		{
			if (App._g21)
			{
				return false;
			}

			int argumentsStart = index + fullName.Length;
			// The closing bracket is looked up only when a suffix needs it. Without suffixes only
			// the name is renamed, whatever follows it.
			if (callSuffix.Length > 0 || argumentSuffix.Length > 0)
			{
				int argumentsEnd = _g229._g234(line, argumentsStart, BracketType.Round);
				if (callSuffix.Length > 0)
				{
					// The call suffix goes in first, just after the closing bracket. It lies
					// beyond every position used below, so argumentsStart and argumentsEnd stay
					// correct.
					line = line.Insert(argumentsEnd + 1, callSuffix);
				}

				if (argumentSuffix.Length > 0)
				{
					// The text between the brackets is trimmed, the suffix appended, and the
					// result given the span from argumentsStart + 1 up to the closing bracket, so
					// both brackets stay where they were.
					string arguments = _g229.Copyright_LorriVik_g230(line, argumentsStart, argumentsEnd).Trim() + argumentSuffix;
					_g1454._g1484(ref line, argumentsStart + 1, argumentsEnd - argumentsStart - 1, arguments);
				}
			}

			// The name is renamed last: it lies before the brackets, so renaming it earlier would
			// shift the bracket positions used above whenever replacement differs in length.
			_g1454._g1484(ref line, index, fullName.Length, replacement);

			converted = true;
		}

		return converted;
	}

	/// <summary>
	/// Rewrites each Microsoft.VisualBasic.Conversion.Hex(x) into System.Convert.ToString(x,
	/// 16).ToUpper(). Convert.ToString with base 16 gives lowercase digits, while Hex gives
	/// uppercase, hence the ToUpper. Edits within one call run from its right end to its left, so
	/// the stored positions stay usable.
	/// </summary>
	private static void ConvertHex(ref string line)
	{
		if (line.IndexOf('(') == -1)
		{
			return;
		}
		if (line.IndexOf('.') == -1)
		{
			return;
		}
		if (line.Length < "Microsoft.VisualBasic.Conversion.Hex".Length)
		{
			return;
		}

		int index = line.Length;
		// Right to left, as in ConvertToMemberAccess. The renamed call no longer holds the
		// searched text, so it is not met again.
		while (index > 0 && (index = _g1454.Copyright_LorriVik_g1495(line, "Microsoft.VisualBasic.Conversion.Hex(", index - 1, false, false)) > -1)
		{
			if (App._g21)
			{
				return;
			}

			int argumentsStart = index + "Microsoft.VisualBasic.Conversion.Hex".Length;
			int argumentsEnd = _g229._g234(line, argumentsStart, BracketType.Round);
			// Inserted first because it lies after the closing bracket and so leaves
			// argumentsStart and argumentsEnd where they were.
			line = line.Insert(argumentsEnd + 1, ".ToUpper()");
			string argument = _g229.Copyright_LorriVik_g230(line, argumentsStart, argumentsEnd).Trim();
			string argumentType = _g1101.Copyright_LorriVik_g975(argument, true);
			// When _g1101._g1117 rejects the type that _g1101 infers for the argument, the
			// argument is wrapped in System.Convert.ToInt64. So Hex(v) becomes
			// System.Convert.ToString(System.Convert.ToInt64(v), 16).ToUpper().
			if (!_g1101._g1117(argumentType))
			{
				argument = "System.Convert.ToInt64(" + argument + ")";
			}

			// The base 16 becomes the second argument, and the text goes between the existing
			// brackets.
			string arguments = argument + ", 16";
			_g1454._g1484(ref line, argumentsStart + 1, argumentsEnd - argumentsStart - 1, arguments);
			// The name is renamed last because it lies before the bracket positions used above.
			_g1454._g1484(ref line, index, "Microsoft.VisualBasic.Conversion.Hex".Length, "System.Convert.ToString");
		}
	}

	/// <summary>
	/// Same shape as ConvertHex, with base 8 and no ToUpper, since octal digits contain no letters:
	/// Microsoft.VisualBasic.Conversion.Oct(n) becomes System.Convert.ToString(n, 8), with n
	/// wrapped in System.Convert.ToInt64 when its type is rejected.
	/// </summary>
	private static void ConvertOct(ref string line)
	{
		if (line.IndexOf('(') == -1)
		{
			return;
		}
		if (line.IndexOf('.') == -1)
		{
			return;
		}
		if (line.Length < "Microsoft.VisualBasic.Conversion.Oct".Length)
		{
			return;
		}

		int index = line.Length;
		// Right to left, so the rename of a later call does not move an earlier one.
		while (index > 0 && (index = _g1454.Copyright_LorriVik_g1495(line, "Microsoft.VisualBasic.Conversion.Oct(", index - 1, false, false)) > -1)
		{
			if (App._g21)
			{
				return;
			}

			int argumentsStart = index + "Microsoft.VisualBasic.Conversion.Oct".Length;
			int argumentsEnd = _g229._g234(line, argumentsStart, BracketType.Round);
			string argument = _g229.Copyright_LorriVik_g230(line, argumentsStart, argumentsEnd).Trim();
			// As for Hex, an argument that is not of an integer type is wrapped in
			// System.Convert.ToInt64, and the base 8 is added as a second argument.
			if (!_g1101._g1117(_g1101.Copyright_LorriVik_g975(argument, true)))
			{
				argument = "System.Convert.ToInt64(" + argument + ")";
			}
			_g1454._g1484(ref line, argumentsStart + 1, argumentsEnd - argumentsStart - 1, argument + ", 8");
			// Renamed after the bracket contents so argumentsStart and argumentsEnd were still
			// exact for the edit above.
			_g1454._g1484(ref line, index, "Microsoft.VisualBasic.Conversion.Oct".Length, "System.Convert.ToString");
		}
	}

	/// <summary>
	/// Rewrites single-argument calls of Microsoft.VisualBasic.Conversion.Int into
	/// System.Math.Floor. The argument may get an inner conversion and the result an outer one,
	/// both chosen from the argument's declared type, giving outer(System.Math.Floor(inner(x))); an
	/// empty part is left out. Calls preceded by new, and calls with no or several arguments, are
	/// skipped.
	/// </summary>
	private static void ConvertInt(ref string line)
	{
		if (line.IndexOf('(') == -1)
		{
			return;
		}
		if (line.IndexOf('.') == -1)
		{
			return;
		}
		if (line.Length < "Microsoft.VisualBasic.Conversion.Int".Length)
		{
			return;
		}

		int index = -1;
		// Calls are taken left to right, each search starting one past the previous match. A
		// rewrite starting at index no longer holds the searched text, so the same call is not
		// found twice.
		while ((index = _g1454._g1491(line, "Microsoft.VisualBasic.Conversion.Int(", index + 1, false, false)) > -1)
		{
			if (App._g21)
			{
				return;
			}

			int openIndex = line.IndexOf('(', index);
			int closeIndex = _g229._g234(line, openIndex, BracketType.Round);
			// A call with no matching closing bracket ends the whole pass, so later calls on the
			// line stay unconverted as well.
			if (closeIndex <= -1)
			{
				break;
			}

			// The text before the call is trimmed and tested with _g1454._g1467 against new; when
			// the test holds, the call is left as it is.
			if (!_g1454._g1467(line.Substring(0, index).TrimEnd(), "new", false, false))
			{
				string argument = _g229.Copyright_LorriVik_g230(line, openIndex, closeIndex).Trim();
				// Only a non-empty argument that _g1454._g1489 splits on ',' into exactly one part
				// is handled.
				if (argument.Length > 0 && _g1454._g1489(argument, ',', false).Length == 1)
				{
					string typeName; string unusedName; string unusedValue;
					string outerConversion = ""; string innerConversion = "";

					if (_g1101._g149(argument, true, out typeName, out unusedName, out unusedValue) == false)
					{
						innerConversion = "System.Convert.ToDouble";
						outerConversion = "System.Convert.ToInt32";
					}
					else
					{
						PrimitiveType argumentType = _g1101._g1141(typeName);

						PrimitiveType innerType, outerType;

						// innerType converts the argument before flooring and outerType converts
						// the floored result; None means no conversion. Double and Decimal need
						// neither, and Float only gets its own type outside. The unsigned kinds go
						// to the next wider signed type: UnsignedShort to Int, UnsignedInt to
						// Long, UnsignedLong to Decimal, each of which can hold every value of its
						// source. Byte and SByte come out as Short, String is only made Double,
						// Object is made Double then Int, and any other type is only made Double.
						switch (argumentType)
						{
							case PrimitiveType.Double:
							case PrimitiveType.Decimal:
							{
								innerType = PrimitiveType.None;
								outerType = PrimitiveType.None;
								break;
							}
							case PrimitiveType.Float:
							{
								innerType = PrimitiveType.None;
								outerType = argumentType;
								break;
							}
							case PrimitiveType.Int:
							case PrimitiveType.Long:
							case PrimitiveType.Short:
							{
								// In Java source the integer kinds skip the inner conversion;
								// elsewhere they are floored as Double.
								if (App._g42 == SourceLanguage.JavaCode)
								{
									innerType = PrimitiveType.None;
								}
								else
								{
									innerType = PrimitiveType.Double;
								}
								outerType = argumentType;
								break;
							}
							case PrimitiveType.Byte:
							case PrimitiveType.SByte:
							{
								if (App._g42 == SourceLanguage.JavaCode)
								{
									innerType = PrimitiveType.None;
								}
								else
								{
									innerType = PrimitiveType.Double;
								}
								outerType = PrimitiveType.Short;
								break;
							}
							case PrimitiveType.UnsignedShort:
							{
								if (App._g42 == SourceLanguage.JavaCode)
								{
									innerType = PrimitiveType.None;
								}
								else
								{
									innerType = PrimitiveType.Double;
								}
								outerType = PrimitiveType.Int;
								break;
							}
							case PrimitiveType.UnsignedInt:
							{
								if (App._g42 == SourceLanguage.JavaCode)
								{
									innerType = PrimitiveType.None;
								}
								else
								{
									innerType = PrimitiveType.Double;
								}
								outerType = PrimitiveType.Long;
								break;
							}
							case PrimitiveType.UnsignedLong:
							{
								if (App._g42 == SourceLanguage.JavaCode)
								{
									innerType = PrimitiveType.None;
								}
								else
								{
									innerType = PrimitiveType.Double;
								}
								outerType = PrimitiveType.Decimal;
								break;
							}
							case PrimitiveType.String:
							{
								innerType = PrimitiveType.Double;
								outerType = PrimitiveType.None;
								break;
							}
							case PrimitiveType.Object:
							{
								innerType = PrimitiveType.Double;
								outerType = PrimitiveType.Int;
								break;
							}
							default:
							{
								innerType = PrimitiveType.Double;
								outerType = PrimitiveType.None;
								break;
							}
						}

						if (innerType != PrimitiveType.None)
						{
							// In Java source both conversions are casts whose type name comes from
							// TypeInference.TypeKindName.
							if (App._g42 == SourceLanguage.JavaCode)
							{
								innerConversion = "(" + TypeInference.TypeKindName(innerType) + ")";
							}
							else if (innerType == PrimitiveType.Double && _g1101._g1117(argumentType))
							{
								innerConversion = "(" + TypeInference.TypeKindName(innerType) + ")";
							}
							else
							{
								innerConversion = _g1323._g1357(innerType);
							}
						}

						// The outer conversion follows the same rule, a cast in Java and
						// _g1323._g1357 text elsewhere.
						if (outerType != PrimitiveType.None)
						{
							if (App._g42 == SourceLanguage.JavaCode)
							{
								outerConversion = "(" + TypeInference.TypeKindName(outerType) + ")";
							}
							else
							{
								outerConversion = _g1323._g1357(outerType);
							}
						}
					}

					// The extra bracket goes in at closeIndex, just before the original closing
					// bracket. The argument span used below, openIndex + 1 up to closeIndex, is
					// therefore unchanged, and this insert must come before the two edits to its
					// left.
					if (outerConversion.Length > 0)
					{
						line = line.Insert(closeIndex, ")");
					}

					if (innerConversion.Length > 0)
					{
						// When _g1444._g1446 accepts the inner conversion with '(', the conversion
						// is a cast, and the argument gets brackets only when _g1036._g1084
						// accepts it. Any other inner conversion is called with the argument in
						// brackets.
						if (_g1444._g1446(innerConversion, '('))
						{
							if (_g1036._g1084(argument))
							{
								_g1454._g1484(ref line, openIndex + 1, closeIndex - openIndex - 1, innerConversion + "(" + argument + ")");
							}
							else
							{
								_g1454._g1484(ref line, openIndex + 1, closeIndex - openIndex - 1, innerConversion + argument);
							}
						}
						else
						{
							_g1454._g1484(ref line, openIndex + 1, closeIndex - openIndex - 1, innerConversion + "(" + argument + ")");
						}
					}

					// The rename comes last. For an Int argument outside Java, Int(n) becomes
					// outer(System.Math.Floor(cast n)), where the cast is built for Double and
					// outer comes from _g1323._g1357 for Int. One opening and one closing bracket
					// were added, so the line stays balanced.
					if (outerConversion.Length > 0)
					{
						_g1454._g1484(ref line, index, "Microsoft.VisualBasic.Conversion.Int".Length, outerConversion + "(System.Math.Floor");
					}
					else
					{
						_g1454._g1484(ref line, index, "Microsoft.VisualBasic.Conversion.Int".Length, "System.Math.Floor");
					}
				}
			}
		}
	}

	/// <summary>
	/// Replaces the name of each single-argument Microsoft.VisualBasic.Conversion.Fix call with
	/// (int) and keeps the bracketed argument, so the call on x becomes (int)(x). A C# cast from a
	/// floating type to int drops the fraction toward zero.
	/// </summary>
	private static void ConvertFix(ref string line)
	{
		if (line.IndexOf('(') == -1)
		{
			return;
		}
		if (line.IndexOf('.') == -1)
		{
			return;
		}
		if (line.Length < "Microsoft.VisualBasic.Conversion.Fix".Length)
		{
			return;
		}

		int index = -1;
		while ((index = _g1454._g1491(line, "Microsoft.VisualBasic.Conversion.Fix(", index + 1, false, false)) > -1)
		{
			if (App._g21)
			{
				return;
			}

			// The bracket after the match is taken as the call's opening bracket. A call with no
			// closing partner ends the pass.
			int openIndex = line.IndexOf('(', index);
			int closeIndex = _g229._g234(line, openIndex, BracketType.Round);
			if (closeIndex <= -1)
			{
				break;
			}

			string argument = _g229.Copyright_LorriVik_g230(line, openIndex, closeIndex).Trim();
			if (argument.Length > 0 && _g1454._g1489(argument, ',', false).Length == 1)
			{
				// Only the name is replaced, so the search moves on from index + 1 through text
				// that no longer holds the path.
				_g1454._g1484(ref line, index, "Microsoft.VisualBasic.Conversion.Fix".Length, "(int)");
			}
		}
	}

	/// <summary>
	/// Types and enums are qualified first, then sub-namespaces; each step works on the line left
	/// by the one before.
	/// </summary>
	public static void QualifyTypesAndNamespaces(ref string line, string currentNamespace)
	{
		QualifyTypes(ref line);
		QualifySubNamespaces(ref line, currentNamespace);
	}

	/// <summary>
	/// Puts Microsoft.VisualBasic. in front of each unqualified occurrence of a sub-namespace name
	/// such as FileIO, skipping the one equal to currentNamespace. An occurrence followed by ( or [
	/// is passed over. The _g1249 and _g2478 checks look only at the name, not its position. Once
	/// they hold at the first unqualified occurrence, that name is not prefixed anywhere on the
	/// line, and the loop moves to the next name.
	/// </summary>
	private static void QualifySubNamespaces(ref string line, string currentNamespace)
	{
		for (int listIndex = 0; listIndex < subNamespaces.Count; listIndex++)
		{
			if (subNamespaces[listIndex] == currentNamespace)
			{
				continue;
			}

			string name = subNamespaces[listIndex];
			int index = line.Length;
			// Right to left; the next search starts at index - 1, before the prefix just written,
			// so the prefixed text is not examined again.
			while (index > 0 && (index = _g1454._g1494(line, name + ".", index - 1, false, false)) > -1)
			{
				if (App._g21)
				{
					return;
				}

				// Only occurrences that fail the position test, the one QualifyFunctions stores as
				// isQualified, are considered, so names already reached through a qualifier are
				// left alone.
				if (Copyright_LorriVik_g645._g652(line, index) == false)
				{
					// The following character is checked only when something follows the name;
					// _g1454._g1506 supplies it for the position right after the name.
					if (index + name.Length < line.Length)
					{
						switch (_g1454._g1506(line, index + name.Length))
						{
							case '(':
							case '[': { continue; }
						}
					}

					// The break leaves the while loop for this name only; the for loop goes on to
					// the next sub-namespace.
					if (_g1249._g139(name) || _g2478._g981(name) || _g2478._g977(name) || _g2478._g979(name))
					{
						break;
					}

					_g1454._g1484(ref line, index, name.Length, "Microsoft.VisualBasic." + name);
				}
			}
		}
	}

	/// <summary>
	/// Library types first, then enums; both use the scan described for QualifySubNamespaces.
	/// </summary>
	public static void QualifyTypes(ref string line)
	{
		QualifyLibraryTypes(ref line);
		QualifyEnums(ref line);
	}

	/// <summary>
	/// Functions, then properties, then constants, all with the same strictCheck, which is passed
	/// on to MemberReferenceMatcher.IsExcludedOccurrence.
	/// </summary>
	public static void QualifyMembers(ref string line, bool strictCheck)
	{
		QualifyFunctions(ref line, strictCheck);
		QualifyProperties(ref line, strictCheck);
		QualifyConstants(ref line, strictCheck);
	}

	/// <summary>
	/// For each table function, finds its occurrences from right to left and writes the full path
	/// over the bare name, or over a short library qualifier that ReplaceQualifiedName accepts.
	/// Occurrences already under the full module path, rejected by the checks below, or in other
	/// case with no bracket after them are left alone.
	/// </summary>
	private static void QualifyFunctions(ref string line, bool strictCheck)
	{
		for (int listIndex = 0; listIndex < libraryFunctions.Count; listIndex++)
		{
			string name = libraryFunctions[listIndex].Name;
			// A line where the name is followed by In with a space on each side is skipped for
			// that name altogether, whatever its other occurrences look like.
			if (_g1454._g1491(line, name + " In ", 0, false, false) > -1)
			{
				continue;
			}

			int index = line.Length;
			while (index > 0 && (index = _g1454._g1494(line, name, index - 1, false, false)) > -1)
			{
				if (App._g21)
				{
					return;
				}

				int replaceStart; int qualifierStart;
				bool isQualified = Copyright_LorriVik_g645._g652(line, index, out qualifierStart); string qualifier;

				if (isQualified)
				{
					// A qualified occurrence whose qualifier, read through _g1036, already equals
					// the module path by the _g1454 comparison needs nothing. Otherwise
					// replaceStart moves back to the qualifier's start, found by _g1444._g1453
					// from index - 1, so Strings.Len is rewritten as a whole.
					qualifier = _g1036.Copyright_LorriVik_g1095(line, index);
					if (_g1454.Copyright_LorriVik_g1465(qualifier, libraryFunctions[listIndex].QualifiedModule))
					{
						continue;
					}
					replaceStart = _g1444._g1453(line, qualifier, index - 1);
				}
				else
				{
					// An unqualified name that any of the four _g2478 checks accepts is left
					// alone.
					if (_g2478._g981(name) || _g2478._g1682(name) || _g2478._g977(name) || _g2478._g979(name))
					{
						continue;
					}
					replaceStart = index; qualifier = "";
				}

				// Mid with nothing but blanks before it, at the very start of the line, is left
				// unchanged; only Mid written after other text is qualified.
				if (name == "Mid" && (replaceStart == 0 || line.Substring(0, replaceStart).Trim().Length == 0))
				{
					continue;
				}

				// hasArguments looks at the character after the name, and caseDiffers compares the
				// found text with the table spelling exactly. A name in other case with no bracket
				// after it is not taken for the function, while a differently cased name followed
				// by a bracket goes on to the next checks.
				bool hasArguments = _g1454._g1506(line, index + name.Length) == '(';
				bool caseDiffers = (line.Substring(index, name.Length) != name);

				if (caseDiffers && !hasArguments)
				{
					continue;
				}

				// The function's descriptor and strictCheck go to
				// MemberReferenceMatcher.IsExcludedOccurrence; a true result leaves this
				// occurrence as it is.
				if (MemberReferenceMatcher.IsExcludedOccurrence(line, index, name, qualifier, false, false, strictCheck, CodeOrigin.CustomAssemblyCode, Scope.Global, libraryFunctions[listIndex].Signature, true, false))
				{
					continue;
				}

				string replacement;
				// Without a bracket the name gets an empty pair, so a bare Command becomes
				// Microsoft.VisualBasic.Interaction.Command().
				if (hasArguments)
				{
					replacement = libraryFunctions[listIndex].QualifiedModule + "." + name;
				}
				else
				{
					replacement = libraryFunctions[listIndex].QualifiedModule + "." + name + "()";
				}

				ReplaceQualifiedName(ref line, replaceStart, qualifier, libraryFunctions[listIndex].Module, name, replacement);
			}
		}
	}

	/// <summary>
	/// Works like QualifyFunctions on the constants table, with three differences. A bare name that
	/// is a parameter of a bracketed lambda on the line is skipped. A line equal to the name as a
	/// whole is replaced outright. The exclusion check gets true as its fifth argument and a null
	/// descriptor.
	/// </summary>
	private static void QualifyConstants(ref string line, bool strictCheck)
	{
		// Every constant name begins with vb, so when _g1444._g1451 returns -1 for vb the whole
		// table is skipped.
		if (_g1444._g1451(line, "vb") == -1)
		{
			return;
		}

		for (int listIndex = 0; listIndex < libraryConstants.Count; listIndex++)
		{
			string name = libraryConstants[listIndex].Name;

			int index = line.Length;
			while (index > 0 && (index = _g1454._g1494(line, name, index - 1, false, false)) > -1)
			{
				if (App._g21)
				{
					return;
				}

				int replaceStart; int qualifierStart;
				bool isQualified = Copyright_LorriVik_g645._g652(line, index, out qualifierStart); string qualifier;

				if (isQualified)
				{
					qualifier = _g1036.Copyright_LorriVik_g1095(line, index);
					if (_g1454.Copyright_LorriVik_g1465(qualifier, libraryConstants[listIndex].QualifiedModule))
					{
						continue;
					}
					replaceStart = _g1444._g1453(line, qualifier, index - 1);
				}
				else
				{
					// Besides the _g2478 checks, IsLambdaParameter keeps a lambda's own parameter
					// from being taken for a constant.
					if (_g2478._g981(name) || _g2478._g977(name) || _g2478._g979(name) || IsLambdaParameter(line, name))
					{
						continue;
					}
					replaceStart = index; qualifier = "";
				}

				// When the _g1454 comparison finds the whole line equal to the name, the line
				// becomes the full path. A line holding only vbCrLf thus becomes
				// Microsoft.VisualBasic.Constants.vbCrLf.
				if (_g1454.Copyright_LorriVik_g1465(line, name))
				{
					line = libraryConstants[listIndex].QualifiedModule + "." + name;
				}
				else if (MemberReferenceMatcher.IsExcludedOccurrence(line, index, name, qualifier, true, false, strictCheck, CodeOrigin.CustomAssemblyCode, Scope.Global, null, true, false) == false)
				{
					ReplaceQualifiedName(ref line, replaceStart, qualifier, libraryConstants[listIndex].Module, name, libraryConstants[listIndex].QualifiedModule + "." + name);
				}
			}
		}
	}

	/// <summary>
	/// Looks at every =&gt; whose preceding character, from _g1454._g1508, is a closing bracket,
	/// splits the bracketed list ending there at commas, and compares each parameter with name. The
	/// answer is for the whole line: a parameter of any such lambda is skipped everywhere on it. A
	/// single parameter written without brackets before =&gt; is not examined.
	/// </summary>
	private static bool IsLambdaParameter(string line, string name)
	{
		int index = -1;
		while ((index = _g1454.Copyright_LorriVik_g1490(line, "=>", index + 1, false, false)) > -1)
		{
			if (index > 0 && (_g1454._g1508(line, index - 1) == ')'))
			{
				// LastIndexOf from index - 1 finds the closing bracket and the _g229 call gives
				// its opening partner. A result of -1 passes this arrow over.
				int closeIndex = line.LastIndexOf(')', index - 1);
				int openIndex = _g229.Copyright_LorriVik_g235(line, closeIndex, BracketType.Round);
				if (openIndex > -1)
				{
					string parameterList = _g229.Copyright_LorriVik_g230(line, openIndex, closeIndex).Trim();
					if (parameterList.Length > 0)
					{
						// A parameter list that _g1454._g1489 splits into parts is checked part by
						// part; an empty list is skipped.
						string[] parameters = _g1454._g1489(parameterList, ',', false);
						foreach (string parameter in parameters)
						{
							if (_g1454.Copyright_LorriVik_g1465(parameter, name))
							{
								return true;
							}
						}
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Same steps as QualifyConstants for the ControlChars and DateAndTime properties, with the In
	/// test from QualifyFunctions and the property's descriptor passed to the exclusion check. A
	/// bare Now becomes Microsoft.VisualBasic.DateAndTime.Now, with no brackets added.
	/// </summary>
	private static void QualifyProperties(ref string line, bool strictCheck)
	{
		for (int listIndex = 0; listIndex < libraryProperties.Count; listIndex++)
		{
			string name = libraryProperties[listIndex].Name;
			if (_g1454._g1491(line, name + " In ", 0, false, false) > -1)
			{
				continue;
			}

			int index = line.Length;
			while (index > 0 && (index = _g1454._g1494(line, name, index - 1, false, false)) > -1)
			{
				if (App._g21)
				{
					return;
				}

				int replaceStart; int qualifierStart;
				bool isQualified = Copyright_LorriVik_g645._g652(line, index, out qualifierStart); string qualifier;
				if (isQualified)
				{
					qualifier = _g1036.Copyright_LorriVik_g1095(line, index);
					if (_g1454.Copyright_LorriVik_g1465(qualifier, libraryProperties[listIndex].QualifiedModule))
					{
						continue;
					}
					replaceStart = _g1444._g1453(line, qualifier, index - 1);
				}
				else
				{
					if (_g2478._g981(name) || _g2478._g977(name) || _g2478._g979(name) || IsLambdaParameter(line, name))
					{
						continue;
					}
					replaceStart = index; qualifier = "";
				}

				// A line consisting of the property name alone is replaced outright by its full
				// path, skipping the exclusion check.
				if (_g1454.Copyright_LorriVik_g1465(line, name))
				{
					line = libraryProperties[listIndex].QualifiedModule + "." + name;
				}
				else if (MemberReferenceMatcher.IsExcludedOccurrence(line, index, name, qualifier, false, false, strictCheck, CodeOrigin.CustomAssemblyCode, Scope.Global, libraryProperties[listIndex].Signature, true, false) == false)
				{
					ReplaceQualifiedName(ref line, replaceStart, qualifier, libraryProperties[listIndex].Module, name, libraryProperties[listIndex].QualifiedModule + "." + name);
				}
			}
		}
	}

	/// <summary>
	/// Writes replacement over the name and, when there is one, its qualifier, which starts at
	/// replaceStart. Only five forms are rewritten: no qualifier, Microsoft.VisualBasic, the
	/// module, VisualBasic plus the module, and VisualBasic. Any other qualifier, such as an object
	/// variable, leaves the line unchanged.
	/// </summary>
	private static void ReplaceQualifiedName(ref string line, int replaceStart, string qualifier, string module, string name, string replacement)
	{
		// No qualifier: only the name's own characters are covered.
		if (qualifier.Length == 0)
		{
			_g1454._g1484(ref line, replaceStart, name.Length, replacement);
			return;
		}
		// The span covers qualifier, period and name: Strings.Len gives 7 + 1 + 3 = 11 characters,
		// replaced by Microsoft.VisualBasic.Strings.Len.
		if (_g1454.Copyright_LorriVik_g1465(qualifier, "Microsoft.VisualBasic"))
		{
			_g1454._g1484(ref line, replaceStart, qualifier.Length + 1 + name.Length, replacement);
			return;
		}

		if (_g1454.Copyright_LorriVik_g1465(qualifier, module))
		{
			_g1454._g1484(ref line, replaceStart, qualifier.Length + 1 + name.Length, replacement);
			return;
		}

		if (_g1454.Copyright_LorriVik_g1465(qualifier, "VisualBasic." + module))
		{
			_g1454._g1484(ref line, replaceStart, qualifier.Length + 1 + name.Length, replacement);
			return;
		}

		if (_g1454.Copyright_LorriVik_g1465(qualifier, "VisualBasic"))
		{
			_g1454._g1484(ref line, replaceStart, qualifier.Length + 1 + name.Length, replacement);
		}
	}

	/// <summary>
	/// Prefixes unqualified occurrences of the names in libraryEnums with Microsoft.VisualBasic. It
	/// uses the same right-to-left scan, position test, bracket skip and per-name break as
	/// QualifySubNamespaces.
	/// </summary>
	private static void QualifyEnums(ref string line)
	{
		for (int listIndex = 0; listIndex < libraryEnums.Count; listIndex++)
		{
			string name = libraryEnums[listIndex];

			int index = line.Length;
			while (index > 0 && (index = _g1454._g1494(line, name, index - 1, false, false)) > -1)
			{
				if (App._g21)
				{
					return;
				}

				if (Copyright_LorriVik_g645._g652(line, index) == false)
				{
					if (index + name.Length < line.Length)
					{
						switch (_g1454._g1506(line, index + name.Length))
						{
							case '(':
							case '[': { continue; }
						}
					}

					if (_g1249._g139(name) || _g2478._g981(name) || _g2478._g977(name) || _g2478._g979(name))
					{
						break;
					}

					_g1454._g1484(ref line, index, name.Length, "Microsoft.VisualBasic." + name);
				}
			}
		}
	}

	/// <summary>
	/// Same scan for libraryTypes, except for the bracket rule. A following [ always skips the
	/// occurrence. A following ( skips it only when the trimmed line fails _g1444._g1446 for '['
	/// and the text before the name fails _g1444._g1449 against _g2229._g2418; otherwise the name
	/// is prefixed despite the bracket.
	/// </summary>
	private static void QualifyLibraryTypes(ref string line)
	{
		for (int listIndex = 0; listIndex < libraryTypes.Count; listIndex++)
		{
			string name = libraryTypes[listIndex];

			int index = line.Length;
			while (index > 0 && (index = _g1454._g1494(line, name, index - 1, false, false)) > -1)
			{
				if (App._g21)
				{
					return;
				}

				if (Copyright_LorriVik_g645._g652(line, index) == false)
				{
					if (index + name.Length < line.Length)
					{
						char nextChar = _g1454._g1506(line, index + name.Length);
						// nextChar comes from _g1454._g1506 for the position right after the name.
						if (nextChar == '[' || ((nextChar == '(') && _g1444._g1446(line.TrimStart(), '[') == false && _g1444._g1449(line.Substring(0, index).TrimEnd(), _g2229._g2418) == false))
						{
							continue;
						}
					}

					if (_g1249._g139(name) || _g2478._g981(name) || _g2478._g977(name) || _g2478._g979(name))
					{
						break;
					}

					_g1454._g1484(ref line, index, name.Length, "Microsoft.VisualBasic." + name);
				}
			}
		}
	}

	/// <summary>
	/// Rewrites file-system calls to System.IO code. First My.Computer.FileSystem paths become
	/// library paths and SpecialDirectories members become temp-path or Environment.GetFolderPath
	/// calls. Then calls of the older FileSystem module are rewritten, and finally each FileIO
	/// FileSystem member is handled in up to three spellings. Those are the full path when the line
	/// mentions Microsoft.VisualBasic, FileSystem. when isFileSystemAlias holds, and the bare name
	/// after RegisterImport. A search for the member name guards each block, and most also need a
	/// bracket.
	/// </summary>
	public static void ConvertFileSystemCalls(ref string line)
	{
		// Both flags are read once from the line as given and are not recomputed after the
		// rewrites below.
		bool hasPeriod = line.IndexOf('.') > -1;
		bool hasParenthesis = line.IndexOf('(') > -1;

		if (hasPeriod)
		{
			// The longer SpecialDirectories path is handled before the general
			// My.Computer.FileSystem. prefix. In the other order it would become
			// Microsoft.VisualBasic.FileIO.FileSystem.SpecialDirectories and miss the mappings
			// below.
			_g1454.Copyright_LorriVik_g1485(ref line, "My.Computer.FileSystem.SpecialDirectories", "Microsoft.VisualBasic.FileIO.SpecialDirectories", true, false, false);
			_g1454.Copyright_LorriVik_g1485(ref line, "My.Computer.FileSystem.", "Microsoft.VisualBasic.FileIO.FileSystem.", true, false, false);
		}
		// Computed after the My.Computer rewrites, so a line that only used My.Computer.FileSystem
		// now counts as mentioning the library.
		bool hasLibraryReference = _g1444._g1451(line, "Microsoft.VisualBasic") > -1;

		if (hasPeriod)
		{
			// Only seven members are mapped: Temp goes to System.IO.Path.GetTempPath() and the
			// others to Environment.GetFolderPath with the SpecialFolder of the same name.
			if (hasLibraryReference && _g1454.Copyright_LorriVik_g1490(line, "Microsoft.VisualBasic.FileIO.SpecialDirectories", 0, false, false) > -1)
			{
				_g1454._g1486(ref line, "Microsoft.VisualBasic.FileIO.SpecialDirectories.Temp", "System.IO.Path.GetTempPath()", true, false, true);
				_g1454._g1486(ref line, "Microsoft.VisualBasic.FileIO.SpecialDirectories.Desktop", "Environment.GetFolderPath(Environment.SpecialFolder.Desktop)", true, false, true);
				_g1454._g1486(ref line, "Microsoft.VisualBasic.FileIO.SpecialDirectories.MyDocuments", "Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)", true, false, true);
				_g1454._g1486(ref line, "Microsoft.VisualBasic.FileIO.SpecialDirectories.MyMusic", "Environment.GetFolderPath(Environment.SpecialFolder.MyMusic)", true, false, true);
				_g1454._g1486(ref line, "Microsoft.VisualBasic.FileIO.SpecialDirectories.MyPictures", "Environment.GetFolderPath(Environment.SpecialFolder.MyPictures)", true, false, true);
				_g1454._g1486(ref line, "Microsoft.VisualBasic.FileIO.SpecialDirectories.ProgramFiles", "Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)", true, false, true);
				_g1454._g1486(ref line, "Microsoft.VisualBasic.FileIO.SpecialDirectories.Programs", "Environment.GetFolderPath(Environment.SpecialFolder.Programs)", true, false, true);
			}
		}

		if (hasPeriod)
		{
			// This block converts calls of the module Microsoft.VisualBasic.FileSystem listed in
			// InitializeLists, not the FileIO class handled further down.
			if (hasLibraryReference && _g1454.Copyright_LorriVik_g1490(line, "FileSystem", 0, false, false) > -1)
			{
				// The number after the target is passed on to
				// MemberConversion.ReplaceFunctionName: 1 for ChDir, 0 for CurDir.
				MemberConversion.ReplaceFunctionName(ref line, "Microsoft.VisualBasic.FileSystem.ChDir", "System.IO.Directory.SetCurrentDirectory", 1);
				MemberConversion.ReplaceFunctionName(ref line, "Microsoft.VisualBasic.FileSystem.CurDir", "System.IO.Directory.GetCurrentDirectory", 0);

				if (hasParenthesis)
				{
					// Only the first FileCopy call is handled. ", true" goes before its closing
					// bracket, giving File.Copy its overwrite argument, and the name is renamed
					// afterwards because it lies before that bracket.
					int copyIndex = _g1454._g1491(line, "Microsoft.VisualBasic.FileSystem.FileCopy(", 0, false, false);
					if (copyIndex > -1)
					{
						int openIndex = line.IndexOf('(', copyIndex);
						int closeIndex = _g229._g234(line, openIndex, BracketType.Round);
						if (closeIndex > -1)
						{
							line = line.Insert(closeIndex, ", true");
							_g1454._g1484(ref line, copyIndex, "Microsoft.VisualBasic.FileSystem.FileCopy".Length, "System.IO.File.Copy");
						}
					}
				}

				MemberConversion.ReplaceFunctionName(ref line, "Microsoft.VisualBasic.FileSystem.FileDateTime", "System.IO.File.GetLastWriteTime", 1);

				if (hasParenthesis)
				{
					// Only the first FileLen call is handled. The whole call becomes a FileInfo
					// length read, so FileLen(p) turns into (new System.IO.FileInfo(p)).Length.
					int lengthIndex = _g1454._g1491(line, "Microsoft.VisualBasic.FileSystem.FileLen(", 0, false, false);
					if (lengthIndex > -1)
					{
						int openIndex = line.IndexOf('(', lengthIndex);
						int closeIndex = _g229._g234(line, openIndex, BracketType.Round);
						if (closeIndex > -1)
						{
							string fileName = _g229.Copyright_LorriVik_g230(line, openIndex, closeIndex).Trim();
							_g1454._g1484(ref line, lengthIndex, 1 + closeIndex - lengthIndex, "(new System.IO.FileInfo(" + fileName + ")).Length");
						}
					}
				}

				// Kill is converted only when the line holds neither * nor ?, since File.Delete
				// takes a single path and does not expand wildcard patterns. Even a * used for
				// multiplication elsewhere on the line keeps the library call.
				if (line.IndexOf('*') == -1 && line.IndexOf('?') == -1)
				{
					MemberConversion.ReplaceFunctionName(ref line, "Microsoft.VisualBasic.FileSystem.Kill", "System.IO.File.Delete", 1);
				}

				MemberConversion.ReplaceFunctionName(ref line, "Microsoft.VisualBasic.FileSystem.MkDir", "System.IO.Directory.CreateDirectory", 1);
				MemberConversion.ReplaceFunctionName(ref line, "Microsoft.VisualBasic.FileSystem.RmDir", "System.IO.Directory.Delete", 1);
			}
		}

		// False on lines without a period; otherwise it is the result _g1101._g1153 gives for the
		// name FileSystem and the full FileIO class path.
		bool isFileSystemAlias = hasPeriod && _g1101._g1153("FileSystem", "Microsoft.VisualBasic.FileIO.FileSystem");
		// Each member block below has this layout: a quick search for the member name, then the
		// full path, the FileSystem. alias and the bare name. Each spelling is passed to
		// MemberConversion with the System.IO target.
		if (hasParenthesis && _g1454.Copyright_LorriVik_g1490(line, "CombinePath", 0, false, false) > -1)
		{
			if (hasPeriod && _g1454.Copyright_LorriVik_g1490(line, "FileSystem", 0, false, false) > -1)
			{
				if (hasLibraryReference)
				{
					MemberConversion.ReplaceFunctionName(ref line, "Microsoft.VisualBasic.FileIO.FileSystem.CombinePath", "System.IO.Path.Combine", 2);
				}
				if (isFileSystemAlias)
				{
					MemberConversion.ReplaceFunctionName(ref line, "FileSystem.CombinePath", "System.IO.Path.Combine", 2);
				}
			}
			// The bare spelling is rewritten only after RegisterImport has seen the FileIO
			// FileSystem import.
			if (isFileSystemImported)
			{
				MemberConversion.ReplaceFunctionName(ref line, "CombinePath", "System.IO.Path.Combine", 2);
			}
		}
		if (hasParenthesis && _g1454.Copyright_LorriVik_g1490(line, "CopyFile", 0, false, false) > -1)
		{
			if (hasPeriod && _g1454.Copyright_LorriVik_g1490(line, "FileSystem", 0, false, false) > -1)
			{
				if (hasLibraryReference)
				{
					MemberConversion.ReplaceFunctionName(ref line, "Microsoft.VisualBasic.FileIO.FileSystem.CopyFile", "System.IO.File.Copy", 2);
					// CopyFile goes through MemberConversion.ReplaceFunctionName twice, with 2 and
					// then 3 as the last argument; the alias and bare spellings do the same.
					MemberConversion.ReplaceFunctionName(ref line, "Microsoft.VisualBasic.FileIO.FileSystem.CopyFile", "System.IO.File.Copy", 3);
				}

				if (isFileSystemAlias)
				{
					MemberConversion.ReplaceFunctionName(ref line, "FileSystem.CopyFile", "System.IO.File.Copy", 2);
					MemberConversion.ReplaceFunctionName(ref line, "FileSystem.CopyFile", "System.IO.File.Copy", 3);
				}
			}

			if (isFileSystemImported)
			{
				MemberConversion.ReplaceFunctionName(ref line, "CopyFile", "System.IO.File.Copy", 2);
				MemberConversion.ReplaceFunctionName(ref line, "CopyFile", "System.IO.File.Copy", 3);
			}
		}
		if (hasParenthesis && _g1454.Copyright_LorriVik_g1490(line, "CreateDirectory", 0, false, false) > -1)
		{
			if (hasPeriod && _g1454.Copyright_LorriVik_g1490(line, "FileSystem", 0, false, false) > -1)
			{
				if (hasLibraryReference)
				{
					MemberConversion.ReplaceFunctionName(ref line, "Microsoft.VisualBasic.FileIO.FileSystem.CreateDirectory", "System.IO.Directory.CreateDirectory", 1);
				}
				if (isFileSystemAlias)
				{
					MemberConversion.ReplaceFunctionName(ref line, "FileSystem.CreateDirectory", "System.IO.Directory.CreateDirectory", 1);
				}
			}
			if (isFileSystemImported)
			{
				MemberConversion.ReplaceFunctionName(ref line, "CreateDirectory", "System.IO.Directory.CreateDirectory", 1);
			}
		}
		// CurrentDirectory is a property, so no bracket is required.
		// MemberConversion.ConvertPropertyAccess gets System.IO.Directory.SetCurrentDirectory and
		// then System.IO.Directory.GetCurrentDirectory.
		if (_g1454.Copyright_LorriVik_g1490(line, "CurrentDirectory", 0, false, false) > -1)
		{
			if (hasPeriod && _g1454.Copyright_LorriVik_g1490(line, "FileSystem", 0, false, false) > -1)
			{
				if (hasLibraryReference)
				{
					MemberConversion.ConvertPropertyAccess(ref line, "", "Microsoft.VisualBasic.FileIO.FileSystem.CurrentDirectory", "System.IO.Directory.SetCurrentDirectory", "System.IO.Directory.GetCurrentDirectory", true);
				}

				if (isFileSystemAlias)
				{
					MemberConversion.ConvertPropertyAccess(ref line, "", "FileSystem.CurrentDirectory", "System.IO.Directory.SetCurrentDirectory", "System.IO.Directory.GetCurrentDirectory", true);
				}
			}

			if (isFileSystemImported)
			{
				MemberConversion.ConvertPropertyAccess(ref line, "", "CurrentDirectory", "System.IO.Directory.SetCurrentDirectory", "System.IO.Directory.GetCurrentDirectory", true);
			}
		}
		// DeleteDirectoryOption values become the bool that Directory.Delete takes as its second
		// argument: ThrowIfDirectoryNonEmpty becomes false and DeleteAllContents true. This runs
		// before the DeleteDirectory block, so DeleteDirectory(p,
		// DeleteDirectoryOption.DeleteAllContents) reaches it as DeleteDirectory(p, true). For
		// each value, the longer spellings are tried before the shorter ones they end with.
		if (hasPeriod && _g1454.Copyright_LorriVik_g1490(line, "DeleteDirectoryOption", 0, false, false) > -1)
		{
			_g1454._g1486(ref line, "Microsoft.VisualBasic.FileIO.DeleteDirectoryOption.ThrowIfDirectoryNonEmpty", "false", true, false, true);
			_g1454._g1486(ref line, "Microsoft.VisualBasic.FileIO.DeleteDirectoryOption.DeleteAllContents", "true", true, false, true);
			_g1454._g1486(ref line, "FileIO.DeleteDirectoryOption.ThrowIfDirectoryNonEmpty", "false", true, false, true);
			_g1454._g1486(ref line, "DeleteDirectoryOption.ThrowIfDirectoryNonEmpty", "false", true, false, true);
			_g1454._g1486(ref line, "FileIO.DeleteDirectoryOption.DeleteAllContents", "true", true, false, true);
			_g1454._g1486(ref line, "DeleteDirectoryOption.DeleteAllContents", "true", true, false, true);
		}
		if (hasParenthesis && _g1454.Copyright_LorriVik_g1490(line, "DeleteDirectory", 0, false, false) > -1)
		{
			if (hasPeriod && _g1454.Copyright_LorriVik_g1490(line, "FileSystem", 0, false, false) > -1)
			{
				if (hasLibraryReference)
				{
					MemberConversion.ReplaceFunctionName(ref line, "Microsoft.VisualBasic.FileIO.FileSystem.DeleteDirectory", "System.IO.Directory.Delete", 2);
				}
				if (isFileSystemAlias)
				{
					MemberConversion.ReplaceFunctionName(ref line, "FileSystem.DeleteDirectory", "System.IO.Directory.Delete", 2);
				}
			}
			if (isFileSystemImported)
			{
				MemberConversion.ReplaceFunctionName(ref line, "DeleteDirectory", "System.IO.Directory.Delete", 2);
			}
		}
		if (hasParenthesis && _g1454.Copyright_LorriVik_g1490(line, "DeleteFile", 0, false, false) > -1)
		{
			if (hasPeriod && _g1454.Copyright_LorriVik_g1490(line, "FileSystem", 0, false, false) > -1)
			{
				if (hasLibraryReference)
				{
					MemberConversion.ReplaceFunctionName(ref line, "Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile", "System.IO.File.Delete", 1);
				}
				if (isFileSystemAlias)
				{
					MemberConversion.ReplaceFunctionName(ref line, "FileSystem.DeleteFile", "System.IO.File.Delete", 1);
				}
			}
			if (isFileSystemImported)
			{
				MemberConversion.ReplaceFunctionName(ref line, "DeleteFile", "System.IO.File.Delete", 1);
			}
		}
		if (hasParenthesis && _g1454.Copyright_LorriVik_g1490(line, "DirectoryExists", 0, false, false) > -1)
		{
			if (hasPeriod && _g1454.Copyright_LorriVik_g1490(line, "FileSystem", 0, false, false) > -1)
			{
				if (hasLibraryReference)
				{
					MemberConversion.ReplaceFunctionName(ref line, "Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists", "System.IO.Directory.Exists", 1);
				}
				if (isFileSystemAlias)
				{
					MemberConversion.ReplaceFunctionName(ref line, "FileSystem.DirectoryExists", "System.IO.Directory.Exists", 1);
				}
			}
			if (isFileSystemImported)
			{
				MemberConversion.ReplaceFunctionName(ref line, "DirectoryExists", "System.IO.Directory.Exists", 1);
			}
		}
		if (hasParenthesis && _g1454.Copyright_LorriVik_g1490(line, "FileExists", 0, false, false) > -1)
		{
			if (hasPeriod && _g1454.Copyright_LorriVik_g1490(line, "FileSystem", 0, false, false) > -1)
			{
				if (hasLibraryReference)
				{
					MemberConversion.ReplaceFunctionName(ref line, "Microsoft.VisualBasic.FileIO.FileSystem.FileExists", "System.IO.File.Exists", 1);
				}
				if (isFileSystemAlias)
				{
					MemberConversion.ReplaceFunctionName(ref line, "FileSystem.FileExists", "System.IO.File.Exists", 1);
				}
			}
			if (isFileSystemImported)
			{
				MemberConversion.ReplaceFunctionName(ref line, "FileExists", "System.IO.File.Exists", 1);
			}
		}
		// GetDirectoryInfo, GetDriveInfo and GetFileInfo become constructor calls: the name is
		// replaced by new plus the System.IO type, and the argument stays.
		if (hasParenthesis && _g1454.Copyright_LorriVik_g1490(line, "GetDirectoryInfo", 0, false, false) > -1)
		{
			if (hasPeriod && _g1454.Copyright_LorriVik_g1490(line, "FileSystem", 0, false, false) > -1)
			{
				if (hasLibraryReference)
				{
					MemberConversion.ReplaceFunctionName(ref line, "Microsoft.VisualBasic.FileIO.FileSystem.GetDirectoryInfo", "new System.IO.DirectoryInfo", 1);
				}

				if (isFileSystemAlias)
				{
					MemberConversion.ReplaceFunctionName(ref line, "FileSystem.GetDirectoryInfo", "new System.IO.DirectoryInfo", 1);
				}
			}

			if (isFileSystemImported)
			{
				MemberConversion.ReplaceFunctionName(ref line, "GetDirectoryInfo", "new System.IO.DirectoryInfo", 1);
			}
		}
		if (hasParenthesis && _g1454.Copyright_LorriVik_g1490(line, "GetDriveInfo", 0, false, false) > -1)
		{
			if (hasPeriod && _g1454.Copyright_LorriVik_g1490(line, "FileSystem", 0, false, false) > -1)
			{
				if (hasLibraryReference)
				{
					MemberConversion.ReplaceFunctionName(ref line, "Microsoft.VisualBasic.FileIO.FileSystem.GetDriveInfo", "new System.IO.DriveInfo", 1);
				}
				if (isFileSystemAlias)
				{
					MemberConversion.ReplaceFunctionName(ref line, "FileSystem.GetDriveInfo", "new System.IO.DriveInfo", 1);
				}
			}
			if (isFileSystemImported)
			{
				MemberConversion.ReplaceFunctionName(ref line, "GetDriveInfo", "new System.IO.DriveInfo", 1);
			}
		}
		if (hasParenthesis && _g1454.Copyright_LorriVik_g1490(line, "GetFileInfo", 0, false, false) > -1)
		{
			if (hasPeriod && _g1454.Copyright_LorriVik_g1490(line, "FileSystem", 0, false, false) > -1)
			{
				if (hasLibraryReference)
				{
					MemberConversion.ReplaceFunctionName(ref line, "Microsoft.VisualBasic.FileIO.FileSystem.GetFileInfo", "new System.IO.FileInfo", 1);
				}
				if (isFileSystemAlias)
				{
					MemberConversion.ReplaceFunctionName(ref line, "FileSystem.GetFileInfo", "new System.IO.FileInfo", 1);
				}
			}
			if (isFileSystemImported)
			{
				MemberConversion.ReplaceFunctionName(ref line, "GetFileInfo", "new System.IO.FileInfo", 1);
			}
		}
		if (hasParenthesis && _g1454.Copyright_LorriVik_g1490(line, "GetName", 0, false, false) > -1)
		{
			if (hasPeriod && _g1454.Copyright_LorriVik_g1490(line, "FileSystem", 0, false, false) > -1)
			{
				if (hasLibraryReference)
				{
					MemberConversion.ReplaceFunctionName(ref line, "Microsoft.VisualBasic.FileIO.FileSystem.GetName", "System.IO.Path.GetFileName", 1);
				}
				if (isFileSystemAlias)
				{
					MemberConversion.ReplaceFunctionName(ref line, "FileSystem.GetName", "System.IO.Path.GetFileName", 1);
				}
			}
			if (isFileSystemImported)
			{
				MemberConversion.ReplaceFunctionName(ref line, "GetName", "System.IO.Path.GetFileName", 1);
			}
		}
		if (hasParenthesis && _g1454.Copyright_LorriVik_g1490(line, "GetParentPath", 0, false, false) > -1)
		{
			if (hasPeriod && _g1454.Copyright_LorriVik_g1490(line, "FileSystem", 0, false, false) > -1)
			{
				if (hasLibraryReference)
				{
					MemberConversion.ReplaceFunctionName(ref line, "Microsoft.VisualBasic.FileIO.FileSystem.GetParentPath", "System.IO.Path.GetDirectoryName", 1);
				}
				if (isFileSystemAlias)
				{
					MemberConversion.ReplaceFunctionName(ref line, "FileSystem.GetParentPath", "System.IO.Path.GetDirectoryName", 1);
				}
			}
			if (isFileSystemImported)
			{
				MemberConversion.ReplaceFunctionName(ref line, "GetParentPath", "System.IO.Path.GetDirectoryName", 1);
			}
		}
		// GetTempFileName needs no bracket on the line, and 0 is passed as the last argument to
		// MemberConversion.
		if (_g1454.Copyright_LorriVik_g1490(line, "GetTempFileName", 0, false, false) > -1)
		{
			if (hasPeriod && _g1454.Copyright_LorriVik_g1490(line, "FileSystem", 0, false, false) > -1)
			{
				if (hasLibraryReference)
				{
					MemberConversion.ReplaceFunctionName(ref line, "Microsoft.VisualBasic.FileIO.FileSystem.GetTempFileName", "System.IO.Path.GetTempFileName", 0);
				}
				if (isFileSystemAlias)
				{
					MemberConversion.ReplaceFunctionName(ref line, "FileSystem.GetTempFileName", "System.IO.Path.GetTempFileName", 0);
				}
			}
			if (isFileSystemImported)
			{
				MemberConversion.ReplaceFunctionName(ref line, "GetTempFileName", "System.IO.Path.GetTempFileName", 0);
			}
		}
		if (hasParenthesis && _g1454.Copyright_LorriVik_g1490(line, "MoveDirectory", 0, false, false) > -1)
		{
			if (hasPeriod && _g1454.Copyright_LorriVik_g1490(line, "FileSystem", 0, false, false) > -1)
			{
				if (hasLibraryReference)
				{
					MemberConversion.ReplaceFunctionName(ref line, "Microsoft.VisualBasic.FileIO.FileSystem.MoveDirectory", "System.IO.Directory.Move", 2);
				}
				if (isFileSystemAlias)
				{
					MemberConversion.ReplaceFunctionName(ref line, "FileSystem.MoveDirectory", "System.IO.Directory.Move", 2);
				}
			}
			if (isFileSystemImported)
			{
				MemberConversion.ReplaceFunctionName(ref line, "MoveDirectory", "System.IO.Directory.Move", 2);
			}
		}
		if (hasParenthesis && _g1454.Copyright_LorriVik_g1490(line, "MoveFile", 0, false, false) > -1)
		{
			if (hasPeriod && _g1454.Copyright_LorriVik_g1490(line, "FileSystem", 0, false, false) > -1)
			{
				if (hasLibraryReference)
				{
					MemberConversion.ReplaceFunctionName(ref line, "Microsoft.VisualBasic.FileIO.FileSystem.MoveFile", "System.IO.File.Move", 2);
				}
				if (isFileSystemAlias)
				{
					MemberConversion.ReplaceFunctionName(ref line, "FileSystem.MoveFile", "System.IO.File.Move", 2);
				}
			}
			if (isFileSystemImported)
			{
				MemberConversion.ReplaceFunctionName(ref line, "MoveFile", "System.IO.File.Move", 2);
			}
		}
		// OpenTextFileReader and OpenTextFileWriter calls are rebuilt whole here rather than
		// renamed. Each is scanned left to right with the search's last flag set to true.
		if (hasParenthesis)
		{
			int readerIndex = -1;
			while ((readerIndex = _g1454.Copyright_LorriVik_g1490(line, "OpenTextFileReader(", readerIndex + 1, false, true)) > -1)
			{
				if (App._g21)
				{
					return;
				}

				int readerStart;
				// A qualified call is handled only when its qualifier is exactly
				// Microsoft.VisualBasic.FileIO.FileSystem, or exactly FileSystem while
				// isFileSystemAlias holds, compared with ordinal case. An empty qualifier stops
				// the scan, and readerStart moves back to the qualifier's first character.
				if (Copyright_LorriVik_g645._g652(line, readerIndex))
				{
					string readerQualifier = _g1036.Copyright_LorriVik_g1095(line, readerIndex);
					if (readerQualifier.Length == 0)
					{
						break;
					}

					if (readerQualifier != "Microsoft.VisualBasic.FileIO.FileSystem" && (isFileSystemAlias == false || !(readerQualifier == "FileSystem")))
					{
						continue;
					}

					readerStart = _g1444._g1453(line, readerQualifier, readerIndex);
				}
				else if (isFileSystemImported == false)
				{
					continue;
				}
				else
				{
					readerStart = readerIndex;
				}

				int readerOpen = line.IndexOf('(', readerIndex);
				int readerClose = _g229._g234(line, readerOpen, BracketType.Round);
				if (readerClose > -1)
				{
					string readerArguments = _g229.Copyright_LorriVik_g230(line, readerOpen, readerClose).Trim();
					if (readerArguments.Length > 0)
					{
						string[] readerArgumentList = _g1454._g1489(readerArguments, ',', false);
						// One argument, the path: UTF-8 and true are added, and true makes
						// StreamReader detect the encoding from a byte order mark. Two arguments,
						// path and encoding: only true is added. Any other count leaves the call
						// unchanged.
						if (readerArgumentList.Length == 1)
						{
							_g1454._g1484(ref line, readerStart, 1 + readerClose - readerStart, "new System.IO.StreamReader(" + readerArguments + ", System.Text.Encoding.UTF8, true)");
						}
						else if (readerArgumentList.Length == 2)
						{
							_g1454._g1484(ref line, readerStart, 1 + readerClose - readerStart, "new System.IO.StreamReader(" + readerArguments + ", true)");
						}
					}
				}
			}

			int writerIndex = -1;
			while ((writerIndex = _g1454.Copyright_LorriVik_g1490(line, "OpenTextFileWriter(", writerIndex + 1, false, true)) > -1)
			{
				if (App._g21)
				{
					return;
				}

				int writerStart;
				if (Copyright_LorriVik_g645._g652(line, writerIndex))
				{
					string writerQualifier = _g1036.Copyright_LorriVik_g1095(line, writerIndex);
					if (writerQualifier.Length == 0)
					{
						break;
					}

					if (writerQualifier != "Microsoft.VisualBasic.FileIO.FileSystem" && (isFileSystemAlias == false || !(writerQualifier == "FileSystem")))
					{
						continue;
					}

					writerStart = _g1444._g1453(line, writerQualifier, writerIndex);
				}
				else if (isFileSystemImported == false)
				{
					continue;
				}
				else
				{
					writerStart = writerIndex;
				}

				int writerOpen = line.IndexOf('(', writerIndex);
				int writerClose = _g229._g234(line, writerOpen, BracketType.Round);
				if (writerClose > -1)
				{
					string writerArguments = _g229.Copyright_LorriVik_g230(line, writerOpen, writerClose).Trim();
					if (writerArguments.Length > 0)
					{
						string[] writerArgumentList = _g1454._g1489(writerArguments, ',', false);
						// Two arguments, path and append flag, get UTF-8 as the encoding to fit
						// the StreamWriter constructor taking path, append and encoding. Three
						// arguments are passed as they are, and any other count is left unchanged.
						// OpenTextFileWriter(f, a) thus becomes new System.IO.StreamWriter(f, a,
						// System.Text.Encoding.UTF8).
						if (writerArgumentList.Length == 2)
						{
							_g1454._g1484(ref line, writerStart, 1 + writerClose - writerStart, "new System.IO.StreamWriter(" + writerArguments + ", System.Text.Encoding.UTF8)");
						}
						else if (writerArgumentList.Length == 3)
						{
							_g1454._g1484(ref line, writerStart, 1 + writerClose - writerStart, "new System.IO.StreamWriter(" + writerArguments + ")");
						}
					}
				}
			}
		}

		// ReadAllBytes and ReadAllText map to System.IO.File methods of the same name, each with 1
		// as the last argument.
		if (hasParenthesis && _g1454.Copyright_LorriVik_g1490(line, "ReadAllBytes", 0, false, false) > -1)
		{
			if (hasPeriod && _g1454.Copyright_LorriVik_g1490(line, "FileSystem", 0, false, false) > -1)
			{
				if (hasLibraryReference)
				{
					MemberConversion.ReplaceFunctionName(ref line, "Microsoft.VisualBasic.FileIO.FileSystem.ReadAllBytes", "System.IO.File.ReadAllBytes", 1);
				}
				if (isFileSystemAlias)
				{
					MemberConversion.ReplaceFunctionName(ref line, "FileSystem.ReadAllBytes", "System.IO.File.ReadAllBytes", 1);
				}
			}
			if (isFileSystemImported)
			{
				MemberConversion.ReplaceFunctionName(ref line, "ReadAllBytes", "System.IO.File.ReadAllBytes", 1);
			}
		}
		if (hasParenthesis && _g1454.Copyright_LorriVik_g1490(line, "ReadAllText", 0, false, false) > -1)
		{
			if (hasPeriod && _g1454.Copyright_LorriVik_g1490(line, "FileSystem", 0, false, false) > -1)
			{
				if (hasLibraryReference)
				{
					MemberConversion.ReplaceFunctionName(ref line, "Microsoft.VisualBasic.FileIO.FileSystem.ReadAllText", "System.IO.File.ReadAllText", 1);
				}
				if (isFileSystemAlias)
				{
					MemberConversion.ReplaceFunctionName(ref line, "FileSystem.ReadAllText", "System.IO.File.ReadAllText", 1);
				}
			}
			if (isFileSystemImported)
			{
				MemberConversion.ReplaceFunctionName(ref line, "ReadAllText", "System.IO.File.ReadAllText", 1);
			}
		}
	}

	/// <summary>
	/// Renames single-argument Microsoft.VisualBasic.Interaction.Environ calls to
	/// System.Environment.GetEnvironmentVariable and keeps the argument, but only when
	/// _g1101._g1112 accepts the argument text. Calls with other counts, or with a rejected
	/// argument, stay as they are.
	/// </summary>
	public static void ConvertEnviron(ref string line)
	{
		if (line.IndexOf('.') == -1)
		{
			return;
		}
		if (line.IndexOf('(') == -1)
		{
			return;
		}
		if (line.Length < "Microsoft.VisualBasic.Interaction.Environ".Length)
		{
			return;
		}

		int index = -1;
		// Left to right. After a rename the searched text is gone at index, so the search from
		// index + 1 moves on; the length test stops it once index reaches the last character.
		while (line.Length > index + 1 && (index = _g1454._g1491(line, "Microsoft.VisualBasic.Interaction.Environ(", index + 1, false, false)) > -1)
		{
			if (App._g21)
			{
				return;
			}

			int argumentsStart = index + "Microsoft.VisualBasic.Interaction.Environ".Length;
			string arguments = _g229.Copyright_LorriVik_g230(line, argumentsStart, BracketType.Round).Trim();
			if (arguments.Length != 0)
			{
				string[] argumentList = _g1454._g1489(arguments, ',', false);
				if (argumentList.Length == 1)
				{
					_g229._g234(line, argumentsStart, BracketType.Round);
					// Only the name is replaced; the bracket and its argument stay.
					if (_g1101._g1112(arguments))
					{
						_g1454._g1484(ref line, index, "Microsoft.VisualBasic.Interaction.Environ".Length, "System.Environment.GetEnvironmentVariable");
					}
				}
			}
		}
	}

	/// <summary>
	/// Maps MsgBoxResult members and the matching vb constants to System.Windows.Forms.DialogResult
	/// members. Then it rebuilds the first Microsoft.VisualBasic.Interaction.MsgBox call on the
	/// line as System.Windows.Forms.MessageBox.Show. The mapping covers OK, Cancel, Ignore, Yes,
	/// No, Retry and Abort, and only the first call is rebuilt.
	/// </summary>
	public static void ConvertMsgBox(ref string line)
	{
		if (line.IndexOf('.') == -1)
		{
			return;
		}
		// Every rewrite below needs the library name on the line, so without it the method returns
		// before any search.
		if (line.Length < "Microsoft.VisualBasic".Length || _g1454.Copyright_LorriVik_g1490(line, "Microsoft.VisualBasic", 0, false, false) == -1)
		{
			return;
		}

		// The length test skips the search on lines too short to hold a MsgBoxResult member; the
		// Constants block below uses the same guard.
		if (line.Length > "Microsoft.VisualBasic.MsgBoxResult.".Length && _g1454.Copyright_LorriVik_g1490(line, "Microsoft.VisualBasic.MsgBoxResult", 0, false, false) > -1)
		{
			_g1454.Copyright_LorriVik_g1485(ref line, "Microsoft.VisualBasic.MsgBoxResult.OK", "System.Windows.Forms.DialogResult.OK", false, false, false);
			_g1454.Copyright_LorriVik_g1485(ref line, "Microsoft.VisualBasic.MsgBoxResult.Cancel", "System.Windows.Forms.DialogResult.Cancel", false, false, false);
			_g1454.Copyright_LorriVik_g1485(ref line, "Microsoft.VisualBasic.MsgBoxResult.Ignore", "System.Windows.Forms.DialogResult.Ignore", false, false, false);
			_g1454.Copyright_LorriVik_g1485(ref line, "Microsoft.VisualBasic.MsgBoxResult.Yes", "System.Windows.Forms.DialogResult.Yes", false, false, false);
			_g1454.Copyright_LorriVik_g1485(ref line, "Microsoft.VisualBasic.MsgBoxResult.No", "System.Windows.Forms.DialogResult.No", false, false, false);
			_g1454.Copyright_LorriVik_g1485(ref line, "Microsoft.VisualBasic.MsgBoxResult.Retry", "System.Windows.Forms.DialogResult.Retry", false, false, false);
			_g1454.Copyright_LorriVik_g1485(ref line, "Microsoft.VisualBasic.MsgBoxResult.Abort", "System.Windows.Forms.DialogResult.Abort", false, false, false);
		}

		if (line.Length > "Microsoft.VisualBasic.Constants.".Length && _g1454.Copyright_LorriVik_g1490(line, "Microsoft.VisualBasic.Constants", 0, false, false) > -1)
		{
			_g1454.Copyright_LorriVik_g1485(ref line, "Microsoft.VisualBasic.Constants.vbOK", "System.Windows.Forms.DialogResult.OK", false, false, false);
			_g1454.Copyright_LorriVik_g1485(ref line, "Microsoft.VisualBasic.Constants.vbCancel", "System.Windows.Forms.DialogResult.Cancel", false, false, false);
			_g1454.Copyright_LorriVik_g1485(ref line, "Microsoft.VisualBasic.Constants.vbIgnore", "System.Windows.Forms.DialogResult.Ignore", false, false, false);
			_g1454.Copyright_LorriVik_g1485(ref line, "Microsoft.VisualBasic.Constants.vbYes", "System.Windows.Forms.DialogResult.Yes", false, false, false);
			_g1454.Copyright_LorriVik_g1485(ref line, "Microsoft.VisualBasic.Constants.vbNo", "System.Windows.Forms.DialogResult.No", false, false, false);
			_g1454.Copyright_LorriVik_g1485(ref line, "Microsoft.VisualBasic.Constants.vbRetry", "System.Windows.Forms.DialogResult.Retry", false, false, false);
			_g1454.Copyright_LorriVik_g1485(ref line, "Microsoft.VisualBasic.Constants.vbAbort", "System.Windows.Forms.DialogResult.Abort", false, false, false);
		}

		// A call with an empty argument list is left as it is, and the method returns.
		int index = _g1454.Copyright_LorriVik_g1490(line, "Microsoft.VisualBasic.Interaction.MsgBox(", 0, false, false);
		if (index > -1)
		{
			int openIndex = line.IndexOf('(', index);
			string arguments = _g229.Copyright_LorriVik_g230(line, openIndex, BracketType.Round).Trim();
			if (arguments.Length == 0)
			{
				return;
			}

			string[] argumentList = _g1454._g1489(arguments, ',', false);
			string prompt = "", title = "", style = "", buttons = "", newArguments = "";

			int closeIndex;
			switch (argumentList.Length)
			{
				// A single argument, the prompt, is passed unchanged.
				case 1:
				{
					newArguments = argumentList[0];
					break;
				}
				// MsgBox takes prompt, buttons and title, while MessageBox.Show takes text,
				// caption and buttons. So the style moves to the end and an empty caption fills
				// its place: MsgBox(p, s) becomes MessageBox.Show(p, string.Empty, b). b comes
				// from _g1851._g1897, and an empty result leaves the call unchanged.
				case 2:
				{
					prompt = argumentList[0].Trim();
					style = argumentList[1].Trim();

					buttons = _g1851._g1897(style);
					if (buttons.Length == 0)
					{
						return;
					}

					newArguments = prompt + ", string.Empty, " + buttons;
					break;
				}
				// With three arguments the title moves to second place. An empty style, as in
				// MsgBox(p, , t), drops the buttons and gives MessageBox.Show(p, t).
				case 3:
				{
					prompt = argumentList[0].Trim();
					style = argumentList[1].Trim();
					title = argumentList[2].Trim();

					if (style.Length > 0)
					{
						buttons = _g1851._g1897(style);
						if (buttons.Length == 0)
						{
							return;
						}

						newArguments = prompt + ", " + title + ", " + buttons;
					}
					else
					{
						newArguments = prompt + ", " + title;
					}

					break;
				}
			}

			// The closing bracket is found only now, just before the whole call from its name
			// through that bracket is replaced.
			closeIndex = _g229._g234(line, openIndex, BracketType.Round);
			_g1454._g1484(ref line, index, 1 + closeIndex - index, "System.Windows.Forms.MessageBox.Show(" + newArguments + ")");
		}
	}

	/// <summary>
	/// Turns each call of the qualified function into a bracketed equality test of its argument
	/// text against comparedValue. With comparedValue null, a call on x becomes (x == null). A call
	/// with empty brackets stays.
	/// </summary>
	public static void ConvertComparisonFunction(ref string line, string functionName, string moduleName, string comparedValue)
	{
		if (line.IndexOf('(') == -1)
		{
			return;
		}
		if (line.IndexOf('.') == -1)
		{
			return;
		}

		string fullName = "Microsoft.VisualBasic." + moduleName + "." + functionName;
		if (line.Length < fullName.Length)
		{
			return;
		}

		int index = -1;
		// Left to right; the rewritten text no longer holds the function path, so the search from
		// index + 1 moves on.
		while (line.Length > index + 1 && (index = _g1454._g1491(line, fullName + '(', index + 1, false, false)) > -1)
		{
			if (App._g21)
			{
				return;
			}

			int argumentsStart = index + fullName.Length;
			string argument = _g229.Copyright_LorriVik_g230(line, argumentsStart, BracketType.Round).Trim();
			if (argument.Length > 0)
			{
				string comparison = "(" + argument + " == " + comparedValue + ")";
				int argumentsEnd = _g229._g234(line, argumentsStart, BracketType.Round);
				_g1454._g1484(ref line, index, 1 + argumentsEnd - index, comparison);
			}
		}
	}

	/// <summary>
	/// Turns DatePart calls into a property read on the date, so DatePart(interval, d) becomes
	/// d.Month and the like. A third argument must be FirstDayOfWeek.Sunday and a fourth
	/// FirstWeekOfYear.Jan1, tested through _g1454._g1467. The interval may be a string literal, as
	/// _g1454._g1471 decides, or a DateInterval member. Any interval other than day, hour, minute,
	/// month, second or year leaves the call unchanged, and calls are handled right to left.
	/// </summary>
	private static void ConvertDatePart(ref string line)
	{
		if (line.IndexOf('(') == -1)
		{
			return;
		}
		if (line.IndexOf('.') == -1)
		{
			return;
		}
		if (line.Length < "Microsoft.VisualBasic.DateAndTime.DatePart".Length)
		{
			return;
		}

		int index = line.Length;
		while (index > 0 && (index = _g1454.Copyright_LorriVik_g1495(line, "Microsoft.VisualBasic.DateAndTime.DatePart(", index - 1, false, false)) > -1)
		{
			if (App._g21)
			{
				return;
			}

			int argumentsStart = index + "Microsoft.VisualBasic.DateAndTime.DatePart".Length;
			string arguments = _g229.Copyright_LorriVik_g230(line, argumentsStart, BracketType.Round).Trim();
			if (arguments.Length != 0)
			{
				string[] argumentList = _g1454._g1489(arguments, ',', false);
				// Two to four arguments are accepted; with two, neither of the setting tests
				// applies.
				if (argumentList.Length >= 2 && argumentList.Length <= 4)
				{
					if (argumentList.Length < 3 || _g1454._g1467(argumentList[2], "FirstDayOfWeek.Sunday", true, false))
					{
						if (argumentList.Length != 4 || _g1454._g1467(argumentList[3], "FirstWeekOfYear.Jan1", true, false))
						{
							string interval = argumentList[0];
							string propertyName = ""; bool isStringInterval;

							// A string literal is compared in its quoted form: D day, H hour, N
							// minute, M month, S second, YYYY year; any other literal skips the
							// call.
							if (_g1454._g1471(interval))
							{
								isStringInterval = true;
								if (_g1454.Copyright_LorriVik_g1465(interval, "\"D\""))
								{
									propertyName = "Day";
								}
								else if (_g1454.Copyright_LorriVik_g1465(interval, "\"H\""))
								{
									propertyName = "Hour";
								}
								else if (_g1454.Copyright_LorriVik_g1465(interval, "\"N\""))
								{
									propertyName = "Minute";
								}
								else if (_g1454.Copyright_LorriVik_g1465(interval, "\"M\""))
								{
									propertyName = "Month";
								}
								else if (_g1454.Copyright_LorriVik_g1465(interval, "\"S\""))
								{
									propertyName = "Second";
								}
								else if (_g1454.Copyright_LorriVik_g1465(interval, "\"YYYY\""))
								{
									propertyName = "Year";
								}
								else
								{
									continue;
								}
							}
							else
							{
								isStringInterval = false;
								// A DateInterval member is tested with _g1454._g1467 against the
								// short form, such as DateInterval.Day; any other member skips the
								// call.
								if (_g1454._g1467(interval, "DateInterval.Day", true, false))
								{
									propertyName = "Day";
								}
								else if (_g1454._g1467(interval, "DateInterval.Hour", true, false))
								{
									propertyName = "Hour";
								}
								else if (_g1454._g1467(interval, "DateInterval.Minute", true, false))
								{
									propertyName = "Minute";
								}
								else if (_g1454._g1467(interval, "DateInterval.Month", true, false))
								{
									propertyName = "Month";
								}
								else if (_g1454._g1467(interval, "DateInterval.Second", true, false))
								{
									propertyName = "Second";
								}
								else if (_g1454._g1467(interval, "DateInterval.Year", true, false))
								{
									propertyName = "Year";
								}
								else
								{
									continue;
								}
							}

							string date = argumentList[1].Trim();
							int argumentsEnd = _g229._g234(line, argumentsStart, BracketType.Round);
							// A string interval with a date whose inferred type is not Date gets
							// System.Convert.ToDateTime around the date, so DatePart("M", s) with
							// s a string becomes System.Convert.ToDateTime(s).Month. A
							// DateInterval interval never gets this wrapper.
							if (isStringInterval && _g1101._g1147(date) != PrimitiveType.Date)
							{
								_g1454._g1484(ref line, index, 1 + argumentsEnd - index, "System.Convert.ToDateTime(" + date + ")." + propertyName);
							}
							else
							{
								_g1454._g1484(ref line, index, 1 + argumentsEnd - index, date + "." + propertyName);
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Rewrites DateAdd calls with exactly three arguments, interval, amount and date, into the
	/// matching DateTime Add method on the date: DateAdd(DateInterval.Day, 3, d) becomes
	/// d.AddDays(3). Intervals, the right-to-left order and the string-versus-Date rule are those
	/// of ConvertDatePart.
	/// </summary>
	private static void ConvertDateAdd(ref string line)
	{
		if (line.IndexOf('(') == -1)
		{
			return;
		}
		if (line.IndexOf('.') == -1)
		{
			return;
		}
		if (line.Length < "Microsoft.VisualBasic.DateAndTime.DateAdd".Length)
		{
			return;
		}

		int index = line.Length;
		while (index > 0 && (index = _g1454.Copyright_LorriVik_g1495(line, "Microsoft.VisualBasic.DateAndTime.DateAdd(", index - 1, false, false)) > -1)
		{
			if (App._g21)
			{
				return;
			}

			int argumentsStart = index + "Microsoft.VisualBasic.DateAndTime.DateAdd".Length;
			string arguments = _g229.Copyright_LorriVik_g230(line, argumentsStart, BracketType.Round).Trim();
			if (arguments.Length != 0)
			{
				string[] argumentList = _g1454._g1489(arguments, ',', false);
				// Any other argument count leaves the call unchanged.
				if (argumentList.Length == 3)
				{
					string interval = argumentList[0];
					string methodName = ""; bool isStringInterval;

					if (_g1454._g1471(interval))
					{
						isStringInterval = true;
						if (_g1454.Copyright_LorriVik_g1465(interval, "\"D\""))
						{
							methodName = "AddDays";
						}
						else if (_g1454.Copyright_LorriVik_g1465(interval, "\"H\""))
						{
							methodName = "AddHours";
						}
						else if (_g1454.Copyright_LorriVik_g1465(interval, "\"N\""))
						{
							methodName = "AddMinutes";
						}
						else if (_g1454.Copyright_LorriVik_g1465(interval, "\"M\""))
						{
							methodName = "AddMonths";
						}
						else if (_g1454.Copyright_LorriVik_g1465(interval, "\"S\""))
						{
							methodName = "AddSeconds";
						}
						else if (_g1454.Copyright_LorriVik_g1465(interval, "\"YYYY\""))
						{
							methodName = "AddYears";
						}
						else
						{
							continue;
						}
					}
					else
					{
						isStringInterval = false;
						if (_g1454._g1467(interval, "DateInterval.Day", true, false))
						{
							methodName = "AddDays";
						}
						else if (_g1454._g1467(interval, "DateInterval.Hour", true, false))
						{
							methodName = "AddHours";
						}
						else if (_g1454._g1467(interval, "DateInterval.Minute", true, false))
						{
							methodName = "AddMinutes";
						}
						else if (_g1454._g1467(interval, "DateInterval.Month", true, false))
						{
							methodName = "AddMonths";
						}
						else if (_g1454._g1467(interval, "DateInterval.Second", true, false))
						{
							methodName = "AddSeconds";
						}
						else if (_g1454._g1467(interval, "DateInterval.Year", true, false))
						{
							methodName = "AddYears";
						}
						else
						{
							continue;
						}
					}

					string amount = argumentList[1].Trim();
					// DateTime.AddMonths and AddYears take an int, while AddDays and the others
					// take a double. So for months and years, unless the amount passes the _g808
					// check, it is cast with (int): DateAdd("M", n, d) becomes
					// d.AddMonths((int)n).
					if ((methodName == "AddMonths") || (methodName == "AddYears"))
					{
						if (!_g808.Copyright_LorriVik_g810(amount))
						{
							amount = "(int)" + amount;
						}
					}

					string date = argumentList[2].Trim();
					int argumentsEnd = _g229._g234(line, argumentsStart, BracketType.Round);

					if (isStringInterval && _g1101._g1147(date) != PrimitiveType.Date)
					{
						_g1454._g1484(ref line, index, 1 + argumentsEnd - index, "System.Convert.ToDateTime(" + date + ")." + methodName + "(" + amount + ")");
					}
					else
					{
						_g1454._g1484(ref line, index, 1 + argumentsEnd - index, date + "." + methodName + "(" + amount + ")");
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs the Conversion passes on lines that mention Microsoft.VisualBasic.Conversion and hold a
	/// bracket, in this order: Hex, Oct, the truncating cast, Int, and last Str.
	/// </summary>
	public static void ConvertConversionFunctions(ref string line)
	{
		if (line.IndexOf('(') == -1)
		{
			return;
		}
		if (line.Length < "Microsoft.VisualBasic.Conversion".Length || _g1454.Copyright_LorriVik_g1490(line, "Microsoft.VisualBasic.Conversion", 0, false, false) == -1)
		{
			return;
		}

		ConvertHex(ref line);
		ConvertOct(ref line);
		ConvertFix(ref line);
		ConvertInt(ref line);
		// Str passes PrimitiveType.None and an empty conversion. A simple argument whose type
		// comes out None gives x.ToString(), and a non-simple argument, whose type is set to None,
		// gives (x).ToString().
		ConvertToMemberAccess(ref line, "Str", "Conversion", "ToString()", PrimitiveType.None, "");
	}

	/// <summary>
	/// Rewrites DateAndTime members on lines that mention Microsoft.VisualBasic.DateAndTime.
	/// DateSerial is always converted. Now, Today, DateValue, DateAdd, DatePart and the Year to
	/// Second accessors each need their ConversionOptions flag.
	/// </summary>
	public static void ConvertDateAndTimeFunctions(ref string line)
	{
		if (line.IndexOf('.') == -1)
		{
			return;
		}
		if (line.Length < "Microsoft.VisualBasic.DateAndTime".Length || _g1454.Copyright_LorriVik_g1490(line, "Microsoft.VisualBasic.DateAndTime", 0, false, false) == -1)
		{
			return;
		}

		string dateTimeType = "System.DateTime";
		string convertType = "System.Convert";
		// Only the name is replaced and the arguments stay in place, so DateSerial(y, m, d)
		// becomes new DateTime(y, m, d).
		_g1454._g1486(ref line, "Microsoft.VisualBasic.DateAndTime.DateSerial", "new DateTime", true, false, true);
		if (ConversionOptions.ConvertNow)
			ReplaceMember(ref line, "Now", "DateAndTime", dateTimeType + ".Now");
		if (ConversionOptions.ConvertToday)
			ReplaceMember(ref line, "Today", "DateAndTime", dateTimeType + ".Today");

		// DateValue needs its option and a bracket on the line. .Date goes in after the closing
		// bracket first and the name is replaced afterwards, so DateValue(s) becomes
		// System.DateTime.Parse(s).Date, whose time part is midnight.
		if (ConversionOptions.ConvertDateValue && line.IndexOf('(') > -1 && _g1454.Copyright_LorriVik_g1490(line, "Microsoft.VisualBasic.DateAndTime.DateValue", 0, false, false) > -1)
		{
			int index = -1;
			while ((index = _g1454._g1491(line, "Microsoft.VisualBasic.DateAndTime.DateValue(", index + 1, false, true)) > -1)
			{
				if (App._g21)
				{
					return;
				}

				int openIndex = line.IndexOf('(', index);
				int closeIndex = _g229._g234(line, openIndex, BracketType.Round);
				if (closeIndex > -1)
				{
					line = line.Insert(closeIndex + 1, ".Date");
					_g1454._g1484(ref line, index, "Microsoft.VisualBasic.DateAndTime.DateValue".Length, dateTimeType + ".Parse");
				}
			}
		}

		// Each member is converted only when its box of the Microsoft.VisualBasic Namespace Options is
		// ticked; an unticked one stays a call of the Visual Basic library.
		// DateAdd and DatePart are converted before Year, Month and the like, so that their
		// rewritten output is not mistaken for those calls.
		if (ConversionOptions.ConvertDateAdd)
			ConvertDateAdd(ref line);
		if (ConversionOptions.ConvertDatePart)
			ConvertDatePart(ref line);
		// Each accessor passes PrimitiveType.Date as expected type and System.Convert.ToDateTime
		// as conversion. A simple Date argument d gives d.Year, and a simple string s gives
		// System.Convert.ToDateTime(s).Year.
		if (ConversionOptions.ConvertYear)
			ConvertToMemberAccess(ref line, "Year", "DateAndTime", "Year", PrimitiveType.Date, convertType + ".ToDateTime");
		if (ConversionOptions.ConvertMonth)
			ConvertToMemberAccess(ref line, "Month", "DateAndTime", "Month", PrimitiveType.Date, convertType + ".ToDateTime");
		if (ConversionOptions.ConvertDay)
			ConvertToMemberAccess(ref line, "Day", "DateAndTime", "Day", PrimitiveType.Date, convertType + ".ToDateTime");
		if (ConversionOptions.ConvertHour)
			ConvertToMemberAccess(ref line, "Hour", "DateAndTime", "Hour", PrimitiveType.Date, convertType + ".ToDateTime");
		if (ConversionOptions.ConvertMinute)
			ConvertToMemberAccess(ref line, "Minute", "DateAndTime", "Minute", PrimitiveType.Date, convertType + ".ToDateTime");
		if (ConversionOptions.ConvertSecond)
			ConvertToMemberAccess(ref line, "Second", "DateAndTime", "Second", PrimitiveType.Date, convertType + ".ToDateTime");
	}

	/// <summary>
	/// Turns control-character members, character codes and the vb string constants into literals.
	/// ControlChars members become char literals and the vb constants string literals, matching the
	/// library, where the ControlChars fields are Char and the vb constants are String. An empty
	/// line returns at once.
	/// </summary>
	public static void ConvertControlChars(ref string line, bool useNewLineForCrLf)
	{
		if (line.Length == 0)
		{
			return;
		}

		// Both are called with strictCheck false. They turn bare and short-qualified names into
		// the full paths that the ReplaceMember calls below search for.
		QualifyConstants(ref line, false);
		QualifyProperties(ref line, false);

		if (_g1454.Copyright_LorriVik_g1490(line, "ControlChars", 0, false, false) > -1)
		{
			ReplaceMember(ref line, "Tab", "ControlChars", "'\\t'");
			ReplaceMember(ref line, "VerticalTab", "ControlChars", "'\\v'");
			ReplaceMember(ref line, "FormFeed", "ControlChars", "'\\f'");
			ReplaceMember(ref line, "Back", "ControlChars", "'\\b'");
			ReplaceMember(ref line, "NullChar", "ControlChars", "'\\0'");
			ReplaceMember(ref line, "Cr", "ControlChars", "'\\r'");
			ReplaceMember(ref line, "Lf", "ControlChars", "'\\n'");
			ReplaceMember(ref line, "Quote", "ControlChars", "'\\\"'");
		}

		// Casts to char of the codes 0 and 8 to 13, with the code bracketed or not, become char
		// literals; the bracketed forms are tried before the bare ones.
		if (line.IndexOf('(') > -1)
		{
			if (_g1454._g1491(line, "(char)", 0, false, false) > -1)
			{
				_g1454.Copyright_LorriVik_g1485(ref line, "(char)(9)", "'\\t'", true, false, false);
				_g1454.Copyright_LorriVik_g1485(ref line, "(char)(11)", "'\\v'", true, false, false);
				_g1454.Copyright_LorriVik_g1485(ref line, "(char)(12)", "'\\f'", true, false, false);
				_g1454.Copyright_LorriVik_g1485(ref line, "(char)(8)", "'\\b'", true, false, false);
				_g1454.Copyright_LorriVik_g1485(ref line, "(char)(0)", "'\\0'", true, false, false);
				_g1454.Copyright_LorriVik_g1485(ref line, "(char)(13)", "'\\r'", true, false, false);
				_g1454.Copyright_LorriVik_g1485(ref line, "(char)(10)", "'\\n'", true, false, false);
				_g1454.Copyright_LorriVik_g1485(ref line, "(char)9", "'\\t'", true, false, false);
				_g1454.Copyright_LorriVik_g1485(ref line, "(char)11", "'\\v'", true, false, false);
				_g1454.Copyright_LorriVik_g1485(ref line, "(char)12", "'\\f'", true, false, false);
				_g1454.Copyright_LorriVik_g1485(ref line, "(char)8", "'\\b'", true, false, false);
				_g1454.Copyright_LorriVik_g1485(ref line, "(char)0", "'\\0'", true, false, false);
				_g1454.Copyright_LorriVik_g1485(ref line, "(char)13", "'\\r'", true, false, false);
				_g1454.Copyright_LorriVik_g1485(ref line, "(char)10", "'\\n'", true, false, false);
			}

			// Chr calls with the same codes become the same literals in three spellings: bare,
			// after Strings., and under the full Microsoft.VisualBasic.Strings path.
			if (_g1454.Copyright_LorriVik_g1490(line, "Chr", 0, false, false) > -1)
			{
				_g1454._g1486(ref line, "Chr(9)", "'\\t'", true, false, false);
				_g1454._g1486(ref line, "Chr(11)", "'\\v'", true, false, false);
				_g1454._g1486(ref line, "Chr(12)", "'\\f'", true, false, false);
				_g1454._g1486(ref line, "Chr(8)", "'\\b'", true, false, false);
				_g1454._g1486(ref line, "Chr(0)", "'\\0'", true, false, false);
				_g1454._g1486(ref line, "Chr(13)", "'\\r'", true, false, false);
				_g1454._g1486(ref line, "Chr(10)", "'\\n'", true, false, false);
			}

			if (line.IndexOf('.') > -1 && _g1454.Copyright_LorriVik_g1490(line, "Strings", 0, false, false) > -1)
			{
				_g1454._g1486(ref line, "Strings.Chr(9)", "'\\t'", true, false, false);
				_g1454._g1486(ref line, "Strings.Chr(11)", "'\\v'", true, false, false);
				_g1454._g1486(ref line, "Strings.Chr(12)", "'\\f'", true, false, false);
				_g1454._g1486(ref line, "Strings.Chr(8)", "'\\b'", true, false, false);
				_g1454._g1486(ref line, "Strings.Chr(0)", "'\\0'", true, false, false);
				_g1454._g1486(ref line, "Strings.Chr(13)", "'\\r'", true, false, false);
				_g1454._g1486(ref line, "Strings.Chr(10)", "'\\n'", true, false, false);
				if (line.Length > "Microsoft.VisualBasic.Strings.Chr".Length && _g1454.Copyright_LorriVik_g1490(line, "Microsoft.VisualBasic.Strings.Chr", 0, false, false) > -1)
				{
					_g1454._g1486(ref line, "Microsoft.VisualBasic.Strings.Chr(9)", "'\\t'", true, false, false);
					_g1454._g1486(ref line, "Microsoft.VisualBasic.Strings.Chr(11)", "'\\v'", true, false, false);
					_g1454._g1486(ref line, "Microsoft.VisualBasic.Strings.Chr(12)", "'\\f'", true, false, false);
					_g1454._g1486(ref line, "Microsoft.VisualBasic.Strings.Chr(8)", "'\\b'", true, false, false);
					_g1454._g1486(ref line, "Microsoft.VisualBasic.Strings.Chr(0)", "'\\0'", true, false, false);
					_g1454._g1486(ref line, "Microsoft.VisualBasic.Strings.Chr(13)", "'\\r'", true, false, false);
					_g1454._g1486(ref line, "Microsoft.VisualBasic.Strings.Chr(10)", "'\\n'", true, false, false);
				}
			}

			// A char literal followed by .ToString() becomes the matching string literal; the null
			// character has no entry here.
			if (line.IndexOf('.') > -1 && _g1454.Copyright_LorriVik_g1490(line, "ToString", 0, false, false) > -1)
			{
				_g1454.Copyright_LorriVik_g1485(ref line, "('\\t').ToString()", "\"\\t\"", true, false, false);
				_g1454.Copyright_LorriVik_g1485(ref line, "('\\v').ToString()", "\"\\v\"", true, false, false);
				_g1454.Copyright_LorriVik_g1485(ref line, "('\\f').ToString()", "\"\\f\"", true, false, false);
				_g1454.Copyright_LorriVik_g1485(ref line, "('\\b').ToString()", "\"\\b\"", true, false, false);
				_g1454.Copyright_LorriVik_g1485(ref line, "('\\r').ToString()", "\"\\r\"", true, false, false);
				_g1454.Copyright_LorriVik_g1485(ref line, "('\\n').ToString()", "\"\\n\"", true, false, false);
			}
		}

		// A line without the text Constants cannot hold any of these full paths, so the block is
		// skipped.
		if (_g1454.Copyright_LorriVik_g1490(line, "Constants", 0, false, false) > -1)
		{
			ReplaceMember(ref line, "vbTab", "Constants", "\"\\t\"");
			ReplaceMember(ref line, "vbVerticalTab", "Constants", "\"\\v\"");
			ReplaceMember(ref line, "vbFormFeed", "Constants", "\"\\f\"");
			ReplaceMember(ref line, "vbBack", "Constants", "\"\\b\"");
			ReplaceMember(ref line, "vbNullChar", "Constants", "\"\\0\"");
			// vbNullString is replaced with Keywords.Null rather than a literal.
			ReplaceMember(ref line, "vbNullString", "Constants", Keywords.Null);
			ReplaceMember(ref line, "vbCr", "Constants", "\"\\r\"");
			ReplaceMember(ref line, "vbLf", "Constants", "\"\\n\"");
		}

		// Java source always gets the literal CR LF for both line-break spellings. Otherwise
		// vbNewLine and NewLine become Environment.NewLine, and vbCrLf and CrLf do so only when
		// useNewLineForCrLf is true, else the literal CR LF.
		if (App._g42 == SourceLanguage.JavaCode)
		{
			ReplaceMember(ref line, "vbNewLine", "Constants", "\"\\r\\n\"");
			ReplaceMember(ref line, "NewLine", "ControlChars", "\"\\r\\n\"");
			ReplaceMember(ref line, "vbCrLf", "Constants", "\"\\r\\n\"");
			ReplaceMember(ref line, "CrLf", "ControlChars", "\"\\r\\n\"");
		}
		else
		{
			ReplaceMember(ref line, "vbNewLine", "Constants", "Environment.NewLine");
			ReplaceMember(ref line, "NewLine", "ControlChars", "Environment.NewLine");
			if (useNewLineForCrLf)
			{
				ReplaceMember(ref line, "vbCrLf", "Constants", "Environment.NewLine");
				ReplaceMember(ref line, "CrLf", "ControlChars", "Environment.NewLine");
			}
			else
			{
				ReplaceMember(ref line, "vbCrLf", "Constants", "\"\\r\\n\"");
				ReplaceMember(ref line, "CrLf", "ControlChars", "\"\\r\\n\"");
			}
		}
	}

	/// <summary>
	/// Replaces each occurrence of the full path Microsoft.VisualBasic, module, member with
	/// replacement, left to right. A line shorter than the path returns at once.
	/// </summary>
	private static void ReplaceMember(ref string line, string memberName, string moduleName, string replacement)
	{
		string fullName = "Microsoft.VisualBasic." + moduleName + "." + memberName;
		if (line.Length < fullName.Length)
		{
			return;
		}

		int index = -1;
		// The length test stops the loop once index reaches the last character of the line.
		while (line.Length > index + 1 && (index = _g1454._g1491(line, fullName, index + 1, false, false)) > -1)
		{
			if (App._g21)
			{
				return;
			}

			// _g1323._g1366 receives the line, the path and the position before the path is
			// replaced.
			_g1323._g1366(ref line, fullName, index);
			_g1454._g1484(ref line, index, fullName.Length, replacement);
			// index moves past the inserted text, so a replacement that itself contains the path
			// is not searched again.
			index += replacement.Length;
		}
	}

	/// <summary>
	/// Renames single-argument Microsoft.VisualBasic.Conversion.Val calls to the Val method of the
	/// class named by HelperClasses.NumericHelperClassName. Each rename marks
	/// ProgrammerHelper.NumericHelper through HelperClassManager.MarkNeeded. Calls with other
	/// counts keep the library name.
	/// </summary>
	public static void ConvertVal(ref string line)
	{
		if (line.IndexOf('(') == -1)
		{
			return;
		}
		if (line.IndexOf('.') == -1)
		{
			return;
		}
		if (line.Length < "Microsoft.VisualBasic.Conversion.Val".Length)
		{
			return;
		}

		int index = -1;
		while ((index = _g1454._g1491(line, "Microsoft.VisualBasic.Conversion.Val(", index + 1, false, false)) > -1)
		{
			if (App._g21)
			{
				return;
			}

			int argumentsStart = index + "Microsoft.VisualBasic.Conversion.Val".Length;
			string arguments = _g229.Copyright_LorriVik_g230(line, argumentsStart, BracketType.Round).Trim();
			if (arguments.Length != 0)
			{
				string[] argumentList = _g1454._g1489(arguments, ',', false);
				if (argumentList.Length == 1)
				{
					_g1454._g1484(ref line, index, "Microsoft.VisualBasic.Conversion.Val".Length, HelperClasses.NumericHelperClassName + ".Val");
					HelperClassManager.MarkNeeded(ProgrammerHelper.NumericHelper);
				}
			}
		}
	}

	/// <summary>
	/// Same as ConvertVal for IsNumeric, also marking ProgrammerHelper.NumericHelper for each
	/// rename.
	/// </summary>
	public static void ConvertIsNumeric(ref string line)
	{
		if (line.IndexOf('(') == -1)
		{
			return;
		}
		if (line.IndexOf('.') == -1)
		{
			return;
		}
		if (line.Length < "Microsoft.VisualBasic.Information.IsNumeric".Length)
		{
			return;
		}

		int index = -1;
		while ((index = _g1454._g1491(line, "Microsoft.VisualBasic.Information.IsNumeric(", index + 1, false, false)) > -1)
		{
			if (App._g21)
			{
				return;
			}

			int argumentsStart = index + "Microsoft.VisualBasic.Information.IsNumeric".Length;
			string arguments = _g229.Copyright_LorriVik_g230(line, argumentsStart, BracketType.Round).Trim();
			if (arguments.Length != 0)
			{
				string[] argumentList = _g1454._g1489(arguments, ',', false);
				if (argumentList.Length == 1)
				{
					_g1454._g1484(ref line, index, "Microsoft.VisualBasic.Information.IsNumeric".Length, HelperClasses.NumericHelperClassName + ".IsNumeric");
					HelperClassManager.MarkNeeded(ProgrammerHelper.NumericHelper);
				}
			}
		}
	}

	/// <summary>
	/// Same as ConvertVal for IsDate, renamed into the date helper class and marking
	/// ProgrammerHelper.DateHelper.
	/// </summary>
	public static void ConvertIsDate(ref string line)
	{
		if (line.IndexOf('(') == -1)
		{
			return;
		}
		if (line.IndexOf('.') == -1)
		{
			return;
		}
		if (line.Length < "Microsoft.VisualBasic.Information.IsDate".Length)
		{
			return;
		}

		int index = -1;
		while ((index = _g1454._g1491(line, "Microsoft.VisualBasic.Information.IsDate(", index + 1, false, false)) > -1)
		{
			if (App._g21)
			{
				return;
			}

			int argumentsStart = index + "Microsoft.VisualBasic.Information.IsDate".Length;
			string arguments = _g229.Copyright_LorriVik_g230(line, argumentsStart, BracketType.Round).Trim();
			if (arguments.Length != 0)
			{
				string[] argumentList = _g1454._g1489(arguments, ',', false);
				if (argumentList.Length == 1)
				{
					_g1454._g1484(ref line, index, "Microsoft.VisualBasic.Information.IsDate".Length, HelperClasses.DateHelperClassName + ".IsDate");
					HelperClassManager.MarkNeeded(ProgrammerHelper.DateHelper);
				}
			}
		}
	}

	/// <summary>
	/// Rewrites DateDiff calls with exactly three arguments into the date helper's DateDiff,
	/// mapping the interval and keeping the two dates. DateDiff("m", a, b) becomes the helper's
	/// DateDiff with its DateInterval.Month, a and b. Calls with other counts, such as those that
	/// also give a first day of week, stay with the library.
	/// </summary>
	public static void ConvertDateDiff(ref string line)
	{
		if (line.IndexOf('(') == -1)
		{
			return;
		}
		if (line.IndexOf('.') == -1)
		{
			return;
		}
		if (line.Length < "Microsoft.VisualBasic.DateAndTime.DateDiff".Length)
		{
			return;
		}

		int index = -1;
		while ((index = _g1454._g1491(line, "Microsoft.VisualBasic.DateAndTime.DateDiff(", index + 1, false, false)) > -1)
		{
			if (App._g21)
			{
				return;
			}

			int argumentsStart = index + "Microsoft.VisualBasic.DateAndTime.DateDiff".Length;
			string arguments = _g229.Copyright_LorriVik_g230(line, argumentsStart, BracketType.Round).Trim();
			if (arguments.Length != 0)
			{
				string[] argumentList = _g1454._g1489(arguments, ',', false);
				if (argumentList.Length == 3)
				{
					string intervalName;
					string interval = argumentList[0].Trim(); string newArguments;

					// Quoted letters match all lower or all upper case; mixed case such as "Yyyy"
					// falls to default. y maps to DayOfYear and yyyy to Year.
					switch (interval)
					{
						case "\"d\"":
						case "\"D\"":
						{
							intervalName = HelperClasses.DateHelperClassName + ".DateInterval.Day";
							break;
						}
						case "\"y\"":
						case "\"Y\"":
						{
							intervalName = HelperClasses.DateHelperClassName + ".DateInterval.DayOfYear";
							break;
						}
						case "\"h\"":
						case "\"H\"":
						{
							intervalName = HelperClasses.DateHelperClassName + ".DateInterval.Hour";
							break;
						}
						case "\"n\"":
						case "\"N\"":
						{
							intervalName = HelperClasses.DateHelperClassName + ".DateInterval.Minute";
							break;
						}
						case "\"m\"":
						case "\"M\"":
						{
							intervalName = HelperClasses.DateHelperClassName + ".DateInterval.Month";
							break;
						}
						case "\"q\"":
						case "\"Q\"":
						{
							intervalName = HelperClasses.DateHelperClassName + ".DateInterval.Quarter";
							break;
						}
						case "\"s\"":
						case "\"S\"":
						{
							intervalName = HelperClasses.DateHelperClassName + ".DateInterval.Second";
							break;
						}
						case "\"w\"":
						case "\"W\"":
						{
							intervalName = HelperClasses.DateHelperClassName + ".DateInterval.Weekday";
							break;
						}
						case "\"ww\"":
						case "\"WW\"":
						{
							intervalName = HelperClasses.DateHelperClassName + ".DateInterval.WeekOfYear";
							break;
						}
						case "\"yyyy\"":
						case "\"YYYY\"":
						{
							intervalName = HelperClasses.DateHelperClassName + ".DateInterval.Year";
							break;
						}
						default:
						{
							// A member of the library's DateInterval is the helper's member of that name. The
							// helper takes no other interval, so for any other expression the library call stays.
							string member = interval.StartsWith("Microsoft.VisualBasic.") ? interval.Substring("Microsoft.VisualBasic.".Length) : interval;
							if (!System.Text.RegularExpressions.Regex.IsMatch(member, @"^DateInterval\.\w+$"))
							{
								continue;
							}
							intervalName = HelperClasses.DateHelperClassName + "." + member;
							break;
						}
					}

					// The new list is the helper interval followed by the second and third
					// arguments, each trimmed and joined by a comma and a space.
					newArguments = "(" + intervalName;
					for (int argumentIndex = 1; argumentIndex < 3; argumentIndex++)
					{
						newArguments += ", ";
						newArguments += argumentList[argumentIndex].Trim();
					}

					newArguments += ")";

					// The whole call, name through closing bracket, is replaced, and
					// ProgrammerHelper.DateHelper is marked as needed.
					int argumentsEnd = _g229._g234(line, argumentsStart, BracketType.Round);
					_g1454._g1484(ref line, index, 1 + argumentsEnd - index, HelperClasses.DateHelperClassName + ".DateDiff" + newArguments);
					HelperClassManager.MarkNeeded(ProgrammerHelper.DateHelper);
				}
			}
		}
	}
}
