/*
 * Checks option values, adds the _g973 text to names as a prefix or suffix, and holds the key
 * strings for saved options. The class is static and partial, so its state is shared across the
 * process, and its other partial parts can read the private constants and fields declared here.
 * ApplyRenaming picks where _g973 goes from the _g975 flag. ApplyRenaming passes its '@' test to
 * _g853._g857, and IsValidValue leaves every non-empty value to _g2112._g2117.
 */
using System.Resources;

using System.Windows.Forms;

namespace Options
{
	public static partial class OptionSettings
	{
		/// <summary>
		/// Three static readonly strings; being readonly, they can only be assigned in a static
		/// initializer or the static constructor of OptionSettings.
		/// </summary>
		private static readonly string firstValue;
		private static readonly string secondValue;
		private static readonly string thirdValue;

		/// <summary>
		/// An empty string returns true at once without calling _g2112._g2117, because || stops at
		/// the first true operand; any other value is accepted only when _g2112._g2117 returns
		/// true. val must not be null, since its Length is read first.
		/// </summary>
		public static bool IsValidValue(string val)
		{
			return val.Length == 0 || _g2112._g2117(val);
		}

		/// <summary>
		/// Puts _g973 after val when _g975 is true, otherwise before it; in both cases a true
		/// result from _g853._g857 with '@' drops one leading character.
		/// </summary>
		internal static string ApplyRenaming(string val, _g368 pattern = _g368.None)
		{
			string result;

			// In the prefix branch the '@' test runs on val itself: on a match, val's first
			// character is replaced by _g973; otherwise _g973 is placed in front, so "Name"
			// becomes _g973 followed by "Name".
			if (_g975)
			{
				// In the suffix branch the test runs on the joined text, so the dropped character
				// is val's first character, or _g973's first when val is empty.
				result = val + _g973;
				if (_g853._g857(result, '@'))
					result = result.Substring(1);
			}
			else if (_g853._g857(val, '@'))
				result = _g973 + val.Substring(1);
			else
				result = _g973 + val;

			return result;
		}

		/// <summary>
		/// Key strings for stored options. As private constants they are visible only inside
		/// OptionSettings, including its other partial parts.
		/// </summary>
		private const string AddToTopOfHeaderFiles = "add_to_top_of_header_files";
		private const string AddToTopOfCppFiles = "add_to_top_of_.cpp_files";
		private const string AddToTopOfFiles = "add_to_top_of_files";
		private const string SlashNLineEndings = "slash_n_line_endings";
		private const string CopyNonCodeFilesInFolderConversion = "copy_non_code_files_in_folder_conversion";
		private const string NoteMessage = "note_message";
		private const string WarningMessage = "warning_message";
		private const string TaskMessage = "task_message";
		private const string OmitFromConversionTag = "omit_from_conversion_tag";
		private const string CopyUnconverted = "copy_unconverted";
		private const string TabSize = "tab_size";
		private const string LeadingWhiteSpaceTabs = "leading_white_space_tabs";
		private const string RenamingToken = "renaming_token";
		/// <summary>
		/// Holds the literal text "_Conflict", unlike the lower-case keys around it.
		/// </summary>
		private const string ConflictSuffix = "_Conflict";
		private const string RenamingSuffix = "renaming_suffix";
		private const string BreakStringConcatenation = "break_string_concatenation";
		private const string BreakStringConcatenationWithOperatorAtStart = "break_string_concatenation_with_operator_at_start";
		private const string BreakStringConcatenationMinimumLineLength = "break_string_concatenation_minimum_line_length";
		private const string BreakControlStructures = "break_control_structures";
		private const string BreakControlStructuresLogicalOpsAtStart = "break_control_structures_logical_ops_at_start";
		private const string BreakControlStructuresFirstConditionOnNewLine = "break_control_structures_first_condition_on_new_line";
		private const string BreakControlStructuresClosingParenthesisOnNewLine = "break_control_structures_closing_parenthesis_on_new_line";
		private const string BreakControlStructuresIndentClosingParenthesis = "break_control_structures_indent_closing_parenthesis";
		private const string BreakControlStructuresMinimumConditions = "break_control_structures_minimum_conditions";
		private const string BreakControlStructuresMinimumLineLength = "break_control_structures_minimum_line_length";
		private const string BreakControlStructuresRequireBothConditions = "break_control_structures_require_both_conditions";
		private const string BreakMethodDeclarationsOnParameters = "break_method_declarations_on_parameters";
		private const string BreakMethodDeclarationsFirstItemOnNewLine = "break_method_declarations_first_item_on_new_line";
		private const string BreakMethodDeclarationsClosingParenthesisOnNewLine = "break_method_declarations_closing_parenthesis_on_new_line";
		private const string BreakMethodDeclarationsIndentClosingParenthesis = "break_method_declarations_indent_closing_parenthesis";
		private const string BreakMethodDeclarationsMaximumCharactersPerLine = "break_method_declarations_maximum_characters_per_line";
		private const string BreakMethodDeclarationsMinimumItems = "break_method_declarations_minimum_items";
		private const string BreakMethodCallsOnArguments = "break_method_calls_on_arguments";
		private const string BreakMethodCallsFirstItemOnNewLine = "break_method_calls_first_item_on_new_line";
		private const string BreakMethodCallsClosingParenthesisOnNewLine = "break_method_calls_closing_parenthesis_on_new_line";
		private const string BreakMethodCallsIndentClosingParenthesis = "break_method_calls_indent_closing_parenthesis";
		private const string BreakMethodCallsMaximumCharactersPerLine = "break_method_calls_maximum_characters_per_line";
		private const string BreakMethodCallsMinimumItems = "break_method_calls_minimum_items";
	}
}
