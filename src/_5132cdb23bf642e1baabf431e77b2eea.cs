/*
 * Stores the program's user options as named string values through DorbevoSettings and exposes
 * each one as a typed static property. Each property pairs a const key with a default, and that
 * default is returned when the store has no value for the key. Getters parse with
 * Convert.ToBoolean or int.Parse, and setters write lowercase "true"/"false" or decimal text.
 * Several setters normalize input before saving: they add a trailing newline, tidy semicolon
 * lists, or swap empty text for a default, and TabSize also refreshes ConversionBase.TabSection.
 * The remaining helpers feed snippet namespaces to SnippetCompiler and build preview text for the
 * line-breaking options.
 */
using System;
using System.Collections.Generic;

static partial class Settings {

static readonly string NoteComment;
static readonly string WarningComment;
static readonly string ToDoComment;

/// <summary>
/// The static constructor runs before any member of Settings is first used, so these prefixes
/// already exist when the message getters fall back to them. Each prefix is the uppercased
/// App.ProductName followed by a tag and ": ".
/// </summary>
static Settings() {
string ProductName = App.ProductName.ToUpper();
NoteComment = ProductName + " NOTE: ";
WarningComment = ProductName + " WARNING: ";
ToDoComment = ProductName + " TODO TASK: ";
}

const string InsertAtTopOfFilesOptionName = "Add to top of files";
public static string InsertAtTopOfFiles {
get {
return DorbevoSettings.GetOptionValue(InsertAtTopOfFilesOptionName, "");
}
set {
// Stored text always ends with StringFunctions.NL, so inserted header text is followed by a line
// break; an empty value is stored as just NL.
if (value.EndsWith(StringFunctions.NL)) {
DorbevoSettings.SetOptionValue(InsertAtTopOfFilesOptionName, value);
}
else {
DorbevoSettings.SetOptionValue(InsertAtTopOfFilesOptionName, value + StringFunctions.NL);
}
}
}

const string SlashNEndingsOptionName = "Slash n line endings";
public static bool SlashNEndings {
get {
// Convert.ToBoolean accepts "true" or "false" in any case and throws FormatException for any other
// stored text.
return Convert.ToBoolean(DorbevoSettings.GetOptionValue(SlashNEndingsOptionName, "false"));
}
set {
DorbevoSettings.SetOptionValue(SlashNEndingsOptionName, value.ToString().ToLower());
}
}

const string SnippetAdditionalAssembliesOptionName = "Snippet additional assemblies";
public static string SnippetAdditionalAssemblies {
get {
return DorbevoSettings.GetOptionValue(SnippetAdditionalAssembliesOptionName, "");
}
set {
DorbevoSettings.SetOptionValue(SnippetAdditionalAssembliesOptionName, value);
}
}

/// <summary>
/// Each of these fifteen namespaces is switched on or off under its own key, made by appending the
/// namespace to SnippetDefaultNamespaceOptionName.
/// </summary>
public static readonly List<string> SnippetDefaultNamespaces = new List<string>() { "System", "System.Collections", "System.Collections.Generic", "System.ComponentModel", "System.Configuration", "System.Data", "System.Diagnostics", "System.Drawing", "System.IO", "System.Linq", "System.Text", "System.Threading", "System.Threading.Tasks", "System.Web", "System.Xml" };

const string SnippetDefaultNamespaceOptionName = "Snippet default namespace:";
/// <summary>
/// Names outside SnippetDefaultNamespaces return false without touching the store. Listed names
/// default to enabled, so on a fresh store all fifteen are on.
/// </summary>
public static bool GetSnippetDefaultNamespace(string Namespace) {
if (SnippetDefaultNamespaces.Contains(Namespace)) {
// true.ToString() yields "True", which Convert.ToBoolean reads back without case trouble.
return Convert.ToBoolean(DorbevoSettings.GetOptionValue(SnippetDefaultNamespaceOptionName + Namespace, true.ToString()));
}
return false;
}

/// <summary>
/// The name is not checked against SnippetDefaultNamespaces, but GetSnippetDefaultNamespace and
/// AddSnippetNamespaces read back only listed names.
/// </summary>
public static void SetSnippetDefaultNamespace(string Namespace, bool Value) {
DorbevoSettings.SetOptionValue(SnippetDefaultNamespaceOptionName + Namespace, Value.ToString().ToLower());
}

const string SnippetAdditionalNamespacesOptionName = "Snippet additional namespaces";
public static string SnippetAdditionalNamespaces {
get {
return DorbevoSettings.GetOptionValue(SnippetAdditionalNamespacesOptionName, "");
}
set {
DorbevoSettings.SetOptionValue(SnippetAdditionalNamespacesOptionName, value);
}
}

/// <summary>
/// Hands namespaces to SnippetCompiler in two steps: first the enabled defaults in list order, then
/// each non-blank trimmed entry of SnippetAdditionalNamespaces.
/// </summary>
public static void AddSnippetNamespaces() {
foreach (string Namespace in SnippetDefaultNamespaces) {
// Uses the same key and the same "True" default as GetSnippetDefaultNamespace, so a namespace that
// was never set counts as enabled.
if (Convert.ToBoolean(DorbevoSettings.GetOptionValue(SnippetDefaultNamespaceOptionName + Namespace, true.ToString()))) {
SnippetCompiler.AddNamespace(Namespace);
}
}
string Additional = SnippetAdditionalNamespaces;
if (Additional.Length > 0) {
foreach (string Item in StringFunctions.SplitLines(Additional)) {
// Surrounding spaces are trimmed, so " System.Net " is added as "System.Net", and entries that are
// only whitespace are skipped.
string Trimmed = Item.Trim();
if (Trimmed.Length > 0) {
SnippetCompiler.AddNamespace(Trimmed);
}
}
}
}

/// <summary>
/// True only when a trimmed entry equals Namespace exactly, including case; an empty option always
/// gives false.
/// </summary>
public static bool IsSnippetAdditionalNamespace(string Namespace) {
string Additional = SnippetAdditionalNamespaces;
if (Additional.Length > 0) {
foreach (string Item in StringFunctions.SplitLines(Additional)) {
string Trimmed = Item.Trim();
if (Trimmed.Length > 0 && Trimmed == Namespace) {
return true;
}
}
}
return false;
}

const string LastMainTabOptionName = "Last main tab";
public static int LastMainTab {
get {
// int.Parse throws FormatException if the stored text is not an integer; an unset value gives tab
// 0.
return int.Parse(DorbevoSettings.GetOptionValue(LastMainTabOptionName, "0"));
}
set {
DorbevoSettings.SetOptionValue(LastMainTabOptionName, value.ToString());
}
}

const string LastOptionTabOptionName = "Last option tab";
public static int LastOptionTab {
get {
return int.Parse(DorbevoSettings.GetOptionValue(LastOptionTabOptionName, "0"));
}
set {
DorbevoSettings.SetOptionValue(LastOptionTabOptionName, value.ToString());
}
}

const string NoteMessageOptionName = "Note message";
public static string NoteMessage {
get {
return DorbevoSettings.GetOptionValue(NoteMessageOptionName, Settings.NoteComment);
}
set {
// An empty value is never saved; the product-based default prefix is stored in its place, and the
// two message setters below follow the same rule.
if (value.Length > 0) {
DorbevoSettings.SetOptionValue(NoteMessageOptionName, value);
}
else {
DorbevoSettings.SetOptionValue(NoteMessageOptionName, Settings.NoteComment);
}
}
}

const string WarningMessageOptionName = "Warning message";
public static string WarningMessage {
get {
return DorbevoSettings.GetOptionValue(WarningMessageOptionName, Settings.WarningComment);
}
set {
if (value.Length > 0) {
DorbevoSettings.SetOptionValue(WarningMessageOptionName, value);
}
else {
DorbevoSettings.SetOptionValue(WarningMessageOptionName, Settings.WarningComment);
}
}
}

const string ToDoMessageOptionName = "ToDo message";
public static string ToDoMessage {
get {
return DorbevoSettings.GetOptionValue(ToDoMessageOptionName, Settings.ToDoComment);
}
set {
if (value.Length > 0) {
DorbevoSettings.SetOptionValue(ToDoMessageOptionName, value);
}
else {
DorbevoSettings.SetOptionValue(ToDoMessageOptionName, Settings.ToDoComment);
}
}
}

const string OmitFromConversionTagOptionName = "Omit from conversion tag";
public static string OmitFromConversionTag {
get {
return DorbevoSettings.GetOptionValue(OmitFromConversionTagOptionName, "");
}
set {
// Rewrites a semicolon-separated list, dropping empty entries and lone ".". Trace for "a;;b;.":
// the items are "a", "", "b", "."; "a" gives "a;", "" is skipped, "b" gives "a;b;", "." is
// skipped, and TrimEnd leaves "a;b".
string S = value;
S = S.CleanWhiteSpace();
if (S.Length > 0) {
var items = S.Split(';');
S = "";
for (int i = 0; i < items.Length; i++) {
items[i] = items[i].Trim();
if (items[i].Length == 0 || items[i] == ".") {
continue;
} S = S + items[i];
// A separator follows every kept item except the last array element, so when trailing items are
// skipped a stray ";" is left over.
if (i < items.Length - 1) {
S = S + ";";
}
}
// Removes the stray trailing separators, so the stored list never ends with ";".
S = S.TrimEnd(';');
}
DorbevoSettings.SetOptionValue(OmitFromConversionTagOptionName, S);
}
}

const string CopyUnconvertedOptionName = "Copy unconverted";
public static string CopyUnconverted {
get {
return DorbevoSettings.GetOptionValue(CopyUnconvertedOptionName, "");
}
set {
// Same list normalization as OmitFromConversionTag: entries are trimmed, blanks and "." are
// dropped, and ";" is used as the separator.
string S = value;
S = S.CleanWhiteSpace();
if (S.Length > 0) {
var items = S.Split(';');
S = "";
for (int i = 0; i < items.Length; i++) {
items[i] = items[i].Trim();
if (items[i].Length == 0 || items[i] == ".") {
continue;
} S = S + items[i];
if (i < items.Length - 1) {
S = S + ";";
}
}
S = S.TrimEnd(';');
}
DorbevoSettings.SetOptionValue(CopyUnconvertedOptionName, S);
}
}

const string TabSizeOptionName = "Tab Size";
public static int TabSize {
get {
return int.Parse(DorbevoSettings.GetOptionValue(TabSizeOptionName, "4"));
}
set {
DorbevoSettings.SetOptionValue(TabSizeOptionName, value.ToString());
// The setter also rebuilds TabSection as that many spaces, e.g. 4 gives "    ". A negative value
// makes PadLeft throw after the number has already been stored. The getter does not touch
// TabSection.
ConversionBase.TabSection = "".PadLeft(value, ' ');
}
}

const string LeadingWhiteSpaceTabsOptionName = "Leading White Space Tabs";
public static bool LeadingWhiteSpaceTabs {
get {
return Convert.ToBoolean(DorbevoSettings.GetOptionValue(LeadingWhiteSpaceTabsOptionName, "true"));
}
set {
DorbevoSettings.SetOptionValue(LeadingWhiteSpaceTabsOptionName, value.ToString().ToLower());
}
}

const string CodeInCommentsTagOptionName = "Code in Comments Tag";
public static string CodeInCommentsTag {
get {
return DorbevoSettings.GetOptionValue(CodeInCommentsTagOptionName, "");
}
set {
DorbevoSettings.SetOptionValue(CodeInCommentsTagOptionName, value);
}
}

public static string GetRenamedName(string Name) {
string Renamed;
if (RenamingSuffix) {
Renamed = Name + RenamingToken;
if (Renamed.StartsWith("@")) {
Renamed = Renamed.Substring(1);
}
}
else if (Name.StartsWith("@")) {
Renamed = RenamingToken + Name.Substring(1);
}
else {
Renamed = RenamingToken + Name;
}
return Renamed;
}

const string RenamingTokenOptionName = "Renaming Token";
public static string RenamingToken {
get {
return DorbevoSettings.GetOptionValue(RenamingTokenOptionName, "_Conflict");
}
set {
string S = value;
// An empty token is replaced with "_Conflict", so this setter never stores an empty token.
if (S.Length == 0) {
S = "_Conflict";
}
DorbevoSettings.SetOptionValue(RenamingTokenOptionName, S);
}
}

const string RenamingSuffixOptionName = "Renaming Suffix";
public static bool RenamingSuffix {
get {
return Convert.ToBoolean(DorbevoSettings.GetOptionValue(RenamingSuffixOptionName, "true"));
}
set {
DorbevoSettings.SetOptionValue(RenamingSuffixOptionName, value.ToString().ToLower());
}
}

const string BypassUpgradeNotificationOptionName = "Bypass upgrade notification";
public static bool BypassUpgradeNotification {
get {
return Convert.ToBoolean(DorbevoSettings.GetOptionValue(BypassUpgradeNotificationOptionName, "false"));
}
set {
DorbevoSettings.SetOptionValue(BypassUpgradeNotificationOptionName, value.ToString().ToLower());
}
}

const string BreakControlStructuresOptionName = "Break control structures";
/// <summary>
/// Master switch that HostedConversion.SplitControlStructure checks before splitting conditions at
/// &amp;&amp; and ||. The Break_control_structures_* options below shape that split.
/// </summary>
public static bool BreakControlStructures {
get {
return Convert.ToBoolean(DorbevoSettings.GetOptionValue(BreakControlStructuresOptionName, "false"));
}
set {
DorbevoSettings.SetOptionValue(BreakControlStructuresOptionName, value.ToString().ToLower());
}
}

const string Break_control_structures_logical_ops_at_startOptionName = "Break control structures logical ops at start";
public static bool Break_control_structures_logical_ops_at_start {
get {
return Convert.ToBoolean(DorbevoSettings.GetOptionValue(Break_control_structures_logical_ops_at_startOptionName, "true"));
}
set {
DorbevoSettings.SetOptionValue(Break_control_structures_logical_ops_at_startOptionName, value.ToString().ToLower());
}
}

const string Break_control_structures_first_condition_on_new_lineOptionName = "Break control structures first condition on new line";
public static bool Break_control_structures_first_condition_on_new_line {
get {
return Convert.ToBoolean(DorbevoSettings.GetOptionValue(Break_control_structures_first_condition_on_new_lineOptionName, "false"));
}
set {
DorbevoSettings.SetOptionValue(Break_control_structures_first_condition_on_new_lineOptionName, value.ToString().ToLower());
}
}

const string Break_control_structures_closing_parenthesis_on_new_lineOptionName = "Break control structures closing parenthesis on new line";
public static bool Break_control_structures_closing_parenthesis_on_new_line {
get {
return Convert.ToBoolean(DorbevoSettings.GetOptionValue(Break_control_structures_closing_parenthesis_on_new_lineOptionName, "false"));
}
set {
DorbevoSettings.SetOptionValue(Break_control_structures_closing_parenthesis_on_new_lineOptionName, value.ToString().ToLower());
}
}

const string Break_control_structures_indent_closing_parenthesisOptionName = "Break control structures indent closing parenthesis";
public static bool Break_control_structures_indent_closing_parenthesis {
get {
return Convert.ToBoolean(DorbevoSettings.GetOptionValue(Break_control_structures_indent_closing_parenthesisOptionName, "true"));
}
set {
DorbevoSettings.SetOptionValue(Break_control_structures_indent_closing_parenthesisOptionName, value.ToString().ToLower());
}
}

const string Break_control_structures_minimum_conditionsOptionName = "Break control structures minimum conditions";
/// <summary>
/// Together with the minimum line length and require-both options, this sets the threshold in
/// SplitControlStructure: with require-both on, a line must meet both minimums; with it off, more
/// relaxed rules apply.
/// </summary>
public static int Break_control_structures_minimum_conditions {
get {
return int.Parse(DorbevoSettings.GetOptionValue(Break_control_structures_minimum_conditionsOptionName, "2"));
}
set {
DorbevoSettings.SetOptionValue(Break_control_structures_minimum_conditionsOptionName, value.ToString());
}
}

const string Break_control_structures_minimum_line_lengthOptionName = "Break control structures minimum line length";
public static int Break_control_structures_minimum_line_length {
get {
return int.Parse(DorbevoSettings.GetOptionValue(Break_control_structures_minimum_line_lengthOptionName, "10"));
}
set {
DorbevoSettings.SetOptionValue(Break_control_structures_minimum_line_lengthOptionName, value.ToString());
}
}

const string Break_control_structures_require_both_conditionsOptionName = "Break control structures require both conditions";
public static bool Break_control_structures_require_both_conditions {
get {
return Convert.ToBoolean(DorbevoSettings.GetOptionValue(Break_control_structures_require_both_conditionsOptionName, "true"));
}
set {
DorbevoSettings.SetOptionValue(Break_control_structures_require_both_conditionsOptionName, value.ToString().ToLower());
}
}

/// <summary>
/// Builds preview text from the option values passed in rather than the stored ones. The split form
/// appears only when breaking is on, MinimumConditions is exactly 2 and MinimumLineLength is under
/// 30; any other combination shows the sample on one line.
/// </summary>
public static string Snippet_if_then_conditions(bool DoBreakControlStructures, bool LogicalOpsAtStart, bool FirstOnNewLine, bool ClosingParenthesisOnNewLine, bool IndentClosingParenthesis, int MinimumConditions, int MinimumLineLength) {
if (DoBreakControlStructures && MinimumConditions == 2 && MinimumLineLength < 30) {
if (LogicalOpsAtStart) {
// Operator leading the second line. With FirstOnNewLine and ClosingParenthesisOnNewLine both false
// this gives "if (conditionOne", NL, then a tab, "&& conditionTwo)".
return "if (" + (FirstOnNewLine ? StringFunctions.NL + "\tconditionOne" : "conditionOne") + StringFunctions.NL + "\t&& conditionTwo" + (ClosingParenthesisOnNewLine ? StringFunctions.NL + (IndentClosingParenthesis ? "\t" : "") : "") + ")";
} else {
// Operator trailing the first line, giving "if (conditionOne &&", NL, then a tab and
// "conditionTwo" followed by the closing part.
return "if (" + (FirstOnNewLine ? StringFunctions.NL + "\tconditionOne" : "conditionOne") + " &&" + StringFunctions.NL + "\tconditionTwo" + (ClosingParenthesisOnNewLine ? StringFunctions.NL + (IndentClosingParenthesis ? "\t" : "") : "") + ")";
}
}
else {
return "if (conditionOne && conditionTwo)";
}
}

const string BreakMethodsOptionName = "Break methods on parameters or arguments";
/// <summary>
/// Master switch for the argument-splitting pass in SplitControlStructure; the Break_method*
/// options below shape that split.
/// </summary>
public static bool BreakMethods {
get {
return Convert.ToBoolean(DorbevoSettings.GetOptionValue(BreakMethodsOptionName, "false"));
}
set {
DorbevoSettings.SetOptionValue(BreakMethodsOptionName, value.ToString().ToLower());
}
}

const string Break_methods_first_item_on_new_lineOptionName = "Break methods first item on new line";
public static bool Break_methods_first_item_on_new_line {
get {
return Convert.ToBoolean(DorbevoSettings.GetOptionValue(Break_methods_first_item_on_new_lineOptionName, "false"));
}
set {
DorbevoSettings.SetOptionValue(Break_methods_first_item_on_new_lineOptionName, value.ToString().ToLower());
}
}

const string Break_methods_closing_parenthesis_on_new_lineOptionName = "Break methods closing parenthesis on new line";
public static bool Break_methods_closing_parenthesis_on_new_line {
get {
return Convert.ToBoolean(DorbevoSettings.GetOptionValue(Break_methods_closing_parenthesis_on_new_lineOptionName, "false"));
}
set {
DorbevoSettings.SetOptionValue(Break_methods_closing_parenthesis_on_new_lineOptionName, value.ToString().ToLower());
}
}

const string Break_method_indent_closing_parenthesisOptionName = "Break method indent closing parenthesis";
public static bool Break_method_indent_closing_parenthesis {
get {
return Convert.ToBoolean(DorbevoSettings.GetOptionValue(Break_method_indent_closing_parenthesisOptionName, "true"));
}
set {
DorbevoSettings.SetOptionValue(Break_method_indent_closing_parenthesisOptionName, value.ToString().ToLower());
}
}

const string Break_method_minimum_itemsOptionName = "Break method minimum items";
public static int Break_method_minimum_items {
get {
return int.Parse(DorbevoSettings.GetOptionValue(Break_method_minimum_itemsOptionName, "2"));
}
set {
DorbevoSettings.SetOptionValue(Break_method_minimum_itemsOptionName, value.ToString());
}
}

const string Break_method_minimum_line_lengthOptionName = "Break method minimum line length";
public static int Break_method_minimum_line_length {
get {
return int.Parse(DorbevoSettings.GetOptionValue(Break_method_minimum_line_lengthOptionName, "10"));
}
set {
DorbevoSettings.SetOptionValue(Break_method_minimum_line_lengthOptionName, value.ToString());
}
}

const string Break_methods_require_both_conditionsOptionName = "Break methods require both conditions";
public static bool Break_methods_require_both_conditions {
get {
return Convert.ToBoolean(DorbevoSettings.GetOptionValue(Break_methods_require_both_conditionsOptionName, "true"));
}
set {
DorbevoSettings.SetOptionValue(Break_methods_require_both_conditionsOptionName, value.ToString().ToLower());
}
}

/// <summary>
/// Preview for the method options, built the same way as Snippet_if_then_conditions but with a
/// line-length limit under 20. The semicolon is left out when App.OutputLanguage is VBCode.
/// </summary>
public static string Snippet_method_params(bool DoBreakMethods, bool FirstOnNewLine, bool ClosingParenthesisOnNewLine, bool IndentClosingParenthesis, int MinimumArgs, int MinimumLineLength) {
if (DoBreakMethods && MinimumArgs == 2 && MinimumLineLength < 20) {
// Example with every flag off except DoBreakMethods, for C# output: "method(argOne,", NL, then a
// tab and "argTwo);".
return "method(" + (FirstOnNewLine ? StringFunctions.NL + "\targOne," : "argOne,") + StringFunctions.NL + "\targTwo" + (ClosingParenthesisOnNewLine ? StringFunctions.NL + (IndentClosingParenthesis ? "\t" : "") : "") + ")" + (App.OutputLanguage == CodeLanguage.VBCode ? "" : ";");
}
else {
return "method(argOne, argTwo)" + (App.OutputLanguage == CodeLanguage.VBCode ? "" : ";");
}
}

}
