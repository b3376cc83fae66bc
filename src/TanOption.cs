/*
 * Exposes the converter's options as static properties over the DorbevoSettings key/value store,
 * where every value is kept as text under a fixed key and read afresh on each access. Boolean
 * getters parse the stored text with a per-key default, and their setters store lowercase "true"
 * or "false", so a value written here reads back in the same form. CRLFOption also moves a value
 * stored under an older key to its current key the first time it is read. EvaluatedHandlesStrictly
 * combines three of the flags with the current file and program state into one decision.
 * Convert_ToString is a text helper that guards an expression against null by appending a
 * null-coalescing fallback.
 */
using System;
using System.Windows.Forms;
using System.IO;

/// <summary>
/// Nothing is cached, so a change written through a setter is seen by the next getter call without
/// any reload step.
/// </summary>
internal static class TanOption
{
	public static ReplaceCRLFOption CRLFOption
	{
		get
		{
			// "missing" is used only as a marker for an absent key, so a stored value whose text
			// is exactly "missing" is also treated as absent.
			var CRLFSetting = DorbevoSettings.GetOptionValue("Convert vbCrLf", "missing");
			if (CRLFSetting != "missing")
			{
				// The old key is removed before the new one is written, so the migration runs once
				// and later reads take the plain path below.
				DorbevoSettings.RemoveOptionValue("Convert vbCrLf");
				// Example: an old value of "NewLine" becomes "CrLfToNewLine" under the new key;
				// any other old text, including an empty string, becomes
				// CrLfToBackslashRBackslashN.
				if (CRLFSetting == "NewLine")
				{
					DorbevoSettings.SetOptionValue("vbCrLf conversion", ReplaceCRLFOption.CrLfToNewLine.ToString());
					return ReplaceCRLFOption.CrLfToNewLine;
				}
				else
				{
					DorbevoSettings.SetOptionValue("vbCrLf conversion", ReplaceCRLFOption.CrLfToBackslashRBackslashN.ToString());
					return ReplaceCRLFOption.CrLfToBackslashRBackslashN;
				}
			}

			var defaultValue = ReplaceCRLFOption.CrLfToNewLine;
			// Enum.Parse without an ignore-case flag matches member names case-sensitively and
			// throws ArgumentException for unknown text; the setter stores value.ToString(), which
			// is the member name, so values written here parse back.
			return (ReplaceCRLFOption)Enum.Parse(typeof(ReplaceCRLFOption), DorbevoSettings.GetOptionValue("vbCrLf conversion", defaultValue.ToString()));
		}
		set
		{
			DorbevoSettings.SetOptionValue("vbCrLf conversion", value.ToString());
		}
	}

	public static bool DesignerFile_ConvertHandlesStrictly
	{
		get
		{
			// Convert.ToBoolean accepts "true" or "false" in any case, with surrounding
			// whitespace; any other stored text throws FormatException rather than falling back to
			// the default.
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Convert Handles Strictly", "true"));
		}
		set
		{
			// bool.ToString gives "True" or "False", and lowering it keeps the stored form the
			// same as the "true"/"false" defaults.
			DorbevoSettings.SetOptionValue("Convert Handles Strictly", value.ToString().ToLower());
		}
	}

