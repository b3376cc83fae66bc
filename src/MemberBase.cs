/*
 * Models a declared member during code conversion and rewrites references to it inside source
 * lines. Occurrences of a name are found by word search, checked by CallMatcher.IsMatchingCall
 * against this member's scope, location, parameters and flags, and rewritten by ConvertReference,
 * which updates the line, positions and the changed flag through ref arguments. The setByProperty
 * flag, which only MarkSetByProperty sets, is passed to every match check. Copies come from Copy
 * and CreateCopy, and ReloadSourceFile rebuilds SourceFile from a workspace line.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;

internal sealed partial class MemberBase : Member
{
    public readonly string LateBoundMethodName;

    private readonly bool isReadOnlyDeclaration = false;
    public readonly bool IsStatic = false;

    /// <summary>
    /// Set only by MarkSetByProperty and passed into every CallMatcher.IsMatchingCall call made by
    /// this class.
    /// </summary>
    private bool setByProperty = false;
    public readonly bool IsReadOnly = false, IsConstant = false, IsWithEvents = false, IsExternal = false, IsImplicit = false;

    public DeclarationInfo Declaration { get; private set; }

    public string DeclaredType { get; private set; }

    new public MemberBase Copy
    {
        get { return (MemberBase)base.Copy; }
    }

    /// <summary>
    /// Copies source through Copy and then stamps the copy with the new text, file name and line
    /// number, appending line to its Lines.
    /// </summary>
    public static MemberBase CreateCopy(MemberBase source, string text, int lineNumber, string fileName,
        string line)
    {
        var member = source.Copy;
        member.Lines.Add(line);
        member.Text = text;
        member.FileName = fileName;
        member.LineNumber = lineNumber;

        return member;
    }

    public void SetLocation(string declaration, string containerName, string lineNumberText)
    {
        // An empty lineNumberText yields 0 instead of being passed to Conversion.ToInteger.
        LineNumber = lineNumberText.Length > 0 ? Conversion.ToInteger(lineNumberText) : 0;

        Context.ContainerName = containerName;
        // IsShared is only ever switched on here, so a context already marked shared stays shared
        // when the declaration is not.
        if (Workspace.Current.IsSharedDeclaration(declaration))
            Context.IsShared = true;
    }

    /// <summary>
    /// Looks for the first entry in members with the same MemberName on the other side of scope
    /// level 0. A top-level member (level 0) is flagged itself when a nested entry shares its name.
    /// A nested member flags the matching top-level entry instead. For example, nested "Count" with
    /// a level-0 "Count" in the list flags that list entry. The loop stops at the first hit.
    /// </summary>
    public static void MarkSetByProperty(List<MemberBase> members, MemberBase member)
    {
        foreach (var previousMember in members)
        {
            if (member.ScopeLevel == 0)
            {
                if (member.setByProperty == false && previousMember.ScopeLevel > 0 && previousMember.MemberName == member.MemberName)
                {
                    member.setByProperty = true;
                    break;
                }
            }
            else if (previousMember.ScopeLevel == 0 && previousMember.MemberName == member.MemberName)
            {
                previousMember.setByProperty = true;
                break;
            }
        }
    }

    #region StatementConverter-related

    /// <summary>
    /// Only for members that are neither late-bound nor external and have text. The conditions are
    /// chained with &amp;&amp; so ConvertReference runs only after both matching steps succeed, and
    /// any failure returns false.
    /// </summary>
    public bool TryConvertReference(ref string line, ref int position, ConversionContext context,
        bool isStatement, StringBuilder output, string containerName, List<string> lines,
        int lineIndex, bool isLocal, ref bool changed,
        bool silent)
    {
        if (!IsLateBound && !IsExternal && Text.Length > 0
            && CallMatcher.TryMatchCall(line, MemberName, position, Context, out string calledName, out int nameEnd,
                out int argumentsStart, out string arguments)
            && CallMatcher.IsMatchingCall(line, MemberName, position, Scope.UserDefinedClass, IsClassLevel, FileName, LineNumber,
                Lines, calledName, containerName, Context, isLocal, CodeOrigin.UserCode, Parameters, IsUserDefined, IsShared,
                setByProperty, SourceFile != null && SourceFile.IsGenerated)
            && ConvertReference(ref line, context, ref nameEnd, ref position, ref argumentsStart, MemberName, calledName,
                arguments, output, lines, lineIndex, ref changed, silent, false, isStatement, containerName))
        {
            // A successful conversion still reports false for an overridable member whose source
            // file is generated.
            return !(IsOverridable && SourceFile != null && SourceFile.IsGenerated);
        }
        return false;
    }
    public void ConvertReferences(ref string line, string namespaceName, ConversionContext context, bool isStatement, StringBuilder output,
        string className, List<string> lines, int lineIndex, bool isLocal, ref bool changed, bool silent)
    {
        // Late-bound members are left to TryConvertLateBoundReference.
        if (!IsLateBound)
        {
            // Class-level members are matched in Namespace scope under namespaceName, module or
            // class members in UserDefinedClass scope under className. Any other member is not
            // converted.
            if (IsClassLevel)
                ConvertAllReferences(ref line, context, isStatement, MemberName, Scope.Namespace, namespaceName, isLocal, output, lines, lineIndex, false, ref changed, silent);
            else if (IsInModule || IsInClass)
                ConvertAllReferences(ref line, context, isStatement, MemberName, Scope.UserDefinedClass, className, isLocal, output,
                    lines, lineIndex, false, ref changed, silent);
        }
    }
    #endregion

    #region Handle LateBinding

    /// <summary>
    /// Checks a single occurrence of name, the first one from startIndex, in ClassLevel scope, and
    /// always passes false for the generated-source flag.
    /// </summary>
    public bool TryConvertLateBoundReference(ref string line, ConversionContext context, string name,
        int startIndex, bool isStatement, StringBuilder output, string containerName, List<string> lines, int lineIndex,
        bool isLocal, ref bool changed, bool silent)
    {
        if (IsLateBound && Text.Length > 0)
        {
            int position = TextSearch.IndexOfWord(line, name, startIndex, false, true);

            if (CallMatcher.TryMatchCall(line, name, position, Context, out string calledName, out int nameEnd,
                    out int argumentsStart, out string arguments)
                && CallMatcher.IsMatchingCall(line, name, position, Scope.ClassLevel, IsClassLevel, FileName, LineNumber,
                    Lines, calledName, containerName, Context, isLocal, CodeOrigin.UserCode, Parameters, IsUserDefined, IsShared,
                    setByProperty, false)
                && ConvertReference(ref line, context, ref nameEnd, ref position, ref argumentsStart, name, calledName,
                    arguments, output, lines, lineIndex, ref changed, silent, false, isStatement, containerName))
                return true;
        }
        return false;
    }

    public void ConvertAllReferences(ref string line, ConversionContext context, bool isStatement, string name, Scope scope,
        string containerName, bool isLocal, StringBuilder output, List<string> lines, int lineIndex,
        bool isNested, ref bool changed, bool silent)
    {
        // External members are never rewritten.
        if (IsExternal)
            return;

        // A member that declares parameters is skipped on any line containing no '(' at all.
        if (ParameterCount > 0 && line.IndexOf('(') == -1)
            return;

        int position = -1;
        // Case sensitivity of the search depends on how Keywords classifies the name.
        bool ignoreCase = Keywords.IsCaseInsensitive(name);

        // ConvertReference takes position by ref, so each search resumes one character after
        // wherever the previous conversion left it.
        while ((position = TextSearch.IndexOfWord(line, name, position + 1, false, ignoreCase)) > -1)
        {
            // Cancellation is checked before each occurrence, so earlier rewrites in the line
            // remain when it stops.
            if (App.IsCancelled)
                return;

            if (CallMatcher.TryMatchCall(line, name, position, Context, out string calledName, out int nameEnd,
                    out int argumentsStart, out string arguments)
                && CallMatcher.IsMatchingCall(line, name, position, scope, IsClassLevel, FileName, LineNumber,
                    Lines, calledName, containerName, Context, isLocal, CodeOrigin.UserCode, Parameters, IsUserDefined, IsShared,
                    setByProperty, SourceFile != null && SourceFile.IsGenerated))
            {
                ConvertReference(ref line, context, ref nameEnd, ref position, ref argumentsStart, name, calledName, arguments,
                    output, lines, lineIndex, ref changed, silent, isNested, isStatement, containerName);
            }
        }
    }
    #endregion

    /// <summary>
    /// Replaces Parameters with a new list of copies, resetting each copy after it is added, so
    /// Reset never touches the original ParameterDeclaration objects. A null or empty list is left
    /// as it is.
    /// </summary>
    public void CopyParameters()
    {
        if (Parameters != null && Parameters.Count > 0)
        {
            var copies = new List<ParameterDeclaration>();
            for (int i = 0; i < Parameters.Count; i++)
            {
                var parameter = Parameters[i].Copy;
                copies.Add(parameter);
                parameter.Reset();
            }
            Parameters = copies;
        }
    }

    public void ReloadSourceFile()
    {
        // A LineIndex of 0 or less, or an empty workspace line, keeps the current SourceFile.
        if (SourceFile.Origin.LineIndex > 0)
        {
            string sourceLine = Workspace.Current.GetLine(SourceFile.Origin.LineIndex);
            if (sourceLine.Length > 0)
            {
                // The line is split into path, name and text. The path is resolved to a full path,
                // and name and text are normalized before a new SourceDocument is built with
                // default ConversionOptions.
                LineParser.SplitSourceLine(sourceLine, out string path, out string name, out string text);
                string fullPath = PathHelper.GetFullPath(path);
                TextHelper.Normalize(ref name, ref text);
                SourceFile = new SourceDocument(fullPath, name, text, false, new ConversionOptions(), false);
            }
        }
    }
}
