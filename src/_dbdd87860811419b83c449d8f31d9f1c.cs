using System.Collections.Generic;

static class HostedConversion {

/// <summary>
/// These are the first characters of &amp;&amp; and ||; the scan then checks that the next
/// character matches.
/// </summary>
static readonly char[] Delimiters = { '&', '|' };

public static void SplitControlStructure(ref string Line, List<string> Lines, int I) {
int J = I;
if (Settings.BreakControlStructures) {
bool IsWideEnough = Line.Length >= Settings.Break_control_structures_minimum_line_length;
// When require-both is off, short lines still go on; the thresholds are applied only after the
// operators are counted.
if (!Settings.Break_control_structures_require_both_conditions || IsWideEnough) {
if (Line.Contains("&&") || Line.Contains("||")) {
string LessSpaces = Line.CleanWhiteSpace();
if (LessSpaces.StartsWith("if(") || LessSpaces.StartsWith("elseif(") || LessSpaces.StartsWith("while(") || LessSpaces.StartsWith("}while(")) {
int FirstBreak = Line.IndexOf('(');
int LastBreak = Line.IndexOfCloseParen(FirstBreak, BracketType.Round);
// With no matching close parenthesis, the whole method returns and the line is not split.
if (LastBreak == -1) {
return;
} bool IsDoWhile = LessSpaces.StartsWith("}while(");
List<string> ExtraLines = new List<string>();
int RunningIndex = 0;
int Count = 1;
string NewLine = "";
string Spaces = StringFunctions.LeadingWhiteSpace(Line);
int Loc = 0;
// Each search starts two characters past the last hit, which skips the two-character operator; the
// first search starts at index 2.
while ((Loc = Line.IndexOfAny(Delimiters, Loc + 2)) > -1) {
if (App.Aborted) {
return;
} if (Loc + 1 >= Line.Length) {
break;
} char C = Line[Loc];
if (C == '&' && Line[Loc + 1] == '&' || C == '|' && Line[Loc + 1] == '|') {
if (!IsDoWhile && Line.PairCount(Loc) == 1 || IsDoWhile && Line.Trim().Substring(1).PairCount(Loc) == 1) {
Count++;
// Count starts at 1 and goes up at each counted operator, so it equals the number of conditions.
// The first operator sets the head kept in NewLine, and later ones add segments to ExtraLines.
if (Count == 2) {
if (Settings.Break_control_structures_first_condition_on_new_line) {
NewLine = Line.Substring(0, FirstBreak + 1);
if (Settings.Break_control_structures_logical_ops_at_start) {
ExtraLines.Add(Spaces + ConversionBase.TabSection + Line.Substring(FirstBreak + 1, Loc - FirstBreak - 1).TrimEnd());
} else {
ExtraLines.Add(Spaces + ConversionBase.TabSection + Line.Substring(FirstBreak + 1, Loc + 2 - FirstBreak - 1).TrimStart().TrimEnd());
}}
else if (Settings.Break_control_structures_logical_ops_at_start) {
// Operators at start: the head ends before the operator, and each later segment begins at
// RunningIndex, which is the operator itself.
NewLine = Line.Substring(0, Loc).TrimEnd();
} else {
// Operators at end: the head keeps its operator, and later segments start at RunningIndex + 2 so
// the operator is not repeated.
NewLine = Line.Substring(0, Loc + 2);
}}
else if (Settings.Break_control_structures_logical_ops_at_start) {
ExtraLines.Add(Spaces + ConversionBase.TabSection + Line.Substring(RunningIndex, Loc - RunningIndex).TrimEnd());
} else {
ExtraLines.Add(Spaces + ConversionBase.TabSection + Line.Substring(RunningIndex + 2, Loc + 2 - (RunningIndex + 2)).TrimStart().TrimEnd());
}RunningIndex = Loc;
}}
} if (Settings.Break_control_structures_require_both_conditions && IsWideEnough != false && Count >= Settings.Break_control_structures_minimum_conditions || !Settings.Break_control_structures_require_both_conditions && (IsWideEnough && Count > 1 || Count >= Settings.Break_control_structures_minimum_conditions)) {
foreach (string EL in ExtraLines) {
J++;
Lines.Insert(J, EL);
} string LastLine;
if (Settings.Break_control_structures_logical_ops_at_start) {
// The tail runs from the last operator to the end of the line, so it still holds the closing
// parenthesis and any brace or semicolon; these are stripped below and added back.
LastLine = Spaces + ConversionBase.TabSection + Line.Substring(RunningIndex);
}
else {
LastLine = Spaces + ConversionBase.TabSection + Line.Substring(RunningIndex + 2).TrimStart().TrimEnd();}
bool HasCurlyBrackets = false;
bool HasSemiColon = false;
// Three endings are handled: ")", "){" (written back as ") {"), and a do-while ");". For example,
// a tail of "|| b) {" becomes "|| b" with HasCurlyBrackets set.
if (LastLine.EndsWith(")")) {
LastLine = LastLine.Substring(0, LastLine.Length - 1);
}
else if (LastLine.EndsWith("{") && LastLine.CleanWhiteSpace().EndsWith("){")) {
int I1 = LastLine.LastIndexOf(')');
LastLine = LastLine.Substring(0, I1);
HasCurlyBrackets = true;
} else if (IsDoWhile && LastLine.EndsWith(";")) {
int I2 = LastLine.LastIndexOf(')');
LastLine = LastLine.Substring(0, I2);
HasSemiColon = true;
} Line = NewLine; if (Settings.Break_control_structures_closing_parenthesis_on_new_line) {
J++;
Lines.Insert(J, LastLine); J++;
Lines.Insert(J, Spaces + (Settings.Break_control_structures_indent_closing_parenthesis ? ConversionBase.TabSection : "") + ")" + (HasSemiColon ? ";" : "") + (HasCurlyBrackets ? " {" : ""));
} else {
J++;
Lines.Insert(J, LastLine + ")" + (HasSemiColon ? ";" : "") + (HasCurlyBrackets ? " {" : ""));
} }}}}}
if (Settings.BreakMethods) {
bool IsWideEnough = Line.Length >= Settings.Break_method_minimum_line_length;
if (!Settings.Break_methods_require_both_conditions || IsWideEnough) {
int Offset = -1;
while ((Offset = Line.IndexOfNotInQuotes('(', Offset + 1)) > -1) {
if (App.Aborted) {
return;
} J = I;
// J is reset for each parenthesis, so lines inserted for this call go directly after index I.
int Close = Line.IndexOfCloseParen(Offset, BracketType.Round);
if (Close > -1) {
string Instance = Line.TextBetween(Offset, Close).Trim();
if (Instance.Length > 0) {
string[] CommaParts = Instance.SplitNotInQuotes(',', false);
// With require-both on, the line must be wide enough and have at least the minimum number of
// items. With it off, two or more items are needed plus either enough width or enough items.
if (Settings.Break_methods_require_both_conditions && IsWideEnough != false && CommaParts.Length >= Settings.Break_method_minimum_items || !Settings.Break_methods_require_both_conditions && CommaParts.Length > 1 && (IsWideEnough || CommaParts.Length >= Settings.Break_method_minimum_items)) {
string Spaces = StringFunctions.LeadingWhiteSpace(Line);
// Whatever follows the close parenthesis, such as ";", is kept and placed after the ")" that is
// written back.
string NewLine = Line.Substring(Close + 1);
if (Settings.Break_methods_first_item_on_new_line) {
// Every argument moves to its own line, and Line keeps only the text up to and including "(".
Line = Line.Substring(0, Offset + 1);
for (int A = 0; A < CommaParts.Length; A++) {
J++;
if (A == CommaParts.Length - 1) {
if (Settings.Break_methods_closing_parenthesis_on_new_line) {
Lines.Insert(J, Spaces + ConversionBase.TabSection + CommaParts[A].Trim());
J++;
if (Settings.Break_method_indent_closing_parenthesis) {
Lines.Insert(J, Spaces + ConversionBase.TabSection + ")" + NewLine);
} else {
Lines.Insert(J, Spaces + ")" + NewLine);
}}
else {
Lines.Insert(J, Spaces + ConversionBase.TabSection + CommaParts[A].Trim() + ")" + NewLine);
}} else {
Lines.Insert(J, Spaces + ConversionBase.TabSection + CommaParts[A].Trim() + ",");
}}
} else {
// The first argument stays on Line. With tab size 4 and closing parenthesis not on a new line, "
// Foo(a, b, c);" becomes "    Foo(a,", then "        b,", then "        c);".
Line = Line.Substring(0, Offset + 1) + CommaParts[0].Trim() + ",";
for (int A = 1; A < CommaParts.Length; A++) {
J++;
if (A == CommaParts.Length - 1) {
if (Settings.Break_methods_closing_parenthesis_on_new_line) {
Lines.Insert(J, Spaces + ConversionBase.TabSection + CommaParts[A].Trim());
J++;
if (Settings.Break_method_indent_closing_parenthesis) {
Lines.Insert(J, Spaces + ConversionBase.TabSection + ")" + NewLine);
} else {
Lines.Insert(J, Spaces + ")" + NewLine);
}}
else {
Lines.Insert(J, Spaces + ConversionBase.TabSection + CommaParts[A].Trim() + ")" + NewLine);
}} else {
Lines.Insert(J, Spaces + ConversionBase.TabSection + CommaParts[A].Trim() + ",");
}}
}}}}}
}}
}
}
