/*
 * Classifies and takes apart single lines of Visual Basic source text, sometimes looking ahead in
 * the surrounding list of lines, so that a converter can decide what each line becomes in C#.
 * DetermineCSharpConstructTypeFromVBLine is the central classifier: it tries the keyword
 * predicates defined here in a fixed priority order, and ContainsOnlyStatements drives it over a
 * whole snippet. Other helpers extract names, declared types, generic arguments, assignment parts
 * and event handler types, the last by falling back through solution code, referenced assemblies
 * and projects, then a parameter-text table. SplitLocalDeclaration inserts into the caller's line
 * list and AnalyzeRefArgument can add warnings; the other helpers hand results back through return
 * values and out parameters.
 */
using System;
using System.Collections.Generic;

namespace ZenlaLix
{
    /// <summary>
    /// Every member is static and the only field is a constant, so no state carries over between
    /// calls and the methods can be called in any order.
    /// </summary>
    internal static class ProcessStatementBase
    {
        /// <summary>
        /// Fallback handler type name returned by GetEventHandlerType and DetermineEventHandlerType
        /// when nothing more specific is found; DetermineEventHandlerType also compares against it
        /// to tell whether the event lookup succeeded.
        /// </summary>
        private const string DefaultEventHandler = "System.EventHandler";