	public static bool ConvertHandlesStrictlyForInitialized
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Apply convert handles strictly to fields initialized in InitializeComponent", "false"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Apply convert handles strictly to fields initialized in InitializeComponent", value.ToString().ToLower());
		}
	}

	public static bool ApplyConvertHandlesStrictlyToDesignerFiles
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Apply Convert Handles Strictly to Designer Files", "false"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Apply Convert Handles Strictly to Designer Files", value.ToString().ToLower());
		}
	}

	/// <summary>
	/// Returns true only if all of these hold: the master flag is on; the run is a snippet
	/// conversion, or designer files are included, or the current file is not a designer file; and
	/// either the initialized-fields flag is on or the class passes the designer check. Example:
	/// master on, a designer file, designer files excluded, not a snippet: the result is false
	/// whatever the other flags say.
	/// </summary>
	public static bool EvaluatedHandlesStrictly(string className)
	{
		if (DesignerFile_ConvertHandlesStrictly)
		{
			if (Program.IsSnippetConversion || ApplyConvertHandlesStrictlyToDesignerFiles || !CurrentFile.IsDesignerFile)
			{
				// When this flag is on, the designer check on the next lines is skipped entirely.
				if (ConvertHandlesStrictlyForInitialized)
					return true;

				// Reached only when the initialized-fields flag is off, so ProcessDesignerFile is
				// consulted just in that case.
				if (!ProcessDesignerFile.FormIsIneligibleForDesignerInitializerModification(className))
					return true;
			}
		}

		return false;
	}

	public static bool IncludeProjectLevelImports
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Include project-level imports", "true"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Include project-level imports", value.ToString().ToLower());
		}
	}

	public static bool VerbatimStringLiteral
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Use verbatim strings instead of escaped chars", "false"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Use verbatim strings instead of escaped chars", value.ToString().ToLower());
		}
	}
	
	public static bool CommentUnnecessaryAssignmentToNothing
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Comment unnecessary assignments to nothing", "false"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Comment unnecessary assignments to nothing", value.ToString().ToLower());
		}
	}

	/// <summary>
	/// The Comment and Remove flags for assignments to nothing are stored under separate keys, and
	/// nothing in this class stops both from being on together.
	/// </summary>
	public static bool RemoveUnnecessaryAssignmentToNothing
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Remove unnecessary assignments to nothing", "false"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Remove unnecessary assignments to nothing", value.ToString().ToLower());
		}
	}

	public static bool MoveFollowingInitialization
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Move following initialization to variable declaration", "true"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Move following initialization to variable declaration", value.ToString().ToLower());
		}
	}

	public static bool ChangeByRefParamsToByVal
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Change ByRef params to ByVal", "false"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Change ByRef params to ByVal", value.ToString().ToLower());
		}
	}

	public static bool CommentUnusedLocalVariables
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Comment unused local variables", "false"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Comment unused local variables", value.ToString().ToLower());
		}
	}

	/// <summary>
	/// Like the comment/remove pair above, these two flags for unused locals are independent
	/// settings, and this class does not reconcile them.
	/// </summary>
	public static bool RemoveUnusedLocalVariables
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Remove unused local variables", "false"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Remove unused local variables", value.ToString().ToLower());
		}
	}

	public static bool ConvertLocalVariableTypesToActualType
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Convert initialized local object variables to actual type", "false"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Convert initialized local object variables to actual type", value.ToString().ToLower());
		}
	}

	/// <summary>
	/// This flag and ConvertLocalVariableTypesToActualType are stored independently; both default
	/// to false.
	/// </summary>
	public static bool ConvertLocalVariableTypesToVar
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Convert initialized local object variables to var", "false"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Convert initialized local object variables to var", value.ToString().ToLower());
		}
	}

	public static bool UseStaticUsing
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Use static using", "true"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Use static using", value.ToString().ToLower());
		}
	}

	public static bool UseExceptionFilters
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Use exception filters", "true"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Use exception filters", value.ToString().ToLower());
		}
	}

	public static bool UseAuto_PropertyEnhancements
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Use 2015 auto property enhancements", "true"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Use 2015 auto property enhancements", value.ToString().ToLower());
		}
	}

	public static bool UseNameof
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Use nameof operator", "true"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Use nameof operator", value.ToString().ToLower());
		}
	}

	public static bool GenerateVB_ProjectReference
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Include VB Project Reference", "true"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Include VB Project Reference", value.ToString().ToLower());
		}
	}

	public static bool GenerateMyComputerHelper
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Include MyComputer Helper File", "true"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Include MyComputer Helper File", value.ToString().ToLower());
		}
	}

	public static bool StartLINQ_QueriesOnNewLine
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Start LINQ Queries on New Line", "false"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Start LINQ Queries on New Line", value.ToString().ToLower());
		}
	}

	public static bool BreakLINQ_OnKeywords
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Break linq queries on keywords", "true"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Break linq queries on keywords", value.ToString().ToLower());
		}
	}

	public static bool SuppressCaseAdjustments
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Suppress Case Adjustments", "false"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Suppress Case Adjustments", value.ToString().ToLower());
		}
	}

	public static bool SuppressCasting
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Suppress Casting", "false"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Suppress Casting", value.ToString().ToLower());
		}
	}
	
	/// <summary>
	/// Reads and writes the key "Explicit Interface Implementation", so it shares its stored value
	/// with any other code that uses that key.
	/// </summary>
	public static bool Remove_VB_Namespace_AndType
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Explicit Interface Implementation", "false"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Explicit Interface Implementation", value.ToString().ToLower());
		}
	}

	public static bool ConvertVBNumericCastsStrictly
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Convert VB Numeric Casts Strictly", "false"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Convert VB Numeric Casts Strictly", value.ToString().ToLower());
		}
	}

	public static bool ConvertStringFunctions
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Convert String Functions", "true"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Convert String Functions", value.ToString().ToLower());
		}
	}

	public static bool StrictlyConvertStringFunctionCalls
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Strict Conversion of String Function Calls", "false"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Strict Conversion of String Function Calls", value.ToString().ToLower());
		}
	}

	public static bool StrictlyConvertStringComparisons
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Strict Conversion of String Comparisons", "false"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Strict Conversion of String Comparisons", value.ToString().ToLower());
		}
	}

	/// <summary>
	/// Expression text must not be null, because StartsWith is called on it directly. Text already
	/// starting with a Convert.ToString call is returned unchanged, so it is not wrapped a second
	/// time.
	/// </summary>
	public static string Convert_ToString(string expression, bool parenthesizeExpression)
	{
		if (expression.StartsWith("Convert.ToString(") || expression.StartsWith("System.Convert.ToString("))
			return expression;

        // An expression that Keywords.IsValidVariableName accepts, such as "name", is returned
        // without the fallback.
        if (Keywords.IsValidVariableName(expression))
            return expression;

		// Parentheses matter because ?? binds more loosely than most operators. Example: "a + b"
		// with parenthesizeExpression true gives "(a + b ?? string.Empty)", which can be embedded
		// in a larger expression; with false it gives "a + b ?? string.Empty".
		if (parenthesizeExpression)
			return "(" + expression + " ?? string.Empty)";
		else
			return expression + " ?? string.Empty";
	}

	public static bool ConvertDateFunctions
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Convert Date Functions", "true"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Convert Date Functions", value.ToString().ToLower());
		}
	}

	public static bool ConvertValFunction
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Convert Val Function", "true"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Convert Val Function", value.ToString().ToLower());
		}
	}

	public static bool ConvertIsNumericFunction
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Convert IsNumeric Function", "true"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Convert IsNumeric Function", value.ToString().ToLower());
		}
	}

	public static bool ConvertIsDateFunction
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Convert IsDate Function", "true"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Convert IsDate Function", value.ToString().ToLower());
		}
	}

	public static bool ConvertDateDiffFunction
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Convert DateDiff Function", "true"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Convert DateDiff Function", value.ToString().ToLower());
		}
	}

	public static int WarningLevel
	{
		get
		{
			// int.Parse throws FormatException for stored text that is not an integer and
			// OverflowException for a value outside the int range; nothing here limits the range
			// of levels.
			return int.Parse(DorbevoSettings.GetOptionValue("Warning Level", "1"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Warning Level", value.ToString());
		}
	}

	/// <summary>
	/// Defaults to true, like most of the feature flags above; only the default text passed to
	/// GetOptionValue decides what an unset key means.
	/// </summary>
	public static bool NullableShortSyntax
	{
		get
		{
			return Convert.ToBoolean(DorbevoSettings.GetOptionValue("Nullable Short Syntax", "true"));
		}
		set
		{
			DorbevoSettings.SetOptionValue("Nullable Short Syntax", value.ToString().ToLower());
		}
	}
}
