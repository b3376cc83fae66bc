/*
 * Holds the settings that drive a compile: a project-level options object and a per-file options
 * object, each deriving its root namespace and Option Strict key from the project name and shared
 * global values. When the project input is a single string, the project options look up a matching
 * file entry and build nested file options from it. ProjectState collects per-project facts
 * (kinds, names, shared members, instance members, a default constructor), and its static members
 * read the state returned by _g963._g967. The remaining small classes emit C# text: event
 * subscribe and unsubscribe lines, and statements grouped under #if/#endif blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

class ProjectCompileOptions//Compiler
{
	public string Name;
	public string ProjectName;
	public string RootNamespace;
	public string OptionStrictKey;
	public bool UseProjectDefaults;
	public string Remarks = "";

	public bool OptionStrict;
	public bool SettingA;
	public bool ProjectOptionA;
	public bool SettingB;
	public bool ProjectOptionB;
	public bool SettingC;
	public bool SettingCActive;
	public bool SettingD;
	public int Threshold;
	public bool SettingE;
	public FileCompileOptions SingleFileOptions;
	public _g2428 Mode;
	public string ModeText;
	public _g2419 InputInfo;
	/// <summary>
	/// An empty projectName leaves RootNamespace and OptionStrictKey empty; otherwise the key is
	/// the project name itself when strictness is tracked per file, or _g854._g904 when tracked per
	/// project.
	/// </summary>
	public ProjectCompileOptions(string name, string projectName, bool projectOptionA, string unitName, string filePath, string text, bool settingC, bool optionStrict, bool reserved, bool settingD, bool projectOptionB, bool settingA, bool inputOption, bool noThreshold, bool settingE, bool inputFlag, bool optionStrictPerFile, string modeText, _g2428 mode, bool settingB)
	{
		ProjectName = projectName;
		if (ProjectName.Length > 0)
		{
			RootNamespace = _g854._g902;
			if (optionStrictPerFile) //Option Strict is per file (VB_ENFORCE_STRICT_TYPES_FRAGMENT)
			{
				OptionStrictKey = projectName;
			}
			else //Option Strict is per project
			{
				OptionStrictKey = _g854._g904;
			}
		}
		else
		{
			RootNamespace = "";
			OptionStrictKey = "";
		}

		UseProjectDefaults = _g854.Copyright_LorriVik_g880;

		Name = name;
		SettingC = settingC;
		// Needs both the argument and the global _g1401._g1422, so SettingCActive can be false
		// even when SettingC is true.
		SettingCActive = SettingC && _g1401._g1422;
		OptionStrict = optionStrict;
		ProjectOptionA = projectOptionA;
		ProjectOptionB = projectOptionB;
		SettingD = settingD;
		// noThreshold forces zero; otherwise Threshold takes the shared value _g1318._g1319.
		Threshold = (noThreshold ? 0 : _g1318._g1319);
		SettingE = settingE;
		SettingB = settingB;
		SettingA = settingA;
		ModeText = modeText;
		Mode = mode;

		// The notice is raised only when strict is requested, _g854._g886 is zero and strictness
		// is per project.
		if (OptionStrict && _g854._g886 == 0 && !optionStrictPerFile)
		{
			//Tell user to turn off Option Strict since it is Off by default in VS already, and we do not support.
			_g951._g953(OptionStrictKey, true);
		}

		Copyright_LorriVik_g590 c = new Copyright_LorriVik_g590(unitName, filePath);

		// Must be built before the check below, because its _g104 flag decides whether the
		// single-file lookup runs at all.
		InputInfo = new _g2419 (unitName, filePath, text, inputOption, c, inputFlag);

		if (InputInfo._g104)
		{
			//Compiling a single string so check if that file exists in the folder.

			SingleFileInfo e = _g1672._g1677(unitName, _g596._g606(filePath));
			// A null lookup result leaves SingleFileOptions null, so readers must allow for that;
			// the nested options are built with isVb and creatingVbFile both false.
			if (e != null)
			{
				SingleFileOptions = new FileCompileOptions(Name, ProjectName, unitName, filePath, text,
					projectOptionA, projectOptionB, false, e.InputFlag, false, false, "", _g2428.None, false, false, false, false, false, false, false, false, //there are no accompanying or prerequisite files
					e.CodeText, e.Offset, e.Extent, e.Items, false, inputFlag, new Copyright_LorriVik_g590(), false);
			}
		}
	}
	#region ICloneable Members
	/// <summary>
	/// MemberwiseClone gives a shallow copy, so the clone shares InputInfo and SingleFileOptions
	/// with the original.
	/// </summary>
	public ProjectCompileOptions Clone
	{
		get
		{
			ProjectCompileOptions c = (ProjectCompileOptions)this.MemberwiseClone();
			return c;
		}
	}
	#endregion
}
class FileCompileOptions//Compiler
{
	public string Name;
	public string ProjectName;
	public string RootNamespace;
	public string OptionStrictKey;
	public bool UseProjectDefaults;
	public string Remarks = "";
	public bool IsVb;

	public bool OptionExplicit;
	public bool OptionInfer;
	public bool VbOptionA;
	public bool VbOptionB;
	public bool VbOptionC;

	public bool InputFlag;
	public bool SecondaryFlag;
	public bool OptionStrict;
	public bool SettingF;
	public bool ProjectOptionA;
	public bool ProjectOptionB;
	public string CodeText = "";
	public _g2428 Mode;
	public string ModeText;
	public int Offset;
	public int Extent;
	public System.Collections.Generic.List<_g1642> Items;
	public bool MarkerA;
	public bool MarkerB;
	public _g2419 GlobalClassInfo;
	public Copyright_LorriVik_g80 VbSettings;
	/// <summary>
	/// Picks RootNamespace and OptionStrictKey in priority order: VB file creation first, then
	/// default-form acquisition, then a non-empty project name, else both empty.
	/// </summary>
	public FileCompileOptions(string name, string projectName, string globalClassName, string filePath, string text, bool projectOptionA, bool projectOptionB, bool isVb, bool inputFlag, bool secondaryFlag, bool optionStrict, string modeText, _g2428 mode, bool strictA, bool strictB, bool settingF, bool optionExplicitOff, bool optionInferOff, bool vbOptionA, bool vbOptionB, bool vbOptionC, string codeText, int offset, int extent, System.Collections.Generic.List<_g1642> items, bool vbFlag, bool globalFlag, Copyright_LorriVik_g590 location, bool creatingVbFile)
	{
		Name = name;
		ProjectName = projectName;
		if (creatingVbFile) //CreateVbSourceCodeFile
		{
			//skips _Global class in CreateVbSourceCodeFile() for VB since no Globals but still want to process as fragment.
			RootNamespace = ""; //prevent adding
			OptionStrictKey = projectName; //still try to find Option Strict in this fragment
		}
		else if (_g1302.AcquiringDefaultFormInstance)
		{
			//We need to use the original program's namespace for AcquiringDefaultFormInstance, otherwise would create another namespace.
			int e = globalClassName.IndexOf('.');
			// The namespace is the text before the first dot, e.g. "App.Globals" gives "App"; a
			// name without a dot gives an empty namespace.
			if (e == -1)
			{
				RootNamespace = ""; //prevent adding
			}
			else
			{
				RootNamespace = globalClassName.Substring(0, e);
			}
			OptionStrictKey = globalClassName;
		}
		else if (ProjectName.Length > 0)
		{
			RootNamespace = _g854._g902;
			OptionStrictKey = _g854._g904;
		}
		else
		{
			RootNamespace = "";
			OptionStrictKey = "";
		}

		UseProjectDefaults = _g854.Copyright_LorriVik_g880;

		IsVb = isVb;
		InputFlag = inputFlag;
		SecondaryFlag = secondaryFlag;
		// Either strictA or strictB forces OptionStrict on, whatever optionStrict says.
		OptionStrict = strictA || strictB ? true : optionStrict;
		SettingF = settingF;
		ProjectOptionA = projectOptionA; //project level
		ProjectOptionB = projectOptionB; //project level
		ModeText = modeText;
		Mode = mode;

		//Tell user once to turn off Option Strict since it is Off by default in VS already, and we do not support.
		if (OptionStrict && _g854._g886 == 0)
		{
			// Runs whenever the final OptionStrict is true and _g854._g886 is zero, including when
			// only strictA or strictB forced it; there is no per-file exemption here.
			_g951._g953(OptionStrictKey, true);
		}

		// For non-VB input, OptionExplicit, OptionInfer and the three VB options keep their
		// default false.
		if (isVb) //VBDOTNET
		{
			if (optionExplicitOff) //Option Explicit File
			{
				OptionExplicit = false;
			}
			else
			{
				OptionExplicit = true;
			}
			if (optionInferOff) //Option Infer File
			{
				OptionInfer = false;
			}
			else
			{
				OptionInfer = true;
			}
			VbOptionA = vbOptionA;
			VbOptionB = vbOptionB;
			VbOptionC = vbOptionC;
		}
		CodeText = codeText;

		Offset = offset;
		Extent = extent;
		Items = items;
		// GlobalClassInfo is null when globalClassName is empty, so consumers must check it before
		// use.
		if (globalClassName.Length > 0) //global class
		{
			GlobalClassInfo = new _g2419(globalClassName, filePath, text, false, location, globalFlag);
		}
		else //Compiling a bunch of strings with no globals
		{
			GlobalClassInfo = null;
		}

		// Built last because it reads the final OptionStrict and stored flags; the fourth argument
		// is true only for a positive Offset, e.g. Offset 12 passes true and Offset 0 passes
		// false.
		VbSettings = new Copyright_LorriVik_g80(InputFlag, SecondaryFlag, IsVb, (Offset > 0), Offset, Extent, vbFlag, OptionStrict);
	}
	#region ICloneable Members
	public FileCompileOptions Clone
	{
		get
		{
			// Starts from a shallow copy, so any field not reassigned below, GlobalClassInfo
			// included, stays shared with the original.
			FileCompileOptions e = (FileCompileOptions)this.MemberwiseClone();
			//it replaces the reference and also the objects (which in built-in types such as string are immutable).
			e.Items = Copyright_LorriVik_g255._g257(Items, (_g1642 c) => c._g257);

			//don't want to clone GlobalClassInfo since we may make changes to this anytime later like when AS clauses are added
			if (VbSettings != null)
			{
				// Replaced with the value of its _g257 member, matching the per-item mapping
				// applied to Items; a null VbSettings stays null in the clone.
				e.VbSettings = VbSettings._g257;
			}

			return e;
		}
	}
	#endregion
}
class ProjectState : _g1249
{
	private bool flagged;
	private bool hasDefaultConstructor;
	private int instanceCount;
	private bool hasShared;
	private string text;
	private bool marked;
	private bool namesEnabled;
	private HashSet<string> names = new System.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase);
	private bool completed;
	private HashSet<_g1098> kinds = new System.Collections.Generic.HashSet<_g1098>();

	/// <summary>
	/// A null or empty lines list sets the has-lines flag false and the count to zero; three lines
	/// set the count to 3.
	/// </summary>
	public ProjectState(string projectName, string qualifiedName, _g1248 owner, bool isFlagged, string initialText, List<string> lines)
	{
		Copyright_LorriVik_g630 = projectName;
		Copyright_LorriVik_g205 = qualifiedName;
		this._g1252 = owner;
		flagged = isFlagged;
		text = initialText;

		_g1251 = lines;
		Copyright_LorriVik_g1250 = _g1251 != null && _g1251.Count > 0;
		if (Copyright_LorriVik_g1250)
		{
			_g206 = _g1251.Count;
		}
		else
		{
			_g206 = 0;
		}
	}
	/// <summary>
	/// Values that _g1101._g1141 maps to the default _g1098 are dropped, so the default value is
	/// never stored in kinds.
	/// </summary>
	public void AddKind(string value)
	{
		_g1098 c = _g1101._g1141(value);
		if (c != default(_g1098))
		{
			kinds.Add(c);
		}
	}
	public bool HasKind(_g1098 kind)
	{
		return kinds.Contains(kind);
	}
	public int KindCount
	{
		get
		{
			return kinds.Count;
		}
	}


	public bool Completed
	{
		get
		{
			return completed;
		}
	}
	public void Complete()
	{
		completed = true;
	}

	public void EnableNames()
	{
		namesEnabled = true;
	}
	public bool NamesEnabled
	{
		get
		{
			return namesEnabled;
		}
	}
	/// <summary>
	/// Duplicates are ignored, and with the case-insensitive comparer "Foo" and "foo" count as one
	/// name.
	/// </summary>
	public void AddName(string name)
	{
		if (!names.Contains(name))
		{
			names.Add(name);
		}
	}
	/// <summary>
	/// Copies the other project's names into this set without changing the other; its namesEnabled
	/// flag is not carried over.
	/// </summary>
	public void MergeNames(ProjectState other)
	{
		foreach (string e in other.names)
		{
			if (!names.Contains(e))
			{
				names.Add(e);
			}
		}
	}
	public bool ContainsName(string name)
	{
		// The lookup lowercases the query, and the set compares names ignoring case. While names
		// are not enabled this always returns false.
		return namesEnabled && names.Contains(name.ToLower());
	}


	public bool HasShared
	{
		get
		{
			return hasShared;
		}
	}
	public void SetHasShared()
	{
		hasShared = true;
	}

	public bool HasDefaultConstructor
	{
		get
		{
			return hasDefaultConstructor;
		}
	}
	/// <summary>
	/// When the search for "Shared" returns above -1 only hasShared is set and nothing is counted;
	/// otherwise one instance member is counted, and a match on "Sub New()" also sets the
	/// default-constructor flag.
	/// </summary>
	public void RegisterMember(string code)
	{
		if (_g1454.Copyright_LorriVik_g1490(code, "Shared", 0, false, false) > - 1)
		{
			hasShared = true;
		}
		else
		{
			instanceCount++;
			if (_g1454.Copyright_LorriVik_g1490(code, "Sub New()", 0, false, false) > - 1)
			{
				hasDefaultConstructor = true;
			}
		}
	}

	public int InstanceCount
	{
		get
		{
			return instanceCount;
		}
	}
	/// <summary>
	/// Counts the added constructor as an instance member, the same way RegisterMember counts "Sub
	/// New()" code.
	/// </summary>
	public void AddDefaultConstructor()
	{
		hasDefaultConstructor = true;
		instanceCount++;
	}

	public void MarkFlagged()
	{
		flagged = true;
	}
	public void Mark()
	{
		marked = true;
	}
	public void SetText(string value)
	{
		text = value;
	}

	/// <summary>
	/// These static accessors read the state returned by _g963._g967 and fall back to false, no
	/// action or an empty string when it is null.
	/// </summary>
	public static bool CurrentFlagged
	{
		get
		{
			ProjectState e = _g963._g967;
			return e != null && e.flagged;
		}
	}
	public static bool CurrentMarked
	{
		get
		{
			ProjectState e = _g963._g967;
			return e != null && e.marked;
		}
	}
	/// <summary>
	/// Looks up by key instead of using the current state; a null lookup result gives false.
	/// </summary>
	public static bool IsMarked(string key)
	{
		ProjectState e = _g963.Copyright_LorriVik_g970(key);
		return e != null && e.marked;
	}
	public static void MarkCurrent()
	{
		ProjectState e = _g963._g967;
		if (e != null)
		{
			e.marked = true;
		}
	}
	public static string CurrentText
	{
		get
		{
			ProjectState e = _g963._g967;
			if (e != null)
			{
				return e.text;
			}
			return "";
		}
	}
}
class SingleFileInfo : _g1526//Compiler
{
	private string qualifiedName;
	private int count;
	public string Name;
	public bool InputFlag;
	public string CodeText;
	public int Offset;
	public int Extent;
	public System.Collections.Generic.List<_g1642> Items;
	/// <summary>
	/// Qualifies the name with _g854._g904 when that is non-empty, e.g. "Proj" and "Form1" give
	/// "Proj.Form1"; otherwise the plain name is used.
	/// </summary>
	public SingleFileInfo(string name, int itemCount, bool inputFlag, string codeText, int offset, int extent, System.Collections.Generic.List<_g1642> items)
	{
		Name = name;
		string e = _g854._g904;
		if (e.Length > 0)
		{
			qualifiedName = e + "." + name;
		}
		else
		{
			qualifiedName = name;
		}
		count = itemCount;
		InputFlag = inputFlag;
		CodeText = codeText;
		Offset = offset;
		Extent = extent;
		Items = items;
	}
	public int _g211
	{
		get
		{
			return count;
		}
	}
	public string _g212
	{
		get
		{
			return qualifiedName;
		}
	}
	public System.Collections.Generic.List<_g1642> Copyright_LorriVik_g2020
	{
		get
		{
			return Items;
		}
	}
}
class EventHookup
{
	private string eventName;
	private string handlerName;

	public EventHookup(string eventName, string handlerName)
	{
		this.eventName = eventName;
		this.handlerName = handlerName;
	}
	/// <summary>
	/// Each line starts with _g1454._g1459, then indent and three repetitions of a shared spacing
	/// value, then "target.event += handler;", e.g. "button1.Click += OnClick;".
	/// </summary>
	public void AppendAdd(System.Text.StringBuilder builder, string indent, string target)
	{
		builder.Append(_g1454._g1459 + indent + Copyright_LorriVik_g1540._g1564 + Copyright_LorriVik_g1540._g1564 + Copyright_LorriVik_g1540._g1564 + target + "." + eventName + " += " + handlerName + ";");
	}
	/// <summary>
	/// Same layout as AppendAdd but with -=, so an added handler and its removal produce matching
	/// lines.
	/// </summary>
	public void AppendRemove(System.Text.StringBuilder builder, string indent, string target)
	{
		builder.Append(_g1454._g1459 + indent + Copyright_LorriVik_g1540._g1564 + Copyright_LorriVik_g1540._g1564 + Copyright_LorriVik_g1540._g1564 + target + "." + eventName + " -= " + handlerName + ";");
	}
}
class ConditionalStatement
{
	private string statement;
	private string condition;
	public ConditionalStatement(string statement, _g914 block)
	{
		this.statement = statement;
		// Only the block's condition string is kept, not the block itself.
		condition = block._g919;
	}
	/// <summary>
	/// Groups consecutive statements with the same condition under one #if/#endif; a change closes
	/// any open block and opens a new one unless the new condition is empty. Conditions A, A, "", B
	/// give #if A, two statements, #endif, the plain statement, #if B, its statement, #endif. Equal
	/// conditions that are not adjacent get separate blocks, and an empty list returns an empty
	/// string.
	/// </summary>
	public static string Join(List<ConditionalStatement> statements)
	{
		string e = "";
		string c = "";
		for (int i = 0; i < statements.Count; i++)
		{
			if (statements[i].condition != e)
			{
				if (e.Length > 0)
				{
					c = c + _g1454._g1459 + "#endif";
				}
				if (statements[i].condition.Length > 0)
				{
					c = c + _g1454._g1459 + "#if " + statements[i].condition;
				}
			}
			e = statements[i].condition;
			c = c + _g1454._g1459 + statements[i].statement;
		}
		// Closes the last block when the final statement had a non-empty condition.
		if (e.Length > 0)
		{
			c = c + _g1454._g1459 + "#endif";
		}
		return c;
	}
}