        /// <summary>
        /// Returns the declared name from a declarator. The text is cut at whichever of the VB.As
        /// match or the first '=' comes first, and a trailing parenthesized group such as array
        /// bounds is then dropped. With no VB.As match and '=' at index 8, the first eight
        /// characters are kept and trimmed; if they read 'arr(2)', the '(' at index 3 is found and
        /// 'arr' is returned.
        /// </summary>
        public static string ExtractDeclarationName(string Line)
        {
            int idxAs = StringComp.FirstIndexOf(Line, VB.As);
            int idxEqual = StringComp.IndexOf(Line, '=', 0);

            string returnLine;

            if (idxAs > -1)
            {
                // A VB.As match before '=' (or no '=' at all) marks the type clause; when '='
                // comes first, the VB.As match lies inside the initializer, so the name ends at
                // '='.
                if (idxEqual == -1 || idxAs < idxEqual)
                {
                    returnLine = Line.Substring(0, idxAs).TrimEnd();
                }
                else if (idxEqual > -1)
                {
                    returnLine = Line.Substring(0, idxEqual).TrimEnd();
                }
                else
                {
                    returnLine = Line;
                }
            }
            else if (idxEqual > -1)
            {
                returnLine = Line.Substring(0, idxEqual).TrimEnd();
            }
            else
            {
                returnLine = Line;
            }

            // A name ending in ')' carries bounds or an argument list, so the search runs backward
            // from the last character to its opening bracket; an unmatched ')' yields an empty
            // string rather than a partial name.
            if (StrUtil.EndsWithChar(returnLine, ')'))
            {
                int idx = Brackets.FindOpening(returnLine, returnLine.Length - 1, BracketKind.Round);

                if (idx > -1)
                {
                    return StringComp.TrimAll(returnLine.Substring(0, idx));
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return StringComp.TrimAll(returnLine);
            }
        }

        /// <summary>
        /// True when the trimmed line starts with VB.Dim, VB.Static or VB.Const, the same three
        /// prefixes SplitLocalDeclaration splits on.
        /// </summary>
        public static bool IsLocalDeclaration(string Line)
        {
            return StringComp.StartsWith(Line.TrimStart(), VB.Dim) || StringComp.StartsWith(Line.TrimStart(), VB.Static) || StringComp.StartsWith(Line.TrimStart(), VB.Const);
        }

        /// <summary>
        /// Classifies one line by trying predicates in a fixed order and returning the first hit,
        /// so the order decides overlaps: a line with VB.MustOverride and a method keyword is an
        /// abstract header, VB.Delegate wins over the method check, and a custom event is tested
        /// before a plain event because both contain VB.Event. When
        /// OverrideMultilineStringFieldInitializer is true, the abstract, Declare, shorthand
        /// property, custom event, field, imports, namespace and string-continuation tests are
        /// skipped, while the delegate, method, type-header and event tests still run.
        /// </summary>
        public static EnclosureType DetermineCSharpConstructTypeFromVBLine(string Line, string Modifiers, List<string> Lines, int LineIdx, Boolean OverrideMultilineStringFieldInitializer)
        {
            if (OverrideMultilineStringFieldInitializer == false && CheckIfMethodIsAbstract(Line) == true)
            {
                return EnclosureType.AbstractMethodHeader;
            }
            else if (CheckIfMethodIsDelegate(Line) == true)
            {
                return EnclosureType.DelegateDeclaration;
            }
            else if (OverrideMultilineStringFieldInitializer == false && CheckIfStatementIsOlderStyleAPIDeclaration(Line) == true)
            {
                return EnclosureType.OlderStyleAPIDeclaration;
            }
            else if (OverrideMultilineStringFieldInitializer == false && ShorthandProperty(Line, Lines, LineIdx) == true)
            {
                return EnclosureType.ShorthandProperty;
            }
            else if (CheckIfLineBeginsMethod(Line) == true)
            {
                return EnclosureType.MethodHeader;
            }
            else if (CheckIfLineBeginsClass(Line) == true)
            {
                return EnclosureType.ClassHeader;
            }
            else if (CheckIfLineBeginsModule(Line) == true)
            {
                return EnclosureType.ModuleHeader;
            }
            else if (CheckIfLineBeginsStructure(Line) == true)
            {
                return EnclosureType.StructureHeader;
            }
            else if (CheckIfLineBeginsInterface(Line) == true)
            {
                return EnclosureType.InterfaceHeader;
            }
            else if (CheckIfLineBeginsEnum(Line) == true)
            {
                return EnclosureType.EnumHeader;
            }
            else if (OverrideMultilineStringFieldInitializer == false && CheckIfLineBeginsCustomEvent(Line) == true)
            {
                return EnclosureType.CustomEvent;
            }
            else if (CheckIfEventDeclaration(Line) == true)
            {
                return EnclosureType.EventDeclaration;
            }
            else if (OverrideMultilineStringFieldInitializer == false && Modifiers.Length > 0)
            {
                return EnclosureType.FieldDeclaration;
            }
            else if (OverrideMultilineStringFieldInitializer == false && StringComp.StartsWith(Line.TrimStart(), "IMPORTS") == true)
            {
                return EnclosureType.ImportsStatement;
            }
            else if (OverrideMultilineStringFieldInitializer == false && StringComp.StartsWith(Line.TrimStart(), VB.Namespace) == true)
            {
                return EnclosureType.NamespaceStatement;
            }
            else if (OverrideMultilineStringFieldInitializer == false && (StrUtil.StartsWithChar(Line.TrimStart(), '"') || StrUtil.StartsWithChar(Line.TrimStart(), '+')))
            {
                return EnclosureType.PreservedMultilineStringFieldInitializer;
            }
            else
            {
                return EnclosureType.Other;
            }
        }

        /// <summary>
        /// Decides whether a line naming VB.Property is a property without an accessor block, by
        /// looking at the next line that is neither blank nor a comment. The answer is true when
        /// there is no such line, when it mentions neither VB.Get nor VB.Set, or when it contains
        /// VB.Get but is neither a bare Get line, nor one ending in VB.Get, nor one starting with
        /// text GetAccessModifier recognises; any other Get line or any VB.Set line means an
        /// expanded property and gives false.
        /// </summary>
        public static Boolean ShorthandProperty(string Line, List<string> Lines, int LineIdx)
        {
            // A line with VB.Property followed by a space and VB.As, or with no VB.Property at
            // all, returns false without looking ahead.
            if (StringComp.FirstIndexOf(Line, VB.Property) > -1 && StringComp.FirstIndexOf(Line, VB.Property + " " + VB.As) == -1)
            {
                // get next statement
                int nextIdx = ProcessOther.GetNextNonBlankAndNonCommentByLineIndex(Lines, LineIdx + 1);

                if (nextIdx > -1)
                {
                    string nextStmt = Lines[nextIdx].Trim();
                    string secondPart;

                    // Trailing comment text is split off the candidate line so it cannot affect
                    // the Get and Set tests below.
                    ProcessOther.GetCVbCommentSegments(ref nextStmt, out secondPart);

                    if (StringComp.FirstIndexOf(nextStmt, VB.Get) > -1)
                    {
                        string secondTerm;

                        ProcessOther.GetCVbCommentSegments(ref nextStmt, out secondTerm);

                        if (StringComp.Equals(nextStmt, VB.Get) || StringComp.EndsWith(nextStmt, VB.Get))
                        {
                            return false;
                        }
                        else
                        {
                            // A Get line that begins with a modifier is an accessor header of an
                            // expanded property, so any text GetAccessModifier recognises at its
                            // start gives false.
                            if (GetAccessModifier(nextStmt).Length > 0)
                            {
                                return false;
                            }

                            return true;
                        }
                    }
                    else if (StringComp.FirstIndexOf(nextStmt, VB.Set) > -1)
                    {
                        return false;
                    }
                    else
                    {
                        // The next statement has nothing to do with accessors, so the property has
                        // no block of its own.
                        return true;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Normalises a local declaration and splits a multi-variable one so the current line keeps
        /// the first declarator. The keyword is chosen in the order VB.Dim, VB.Static, VB.Const, so
        /// at most one flag is set; if none matches, Keyword is empty and the method returns after
        /// the normalisation alone. When MultiDeclaration.SplitOff leaves a remainder, it is
        /// inserted into Lines right after the current index and LineIdx is advanced to point at
        /// it; the rewritten first declaration comes back through Line, and the entry at the old
        /// index is not rewritten here.
        /// </summary>
        public static void SplitLocalDeclaration(ref string Line, List<string> Lines, ref int LineIdx, out string Keyword, out bool IsDim, out bool IsStatic, out bool IsConst)
        {
            // Both word orders of a static local collapse to VB.Static, so the Dim test below does
            // not fire for them and IsStatic is set instead.
            StringComp.Replace(ref Line, VB.Static + " " + VB.Dim, VB.Static, false, false, false);
            StringComp.Replace(ref Line, VB.Dim + " " + VB.Static, VB.Static, false, false, false);

            IsDim = StringComp.StartsWith(Line.TrimStart(), VB.Dim);
            IsStatic = false;
            IsConst = false;

            if (IsDim)
            {
                Keyword = VB.Dim;
            }
            else
            {
                IsStatic = StringComp.StartsWith(Line.TrimStart(), VB.Static);

                if (IsStatic)
                {
                    Keyword = VB.Static;
                }
                else
                {
                    IsConst = StringComp.StartsWith(Line.TrimStart(), VB.Const);

                    if (IsConst)
                    {
                        Keyword = VB.Const;
                    }
                    else
                    {
                        Keyword = "";
                        return;
                    }
                }
            }

            string remainder;
            MultiDeclaration.SplitOff(Keyword, ref Line, out remainder);

            if (remainder.Length > 0)
            {
                LineIdx = LineIdx + 1;
                Lines.Insert(LineIdx, remainder);
            }
        }

        /// <summary>
        /// True when the expression is a variable whose resolved type, or for a generic type the
        /// inner text of its angle-bracket argument list, has the Double, Float or Date kind. An
        /// expression GetVariableType cannot resolve gives false, leaving unknown types to the
        /// per-case checks in AnalyzeSelectCase.
        /// </summary>
        private static bool IsNonIntegralType(string Expression)
        {
            string dataType;
            string genericArgs;
            string other;

            if (DataTypes.GetVariableType(Expression, true, out dataType, out genericArgs, out other))
            {
                string typeName;

                if (genericArgs.Length > 0 && DataTypes.IsGeneric(dataType))
                {
                    typeName = Brackets.GetInner(genericArgs, 0, BracketKind.Angle).Trim();
                }
                else
                {
                    typeName = dataType;
                }

                DataTypeKind kind = DataTypes.GetTypeKind(typeName);

                return kind == DataTypeKind.Double || kind == DataTypeKind.Float || kind == DataTypeKind.Date;
            }

            return false;
        }

        /// <summary>
        /// Inspects a Select Case header and its body to choose how it is emitted. SelectExpression
        /// is the text after the VB.Select and VB.Case words, parenthesized when
        /// ProcessOther.NeedsParentheses asks for it; RequiresIfElse is set when the selector is
        /// non-integral or a case value is a non-literal that cannot be ruled out;
        /// HasDuplicateDeclarations is set when two VB.Dim lines at the top level of the body
        /// declare the same first word. Lines are scanned forward from LineIdx + 1 to the matching
        /// VB.EndSelect; without one the scan stops at the end of Lines and no Convert wrapper is
        /// applied.
        /// </summary>
        public static void AnalyzeSelectCase(string Line, List<string> Lines, int LineIdx, string Scope, out string SelectExpression, out bool RequiresIfElse, out bool HasDuplicateDeclarations)
        {
            RequiresIfElse = false;
            HasDuplicateDeclarations = false;

            int selectIdx = StringComp.FirstIndexOf(Line, VB.Select + " " + VB.Case);
            // The skip length is the VB.Select text, one separating character and the VB.Case
            // text, measured from where the combined pattern was found.
            SelectExpression = Line.Substring(selectIdx + VB.Select.Length + 1 + VB.Case.Length).Trim();

            if (ProcessOther.NeedsParentheses(SelectExpression))
            {
                SelectExpression = "(" + SelectExpression + ")";
            }

            string expression;

            // Type checks use the selector without its outer parentheses, while SelectExpression
            // keeps them for output.
            if (StrUtil.StartsWithChar(SelectExpression, '('))
            {
                expression = Brackets.GetInner(SelectExpression, 0, BracketKind.Round).Trim();
            }
            else
            {
                expression = SelectExpression;
            }

            // A floating-point or date selector returns at once: the body is not scanned,
            // HasDuplicateDeclarations stays false and SelectExpression is not wrapped.
            if (IsNonIntegralType(expression))
            {
                RequiresIfElse = true;
                return;
            }

            // allCasesIntegral tracks whether every examined case value is an integer literal and,
            // with a string or object selector, decides the Convert.ToInt32 wrapper at the end.
            // depth starts at 1 for this Select, and declaredNames is created only when the first
            // VB.Dim line is met.
            bool allCasesIntegral = true;
            DataTypeKind kind = DataTypes.GetExpressionTypeKind(expression);
            bool isStringOrObject = kind == DataTypeKind.String || kind == DataTypeKind.Object;
            List<string> declaredNames = null;
            int depth = 1;
            int caseCount = 0;

            for (int i = LineIdx + 1; i < Lines.Count; i++)
            {
                string current = Lines[i].Trim();

                // Blank lines and lines starting with App.CommentToken are skipped without
                // touching depth.
                if (current.Length == 0 || StrUtil.StartsWithText(current, App.CommentToken))
                {
                    continue;
                }

                // Nested Select blocks raise depth and their end lines lower it, so only the
                // matching end stops the scan; Case and Dim lines inside nested blocks are ignored
                // because the analysis below runs only at depth 1.
                if (StringComp.StartsWith(current, VB.EndSelect))
                {
                    depth--;

                    if (depth == 0)
                    {
                        // Wrapping happens only for a string or object selector whose examined
                        // case values were all integer literals, with no Case Else before the
                        // first Case and no forced if/else; the selector passes through
                        // ProcessOther.RemoveOuterParentheses and becomes the argument of
                        // System.Convert.ToInt32.
                        if (isStringOrObject && allCasesIntegral && !RequiresIfElse)
                        {
                            SelectExpression = "System.Convert.ToInt32(" + ProcessOther.RemoveOuterParentheses(SelectExpression) + ")";
                        }

                        return;
                    }
                }
                else if (StringComp.StartsWith(current, VB.Select))
                {
                    depth++;
                }
                else if (depth <= 1)
                {
                    if (StringComp.StartsWith(current, VB.Case))
                    {
                        if (StringComp.StartsWith(current, VB.CaseElse))
                        {
                            // A Case Else seen before any ordinary Case disables the wrapper;
                            // after at least one Case it has no effect on it.
                            if (caseCount == 0)
                            {
                                allCasesIntegral = false;
                            }
                        }
                        else
                        {
                            caseCount++;

                            // Named constants are replaced from solution code, referenced projects
                            // and referenced assemblies in turn, so a constant case label can then
                            // be judged as a literal.
                            SolutionCode.ReplaceConstants(ref current, Scope, true);
                            ReferencedCode.Projects.ReplaceConstants(ref current, Scope, true);
                            ReferencedCode.Assemblies.ReplaceConstants(ref current, Scope, true);

                            // A single-value relational form using '=' is reduced to a plain
                            // value, so a line reading 'Case Is = 5' becomes 'Case 5'; the second
                            // replace catches the form with no space after '='. Lines containing a
                            // comma are left alone.
                            if (current.IndexOf('=') > -1 && StringComp.StartsWith(current, VB.Case + " IS =", true, false) && current.IndexOf(',') == -1)
                            {
                                StringComp.Replace(ref current, " Is = ", " ", false, false, false);
                                StringComp.Replace(ref current, " Is =", " ", false, false, false);
                            }

                            // Once RequiresIfElse is set, further case values are not examined,
                            // but the scan continues so VB.Dim lines and the matching end are
                            // still handled.
                            if (!RequiresIfElse)
                            {
                                string comment;
                                ProcessOther.GetCVbCommentSegments(ref current, out comment);

                                int caseIdx = StringComp.FirstIndexOf(current, VB.Case);
                                string caseValues = current.Substring(caseIdx + VB.Case.Length).Trim();
                                // Values are split on commas only after the trailing comment and
                                // any outer parentheses around the value list are removed.
                                caseValues = ProcessOther.RemoveOuterParentheses(caseValues);

                                foreach (string value in StringComp.Split(caseValues, ',', true))
                                {
                                    string caseValue = value.Trim();

                                    // A literal never forces if/else; it only clears
                                    // allCasesIntegral when the selector is string or object and
                                    // the literal is not an integer.
                                    if (Literals.IsLiteral(caseValue))
                                    {
                                        if (isStringOrObject && !NumericLiterals.IsInteger(caseValue))
                                        {
                                            allCasesIntegral = false;
                                        }
                                    }
                                    else
                                    {
                                        // An identifier whose type GetVariableType cannot resolve
                                        // is passed over and the next value examined; a resolvable
                                        // identifier or any other non-literal text sets
                                        // RequiresIfElse, clears allCasesIntegral and stops the
                                        // value loop.
                                        if (GeneralMiscellaneous.IsIdentifier(caseValue))
                                        {
                                            string valueType;
                                            string valueGenericArgs;
                                            string valueOther;

                                            if (!DataTypes.GetVariableType(caseValue, true, out valueType, out valueGenericArgs, out valueOther))
                                            {
                                                continue;
                                            }
                                        }

                                        RequiresIfElse = true;
                                        allCasesIntegral = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else if (!HasDuplicateDeclarations && StringComp.StartsWith(current, VB.Dim))
                    {
                        int dimIdx = StringComp.IndexOf(current, VB.Dim, 0);
                        string name = StringComp.FirstWord(current.Substring(dimIdx + VB.Dim.Length));

                        if (declaredNames == null)
                        {
                            declaredNames = new List<string>();
                        }

                        if (declaredNames.Contains(name))
                        {
                            HasDuplicateDeclarations = true;
                        }
                        else
                        {
                            declaredNames.Add(name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True when both '.Init' and 'Page_Init' appear anywhere in the line, in either order.
        /// </summary>
        public static bool IsPageInitHandler(string Line)
        {
            return StringComp.IndexOf(Line, ".Init", 0) > -1 && StringComp.IndexOf(Line, "Page_Init", 0) > -1;
        }

        /// <summary>
        /// Like the other CheckIfLineBegins and CheckIfMethodIs predicates, this only asks
        /// StringComp.FirstIndexOf for the keyword followed by a space; where in the line the match
        /// lies is not checked here, so modifiers or other text before it make no difference.
        /// </summary>
        public static Boolean CheckIfLineBeginsClass(string Line)
        {
            if (StringComp.FirstIndexOf(Line, VB.ClassKyWd + " ") > -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static Boolean CheckIfLineBeginsModule(string Line)
        {
            if (StringComp.FirstIndexOf(Line, VB.ModuleKyWd + " ") > -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static Boolean CheckIfLineBeginsStructure(string Line)
        {
            if (StringComp.FirstIndexOf(Line, VB.StructureKyWd + " ") > -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static Boolean CheckIfLineBeginsEnum(string Line)
        {
            if (StringComp.FirstIndexOf(Line, VB.EnumKyWd + " ") > -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static Boolean CheckIfLineBeginsInterface(string Line)
        {
            if (StringComp.FirstIndexOf(Line, VB.InterfaceKyWd + " ") > -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static Boolean CheckIfLineBeginsOperator(string Line)
        {
            if (StringComp.FirstIndexOf(Line, VB.Operator + " ") > -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Its only caller is DetermineCSharpConstructTypeFromVBLine, which skips it when the
        /// multiline string override is set.
        /// </summary>
        private static Boolean CheckIfMethodIsAbstract(string Line)
        {
            if (StringComp.FirstIndexOf(Line, VB.MustOverride + " ") > -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Tested before CheckIfLineBeginsMethod in the classifier, because a delegate declaration
        /// also contains a Sub or Function keyword.
        /// </summary>
        public static Boolean CheckIfMethodIsDelegate(string Line)
        {
            if (StringComp.FirstIndexOf(Line, VB.Delegate + " ") > -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Takes the name after VB.StructureKyWd and one separating character; the offset comes
        /// from the keyword's match position, so the caller must already know the keyword is there.
        /// GetInterfaceName works the same way, and both trim before GetLeadingName, unlike
        /// GetClassName, GetModuleName and GetEnumName.
        /// </summary>
        public static string GetStructureName(string Line)
        {
            int idx = StringComp.FirstIndexOf(Line, VB.StructureKyWd) + VB.StructureKyWd.Length + 1;

            return GeneralMiscellaneous.GetLeadingName(Line.Substring(idx).Trim());
        }

        public static string GetInterfaceName(string Line)
        {
            int idx = StringComp.FirstIndexOf(Line, VB.InterfaceKyWd) + VB.InterfaceKyWd.Length + 1;

            return GeneralMiscellaneous.GetLeadingName(Line.Substring(idx).Trim());
        }

        /// <summary>
        /// Looks for VB.Declare alone; CheckIfStatementIsOlderStyleAPIDeclaration additionally
        /// requires a following Function or Sub.
        /// </summary>
        public static Boolean ContainsDeclare(string Line)
        {
            if (StringComp.FirstIndexOf(Line, VB.Declare) > -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The first test accepts a trimmed line starting with VB.Property even with no space after
        /// it, such as the bare keyword; the second accepts VB.Property plus a space anywhere.
        /// Unlike CheckIfLineBeginsMethod, VB.Property followed by VB.As is not excluded.
        /// </summary>
        public static Boolean CheckIfLineBeginsProperty(string Line)
        {
            if (StringComp.StartsWith(Line.Trim(), VB.Property))
            {
                return true;
            }

            if (StringComp.FirstIndexOf(Line, VB.Property + " ") > -1)
            {
                return true;
            }

            return false;
        }

        public static Boolean ContainsFunction(string Line)
        {
            if (StringComp.FirstIndexOf(Line, VB.Function) > -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a member header up to its parameter list, type clause or Handles/Implements
        /// clause, trimmed by StringComp.TrimAll, with any modifiers and keywords before the name
        /// kept. A leading attribute block is cut off first. The end is the first '(' or, when that
        /// '(' follows a '&gt;', the '&lt;' opening the angle-bracket generic list; with no '(' it
        /// is the space-prefixed VB.Handles match or, failing that, the VB.Implements match. A
        /// VB.As match before that end, or with no end found, takes priority.
        /// </summary>
        public static string GetMemberNameSegment(string Line)
        {
            if (StrUtil.StartsWithChar(Line.TrimStart(), '<'))
            {
                int attributeStart = Line.IndexOf('<');
                int attributeEnd = AttributeBlock.FindEnd(Line, attributeStart);

                if (attributeEnd > -1)
                {
                    Line = Line.Substring(attributeEnd + 1);
                }
            }

            int endIdx;
            int parenIdx = Line.IndexOf('(');

            if (parenIdx > -1)
            {
                endIdx = parenIdx;

                // For 'Sub Map<T>(x)' the '(' at 10 follows '>' at 9, so the end moves back to the
                // matching '<' at 7 and, with no VB.As match, 'Sub Map' is returned; an unmatched
                // '>' returns an empty string.
                if (StringComp.CharAt(Line, parenIdx - 1) == '>')
                {
                    int closeIdx = Line.LastIndexOf('>', parenIdx);
                    endIdx = Brackets.FindMatchingOpen(Line, closeIdx, BracketKind.Angle);

                    if (endIdx == -1)
                    {
                        return "";
                    }
                }
            }
            else
            {
                int handlesIdx = StringComp.FirstIndexOf(Line, " " + VB.Handles);

                if (handlesIdx > -1)
                {
                    endIdx = handlesIdx;
                }
                else
                {
                    int implementsIdx = StringComp.FirstIndexOf(Line, " " + VB.Implements);

                    if (implementsIdx > -1)
                    {
                        endIdx = implementsIdx;
                    }
                    else
                    {
                        endIdx = -1;
                    }
                }
            }

            int asIdx = StringComp.FirstIndexOf(Line, VB.As);

            if (asIdx > -1)
            {
                if (endIdx == -1 || endIdx > asIdx)
                {
                    return StringComp.TrimAll(Line.Substring(0, asIdx));
                }

                return StringComp.TrimAll(Line.Substring(0, endIdx));
            }

            if (endIdx == -1)
            {
                return StringComp.TrimAll(Line);
            }

            return StringComp.TrimAll(Line.Substring(0, endIdx));
        }

        /// <summary>
        /// True when the type clause marks an array or a collection: a ')' just before the VB.As
        /// match (bounds on the name), a type ending in a bracketed group that is not an '(Of '
        /// list and not after 'New ', or a type starting with List(Of, the fully qualified List(Of,
        /// ArrayList or Collection. A line with no VB.As match gives false.
        /// </summary>
        public static bool IsArrayOrCollectionDeclaration(string Line)
        {
            int asIdx = StringComp.FirstIndexOf(Line, VB.As);

            if (asIdx > -1)
            {
                if (StringComp.CharAt(Line, asIdx - 1) == ')')
                {
                    return true;
                }

                string typeSegment = ProcessOther.GetExpressionAfter(Line, asIdx + VB.As.Length, ExpressionOptions.None).Trim();

                // For 'String()' the trailing group opens with a plain '(', so it is an array
                // type; for 'Dictionary(Of K, V)' the group is a generic list and the decision
                // falls through to the name tests.
                if (StrUtil.EndsWithChar(typeSegment, ')') && !StringComp.StartsWith(typeSegment, "New "))
                {
                    int openIdx = Brackets.FindMatchingOpen(typeSegment, typeSegment.Length - 1, BracketKind.Round);

                    if (openIdx > -1 && !StringComp.StartsWith(typeSegment.Substring(openIdx), "(Of "))
                    {
                        return true;
                    }
                }

                if (StrUtil.StartsWithText(typeSegment, "List(Of ") || StrUtil.StartsWithText(typeSegment, "System.Collections.Generic.List(Of ") || StrUtil.StartsWithText(typeSegment, "ArrayList") || StrUtil.StartsWithText(typeSegment, "Collection"))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the type text of a declaration, or an empty string when none is found. A ')'
        /// plus space plus VB.As pattern, searched from the end and outside round brackets, is
        /// taken as the return type of a member with a parameter list; otherwise a type character
        /// at the end of VarName decides and sets FromTypeCharacter, and failing that the first
        /// space-delimited VB.As is used unless it lies after the first '('. The type text is then
        /// stripped of a leading attribute, a 'New' prefix with its constructor arguments, From and
        /// With initializers, and Implements and Handles clauses.
        /// </summary>
        public static string GetDeclaredType(string Line, string VarName, out bool FromTypeCharacter, out bool IsParenthesized)
        {
            FromTypeCharacter = false;
            IsParenthesized = false;

            int asIdx = StringComp.LastIndexOf(Line, ") " + VB.As, Line.Length - 1, false, false);

            // A match inside round brackets belongs to a parameter rather than to the member, so
            // it is discarded.
            if (asIdx > -1 && Brackets.IsWithin(Line, asIdx, BracketKind.Round))
            {
                asIdx = -1;
            }

            if (asIdx == -1)
            {
                if (VarName.Length > 0)
                {
                    string typeFromCharacter = "";

                    FromTypeCharacter = GetVBTypeDeclModifierDataType(VarName, out typeFromCharacter);

                    if (FromTypeCharacter)
                    {
                        return typeFromCharacter;
                    }
                }

                int parenIdx = StringComp.IndexOf(Line, '(', 0);
                asIdx = StringComp.IndexOf(Line, " " + VB.As + " ", 0);

                // A VB.As after the first '(' is a parameter's type clause, not the declaration's
                // type.
                if (parenIdx > -1 && asIdx > parenIdx)
                {
                    asIdx = -1;
                }
            }

            if (asIdx > -1)
            {
                // The offset skips the two characters that bracket the keyword in either pattern
                // plus the keyword itself: ')' and the space before it in the first pattern, the
                // spaces on both sides in the second.
                string dataType = Line.Substring(asIdx + 2 + VB.As.Length).Trim();

                if (StrUtil.StartsWithChar(dataType, '<'))
                {
                    int attributeEnd = Brackets.FindAttributeEnd(dataType, 0);

                    if (attributeEnd > -1)
                    {
                        dataType = dataType.Substring(attributeEnd + 1).TrimStart();
                    }
                }

                // For an object creation the type is the text after the 'New' keyword and a space,
                // with any From or With initializer cut off and any constructor argument list
                // removed; a trailing '(Of ...)' group is kept because it is part of the type.
                if (StrUtil.StartsWithText(dataType, VB.NewKyWd + " "))
                {
                    dataType = dataType.Substring((VB.NewKyWd + " ").Length);

                    int fromIdx = StringComp.FirstIndexOf(dataType, VB.From);

                    if (fromIdx > -1)
                    {
                        dataType = dataType.Substring(0, fromIdx).TrimEnd();
                    }

                    int withIdx = StringComp.FirstIndexOf(dataType, VB.With);

                    if (withIdx > -1)
                    {
                        dataType = dataType.Substring(0, withIdx).TrimEnd();
                    }

                    if (StrUtil.EndsWithChar(dataType, ')'))
                    {
                        int openIdx = Brackets.FindMatchingOpen(dataType, dataType.Length - 1, BracketKind.Round);

                        if (openIdx > -1 && !StringComp.StartsWith(dataType.Substring(openIdx), "(Of "))
                        {
                            dataType = dataType.Substring(0, openIdx).TrimEnd();
                        }
                    }
                }

                int firstParen = StringComp.IndexOf(dataType, '(', 0);

                // A bracketed group followed by VB.With keeps only the text up to its closing
                // bracket.
                if (firstParen > -1)
                {
                    int closeIdx = Brackets.FindClosingAfter(dataType, firstParen, BracketKind.Round);

                    if (closeIdx > -1 && closeIdx + 1 < dataType.Length && StringComp.StartsWith(dataType.Substring(closeIdx + 1).TrimStart(), VB.With))
                    {
                        dataType = dataType.Substring(0, closeIdx + 1);
                    }
                }

                int implementsIdx = StringComp.FirstIndexOf(dataType, VB.Implements);

                if (implementsIdx > -1)
                {
                    dataType = dataType.Substring(0, implementsIdx).TrimEnd();
                }

                int handlesIdx = StringComp.FirstIndexOf(dataType, VB.Handles);

                if (handlesIdx > -1)
                {
                    dataType = dataType.Substring(0, handlesIdx).TrimEnd();
                }

                // IsParenthesized is set only when the first '(' closes at the very last
                // character, so '(A)' counts but '(A)(B)' does not.
                if (StrUtil.StartsWithChar(dataType, '(') && StrUtil.EndsWithChar(dataType, ')') && Brackets.FindClosing(dataType, 0, BracketKind.Round) == dataType.Length - 1)
                {
                    IsParenthesized = true;
                }

                return dataType;
            }

            return "";
        }

        //------------------------------------------------------------------
        // returns base variable name (like "UBound" from "UBound(x) = 3" )
        //------------------------------------------------------------------
        public static string GetVarBaseNamePriorToArrayElementIndex(string Line)
        {
            // With no '(' there is no indexed base name and an empty string is returned; otherwise
            // the last symbol before the first '(' is taken.
            int idx = Line.IndexOf('(');

            if (idx > -1)
            {
                return GeneralMiscellaneous.GetLastSymbolInExp(Line.Substring(0, idx));
            }

            return "";
        }

        /// <summary>
        /// Returns the first '(Of ' group with its brackets, such as '(Of String, Integer)' from
        /// 'Dictionary(Of String, Integer)'; an empty string comes back when there is no such group
        /// or it never closes.
        /// </summary>
        public static string GetGenericArguments(string Line)
        {
            int ofIdx = StringComp.IndexOf(Line, "(Of ", 0, false, true);

            if (ofIdx > -1)
            {
                int closeIdx = Brackets.FindClosing(Line, ofIdx, BracketKind.Round);

                if (closeIdx > -1)
                {
                    return Line.Substring(ofIdx, 1 + closeIdx - ofIdx);
                }
            }

            return "";
        }

        /// <summary>
        /// A custom event line also matches here, which is why the classifier tests
        /// CheckIfLineBeginsCustomEvent first.
        /// </summary>
        public static Boolean CheckIfEventDeclaration(string Line)
        {
            if (StringComp.FirstIndexOf(Line, VB.Event + " ") > -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static Boolean CheckIfLineBeginsCustomEvent(string Line)
        {
            if (StringComp.FirstIndexOf(Line, VB.Custom + " " + VB.Event + " ") > -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Splits the trimmed text before the first '(' on spaces and returns the word after the
        /// first VB.Function or VB.Sub found at word positions 1, 2 or 3, otherwise the word at
        /// position 5. For 'Public Shared Function Total(' the words are Public, Shared, Function
        /// and Total, so when position 2 equals VB.Function, 'Total' is returned; a line with no
        /// '(' gives an empty string.
        /// </summary>
        public static string GetMethodName(string Line)
        {
            int idx = Line.Trim().IndexOf('(');

            if (idx > -1)
            {
                string[] temp2 = StringComp.Split(Line.Trim().Substring(0, idx), ' ', false);

                if (StringComp.Equals(temp2[1], VB.Function) || StringComp.Equals(temp2[1], VB.Sub))
                {
                    return temp2[2];
                }
                else if (StringComp.Equals(temp2[2], VB.Function) || StringComp.Equals(temp2[2], VB.Sub))
                {
                    return temp2[3];
                }
                else if (StringComp.Equals(temp2[3], VB.Function) || StringComp.Equals(temp2[3], VB.Sub))
                {
                    return temp2[4];
                }
                else
                {
                    return temp2[5];
                }
            }

            return "";
        }

        /// <summary>
        /// True when 'DECLARE' occurs and 'FUNCTION' or 'SUB' is found from that position on; the
        /// three words are literals here rather than VB members.
        /// </summary>
        private static Boolean CheckIfStatementIsOlderStyleAPIDeclaration(string Line)
        {
            int declareIdx = StringComp.FirstIndexOf(Line, "DECLARE");

            if (declareIdx > -1)
            {
                if (StringComp.FirstIndexOf(Line, "FUNCTION", declareIdx) > -1)
                {
                    return true;
                }
                else if (StringComp.FirstIndexOf(Line, "SUB", declareIdx) > -1)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Accepts a Function, Sub, Property or Operator keyword followed by a space, unless that
        /// keyword is followed by a space and VB.As somewhere in the line; each keyword is checked
        /// on its own, so a line excluded for one keyword can still pass on another.
        /// </summary>
        public static Boolean CheckIfLineBeginsMethod(string Line)
        {
            if (StringComp.FirstIndexOf(Line, VB.Function + " ") > -1 && StringComp.FirstIndexOf(Line, VB.Function + " " + VB.As) == -1)
            {
                return true;
            }

            if (StringComp.FirstIndexOf(Line, VB.Sub + " ") > -1 && StringComp.FirstIndexOf(Line, VB.Sub + " " + VB.As) == -1)
            {
                return true;
            }

            if (StringComp.FirstIndexOf(Line, VB.Property + " ") > -1 && StringComp.FirstIndexOf(Line, VB.Property + " " + VB.As) == -1)
            {
                return true;
            }

            if (StringComp.FirstIndexOf(Line, VB.Operator + " ") > -1 && StringComp.FirstIndexOf(Line, VB.Operator + " " + VB.As) == -1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Recognises a Set accessor header: the bare keyword, the keyword followed by '(' directly
        /// or after one space, or the keyword after Private, Friend, Protected, Protected Friend or
        /// Private Protected. Public Set is not in this list, while GetStatementKeyword accepts it.
        /// </summary>
        public static bool IsSetAccessor(string Line)
        {
            if (StringComp.FirstIndexOf(Line, VB.Set) > -1)
            {
                string trimmed = Line.Trim();

                if (StringComp.Equals(trimmed, VB.Set)
                    || StringComp.StartsWith(trimmed, VB.Set + "(", true, false)
                    || StringComp.StartsWith(trimmed, VB.Set + " (", true, false)
                    || StringComp.StartsWith(trimmed, VB.Private + " " + VB.Set)
                    || StringComp.StartsWith(trimmed, VB.Friend + " " + VB.Set)
                    || StringComp.StartsWith(trimmed, VB.Protected + " " + VB.Set)
                    || StringComp.StartsWith(trimmed, VB.Protected + " " + VB.Friend + " " + VB.Set)
                    || StringComp.StartsWith(trimmed, VB.Private + " " + VB.Protected + " " + VB.Set))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Reports whether VarName is used as a whole value somewhere in the line, rather than only
        /// indexed, member-accessed or named after certain keywords. Every occurrence
        /// StringComp.FirstIndexOf finds is examined in turn, the search restarting one character
        /// after the previous hit. With SkipQueries set, a line containing VB.From or VB.Aggregate
        /// gives false before any search.
        /// </summary>
        public static bool IsReferencedWithoutIndex(string Line, string VarName, bool SkipQueries)
        {
            if (SkipQueries)
            {
                if (StringComp.FirstIndexOf(Line, VB.From) > -1 || StringComp.FirstIndexOf(Line, VB.Aggregate) > -1)
                {
                    return false;
                }
            }

            int idx = -1;

            while ((idx = StringComp.FirstIndexOf(Line, VarName, idx + 1)) > -1)
            {
                // Cancellation ends the search with false.
                if (App.Cancelled)
                {
                    return false;
                }

                int afterIdx = idx + VarName.Length;

                // An occurrence that ends the line counts at once, whatever precedes it.
                if (Line.Length > afterIdx)
                {
                    char nextChar = StringComp.GetSubstringChar(Line, afterIdx);

                    // A '(' after the name normally means an element access, but right after
                    // 'ReDim' or 'ReDim Preserve' the whole array is being resized, which counts
                    // as a whole-variable use.
                    if (nextChar == '(')
                    {
                        string before = Line.Substring(0, idx).Trim();

                        if (StringComp.Equals(before, "ReDim") || StringComp.Equals(before, "ReDim Preserve"))
                        {
                            return true;
                        }
                    }

                    if (nextChar == '(' || nextChar == '[')
                    {
                        continue;
                    }

                    // The occurrence counts when it is not followed by '.', is not part of a
                    // longer name, is not the argument of NameOf(, and the word before it is none
                    // of VB.New, VB.Return, VB.Of, VB.As, VB.IsNot or VB.Is; an occurrence at
                    // index 0 skips the word test.
                    if (nextChar != '.' && !StatementSearch.IsPartOfLongerName(Line, VarName, idx) && !StringComp.EndsWith(Line.Substring(0, idx).TrimEnd(), "NameOf("))
                    {
                        string previousWord = GeneralMiscellaneous.GetLastWord(Line.Substring(0, idx));

                        if (idx <= 0 || (!StringComp.Equals(previousWord, VB.New) && !StringComp.Equals(previousWord, VB.Return) && !StringComp.Equals(previousWord, VB.Of) && !StringComp.Equals(previousWord, VB.As) && !StringComp.Equals(previousWord, VB.IsNot) && !StringComp.Equals(previousWord, VB.Is)))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True when the line starts with VarName and, once spaces are removed, the name is
        /// directly followed by '=', '+=', '-=', '/=', '*=' or '&amp;='. For VarName 'total',
        /// 'total += 1' becomes 'total+=1' and matches, while 'total(1) = 2' and 'totalCount = 1'
        /// do not, so indexed targets and longer names are excluded.
        /// </summary>
        public static bool IsAssignmentTarget(string Line, string VarName)
        {
            if (Line.IndexOf('=') == -1)
            {
                return false;
            }

            if (StringComp.StartsWith(Line.TrimStart(), VarName))
            {
                string compact = StrUtil.RemoveSpaces(Line);

                if (StringComp.StartsWith(compact, VarName + "=") || StringComp.StartsWith(compact, VarName + "+=") || StringComp.StartsWith(compact, VarName + "-=") || StringComp.StartsWith(compact, VarName + "/=") || StringComp.StartsWith(compact, VarName + "*=") || StringComp.StartsWith(compact, VarName + "&="))
                {
                    return true;
                }
            }

            return false;
        }

        public static bool ContainsShared(string Line)
        {
            return StringComp.FirstIndexOf(Line, VB.Shared) > -1;
        }

        /// <summary>
        /// Decides whether a type name means the Microsoft.VisualBasic Collection rather than
        /// another type of that name. Plain 'Collection' qualifies unless
        /// System.Collections.ObjectModel.Collection is imported or the solution defines its own
        /// Collection; a qualified name qualifies only when it ends in 'VisualBasic.Collection' or
        /// 'VB6.Collection'. Other names ending in Collection, such as 'StringCollection', give
        /// false.
        /// </summary>
        public static bool IsVBCollectionType(string TypeName)
        {
            if (StringComp.EndsWith(TypeName, "Collection"))
            {
                if (TypeName.IndexOf('.') == -1 && StringComp.Equals(TypeName, "Collection"))
                {
                    if (DataTypes.IsTypeImported("Collection", "System.Collections.ObjectModel.Collection"))
                    {
                        return false;
                    }

                    if (UserTypes.IsDefined("Collection"))
                    {
                        return false;
                    }

                    return true;
                }

                if (StringComp.EndsWith(TypeName, "VisualBasic.Collection", true, false) || StringComp.EndsWith(TypeName, "VB6.Collection", true, false))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the nearest '#' at or before Position and the next '#' after it, and reports true
        /// when the text between them holds only digits, spaces, '-', '/', ':' and the letters a, p
        /// and m in either case. A Position on the opening '#' itself counts, because LastIndexOf
        /// includes its start index.
        /// </summary>
        public static bool IsInsideDateLiteral(string Line, int Position)
        {
            int startIdx = Line.LastIndexOf('#', Position);

            if (startIdx > -1)
            {
                int endIdx = Line.IndexOf('#', startIdx + 1);

                if (endIdx > startIdx && IsDateLiteralContent(Line.Substring(startIdx + 1, endIdx - startIdx - 1)))
                {
                    return true;
                }
            }

            return false;
        }

        public static bool IsDateLiteralContent(string Text)
        {
            return !StringComp.ContainsCharNotIn(Text, "0123456789 -/:aApPmM");
        }

        /// <summary>
        /// Splits an event declaration into its parts in one of two forms. Without a usable VB.As
        /// (none, or only one after the first '(' in a parameter list) the name runs from one
        /// character past VB.Event to the '(' or line end, HandlerType is that name plus
        /// 'EventHandler', and DeclaredType and GenericArgs are empty, so a name 'Changed' gives
        /// 'ChangedEventHandler'. With VB.As, HandlerType is empty, DeclaredType is the first
        /// symbol after it and EventName the last word before it.
        /// </summary>
        public static void GetEventDeclarationParts(string Line, out string EventName, out string HandlerType, out string DeclaredType, out string GenericArgs)
        {
            int parenIdx = Line.IndexOf('(');
            int asIdx = StringComp.FirstIndexOf(Line, VB.As);

            if (parenIdx > -1 && asIdx > parenIdx)
            {
                asIdx = -1;
            }

            if (asIdx == -1)
            {
                int eventIdx = StringComp.FirstIndexOf(Line, VB.Event);
                int nameStart = eventIdx + VB.Event.Length + 1;

                if (parenIdx == -1)
                {
                    EventName = Line.Substring(nameStart).Trim();
                }
                else
                {
                    EventName = Line.Substring(nameStart, parenIdx - nameStart).Trim();
                }

                HandlerType = EventName + "EventHandler";
                DeclaredType = "";
                GenericArgs = "";
                return;
            }

            HandlerType = "";

            int typeStart = asIdx + VB.As.Length;
            DeclaredType = GeneralMiscellaneous.GetFirstSymbolInExp(Line.Substring(typeStart).Trim());
            EventName = GeneralMiscellaneous.GetLastWord(Line.Substring(0, asIdx)).Trim();

            int typeIdx = StrUtil.IndexOfText(Line, DeclaredType, typeStart);
            int afterType = typeIdx + DeclaredType.Length;

            // GenericArgs receives only a group starting with '(Of ' right after the declared
            // type, brackets included; otherwise it is empty.
            if (afterType < Line.Length && StringComp.StartsWith(Line.Substring(afterType).TrimStart(), "(Of "))
            {
                int openIdx = Line.IndexOf('(', afterType);
                int closeIdx = Brackets.FindClosing(Line, openIdx, BracketKind.Round);

                GenericArgs = Line.Substring(openIdx, 1 + closeIdx - openIdx);
                return;
            }

            GenericArgs = "";
        }

        /// <summary>
        /// Hands the text inside the first bracketed group to MethodSignature.Parse and keeps only
        /// the parameter type, discarding name, default, modifier, attributes and flags; with no
        /// '(' it returns an empty string.
        /// </summary>
        public static string GetFirstParameterType(string Line)
        {
            int parenIdx = Line.IndexOf('(');

            if (parenIdx > -1)
            {
                string parameterName;
                string parameterType;
                string defaultValue;
                string modifier;
                string attributes;
                string remainder;
                bool isByRef;
                bool isOptional;
                bool isParamArray;

                MethodSignature.Parse(Brackets.GetInner(Line, parenIdx, BracketKind.Round), false, out parameterName, out parameterType, out defaultValue, out modifier, out isByRef, out isOptional, out attributes, out isParamArray, "", out remainder);

                return parameterType;
            }

            return "";
        }

        public static bool ContainsSubNew(string Line)
        {
            return StringComp.FirstIndexOf(Line, VB.Sub + " " + VB.New) > -1;
        }

        /// <summary>
        /// Returns the loop variable named after VB.For and VB.Each, skipping those two words and
        /// the two spaces after them, but returns an empty string when a VB.As match lies between
        /// that point and the VB.In match, which is the case when the loop declares its own typed
        /// variable. The offset comes from the pattern's match position, so the caller must know
        /// the pattern is present.
        /// </summary>
        public static string GetForEachVariable(string Line)
        {
            int forEachIdx = StringComp.IndexOf(Line, VB.For + " " + VB.Each + " ", 0);
            string varName = GeneralMiscellaneous.GetLeadingName(Line.Substring(forEachIdx + VB.For.Length + VB.Each.Length + 2));
            int inIdx = StringComp.FirstIndexOf(Line, VB.In, forEachIdx);
            int asIdx = StringComp.FirstIndexOf(Line, VB.As, forEachIdx);

            if (asIdx > forEachIdx && asIdx < inIdx)
            {
                return "";
            }

            return varName;
        }

        /// <summary>
        /// Returns the leading declaration modifier: VB.Dim as it is, or an access modifier passed
        /// through StringComp.ToLowerKeyword, with two-word forms joined by a space; anything else
        /// gives an empty string. Two-word forms are tested before the single word they start with:
        /// Private Protected before Private, Protected Friend before Protected. ShorthandProperty
        /// tests the result for emptiness and ContainsOnlyStatements also compares it with VB.Dim.
        /// </summary>
        public static string GetAccessModifier(string Line)
        {
            string trimmed = Line.Trim();

            if (StringComp.StartsWith(trimmed, VB.Dim))
            {
                return VB.Dim;
            }

            if (StringComp.StartsWith(trimmed, VB.Private + " " + VB.Protected))
            {
                return StringComp.ToLowerKeyword(VB.Private) + " " + StringComp.ToLowerKeyword(VB.Protected);
            }

            if (StringComp.StartsWith(trimmed, VB.Private))
            {
                return StringComp.ToLowerKeyword(VB.Private);
            }

            if (StringComp.StartsWith(trimmed, VB.Public))
            {
                return StringComp.ToLowerKeyword(VB.Public);
            }

            if (StringComp.StartsWith(trimmed, VB.Friend))
            {
                return StringComp.ToLowerKeyword(VB.Friend);
            }

            if (StringComp.StartsWith(trimmed, VB.Protected + " " + VB.Friend))
            {
                return StringComp.ToLowerKeyword(VB.Protected) + " " + StringComp.ToLowerKeyword(VB.Friend);
            }

            if (StringComp.StartsWith(trimmed, VB.Protected))
            {
                return StringComp.ToLowerKeyword(VB.Protected);
            }

            return "";
        }

        public static bool IsTypeHeader(EnclosureType ConstructType)
        {
            switch (ConstructType)
            {
                case EnclosureType.ClassHeader:
                case EnclosureType.StructureHeader:
                case EnclosureType.ModuleHeader:
                case EnclosureType.InterfaceHeader:
                case EnclosureType.EnumHeader:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only names ending in 'Array' reach the switch, and after the qualifier is removed the
        /// name must equal one of the listed control-array names exactly; a C# string switch is
        /// case-sensitive, so differently cased names give false.
        /// </summary>
        public static bool IsControlArrayType(string TypeName)
        {
            if (StrUtil.EndsWithText(TypeName, "Array"))
            {
                TypeName = ProcessOther.RemoveQualifier(TypeName);

                switch (TypeName)
                {
                    case "ButtonArray":
                    case "CheckBoxArray":
                    case "CheckedListBoxArray":
                    case "ComboBoxArray":
                    case "DirListBoxArray":
                    case "DriveListBoxArray":
                    case "FileListBoxArray":
                    case "GroupBoxArray":
                    case "HScrollBarArray":
                    case "LabelArray":
                    case "ListBoxArray":
                    case "MenuItemArray":
                    case "PanelArray":
                    case "PictureBoxArray":
                    case "RadioButtonArray":
                    case "TabControlArray":
                    case "TextBoxArray":
                    case "TimerArray":
                    case "VScrollBarArray":
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same pattern as GetStructureName but without trimming before GetLeadingName, so spaces
        /// after the separating character reach it unchanged; GetModuleName and GetEnumName behave
        /// the same way.
        /// </summary>
        public static string GetClassName(string Line)
        {
            int idx = StringComp.FirstIndexOf(Line, VB.ClassKyWd) + VB.ClassKyWd.Length + 1;

            return GeneralMiscellaneous.GetLeadingName(Line.Substring(idx));
        }

        public static string GetModuleName(string Line)
        {
            int idx = StringComp.FirstIndexOf(Line, VB.ModuleKyWd) + VB.ModuleKyWd.Length + 1;

            return GeneralMiscellaneous.GetLeadingName(Line.Substring(idx));
        }

        /// <summary>
        /// Searches block scope from the line after LineIdx for a statement matching VB.Catch plus
        /// the name, passing the form with VB.As as the final argument to
        /// StatementSearch.FindStatement; only the boolean result is kept.
        /// </summary>
        public static bool CatchVariableExists(string VarName, List<string> Lines, int LineIdx)
        {
            int foundIdx;

            return StatementSearch.FindStatement(Lines, VB.Catch + " " + VarName, SearchScope.Block, LineIdx + 1, false, true, out foundIdx, VB.Catch + " " + VarName + " " + VB.As);
        }

        /// <summary>
        /// The same kind of search in local scope for a For Each over the name, with different flag
        /// values and an empty final argument; the found index is discarded.
        /// </summary>
        public static bool ForEachVariableExists(string VarName, List<string> Lines, int LineIdx)
        {
            int foundIdx;

            return StatementSearch.FindStatement(Lines, VB.For + " " + VB.Each + " " + VarName, SearchScope.Local, LineIdx + 1, false, false, out foundIdx, "");
        }

        /// <summary>
        /// Decides whether a snippet is statements alone, scanning its lines in order and stopping
        /// at the first decisive one. Blank lines, comment lines and '#' lines other than '#define'
        /// are passed over; '#define', an attribute line, a modifier other than VB.Dim, a field
        /// declaration mentioning VB.Shared, VB.ReadOnly or VB.Shadows, or any other recognised
        /// construct ends the scan with false. An executable statement or a string-continuation
        /// line ends it with true, and a snippet with no decisive line, including an empty one,
        /// also gives true.
        /// </summary>
        public static bool ContainsOnlyStatements(string Code)
        {
            List<string> lines = new List<string>();
            lines.AddRange(StringComp.SplitLines(Code));

            for (int i = 0; i < lines.Count; i++)
            {
                string current = lines[i].TrimEnd('\r').Trim();

                if (current.Length == 0)
                {
                    continue;
                }

                if (current[0] == '#')
                {
                    if (StrUtil.StartsWithText(current, "#define"))
                    {
                        return false;
                    }

                    continue;
                }

                if (current[0] == '<')
                {
                    return false;
                }

                if (StrUtil.StartsWithText(current, App.CommentPrefix))
                {
                    continue;
                }

                string modifier = GetAccessModifier(current);

                if (modifier.Length > 0 && !StringComp.Equals(modifier, VB.Dim))
                {
                    return false;
                }

                // The executable test sees the line with its comment still attached; the comment
                // is split off only before classification.
                if (StatementSearch.IsExecutableStatement(current, true))
                {
                    return true;
                }

                string comment;
                ProcessOther.GetCVbCommentSegments(ref current, out comment);

                // The snippet's own line list is passed so ShorthandProperty can look ahead within
                // the snippet; a non-executable VB.Dim line arrives with a non-empty modifier and
                // is classified as a field declaration unless a header test matches first.
                EnclosureType constructType = DetermineCSharpConstructTypeFromVBLine(current, modifier, lines, i, false);

                if (constructType == EnclosureType.FieldDeclaration)
                {
                    if (StringComp.FirstIndexOf(current, VB.Shared) > -1)
                    {
                        return false;
                    }

                    if (StringComp.FirstIndexOf(current, VB.ReadOnly) > -1)
                    {
                        return false;
                    }

                    if (StringComp.FirstIndexOf(current, VB.Shadows) > -1)
                    {
                        return false;
                    }
                }
                else
                {
                    if (constructType == EnclosureType.PreservedMultilineStringFieldInitializer)
                    {
                        return true;
                    }

                    if (constructType != EnclosureType.Other)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public static string GetEnumName(string Line)
        {
            int idx = StringComp.FirstIndexOf(Line, VB.EnumKyWd) + VB.EnumKyWd.Length + 1;

            return GeneralMiscellaneous.GetLeadingName(Line.Substring(idx));
        }

        /// <summary>
        /// Recognises an assignment whose target is a member with an argument list, such as
        /// 'obj.Item(2) = x', and returns the operator and the right-hand side. The qualified
        /// expression ending at the member must start the line, an argument list must follow the
        /// member, and the text after its closing ')' must start with '=', '+=', '-=', '*=' or
        /// '/='; otherwise false is returned with both outputs empty.
        /// </summary>
        public static bool GetPropertyAssignment(string Line, string MemberName, int MemberIdx, out string AssignedValue, out string AssignmentOperator)
        {
            AssignedValue = "";
            AssignmentOperator = "";

            if (Line.IndexOf('=') == -1)
            {
                return false;
            }

            string qualified = ProcessOther.GetExpressionEndingAt(Line, MemberIdx + MemberName.Length, ExpressionOptions.None);

            // MemberIdx minus the qualifier length is where the qualified expression starts, and
            // only whitespace may precede it. For 'Me.Item(2) = x' with MemberIdx 3 and a
            // qualified text 'Me.Item', the start is 3 - (7 - 4) = 0, so the check passes.
            if (Line.Substring(0, MemberIdx - (qualified.Length - MemberName.Length)).Trim().Length == 0)
            {
                string argumentList;
                int openIdx = ProcessOther.FindArgumentListStart(Line, MemberIdx, MemberName, out argumentList);

                if (openIdx == -1)
                {
                    return false;
                }

                int closeIdx = Brackets.FindClosing(Line, openIdx, BracketKind.Round);

                if (closeIdx > -1)
                {
                    string rest = Line.Substring(closeIdx + 1).TrimStart();

                    if (StrUtil.StartsWithChar(rest, '='))
                    {
                        AssignmentOperator = "=";
                    }
                    else if (StrUtil.StartsWithText(rest, "+="))
                    {
                        AssignmentOperator = "+=";
                    }
                    else if (StrUtil.StartsWithText(rest, "-="))
                    {
                        AssignmentOperator = "-=";
                    }
                    else if (StrUtil.StartsWithText(rest, "*="))
                    {
                        AssignmentOperator = "*=";
                    }
                    else if (StrUtil.StartsWithText(rest, "/="))
                    {
                        AssignmentOperator = "/=";
                    }

                    if (AssignmentOperator.Length > 0)
                    {
                        // The operator is searched again from just after the ')', so the value is
                        // everything after it, trimmed; in the example above that is 'x'.
                        int operatorIdx = StrUtil.IndexOfText(Line, AssignmentOperator, closeIdx + 1);
                        AssignedValue = Line.Substring(operatorIdx + AssignmentOperator.Length).Trim();
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Translates a Visual Basic message box style expression into argument text for a Windows
        /// Forms MessageBox.Show call. '|' is treated like '+', each term is cut to the part after
        /// its last '.' and upper-cased, and recognised terms are gathered into button, icon,
        /// default-button and options groups; any unrecognised term makes the whole result an empty
        /// string.
        /// </summary>
        public static String ConvertMessageBoxOptions(String vbMsgBoxButtons)
        {
            string buttonVal = "", iconVal = "", defaultButtonVal = "", optionsVal = "", csResult;

            StringComp.Replace(ref vbMsgBoxButtons, "|", "+", true, false, false);
            string[] msgBoxOptions = StringComp.Split(vbMsgBoxButtons, '+', false);

            for (int MsgBoxOptCtr = 0; MsgBoxOptCtr <= msgBoxOptions.Length - 1; MsgBoxOptCtr++)
            {

                int idx = msgBoxOptions[MsgBoxOptCtr].LastIndexOf('.');
                string nthMsgBoxOption;

                if (idx == -1)
                {
                    nthMsgBoxOption = msgBoxOptions[MsgBoxOptCtr].Trim();
                }
                else
                {
                    nthMsgBoxOption = msgBoxOptions[MsgBoxOptCtr].Substring(idx + 1).Trim();
                }


                // Upper-casing makes the match case-insensitive, and each group accepts both the
                // bare name and the 'vb'-prefixed spelling.
                switch (nthMsgBoxOption.ToUpper())
                {
                    case "ABORTRETRYIGNORE":
                    case "VBABORTRETRYIGNORE":
                        {
                            buttonVal = buttonVal + "MessageBoxButtons.AbortRetryIgnore" + " + ";
                            break;
                        }
                    case "OKONLY":
                    case "VBOKONLY":
                        {
                            buttonVal = buttonVal + "MessageBoxButtons.OK" + " + ";
                            break;
                        }
                    case "OKCANCEL":
                    case "VBOKCANCEL":
                        {
                            buttonVal = buttonVal + "MessageBoxButtons.OKCancel" + " + ";
                            break;
                        }
                    case "YESNO":
                    case "VBYESNO":
                        {
                            buttonVal = buttonVal + "MessageBoxButtons.YesNo" + " + ";
                            break;
                        }
                    case "YESNOCANCEL":
                    case "VBYESNOCANCEL":
                        {
                            buttonVal = buttonVal + "MessageBoxButtons.YesNoCancel" + " + ";
                            break;
                        }
                    case "RETRYCANCEL":
                    case "VBRETRYCANCEL":
                        {
                            buttonVal = buttonVal + "MessageBoxButtons.RetryCancel" + " + ";
                            break;
                        }
                    case "CRITICAL":
                    case "VBCRITICAL":
                        {
                            iconVal = iconVal + "MessageBoxIcon.Error" + " + ";
                            break;
                        }
                    case "QUESTION":
                    case "VBQUESTION":
                        {
                            iconVal = iconVal + "MessageBoxIcon.Question" + " + ";
                            break;
                        }
                    case "EXCLAMATION":
                    case "VBEXCLAMATION":
                        {
                            iconVal = iconVal + "MessageBoxIcon.Exclamation" + " + ";
                            break;
                        }
                    case "INFORMATION":
                    case "VBINFORMATION":
                        {
                            iconVal = iconVal + "MessageBoxIcon.Information" + " + ";
                            break;
                        }
                    case "DEFAULTBUTTON1":
                    case "VBDEFAULTBUTTON1":
                        {
                            defaultButtonVal = defaultButtonVal + "MessageBoxDefaultButton.Button1" + " + ";
                            break;
                        }
                    case "DEFAULTBUTTON2":
                    case "VBDEFAULTBUTTON2":
                        {
                            defaultButtonVal = defaultButtonVal + "MessageBoxDefaultButton.Button2" + " + ";
                            break;
                        }
                    case "DEFAULTBUTTON3":
                    case "VBDEFAULTBUTTON3":
                        {
                            defaultButtonVal = defaultButtonVal + "MessageBoxDefaultButton.Button3" + " + ";
                            break;
                        }
                    case "MSGBOXRTLREADING":
                    case "VBMSGBOXRTLREADING":
                        {
                            optionsVal = optionsVal + "MessageBoxOptions.RtlReading" + " + ";
                            break;
                        }
                    case "MSGBOXRIGHT":
                    case "VBMSGBOXRIGHT":
                        {
                            optionsVal = optionsVal + "MessageBoxOptions.RightAlign" + " + ";
                            break;
                        }
                    default:
                        {
                            return ""; // not supported
                        }
                }
            }


            // Buttons come first and default to MessageBoxButtons.OK; the icon, default-button and
            // options groups follow in that order, with several terms of one group joined by ' + '
            // after the trailing separator is trimmed. 'vbYesNo + vbQuestion' gives
            // 'MessageBoxButtons.YesNo, MessageBoxIcon.Question'.
            csResult = buttonVal.TrimEnd(' ', '+');

            if (csResult.Length == 0)
            {
                csResult = "MessageBoxButtons.OK";
            }

            if (iconVal.Length > 0)
            {
                csResult = csResult + ", " + iconVal.TrimEnd(' ', '+');
            }

            if (defaultButtonVal.Length > 0)
            {
                // A default button without an icon inserts MessageBoxIcon.None so the default
                // button keeps its place after the icon argument; 'vbOKOnly + vbDefaultButton2'
                // gives 'MessageBoxButtons.OK, MessageBoxIcon.None,
                // MessageBoxDefaultButton.Button2'. No such placeholder is added when only options
                // follow the buttons.
                if (iconVal.Length == 0)
                {
                    csResult = csResult + ", " + "MessageBoxIcon.None";
                }

                csResult = csResult + ", " + defaultButtonVal.TrimEnd(' ', '+');
            }


            if (optionsVal.Length > 0)
            {
                csResult = csResult + ", " + optionsVal.TrimEnd(' ', '+');
            }

            return csResult;
        }

        /// <summary>
        /// Decides whether the '=' at EqualsIdx compares values rather than assigning or naming
        /// something, given the index of the line's first '='. Rules run in order and the first
        /// decisive one wins: a line starting with '#' is a comparison; an '=' directly followed by
        /// '&gt;', '=' or '&lt;', or preceded by a compound-operator character, '!' or ':', is not;
        /// neither is the middle of a quoted '='.
        /// </summary>
        public static bool IsComparisonOperator(string Line, int EqualsIdx, int FirstEqualsIdx)
        {
            if (StrUtil.StartsWithChar(Line.TrimStart(), '#'))
            {
                return true;
            }

            if (EqualsIdx + 1 < Line.Length)
            {
                if (Line[EqualsIdx + 1] == '>' || Line[EqualsIdx + 1] == '=' || Line[EqualsIdx + 1] == '<')
                {
                    return false;
                }
            }

            if (EqualsIdx - 1 > -1)
            {
                switch (Line[EqualsIdx - 1])
                {
                    case '!':
                    case '<':
                    case '>':
                    case '+':
                    case '-':
                    case '*':
                    case '/':
                    case '^':
                    case '%':
                    case ':':
                        return false;
                }

                if (EqualsIdx - 1 == StrUtil.IndexOfText(Line, "'='", EqualsIdx - 1))
                {
                    return false;
                }
            }

            // In query lines (VB.From or VB.Aggregate present), an '=' before 'Group', or one
            // whose left symbol follows ',', Let, By, Select or Into, names a value rather than
            // comparing.
            if (StringComp.FirstIndexOf(Line, VB.From) > -1 || StringComp.FirstIndexOf(Line, VB.Aggregate) > -1)
            {
                if (GeneralMiscellaneous.GetFirstSymbolInExp(Line.Substring(EqualsIdx + 1)) == "Group")
                {
                    return false;
                }

                string leftSymbol = GeneralMiscellaneous.GetLastSymbolInExp(Line.Substring(0, EqualsIdx));

                if (leftSymbol.Length > 0)
                {
                    int symbolIdx = StrUtil.LastIndexOfText(Line, leftSymbol, EqualsIdx);

                    if (symbolIdx > -1)
                    {
                        if (StrUtil.EndsWithChar(Line.Substring(0, symbolIdx).TrimEnd(), ','))
                        {
                            return false;
                        }

                        string keyword = GeneralMiscellaneous.GetLastSymbolInExp(Line.Substring(0, symbolIdx));

                        if (StringComp.Equals(keyword, "Let") || StringComp.Equals(keyword, "By") || StringComp.Equals(keyword, "Select") || StringComp.Equals(keyword, "Into"))
                        {
                            return false;
                        }
                    }
                }
            }

            // Inside braces, a '.member =' directly after '{' or ',' or after 'Key' is an object
            // initializer entry, not a comparison.
            if (Brackets.IsWithin(Line, EqualsIdx, BracketKind.Curly))
            {
                string member = GeneralMiscellaneous.GetLastSymbolInExp(Line.Substring(0, EqualsIdx));

                if (member.Length > 0 && member[0] == '.')
                {
                    int memberIdx = StrUtil.LastIndexOfText(Line, member, EqualsIdx);

                    if (memberIdx > 0)
                    {
                        char before = StringComp.CharAt(Line, memberIdx - 1);

                        if (before == '{' || before == ',')
                        {
                            return false;
                        }

                        if (StringComp.EndsWith(Line.Substring(0, memberIdx).TrimEnd(), "Key"))
                        {
                            return false;
                        }
                    }
                }
            }

            // An '=' whose left operand follows '=>' is not treated as a comparison.
            string lastSymbol = GeneralMiscellaneous.GetLastSymbolInExp(Line.Substring(0, EqualsIdx));

            if (lastSymbol.Length > 0)
            {
                int lastSymbolIdx = StrUtil.LastIndexOfText(Line, lastSymbol, EqualsIdx);

                if (StrUtil.EndsWithText(Line.Substring(0, lastSymbolIdx).TrimEnd(), "=>"))
                {
                    return false;
                }
            }

            // Inside round brackets an '=' is a comparison, except on For and Using lines: there
            // the first bracket pair is removed, the '=' is not a comparison if it then lies
            // outside any brackets, and otherwise the remaining rules decide.
            if (Brackets.IsWithin(Line, EqualsIdx, BracketKind.Round))
            {
                if (StringComp.StartsWith(Line.TrimStart(), VB.For) || StringComp.StartsWith(Line.TrimStart(), VB.Using))
                {
                    int openIdx = Line.IndexOf('(');
                    int closeIdx = Brackets.FindClosing(Line, openIdx, BracketKind.Round);
                    // The closing bracket is removed before the opening one so openIdx still
                    // points at the right character, and EqualsIdx - 1 is where the '=' sits once
                    // the opening bracket is gone.
                    string withoutOuter = Line.Remove(closeIdx, 1);
                    withoutOuter = withoutOuter.Remove(openIdx, 1);

                    if (!Brackets.IsWithin(withoutOuter, EqualsIdx - 1, BracketKind.Round))
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }

            // After Return, or for any '=' other than the first, the '=' is a comparison, while
            // the first '=' of an ordinary statement is its assignment. In 'x = a = b' with '=' at
            // 2 and 6, index 2 gives false and index 6 gives true.
            if (StringComp.StartsWith(Line.TrimStart(), VB.Return + " "))
            {
                return true;
            }

            if (EqualsIdx != FirstEqualsIdx)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Looks for VB.MyBaseKyWd, VB.Me and 'MyClass', each followed by '.' and VB.New, in that
        /// order and stops at the first hit; the out index of each tested pattern holds its
        /// position or -1, and patterns not reached stay -1.
        /// </summary>
        public static bool IsConstructorCall(string Line, out int MyBaseIdx, out int MeIdx, out int MyClassIdx)
        {
            MyBaseIdx = -1;
            MeIdx = -1;
            MyClassIdx = -1;

            if ((MyBaseIdx = StringComp.FirstIndexOf(Line, VB.MyBaseKyWd + "." + VB.New)) > -1)
            {
                return true;
            }

            if ((MeIdx = StringComp.FirstIndexOf(Line, VB.Me + "." + VB.New)) > -1)
            {
                return true;
            }

            return (MyClassIdx = StringComp.FirstIndexOf(Line, "MyClass." + VB.New)) > -1;
        }

        public static bool IsConstructorCall(string Line)
        {
            int myBaseIdx;
            int meIdx;
            int myClassIdx;

            return IsConstructorCall(Line, out myBaseIdx, out meIdx, out myClassIdx);
        }

        /// <summary>
        /// Classifies an argument passed to a by-reference parameter. Literals, constants,
        /// properties and read-only members, self references, New and AddressOf expressions,
        /// function and conversion calls and indexed elements are treated as values that cannot be
        /// passed directly. Outside a do-while or switch block such an argument sets
        /// NeedsTempVariable; inside one a warning is added instead and no temporary is requested.
        /// NeedsWriteBack is set when a temporary is used for a property or indexed element,
        /// marking that the temporary's value must be assigned back.
        /// </summary>
        public static void AnalyzeRefArgument(string Line, string Argument, out bool IsReadOnlyMember, out bool NeedsTempVariable, out bool NeedsWriteBack, out bool IsAddressOf, out BlockType EnclosingBlock, bool IncludeCurrentLine)
        {
            IsReadOnlyMember = false;
            NeedsTempVariable = false;
            NeedsWriteBack = false;
            IsAddressOf = false;

            bool isLiteral = false;
            bool isProperty = false;
            bool isFunctionCall = false;
            bool isConstant = false;
            bool isIndexedElement = false;
            bool isSelfReference = false;
            bool isNewObject = false;

            // The block type comes from the code enclosing Line, optionally including Line itself,
            // and is also handed back to the caller.
            EnclosingBlock = ProcessOther.GetEnclosingBlockType(Line, IncludeCurrentLine);

            isLiteral = Literals.IsLiteral(Argument) || ProcessOther.IsLiteralValue(Argument);

            if (!isLiteral)
            {
                if (GeneralMiscellaneous.IsIdentifier(Argument))
                {
                    // The comparison uses ==, so only exact-case matches of VB.Me and VB.BaseKyWd
                    // count as self references.
                    if (Argument == VB.Me || Argument == VB.BaseKyWd)
                    {
                        isSelfReference = true;
                    }
                    else
                    {
                        CodeMember member = SolutionMembers.Find(Argument);

                        if (member != null)
                        {
                            if (member.IsConstant)
                            {
                                isConstant = true;
                            }
                            // Writable or not, a property cannot be passed as ref, so it needs a temporary.
                            else if (member.IsProperty)
                            {
                                IsReadOnlyMember = true;
                            }
                        }
                        else
                        {
                            IsReadOnlyMember = SolutionInfo.IsPropertyOrField(Argument, out isProperty);
                        }
                    }
                }
                else if (StringComp.StartsWith(Argument, VB.NewKyWd, false, true))
                {
                    isNewObject = true;
                }
                else if (StringComp.StartsWith(Argument, VB.AddressOf))
                {
                    IsAddressOf = true;
                }
                else if (Argument.Length > 0 && Argument[Argument.Length - 1] == ')')
                {
                    int openIdx = Brackets.FindMatchingOpen(Argument, Argument.Length - 1, BracketKind.Round);

                    if (openIdx > -1)
                    {
                        // An argument wrapped whole in brackets, with its '(' at index 0, is an
                        // expression value and needs a temporary even if no other flag is set.
                        if (openIdx == 0)
                        {
                            NeedsTempVariable = true;
                        }
                        else
                        {
                            string callee = Argument.Substring(0, openIdx);

                            if (StrUtil.EndsWithText(callee, ".ToString"))
                            {
                                isFunctionCall = true;
                            }
                            else if (StrUtil.IndexOfText(callee, "Convert.To", 0) > -1)
                            {
                                isFunctionCall = true;
                            }
                            else if (StrUtil.EndsWithText(callee, ".Item"))
                            {
                                isIndexedElement = true;
                            }
                            else
                            {
                                // Calls are checked by suffix first: ToString, Convert.To and the
                                // known conversion functions mark a function call and a '.Item'
                                // callee marks an indexed element; only otherwise is the member
                                // looked up.
                                foreach (string conversion in StatementSearch.ConversionFunctions)
                                {
                                    if (StrUtil.EndsWithText(callee, conversion))
                                    {
                                        isFunctionCall = true;
                                        break;
                                    }
                                }

                                if (!isFunctionCall)
                                {
                                    bool isMethod;
                                    bool found = SolutionMembers.AnalyzeMemberCall(Argument, out isMethod, out isFunctionCall, out IsReadOnlyMember, out isProperty, out isIndexedElement);

                                    // Referenced assemblies and then referenced projects are
                                    // consulted only for dotted arguments not found in the
                                    // solution; each lookup overwrites the same out flags.
                                    if (!found && Argument.IndexOf('.') > -1)
                                    {
                                        found = ReferencedCode.Assemblies.AnalyzeMemberCall(Argument, out isMethod, out isFunctionCall, out IsReadOnlyMember, out isProperty, out isIndexedElement);

                                        if (!found)
                                        {
                                            found = ReferencedCode.Projects.AnalyzeMemberCall(Argument, out isMethod, out isFunctionCall, out IsReadOnlyMember, out isProperty, out isIndexedElement);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (isLiteral || IsReadOnlyMember || isFunctionCall || isConstant || isIndexedElement || isSelfReference || IsAddressOf || isNewObject)
            {
                // Inside a do-while or switch block a property or indexed element gets a
                // high-level warning naming the argument, and every other case gets the generic
                // warning type.
                if (EnclosingBlock == BlockType.DoWhileBlock || EnclosingBlock == BlockType.SwitchBlock)
                {
                    if (isProperty)
                    {
                        Warnings.Add(WarningLevel.High, "In VB, the following line changed the value of the property " + Argument + " as a side effect. It will need to be recoded since " + App.TargetLanguage + " does not allow passing properties as 'ref' arguments:");
                    }
                    else if (isIndexedElement)
                    {
                        Warnings.Add(WarningLevel.High, "In VB, the following line changed the value of the indexed element " + Argument + " as a side effect. It will need to be recoded since " + App.TargetLanguage + " does not allow passing indexed elements as 'ref' arguments:");
                    }
                    else
                    {
                        Warnings.Add(WarningType.PassingConstantFunctionCallOrPropertyCallAsRefArg);
                    }
                }
                else
                {
                    NeedsTempVariable = true;
                }

                // Write-back applies only when a temporary is requested, and only for a property
                // or indexed element; a literal or a call result has nothing to assign back to.
                if (NeedsTempVariable)
                {
                    NeedsWriteBack = isProperty || isIndexedElement;
                }
            }
        }

        /// <summary>
        /// Returns the index of the ')' closing the last of a chain of directly adjacent argument
        /// lists starting at OpenIdx; in 'a(1)(2) = 3' with OpenIdx 1 the closings at 3 and then 6
        /// are followed and 6 is returned. -1 comes back for OpenIdx -1 or when App.Cancelled is
        /// set during the walk.
        /// </summary>
        public static int GetEndOfIndexers(string Line, int OpenIdx)
        {
            if (OpenIdx == -1)
            {
                return -1;
            }

            int closeIdx = Brackets.FindClosing(Line, OpenIdx, BracketKind.Round);
            bool continueSearch = true;

            while (continueSearch)
            {
                if (App.Cancelled)
                {
                    return -1;
                }

                if (Line.Length > closeIdx + 1 && Line[closeIdx + 1] == '(')
                {
                    closeIdx = Brackets.FindClosing(Line, closeIdx + 1, BracketKind.Round);
                }
                else
                {
                    continueSearch = false;
                }
            }

            return closeIdx;
        }

        //------------------------------------------------------
        // returns TRUE if character is VB Type decl modifier
        public static Boolean IsVBTypeDeclModifier(char cIn)
        {
            // The six characters accepted here are exactly the ones GetVBTypeDeclModifierDataType
            // maps to a type.
            switch (cIn)
            {
                case '!':
                case '#':
                case '$':
                case '%':
                case '&':
                case '@':
                    return true;
                default:
                    return false;
            }
        }

        //-----------------------------------------------------
        // returns data-type of VB type-declaration modifier
        public static Boolean GetVBTypeDeclModifierDataType(string LineOfCode, out string outDataType)
        {
            // Only the last character is examined, so 'count%' yields 'Integer' and 'price@'
            // yields 'Decimal'; an empty string or any other final character gives false with an
            // empty type.
            if (LineOfCode.Length == 0)
            {
                outDataType = "";
                return false;
            }

            switch (LineOfCode[LineOfCode.Length - 1])
            {
                case '$':
                    {
                        outDataType = "String";
                        return true;
                    }
                case '%':
                    {
                        outDataType = "Integer";
                        return true;
                    }
                case '&':
                    {
                        outDataType = "Long";
                        return true;
                    }
                case '#':
                    {
                        outDataType = "Double";
                        return true;
                    }
                case '!':
                    {
                        outDataType = "Single";
                        return true;
                    }
                case '@':
                    {
                        outDataType = "Decimal";
                        return true;
                    }
                default:
                    {
                        outDataType = "";
                        return false;
                    }
            }
        }

        /// <summary>
        /// Splits on spaces and returns the first word as the type; the name is the word at index
        /// 2, skipping the second word, or StringComp.ToLowerKeyword of VB.Nothing when the line is
        /// one word.
        /// </summary>
        public static void GetAsSegment(string Line, out string outDataType, out string outName)
        {
            // get first segment
            string[] asSplit = StringComp.Split(Line, ' ', false);
            outDataType = asSplit[0].Trim();

            if (asSplit.Length == 1)
            {
                outName = StringComp.ToLowerKeyword(VB.Nothing);
            }
            else
            {
                outName = asSplit[2].Trim();
            }
        }

        /// <summary>
        /// Maps the enum value to a fully qualified application base class name; any value other
        /// than the two named ones falls back to ApplicationServices.ApplicationBase.
        /// </summary>
        public static string GetTaskOfXNamespace(TasksOfXVersions enumVal)
        {
            string namespaceVal;

            switch (enumVal)
            {
                case TasksOfXVersions.WindowsFormBase:
                    {
                        namespaceVal = "Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase";
                        break;
                    }
                case TasksOfXVersions.ConsoleBase:
                    {
                        namespaceVal = "Microsoft.VisualBasic.ApplicationServices.ConsoleApplicationBase";
                        break;
                    }
                default:
                    {
                        namespaceVal = "Microsoft.VisualBasic.ApplicationServices.ApplicationBase";
                        break;
                    }
            }

            return namespaceVal;
        }

        /// <summary>
        /// Removes as many leading characters as VB.Namespace has from the trimmed line and trims
        /// the rest, so the caller must ensure the line starts with that keyword.
        /// </summary>
        public static string ExtractNamespace(string LineOfCode)
        {
            return LineOfCode.Trim().Substring(VB.Namespace.Length).Trim();
        }

        /// <summary>
        /// Resolves an event's handler type through a chain of sources and returns the first
        /// non-empty answer: solution code, which also takes the generic arity, then referenced
        /// assemblies and referenced projects when TypeName is known, then EventHandlerTypes looked
        /// up by parameter text, and finally DefaultEventHandler. An empty TypeName therefore skips
        /// both referenced-code lookups.
        /// </summary>
        public static string GetEventHandlerType(string TypeName, int GenericArity, string MemberName, string ParameterText)
        {
            string handlerType = SolutionCode.GetEventType(TypeName, GenericArity, MemberName);

            if (handlerType.Length > 0)
            {
                return handlerType;
            }

            if (TypeName.Length > 0)
            {
                handlerType = ReferencedCode.Assemblies.GetEventType(TypeName, MemberName);

                if (handlerType.Length > 0)
                {
                    return handlerType;
                }

                handlerType = ReferencedCode.Projects.GetEventType(TypeName, MemberName);

                if (handlerType.Length > 0)
                {
                    return handlerType;
                }
            }

            handlerType = EventHandlerTypes.Lookup(ParameterText);

            if (handlerType.Length > 0)
            {
                return handlerType;
            }

            return DefaultEventHandler;
        }

        /// <summary>
        /// Chooses a handler type for a method that handles an event, first by resolving the
        /// handled event through GetEventHandlerType and otherwise by deriving a name from the
        /// event-args type in the parameter text. HandledEvent is split at its last '.'; an owner
        /// equal to VB.Me or VB.BaseKyWd leaves the type name empty, otherwise the owner's variable
        /// type and generic arguments are resolved. A result other than DefaultEventHandler is
        /// returned at once, and a HandledEvent without '.' skips this step.
        /// </summary>
        public static string DetermineEventHandlerType(bool HasParameterList, string Parameters, string ParameterText, string HandledEvent)
        {
            if (HandledEvent.Length > 0)
            {
                int dotIdx = HandledEvent.LastIndexOf('.');

                if (dotIdx > -1)
                {
                    string typeName;
                    string genericArgs = "";
                    string memberName = HandledEvent.Substring(dotIdx + 1).Trim();
                    string owner = HandledEvent.Substring(0, dotIdx);

                    if (owner == VB.Me || owner == VB.BaseKyWd)
                    {
                        typeName = "";
                    }
                    else
                    {
                        string other;
                        DataTypes.GetVariableType(owner, true, out typeName, out genericArgs, out other);
                    }

                    string handlerType = GetEventHandlerType(typeName, GenericArgs.Count(genericArgs), memberName, ParameterText);

                    if (handlerType != DefaultEventHandler)
                    {
                        return handlerType;
                    }
                }
            }

            int argsIdx = -1;

            // With a parameter list the VB.EventArgs match must be followed by a space; without
            // one it may end the text.
            if (HasParameterList)
            {
                argsIdx = StringComp.LastIndexOf(Parameters, VB.EventArgs + " ", Parameters.Length - 1, true, false);
            }
            else
            {
                argsIdx = StringComp.LastIndexOf(Parameters, VB.EventArgs, Parameters.Length - 1, true, false);
            }

            if (argsIdx == -1)
            {
                return DefaultEventHandler;
            }

            string baseName = "";
            string genericSuffix = "";

            // With a parameter list the base name runs from after the later of the last comma and
            // the last space before the match; a comma at index 0 or no comma at all leaves the
            // base name empty and gives the default.
            if (HasParameterList)
            {
                int commaIdx = Parameters.LastIndexOf(',', argsIdx);

                if (commaIdx > 0)
                {
                    int nameStart = Math.Max(commaIdx, Parameters.LastIndexOf(' ', argsIdx));
                    baseName = Parameters.Substring(nameStart + 1, argsIdx - nameStart - 1).Trim();
                }
            }
            else
            {
                // Without a list the base name runs from after the last space before the match,
                // and an '(Of ...)' group right after the match becomes a generic suffix. For 'e
                // As MouseEventArgs' with the match at 10 and that space at 4, the five characters
                // from index 5 give 'Mouse' and 'MouseEventHandler'; for 'e As EventArgs' the base
                // name is empty and the default is returned.
                int spaceIdx = StrUtil.LastIndexOfText(Parameters, " ", argsIdx);

                if (spaceIdx > 0)
                {
                    if (StrUtil.StartsWithText(Parameters.Substring(argsIdx + VB.EventArgs.Length).TrimStart(), "(Of "))
                    {
                        int ofIdx = StrUtil.IndexOfText(Parameters, "(Of ", argsIdx);
                        int closeIdx = Brackets.FindClosing(Parameters, ofIdx, BracketKind.Round);

                        if (closeIdx > -1)
                        {
                            genericSuffix = Parameters.Substring(ofIdx, 1 + closeIdx - ofIdx);
                        }
                    }

                    baseName = Parameters.Substring(spaceIdx + 1, argsIdx - spaceIdx - 1).Trim();
                }
            }

            if (baseName.Length == 0)
            {
                return DefaultEventHandler;
            }

            return baseName + "EventHandler" + genericSuffix;
        }

        /// <summary>
        /// For a generic type with arguments, the inner text of the angle-bracket list is checked
        /// instead of the generic type itself, as in IsNonIntegralType; otherwise the name is
        /// checked directly.
        /// </summary>
        public static bool IsTypeDefinedInSolution(string type, string genericArgs)
        {
            if (genericArgs.Length > 0 && DataTypes.IsGeneric(type))
            {
                string baseType = Brackets.GetInner(genericArgs, 0, BracketKind.Angle).Trim();
                return SolutionInfo.IsCustomType(baseType);
            }
            return SolutionInfo.IsCustomType(type);
        }

        /// <summary>
        /// Given the index where 'Await' starts, looks at the character GetSubstringChar reports
        /// five positions later: a '(' followed, after optional spaces, by 'new ' counts, as does a
        /// valid identifier character. Anything else, or a start so close to the end that nothing
        /// follows, gives false.
        /// </summary>
        public static Boolean AwaitIdentified(string Line, int start)
        {
            int ctr = start + "Await".Length;

            if (ctr < Line.Length)
            {
                char ctr_char = StringComp.GetSubstringChar(Line, ctr);

                if (ctr_char == '(')
                {
                    int ctr2 = Line.IndexOf('(', ctr);

                    if (ctr2 + 1 < Line.Length && StrUtil.StartsWithText(Line.Substring(ctr2 + 1).TrimStart(), "new "))
                    {
                        return true;
                    }
                }
                else if (GeneralMiscellaneous.IsValidVariableChar(ctr_char))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Overload for callers that need only the yes or no; the index, value and between-lines
        /// flag are discarded.
        /// </summary>
        public static Boolean FindInitialAssignment(List<string> Lines, int LineIdx, string VarName)
        {
            int assignmentIdx;
            string assignedValue;
            bool hasLinesBetween;

            return FindInitialAssignment(Lines, LineIdx, VarName, out assignmentIdx, out assignedValue, out hasLinesBetween);
        }

        /// <summary>
        /// Checks whether the next code line after a declaration is a plain assignment to VarName.
        /// The candidate must start with VarName, GetSubstringChar must report '=' right after the
        /// name, and the right side without its comment must not mention VarName; AssignedValue is
        /// that right side, trimmed. On failure the outputs are -1, an empty string and false.
        /// </summary>
        public static Boolean FindInitialAssignment(List<string> Lines, int LineIdx, string VarName, out int AssignmentIdx, out string AssignedValue, out bool HasLinesBetween)
        {
            int nextIdx = ProcessOther.GetNextCodeLineIndex(Lines, LineIdx + 1);

            if (nextIdx > -1)
            {
                string candidateLine = Lines[nextIdx].Trim();

                if (StrUtil.StartsWithText(candidateLine, VarName))
                {
                    int afterName = VarName.Length;

                    if (StringComp.GetSubstringChar(candidateLine, afterName) == '=')
                    {
                        int equalsIdx = candidateLine.IndexOf('=', afterName);
                        string value = candidateLine.Substring(equalsIdx + 1);
                        string comment;

                        ProcessOther.GetCVbCommentSegments(ref value, out comment);

                        // A right side that mentions VarName reads the variable itself, so it is
                        // not taken as an initial value.
                        if (StringComp.FirstIndexOf(value, VarName) == -1)
                        {
                            AssignmentIdx = nextIdx;
                            AssignedValue = value.Trim();
                            // HasLinesBetween is true when some non-empty line, such as one
                            // GetNextCodeLineIndex skipped, sits between the declaration and the
                            // assignment.
                            HasLinesBetween = ProcessOther.GetNextNonEmptyLineIndex(Lines, LineIdx + 1) < nextIdx;
                            return true;
                        }
                    }
                }
            }

            AssignmentIdx = -1;
            AssignedValue = "";
            HasLinesBetween = false;
            return false;
        }

        /// <summary>
        /// With an '=' present, DataType becomes what DataTypes.InferType gives for the text after
        /// the first '=', or 'Integer' when inference returns nothing; without '=' DataType is left
        /// as passed in and EqualsIdx is -1.
        /// </summary>
        public static void InferTypeFromInitializer(string Line, ref string DataType, out int EqualsIdx)
        {
            EqualsIdx = Line.IndexOf('=');

            if (EqualsIdx > -1)
            {
                string initializer = Line.Substring(EqualsIdx + 1).Trim();
                DataType = DataTypes.InferType(initializer, false);

                if (DataType.Length == 0)
                {
                    DataType = "Integer";
                }
            }
        }

        /// <summary>
        /// Returns the index just past a member reference starting at StartIdx, taking in a generic
        /// argument list and one following argument list; the generic list, in '(Of ...)' or
        /// angle-bracket form, comes back through GenericArgs. With IsSimple, or when neither '('
        /// nor '&lt;' follows the name, the end is just after the name, and an unclosed generic
        /// list also ends there. For 'Foo(Of Integer)(5)' at 0, the generic group closes at 14 and
        /// the argument list at 17, so 18 is returned with GenericArgs '(Of Integer)'.
        /// </summary>
        public static int GetEndOfMemberReference(string Line, string Name, int StartIdx, bool IsSimple, out string GenericArgs)
        {
            GenericArgs = "";

            if (IsSimple)
            {
                return StartIdx + Name.Length;
            }

            int afterName = StartIdx + Name.Length;

            if (afterName < Line.Length)
            {
                char nextChar = StringComp.GetSubstringChar(Line, afterName);

                if (nextChar == '(')
                {
                    int openIdx = Line.IndexOf('(', afterName);

                    if (StringComp.StartsWith(Line.Substring(openIdx), "(Of ", false, true))
                    {
                        int closeIdx = Brackets.FindClosing(Line, openIdx, BracketKind.Round);

                        if (closeIdx == -1)
                        {
                            return afterName;
                        }

                        GenericArgs = Line.Substring(openIdx, 1 + closeIdx - openIdx);

                        // After a '(Of ...)' group only a '(' immediately following it is taken as
                        // the argument list; otherwise the reference ends right after the group.
                        if (closeIdx + 1 < Line.Length && StringComp.GetSubstringChar(Line, closeIdx + 1) == '(')
                        {
                            openIdx = Line.IndexOf('(', closeIdx + 1);
                        }
                        else
                        {
                            return closeIdx + 1;
                        }
                    }

                    // A '(' that does not start '(Of ', or the argument list after a generic
                    // group, ends one past its matching ')'.
                    return 1 + Brackets.FindClosing(Line, openIdx, BracketKind.Round);
                }

                // An angle-bracket generic list is closed with Brackets.FindGenericEnd rather than
                // round-bracket matching, and may likewise be followed by one argument list.
                if (nextChar == '<')
                {
                    int angleIdx = Line.IndexOf('<', afterName);
                    int angleEnd = Brackets.FindGenericEnd(Line, angleIdx);

                    if (angleEnd == -1)
                    {
                        return afterName;
                    }

                    GenericArgs = Line.Substring(angleIdx, 1 + angleEnd - angleIdx);

                    if (angleEnd + 1 < Line.Length && StringComp.GetSubstringChar(Line, angleEnd + 1) == '(')
                    {
                        int argsIdx = Line.IndexOf('(', angleEnd + 1);
                        return 1 + Brackets.FindClosing(Line, argsIdx, BracketKind.Round);
                    }

                    return angleEnd + 1;
                }

                return afterName;
            }

            return afterName;
        }

        /// <summary>
        /// Maps a whole statement to a StatementKeyword by exact comparison of its left-trimmed
        /// text, so a statement with anything after the keyword, such as a Return with a value,
        /// gives None. Inside a method the End forms of blocks and members, Else, Return, the Exit
        /// and Continue forms, Try, Finally, Get and Set accessor headers, Stop, Resume, Resume
        /// Next and two On Error forms are recognised; outside a method only the End forms of
        /// types, modules and namespaces are.
        /// </summary>
        public static StatementKeyword GetStatementKeyword(string Line, bool InsideMethod)
        {
            string trimmed = Line.TrimStart();

            if (InsideMethod)
            {
                if (StringComp.StartsWith(trimmed, VB.End))
                {
                    if (StringComp.Equals(trimmed, VB.EndIf)) return StatementKeyword.EndIf;
                    if (StringComp.Equals(trimmed, VB.EndSelect)) return StatementKeyword.EndSelect;
                    if (StringComp.Equals(trimmed, VB.EndWhile)) return StatementKeyword.EndWhile;
                    if (StringComp.Equals(trimmed, VB.EndTry)) return StatementKeyword.EndTry;
                    if (StringComp.Equals(trimmed, VB.EndUsing)) return StatementKeyword.EndUsing;
                    if (StringComp.Equals(trimmed, VB.EndSub)) return StatementKeyword.EndSub;
                    if (StringComp.Equals(trimmed, VB.EndFunction)) return StatementKeyword.EndFunction;
                    if (StringComp.Equals(trimmed, VB.EndGet)) return StatementKeyword.EndGet;
                    if (StringComp.Equals(trimmed, VB.EndSet)) return StatementKeyword.EndSet;
                    if (StringComp.Equals(trimmed, VB.EndProperty)) return StatementKeyword.EndProperty;
                    if (StringComp.Equals(trimmed, VB.EndOperator)) return StatementKeyword.EndOperator;
                    if (StringComp.Equals(trimmed, VB.EndAddHandler)) return StatementKeyword.EndAddHandler;
                    if (StringComp.Equals(trimmed, VB.EndRemoveHandler)) return StatementKeyword.EndRemoveHandler;
                    if (StringComp.Equals(trimmed, VB.EndEvent)) return StatementKeyword.EndCustomEvent;
                    if (StringComp.Equals(trimmed, VB.End)) return StatementKeyword.End;
                }
                else
                {
                    if (StringComp.Equals(trimmed, VB.Else)) return StatementKeyword.Else;
                    if (StringComp.Equals(trimmed, VB.Return)) return StatementKeyword.Return;

                    if (StringComp.StartsWith(trimmed, "Exit"))
                    {
                        if (StringComp.Equals(trimmed, VB.ExitSub)) return StatementKeyword.ExitSub;
                        if (StringComp.Equals(trimmed, VB.ExitProperty)) return StatementKeyword.ExitProperty;
                        if (StringComp.Equals(trimmed, VB.ExitFunction)) return StatementKeyword.ExitFunction;
                        if (StringComp.Equals(trimmed, VB.ExitOperator)) return StatementKeyword.ExitOperator;
                        if (StringComp.Equals(trimmed, VB.ExitFor)) return StatementKeyword.ExitFor;
                        if (StringComp.Equals(trimmed, VB.ExitDo)) return StatementKeyword.ExitDo;
                        if (StringComp.Equals(trimmed, VB.ExitWhile)) return StatementKeyword.ExitWhile;
                        if (StringComp.Equals(trimmed, VB.ExitTry)) return StatementKeyword.ExitTry;
                        if (StringComp.Equals(trimmed, VB.ExitSelect)) return StatementKeyword.ExitSelect;
                    }
                    else if (StringComp.StartsWith(trimmed, VB.Continue))
                    {
                        if (StringComp.Equals(trimmed, VB.ContinueFor)) return StatementKeyword.ContinueFor;
                        if (StringComp.Equals(trimmed, VB.ContinueDo)) return StatementKeyword.ContinueDo;
                        if (StringComp.Equals(trimmed, VB.ContinueWhile)) return StatementKeyword.ContinueWhile;
                    }
                    else
                    {
                        if (StringComp.Equals(trimmed, VB.Try)) return StatementKeyword.Try;
                        if (StringComp.Equals(trimmed, VB.Finally)) return StatementKeyword.Finally;

                        // A line mentioning VB.Get goes down this branch only and is never also
                        // tested for Set; Get headers must match exactly, while Set headers may
                        // continue with a parameter list and, unlike IsSetAccessor, may start with
                        // Public.
                        if (StringComp.FirstIndexOf(trimmed, VB.Get) > -1)
                        {
                            if (StringComp.Equals(trimmed, VB.Get)
                                || StringComp.Equals(trimmed, VB.Public + " " + VB.Get)
                                || StringComp.Equals(trimmed, VB.Private + " " + VB.Get)
                                || StringComp.Equals(trimmed, VB.Friend + " " + VB.Get)
                                || StringComp.Equals(trimmed, VB.Protected + " " + VB.Get)
                                || StringComp.Equals(trimmed, VB.Protected + " " + VB.Friend + " " + VB.Get)
                                || StringComp.Equals(trimmed, VB.Private + " " + VB.Protected + " " + VB.Get))
                            {
                                return StatementKeyword.Get;
                            }
                        }
                        else if (StringComp.FirstIndexOf(trimmed, VB.Set) > -1)
                        {
                            if (StringComp.Equals(trimmed, VB.Set)
                                || StringComp.StartsWith(trimmed, VB.Set + "(", true, false)
                                || StringComp.StartsWith(trimmed, VB.Set + " (", true, false)
                                || StringComp.StartsWith(trimmed, VB.Public + " " + VB.Set)
                                || StringComp.StartsWith(trimmed, VB.Private + " " + VB.Set)
                                || StringComp.StartsWith(trimmed, VB.Friend + " " + VB.Set)
                                || StringComp.StartsWith(trimmed, VB.Protected + " " + VB.Set)
                                || StringComp.StartsWith(trimmed, VB.Protected + " " + VB.Friend + " " + VB.Set)
                                || StringComp.StartsWith(trimmed, VB.Private + " " + VB.Protected + " " + VB.Set))
                            {
                                return StatementKeyword.Set;
                            }
                        }
                        else
                        {
                            if (StringComp.Equals(trimmed, VB.Stop)) return StatementKeyword.Stop;

                            // 'RESUME', 'ON' and the On Error forms are literals rather than VB
                            // members; among On Error GoTo statements only the -1 target is
                            // recognised here.
                            if (StringComp.StartsWith(trimmed, "RESUME"))
                            {
                                if (StringComp.Equals(trimmed, "RESUME")) return StatementKeyword.Resume;
                                if (StringComp.Equals(trimmed, "RESUME NEXT")) return StatementKeyword.ResumeNext;
                            }
                            else if (StringComp.StartsWith(trimmed, "ON"))
                            {
                                if (StringComp.Equals(trimmed, "ON ERROR RESUME NEXT")) return StatementKeyword.OnErrorResumeNext;
                                if (StringComp.Equals(trimmed, "ON ERROR GOTO -1")) return StatementKeyword.OnErrorGotoMinusOne;
                            }
                        }
                    }
                }
            }
            else if (StringComp.StartsWith(trimmed, VB.End))
            {
                if (StringComp.Equals(trimmed, VB.EndClass)) return StatementKeyword.EndClass;
                if (StringComp.Equals(trimmed, VB.EndStructure)) return StatementKeyword.EndStructure;
                if (StringComp.Equals(trimmed, VB.EndEnum)) return StatementKeyword.EndEnum;
                if (StringComp.Equals(trimmed, VB.EndInterface)) return StatementKeyword.EndInterface;
                if (StringComp.Equals(trimmed, VB.EndModule)) return StatementKeyword.EndModule;
                if (StringComp.Equals(trimmed, VB.EndNamespace)) return StatementKeyword.EndNamespace;
            }

            return StatementKeyword.None;
        }
    }
}
